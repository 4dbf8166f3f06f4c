using CytaLin.Models;
using System.Web.Mvc;
using System;
using System.Collections.Generic;

namespace CytaLin.Controllers
{
    public class CustomerController : Controller
    {
        #region
        private IUser ipro;
        private ICart icart1;
        public CustomerController(IUser obj, ICart obj1) {
            ipro = obj;
            icart1 = obj1;
        }
        #endregion
        public ActionResult Index()
        {
            return View(ipro.Index());
        }

        [Authorize]
        public ActionResult ViewCart()
        {
            #region
            List<cart> obj = icart1.ViewCart(User.Identity.Name);
            double? total = 0;
            foreach (var i in obj)
            {
                total = total + i.Price;
            }
            ViewBag.x = total;
            return View(obj);
            #endregion
        }

        [Authorize]
        public ActionResult addtocart(int id) {
            #region
            icart1.addtocart(id, User.Identity.Name);
            return RedirectToAction("ViewCart","customer");
            #endregion
        }

        [HttpPost, Authorize]
        public ActionResult CheckOut()
        {
            #region
            List<cart> obj = icart1.ViewCart(User.Identity.Name);

            double? total = 0;
            foreach (var i in obj)
            {
                total = total + i.Price;
            }
            ViewBag.x1 = total;
            icart1.removeList(User.Identity.Name);
            return View(icart1.ViewCart(User.Identity.Name));
            #endregion
        }
    }
}
