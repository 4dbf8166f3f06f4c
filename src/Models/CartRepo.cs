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
            Product phn = db.Products.Find(id);
            cart Nphn = new cart();
            Nphn.Id = phn.PId;
            Nphn.Price = phn.Price;
            Nphn.Product = phn.Name;
            Nphn.ProductType = "Laptop";
            Nphn.image = phn.image;
            Nphn.user = user;
            db.carts.Add(Nphn);
            db.SaveChanges();
            #endregion
        }

        public void removeList(string user) {
            #region
            List<cart> cl = ViewCart(user);
            foreach (var item in cl)
            {
                db.carts.Remove(item);
                db.SaveChanges();
            }
            #endregion
        }
    }
}
