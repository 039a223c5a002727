namespace DataBind
{
    public partial class AppendItemSample
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList drpProduct;
    }
}
