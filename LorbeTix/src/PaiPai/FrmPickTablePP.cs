/*
 * Builds pick-list Excel workbooks for the selected trades. Trades are grouped by print number,
 * each print number becomes one numbered box, and the boxes are cut into batches of the size typed
 * in txtNum. For each batch, VerifyData rebuilds shared field state (merchandiseList, boxHs,
 * calcMerchandiseNum, printNum), and GetAttributeList merges order lines with the same item name,
 * spec and sell code into one attribute entry. GetDataInfo then turns that state into a sorted
 * DataTable, and the tables and their box-legend strings go together to PickExcelHelper. Because
 * this state lives in fields, VerifyData must run before GetDataInfo for each batch, and productHS
 * must be filled before either.
 */
using DevExpress.XtraEditors;
using LorbeTix.Helper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using log4net;
using LorbeTix.Properties;

namespace LorbeTix.PaiPai
{
    public partial class FrmPickTablePP : BaseForm
    {
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        List<TradeInfo> _data = null;
        Dictionary<string, List<TradeInfo>> _orderPrintInfo = null;//对应的订单打印信息

        /// <summary>
        /// Print numbers in the order they were first seen; the export loop indexes this list to
        /// walk _orderPrintInfo in a stable order.
        /// </summary>
        private List<string> printNoList = new List<string>();
        /// <summary>
        /// Keyed by item name + "*$*" + spec + sell code, holding the merged lines of the current
        /// batch only; cleared at the start of each VerifyData call and after each batch.
        /// </summary>
        private Dictionary<string, Merchandise> merchandiseList = new Dictionary<string, Merchandise>();
        /// <summary>
        /// Set of print numbers already given a box in the current batch; key and value are the
        /// same string.
        /// </summary>
        private Dictionary<string, string> expressNum = new Dictionary<string, string>();
        /// <summary>
        /// Tags of the unchecked column boxes, i.e. the columns GetDataInfo leaves out.
        /// </summary>
        private List<string> columns = null;
        /// <summary>
        /// Scratch Merchandise shared by VerifyData and GetAttributeList; it holds whichever entry
        /// was touched last.
        /// </summary>
        private Merchandise model = null;
        /// <summary>
        /// Legend text for the current batch, pairing each print number with its box number; copied
        /// into orderNumList once per table.
        /// </summary>
        private StringBuilder printNum = new StringBuilder();
        /// <summary>
        /// One legend string per exported table, in the same order as the table list.
        /// </summary>
        private List<string> orderNumList = new List<string>();
        /// <summary>
        /// Print number to box number (1-based) for the current batch; created on first use and
        /// cleared by VerifyData.
        /// </summary>
        private Hashtable boxHs = null;
        private bool dataVerify = false;
        /// <summary>
        /// The attribute entry that GetAttributeList last matched or created; messages and memos
        /// are appended to it.
        /// </summary>
        private MerchandiseAttribute attModel = null;
        ProductPos productPosBll = new ProductPos();
        /// <summary>
        /// Product code (BN) to storage position text; several positions for one code are joined
        /// with ";".
        /// </summary>
        Hashtable productHS = new Hashtable();
        Dictionary<string, int> calcMerchandiseNum = new Dictionary<string, int>();//保存交易下的某个商品总数量
        List<Garroren.Model.MerchandiseAttribute> merchandiseAttList = new List<Garroren.Model.MerchandiseAttribute>();

        public FrmPickTablePP(List<TradeInfo> data)
        {
            // Positions are loaded once here, so productHS is ready before any export;
            // btnProductPos_Click is the only code here that rebuilds it.
            InitializeComponent();
            _data = data;
            List<ProductPosInfo> productInfoList = productPosBll.GetList();
            AnalyzeProductPos(productInfoList);

        }

        private void FrmPickTable_Load(object sender, EventArgs e)
        {
            // This must be set before txtNum.Text is assigned below, because txtNum_TextChanged
            // reads _orderPrintInfo.Count.
            _orderPrintInfo = GetOrderPrintInfo(_data);
            labelControl1.Text = string.Format("当前您所选择的订单数为：{0}个", _data.Count);
            labelControl2.Text = string.Format("当前订单所对应的格子数为：{0}格", _orderPrintInfo.Count);
            // Defaults the batch size to every box at once; LoadConfigInfo may then override it
            // with the saved value.
            txtNum.Text = _orderPrintInfo.Count.ToString();
            radioGroup1.SelectedIndex = 0;
            LoadConfigInfo();
        }

