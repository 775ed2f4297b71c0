/*
 * Lists, searches, edits and deletes ads through the injected IProducts and IAds repositories.
 * Read actions pass repository results straight to views or, for search, to JSON. userProducts
 * lists the ads linked to the session's user id, and the POST edit and delete actions first check
 * through isOwnAd that the ad is in that list, answering 403 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Virssa.Models;

namespace Virssa.Controllers
{
    public class ProductsController : Controller
    {

        private IAds adInterface;
        private IUserRegistration regUserInerface;
        private IProducts productInterface;

        public ProductsController(IAds ads, IUserRegistration userRegistration, IProducts products)
        {
            adInterface = ads;
            regUserInerface = userRegistration;
            productInterface = products;
        }

        public ActionResult Product_Detail()
        {
            return View();
        }

        public ActionResult Products()
        {
            return View(productInterface.productList());
        }

        public ActionResult AfterLoginProducts()
        {
            return View(productInterface.productList());
        }

        public ActionResult userProducts()
        {
            int id = Int32.Parse(Session["userId"].ToString());
            return View(productInterface.userProductList(id));
        }
        
        public JsonResult ProductsAfterSearch(string item)
        {
            // Returns only ads whose title equals item exactly; AllowGet lets the search be called
            // with GET.
            List<ad> lst = productInterface.productListAfterSearch(item);
            return Json(lst, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult Edit(ad newVal)
        {
            if (!isOwnAd(newVal.Id))
                return new HttpStatusCodeResult(403);
            adInterface.editAdWithNewValues(newVal);
            return RedirectToAction("userProducts", "Products");
        }

        public ActionResult Edit(int id)
        {
            // Loads the ad by id for the edit form; the ownership check happens when the form is
            // posted back.
            return View(productInterface.editProduct(id));
        }

        public ActionResult Delete(int id)
        {
            return View(productInterface.editProduct(id));
        }

        [HttpPost, ActionName("Delete")]
        public ActionResult DeleteConfirmed(int id)
        {
            if (!isOwnAd(id))
                return new HttpStatusCodeResult(403);
            adInterface.DeleteProduct(id);
            return RedirectToAction("userProducts", "Products");
        }

        // With no session the user id is 0, who has no ads
        private bool isOwnAd(int id)
        {
            return productInterface.userProductList(Convert.ToInt32(Session["userId"])).Exists(a => a.Id == id);
        }

    }
}
