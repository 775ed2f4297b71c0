/*
 * Write operations on ads, implemented by adRepository and bound to it in NinjectWebCommon.
 */
using System.Web;

namespace Virssa.Models
{
    public interface IAds
    {
        void saveAds(ad obj);

        void saveAdsAfterLogin(ad obj, int u_id);

        void editAdWithNewValues(ad newVal);

        void DeleteProduct(int id);
    }
}
