/*
 * Static facade over the TBShop data access object for the license record of the logged-in
 * account. ShopInfo looks the record up by UserService.LoginUser on first use and caches it, and
 * IsHadLic(), GetLicId and GetToken read that cached record. The accountId overloads and
 * Insert/Update go straight to the database instead.
 */
using LorbeTix.Data;
using LorbeTix.DAL;

namespace LorbeTix.Biz
{
	/// <summary>
	/// 业务逻辑类TBShop 的摘要说明。
	/// </summary>
	public class TBShopService
	{
		private static TBShop _dal = new TBShop();
        /// <summary>
        /// Stays null while no record exists, so each ShopInfo read queries again; once set, Insert
        /// and Update do not refresh it.
        /// </summary>
        private static TBShopInfo _shopInfo=null;
        
        public static TBShopInfo ShopInfo
        {
            get { 
                if(TBShopService._shopInfo==null)
                {
                    string account=UserService.LoginUser;
                    TBShopService._shopInfo=TBShopService._dal.GetByAccountId(account);
                }

                return _shopInfo; 
            }
        }

        /// <summary>
        /// 是否存在授权记录
        /// </summary>
        public static bool IsHadLic()
        {
            return (ShopInfo!=null);
        }

        /// <summary>
        /// 取授权ID
        /// </summary>
        public static string GetLicId()
        {
            // Throws NullReferenceException when no record exists, so check IsHadLic() first.
            return ShopInfo.LicId;
        }

        public static string GetToken()
        {
            return ShopInfo.Token;
        }

        /// <summary>
        /// 检查是否存在授权记录
        /// </summary>
        public static bool IsHadLic(string accountId)
        {
            // Queries afresh on each call and leaves the cached ShopInfo untouched.
            TBShopInfo info=TBShopService._dal.GetByAccountId(accountId);

            return (info!=null);
        }

		/// <summary>
        /// 添加授权记录
		/// </summary>
        public static void Insert(TBShopInfo shopInfo)
		{
            TBShopService._dal.Insert(shopInfo);
		}

		/// <summary>
        /// 更新授权记录
		/// </summary>
        public static void Update(TBShopInfo shopInfo)
        {
            TBShopService._dal.Update(shopInfo);
		}

		/// <summary>
		/// 获取授权记录
		/// </summary>
		/// <param name="accountId">账号ID</param>
		/// <returns>授权记录</returns>
        public static TBShopInfo GetByAccountId(string accountId)
		{
            return TBShopService._dal.GetByAccountId(accountId);
		}
	}
}
