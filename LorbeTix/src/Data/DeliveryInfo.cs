/*
 * Holds the parameters for printing a delivery slip: order number, carrier code and name, tracking
 * number, and carrier account credentials. It only stores values, and the length limits in its
 * comments are not checked here.
 */
namespace LorbeTix.Data {
    /// <summary>
    /// 快递单打印参数信息类
    /// </summary>
    public class DeliveryInfo {
        private string _orderNo;
        /// <summary>
        /// 订单号(元素最大程度50。)
        /// </summary>
        public string OrderNo {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
        private string _dlyCorpCode;
        /// <summary>
        /// 物流公司编号。
        /// </summary>
        public string DlyCorpCode {
            get { return _dlyCorpCode; }
            set { _dlyCorpCode = value; }
        }
        /// <summary>
        /// Name, account and password start as empty strings, while order number, carrier code and
        /// tracking number start as null.
        /// </summary>
        private string _dlyCorpName = "";
        /// <summary>
        /// 物流公司名称，当设置物流公司编号为OTHER时，此项为必须（元素最大长度50）。
        /// </summary>
        public string DlyCorpName {
            get { return _dlyCorpName; }
            set { _dlyCorpName = value; }
        }
        private string _deliveryNo;
        /// <summary>
        /// 物流单号（元素最大长度200）。
        /// </summary>
        public string DeliveryNo {
            get { return _deliveryNo; }
            set { _deliveryNo = value; }
        }


        private string _accountId = "";
        /// <summary>
        /// 物流公司账户。
        /// </summary>
        public string AccountId {
            get { return _accountId; }
            set { _accountId = value; }
        }
        private string _passward = "";
        /// <summary>
        /// 物流公司账户密码。
        /// </summary>
        public string Passward {
            get { return _passward; }
            set { _passward = value; }
        }
    }
}
