/*
 * Holds the print settings for delivery bills together with the shop they belong to, as a plain
 * mutable object with no logic of its own. Every option, including numeric ones such as decimal
 * places, margins and page size, is kept as a string with a preset default, so a new instance is
 * already complete. Readers must parse the numeric strings themselves, and the setters store
 * whatever they are given, null included, without any check.
 */
namespace Garroren.Model
{
    public class DeliveryBillSettingInfo
    {
        #region Fields
        /// <summary>
        /// Stays 0 until the caller assigns it; the class does not generate identifiers.
        /// </summary>
        private int id;
        private string printMode = "Advance";
        /// <summary>
        /// Yes/no options use the letters Y and N as text, not bool, so code reading PrintPageNo,
        /// PrintBarcode or PrintStub has to compare against these strings.
        /// </summary>
        private string printPageNo = "Y";
        private string printBarcode = "N";
        /// <summary>
        /// Numeric settings from here down to pageHeight are text, so a caller wanting a number
        /// must parse them: decimalPosition "2" becomes 2 and pageHeight "29.7" becomes 29.7. A
        /// value such as "abc" passed to a setter is accepted here and only fails at that parse.
        /// </summary>
        private string decimalPosition = "2";
        private string marginLeft = "1";
        private string marginTop = "1";
        private string paperType = "1";
        private string printStub = "N";
        private string pageWidth = "21";
        private string pageHeight = "29.7";
        private string billCountPerPage = "Many";
        private string orientation = "Z";
        #endregion
        #region Property

        /// <summary>
        /// The shop fields sit in the property region but are plain backing fields; _shopIdent
        /// starts as an empty string rather than null.
        /// </summary>
        private string _shopType = "TaoBao";
        private string _shopIdent = string.Empty;

        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 打印模式
        /// </summary>
        public string PrintMode
        {
            get { return printMode; }
            set { printMode = value; }
        }

        /// <summary>
        /// 打印页码
        /// </summary>
        public string PrintPageNo
        {
            get { return printPageNo; }
            set { printPageNo = value; }
        }

        /// <summary>
        /// 打印条码
        /// </summary>
        public string PrintBarcode
        {
            get { return printBarcode; }
            set { printBarcode = value; }
        }

        /// <summary>
        /// 小数点后位数
        /// </summary>
        public string DecimalPosition
        {
            get { return decimalPosition; }
            set { decimalPosition = value; }
        }

        /// <summary>
        /// 左边距
        /// </summary>
        public string MarginLeft
        {
            get { return marginLeft; }
            set { marginLeft = value; }
        }

        /// <summary>
        /// 上边距
        /// </summary>
        public string MarginTop
        {
            get { return marginTop; }
            set { marginTop = value; }
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string PaperType
        {
            get { return paperType; }
            set { paperType = value; }
        }

        /// <summary>
        /// 打印票根
        /// </summary>
        public string PrintStub
        {
            get { return printStub; }
            set { printStub = value; }
        }

        /// <summary>
        /// 页宽
        /// </summary>
        public string PageWidth
        {
            get { return pageWidth; }
            set { pageWidth = value; }
        }

        /// <summary>
        /// 页高
        /// </summary>
        public string PageHeight
        {
            get { return pageHeight; }
            set { pageHeight = value; }
        }

        /// <summary>
        /// 单据数量
        /// </summary>
        public string BillCountPerPage
        {
            get { return billCountPerPage; }
            set { billCountPerPage = value; }
        }

        /// <summary>
        /// 打印方向
        /// </summary>
        public string Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }


        public string ShopType
        {
            get { return _shopType; }
            set { _shopType = value; }
        }


        public string ShopIdent
        {
            get { return _shopIdent; }
            set { _shopIdent = value; }
        }
        #endregion
    }
}
