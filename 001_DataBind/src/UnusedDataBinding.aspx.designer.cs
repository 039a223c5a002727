namespace DataBind
{
    public partial class UnusedDataBinding
    {
        /// <summary>
        /// Each label declared here must match an ID in the markup, or the assignments fail.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblID;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.WebControls.Label lblDescription;
    }
}
