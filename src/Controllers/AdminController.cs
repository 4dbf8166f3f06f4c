/*
 * Gives the "admin" user create, read, update and delete pages for products, all done through the
 * injected IUser repository. OnAuthorization runs before each action and turns away any other
 * user. The Create post saves the uploaded picture under /images and stores that web path on the
 * product before it is saved. Dispose hands cleanup on to the repository.
 */
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CytaLin.Models;
using System;
using System.Data.Entity.Infrastructure;

namespace CytaLin.Controllers
{
    public class AdminController : Controller
    {
        private IUser productRepo;
        /// <summary>
        /// The allowed extensions. The upload's extension is lowercased before the check, so
        /// "photo.JPG" passes. The same list is shown in the error message.
        /// </summary>
        private static readonly string[] imageTypes = { ".jpg", ".jpeg", ".png", ".gif" };

        public AdminController(IUser productRepo)
        { this.productRepo = productRepo; }

        /// <summary>
        /// Setting Result to a 401 stops the requested action from running. The name check is
        /// exact, so an anonymous user (empty name) is refused, and so is any user whose name
        /// differs from "admin", even only in case.
        /// </summary>
        protected override void OnAuthorization(AuthorizationContext filterContext)
        {
            if (User.Identity.Name != "admin")
            {
                filterContext.Result = new HttpUnauthorizedResult();
            }
        }

        public ActionResult Index()
        {

            return View(productRepo.Index());
        }

        public ActionResult Details(int pId)
        {



            Product product = productRepo.Details(pId);
            // Details yields null when no product has that key, and that case becomes a 404.
            if (product == null)
            {
                return HttpNotFound();
            }
            return View(product);
        }

        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Create(Product product)
        {
            if (ModelState.IsValid)
            {
                //upload code
                HttpPostedFileBase file = Request.Files["image"];
                // A missing file or a disallowed extension re-shows the form with an error keyed
                // "image". For example, "a.bmp" gives ".bmp", which is not in the list, and "pic"
                // gives "", which also fails.
                if (file == null || !imageTypes.Contains(Path.GetExtension(file.FileName).ToLowerInvariant()))
                {
                    ModelState.AddModelError("image", "Choose a picture: " + string.Join(", ", imageTypes));
                    return View(product);
                }
                // GetFileName drops any folder part the client sent, so "C:\x\cat.png" becomes
                // "cat.png".
                string fileName = Path.GetFileName(file.FileName);
                string target = Server.MapPath("/images/" + fileName);
                file.SaveAs(target);
                //done uploading
                product.image = "/images/" + fileName;
                productRepo.Create(product);
                return RedirectToAction("Index");
            }

            return View(product);
        }

        public ActionResult Edit(int pId)
        {
            Product product = productRepo.Details(pId);
            if (product == null)
            {
                return HttpNotFound();
            }
            return View(product);
        }

        [HttpPost]

        public ActionResult Edit(Product product)
        {
            if (ModelState.IsValid)
            {
                // The posted product is attached as modified, so every column is written from the
                // form values.
                productRepo.Edit(product);
                return RedirectToAction("Index");
            }
            return View(product);
        }

        public ActionResult Delete(int pId)
        {
            Product product = productRepo.Details(pId);
            if (product == null)
            {
                return HttpNotFound();
            }
            return View(product);
        }

        /// <summary>
        /// ActionName lets this POST share the "Delete" URL with the GET confirmation page, even
        /// though both methods take the same int parameter.
        /// </summary>
        [HttpPost, ActionName("Delete")]

        public ActionResult DeleteConfirmed(int pId)
        {
            productRepo.DeleteConfirmed(pId);
            return RedirectToAction("Index");
        }
        protected override void Dispose(bool disposing)
        {
            productRepo.Dispose(disposing);
            base.Dispose(disposing);
        }
    }
}
