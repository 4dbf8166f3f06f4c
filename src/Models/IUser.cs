/*
 * Product create, read, update and delete contract, implemented by ProductRepo. Dispose(bool) lets
 * the controller release what the repository holds.
 */
using System.Collections.Generic;

namespace CytaLin.Models
{
    public interface IUser
    {
        void Create(Product product);

        List<Product> Index();
        Product Details(int pId);
        void Dispose(bool disposing);
        void DeleteConfirmed(int pId);
        void Edit(Product product);
    }

}
