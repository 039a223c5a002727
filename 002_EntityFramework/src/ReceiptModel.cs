/*
 * Defines the two entities. Each Receipt owns many ReceiptDetail rows, and each detail points back
 * to its Receipt. The virtual navigation properties let Entity Framework load related rows on
 * access.
 */
namespace EntityFramework
{
	using System;
	using System.Collections.Generic;
	
    public class Receipt
    {
        public Receipt()
        {
            // Starts with an empty set, so a new receipt can take details through Add before it is
            // saved, as Insert does.
            this.ReceiptDetails = new HashSet<ReceiptDetail>();
        }
    
        public int ID { get; set; }
        public System.DateTime Date { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Amount is stored, not computed from the details; Insert sets it to the sum of the detail
        /// Prices.
        /// </summary>
        public decimal Amount { get; set; }
    
        public virtual ICollection<ReceiptDetail> ReceiptDetails { get; set; }
    }
    
	public class ReceiptDetail
	{
	    public int ID { get; set; }
	    public string Name { get; set; }
	    public decimal Value { get; set; }
	    public int Quantity { get; set; }
	    public decimal Price { get; set; }
	
	    public virtual Receipt Receipt { get; set; }
	}
}
