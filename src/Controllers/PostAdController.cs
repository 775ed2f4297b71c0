/*
 * Receives new ads from a form, saves accepted pictures under ~/Files and stores the ad through
 * the injected IAds repository. postAd stores an anonymous ad and redirects home; postAdAfterLogin
 * takes the user id from the session, stores the ad linked to that user, and redirects to the
 * logged-in home page.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using Virssa.Models;

namespace Virssa.Controllers
{
    public class PostAdController : Controller
    {
        private IAds adInterface;
        private IUserRegistration regUserInerface;
        private IProducts productInterface;
        /// <summary>
        /// Allowed picture extensions, compared in lower case, so A.JPG passes and a .txt upload is
        /// skipped.
        /// </summary>
        private static readonly string[] photoTypes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };
        public ActionResult Postad()
        {
            return View();
        }

        public ActionResult AfterLoginPostAd()
        {
            return View();
        }

        public PostAdController(IAds ads, IUserRegistration userRegistration, IProducts products)
        {
            adInterface = ads;
            regUserInerface = userRegistration;
            productInterface = products;
        }

        [HttpPost]
        public ActionResult postAd(ad obj)
        {
            Random random = new Random();
            // One prefix in 0..999999 per request goes in front of each saved name, so cat.png
            // becomes, say, 42817cat.png.
            int prefix = random.Next(1000000);
            for (int i = 0; i < Request.Files.Count; i++)
            {
                var file = Request.Files[i];
                string fileName = Path.GetFileName(file.FileName);
                if (Array.IndexOf(photoTypes, Path.GetExtension(fileName).ToLowerInvariant()) < 0)
                    continue;
                file.SaveAs(Server.MapPath("~/Files/" + prefix + fileName));
                // The path is site-relative; each accepted file overwrites photo, so the ad keeps
                // the last one.
                obj.photo = "\\Files\\" + prefix + fileName;
            }
            adInterface.saveAds(obj);
            return RedirectToAction("index", "Home");
        }

        [HttpPost]
        public ActionResult postAdAfterLogin(ad obj)
        {
            int userId = Int32.Parse(Session["userId"].ToString());
            Random random = new Random();
            int prefix = random.Next(1000000);
            for (int i = 0; i < Request.Files.Count; i++)
            {
                var file = Request.Files[i];
                string fileName = Path.GetFileName(file.FileName);
                if (Array.IndexOf(photoTypes, Path.GetExtension(fileName).ToLowerInvariant()) < 0)
                    continue;
                file.SaveAs(Server.MapPath("~/Files/" + prefix + fileName));
                obj.photo = "\\Files\\" + prefix + fileName;
            }

            adInterface.saveAdsAfterLogin(obj, userId);
            return RedirectToAction("afterLoginIndex", "Registration");
        }
    }
}
