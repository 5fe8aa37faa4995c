/*
 * Plain property holders describing a delivery: order_bns and delivery_id strings plus nested
 * carrier details (TDlyCorpInfo) and shipping details.
 */
namespace LorbeTix.Data
{
    public class TDlyToOmeInfo
    {
        private string _order_bns;

        public string order_bns
        {
            get { return _order_bns; }
            set { _order_bns = value; }
        }
        private string _delivery_id;

        public string delivery_id
        {
            get { return _delivery_id; }
            set { _delivery_id = value; }
        }
        /// <summary>
        /// Both nested objects start as new instances, so a fresh TDlyToOmeInfo can be filled
        /// through logi and shipping_info without null checks, unless a setter assigns null.
        /// </summary>
        private TDlyCorpInfo _logi = new TDlyCorpInfo();

        public TDlyCorpInfo logi
        {
            get { return _logi; }
            set { _logi = value; }
        }
        private TShippingInfo _shipping_info = new TShippingInfo();

        public TShippingInfo shipping_info
        {
            get { return _shipping_info; }
            set { _shipping_info = value; }
        }

    }

    /// <summary>
    /// Carrier fields for a delivery: logi_no, logi_name and logi_code, all strings with no
    /// defaults.
    /// </summary>
    public class TDlyCorpInfo
    {
        private string _logi_no;

        public string logi_no
        {
            get { return _logi_no; }
            set { _logi_no = value; }
        }
        private string _logi_name;

        public string logi_name
        {
            get { return _logi_name; }
            set { _logi_name = value; }
        }
        private string _logi_code;

        public string logi_code
        {
            get { return _logi_code; }
            set { _logi_code = value; }
        }
    }
}
