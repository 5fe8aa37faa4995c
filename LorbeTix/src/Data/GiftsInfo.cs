namespace LorbeTix.Data
{
    /// <summary>
    /// 自动赠送相应类
    /// </summary>
    public class GiftsInfo
    {
        /// <summary>
        /// Plain data holder: every property reads and writes its field with no checks, so null
        /// strings or a negative Num or Price pass through unchanged.
        /// </summary>
        private int id;
        /// <summary>
        /// Get 礼品的自动编号
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string bn;
        /// <summary>
        /// Get 礼品的编码
        /// </summary>
        public string BN
        {
            get { return bn; }
            set { bn = value; }
        }

        private string title;
        /// <summary>
        /// Get 礼品的Title
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string attributes;
        /// <summary>
        /// Get 礼品指定赠送商品规格
        /// </summary>
        public string Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        private string memo;
        /// <summary>
        /// Get 备注或者说是赠送理由
        /// </summary>
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        /// <summary>
        /// Stored as a raw int; no status values are defined or checked here.
        /// </summary>
        private int deleteStatus;
        /// <summary>
        /// Get 删除属性
        /// </summary>
        public int DeleteStatus
        {
            get { return deleteStatus; }
            set { deleteStatus = value; }
        }

        /// <summary>
        /// Unit price; the gift line total is Price * Num, e.g. 2.5 * 4 = 10.
        /// </summary>
        private double price;
        /// <summary>
        /// Get 赠送礼品单价
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        private int num;
        /// <summary>
        /// Get 赠送礼品数量
        /// </summary>
        public int Num
        {
            get { return num; }
            set { num = value; }
        }

        /// <summary>
        /// 赠送礼品文案的ID
        /// </summary>
        private int templateid = -1;
        /// <summary>
        /// Starts at -1 until a template is assigned, so 0 is not the "no template" value here.
        /// </summary>
        public int TemplateID
        {
            set { this.templateid = value; }
            get { return this.templateid; }
        }
    } 
}
