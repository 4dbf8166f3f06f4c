/*
 * Shopper pages. Products are listed through IUser, and the cart is read, filled and cleared
 * through ICart, keyed by the signed-in user name. ViewCart and CheckOut both sum the item prices
 * into ViewBag.Total. CheckOut totals the cart, empties it, then shows the cart as read again
 * after clearing.
 */
using CytaLin.Models;
using System.Web.Mvc;
using System;
using System.Collections.Generic;

namespace CytaLin.Controllers
{
    public class CustomerController : Controller
    {
        #region
        private IUser productRepo;
        private ICart cartRepo;
        public CustomerController(IUser productRepo, ICart cartRepo) {
            this.productRepo = productRepo;
            this.cartRepo = cartRepo;
        }
        #endregion
        public ActionResult Index()
        {
            return View(productRepo.Index());
        }

        [Authorize]
        public ActionResult ViewCart()
        {
            #region
            List<cart> items = cartRepo.ViewCart(User.Identity.Name);
            // The sum is nullable: an empty cart gives 0, and one item with a null Price makes the
            // total null from then on, so 500 + null = null.
            double? total = 0;
            foreach (var i in items)
            {
                total = total + i.Price;
            }
            ViewBag.Total = total;
            return View(items);
            #endregion
        }

        [Authorize]
        public ActionResult addtocart(int id) {
            #region
            cartRepo.addtocart(id, User.Identity.Name);
            return RedirectToAction("ViewCart","customer");
            #endregion
        }

        [HttpPost, Authorize]
        public ActionResult CheckOut()
        {
            #region
            List<cart> items = cartRepo.ViewCart(User.Identity.Name);

            double? total = 0;
            foreach (var i in items)
            {
                total = total + i.Price;
            }
            ViewBag.Total = total;
            // The total is worked out before removal, so ViewBag keeps the checked-out amount
            // while the view gets the emptied list.
            cartRepo.removeList(User.Identity.Name);
            return View(cartRepo.ViewCart(User.Identity.Name));
            #endregion
        }
    }
}
