/*
 * Serves mostly static pages, plus JSON lookups and a list over the Products table. Each
 * controller instance owns one database context, which Dispose releases.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CytaLin.Models;
using System;

namespace CytaLin.Controllers
{
    public class HomeController : Controller
    {
        calririxdbEntities6 db = new calririxdbEntities6();
        public ActionResult Index()
        {
            #region "Home Page"
            return View();
            #endregion
        }
        #region "ClawServiceBind"
        /// <summary>
        /// Returns every product whose Name equals id exactly. The loop pulls all Products rows and
        /// filters them in memory. No match gives an empty JSON array, and GET is allowed for the
        /// JSON.
        /// </summary>
        public JsonResult getPrice(string id)
        {
            List<Product> list = new List<Product>();
            ViewBag.x1 = id;
            foreach (var i in db.Products)
            {
                if (i.Name == id)
                {
                    list.Add(i);
                    Console.WriteLine(i.Name);
                }
            }
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        

        /// <summary>
        /// Same lookup as getPrice: it compares uName against product names, not customer names.
        /// </summary>
        public JsonResult CheckUserName(string uName)
        {
            List<Product> list = new List<Product>();
            foreach (var i in db.Products)
            {
                if (i.Name == uName)
                {
                    list.Add(i);
                }
            }
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        #endregion
        public ActionResult Faqs()
        {
            #region "Faq Page"
            return View();
            #endregion
        }
        public ActionResult ServerAction()
        {
            #region "Server Action"
            // Loads all products into a list for the view.
            return View(db.Products.ToList());
            #endregion
        }
        public ActionResult Contact()
        {
            #region "Contact page get"
            return View();
            #endregion
        }
        [HttpPost]
        public ActionResult SubmitResponse(Customer c)
        {
            #region
            // Goes back to Index only when both Email and Name are present. Otherwise it returns
            // to the Contact page.
            if (c.Email != null && c.Name != null)
            {
                return RedirectToAction("../Home/Index");
            }
            else
                return RedirectToAction("../Home/Contact");
            #endregion
        }
        public ActionResult About()
        {
            #region "About page"
            return View();
            #endregion
        }
        /// <summary>
        /// Releases the controller's own context before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
