/*
 * Product entity with a price, stock and image path, plus a navigation collection of customers.
 */
namespace CytaLin.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Product
    {
        public Product()
        {
            // Starts with an empty set, so Customers is not null on a new Product.
            this.Customers = new HashSet<Customer>();
        }

        public int PId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so the cart totals built from this price can become null.
        /// </summary>
        public Nullable<double> Price { get; set; }
        public string Color { get; set; }
        public Nullable<int> Quantity { get; set; }
        public string image { get; set; }
    
        public virtual ICollection<Customer> Customers { get; set; }
    }

}
