/*
 * Stores a snapshot of one trade: buyer and receiver details, remarks, state and type with their
 * descriptions, timestamps, invoice and transport data, fee and refund amounts, print and delivery
 * status, and display flags. It is a plain data carrier whose properties read and write their
 * backing fields with no checks or derived values. Any consistency between fields, such as a total
 * against its parts, is up to the code that fills it. Most strings start as null; only Memo1 and
 * Memo2 are set to empty text by the constructor.
 */
using System;

namespace Garroren.Model
{
    public class TradeHistoryInfo
    {
        #region Model
        /// <summary>
        /// TradeId is nullable, so null means no id has been assigned. Read it through HasValue or
        /// GetValueOrDefault, because casting a null value to int throws InvalidOperationException.
        /// </summary>
        private int? _tradeid;
        /// <summary>
        /// TradeNo and the shop and buyer strings start as null, so comparisons or concatenation on
        /// a fresh instance need null handling.
        /// </summary>
        private string _tradeno;
        private string _shoptype;
        private string _shopident;
        private string _buyerident;
        private string _buyername;
        private string _buyerremark;
        private string _buyeremail;
        private string _receiverstate;
        private string _receivercity;
        private string _receiverdistrict;
        private string _receiveraddress;
        private string _receivermobile;
        private string _receivername;
        private string _receiverphone;
        private string _receiverzip;
        private string _comboinfo;
        /// <summary>
        /// The explicit 0 matches the default int value; every other int field here also starts at
        /// 0 without saying so.
        /// </summary>
        private int _sellerflag = 0;
        private string _sellerremark;
        private string _traderemark;
        /// <summary>
        /// State and Type are stored apart from StateDesc and TypeDesc. Nothing here keeps a code
        /// and its description in step, so changing one leaves the other as it was.
        /// </summary>
        private string _state;
        private string _statedesc;
        private string _type;
        private string _typedesc;
        /// <summary>
        /// DateTime fields are value types and cannot be null. An unset time reads as
        /// DateTime.MinValue, so a trade that has not been paid or consigned shows that value, and
        /// code must test for it before formatting or comparing.
        /// </summary>
        private DateTime _createtime;
        private DateTime _lastupdatetime;
        private DateTime _endtime;
        private DateTime _paytime;
        private DateTime _consigntime;
        private string _invoicetitle;
        private string _invoicecontent;
        private string _transporttype;
        private string _wuliuid;
        /// <summary>
        /// Money fields from here to goodsMoney are double, so results are binary approximations:
        /// adding 0.1 and 0.2 gives 0.30000000000000004. Round to the cent before comparing totals
        /// or displaying them.
        /// </summary>
        private double _discountfee;
        private double _payfeepoint;
        private double _payfeeticket;
        /// <summary>
        /// PayFeeTotal is stored, not computed from PayFeePoint, PayFeeTicket or the other fees, so
        /// a caller that changes one part must also set the total.
        /// </summary>
        private double _payfeetotal;
        private double _postfee;
        private double _totalcash;
        private double _sellerrecvrefund;
        private double _buyerrecvrefund;
        private int _goodsamount;
        private double _goodsmoney;
        /// <summary>
        /// The print and shipping statuses are bare ints that start at 0; this class gives the
        /// numbers no meaning of its own.
        /// </summary>
        private string _printno;
        private int _dlybillstatus;
        private int _shipbillstatus;
        private int _shipstatus;
        private string _dlycorpcode;
        private string _dlycorp;
        private string _dlybillno;
        private string _dlyform;
        /// <summary>
        /// ColorMark is a bare int that starts at 0, and this class accepts any value without
        /// checking it against a list of marks.
        /// </summary>
        private int _colormark;
        private string _goodstitle;
        private string _ordertaker;
        /// <summary>
        /// Visible is the only bool and starts true, so a new record counts as visible until a
        /// caller sets it false.
        /// </summary>
        private bool _visible=true;
        private int _refundstatus;
        /// <summary>
        /// Memo1 and Memo2 are auto-properties, so without these assignments they would be null.
        /// Setting them to empty text lets callers append to them or save them at once. CodFee,
        /// also an auto-property, is not set here and stays 0.
        /// </summary>
        public TradeHistoryInfo()
        {
            Memo1 = "";
            Memo2 = "";
        }

        public int? TradeId
        {
            set { _tradeid = value; }
            get { return _tradeid; }
        }

        public string TradeNo
        {
            set { _tradeno = value; }
            get { return _tradeno; }
        }

        public string ShopType
        {
            set { _shoptype = value; }
            get { return _shoptype; }
        }

        public string ShopIdent
        {
            set { _shopident = value; }
            get { return _shopident; }
        }

        public string BuyerIdent
        {
            set { _buyerident = value; }
            get { return _buyerident; }
        }

        public string BuyerName
        {
            set { _buyername = value; }
            get { return _buyername; }
        }

        public string BuyerRemark
        {
            set { _buyerremark = value; }
            get { return _buyerremark; }
        }

        public string BuyerEmail
        {
            set { _buyeremail = value; }
            get { return _buyeremail; }
        }

        public string ReceiverState
        {
            set { _receiverstate = value; }
            get { return _receiverstate; }
        }

        public string ReceiverCity
        {
            set { _receivercity = value; }
            get { return _receivercity; }
        }

