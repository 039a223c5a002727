namespace StateManagement
{
    public partial class UseHiddenField
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

        protected global::System.Web.UI.WebControls.Button btnGetHidden;

        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
