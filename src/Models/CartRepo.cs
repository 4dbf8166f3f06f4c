/*
 * Stores cart rows per user name in its own context. Adding copies a product's fields into a new
 * row, and clearing deletes every row for that user.
 */
using System.Collections.Generic;
using System.Linq;

namespace CytaLin.Models
{
    public class CartRepo : ICart
    {
        private calririxdbEntities6 db = new calririxdbEntities6();
        public List<cart> ViewCart(string user)
        {
            #region
            return db.carts.Where(c => c.user == user).ToList();
            #endregion
        }
        public void addtocart(int id, string user)
        {
            #region
            Product product = db.Products.Find(id);
            cart item = new cart();
            // The row's Id copies the product key. ProductType is fixed to "Laptop" whatever the
            // product is.
            item.Id = product.PId;
            item.Price = product.Price;
            item.Product = product.Name;
            item.ProductType = "Laptop";
            item.image = product.image;
            item.user = user;
            db.carts.Add(item);
            db.SaveChanges();
            #endregion
        }

        public void removeList(string user) {
            #region
            // The rows are loaded into a list first and then removed one at a time, with a save
            // after each. An empty cart does nothing.
            List<cart> items = ViewCart(user);
            foreach (var item in items)
            {
                db.carts.Remove(item);
                db.SaveChanges();
            }
            #endregion
        }
    }
}
