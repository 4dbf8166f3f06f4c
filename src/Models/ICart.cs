using System.Collections.Generic;

namespace CytaLin.Models
{
    public interface ICart
    {
        List<cart> ViewCart();
        void addtocart(int id);

        void removeList();
    }
}
