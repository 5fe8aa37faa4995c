/*
 * Builds and prints a pick-list summary for a set of trades. VerifyData loads shelf positions into
 * a code-to-position table and gives each distinct print number a box number, in the order the
 * print numbers first appear. It then reads each trade's order lines and merges them by item name,
 * variant and code through GetAttributeList, which adds up quantities, box entries and buyer
 * notes. LoadInfo turns the grouped items into a sorted, renumbered table that the grid shows and
 * that Print hands to FrmPickingPrint. VerifyData must run before LoadInfo, because LoadInfo reads
 * calcMerchandiseNum for every grouping key, and both the sort choice and the position editor
 * reload the grid through LoadInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.Model;
using Garroren.Utility;
using LorbeTix.Helper;
using Garroren.BLL;
using System.Collections;

namespace LorbeTix.PaiPai
{
    public class FrmPickDocumentPP : BaseForm
    {

        private string columnName = string.Empty;
        /// <summary>
        /// The trades passed in. VerifyData walks this list twice, and Print counts it again per
        /// shop.
        /// </summary>
        private List<TradeInfo> _data;
        /// <summary>
        /// True only when every trade had a print number. It decides whether LoadInfo fills the box
        /// column and whether the combo or the warning label is shown.
        /// </summary>
        private bool dataVerify;
        private UserKDForms userKDFormBll = new UserKDForms();
        private Garroren.BLL.Order orderBll = new Garroren.BLL.Order();
        private ProductPos productPosBll = new ProductPos();
        private DataSet dataset;
        private LorbeTix.Biz.ListColumns _listColumns;
        /// <summary>
        /// Maps an item code to its shelf positions as text. Several positions are joined by ";".
        /// It is rebuilt on every VerifyData run.
        /// </summary>
        private Hashtable productHS = new Hashtable();
        /// <summary>
        /// Grouping key (item name, stock attribute and sell code joined by "*$*") to the merged
        /// item. It becomes null after a failed grouping.
        /// </summary>
        private Dictionary<string, Merchandise> merchandiseList = new Dictionary<string, Merchandise>();
        /// <summary>
        /// Print numbers already given a box in the current run. Its keys are the same as the keys
        /// of boxHs.
        /// </summary>
        private Dictionary<string, string> expressNum = new Dictionary<string, string>();
        /// <summary>
        /// Total quantity per item name, summed over every order line of every trade.
        /// </summary>
        private Dictionary<string, int> calcMerchandiseNum = new Dictionary<string, int>();
        /// <summary>
        /// Scratch field holding the item that GetAttributeList is currently merging into. It is
        /// shared between VerifyData and GetAttributeList.
        /// </summary>
        private Merchandise model;
        /// <summary>
        /// Print number to box number. It is created on first use and cleared at the start of each
        /// VerifyData run.
        /// </summary>
        private Hashtable boxHs;
        /// <summary>
        /// Order lines of the trade that VerifyData is currently reading. Each trade replaces the
        /// list.
        /// </summary>
        private List<Garroren.Model.OrderInfo> detailrows;
        private List<MerchandiseAttribute> merchandiseAttList = new List<MerchandiseAttribute>();
        /// <summary>
        /// Scratch field holding the variant that the current order line was merged into.
        /// GetAttributeList writes buyer notes through it.
        /// </summary>
        private MerchandiseAttribute attModel;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEx1;
        private DevExpress.XtraEditors.LabelControl lbMessage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn Index;
        private DevExpress.XtraGrid.Columns.GridColumn Bn;
        private DevExpress.XtraGrid.Columns.GridColumn MerchandiseName;
        private DevExpress.XtraGrid.Columns.GridColumn AllCount;
        private DevExpress.XtraGrid.Columns.GridColumn MerchandiseAtt;
        private DevExpress.XtraGrid.Columns.GridColumn Count;
        private DevExpress.XtraGrid.Columns.GridColumn Box;
        private DevExpress.XtraGrid.Columns.GridColumn Message;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
        private DevExpress.XtraGrid.Columns.GridColumn MerchandisePos;
        private DevExpress.XtraEditors.SimpleButton btnBnAndPosition;

        /// <summary>
        /// Groups the trades once through VerifyData, then shows either the print-number-to-box
        /// combo or the warning label, which sit at the same spot on the bottom panel. The saved
        /// sort caption selects a radio button. Any other saved text leaves the selection
        /// unchanged.
        /// </summary>
        public FrmPickDocumentPP(List<TradeInfo> data)
        {
            this.InitializeComponent();

            // The "PickDocumentPP" key ties the column layout to this form. FormClosing calls Save
            // on the same object.
            this._listColumns = new LorbeTix.Biz.ListColumns(this.gridView1, "PickDocumentPP");

            DevExpress.Utils.WaitDialogForm waitDailog = new DevExpress.Utils.WaitDialogForm("正在加载数据...", "请稍候");

            this._data = data;

            this.dataVerify = this.VerifyData();

            if (!this.dataVerify)
            {
                //不可以按打印波次合并 显示提示
                this.comboBoxEx1.Visible = false;
                this.lbMessage.Visible = true;
                this.lbMessage.BringToFront();
            }
            else
            {
                //显示可选择格子号的波次
                this.comboBoxEx1.Visible = true;
                // Shows the first print-number and box entry that VerifyData added to the combo.
                this.comboBoxEx1.SelectedIndex = 0;
                this.lbMessage.Visible = false;
            }

            // The saved sort choice is stored as its caption text, the same text btnPrint_Click
            // writes. The constructor never calls LoadInfo itself, so the grid is filled through
            // radioGroup1_SelectedIndexChanged.
            string sortColumnNamt = LorbeTix.Helper.UIHelper.GetConfigByKey("PickDocumentColumnNamePP");
            if (string.IsNullOrEmpty(sortColumnNamt))
            {
                sortColumnNamt = "Bn ASC";
                this.radioGroup1.SelectedIndex = 0;
            }
            else
            {
                if (sortColumnNamt.Equals("货号"))
                {
                    sortColumnNamt = "Bn ASC";
                    this.radioGroup1.SelectedIndex = 0;
                }
                else if (sortColumnNamt.Equals("货位"))
                {
                    sortColumnNamt = "MerchandisePos ASC";
                    this.radioGroup1.SelectedIndex = 1;
                }
                else if (sortColumnNamt.Equals("商品名称"))
                {
                    sortColumnNamt = "MerchandiseName ASC";
                    this.radioGroup1.SelectedIndex = 2;
                }
            }

            // The wait dialog stays open through VerifyData and the sort setup above.
            waitDailog.Close();
            waitDailog.Dispose();
        }

        /// <summary>
        /// Fills the grid from the grouped items, one row per item variant, sorted by columnName.
        /// When dataVerify is false, the box column stays blank.
        /// </summary>
        private void LoadInfo(bool dataVerify, Dictionary<string, Merchandise> list, string columnName)
        {
            // Clears the binding first, so a reload that finds no rows leaves the grid empty
            // instead of showing the previous table.
            this._listColumns.UpdateAllColumns();
            this.gridControl1.DataSource = null;

            int index = 0;
            // A new DataSet on each call means Print only ever sees the table from the latest
            // load. With no rows, the set holds no table at all, and Print then does nothing.
            dataset = new DataSet();
            DataTable view = new DataTable("PickTabelInfo");
            view.Columns.Add("Index", typeof(string));
            view.Columns.Add("Bn", typeof(string));
            view.Columns.Add("MerchandisePos", typeof(string));
            view.Columns.Add("MerchandiseName", typeof(string));
            view.Columns.Add("AllCount", typeof(string));
            view.Columns.Add("MerchandiseAtt", typeof(string));
            view.Columns.Add("Count", typeof(string));
            view.Columns.Add("Box", typeof(string));
            view.Columns.Add("Message", typeof(string));

            // copyView has the same columns but no rows. It receives the rows in sorted order.
            DataTable copyView = view.Clone();
            DataRow row = null;


            if (list != null && list.Count > 0)
            {
                foreach (KeyValuePair<string, Merchandise> kv in list)
                {
                    // Each variant under a grouping key becomes its own row. An item with 2
                    // variants gives 2 rows that share the same name and AllCount.
                    for (int i = 0; i < kv.Value.AttributeList.Count; i++)
                    {
                        row = view.NewRow();
                        row["Index"] = ++index;
                        row["Bn"] = kv.Value.AttributeList[i].Bn;
                        row["MerchandisePos"] = kv.Value.AttributeList[i].Position;
                        row["MerchandiseName"] = kv.Value.Title;
                        // The first part of the grouping key is the item name, which is the key of
                        // calcMerchandiseNum.
                        string str = kv.Key.Split(new string[] { "*$*" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        row["AllCount"] = string.IsNullOrEmpty(str) ? 0 : this.calcMerchandiseNum[str];
                        row["MerchandiseAtt"] = kv.Value.AttributeList[i].MerchandiseAtt;
                        row["Count"] = kv.Value.AttributeList[i].AttCount;
                        // This flag is the one passed in, which the callers always take from
                        // dataVerify.
                        if (!dataVerify)
                        {
                            //没有格子号时打印显示空白
                            row["Box"] = "";
                        }
                        else
                        {
                            row["Box"] = kv.Value.AttributeList[i].BoxNum;
                        }
                        row["Message"] = kv.Value.AttributeList[i].Message;
                        view.Rows.Add(row);
                    }
                }
            }

            if (view.Rows.Count > 0)
            {
                // Every column is a string, so Select sorts as text. A position "A10" comes before
                // "A9". Each Index is at least 1, so the filter keeps every row.
                index = 0;
                // Sorts by the chosen column and renumbers Index, so the printed row numbers
                // follow the sorted order, not the insertion order.
                DataRow[] dsRows = view.Select("Index > 0", columnName);
                foreach (DataRow dRow in dsRows)
                {
                    dRow["Index"] = ++index;
                    // Values are copied through ItemArray because a DataRow that already belongs
                    // to one table cannot be added to another.
                    object[] copyRow = dRow.ItemArray;
                    copyView.Rows.Add(copyRow);
                }
                // Print looks this table up by the name "PickTabelInfo", so the name must stay the
                // same.
                this.dataset.Tables.Add(copyView);
                this.gridControl1.DataSource = copyView;
            }

            index = 0;
            // Binds each grid column to a data column by position. The column order here must
            // match the Columns.Add order above.
            Index.FieldName = view.Columns[index++].ColumnName;
            Bn.FieldName = view.Columns[index++].ColumnName;
            MerchandisePos.FieldName = view.Columns[index++].ColumnName;
            MerchandiseName.FieldName = view.Columns[index++].ColumnName;
            AllCount.FieldName = view.Columns[index++].ColumnName;
            MerchandiseAtt.FieldName = view.Columns[index++].ColumnName;
            Count.FieldName = view.Columns[index++].ColumnName;
            Box.FieldName = view.Columns[index++].ColumnName;
            Message.FieldName = view.Columns[index++].ColumnName;

            // Runs after the field names are set, so the saved column settings apply to the bound
            // columns.
            this._listColumns.FitColumnsByConfig();
        }
        /// <summary>
        /// 解析货品位置信息
        /// </summary>
        /// <param name="productInfoList"></param>
        private void AnalyzeProductPos(List<ProductPosInfo> productInfoList)
        {
            this.productHS.Clear();
            if (productInfoList != null && productInfoList.Count > 0)
            {
                foreach (ProductPosInfo info in productInfoList)
                {
                    if (this.productHS.ContainsKey(info.BN))
                    {
                        // A code stored at several positions keeps all of them in list order. "A1"
                        // and then "B2" give "A1;B2", and a repeated position is kept twice.
                        this.productHS[info.BN] = String.Concat(this.productHS[info.BN], ";", info.Pos);
                    }
                    else
                    {
                        this.productHS.Add(info.BN, info.Pos);
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the grouped item list, the box numbers and the per-name totals from the current
        /// trades and shelf positions. It returns false when any trade has no print number.
        /// </summary>
        private bool VerifyData()
        {
            // Positions are loaded before the merge loop, because GetAttributeList reads productHS
            // for every order line.
            List<ProductPosInfo> productInfoList = this.productPosBll.GetList();
            this.AnalyzeProductPos(productInfoList);

            // Clears all per-run state, so a second call from the position editor starts from
            // empty collections. merchandiseList must not be null here, because this line is
            // outside the try block.
            merchandiseList.Clear();
            expressNum.Clear();
            calcMerchandiseNum.Clear();
            if (this.boxHs != null)
            {
                this.boxHs.Clear();
            }
            if (this.detailrows != null)
            {
                this.detailrows.Clear();
            }

            bool result = true;

            //添加异常处理 防止货号突然消失后报错
            try
            {
                if (_data != null && _data.Count > 0)
                {
                    // Box numbers start at 1 on every run and follow the order in which print
                    // numbers first appear. Trades with print numbers 7, 5, 7 get box 1 for 7 and
                    // box 2 for 5.
                    int index = 0;
                    foreach (Garroren.Model.TradeInfo dataInfo in _data)
                    {

                        if (result)
                        {
                            // One trade without a print number turns off box numbers for the whole
                            // list. The flag never goes back to true during a run.
                            if (dataInfo.PrintNo.Equals("0") || String.IsNullOrEmpty(dataInfo.PrintNo))
                            {
                                result = false;
                            }
                        }

                        // Trades that share a print number share its box. A print number of "0"
                        // still gets a box here, even though the flag above has already turned
                        // false.
                        if (!expressNum.ContainsKey(dataInfo.PrintNo))
                        {
                            if (boxHs == null)
                            {
                                this.boxHs = new Hashtable();
                            }
                            //按打印编号依次分配格子号
                            this.boxHs.Add(dataInfo.PrintNo, ++index);

                            expressNum.Add(dataInfo.PrintNo, dataInfo.PrintNo);
                            // This combo text is what Print joins into the printout header. The
                            // box number here is the same one that GetBoxNum returns for this
                            // print number.
                            comboBoxEx1.Properties.Items.Add("打印编号：" + dataInfo.PrintNo + " 对应的格子号：" + index);
                        }
                    }




                    // This loop starts only after the first loop has run over every trade, so
                    // every GetAttributeList call gets the same final result flag.
                    foreach (Garroren.Model.TradeInfo dataInfo in _data)
                    {
                        // Reads the order lines of one trade only. GetAttributeList receives this
                        // trade's print number and buyer details for each of its lines.
                        this.detailrows = orderBll.GetModelList("[TradeId] = " + dataInfo.TradeId);
                        if (this.detailrows != null && this.detailrows.Count != 0)
                        {
                            if (this.detailrows != null && this.detailrows.Count > 0)
                            {
                                string key = string.Empty;

                                foreach (Garroren.Model.OrderInfo info in this.detailrows)
                                {
                                    // This total is kept per item name across all its variants and
                                    // codes. LoadInfo shows it as AllCount on every variant row of
                                    // that item.
                                    if (!calcMerchandiseNum.ContainsKey(info.ItemName))
                                    {
                                        this.calcMerchandiseNum.Add(info.ItemName, info.DealCount);
                                    }
                                    else
                                    {
                                        this.calcMerchandiseNum[info.ItemName] = this.calcMerchandiseNum[info.ItemName] + info.DealCount;
                                    }

                                    // The key joins the item name, stock attribute and sell code
                                    // with "*$*", so the same name and variant under a different
                                    // code gets its own row.
                                    key = info.ItemName + "*$*" + info.StockAttr + "*$*" + (string.IsNullOrEmpty(info.SellCode) ? "" : info.SellCode);
                                    if (!this.merchandiseList.ContainsKey(key))
                                    {
                                        this.model = new Merchandise();
                                        this.model.Title = info.ItemName;
                                        this.merchandiseList.Add(key, this.model);
                                    }
                                    // GetAttributeList changes the stored list in place, or builds
                                    // a new one when none exists. The assignment stores that
                                    // result back on the item.
                                    this.merchandiseList[key].AttributeList = this.GetAttributeList(key, info.StockAttr, dataInfo.PrintNo, result, dataInfo.BuyerIdent, dataInfo.BuyerRemark, info.DealCount, info.SellCode ?? "");
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception in either loop ends the grouping early. The result flag is
                // returned as it stood at that point.
                UIHelper.ShowMessage("当前数据有错误，不能配货!", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A null list makes LoadInfo leave the grid without data.
                this.merchandiseList = null;
            }

            return result;
        }
        /// <summary>
        /// Returns the box number that VerifyData assigned to this print number, as text.
        /// </summary>
        private string GetBoxNum(string printNum)
        {
            // A print number with no box assigned gives an empty box text.
            if (boxHs[printNum] != null)
            {
                return boxHs[printNum].ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        private List<MerchandiseAttribute> GetAttributeList(int index, string buyerid, string message)
        {
            return null;
        }

        /// <summary>
        /// Merges one order line into the variant list of the item stored under key. It adds to the
        /// quantities, refreshes the code and position, and records the box entry and buyer note.
        /// </summary>
        private List<MerchandiseAttribute> GetAttributeList(string key, string attribute, string printnum, bool isResult, string buyerid, string message, int counter, string bn)
        {
            // model becomes the item stored under key. The stored list is changed in place, except
            // when the item has no list yet.
            this.model = this.merchandiseList[key];
            List<MerchandiseAttribute> attributeList = this.model.AttributeList;
            bool attributeFound = false;
            int index = 0;
            if ((attributeList != null) && (attributeList.Count > 0))
            {
                // Looks for the first variant whose attribute text matches exactly. index ends as
                // that variant's position in the list.
                foreach (MerchandiseAttribute item in attributeList)
                {
                    if (item.MerchandiseAtt.Equals(attribute))
                    {
                        attributeFound = true;
                        this.attModel = item;
                        break;
                    }
                    index++;
                }
                if (attributeFound)
                {
                    // model.Count totals every variant of the key, and AttCount totals just this
                    // variant.
                    this.model.Count += counter;
                    attributeList[index].AttCount += counter;

                    // Every line under one key carries the same code, because the code is part of
                    // the key, so this keeps the same value. The position is looked up again from
                    // the current productHS.
                    attributeList[index].Bn = bn;
                    // A location string may hold several positions joined by ";" (see
                    // AnalyzeProductPos). An unknown code gives an empty position.
                    attributeList[index].Position = this.productHS[bn]==null?"": this.productHS[bn].ToString();

                    // isResult is the same for every call in one run, so a variant either gets box
                    // entries from its first line or never gets any.
                    if (isResult)
                    {
                        // BoxNum holds one "[box]*quantity" entry per print batch, joined by ";".
                        // For example, 2 pieces from box 1 and 1 piece from box 3 read
                        // "[1]*2;[3]*1".
                        string[] strArray = attributeList[index].BoxNum.Split(new string[] { ";" }, StringSplitOptions.None);
                        bool boxFound = false;
                        if (strArray.Length > 0)
                        {
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                // The brackets keep box 1 from matching inside "[11]*". A matching
                                // entry adds this line's quantity, so "[2]*3" plus a counter of 2
                                // becomes "[2]*5".
                                if (strArray[i].Contains("[" + this.GetBoxNum(printnum) + "]*"))
                                {
                                    boxFound = true;
                                    // The part after "*" is the quantity. "[2]*3" splits into
                                    // "[2]" and "3".
                                    int quantity = Convert.ToInt32(strArray[i].Split(new string[] { "*" }, StringSplitOptions.None)[1]);
                                    strArray[i] = "[" + this.GetBoxNum(printnum) + "]*" + (quantity + counter);
                                }
                            }
                            // A line from a box that this variant does not list yet adds a new
                            // entry at the end of BoxNum.
                            if (!boxFound)
                            {
                                attributeList[index].BoxNum = attributeList[index].BoxNum + ";[" + this.GetBoxNum(printnum) + "]*" + counter;
                                // Buyer notes are added only when the note has text other than
                                // spaces, and each one is added as "buyer:note".
                                if ((message != null) && (message.Trim().Length > 0))
                                {
                                    // Buyer notes build up as "buyer:note" entries joined by ";".
                                    this.attModel.Message = this.attModel.Message + ";" + buyerid + ":" + message;
                                }
                            }
                            else
                            {
                                // Rebuilds BoxNum from the updated entries in their original
                                // order, joined by ";".
                                attributeList[index].BoxNum = "";
                                attributeList[index].BoxNum = attributeList[index].BoxNum + strArray[0];
                                for (int i = 1; i < strArray.Length; i++)
                                {
                                    attributeList[index].BoxNum = attributeList[index].BoxNum + ";" + strArray[i];
                                }
                                if ((message != null) && (message.Trim().Length > 0))
                                {
                                    this.attModel.Message = this.attModel.Message + ";" + buyerid + ":" + message;
                                }
                            }
                        }
                        else
                        {
                            // Starts BoxNum with a single entry, so box 4 with 2 pieces gives
                            // "[4]*2".
                            attributeList[index].BoxNum = "[" + this.GetBoxNum(printnum) + "]*" + counter;
                            if ((message != null) && (message.Trim().Length > 0))
                            {
                                this.attModel.Message = buyerid + ":" + message;
                            }
                        }
                    }
                    else if ((message != null) && (message.Trim().Length > 0))
                    {
                        this.attModel.Message = this.attModel.Message + ";" + buyerid + ":" + message;
                    }
                }
                else
                {
                    // This is the first time this variant appears under the item, so it gets a new
                    // entry with this line's quantity and box.
                    this.attModel = new MerchandiseAttribute();
                    this.attModel.MerchandiseAtt = attribute;
                    this.attModel.AttCount += counter;

                    this.attModel.Bn = bn;
                    this.attModel.Position = this.productHS[bn] == null ? "" : this.productHS[bn].ToString();

                    // When isResult is false, BoxNum is not written, so the Box cell keeps the
                    // variant's default value.
                    if (isResult)
                    {
                        this.attModel.BoxNum = "[" + this.GetBoxNum(printnum) + "]*" + counter;
                    }
                    this.model.Count += counter;
                    if ((message != null) && (message.Trim().Length > 0))
                    {
                        this.attModel.Message = buyerid + ":" + message;
                    }
                    // attributeList is the list object stored on the item, so this Add updates the
                    // item in place.
                    attributeList.Add(this.attModel);
                }
            }
            else
            {
                // The item has no variants yet, so its list starts here.
                attributeList = new List<MerchandiseAttribute>();
                this.attModel = new MerchandiseAttribute();

                if (isResult)
                {
                    this.attModel.BoxNum = "[" + this.GetBoxNum(printnum) + "]*" + counter;
                }
                this.attModel.MerchandiseAtt = attribute;
                this.attModel.Bn = bn;
                this.attModel.Position = this.productHS[bn] == null ? "" : this.productHS[bn].ToString();
                this.attModel.AttCount += counter;
                // The first line of a key also starts the item total at this line's quantity.
                this.model.Count += counter;
                if ((message != null) && (message.Trim().Length > 0))
                {
                    this.attModel.Message = buyerid + ":" + message;
                }
                attributeList.Add(this.attModel);
            }
            return attributeList;
        }
        /// <summary>
        /// Reads the default printer name from the user form settings. Without such a printer, the
        /// name stays empty and printing is refused.
        /// </summary>
        private bool PrinterHasLocked()
        {
            string str = "";
            UserKDFormsInfo defaultPrinter = this.userKDFormBll.GetDefaultPrinter();
            if (defaultPrinter != null)
            {
                str = defaultPrinter.PrinterName;
            }
            string configByKey = UIHelper.GetConfigByKey("printer.fh");
            // Printing needs both a default printer name and a non-empty "printer.fh" setting.
            return ((str != "") && (configByKey != ""));
        }
        private void Print(bool isPreview)
        {
            // Does nothing when the last LoadInfo produced no rows, so an empty or failed grouping
            // never opens the print form.
            if (((this.dataset != null) && (this.dataset.Tables["PickTabelInfo"] != null)) && (this.dataset.Tables["PickTabelInfo"].Rows.Count != 0))
            {
                if (!this.PrinterHasLocked())
                {
                    UIHelper.ShowMessage("请先在打印设置中锁定/匹配打印机！");
                }
                else
                {
                    string tipMsg = "";
                    List<string> hiddenCol = new List<string>();
                    // The printout header shows either the no-print-number warning or every print
                    // number with its box, joined by "， ".
                    if (this.lbMessage.Visible)
                    {
                        tipMsg = this.lbMessage.Text;
                    }
                    else if (this.comboBoxEx1.Visible)
                    {
                        // Joins every combo entry, not just the one selected, so the header lists
                        // all print numbers and their boxes.
                        foreach (object item in this.comboBoxEx1.Properties.Items)
                        {
                            if (tipMsg.Length > 0)
                            {
                                tipMsg = tipMsg + "， ";
                            }
                            tipMsg = tipMsg + item.ToString();
                        }
                    }

                    // Columns hidden in the grid are passed on so the printout leaves them out
                    // too.
                    for (int i = 0; i < this.gridView1.Columns.Count; i++)
                    {
                        if (!this.gridView1.Columns[i].Visible)
                        {
                            hiddenCol.Add(this.gridView1.Columns[i].Name);
                        }
                    }

                    // The print form is shown modally, so the shop counts below are updated only
                    // after it closes.
                    FrmPickingPrint print = new FrmPickingPrint(isPreview, this.dataset.Tables["PickTabelInfo"], tipMsg, hiddenCol);
                    print.ShowDialog();
                    print.Dispose();

                    // Pick-list counts go up per shop by the number of selected trades from that
                    // shop. This runs after a preview as well as after a print.
                    List<ShopInfo> shoplist = LorbeTix.Helper.UIHelper.GetShopFromList(_data);

                    if (shoplist.Count > 0)
                    {
                        foreach (ShopInfo model in shoplist)
                        {
                            TdShopTempLogInfo shopTempLogModel = LorbeTix.Biz.TdStatService.GetShopTempLog(model.ShopType, model.ShopIdent);
                            // Three selected trades from one shop and one trade from another add 3
                            // and 1 to their shops' logs.
                            shopTempLogModel.PrintPickingTimes += _data.FindAll(o => o.ShopType == model.ShopType && o.ShopIdent == model.ShopIdent).Count;
                            LorbeTix.Biz.TdStatService.SetShopTempLog(shopTempLogModel);
                        }

                    }
                }
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The sort choice is saved only when printing, as the caption that the constructor
            // reads back.
            string sortName = radioGroup1.SelectedIndex == 0 ? "货号" : radioGroup1.SelectedIndex == 1 ? "货位" : "商品名称";
            UIHelper.SetConfigByKey("PickDocumentColumnNamePP", sortName);
            this.Print(false);
        }
        /// <summary>
        /// A preview goes through the same Print path, so it also needs a locked printer.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.Print(true);
        }

        private void comboBoxEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing key presses keeps the combo read-only. It only lists the print number to
            // box mapping.
            e.Handled = true;
        }

        /// <summary>
        /// Each sort choice reloads the grid from the items already grouped. No trade or order data
        /// is read again.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (radioGroup1.SelectedIndex)
            {
                case 0:
                    LoadInfo(dataVerify, merchandiseList, "Bn ASC");
                    break;
                case 1:
                    LoadInfo(dataVerify, merchandiseList, "MerchandisePos ASC");
                    break;
                case 2:
                    LoadInfo(dataVerify, merchandiseList, "MerchandiseName ASC");
                    break;
            }
        }

        /// <summary>
        /// Opens the code-to-position editor. On OK, it groups the trades again and reloads the
        /// grid with the current sort.
        /// </summary>
        private void btnBnAndPosition_Click(object sender, EventArgs e)
        {
            FrmBnAndPostion frmBnAndPostion = new FrmBnAndPostion();
            DialogResult dialogResult = frmBnAndPostion.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // A new dictionary is needed because a failed grouping leaves merchandiseList
                // null, and VerifyData calls Clear on it outside its try block.
                merchandiseList = new Dictionary<string, Merchandise>();



                // Runs the grouping again so the rows pick up the shelf positions just edited.
                this.VerifyData();


                // The flag that VerifyData returns is not stored, so the box column still follows
                // the dataVerify value set in the constructor.
                this.LoadInfo(dataVerify, merchandiseList, radioGroup1.SelectedIndex == 0 ? "Bn ASC" : radioGroup1.SelectedIndex == 1 ? "MerchandisePos ASC" : "MerchandiseName ASC");

            }
        }

        private void FrmPickDocumentPP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid column layout loaded with the "PickDocumentPP" key.
            this._listColumns.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-row table: the sort bar on top at 30 pixels, the grid in the middle,
        /// and the button panel at the bottom at 50 pixels. On the bottom panel, lbMessage and
        /// comboBoxEx1 sit at nearly the same spot, so the constructor shows only one of them. The
        /// grid is read-only and its own sorting is turned off, so row order comes only from
        /// LoadInfo. The radio captions are the texts that btnPrint_Click saves and the constructor
        /// reads back.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPickDocumentPP));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEx1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbMessage = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Index = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Bn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MerchandisePos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MerchandiseName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AllCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MerchandiseAtt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Count = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Box = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Message = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnBnAndPosition = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEx1.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnClose);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.btnPreview);
            this.panelControl1.Controls.Add(this.btnPrint);
            this.panelControl1.Controls.Add(this.comboBoxEx1);
            this.panelControl1.Controls.Add(this.lbMessage);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(1, 675);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(1);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1108, 48);
            this.panelControl1.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(994, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 27);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl1.Location = new System.Drawing.Point(12, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "信息提示：";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(784, 11);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(87, 27);
            this.btnPreview.TabIndex = 8;
            this.btnPreview.Text = "打印预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(889, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(87, 27);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.EditValue = "All";
            this.comboBoxEx1.Location = new System.Drawing.Point(93, 14);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEx1.Size = new System.Drawing.Size(270, 21);
            this.comboBoxEx1.TabIndex = 10;
            this.comboBoxEx1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEx1_KeyPress);
            // 
            // lbMessage
            // 
            this.lbMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Location = new System.Drawing.Point(93, 17);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(327, 14);
            this.lbMessage.TabIndex = 11;
            this.lbMessage.Text = " * 当前选择记录数据行中未存在打印编号，无法进行格子合并";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gridControl1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panelControl1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panelControl2, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1110, 724);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(3, 33);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1104, 638);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Index,
            this.Bn,
            this.MerchandisePos,
            this.MerchandiseName,
            this.AllCount,
            this.MerchandiseAtt,
            this.Count,
            this.Box,
            this.Message});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Index
            // 
            this.Index.Caption = "序号";
            this.Index.Name = "Index";
            this.Index.Visible = true;
            this.Index.VisibleIndex = 0;
            this.Index.Width = 62;
            // 
            // Bn
            // 
            this.Bn.Caption = "货号";
            this.Bn.Name = "Bn";
            this.Bn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.Bn.Visible = true;
            this.Bn.VisibleIndex = 1;
            this.Bn.Width = 86;
            // 
            // MerchandisePos
            // 
            this.MerchandisePos.Caption = "货位";
            this.MerchandisePos.FieldName = "MerchandisePos";
            this.MerchandisePos.Name = "MerchandisePos";
            this.MerchandisePos.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.MerchandisePos.Visible = true;
            this.MerchandisePos.VisibleIndex = 2;
            // 
            // MerchandiseName
            // 
            this.MerchandiseName.Caption = "商品名称";
            this.MerchandiseName.Name = "MerchandiseName";
            this.MerchandiseName.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.MerchandiseName.Visible = true;
            this.MerchandiseName.VisibleIndex = 3;
            this.MerchandiseName.Width = 200;
            // 
            // AllCount
            // 
            this.AllCount.Caption = "商品总数";
            this.AllCount.Name = "AllCount";
            this.AllCount.Visible = true;
            this.AllCount.VisibleIndex = 4;
            this.AllCount.Width = 65;
            // 
            // MerchandiseAtt
            // 
            this.MerchandiseAtt.Caption = "商品规格";
            this.MerchandiseAtt.Name = "MerchandiseAtt";
            this.MerchandiseAtt.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.MerchandiseAtt.Visible = true;
            this.MerchandiseAtt.VisibleIndex = 5;
            this.MerchandiseAtt.Width = 130;
            // 
            // Count
            // 
            this.Count.Caption = "数量";
            this.Count.Name = "Count";
            this.Count.Visible = true;
            this.Count.VisibleIndex = 6;
            this.Count.Width = 55;
            // 
            // Box
            // 
            this.Box.Caption = "格子号";
            this.Box.Name = "Box";
            this.Box.Visible = true;
            this.Box.VisibleIndex = 7;
            this.Box.Width = 69;
            // 
            // Message
            // 
            this.Message.Caption = "买家留言";
            this.Message.Name = "Message";
            this.Message.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.Message.Visible = true;
            this.Message.VisibleIndex = 8;
            this.Message.Width = 355;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnBnAndPosition);
            this.panelControl2.Controls.Add(this.labelControl3);
            this.panelControl2.Controls.Add(this.radioGroup1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(1, 1);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(1);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1108, 28);
            this.panelControl2.TabIndex = 3;
            // 
            // btnBnAndPosition
            // 
            this.btnBnAndPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBnAndPosition.Location = new System.Drawing.Point(953, 2);
            this.btnBnAndPosition.Name = "btnBnAndPosition";
            this.btnBnAndPosition.Size = new System.Drawing.Size(128, 24);
            this.btnBnAndPosition.TabIndex = 3;
            this.btnBnAndPosition.Text = "更新货号货位对应...";
            this.btnBnAndPosition.Click += new System.EventHandler(this.btnBnAndPosition_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(4, 7);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "排序方式：";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(66, 2);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "货号"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1D, "货位"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "商品名称")});
            this.radioGroup1.Size = new System.Drawing.Size(217, 26);
            this.radioGroup1.TabIndex = 1;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // FrmPickDocumentPP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1110, 724);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPickDocumentPP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "汇总表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPickDocumentPP_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEx1.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
