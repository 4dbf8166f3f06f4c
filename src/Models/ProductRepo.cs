/*
 * Product create, read, update and delete against one context owned by this repository, with each
 * change saved at once.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Entity;

namespace CytaLin.Models
{
    public class ProductRepo : IUser
    {
        calririxdbEntities6 db = new calririxdbEntities6();
        public void Create(Product product)
        {
            db.Products.Add(product);
            db.SaveChanges();
        }

        public List<Product> Index()
        {
            return db.Products.ToList();
        }

        public Product Details(int pId)
        {
            return db.Products.Find(pId);
        }

        /// <summary>
        /// Disposes the context whatever the flag's value.
        /// </summary>
        public void Dispose(bool disposing)
        {
            db.Dispose();
        }

        public void DeleteConfirmed(int pId)
        {
            Product product = db.Products.Find(pId);
            if (product == null)
            {
                // An unknown id simply does nothing.
                return;
            }
            db.Products.Remove(product);
            db.SaveChanges();
        }

        public void Edit(Product product)
        {
            // Marking the entry Modified attaches the detached product and updates all of its
            // columns.
            db.Entry(product).State = EntityState.Modified;
            db.SaveChanges();
        }
    }
}
