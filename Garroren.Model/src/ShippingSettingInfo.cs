/*
 * Holds one shop's shipping-slip print layout: each bool switches one field or column on or off.
 * TitleSize and ContentSize set font sizes, with 0 meaning the default. The class has no logic, so
 * supporting a new printable field means adding a bool here.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 发货单打印设置：每项为是否打印该栏目
    /// </summary>
    public class ShippingSettingInfo
    {
        #region Model
        public int ID { get; set; }

        /// <summary>
        /// Order-header flags: true prints the item and false leaves it out; a new instance has
        /// every flag false, because bool defaults to false.
        /// </summary>
        public bool OrderNum { get; set; }

        public bool SendTime { get; set; }

        public bool BuyerName { get; set; }

        public bool BuyerID { get; set; }

        public bool BuyerPhone { get; set; }

        public bool BuyerTelephone { get; set; }

        public bool BuyerAdd { get; set; }

        public bool BuyerMessage { get; set; }

        public bool SellerName { get; set; }

        public bool SellerID { get; set; }

        public bool SellerPhone { get; set; }

        public bool SellerTelephone { get; set; }

        public bool SellerAdd { get; set; }

        public bool SellerMessage { get; set; }

        /// <summary>
        /// The flags from here to MerchandisePic cover the goods rows and their totals: index,
        /// quantity, name, attributes, prices, postage, discount and picture.
        /// </summary>
        public bool MerchandiseIndex { get; set; }

        public bool MerchandiseNum { get; set; }

        public bool MerchandiseCount { get; set; }

        public bool MerchandiseName { get; set; }

        public bool MerchandiseAtt { get; set; }

        public bool MerchandisePrice { get; set; }

        public bool MerchandisePostPrice { get; set; }

        public bool MerchandiseAllPrice { get; set; }

        public bool MerchandiseAllCount { get; set; }

        public bool MerchandiseAllPostPrice { get; set; }

        public bool MerchandiseAllDisCount { get; set; }

        public bool MerchandiseAllPostAndAllPrice { get; set; }

        public bool MerchandiseDiscount { get; set; }

        public bool MerchandisePic { get; set; }

        /// <summary>
        /// Shop, destination, delivery company, waybill number, cash-on-delivery fee, invoice title
        /// and QR code sections.
        /// </summary>
        public bool ShopName { get; set; }

        public bool ShopURL { get; set; }

        public bool Destination { get; set; }

        public bool DlyCompany { get; set; }

        public bool DlyNum { get; set; }

        public bool CodFee { get; set; }

        public bool InvoiceTitle { get; set; }

        /// <summary>
        /// A print switch only; the QR code address is held separately in ShopInfo.QRCodeUrl.
        /// </summary>
        public bool QRCode { get; set; }

        /// <summary>
        /// 标题字号，0 表示默认
        /// </summary>
        public int TitleSize { get; set; }

        /// <summary>
        /// 内容字号，0 表示默认
        /// </summary>
        public int ContentSize { get; set; }

        /// <summary>
        /// ShopType and ShopIdent tie these settings to one shop, alongside ID.
        /// </summary>
        public string ShopType { get; set; }

        public string ShopIdent { get; set; }
        #endregion Model
    }
}
