/*
 * Holds one shop's account, token and profile values as plain strings behind get/set properties,
 * with no validation or conversion. Counts and flags stay strings too, so callers parse them. The
 * only logic is in WangWangId, which falls back to AccountId.
 */
using SoldaRia;

namespace LorbeTix.Data {
    public class TBShopInfo {
        /// <summary>
        /// Every property below reads and writes its private field, declared at the end of the
        /// class, directly.
        /// </summary>
        public string LicId {
            get { return licId; }
            set { licId = value; }
        }
        public string Token {
            get { return token; }
            set { token = value; }
        }
        public string AccountId {
            get { return accountId; }
            set { accountId = value; }
        }
        /// <summary>
        /// Reading WangWangId returns AccountId whenever the stored value is empty. With accountId
        /// "abc" and nothing assigned it yields "abc", and once "xyz" is assigned it yields "xyz".
        /// The setter stores the value as given, so the fallback happens only on reads.
        /// </summary>
        public string WangWangId {
            get {
                if (wangWangId.Length == 0)
                    return accountId;
                else
                    return wangWangId;
            }
            set { wangWangId = value; }
        }
        public string ShopId {
            get { return shopId; }
            set { shopId = value; }
        }
        public string ShopName {
            get { return shopName; }
            set { shopName = value; }
        }
        public string ShopUrl {
            get { return shopUrl; }
            set { shopUrl = value; }
        }
        public string ShopCategory {
            get { return shopCategory; }
            set { shopCategory = value; }
        }
        public string ShopCategoryId {
            get { return shopCategoryId; }
            set { shopCategoryId = value; }
        }
        public string SellerRank {
            get { return sellerRank; }
            set { sellerRank = value; }
        }
        public string SellerCredit {
            get { return sellerCredit; }
            set { sellerCredit = value; }
        }
        public string SellerRate {
            get { return sellerRate; }
            set { sellerRate = value; }
        }
        public string CreateTime {
            get { return createTime; }
            set { createTime = value; }
        }
        public string Area {
            get { return area; }
            set { area = value; }
        }
        public string Favorite {
            get { return favorite; }
            set { favorite = value; }
        }
        public string IsGlobal {
            get { return isGlobal; }
            set { isGlobal = value; }
        }
        public string IsMall {
            get { return isMall; }
            set { isMall = value; }
        }
        public string IsJoinCA {
            get { return isJoinCA; }
            set { isJoinCA = value; }
        }
        public string SoldOrdersNum {
            get { return soldOrdersNum; }
            set { soldOrdersNum = value; }
        }
        public string GoodsNum {
            get { return goodsNum; }
            set { goodsNum = value; }
        }
        public string LoginEmail {
            get { return loginEmail; }
            set { loginEmail = value; }
        }
        public string NodeId {
            get { return nodeid; }
            set { nodeid = value; }
        }

        /// <summary>
        /// Every field starts non-null, so a read before any assignment returns empty text or a
        /// default rather than null.
        /// </summary>
        private string licId = "";
        private string token = "";
        private string accountId = "";
        private string wangWangId = "";
        private string shopId = "";
        private string shopName = "";
        private string shopUrl = "";
        private string shopCategory = "";
        private string shopCategoryId = "";
        private string sellerRank = "";
        /// <summary>
        /// Counts and scores start as "0" rather than empty, so they read as zero until set.
        /// </summary>
        private string sellerCredit = "0";
        private string sellerRate = "";
        private string createTime = "";
        private string area = "";
        private string favorite = "0";
        /// <summary>
        /// Flags hold the text "false" or whatever is assigned; nothing here converts them to bool.
        /// </summary>
        private string isGlobal = "false";
        private string isMall = "false";
        private string isJoinCA = "false";
        private string soldOrdersNum = "0";
        private string goodsNum = "0";
        private string loginEmail = "";
        /// <summary>
        /// string.Empty is the same value as the "" used for the other fields.
        /// </summary>
        private string nodeid = string.Empty;
    }
}
