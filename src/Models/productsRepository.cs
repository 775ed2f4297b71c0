/*
 * Reads ads with a fresh context per call: all ads, ads whose title matches a search, a single ad
 * by id, and a user's ads found through registerdAd link rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Virssa.Models
{
    public class productsRepository : IProducts
    {

        public List<ad> productList()
        {
            Database1Entities1 obj = new Database1Entities1();
            return (from x in obj.ads select x).ToList();
        }

        public List<ad> productListAfterSearch(string item)
        {
            Database1Entities1 obj = new Database1Entities1();
            return (from a in obj.ads where a.title.Equals(item) select a).ToList();
        }

        public List<ad> userProductList(int id)
        {
            Database1Entities1 obj = new Database1Entities1();
            // Fetches the linked ad ids first, then looks each up with Find; an id with no ad
            // yields a null entry in the list.
            var data = (from q in obj.registerdAds where q.uid == id select new { q.adId }).ToList();
            List<ad> adList =  new List<ad>();
            foreach(var adId in data)
            {
                adList.Add(obj.ads.Find(adId.adId));
            }
            return adList;
        }
        
        public ad editProduct(int id)
        {
            Database1Entities1 obj = new Database1Entities1();
            return obj.ads.Find(id);
        }

    }
}
