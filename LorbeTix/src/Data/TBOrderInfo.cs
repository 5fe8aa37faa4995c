/*
 * A mutable data holder for one order record: buyer contact and address, goods, shop, money and
 * points amounts, timestamps, delivery details and several status flags. It holds no logic. Each
 * property reads and writes its value with no validation, conversion or cross-field checks, so
 * callers must keep related values consistent themselves. Reading a property that was never set
 * returns its field default, such as an empty string, zero, false or DateTime.MinValue, except
 * where noted. A caller can create an instance, fill the properties it knows and pass the object
 * on.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace LorbeTix.Data
{
    public class TBOrderInfo
    {
        /// <summary>
        /// Type and TBStatus are auto-properties, and nothing else gives them a starting value.
        /// These assignments make them start as empty strings, like most other string properties
        /// here. Without them they would be null, and code that calls string methods on them
        /// without a null check would throw.
        /// </summary>
        public TBOrderInfo() {
            this.Type = "";
            this.TBStatus = "";
        }
        /// <summary>
        /// orderNo has no initializer and the constructor does not set it, so OrderNo stays null
        /// until it is assigned. Code should not assume it is an empty string.
        /// </summary>
        private string orderNo; 
        public string OrderNo 
        { 
            get { return orderNo; } 
            set { orderNo = value;  } 
        } 
        /// <summary>
        /// Like orderNo, accountId starts as null rather than an empty string.
        /// </summary>
        private string accountId; 
        public string AccountId 
        { 
            get { return accountId; } 
            set { accountId = value;  } 
        }
        private string payAccount = "";
        public string PayAccount
        {
            get { return payAccount; }
            set { payAccount = value; }
        }
        /// <summary>
        /// GoodsMoney, Postage, TotalMoney and ActualPayMoney are stored as double, while Price,
        /// Discount, Freight, TotalFreight and TotalPrice further down are decimal. Values of the
        /// two groups cannot be combined without an explicit cast.
        /// </summary>
        private double goodsMoney; 
        public double GoodsMoney 
        { 
            get { return goodsMoney; } 
            set { goodsMoney = value;  } 
        } 
        private double postage; 
        public double Postage 
        { 
            get { return postage; } 
            set { postage = value;  } 
        } 
        /// <summary>
        /// Score, GainScore and ActualPayScore are plain ints that start at 0. Nothing here ties
        /// them to each other or to the money fields.
        /// </summary>
        private int score; 
        public int Score 
        { 
            get { return score; } 
            set { score = value;  } 
        } 
        private int gainScore; 
        public int GainScore 
        { 
            get { return gainScore; } 
            set { gainScore = value;  } 
        } 
        private int actualPayScore; 
        public int ActualPayScore 
        { 
            get { return actualPayScore; } 
            set { actualPayScore = value;  } 
        } 
        /// <summary>
        /// TotalMoney is stored, not calculated. Setting GoodsMoney to 10 and Postage to 5 leaves
        /// TotalMoney at 0 until it is assigned 15 directly.
        /// </summary>
        private double totalMoney; 
        public double TotalMoney 
        { 
            get { return totalMoney; } 
            set { totalMoney = value;  } 
        } 
        private double actualPayMoney;
        public double ActualPayMoney 
        { 
            get { return actualPayMoney; } 
            set { actualPayMoney = value;  } 
        }
        /// <summary>
        /// OrderStatus accepts any string, including null. There is no fixed set of values, so an
        /// empty string is indistinguishable from a status that was never set.
        /// </summary>
        private string orderStatus = "";
        public string OrderStatus 
        { 
            get { return orderStatus; } 
            set { orderStatus = value;  } 
        }
        private string buyerRemark = "";
        public string BuyerRemark 
        { 
            get { return buyerRemark; } 
            set { buyerRemark = value;  } 
        }
        private string buyerName = "";
        public string BuyerName 
        { 
            get { return buyerName; } 
            set { buyerName = value;  } 
        }
        /// <summary>
        /// BuyerState, BuyerCity, BuyerDistrict and BuyerAddress are independent strings. No full
        /// address is built from them here, so callers that need one must join the parts
        /// themselves.
        /// </summary>
        private string buyerState = "";
        public string BuyerState 
        { 
            get { return buyerState; } 
            set { buyerState = value;  } 
        }
        private string buyerCity = "";
        public string BuyerCity 
        { 
            get { return buyerCity; } 
            set { buyerCity = value;  } 
        }
        private string buyerDistrict = "";
        public string BuyerDistrict 
        { 
            get { return buyerDistrict; } 
            set { buyerDistrict = value;  } 
        }
        private string buyerAddress = "";
        public string BuyerAddress 
        { 
            get { return buyerAddress; } 
            set { buyerAddress = value;  } 
        }
        private string shippingType = "";
        public string ShippingType 
        { 
            get { return shippingType; } 
            set { shippingType = value;  } 
        }
        private string buyerTel = "";
        public string BuyerTel 
        { 
            get { return buyerTel; } 
            set { buyerTel = value;  } 
        }
        private string buyerMobile = "";
        public string BuyerMobile 
        { 
            get { return buyerMobile; } 
            set { buyerMobile = value;  } 
        }
        private string buyerZip = "";
        public string BuyerZip 
        { 
            get { return buyerZip; } 
            set { buyerZip = value;  } 
        } 
        /// <summary>
        /// An unset CreateTime or PayTime reads as DateTime.MinValue, not null, because DateTime is
        /// a value type. Check for that value to tell "not recorded" apart from a real time.
        /// </summary>
        private DateTime createTime; 
        public DateTime CreateTime 
        { 
            get { return createTime; } 
            set { createTime = value;  } 
        } 
        private DateTime payTime; 
        public DateTime PayTime 
        { 
            get { return payTime; } 
            set { payTime = value;  } 
        }

        /// <summary>
        /// SendTime is an auto-property with no initializer, so it also reads as DateTime.MinValue
        /// until it is set.
        /// </summary>
        public DateTime SendTime
        {
            get;
            set;
        } 
        private string goodsTitle = "";
        public string GoodsTitle 
        { 
            get { return goodsTitle; } 
            set { goodsTitle = value;  } 
        }
        private int goodsCategoryId; 
        public int GoodsCategoryId 
        { 
            get { return goodsCategoryId; } 
            set { goodsCategoryId = value;  } 
        }
        /// <summary>
        /// LogiBillNo and LogiCorp are separate from DlyBillNo, DlyCorp and DlyCorpCode below.
        /// Writing one group never updates the other.
        /// </summary>
        private string logiBillNo = "";
        public string LogiBillNo 
        { 
            get { return logiBillNo; } 
            set { logiBillNo = value;  } 
        }
        private string logiCorp = "";
        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogiCorp 
        { 
            get { return logiCorp; } 
            set { logiCorp = value;  } 
        }

        private string orderRemark = "";
        public string OrderRemark 
        { 
            get { return orderRemark; } 
            set { orderRemark = value;  } 
        } 
        private int goodsAmount; 
        public int GoodsAmount 
        { 
            get { return goodsAmount; } 
            set { goodsAmount = value;  } 
        } 
        private int shopId; 
        public int ShopId 
        { 
            get { return shopId; } 
            set { shopId = value;  } 
        }
        private string shopName = "";
        public string ShopName 
        { 
            get { return shopName; } 
            set { shopName = value;  } 
        }  
        private string goodsDescription = "";
        public string GoodsDescription 
        { 
            get { return goodsDescription; } 
            set { goodsDescription = value;  } 
        } 
        /// <summary>
        /// These decimal amounts are also independent. Setting Price or Discount does not recompute
        /// TotalPrice, and setting Freight does not recompute TotalFreight.
        /// </summary>
        private decimal price; 
        public decimal Price 
        { 
            get { return price; } 
            set { price = value;  } 
        } 
        private decimal discount; 
        public decimal Discount 
        { 
            get { return discount; } 
            set { discount = value;  } 
        } 
        private decimal freight; 
        public decimal Freight 
        { 
            get { return freight; } 
            set { freight = value;  } 
        } 
        private decimal totalFreight; 
        public decimal TotalFreight 
        { 
            get { return totalFreight; } 
            set { totalFreight = value;  } 
        } 
        private decimal totalPrice; 
        public decimal TotalPrice 
        { 
            get { return totalPrice; } 
            set { totalPrice = value;  } 
        }
        private string dlyFormName = "";
        public string DlyFormName 
        { 
            get { return dlyFormName; } 
            set { dlyFormName = value;  } 
        }
        private string printNo = "";
        public string PrintNo 
        { 
            get { return printNo; } 
            set { printNo = value;  } 
        }
        private string opMsg = "";
        public string OpMsg 
        { 
            get { return opMsg; } 
            set { opMsg = value;  } 
        }
        private string email = "";
        public string Email 
        { 
            get { return email; } 
            set { email = value;  } 
        }
        private string bns = "";
        public string Bns 
        { 
            get { return bns; } 
            set { bns = value;  } 
        }
        private string paymentName = "";
        public string PaymentName 
        { 
            get { return paymentName; } 
            set { paymentName = value;  } 
        }  
        /// <summary>
        /// ColorFlag, TBFlag and the three bill and ship status ints further down default to 0. A 0
        /// value cannot show whether the field was set to 0 or left unset.
        /// </summary>
        private int colorFlag; 
        public int ColorFlag 
        { 
            get { return colorFlag; } 
            set { colorFlag = value;  } 
        }
        /// <summary>
        /// Status is a separate field from OrderStatus and TBStatus, and no code here keeps the
        /// three in step.
        /// </summary>
        private string status = "";
        public string Status 
        { 
            get { return status; } 
            set { status = value;  } 
        } 
        /// <summary>
        /// Amount and GoodsAmount are two separate int fields, and neither is derived from the
        /// other.
        /// </summary>
        private int amount; 
        public int Amount 
        { 
            get { return amount; } 
            set { amount = value;  } 
        }
        private string dlyCorpCode = "";
        public string DlyCorpCode 
        { 
            get { return dlyCorpCode; } 
            set { dlyCorpCode = value;  } 
        } 
        private int tbFlag; 
        public int TBFlag 
        { 
            get { return tbFlag; } 
            set { tbFlag = value;  } 
        }
        private string orderTaker = "";
        public string OrderTaker 
        { 
            get { return orderTaker; } 
            set { orderTaker = value;  } 
        }
        private int dlyBillStatus; 
        public int DlyBillStatus 
        { 
            get { return dlyBillStatus; } 
            set { dlyBillStatus = value;  } 
        } 
        private int shipBillStatus; 
        public int ShipBillStatus 
        { 
            get { return shipBillStatus; } 
            set { shipBillStatus = value;  } 
        } 
        private int shipStatus; 
        public int ShipStatus 
        { 
            get { return shipStatus; } 
            set { shipStatus = value;  } 
        }
        /// <summary>
        /// Visible is initialized to true, so a new instance counts as visible unless a caller
        /// clears it. The other bool here, isNewAddress, defaults to false.
        /// </summary>
        private bool visible = true;
        public bool Visible 
        { 
            get { return visible; } 
            set { visible = value;  } 
        }
        private string dlyCorp = "";
        public string DlyCorp 
        { 
            get { return dlyCorp; } 
            set { dlyCorp = value;  } 
        }
        private string dlyBillNo = "";
        public string DlyBillNo 
        { 
            get { return dlyBillNo; } 
            set { dlyBillNo = value;  } 
        }
        private string invoiceTitle = "";
        public string InvoiceTitle 
        { 
            get { return invoiceTitle; } 
            set { invoiceTitle = value;  } 
        }
        private string promotionRule = "";
        public string PromotionRule 
        { 
            get { return promotionRule; } 
            set { promotionRule = value;  } 
        }
        /// <summary>
        /// OrderDiscount holds a string, unlike the decimal Discount property. Any numeric use
        /// needs parsing by the caller, and the default is an empty string rather than 0.
        /// </summary>
        private string orderDiscount = "";
        public string OrderDiscount 
        { 
            get { return orderDiscount; } 
            set { orderDiscount = value;  } 
        }
        /// <summary>
        /// TBStatus and Type get their starting empty string from the constructor, not from a field
        /// initializer. Removing the constructor assignments would make them null.
        /// </summary>
        public string Type
        {
            get;
            set;
        }
        public string TBStatus
        {
            get;
            set;
        }

        /// <summary>
        /// isNewAddress starts as false. The flag is only stored, and no buyer address field reads
        /// or changes it.
        /// </summary>
        private bool isNewAddress;

        public bool IsNewAddress
        {
            get { return isNewAddress; }
            set { isNewAddress = value; }
        }

        /// <summary>
        /// RefundStatus starts as an empty string. Like the other status strings, it is free text
        /// with no validation.
        /// </summary>
        private string refundStatus = "";

        public string RefundStatus
        {
            get { return refundStatus; }
            set { refundStatus = value; }
        }
    }
}
