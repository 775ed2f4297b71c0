/*
 * Serves pages that need no data: each action returns the view named after it with no model, and
 * none reads the session or a repository.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Virssa.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Checkout()
        {
            return View();
        }  
  
        public ActionResult Contact()
        {
            return View();
        }
   
        public ActionResult Aboutus()
        {
            return View();
        }

        public ActionResult AfterLoginAboutUs()
        {
            return View();
        }

        public ActionResult afterLoginContact()
        {
            return View();
        }

        public ActionResult Report()
        {
            return View();
        }
    }
}
