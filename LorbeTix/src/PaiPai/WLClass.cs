/*
 * Plain data holder for one trade and its shipping record. Every field, including identifiers,
 * status, buyer and receiver contact details, logistics number and company, channel, payment
 * method and the order's timestamps, is kept as an unparsed string. There is no behaviour here, so
 * whatever reads it must convert times and codes itself.
 */
namespace LorbeTix.PaiPai
{
    /// <summary>
    /// All members are auto-properties with public getters and setters. They start as null, so an
    /// unset field reads as null rather than as an empty string.
    /// </summary>
    public class WLClass
    {
         public string idxTradeNo //交易单号
         {
             get;
             set;
         }
         public string idxCaGiouNo //原始订单ID
         {
             get;
             set;
         }
         public string idxOrderStatus //订单状态
         {
             get;
             set;
         }
        public string idxGYSHName   //商家会员名
         {
             get;
             set;
         }
        public string idxGYSCompanyName  //商家的公司名称
         {
             get;
             set;
         }
        public string idxFXSName     //淘宝会员名
        {
            get;
            set;
        }
        public string idxSHRName    //收货人姓名
        {
            get;
            set;
        }
        public string idxSHRAddress //收货人地址
        {
            get;
            set;
        }
        public string idxZip   //邮编
        {
            get;
            set;
        }
        public string idxPeiSongType   //配送方式
        {
            get;
            set;
        }
        public string idxTel   //电话号码
        {
            get;
            set;
        }
        public string idxMobile    //手机号码
        {
            get;
            set;
        }
        public string idxWLNo     //快递物流单号
        {
            get;
            set;
        }
        public string idxWLCompany   //快递物流公司名称
        {
            get;
            set;
        }
        public string idxRemark   //订单留言
        {
            get;
            set;
        }
        public string idxOrderCreateTime   //拍下时间
        {
            get;
            set;
        }
        public string idxOrderPayTime   //付款时间
        {
            get;
            set;
        }
        public string idxOrderFhTime  //发货时间
        {
            get;
            set;
        }
        public string idxOrderQRTime   //收货时间
        {
            get;
            set;
        }
        public string idxFXType        //渠道类型
        {
            get;
            set;
        }
        public string idxZFFS       //支付方式
        {
            get;
            set;
        }
    }
}
