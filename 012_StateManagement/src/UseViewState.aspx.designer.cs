namespace StateManagement
{
    public partial class UseViewState
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnSetViewState;
    }
}
