namespace StateManagement
{
    public partial class SimpleSessionSample
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnSetSession;
    }
}
