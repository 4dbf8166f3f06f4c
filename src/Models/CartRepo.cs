using System.Collections.Generic;
using System.Linq;

namespace CytaLin.Models
{
    public class CartRepo : ICart
    {
        private calririxdbEntities6 db = new calririxdbEntities6();
        public List<cart> ViewCart()
        {
            #region
            return db.carts.ToList();
            #endregion
        }
        public void addtocart(int id)
        {
            #region
            Product phn = db.Products.Find(id);
            cart Nphn = new cart();
            Nphn.Id = phn.PId;
            Nphn.Price = (int)phn.Price.Value;
            Nphn.Product = phn.Name;
            Nphn.ProductType = "Laptop";
            Nphn.image = phn.image;
            db.carts.Add(Nphn);
            db.SaveChanges();
            #endregion
        }

        public void removeList() {
            #region
            List<cart> cl = ViewCart();
            foreach (var item in cl)
            {
                db.carts.Remove(item);
                db.SaveChanges();
            }
            #endregion
        }
    }
}
