using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace StateManagement
{
    public partial class UseHiddenField : System.Web.UI.Page
    {
        protected void btnGetHidden_Click(object sender, EventArgs e)
        {
            String str = HiddenField1.Value;
            // The hidden field comes back from the client unchanged or edited, so it is encoded
            // before display.
            Label1.Text = HttpUtility.HtmlEncode(str);
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs on every request after the click handlers, including the postback from
            // btnGetHidden, so the value read in the click handler is the one posted back, not
            // this new one.
            HiddenField1.Value = DateTime.Now.ToString() + " テストデータ";
        }
    }
}
