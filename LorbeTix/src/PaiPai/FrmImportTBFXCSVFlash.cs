/*
 * Imports two gb2312 CSV exports on a worker thread: a logistics file, cached by its second
 * column, then an order file whose header rows are joined to that cache and saved as TBFX trades,
 * with item rows saved under the latest header. Load starts Import on a new thread, and every UI
 * change is marshalled back through Invoke. The logistics pass must come first, because order rows
 * read dictWuLiuNoId and item rows depend on PrevFlag set by the header row before them. At the
 * end, item names collected per trade become trade titles in one SQLite transaction, and the
 * dictionaries are cleared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Garroren.Utility;
using System.IO;
using System.Threading;
using SoldaRia;
using Garroren.BLL;
using LorbeTix.Helper;
using DbAccess = Garroren.Utility.DbAccess;

namespace LorbeTix.PaiPai
{
    public partial class FrmImportTBFXCSVFlash : BaseForm
    {
        /// <summary>
        /// Path of the order CSV; an empty string makes Import skip its header check and makes
        /// ImportOrders return at once.
        /// </summary>
        private string _orderFile = string.Empty;
        private string _orderStatus = string.Empty;

        /// <summary>
        /// An empty path skips the logistics header check and makes ImportLogisticsSingle return at
        /// once, leaving dictWuLiuNoId empty.
        /// </summary>
        private string _logisticFile = string.Empty;          //物流文件

        /// <summary>
        /// When true, ImportFinish deletes the order file and the progress and error texts use the
        /// "analysing" wording instead of "importing".
        /// </summary>
        private bool _isDownload = false;      //是否为自动从千牛那里下载的文件

        private bool _isDownFlag = false;

        private bool _isDownGoodsPic = false;

        private bool _isDownNewAddr = false;
        #region 基础参数
        /// <summary>
        /// These two flags are raised for the whole of each import pass and cleared in its finally
        /// block; FormClosing reads them to block closing mid-import.
        /// </summary>
        bool orderImporting = false;
        bool detailImporting = false;

        /// <summary>
        /// Both CSV files are read with this code page, both for the header check and for the data
        /// pass.
        /// </summary>
        Encoding enc = Encoding.GetEncoding("gb2312");
        /// <summary>
        /// Splitting on each of these three chars gives about three pieces per quoted field:
        /// "a","b" has five delimiters and yields six pieces, so a threshold of 21 pieces means at
        /// least seven plain quoted fields.
        /// </summary>
        char[] separator = new char[3] { '"', ',', '"' };
        Regex regA = new Regex("^\"|\"$", RegexOptions.None);

        /// <summary>
        /// Maps an order number to the trade id it was added or updated as; it is cleared by
        /// ClearDct.
        /// </summary>
        Dictionary<string, int> dictOrderNoId = new Dictionary<string, int>();

        /// <summary>
        /// Logistics rows keyed by the value in their second column; the first row with a given key
        /// wins and later duplicates are dropped.
        /// </summary>
        Dictionary<string, WLClass> dictWuLiuNoId = new Dictionary<string, WLClass>();
        /// <summary>
        /// Trade id to the concatenated names of its item rows, written back as GoodsTitle by
        /// UpdateDateTradeTitle.
        /// </summary>
        Dictionary<int, string> dictOrdertitle = new Dictionary<int, string>();
        /// <summary>
        /// Receiver address per order number, filled by SaveAddress and read by GetAddress.
        /// </summary>
        Dictionary<string, string> addressDictory = new Dictionary<string, string>();

        /// <summary>
        /// Counters shown in the progress labels and the final summary message; they are never
        /// reset in this form.
        /// </summary>
        int orderCount = 0;
        int detailCount = 0;
        int closeCount = 0;
        /// <summary>
        /// Regions of Type=3, loaded once in the constructor and scanned in order by GetCity.
        /// </summary>
        List<Garroren.Model.RegionInfo> citylist;

        /// <summary>
        /// 直辖市
        /// </summary>
        private readonly string[] strZXSCity;
        /// <summary>
        /// 自治区
        /// </summary>
        private readonly string[] strZZQCity;
        /// <summary>
        /// 省
        /// </summary>
        private readonly string[] strProvince;

        /// <summary>
        /// Trade id (as text) and trade number of the last header row processed; each item row that
        /// follows is attached to this trade.
        /// </summary>
        string[] PrevFlag = { "", "" };//上一条记录数据

        #endregion

        /// <summary>
        /// 748新增
        /// </summary>
        #region 自定义常量

        public FrmImportTBFXCSVFlash(string orderFile, string logisticFile)
        {
            //直辖市
            string ZXSCity = "北京,天津,上海,重庆";
            //自治区
            string ZZQCity = "内蒙古自治区,宁夏回族自治区,新疆维吾尔自治区,西藏自治区,广西壮族自治区";
            //省份
            string Province = "河南省,河北省,山西省,山东省,湖南省,湖北省,四川省,青海省,吉林省,辽宁省,黑龙江省,广东省,浙江省,福建省,甘肃省,江西省,陕西省,海南省,江苏省,安徽省,云南省,贵州省,台湾省,香港省,澳门省,台湾省,台湾,香港,澳门";

            // The three lists are split once here, so GetProvince can only match these exact
            // entries.
            strZXSCity = ZXSCity.Split ( ',' );
            strZZQCity = ZZQCity.Split ( ',' );
            strProvince = Province.Split ( ',' );

            InitializeComponent ();

            _orderFile = orderFile;
            _logisticFile = logisticFile;
            // City data is loaded before Load fires, so GetCity has a list by the time the worker
            // thread reaches ImportOrders.
            InitCiytlist ();
        }

        public string OrderFile
        {
            get { return _orderFile; }
            set { _orderFile = value; }
        }


        public bool IsDownFlag
        {
            get { return _isDownFlag; }
            set { _isDownFlag = value; }
        }

        public bool IsDownGoodsPic
        {
            get { return _isDownGoodsPic; }
            set { _isDownGoodsPic = value; }
        }

        public bool IsDownNewAddr
        {
            get { return _isDownNewAddr; }
            set { _isDownNewAddr = value; }
        }

        public bool IsDownload
        {
            get { return _isDownload; }
            set { _isDownload = value; }
        }

        #endregion

        /// <summary>
        /// 获取省份
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        private string GetProvince ( string strInput )
        {
            // Municipalities are checked first, then autonomous regions, then provinces; the first
            // entry contained anywhere in the input wins, so the check order decides ties.
            for ( int i = 0 ; i < strZXSCity.Length ; i++ )
            {
                if ( strInput.Contains ( strZXSCity[ i ] ) )
                {
                    return strZXSCity[ i ];
                }
            }

            for ( int i = 0 ; i < strZZQCity.Length ; i++ )
            {
                if ( strInput.Contains ( strZZQCity[ i ] ) )
                {
                    return strZZQCity[ i ];
                }
            }

            for ( int i = 0 ; i < strProvince.Length ; i++ )
            {
                if ( strInput.Contains ( strProvince[ i ] ) )
                {
                    return strProvince[ i ];
                }
            }

            // No match gives an empty string, which the caller treats as "province unknown" and so
            // leaves the district empty.
            return string.Empty;
        }

        private string GetCity ( string strinput )
        {
            // Returns the first region name contained in the input, following the order of
            // citylist.
            foreach ( Garroren.Model.RegionInfo info in citylist )
            {
                if ( strinput.Contains ( info.Name ) )
                {
                    return info.Name;
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Runs on the worker thread started by Load; a failed header check returns before any
        /// import, so ImportFinish is not reached and the dialog stays open.
        /// </summary>
        public void Import ()
        {

            //检查文件内容是否正确 15行的头还是20用来判断
            try
            {
                // Only the first line is read; an empty file makes ReadLine return null, and the
                // StartsWith call then throws into the catch below, which asks for a fresh
                // download.
                if ( _orderFile.Length > 0 )
                {
                    using ( StreamReader sr = new StreamReader ( _orderFile, enc ) )
                    {
                        string temStr = sr.ReadLine ();
                        sr.Close ();

                        // The header must begin with the quoted order-number column and split into
                        // at least 21 pieces, roughly seven quoted fields.
                        if ( !temStr.StartsWith ( "\"订单编号\"" ) || ( temStr.Split ( separator ).Length < 21 ) )
                        {
                            UIHelper.ShowMessage ( "请传入正确的采购单CSV文件", "提示" );
                            return;
                        }
                    }
                }

                if ( _logisticFile.Length > 0 )
                {
                    using ( StreamReader sr = new StreamReader ( _logisticFile, enc ) )
                    {
                        string temStr = sr.ReadLine ();
                        sr.Close ();

                        if ( !temStr.StartsWith ( "\"订单编号\"" ) || ( temStr.Split ( separator ).Length < 21 ) )
                        {
                            UIHelper.ShowMessage ( "请传入正确的物流单CSV文件", "提示" );
                            return;
                        }
                    }
                }
            }
            catch ( Exception ex1 )
            {
                // Any read failure, such as a missing or locked file, ends Import here without
                // touching the database.
                UIHelper.ShowMessage ( string.Format ( "{0}\r\n 请尝试重新下载.csv文件。", ex1.Message ), "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand );

                return;
            }


            //现分析物流单，在分析采购单

            ImportLogisticsSingle ( _logisticFile );           //先物流后主订单

            // Each pass catches its own exceptions, so an error in the logistics pass still lets
            // the order pass and ImportFinish run, though with the cache ShowError has just
            // cleared.
            ImportOrders ( _orderFile );

            ImportFinish ();
        }

        /// <summary>
        /// Empties all four lookup tables so that a later import on this instance starts from
        /// nothing.
        /// </summary>
        void ClearDct ()
        {
            if ( dictWuLiuNoId.Count != 0 )
                dictWuLiuNoId.Clear ();

            if ( dictOrderNoId.Count != 0 )
                dictOrderNoId.Clear ();

            if ( dictOrdertitle.Count != 0 )
                dictOrdertitle.Clear ();

            if ( addressDictory.Count != 0 )
                addressDictory.Clear ();
        }

        /// <summary>
        /// Order rows come in groups: a header row with an empty item-name column describes the
        /// trade, and the item rows after it belong to that trade via PrevFlag.
        /// </summary>
        private void ImportOrders ( object objOrderFile )
        {
            //订单.csv
            string orderFile = objOrderFile.ToString ();
            // An empty path skips the pass entirely, before the importing flag is raised.
            if ( orderFile.Length == 0 ) return;

            orderImporting = true;
            try
            {
                List<string> lineList = new List<string> ();
                Garroren.BLL.Trade tradeBLL = new Garroren.BLL.Trade ();
                Garroren.BLL.Order odrBLL = new Garroren.BLL.Order ();

                //调用文件读取方法
                using ( StreamReader sr = new StreamReader ( orderFile, enc ) )
                {
                    string line = sr.ReadLine ();

                    if ( line == null ) return;
                    // Stricter than the check in Import: 34 pieces needs at least twelve quoted
                    // fields; a header that fails it makes this pass import nothing, without any
                    // message.
                    if ( line.StartsWith ( "\"订单编号\"" ) && ( line.Split ( separator ).Length >= 34 ) )
                    {
                        //是否存在“导出失败提示”

                        //千牛原始数据顺利

                        int hdOrderNo = 1;
                        // Zero-based columns after the row is split on the quote-comma-quote
                        // sequence; the largest index used is 23, so each data row needs at least
                        // 24 fields.
                        int hdtmItemCode = 2;
                        int hdtmItemName = 3;
                        int hdStockAttr = 4;
                        int hdStatus = 9;
                        int hdGoodsAmount = 11;
                        int hdDealPrice = 12;
                        int hdtmSellPrice = 14;
                        int hdtmPostFee = 15;
                        int hdPayCount = 20;
                        int hdSourceOrderNo = 22;
                        int hdBuyerName = 23;
                        // Only the first data row is checked for the export-failure notice; if it
                        // is there, the whole file is rejected.
                        int localColumnHeader = 0;
                        while ( ( line = sr.ReadLine () ) != null )
                        {
                            if ( localColumnHeader == 0)
                            {
                                //本地化判断
                                if ( line.IndexOf ( "导出数据失败" ) > -1)
                                {
                                    UIHelper.ShowMessage ( line, "订单.csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                                    return;
                                }
                            }
                            localColumnHeader++;
                            lineList.Add ( line );
                        }
                        sr.Close ();

                        int count = lineList.Count;
                        // The worker thread cannot touch controls directly, so the progress bar is
                        // set up through Invoke, with one step per data line.
                        Invoke ( new ThreadStart ( () =>
                        {
                            pnlProBar.Visible = true;
                            lblProOrder.Visible = true;
                            proBarOrder.Visible = true;
                            proBarOrder.Properties.Step = 1;
                            proBarOrder.Properties.ShowTitle = true;
                            proBarOrder.Properties.PercentView = true;
                            proBarOrder.Properties.Maximum = lineList.Count;
                            proBarOrder.Properties.Minimum = 0;
                            proBarOrder.Position = 0;
                        } ) );

                        Regex re = new Regex ( "^'", RegexOptions.None );
                        Regex re1 = new Regex(@"\((\d+)\)",RegexOptions.None);

                        //构建一个订单对象
                        Garroren.Model.TradeInfo odrInfo = new Garroren.Model.TradeInfo ();

                        // One TradeInfo object is reused for every row, so fields not set again
                        // keep the previous header's values; a header with no logistics row throws
                        // KeyNotFoundException on the dictionary lookup, ending the pass through
                        // the outer catch.
                        foreach ( string snLine in lineList )
                        {

                            // Splitting on "," and then removing stray quotes and tabs turns
                            // "\"123\",\"\t-\"" into "123" and "-"; a field that is just "-" is
                            // then emptied.
                            string[] tmpClms = snLine.Split ( new string[] { "\",\"" }, StringSplitOptions.None );
                            for ( int i = 0 ; i < tmpClms.Length ; i++ )
                            {
                                string strtemp = tmpClms[ i ];
                                strtemp = strtemp.Replace ( "\"", "" );
                                strtemp = strtemp.Replace ( "\t", "" );
                                if ( strtemp.Trim () == "-" )
                                    strtemp = strtemp.Replace ( "-", "" );
                                tmpClms[ i ] = strtemp;
                            }

                            //商品编码
                            if ( tmpClms[ hdtmItemName ].Trim ().Length == 0 || tmpClms[ hdtmItemName ] == "-" )
                            {
                                // 788修改订单
                                odrInfo.TradeNo = tmpClms[ hdOrderNo ].Trim ();
                                // 788修改订单
                                WLClass wl = dictWuLiuNoId[ tmpClms[ hdOrderNo ].Trim () ];

                                // A bad number in the price or postage columns is reported here
                                // and the row goes on with whatever values were already set.
                                try
                                {
                                    odrInfo.BuyerName = tmpClms[ hdBuyerName ];
                                    odrInfo.BuyerIdent = tmpClms[ hdSourceOrderNo ];
                                    odrInfo.BuyerEmail = string.Empty;

                                    odrInfo.GoodsMoney = tmpClms[ hdtmSellPrice ].Length == 0 ? 0 : Convert.ToDouble ( tmpClms[ hdtmSellPrice ] );
                                    odrInfo.PostFee = tmpClms[ hdtmPostFee ].Length == 0 ? 0 : Convert.ToDouble ( tmpClms[ hdtmPostFee ] );
                                    odrInfo.PayFeePoint = 0;
                                }
                                catch ( Exception ex )
                                {
                                    UIHelper.ShowMessage ( ex.StackTrace );
                                }


                                // Total paid is also used as the amount the seller receives.
                                odrInfo.PayFeeTotal = tmpClms[ hdPayCount ].Length == 0 ? 0 : Convert.ToDouble ( tmpClms[ hdPayCount ] );
                                odrInfo.SellerRecvRefund = odrInfo.PayFeeTotal;

                                odrInfo.StateDesc = wl.idxOrderStatus;
                                odrInfo.State = wl.idxOrderStatus;
                                odrInfo.BuyerRemark = wl.idxRemark;
                                odrInfo.ReceiverName = wl.idxSHRName;

                                // Only the first address of at least ten trimmed characters is
                                // kept per order number; otherwise GetAddress returns an empty
                                // string.
                                SaveAddress ( tmpClms[ hdOrderNo ].Trim (), wl.idxSHRAddress );
                                odrInfo.ReceiverAddress = GetAddress ( tmpClms[ hdOrderNo ].Trim () );

                                // Delivery text is mapped to a fixed code; any text not listed
                                // becomes the unknown value.
                                odrInfo.TransportType = GetTranslateType ( wl.idxPeiSongType.Trim () );
                                odrInfo.ReceiverPhone = wl.idxTel;
                                odrInfo.ReceiverMobile = wl.idxMobile;

                                // An empty create time becomes DateTime.MinValue and an empty pay
                                // time becomes DateTime.MaxValue; text that does not parse throws
                                // FormatException to the outer catch.
                                odrInfo.CreateTime = string.IsNullOrEmpty ( wl.idxOrderCreateTime ) ? DateTime.MinValue : Convert.ToDateTime ( wl.idxOrderCreateTime );
                                odrInfo.PayTime = string.IsNullOrEmpty ( wl.idxOrderPayTime ) ? DateTime.MaxValue : Convert.ToDateTime ( wl.idxOrderPayTime );

                                odrInfo.GoodsTitle = string.Empty;
                                odrInfo.DlyBillNo = wl.idxWLNo;
                                odrInfo.DlyCorp = wl.idxWLCompany;
                                odrInfo.TradeRemark = wl.idxRemark;
                                // An empty quantity counts as 1.
                                odrInfo.GoodsAmount = tmpClms[ hdGoodsAmount ].Trim ().Length == 0 ? 1 : Convert.ToInt32 ( tmpClms[ hdGoodsAmount ].Trim () );
                                odrInfo.CodFee = 0;

                                odrInfo.Source = 1;
                                odrInfo.ShopType = "TBFX";
                                odrInfo.ShopIdent = "";
                                odrInfo.Visible = true;
                                odrInfo.LastUpdateTime = DateTime.Now;
                                odrInfo.Type = wl.idxFXType;
                                // This replaces the BuyerIdent taken from column 22 earlier, so
                                // the saved value is the buyer-name column.
                                odrInfo.BuyerIdent = tmpClms[ hdBuyerName ];


                                // 788新增订单
                                string[] accertyAdress = odrInfo.ReceiverAddress.Split ( '，' );

                                // Only the part before the first full-width comma is used: if it
                                // contains province P and city C, the district is that part with C
                                // and P removed, and if either is not found the district is empty.
                                odrInfo.ReceiverState = GetProvince ( accertyAdress[ 0 ] );
                                odrInfo.ReceiverCity = GetCity ( accertyAdress[ 0 ] );
                                if ( odrInfo.ReceiverState != string.Empty && odrInfo.ReceiverCity != string.Empty )
                                {
                                    odrInfo.ReceiverDistrict = accertyAdress[ 0 ].Replace ( odrInfo.ReceiverCity, "" ).Replace ( odrInfo.ReceiverState, "" );
                                }
                                else
                                {
                                    odrInfo.ReceiverDistrict = string.Empty;
                                }


                                // 788新增订单
                                odrInfo.ConsignTime = wl.idxOrderFhTime == string.Empty ? DateTime.Now : Convert.ToDateTime ( wl.idxOrderFhTime );


                                // Existing trades are matched by shop type and trade number; a
                                // match is updated in place and keeps its existing TradeId.
                                Garroren.Model.TradeInfo temInfo = tradeBLL.GetByTradeNo ( odrInfo.ShopType, odrInfo.TradeNo );       //duplicate check

                                if ( temInfo == null )
                                {
                                    //数据直接插入
                                    int tradeId = tradeBLL.Add ( odrInfo );

                                    try
                                    {
                                        // The first id stored for an order number is kept; repeats
                                        // are skipped.
                                        if ( !dictOrderNoId.ContainsKey ( tmpClms[ hdOrderNo ].ToString () ) )
                                        {
                                            //双向列表
                                            dictOrderNoId.Add ( tmpClms[ hdOrderNo ].ToString (), tradeId );
                                        }

                                        // Item rows after this header read these two values to
                                        // attach themselves to this trade.
                                        PrevFlag[ 0 ] = tradeId.ToString ();
                                        PrevFlag[ 1 ] = odrInfo.TradeNo;
                                    }
                                    catch ( Exception ex )
                                    {
                                        MessageBox.Show ( ex.StackTrace );
                                    }

                                }
                                else
                                {
                                    //系统存在，则更新数据
                                    try
                                    {
                                        // The update uses the freshly filled odrInfo.
                                        tradeBLL.Update ( odrInfo );                         //已经有了，更新信息

                                        dictOrderNoId.Add ( tmpClms[ hdOrderNo ].ToString (), temInfo.TradeId );      //存储起来

                                        PrevFlag[ 0 ] = temInfo.TradeId.ToString ();
                                        PrevFlag[ 1 ] = temInfo.TradeNo;
                                    }
                                    catch ( Exception ex )
                                    {
                                        MessageBox.Show ( ex.StackTrace );
                                    }


                                }

                                // Counts only header rows, which is the trade count shown in
                                // progress and in the summary.
                                orderCount++;
                            }
                            else
                            {

                                // 788修改订单
                                Garroren.Model.TradeInfo info = tradeBLL.GetByTradeNo ( "TBFX", tmpClms[ hdOrderNo ].ToString () );    //获取已经有的订单信息
                                // An item row before any header has an empty PrevFlag[0], so
                                // Convert.ToInt32 throws FormatException and the pass ends through
                                // the outer catch.
                                Garroren.Model.OrderInfo odlInfo = new Garroren.Model.OrderInfo ();

                                #region 订单逻辑

                                //784修正 获取前面已经存储好的对应ID
                                odlInfo.OrderNo = PrevFlag[ 1 ];        //交易订单才是交易ID,平台内唯一
                                // Keeps the reused trade object's number aligned with the trade
                                // the item is attached to.
                                odrInfo.TradeNo = PrevFlag[ 1 ];        //交易订单才是交易ID, 主键兼UID

                                // The item's TradeId comes from PrevFlag rather than from this
                                // row's own order number.
                                odlInfo.TradeId = Convert.ToInt32 ( PrevFlag[ 0 ] );    //临时存储订单ID
                                // 788修改订单

                                #region WL记录不存在，则忽略

                                if ( !dictWuLiuNoId.ContainsKey ( tmpClms[ hdOrderNo ].ToString () ) )
                                {
                                    detailCount++;
                                    continue;
                                }
                                #endregion



                                // 788新增订单
                                odlInfo.OriginalName = tmpClms[ hdtmItemName ];
                                // Item names are joined with no separator: items "A" then "B"
                                // under one trade give the title "AB".
                                if ( dictOrdertitle.ContainsKey ( odlInfo.TradeId ) )
                                {
                                    StringBuilder sb = new StringBuilder ( dictOrdertitle[ odlInfo.TradeId ] );
                                    sb.Append ( odlInfo.OriginalName );
                                    dictOrdertitle[ odlInfo.TradeId ] = sb.ToString ();
                                }
                                else
                                {
                                    dictOrdertitle.Add ( odlInfo.TradeId, odlInfo.OriginalName );
                                }

                                // 788新增订单
                                odlInfo.ItemName = odlInfo.OriginalName;
                                try
                                {
                                    // An empty price is 0 and an empty quantity is 1; bad text
                                    // throws and is reported, and the row is not counted.
                                    odlInfo.DealPrice = tmpClms[ hdDealPrice ].Length == 0 ? 0 : Convert.ToDouble ( tmpClms[ hdDealPrice ] );
                                    odlInfo.DealCount = tmpClms[ hdGoodsAmount ].Length == 0 ? 1 : Convert.ToInt32 ( tmpClms[ hdGoodsAmount ] );
                                    odlInfo.ItemCode = tmpClms[ hdtmItemCode ];
                                    odlInfo.ItemMeal = string.Empty;
                                    odlInfo.Status = tmpClms[ hdStatus ];
                                    odlInfo.SellCode = tmpClms[ hdtmItemCode ];
                                    odlInfo.StockAttr = tmpClms[ hdStockAttr ];
                                    // An item is matched on trade id, name and stock attribute; a
                                    // match is updated under its existing OrderId, otherwise a new
                                    // item is added.
                                    Garroren.Model.OrderInfo tmpOrder = odrBLL.GetBy ( odlInfo.TradeId, odlInfo.OriginalName, odlInfo.StockAttr );
                                    if ( tmpOrder == null )
                                    {
                                        odrBLL.Add ( odlInfo );
                                    }
                                    else
                                    {
                                        odlInfo.OrderId = tmpOrder.OrderId;
                                        odrBLL.Update ( odlInfo );
                                    }
                                    detailCount++;
                                }
                                catch ( Exception ex )
                                {
                                    UIHelper.ShowMessage ( ex.StackTrace );
                                }
                                #endregion
                            }
                            // Runs after every row except skipped item rows, updating the label
                            // and moving the bar one step.
                            Invoke ( new ThreadStart ( () =>
                            {
                                if ( IsDownload )
                                    lblProOrder.Text = string.Format ( "正在分析订单 {0} / {1}，子订单{2}。", orderCount, count, detailCount );
                                else
                                    lblProOrder.Text = string.Format ( "正在导入订单 {0} / {1}，子订单{2}。", orderCount, count, detailCount );

                                proBarOrder.PerformStep ();
                            } ) );

                        }

                    }
                }
            }
            catch ( IndexOutOfRangeException ex )
            {
                // Every catch shows the error and clears the shared dictionaries through
                // ShowError.
                ShowError ( ex );
            }
            catch ( FormatException ex )
            {
                ShowError ( ex );
            }
            catch ( Exception ex )
            {
                ShowError ( ex );
            }
            finally
            {



                // Cleared even on error, so FormClosing no longer blocks and ImportFinish can
                // close the dialog.
                orderImporting = false;
            }

        }

        private string GetTranslateType ( string typeTxt )
        {
            // Maps the delivery-type text from the logistics file to a transport code.
            switch ( typeTxt )
            {
                case "卖家包邮":
                    return "free";

                case "平邮":
                    return "post";

                case "快递":
                    return "express";

                case "EMS":
                    return "ems";

                default:
                    return "未知";
            }

        }


        /// <summary>
        /// Returns the saved address for an order number, or an empty string when none was kept.
        /// </summary>
        private string GetAddress ( string cgdno )
        {
            string strAdr;
            if ( addressDictory.TryGetValue ( cgdno, out strAdr ) && strAdr != null )
            {
                return strAdr;
            }

            return string.Empty;
        }

        private void SaveAddress ( string cgdno, string address )
        {
            // Addresses shorter than ten trimmed characters are ignored, and a later address never
            // replaces the first one kept.
            if ( addressDictory.ContainsKey ( cgdno ) || address.Trim ().Length < 10 )
                return;
            addressDictory.Add ( cgdno, address );
        }

        /// <summary>
        /// Reads the logistics CSV into WLClass objects keyed by the second column, for
        /// ImportOrders to join on.
        /// </summary>
        private void ImportLogisticsSingle ( object objLogisticFile )
        {
            //物流csv
            string logisticFile = objLogisticFile.ToString ();
            if ( logisticFile.Length == 0 ) return;

            detailImporting = true;
            try
            {
                //user ref for wl
                List<string> lineList = new List<string> ();
                new Garroren.BLL.Trade ();
                new Garroren.BLL.Order ();

                int LogisCount = 0;


                //读取物流文件
                using ( StreamReader sr = new StreamReader ( logisticFile, enc ) )
                {

                    string line = sr.ReadLine ();
                    if ( line == null ) return;
                    // The logistics header needs at least 20 split pieces, which seven quoted
                    // fields already reach.
                    if ( line.StartsWith ( "\"订单编号\"" ) && ( line.Split ( separator ).Length >= 20 ) )
                    {


                        //是否存在“导出失败提示”

                        //千牛原始数据顺利，列的映射，需要采集换行的列 N5行，

                        int hdCaGiouNo = 1;
                        // Column 0 is stored as the trade number, but the lookup key is column 1;
                        // the largest index used is 20, so each row needs at least 21 fields.
                        int hdOrderNo = 0;
                        int hdStatus = 2;
                        int hdGYSHName = 3;
                        int hdGYSCompanyName = 4;
                        int hdFXSName = 5;
                        int hdSHRName = 6;
                        int hdSHRAddress = 7;
                        int hdZip = 8;
                        int hdPeiSongType = 9;
                        int hdTel = 10;
                        int hdMobile = 11;
                        int hdWLNo = 12;
                        int hdWLCompany = 13;
                        int hdRemark = 14;
                        int hdOrderCreateTime = 15;
                        int hdOrderPayTime = 16;
                        int hdOrderQRTime = 18;
                        int hdOrderFhTime = 17;
                        int hdZFFS = 20;
                        int hdFXPType = 19;
                        int localColumnHeader = 0;
                        // As in the order pass, only the first data row is checked for the
                        // export-failure notice.
                        while ( ( line = sr.ReadLine () ) != null )
                        {
                            if ( localColumnHeader == 0 )
                            {
                                //本地化判断
                                if ( line.IndexOf ( "导出数据失败" ) > -1 )
                                {
                                    UIHelper.ShowMessage ( line, "订单.csv报表有问题", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                                    return;
                                }
                            }
                            localColumnHeader++;
                            lineList.Add ( line );
                        }
                        sr.Close ();

                        int count = lineList.Count;
                        // The second progress bar is shown from the UI thread, with one step per
                        // logistics line.
                        Invoke ( new ThreadStart ( () =>
                        {
                            proBarDetail.Visible = true;
                            lblProDetail.Visible = true;
                            proBarDetail.Properties.Step = 1;
                            proBarDetail.Properties.ShowTitle = true;
                            proBarDetail.Properties.PercentView = true;
                            proBarDetail.Properties.Maximum = lineList.Count;
                            proBarDetail.Properties.Minimum = 0;
                            proBarDetail.Position = 0;
                        } ) );

                        Regex re = new Regex ( "^'", RegexOptions.None );
                        Regex re1 = new Regex(@"\((\d+)\)",RegexOptions.None);
                        // Every row builds a new WLClass, so values never carry over from one
                        // logistics row to the next.
                        foreach ( string snLine in lineList )
                        {

                            WLClass WL = new WLClass ();

                            // Same quote-comma-quote split and cleanup as in the order pass.
                            string[] tmpClms = snLine.Split ( new string[] { "\",\"" }, StringSplitOptions.None );
                            for ( int i = 0 ; i < tmpClms.Length ; i++ )
                            {
                                string strtemp = tmpClms[ i ];
                                strtemp = strtemp.Replace ( "\"", "" );
                                strtemp = strtemp.Replace ( "\t", "" );
                                if ( strtemp.Trim () == "-" )
                                    strtemp = strtemp.Replace ( "-", "" );
                                tmpClms[ i ] = strtemp;
                            }
                            // A short row is reported here for these four columns only, and the
                            // loop goes on.
                            try
                            {
                                WL.idxCaGiouNo = tmpClms[ hdCaGiouNo ].Trim ();
                                WL.idxFXSName = tmpClms[ hdFXSName ].Trim ();
                                WL.idxFXType = tmpClms[ hdFXPType ].Trim ();
                                WL.idxGYSCompanyName = tmpClms[ hdGYSCompanyName ].Trim ();
                            }
                            catch ( IndexOutOfRangeException ex )
                            {
                                MessageBox.Show ( ex.StackTrace );
                            }


                            // These reads are not guarded, so a row with fewer than 21 fields
                            // throws into the outer catch and ends the pass.
                            WL.idxGYSHName = tmpClms[ hdGYSHName ].Trim ();
                            WL.idxMobile = tmpClms[ hdMobile ].Trim ();
                            WL.idxOrderCreateTime = tmpClms[ hdOrderCreateTime ].Trim ();
                            WL.idxOrderFhTime = tmpClms[ hdOrderFhTime ].Trim ();
                            WL.idxOrderPayTime = tmpClms[ hdOrderPayTime ].Trim ();
                            WL.idxOrderQRTime = tmpClms[ hdOrderQRTime ].Trim ();
                            WL.idxOrderStatus = tmpClms[ hdStatus ].Trim ();

                            //邮递方式
                            WL.idxPeiSongType = tmpClms[ hdPeiSongType ].Trim ();

                            WL.idxRemark = tmpClms[ hdRemark ].Trim ();

                            WL.idxSHRAddress = tmpClms[ hdSHRAddress ].Trim ();
                            WL.idxSHRName = tmpClms[ hdSHRName ].Trim ();
                            WL.idxTel = tmpClms[ hdTel ].Trim ();
                            WL.idxTradeNo = tmpClms[ hdOrderNo ].Trim ();
                            WL.idxWLCompany = tmpClms[ hdWLCompany ].Trim ();
                            WL.idxWLNo = tmpClms[ hdWLNo ].Trim ();
                            WL.idxZFFS = tmpClms[ hdZFFS ].Trim ();
                            WL.idxZip = tmpClms[ hdZip ].Trim ();

                            WL.idxTradeNo = tmpClms[ hdOrderNo ].Trim ();

                            //存储数据
                            if ( !dictWuLiuNoId.ContainsKey ( WL.idxCaGiouNo ) )
                            {
                                // Rows are counted even when their key is already cached.
                                dictWuLiuNoId.Add ( WL.idxCaGiouNo, WL );
                            }

                            LogisCount++;


                            // Progress is posted through Invoke once for each logistics row.
                            Invoke ( new ThreadStart ( () =>
                            {
                                lblProDetail.Text = string.Format ( "正在导入物流订单 {0} / {1}。", LogisCount, count );
                                proBarDetail.PerformStep ();
                            } ) );
                        }

                    }
                }

            }
            catch ( IndexOutOfRangeException ex )
            {
                ShowError ( ex );
            }

            catch ( Exception ex )
            {
                ShowError ( ex );
            }
            finally
            {
                detailImporting = false;
            }
        }

        /// <summary>
        /// Shows the exception on the UI thread, titled for analysing or importing, and clears all
        /// dictionaries, so later passes in the same run find no cached logistics rows.
        /// </summary>
        void ShowError ( Exception ex )
        {
            Invoke ( new ThreadStart ( () =>
            {

                if ( IsDownload )
                {
                    UIHelper.ShowMessage ( string.Format ( "分析订单物流单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString () ), "分析出错", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                }
                else
                {
                    UIHelper.ShowMessage ( string.Format ( "分析订单物流单过程中出错，请在“帮助”-->“说说淘打”或“论坛反馈”中向我们反映此问题，我们会尽快解决。\r\n{0}，", ex.ToString () ), "导入出错", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                }
                //清空
                ClearDct ();

            } ) );


        }

        /// <summary>
        /// Runs after both passes whatever their outcome: shows the counts, writes titles, clears
        /// state and closes the dialog with OK.
        /// </summary>
        void ImportFinish ()
        {
            // Only the order file is deleted, and any error while deleting is ignored.
            if ( IsDownload )
            {
                try
                {
                    File.Delete ( this.OrderFile );
                }
                catch
                {
                }
            }

            Invoke ( new ThreadStart ( () =>
            {
                string info = "";
                // Builds the summary text from the counters gathered during the two passes.
                if ( closeCount > 0 )
                {
                    info = string.Format ( "共导入订单 {0} 条，子订单 {1} 条，其中交易关闭订单 {2} 条。", orderCount, detailCount, closeCount );
                }
                else
                {
                    info = string.Format ( "共导入订单 {0} 条，子订单 {1} 条。", orderCount, detailCount );
                }

                // Titles are written before ClearDct, since that call empties dictOrdertitle.
                UpdateDateTradeTitle ();

                ClearDct ();
                UIHelper.ShowMessage ( info, "导入完成" );
                // Setting DialogResult closes the modal form; the importing flags are already
                // false, so FormClosing lets it close.
                this.DialogResult = DialogResult.OK;
            } ) );
        }


        /// <summary>
        /// 更新订单标题
        /// </summary>
        private void UpdateDateTradeTitle ()
        {
            // Runs on the UI thread inside Invoke, with a wait dialog shown while titles are
            // written.
            using ( DevExpress.Utils.WaitDialogForm form = new DevExpress.Utils.WaitDialogForm ( "正在更新订单标题数据...", "请稍候" ) )
            {

                Garroren.BLL.Trade tBll = new Garroren.BLL.Trade ();
                Garroren.Model.TradeInfo tInfo = null;
                // Holds the main database write lock for the whole batch, so every title update
                // shares one transaction.
                using ( DbAccess.GetSQLiteWriteLock_MainDB () )
                {
                    using ( System.Data.SQLite.SQLiteTransaction sqlTran = DbAccess.GetOleDbTransaction () )
                    {
                        // A trade id whose record no longer exists is skipped.
                        foreach ( int key in dictOrdertitle.Keys )
                        {
                            tInfo = tBll.GetModel ( key );
                            if ( tInfo != null )
                            {
                                tInfo.GoodsTitle = dictOrdertitle[ key ];
                                tBll.Update ( tInfo, sqlTran );
                            }
                        }
                        // All title updates are committed together, then the transaction's
                        // connection is closed if it is still open.
                        sqlTran.Commit ();
                        if ( sqlTran.Connection != null && sqlTran.Connection.State == System.Data.ConnectionState.Open )
                        {
                            sqlTran.Connection.Close ();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化 省市数据
        /// </summary>
        private void InitCiytlist ()
        {
            // Regions of Type=3 are the names GetCity looks for inside an address.
            Garroren.BLL.Region bll = new Garroren.BLL.Region ();
            citylist = bll.GetModelList ( " Type=3" );
        }

        private void FrmImprotMZCSVFlash_Load ( object sender, EventArgs e )
        {
            // Import runs off the UI thread so the form keeps painting; each control change it
            // makes goes back through Invoke.
            Thread thread = new Thread ( () =>
             {
                 Import ();
             } );
            thread.Start ();
        }

        private void pnlProBar_Paint ( object sender, PaintEventArgs e )
        {

        }

        private void proBarDetail_EditValueChanged ( object sender, EventArgs e )
        {

        }

        private void lblProDetail_Click ( object sender, EventArgs e )
        {

        }

        private void FrmImportTBFXCSVFlash_FormClosing ( object sender, FormClosingEventArgs e )
        {
            // Closing is cancelled while either pass is running.
            if ( detailImporting || orderImporting )
                e.Cancel = true;
        }

    }
}
