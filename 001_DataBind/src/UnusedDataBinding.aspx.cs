/*
 * Shows one product by copying each property into its own Label by hand, with no data binding
 * involved. LoadProduct supplies the product with fixed values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DataBind
{
    public partial class UnusedDataBinding : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, so the labels are rewritten each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Product product = LoadProduct();
            // Label.Text takes a string, so the ints go through ToString; for example, Price 2500
            // shows as 2500.
            this.lblID.Text = product.ID.ToString();
            this.lblName.Text = product.Name;
            this.lblPrice.Text = product.Price.ToString();
            this.lblDescription.Text = product.Description;
        }

        /// <summary>
        /// Creates a new Product with fixed values on each call; nothing is read from storage.
        /// </summary>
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
