/*
 * Shows a product through data binding. Page_Load stores it in the public Product property, then
 * Page.DataBind evaluates the page's binding expressions, which can read that property.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DataBind
{
    public partial class UsedDataBinding : System.Web.UI.Page
    {
        public Product Product { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Product must be set before DataBind runs, because expressions read it at bind time
            // and would otherwise get null.
            this.Product = LoadProduct();
            this.DataBind();
        }

        private Product LoadProduct()
        {
            Product product = new Product();
            product.ID = 100;
            product.Name = "テスト製品１";
            product.Price = 2500;
            product.Description = "これはテスト用の製品１です";
            return product;
        }
    }
}
