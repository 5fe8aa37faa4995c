/*
 * Holds the link and content fields that AssociatedAds.GetAdsInfo fills from a JSON reply.
 */
namespace LorbeTix.Biz
{
    class AdsInfo
    {
        public string link { get; set; }

        public string content { set; get; }
    }
}
