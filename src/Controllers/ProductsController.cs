/*
 * Shows a products page and a view filled with every product, from a context owned by this
 * controller and released in Dispose.
 */
using CytaLin.Models;
using System.Linq;
using System.Web.Mvc;

namespace CytaLin.Controllers
{
    public class ProductsController : Controller
    {
        #region "Home view"
        calririxdbEntities6 db = new calririxdbEntities6();
        #endregion
        public ActionResult Products()
        {
            #region "default view"
            return View();
            #endregion
        }
        public ActionResult ServerAction()
        {
            #region "action to populate partial view"
            // Loads the whole Products table into a list for the view.
            return View(db.Products.ToList());
            #endregion
        }
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
