/*
 * Plain data holder for a product, read by the sample pages.
 */
using System.Web;

namespace DataBind
{
    public class Product
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Price { get; set; }
        public string Description { get; set; }
    }
}
