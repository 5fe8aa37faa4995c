/*
 * Describes one shop: platform type and identifier, name, URL, sender address and contact, API
 * licence string, order-taker filter options, and last download and refresh times. PaiPaiLicence
 * is parsed from ApiLicence on first read and then cached. The Is* properties classify ShopType
 * without regard to case, and IsCustomize marks shops outside TaoBao, PaiPai and QQBuy, or shops
 * with no identifier.
 */
using System;

namespace Garroren.Model
{
    /// <summary>
    /// 店铺
    /// </summary>
    public class ShopInfo
    {
        #region Model
        public int ShopId { get; set; }

        /// <summary>
        /// 店铺类型
        /// </summary>
        public string ShopType { get; set; }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public string ShopIdent { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }

        public string ShopUrl { get; set; }

        /// <summary>
        /// 发货省份
        /// </summary>
        public string ShopState { get; set; }

        public string ShopCity { get; set; }

        public string ShopDistrict { get; set; }

        public string ShopAddress { get; set; }

        /// <summary>
        /// 发货人
        /// </summary>
        public string SenderName { get; set; }

        public string SenderMobile { get; set; }

        public string SenderPhone { get; set; }

        public string SenderZip { get; set; }

        /// <summary>
        /// 接口授权
        /// </summary>
        public string ApiLicence { get; set; }

        public string FilterWords { get; set; }

        public bool FilterOrderTaker { get; set; }

        public string OrderTakerPrefix { get; set; }

        public string OrderTakerSuffix { get; set; }

        /// <summary>
        /// 最后下载订单时间
        /// </summary>
        public DateTime LastDownloadTrade { get; set; }

        /// <summary>
        /// Non-nullable times such as this one read as DateTime.MinValue when never set.
        /// </summary>
        public DateTime LastDownloadGoods { get; set; }

        public DateTime RefreshTime { get; set; }

        public string ShopCategory { get; set; }

        public DateTime CreateTime { get; set; }

        public long SellerId { get; set; }

        public string QRCodeUrl { get; set; }
        #endregion Model

        /// <summary>
        /// Cache behind PaiPaiLicence; null until the first read or an explicit set.
        /// </summary>
        private PaiPaiLicence _paiPaiLicence;

        /// <summary>
        /// 拍拍/QQ网购授权，未设置时由 ApiLicence 解析
        /// </summary>
        public PaiPaiLicence PaiPaiLicence
        {
            // Parses once and keeps the result, so a later change to ApiLicence is not reflected
            // until the property is set to null, which makes the next read parse again.
            get { return _paiPaiLicence ?? (_paiPaiLicence = PaiPaiLicence.Parse(ApiLicence)); }
            set { _paiPaiLicence = value; }
        }

        #region 店铺类型

        public bool IsTaoBao
        {
            // Calling Equals on the literal copes with a null ShopType and returns false; "taobao"
            // and "TAOBAO" both match.
            get { return "TaoBao".Equals(ShopType, StringComparison.OrdinalIgnoreCase); }
        }

        public bool IsPaiPai
        {
            get { return "PaiPai".Equals(ShopType, StringComparison.OrdinalIgnoreCase); }
        }

        public bool IsQQBuy
        {
            get { return "QQBuy".Equals(ShopType, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// 淘宝分销
        /// </summary>
        public bool IsTBFX
        {
            // TBFX is not among the types IsCustomize checks, so a TBFX shop counts as customised.
            get { return "TBFX".Equals(ShopType, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// 自定义店铺：不经平台接口登录（没有账号，或不是淘宝、拍拍、QQ网购店铺）
        /// </summary>
        public bool IsCustomize
        {
            // Examples: "TaoBao" with an empty ShopIdent is customised; "PaiPai" with ShopIdent
            // "123" is not; "LaShou" is customised whatever its identifier.
            get { return string.IsNullOrEmpty(ShopIdent) || !(IsTaoBao || IsPaiPai || IsQQBuy); }
        }

        #endregion
    }
}
