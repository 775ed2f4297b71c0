/*
 * Writes ads through a fresh Database1Entities1 per call. An ad posted after login is saved first
 * so the database assigns its Id, which then goes into a registerdAd row linking it to the user;
 * deletion removes the ad, then its link row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Virssa.Models
{
    public class adRepository : IAds 
    {
        public void saveAds(ad ad)
        {
            Database1Entities1 obj = new Database1Entities1();
            obj.ads.Add(ad);
            obj.SaveChanges();
        }

        public void saveAdsAfterLogin(ad ad, int u_id)
        {
            Database1Entities1 obj = new Database1Entities1();
            obj.ads.Add(ad);
            obj.SaveChanges();

            registerdAd regAd = new registerdAd();
            regAd.adId = ad.Id;
            regAd.uid = u_id;

            obj.registerdAds.Add(regAd);
            obj.SaveChanges();
        }

        public void editAdWithNewValues(ad newVal)
        {
            Database1Entities1 obj = new Database1Entities1();
            // Attaches the posted ad as modified, so every column is overwritten with the form
            // values, keyed by its Id.
            obj.Entry(newVal).State = System.Data.Entity.EntityState.Modified;
            obj.SaveChanges();
        }

        public void DeleteProduct(int id)
        {
            Database1Entities1 obj = new Database1Entities1();
            ad product = obj.ads.Find(id);
            obj.ads.Remove(product);
            obj.SaveChanges();
            var data = obj.registerdAds.Where(b => b.adId == id);
            registerdAd regAd = null;
            // The loop leaves regAd set to the last matching link, and only that one is removed.
            foreach( var row in data)
            {
                regAd = row;
            }
            if (regAd != null)
                obj.registerdAds.Remove(regAd);
            obj.SaveChanges();
        }
    }
}
