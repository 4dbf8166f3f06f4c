/*
 * Entity Framework context over products, carts and customers, using the connection string named
 * calririxdbEntities6 in configuration.
 */
namespace CytaLin.Models
{
    using System.Data.Entity;

    public partial class calririxdbEntities6 : DbContext
    {
        static calririxdbEntities6()
        {
            // A null initializer keeps EF from creating or changing the database, so the tables
            // must already exist.
            Database.SetInitializer<calririxdbEntities6>(null);
        }

        public calririxdbEntities6()
            : base("name=calririxdbEntities6")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // PId matches neither the Id nor the ProductId key convention, so the key is declared
            // here.
            modelBuilder.Entity<Product>().HasKey(p => p.PId);
        }

        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<cart> carts { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
    }
}