        /// <summary>
        /// 拿到订单对应的打印编号
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        private Dictionary<string, List<TradeInfo>> GetOrderPrintInfo(List<TradeInfo> rows)
        {
            // Groups trades by PrintNo. For trades with print numbers A, B, A the result is A:[t1,
            // t3], B:[t2], and printNoList becomes [A, B].
            Dictionary<string, List<TradeInfo>> dic = new Dictionary<string, List<TradeInfo>>();
            string key = null;
            List<TradeInfo> tradeList = null;
            foreach (TradeInfo item in rows)
            {
                key = item.PrintNo;
                if (!dic.ContainsKey(key))
                {
                    tradeList = new List<TradeInfo>();
                    tradeList.Add(item);
                    dic.Add(key, tradeList);
                    printNoList.Add(key);
                }
                else
                {
                    dic[key].Add(item);
                }
            }
            return dic;
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // With nothing selected, this returns before the button is disabled.
            if (_data.Count == 0) return;
            // The button is re-enabled only when the save dialog is cancelled; after an export
            // starts it stays disabled.
            btnExportExcel.Enabled = false;
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel文件（*.xls）|*.xls";
            sfd.FileName = fileName;
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {

                try
                {
                    // This must run before GetDataInfo, which reads columns to decide which table
                    // columns to create.
                    columns = GenerateColumn();
                    // The sort choice and batch size are saved before the export runs, so they are
                    // restored next time even if the export fails.
                    SaveConfigInfo();
                    int currentIndex = 0;
                    // num is the number of boxes per table. A value below 1 puts every print
                    // number into one table.
                    int num = Convert.ToInt32(txtNum.Text);
                    if (num < 1)
                    {
                        num = _orderPrintInfo.Count;
                    }
                    List<DataTable> tableList = new List<DataTable>();
                    List<TradeInfo> data = new List<TradeInfo>();
                    DataTable dt = null;
                    // The sort string is passed to DataTable.Select; its column names match the
                    // CheckEdit tags and the table column names.
                    string orderby = radioGroup1.SelectedIndex == 0 ? "Bn ASC" : radioGroup1.SelectedIndex == 1 ? "MerchandisePos ASC" : "MerchandiseName ASC";
                    bool isFinished = false;
                    LorbeTix.Helper.PickExcelHelper helper = new LorbeTix.Helper.PickExcelHelper();
                    // Cleared so that legend i matches table i for this export only.
                    orderNumList.Clear();
                    // Batching runs on a worker thread. Example: with 7 print numbers and num = 3,
                    // loopToIndex is 3, then 6, then 9 capped to 7, giving tables for boxes 0-2,
                    // 3-5 and 6.
                    ThreadStart ts = delegate
                    {
                        while (currentIndex < _orderPrintInfo.Count)
                        {
                            int loopToIndex = currentIndex + num;
                            if (loopToIndex > _orderPrintInfo.Count)
                            {
                                loopToIndex = _orderPrintInfo.Count;
                            }
                            for (int i = currentIndex; i < loopToIndex; i++)
                            {
                                // The loop reads printNoList[currentIndex], not [i]; both advance
                                // together because currentIndex is incremented once per pass.
                                List<TradeInfo> printInfoList = _orderPrintInfo[printNoList[currentIndex]];
                                foreach (TradeInfo printInfoItem in printInfoList)
                                {
                                    data.Add(printInfoItem);
                                }
                                // At the last print number of a batch, the accumulated trades are
                                // turned into one table.
                                if (currentIndex == (loopToIndex - 1))
                                {
                                    // VerifyData rebuilds all per-batch state from this batch's
                                    // trades only, so box numbers start again at 1 in every table.
                                    dataVerify = VerifyData(data);
                                    orderNumList.Add(printNum.ToString());
                                    dt = GetDataInfo(dataVerify, merchandiseList, orderby);
                                    tableList.Add(dt);
                                    // Both collections are emptied so the next batch starts fresh;
                                    // merchandiseList is also cleared again by the next VerifyData
                                    // call.
                                    data.Clear();
                                    merchandiseList.Clear();
                                }
                                // Set at the last print number overall, so the file is written
                                // only once, after the final batch.
                                if (currentIndex == (_orderPrintInfo.Count - 1))
                                {
                                    isFinished = true;
                                }
                                currentIndex++;
                            }
                            if (isFinished)
                            {
                                // Every batch table and its legend go into the single file chosen
                                // in the dialog.
                                helper.ExprotExcel(tableList, orderNumList, sfd.FileName);
                                tableList.Clear();
                                if (DialogResult.Yes == UIHelper.ShowMessage("导出配货单Excel成功！\r\n是否打开查看？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    try
                                    {
                                        // Opens Explorer with the new file selected.
                                        Process.Start("Explorer", "/select," + sfd.FileName);
                                    }
                                    catch (Exception ex)
                                    {
                                        UIHelper.ShowMessage(ex.Message, "打开文件夹错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        // This leaves the while loop, which is already at its end,
                                        // and skips the DialogResult assignment below, so the form
                                        // stays open after this error.
                                        break;
                                    }
                                }
                                // Setting DialogResult on a modal form closes it and returns OK to
                                // the caller.
                                this.DialogResult = DialogResult.OK;
                            }
                        }
                    };
                    Thread thread = new Thread(ts);
                    thread.Start();
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Logger.Debug(ex.Message);
                }
            }
            else
            {
                // Cancelling the save dialog re-enables the button; no state has changed at this
                // point.
                btnExportExcel.Enabled = true;
            }

        }
        /// <summary>
        /// 要导出的列
        /// </summary>
        /// <returns></returns>
        private List<string> GenerateColumn()
        {
            CheckEdit check = null;
            // Despite the summary, this collects the Tag of each unchecked CheckEdit in groupBox2.
            // GetDataInfo adds a column only when its name is absent from this list. No checkbox
            // has the tag Index, so that column is always kept.
            List<string> listColumn = new List<string>();
            foreach (Control con in groupBox2.Controls)
            {
                if (con is CheckEdit)
                {
                    check = con as CheckEdit;
                    if (!check.Checked)
                    {
                        listColumn.Add(check.Tag.ToString());
                    }
                }
            }
            return listColumn;

        }
        /// <summary>
        /// 保存导出配置
        /// </summary>
        private void SaveConfigInfo()
        {
            // LoadConfigInfo reads these two keys back. The batch size is stored as the raw text
            // of txtNum.
            LorbeTix.Helper.UIHelper.SetConfigByKey("PickByColumnNamePP", radioGroup1.SelectedIndex.ToString());
            LorbeTix.Helper.UIHelper.SetConfigByKey("PickPrintNumPP", txtNum.Text);

        }
        private void LoadConfigInfo()
        {
            // Runs after Load has set the defaults, so saved values win.
            string orderByConfig = LorbeTix.Helper.UIHelper.GetConfigByKey("PickByColumnNamePP");
            string printNumConfig = LorbeTix.Helper.UIHelper.GetConfigByKey("PickPrintNumPP");
            if (!string.IsNullOrEmpty(orderByConfig))
            {
                // Saved values are applied without range checks here.
                radioGroup1.SelectedIndex = Convert.ToInt32(orderByConfig);
            }
            if (!string.IsNullOrEmpty(printNumConfig))
            {
                // Assigning the text fires txtNum_TextChanged, which turns a saved size larger
                // than the current box count into 1.
                txtNum.Text = printNumConfig;
            }
        }
        private void txtNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit txt = sender as DevExpress.XtraEditors.TextEdit;
            // A leading zero is never kept. Another '0' is ignored, and any other digit replaces
            // the text.
            if (txt.Text.StartsWith("0") && e.KeyChar == '0')
            {
                e.Handled = true;
                return;
            }
            if (txt.Text.StartsWith("0") && e.KeyChar >= '1' && e.KeyChar <= '9')
            {
                e.Handled = true;
                txt.Text = e.KeyChar.ToString();
                txt.SelectionStart = txt.Text.Length;
                return;
            }
            // Character 8 is backspace. Digits and backspace pass through, and every other key is
            // swallowed.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtNum_TextChanged(object sender, EventArgs e)
        {
            // An emptied box resets to the full box count. That assignment fires this handler
            // again with non-empty text, so it ends there.
            if (string.IsNullOrEmpty(txtNum.Text))
            {
                txtNum.Text = _orderPrintInfo.Count.ToString();
                return;
            }
            // A size above the box count becomes 1, which means one box per table.
            if (Convert.ToInt32(txtNum.Text) > _orderPrintInfo.Count)
            {
                txtNum.Text = "1";
            }
        }

        private bool VerifyData(List<TradeInfo> data)
        {
            // Every shared per-batch collection is reset, so the result depends only on the trades
            // passed in.
            merchandiseList.Clear();
            expressNum.Clear();
            calcMerchandiseNum.Clear();
            printNum.Remove(0, printNum.Length);
            if (boxHs != null)
            {
                boxHs.Clear();
            }
            bool isResult = true;
            try
            {
                if (data != null && data.Count > 0)
                {
                    int index = 0;
                    foreach (TradeInfo item in data)
                    {
                        // isResult becomes false as soon as any print number is "0" or empty and
                        // stays false. GetAttributeList then skips BoxNum, and GetDataInfo leaves
                        // the Box column blank.
                        if (isResult)
                        {
                            if (item.PrintNo.Equals("0") || string.IsNullOrEmpty(item.PrintNo))
                            {
                                isResult = false;
                            }
                        }
                        // Boxes are numbered by first appearance. For print numbers A, A, B, A
                        // gets 1 and B gets 2, and printNum lists both pairs.
                        if (!expressNum.ContainsKey(item.PrintNo))
                        {
                            if (boxHs == null)
                            {
                                boxHs = new Hashtable();
                            }
                            boxHs.Add(item.PrintNo, (index = index + 1));
                            expressNum.Add(item.PrintNo, item.PrintNo);
                            printNum.Append("打印编号：" + item.PrintNo + " 对应的格子号：" + index + "  ");
                        }

                    }

                    foreach (TradeInfo item in data)
                    {
                        // The order lines of each trade are loaded by querying with its TradeId.
                        List<OrderInfo> list = new Order().GetModelList("[TradeId] = " + item.TradeId);
                        if (list != null && list.Count > 0)
                        {
                            if (list != null && list.Count > 0)
                            {
                                foreach (OrderInfo orderItem in list)
                                {
                                    // Totals per item name across all specs and codes. For
                                    // example, name "Cup" with Red x2 and Blue x3 gives 5.
                                    // GetDataInfo shows this as AllCount.
                                    if (!calcMerchandiseNum.ContainsKey(orderItem.ItemName))
                                    {
                                        calcMerchandiseNum.Add(orderItem.ItemName, orderItem.DealCount);
                                    }
                                    else
                                    {
                                        calcMerchandiseNum[orderItem.ItemName] = calcMerchandiseNum[orderItem.ItemName] + orderItem.DealCount;
                                    }
                                    // Example key: name "Cup", spec "Red", code "C1" gives
                                    // "Cup*$*RedC1"; a missing code adds nothing.
                                    string key = orderItem.ItemName + "*$*" + orderItem.StockAttr + (orderItem.SellCode ?? "");//将货号也作为区分，以防止货号不一样而规格一样的商品被合并
                                    if (!merchandiseList.ContainsKey(key))
                                    {
                                        model = new Merchandise();
                                        model.Title = orderItem.ItemName;
                                        merchandiseList.Add(key, model);
                                    }
                                    // GetAttributeList reads merchandiseList[key] itself and may
                                    // return a new list, so the result is stored back on the
                                    // entry.
                                    merchandiseList[key].AttributeList = GetAttributeList(key, orderItem.StockAttr, item.PrintNo, isResult, item.BuyerIdent, item.BuyerRemark, item.SellerRemark, orderItem.DealCount, orderItem.SellCode ?? "");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the merged lines are dropped, so this batch's table has no rows.
                // isResult is still returned.
                Logger.Error(ex.Message, ex);
                merchandiseList.Clear();
            }
            return isResult;
        }

        private List<MerchandiseAttribute> GetAttributeList(int index, string buyerid, string message)
        {
            return null;
        }

        private List<MerchandiseAttribute> GetAttributeList(string key, string attribute, string printnum, bool isResult, string buyerid, string message, string sellerMemo, int counter, string bn)
        {
            // Points the shared model field at this key's entry; the later count updates go to it.
            model = merchandiseList[key];
            List<MerchandiseAttribute> list = model.AttributeList;
            bool isAdd = false;
            int j = 0;
            if (list != null && list.Count > 0)
            {
                // Linear search for an entry with the same spec. j ends at its position, and
                // attModel refers to it.
                foreach (MerchandiseAttribute item in list)
                {

                    if (item.MerchandiseAtt.Equals(attribute))
                    {
                        isAdd = true;
                        attModel = item;
                        break;
                    }
                    j++;
                }
                if (isAdd)
                {
                    // Both the item total and the spec total grow by this line's DealCount.
                    model.Count += counter;
                    list[j].AttCount += counter;
                    list[j].Bn = bn;
                    // Bn and Position are overwritten by the latest line. Position is "" when the
                    // code has no stored position.
                    list[j].Position = productHS[bn] == null ? "" : productHS[bn].ToString();
                    if (isResult)
                    {
                        // BoxNum holds ";"-separated segments of the form "[box]*quantity", such
                        // as "[1]*2;[3]*1".
                        string[] boxnumArry = list[j].BoxNum.Split(new string[] { ";" }, StringSplitOptions.None);
                        bool isExit = false;
                        if (boxnumArry.Length > 0)
                        {
                            for (int i = 0; i < boxnumArry.Length; i++)
                            {
                                // The brackets keep box 1 from matching "[11]*". Example: adding 2
                                // for box 3 to "[1]*2;[3]*1" turns that segment into "[3]*3".
                                if (boxnumArry[i].Contains("[" + GetBoxNum(printnum) + "]*"))
                                {
                                    isExit = true;
                                    int count = Convert.ToInt32(boxnumArry[i].Split(new string[] { "*" }, StringSplitOptions.None)[1]);
                                    boxnumArry[i] = "[" + GetBoxNum(printnum) + "]*" + (count + counter);
                                }

                            }
                            if (!isExit)
                            {
                                // This box has no segment yet, so one is appended; adding 2 for
                                // box 4 gives "[1]*2;[3]*1;[4]*2".
                                list[j].BoxNum += ";" + "[" + GetBoxNum(printnum) + "]*" + counter;
                                if (message != null && message.Trim().Length > 0)
                                {
                                    attModel.Message += ";" + buyerid + ":" + message;
                                }
                                if (sellerMemo != null && sellerMemo.Trim().Length > 0)
                                {
                                    attModel.SellerMemo += ";" + buyerid + ":" + sellerMemo;
                                }

                            }
                            else
                            {

                                // The string is rebuilt from the updated segments, joined with ";"
                                // in their original order.
                                list[j].BoxNum = "";
                                list[j].BoxNum += boxnumArry[0];
                                for (int i = 1; i < boxnumArry.Length; i++)
                                {
                                    list[j].BoxNum += ";" + boxnumArry[i];
                                }
                                if (message != null && message.Trim().Length > 0)
                                {
                                    attModel.Message += ";" + buyerid + ":" + message;
                                }
                                if (sellerMemo != null && sellerMemo.Trim().Length > 0)
                                {
                                    attModel.SellerMemo += ";" + buyerid + ":" + sellerMemo;
                                }
                            }
                        }
                        else
                        {
                            list[j].BoxNum = "[" + GetBoxNum(printnum) + "]*" + counter;
                            if (message != null && message.Trim().Length > 0)
                            {
                                attModel.Message = buyerid + ":" + message;
                            }
                            if (sellerMemo != null && sellerMemo.Trim().Length > 0)
                            {
                                attModel.SellerMemo = buyerid + ":" + sellerMemo;
                            }

                        }

                    }
                    else
                    {
                        // Without valid print numbers no box quantities are tracked; only buyer
                        // message and seller memo are appended as "buyer:text".
                        if (message != null && message.Trim().Length > 0)
                        {
                            attModel.Message += ";" + buyerid + ":" + message;
                        }
                        if (sellerMemo != null && sellerMemo.Trim().Length > 0)
                        {
                            attModel.SellerMemo += ";" + buyerid + ":" + sellerMemo;
                        }
                    }
                }
                else
                {
                    // This key has entries but none with this spec yet, so a new entry is appended
                    // to the existing list.
                    attModel = new MerchandiseAttribute();
                    attModel.MerchandiseAtt = attribute;
                    attModel.AttCount += counter;
                    attModel.Bn = bn;
                    attModel.Position = productHS[bn] == null ? "" : productHS[bn].ToString();
                    if (isResult)
                    {
                        attModel.BoxNum = "[" + GetBoxNum(printnum) + "]*" + counter;
                    }
                    model.Count += counter;
                    if (message != null && message.Trim().Length > 0)
                    {
                        attModel.Message = buyerid + ":" + message;
                    }
                    if (sellerMemo != null && sellerMemo.Trim().Length > 0)
                    {
                        attModel.SellerMemo = buyerid + ":" + sellerMemo;
                    }
                    list.Add(attModel);
                }
            }
            else
            {
                // First line for this key: a new list with one entry is created and returned for
                // the caller to store.
                list = new List<MerchandiseAttribute>();
                attModel = new MerchandiseAttribute();
                attModel.MerchandiseAtt = attribute;
                if (isResult)
                {
                    attModel.BoxNum = "[" + GetBoxNum(printnum) + "]*" + counter;
                }
                attModel.AttCount += counter;
                model.Count += counter;
                attModel.Bn = bn;
                attModel.Position = productHS[bn] == null ? "" : productHS[bn].ToString();
                if (message != null && message.Trim().Length > 0)
                {
                    attModel.Message = buyerid + ":" + message;
                }
                if (sellerMemo != null && sellerMemo.Trim().Length > 0)
                {
                    attModel.SellerMemo = buyerid + ":" + sellerMemo;
                }
                list.Add(attModel);
            }
            return list;
        }

        private string GetBoxNum(string printNum)
        {
            // The print number must already be in boxHs; VerifyData registers every print number
            // of the batch before it calls GetAttributeList.
            return boxHs[printNum].ToString();
        }


        private DataTable GetDataInfo(bool dataVerify, Dictionary<string, Merchandise> list, string columnName)
        {
            int index = 0;
            List<object> pushData = new List<object>();
            DataTable dt = new DataTable("PickTabelInfo");
            // Columns are always created in this fixed order, skipping the excluded ones. Index is
            // never excluded, so the Select calls below always have that column.
            if (!columns.Contains("Index"))
            {
                dt.Columns.Add("Index", typeof(string));
            }
            if (!columns.Contains("Bn"))
            {
                dt.Columns.Add("Bn", typeof(string));
            }
            if (!columns.Contains("MerchandisePos"))
            {
                dt.Columns.Add("MerchandisePos", typeof(string));
            }
            if (!columns.Contains("MerchandiseName"))
            {
                dt.Columns.Add("MerchandiseName", typeof(string));
            }
            if (!columns.Contains("AllCount"))
            {
                dt.Columns.Add("AllCount", typeof(string));
            }
            if (!columns.Contains("MerchandiseAtt"))
            {
                dt.Columns.Add("MerchandiseAtt", typeof(string));
            }
            if (!columns.Contains("Count"))
            {
                dt.Columns.Add("Count", typeof(string));
            }
            if (!columns.Contains("Box"))
            {
                dt.Columns.Add("Box", typeof(string));
            }
            if (!columns.Contains("Message"))
            {
                dt.Columns.Add("Message", typeof(string));
            }
            if (!columns.Contains("SellerMemo"))
            {
                dt.Columns.Add("SellerMemo", typeof(string));
            }
            // newTab has the same schema and receives the rows in their final sorted order.
            DataTable newTab = dt.Clone(); ;
            DataRow row = null;

            if (list != null && list.Count > 0)
            {
                foreach (KeyValuePair<string, Merchandise> item in list)
                {
                    // Each attribute entry becomes one row, so one item name can fill several
                    // rows, one per spec and code.
                    for (int i = 0; i < item.Value.AttributeList.Count; i++)
                    {
                        row = dt.NewRow();
                        if (!columns.Contains("Index"))
                        {
                            row["Index"] = (index = index + 1);
                        }
                        if (!columns.Contains("Bn"))
                        {
                            row["Bn"] = item.Value.AttributeList[i].Bn;
                        }
                        if (!columns.Contains("MerchandisePos"))
                        {
                            row["MerchandisePos"] = item.Value.AttributeList[i].Position;
                        }
                        if (!columns.Contains("MerchandiseName"))
                        {
                            row["MerchandiseName"] = item.Value.Title;
                        }
                        if (!columns.Contains("AllCount"))
                        {
                            // The item name is taken from the key to look up the batch-wide total,
                            // so every spec row of "Cup" shows the same AllCount.
                            string[] strBnAry = item.Key.Split(new string[] { "*$*" }, StringSplitOptions.RemoveEmptyEntries);
                            string bn = strBnAry[0];//key值中包含了规格和货号，需截取出商品名称部分
                            row["AllCount"] = string.IsNullOrEmpty(bn) ? 0 : calcMerchandiseNum[bn];
                        }
                        if (!columns.Contains("MerchandiseAtt"))
                        {
                            row["MerchandiseAtt"] = item.Value.AttributeList[i].MerchandiseAtt;
                        }
                        if (!columns.Contains("Count"))
                        {
                            row["Count"] = item.Value.AttributeList[i].AttCount;
                        }
                        // When any print number in the batch is invalid, the Box cell is blank
                        // even if BoxNum holds text.
                        if (!dataVerify)
                        {
                            if (!columns.Contains("Box"))
                            {
                                row["Box"] = "";
                            }

                        }
                        else
                        {
                            if (!columns.Contains("Box"))
                            {
                                row["Box"] = item.Value.AttributeList[i].BoxNum;
                            }
                        }
                        if (!columns.Contains("Message"))
                        {
                            row["Message"] = item.Value.AttributeList[i].Message;
                        }
                        if (!columns.Contains("SellerMemo"))
                        {
                            row["SellerMemo"] = item.Value.AttributeList[i].SellerMemo;
                        }
                        dt.Rows.Add(row);
                    }
                }
            }
            if (dt.Rows.Count > 0)
            {
                DataRow[] drs = null;
                index = 0;
                // Rows are sorted only when the chosen sort column is among the exported columns;
                // otherwise they keep insertion order. All columns are strings, so sorting is
                // textual: "10" comes before "9".
                if (radioGroup1.SelectedIndex == 0 && !columns.Contains("Bn") || (radioGroup1.SelectedIndex == 1 && !columns.Contains("MerchandisePos")) || (radioGroup1.SelectedIndex == 2 && !columns.Contains("MerchandiseName")))
                {
                    drs = dt.Select("Index > 0", columnName);
                }
                else
                {
                    drs = dt.Select("Index > 0");
                }

                foreach (DataRow item in drs)
                {
                    // Index is renumbered 1..n in the final order before the row values are copied
                    // into newTab.
                    item["Index"] = (index = index + 1);
                    object[] dataBuffer = item.ItemArray;
                    newTab.Rows.Add(dataBuffer);
                }
            }
            return newTab;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AnalyzeProductPos(List<ProductPosInfo> productInfoList)
        {
            // Example: rows (X, A1) and (X, B2) give productHS["X"] = "A1;B2".
            productHS.Clear();
            if (productInfoList != null && productInfoList.Count > 0)
            {
                foreach (ProductPosInfo item in productInfoList)
                {
                    if (productHS.ContainsKey(item.BN))
                    {
                        productHS[item.BN] = productHS[item.BN] + ";" + item.Pos;
                    }
                    else
                    {
                        productHS.Add(item.BN, item.Pos);
                    }
                }
            }
        }

        private void btnProductPos_Click(object sender, EventArgs e)
        {
            FrmBnAndPostion frm = new FrmBnAndPostion();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // After the mapping dialog returns OK, positions are rebuilt from its list, and
                // VerifyData reruns over all selected trades so the merged lines carry the new
                // positions.
                merchandiseList.Clear();
                AnalyzeProductPos(frm.list);
                VerifyData(_data);
            }
        }
    }
}
