/*
 * Binds the context to the named connection string. OnModelCreating throws, so the model must come
 * from the mapping that connection string names and not from Code First conventions.
 */
namespace EntityFramework
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class ReceiptModelContainer : DbContext
    {
        public ReceiptModelContainer()
            : base("name=ReceiptModelContainer")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Receipt> Receipts { get; set; }
        public DbSet<ReceiptDetail> ReceiptDetails { get; set; }
    }
}
