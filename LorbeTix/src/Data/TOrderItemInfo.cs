/*
 * Holds one order line as plain strings, numeric fields such as weight, price, num, sendnum and
 * total_item_fee included. Nothing here parses or validates values, so callers convert them when
 * they need numbers. Every property reads and writes its backing field directly, so any value,
 * null included, is kept as given, and a new instance starts with all fields null.
 */
namespace LorbeTix.Data
{
    #region TOrderItemInfo

    public class TOrderItemInfo
    {
        private string _sku_id;
        private string _iid;
        private string _bn;
        private string _name;
        private string _weight;
        private string _score;
        private string _price;
        private string _num;
        private string _sendnum;
        private string _total_item_fee;
        private string _item_type;

        public string sku_id
        {
            get { return _sku_id; }
            set { _sku_id = value; }
        }

        public string iid
        {
            get { return _iid; }
            set { _iid = value; }
        }

        public string bn
        {
            get { return _bn; }
            set { _bn = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public string score
        {
            get { return _score; }
            set { _score = value; }
        }

        public string price
        {
            get { return _price; }
            set { _price = value; }
        }

        public string num
        {
            get { return _num; }
            set { _num = value; }
        }

        public string sendnum
        {
            get { return _sendnum; }
            set { _sendnum = value; }
        }

        public string total_item_fee
        {
            get { return _total_item_fee; }
            set { _total_item_fee = value; }
        }

        public string item_type
        {
            get { return _item_type; }
            set { _item_type = value; }
        }

    }
    #endregion
}
