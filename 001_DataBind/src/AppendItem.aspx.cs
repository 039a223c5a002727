/*
 * Fills the drpProduct drop-down with three fixed Product items, binding only on the first request
 * to the page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DataBind
{
    public partial class AppendItemSample : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Items are bound only on the first request, and the control keeps them between
            // postbacks; rebinding on every postback would replace the list and lose the user's
            // selection.
            if (IsPostBack == false)
            {
                // Only ID and Name are set, so Price stays 0 and Description stays null.
                List<Product> productList = new List<Product>();
                productList.Add(new Product() { ID = 1, Name = "Item1" });
                productList.Add(new Product() { ID = 2, Name = "Item2" });
                productList.Add(new Product() { ID = 3, Name = "Item3" });
                this.drpProduct.DataSource = productList;
                this.drpProduct.DataBind();
            }
        }
    }
}
