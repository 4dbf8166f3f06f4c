using CytaLin.Models;
using System.Web.Mvc;
using System.Web.Security;

namespace CytaLin.Controllers
{
    public class LoginController : Controller
    {
        #region
        private IUser ipro;
        private ICart icart1;
        private ILogin ilog;
        public LoginController(IUser obj, ICart obj1,ILogin ilog1)
        {
            ipro = obj;
            icart1 = obj1;
            ilog = ilog1;
        }
        #endregion

        public ActionResult login() { return View(); }

        [HttpPost]
        public ActionResult register(Customer c)
        {
            string check = ilog.CheckUserName(c.Name);
            if (check != "UserName available!")
            {
                ModelState.AddModelError("Name", check);
            }
            if (ModelState.IsValid)
            {
                ilog.register(c);
                FormsAuthentication.SetAuthCookie(c.Name, false);
                return RedirectToAction("Index", "Customer");
            }
            return View();
        }

        public JsonResult CheckUserName(string uName)
        {
            string str = ilog.CheckUserName(uName);
            return Json(str, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult login(Customer c)
        {
            if (ModelState.IsValid)
            {
                int result = ilog.login(c);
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
