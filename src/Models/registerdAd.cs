/*
 * Link row between a user id (uid) and an ad id; both may be null.
 */
using System.Web;

namespace Virssa.Models
{
    public class registerdAd
    {
        public int Id { get; set; }
        public int? uid { get; set; }
        public int? adId { get; set; }
    }
}