        public string ReceiverDistrict
        {
            set { _receiverdistrict = value; }
            get { return _receiverdistrict; }
        }

        public string ReceiverAddress
        {
            set { _receiveraddress = value; }
            get { return _receiveraddress; }
        }

        public string ReceiverMobile
        {
            set { _receivermobile = value; }
            get { return _receivermobile; }
        }

        public string ReceiverName
        {
            set { _receivername = value; }
            get { return _receivername; }
        }

        public string ReceiverPhone
        {
            set { _receiverphone = value; }
            get { return _receiverphone; }
        }

        public string ReceiverZip
        {
            set { _receiverzip = value; }
            get { return _receiverzip; }
        }

        public string ComboInfo
        {
            set { _comboinfo = value; }
            get { return _comboinfo; }
        }

        public int SellerFlag
        {
            set { _sellerflag = value; }
            get { return _sellerflag; }
        }

        public string SellerRemark
        {
            set { _sellerremark = value; }
            get { return _sellerremark; }
        }

        public string TradeRemark
        {
            set { _traderemark = value; }
            get { return _traderemark; }
        }

        public string State
        {
            set { _state = value; }
            get { return _state; }
        }

        public string StateDesc
        {
            set { _statedesc = value; }
            get { return _statedesc; }
        }

        public string Type
        {
            set { _type = value; }
            get { return _type; }
        }

        public string TypeDesc
        {
            set { _typedesc = value; }
            get { return _typedesc; }
        }

        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        public DateTime LastUpdateTime
        {
            set { _lastupdatetime = value; }
            get { return _lastupdatetime; }
        }

        public DateTime EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }

        public DateTime PayTime
        {
            set { _paytime = value; }
            get { return _paytime; }
        }

        public DateTime ConsignTime
        {
            set { _consigntime = value; }
            get { return _consigntime; }
        }

        public string InvoiceTitle
        {
            set { _invoicetitle = value; }
            get { return _invoicetitle; }
        }

        public string InvoiceContent
        {
            set { _invoicecontent = value; }
            get { return _invoicecontent; }
        }

        public string TransportType
        {
            set { _transporttype = value; }
            get { return _transporttype; }
        }

        /// <summary>
        /// WuliuId and the delivery fields below are stored as given. DlyCorpCode and DlyCorp are
        /// separate values, and nothing here keeps them consistent.
        /// </summary>
        public string WuliuId
        {
            set { _wuliuid = value; }
            get { return _wuliuid; }
        }

        public double DiscountFee
        {
            set { _discountfee = value; }
            get { return _discountfee; }
        }

        public double PayFeePoint
        {
            set { _payfeepoint = value; }
            get { return _payfeepoint; }
        }

        public double PayFeeTicket
        {
            set { _payfeeticket = value; }
            get { return _payfeeticket; }
        }

        public double PayFeeTotal
        {
            set { _payfeetotal = value; }
            get { return _payfeetotal; }
        }

        public double PostFee
        {
            set { _postfee = value; }
            get { return _postfee; }
        }

        public double TotalCash
        {
            set { _totalcash = value; }
            get { return _totalcash; }
        }

        public double SellerRecvRefund
        {
            set { _sellerrecvrefund = value; }
            get { return _sellerrecvrefund; }
        }

        public double BuyerRecvRefund
        {
            set { _buyerrecvrefund = value; }
            get { return _buyerrecvrefund; }
        }

        public int GoodsAmount
        {
            set { _goodsamount = value; }
            get { return _goodsamount; }
        }

        public double GoodsMoney
        {
            set { _goodsmoney = value; }
            get { return _goodsmoney; }
        }

        public string PrintNo
        {
            set { _printno = value; }
            get { return _printno; }
        }

        public int DlyBillStatus
        {
            set { _dlybillstatus = value; }
            get { return _dlybillstatus; }
        }

        public int ShipBillStatus
        {
            set { _shipbillstatus = value; }
            get { return _shipbillstatus; }
        }

        public int ShipStatus
        {
            set { _shipstatus = value; }
            get { return _shipstatus; }
        }

        public string DlyCorpCode
        {
            set { _dlycorpcode = value; }
            get { return _dlycorpcode; }
        }

        public string DlyCorp
        {
            set { _dlycorp = value; }
            get { return _dlycorp; }
        }

        public string DlyBillNo
        {
            set { _dlybillno = value; }
            get { return _dlybillno; }
        }

        public string DlyForm
        {
            set { _dlyform = value; }
            get { return _dlyform; }
        }

        public int ColorMark
        {
            set { _colormark = value; }
            get { return _colormark; }
        }

        public string GoodsTitle
        {
            set { _goodstitle = value; }
            get { return _goodstitle; }
        }

        public string OrderTaker
        {
            set { _ordertaker = value; }
            get { return _ordertaker; }
        }

        public bool Visible
        {
            set { _visible = value; }
            get { return _visible; }
        }

        
        /// <summary>
        /// RefundStatus is an int starting at 0 and is kept apart from the refund amounts above, so
        /// setting one does not update the other.
        /// </summary>
        public int RefundStatus
        {
            set { _refundstatus = value; }
            get { return _refundstatus; }
        }

        /// <summary>
        /// 货到付款服务费
        /// </summary>
        public double CodFee { get; set; }

        
        /// <summary>
        /// 备注1
        /// </summary>
        public string Memo1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public string Memo2 { get; set; }
        #endregion Model

    }
}
