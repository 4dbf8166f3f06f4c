/*
 * Handles registration and login through ILogin. Each success sets a forms authentication cookie
 * holding the customer's name, then redirects. The code returned by login decides between the
 * admin area and the customer area.
 */
using CytaLin.Models;
using System.Web.Mvc;
using System.Web.Security;

namespace CytaLin.Controllers
{
    public class LoginController : Controller
    {
        #region
        private IUser productRepo;
        private ICart cartRepo;
        private ILogin loginRepo;
        public LoginController(IUser productRepo, ICart cartRepo, ILogin loginRepo)
        {
            this.productRepo = productRepo;
            this.cartRepo = cartRepo;
            this.loginRepo = loginRepo;
        }
        #endregion

        public ActionResult login() { return View(); }

        [HttpPost]
        public ActionResult register(Customer c)
        {
            // CheckUserName returns a message. Any text other than exactly "UserName available!"
            // counts as taken, and the message becomes the Name error, which makes ModelState
            // invalid and skips registration.
            string check = loginRepo.CheckUserName(c.Name);
            if (check != "UserName available!")
            {
                ModelState.AddModelError("Name", check);
            }
            if (ModelState.IsValid)
            {
                loginRepo.register(c);
                // false issues a session cookie that is not kept after the browser closes.
                FormsAuthentication.SetAuthCookie(c.Name, false);
                return RedirectToAction("Index", "Customer");
            }
            return View();
        }

        public JsonResult CheckUserName(string uName)
        {
            // Returns the same availability message as JSON to GET callers.
            return Json(loginRepo.CheckUserName(uName), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult login(Customer c)
        {
            if (ModelState.IsValid)
            {
                // 2 means the "admin" account, 1 any other matching customer, and 0 no match. A 0
                // falls through to re-show the form with what was entered.
                int result = loginRepo.login(c);
                if (result == 2)
                {
                    FormsAuthentication.SetAuthCookie(c.Name, false);
                    return RedirectToAction("Index", "admin");
                }
                if (result == 1)
                {
                    FormsAuthentication.SetAuthCookie(c.Name, false);
                    return RedirectToAction("Index", "customer");
                }
            }
            return View(c);
        }
    }
}
