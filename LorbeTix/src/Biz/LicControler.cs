/*
 * Links a shop to the license center. RegLic registers with the locally stored auth record, copies
 * the license id, token and node id onto the shop, and saves the shop through UpdateLic. LoginLic
 * sends the shop's saved license values back to log in. UpdateLic is an add-or-update keyed by a
 * fixed shop type and the seller's account id.
 */
using System;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.Model;

namespace LorbeTix.Biz
{
    /// <summary>
    /// 店铺授权控制：向授权中心注册、登录授权，并在本地保存店铺的授权记录
    /// </summary>
    static class LicControler
    {
        private static Garroren.BLL.TdAuth tdAuth = new Garroren.BLL.TdAuth();
        private static Garroren.BLL.TdShops tdShops = new Garroren.BLL.TdShops();

        /// <summary>
        /// 注册授权，成功后把授权号写回店铺并保存店铺记录
        /// </summary>
        public static bool RegLic(TBShopInfo shopInfo)
        {
            // With no stored record an empty one is sent. The values copied below are whatever
            // authInfo holds after RegLic returns true.
            TdAuthInfo authInfo = tdAuth.Get() ?? new TdAuthInfo();
            // On failure the shop is left unchanged and nothing is saved.
            if (!TdStatApi.RegLic(authInfo))
                return false;

            shopInfo.LicId = authInfo.LicId;
            shopInfo.Token = authInfo.Token;
            shopInfo.NodeId = authInfo.NodeId;
            UpdateLic(shopInfo);
            return true;
        }

        /// <summary>
        /// 用店铺的授权号登录授权中心
        /// </summary>
        public static bool LoginLic(TBShopInfo shopInfo)
        {
            TdAuthInfo authInfo = new TdAuthInfo();
            authInfo.LicId = shopInfo.LicId;
            authInfo.Token = shopInfo.Token;
            authInfo.NodeId = shopInfo.NodeId;
            return TdStatApi.LoginLic(authInfo);
        }

        /// <summary>
        /// 保存店铺授权记录：已有则更新，否则新增
        /// </summary>
        public static void UpdateLic(TBShopInfo seller)
        {
            // Keyed by the fixed shop type and the account id, so a later call for the same
            // account updates the row found here instead of adding a new one.
            TdShopsInfo model = tdShops.GetBy("TaoBao", seller.AccountId);
            bool isNew = (model == null);
            if (isNew)
            {
                model = new TdShopsInfo();
                model.ShopType = "TaoBao";
                model.ShopIdent = seller.AccountId;
            }
            model.LicId = seller.LicId;
            model.Token = seller.Token;
            model.NodeId = seller.NodeId;
            model.ChatAccount = seller.WangWangId;
            model.ShopName = seller.ShopName;
            model.ShopUrl = seller.ShopUrl;
            model.ShopCategoryId = seller.ShopCategoryId;
            model.ShopCategory = seller.ShopCategory;
            model.SellerRank = seller.SellerRank;
            model.TradeNum = ConvertHelper.ParseDouble(seller.SoldOrdersNum, 0);
            model.CreditNum = ConvertHelper.ParseDouble(seller.SellerCredit, 0);
            model.SellerRate = seller.SellerRate;
            DateTime createTime;
            // Empty or unparseable creation text falls back to the current local time.
            model.CreateTime = DateTime.TryParse(seller.CreateTime, out createTime) ? createTime : DateTime.Now;
            model.Area = seller.Area;
            model.Favorite = seller.Favorite;
            model.IsGlobal = seller.IsGlobal;
            model.IsMall = seller.IsMall;
            model.IsJoinCA = seller.IsJoinCA;
            model.GoodsNum = ConvertHelper.ParseDouble(seller.GoodsNum, 0);
            model.Email = seller.LoginEmail;

            // A new model is added; an existing one keeps its identity and is updated.
            if (isNew)
                tdShops.Add(model);
            else
                tdShops.Update(model);
        }
    }
}
