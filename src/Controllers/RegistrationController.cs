/*
 * Handles sign-up, login and logout using the IUserRegistration repository and the ASP.NET
 * session. A successful login stores the user name and numeric id in Session, which other
 * controllers read to link and list a user's ads; logout clears them. Results of registration and
 * login are signalled by redirects.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Virssa.Models;

namespace Virssa.Controllers
{
    public class RegistrationController : Controller
    {

        private IAds adInterface;
        private IUserRegistration regUserInerface;
        private IProducts productInterface;

        public RegistrationController(IAds ads, IUserRegistration userRegistration, IProducts products)
        {
            adInterface = ads;
            regUserInerface = userRegistration;
            productInterface = products;
        }

        public ActionResult Register()
        {
            return View();
        }

        public ActionResult logout()
        {
            // Abandon takes effect at the end of the request, so the keys are also nulled to clear
            // them for the rest of this one.
            Session.Abandon();
            Session["name"] = null;
            Session["userId"] = null;
            return RedirectToAction("index", "Home");
        }

        public ActionResult registerUser(registerdUser user)
        {
            // A taken user name sends the visitor back to the form without saving; the same check
            // backs the CheckUserName JSON call.
            if (regUserInerface.ICheckUserName(user.username))
                return RedirectToAction("Register", "Registration");
            regUserInerface.addUsersInRegister(user);
            return RedirectToAction("index", "Home");
        }

        public JsonResult CheckUserName()
        {
            string userName = Request["UserName"];
            bool found = regUserInerface.ICheckUserName(userName);
            if (found)
                return Json(true, JsonRequestBehavior.AllowGet);
            else
                return Json(false, JsonRequestBehavior.AllowGet);
        }

        public ActionResult loginUser(registerdUser user)
        {
            // IloginUser compares against the stored salted hash, so user.password here is the
            // plain text from the form.
            Boolean login = regUserInerface.IloginUser(user);
            if(login)
            {
                Session["name"] = user.username;
                int userId = regUserInerface.getUserId(user.username);
                Session["userId"] = userId;
                return RedirectToAction("afterLoginIndex", "Registration");
            }
            else
            {
                return RedirectToAction("wrongUserorPass", "Registration");
            }
        }

        public ViewResult afterLoginIndex()
        {
            return View();
        }

        public ViewResult wrongUserorPass()
        {
            return View();
        }
    }
}
