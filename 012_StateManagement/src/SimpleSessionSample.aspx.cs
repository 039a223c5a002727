/*
 * Stores a date, a name and a serializable Profile object in session state when the button is
 * clicked, and reads the same three keys back on each page load. Before any click the keys are
 * absent, so the date falls back to DateTime.MinValue and the name and profile casts give null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace StateManagement
{
    [Serializable()]
    public class Profile
    {
        private Int32 _userID;
        public Int32 UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        private String _userName;
        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public override string ToString()
        {
            // For UserID 10 and UserName "Hana", this returns "10 Hana".
            return this.UserID.ToString() + " " + this.UserName;
        }

    }


    public partial class SimpleSessionSample : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            DateTime dtLastAccess = Session["LastAccessDate"] != null ? (DateTime)Session["LastAccessDate"] : DateTime.MinValue;
            String strMyName = (String)Session["MyName"];

            // Serializableなクラスのオブジェクトを取得した例
            Profile myProfile = (Profile)Session["Profile"];
        }

        protected void btnSetSession_Click(object sender, EventArgs e)
        {
            Session["LastAccessDate"] = DateTime.Now;
            Session["MyName"] = "Taro Sample";

            // [Serializable]属性を各クラスに付与しておかないとエラー
            Session["Profile"] = new Profile(){ UserID=10, UserName="Hana"};
        }
    }
}
