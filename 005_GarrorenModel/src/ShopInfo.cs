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

        public DateTime LastDownloadGoods { get; set; }

        public DateTime RefreshTime { get; set; }

        public string ShopCategory { get; set; }

        public DateTime CreateTime { get; set; }

        public long SellerId { get; set; }

        public string QRCodeUrl { get; set; }
        #endregion Model
    }
}
