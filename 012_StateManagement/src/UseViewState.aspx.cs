/*
 * On button click, stores a string and a ProductInfo object in the page's view state and reads
 * both back with as-casts. These casts give null rather than throwing if a key is missing or holds
 * another type.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace StateManagement
{
    public partial class UseViewState : System.Web.UI.Page
    {
        protected void btnSetViewState_Click(object sender, EventArgs e)
        {
            this.ViewState["FavoriteBook"] = "きらきらひかる";

            // ProductInfoクラスをシリアライズ/逆シリアライズできるように
            // [Serializable] 属性を付加しておくこと
            this.ViewState["ProductInfo"] = new ProductInfo()
            { ID = 100, Name = "テスト製品" };

            // Read back in the same request, so these return the values just stored.
            String name = this.ViewState["FavoriteBook"] as String;
            ProductInfo info = this.ViewState["ProductInfo"] as ProductInfo;
        }
    }

    [Serializable()]
    public class ProductInfo
    {
        private Int32 _id = 0;

        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private String _name;

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
