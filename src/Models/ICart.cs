/*
 * Cart contract keyed by user name: read items, add by product id, and clear.
 */
using System.Collections.Generic;

namespace CytaLin.Models
{
    public interface ICart
    {
        List<cart> ViewCart(string user);
        void addtocart(int id, string user);

        void removeList(string user);
    }
}
