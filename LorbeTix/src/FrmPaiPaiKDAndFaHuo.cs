/*
 * Prints express bills one template at a time and, when asked, delivery bills afterwards, then
 * reports which orders were printed. The constructor lists each template with its order count and
 * sizes the progress bar to the total. The print button loads the app configs once and hands them
 * to both phases. Orders confirmed by the express print worker's callback collect in _printedList,
 * which then feeds the delivery bill phase. The hander event receives that list with a type code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 按模板分组打印快递单，打单发货时接着打印发货单；打印完成后通过 hander 更新订单的打印状态
    /// </summary>
    public partial class FrmPaiPaiKDAndFaHuo : BaseForm
    {
        /// <summary>
        /// Template name to its orders. Also the source of every order when express bills are
        /// skipped.
        /// </summary>
        private Dictionary<string, List<TradeInfo>> _mdDic;
        private bool _isKD;
        private bool _isFaHuo;
        private bool _isReGenerateOld;
        /// <summary>
        /// Filled by the express print callback, or replaced by the whole order list in the
        /// delivery-only case. Passed to hander at the end.
        /// </summary>
        private List<TradeInfo> _printedList = new List<TradeInfo>();

        /// <summary>
        /// 打印结束后回调：参数为已打印的订单和类型（0 快递单，1 发货单，2 两者）
        /// </summary>
        public event ClosePaiPaiWindowsFormEventHandler hander;

        /// <summary>
        /// </summary>
        /// <param name="mdDic">模板名称 - 该模板的订单</param>
        /// <param name="tradeList">列表中的全部订单</param>
        /// <param name="isKD">打印快递单</param>
        /// <param name="isFaHuo">接着打印发货单</param>
        /// <param name="isReGenerateOld">重新生成已有的打印编号</param>
        public FrmPaiPaiKDAndFaHuo(Dictionary<string, List<TradeInfo>> mdDic, List<TradeInfo> tradeList, bool isKD, bool isFaHuo, bool isReGenerateOld)
        {
            InitializeComponent();
            _mdDic = mdDic;
            _isKD = isKD;
            _isFaHuo = isFaHuo;
            _isReGenerateOld = isReGenerateOld;
            int count = 0;
            foreach (KeyValuePair<string, List<TradeInfo>> kv in mdDic)
            {
                lstTemplate.Items.Add(string.Format("{0}（{1} 个订单）", kv.Key, kv.Value.Count));
                count += kv.Value.Count;
            }
            // Designer sets Step to 1, and the print callback steps once per order. Templates with
            // 3 and 2 orders give a maximum of 5.
            proBar.Properties.Maximum = count;
            lblStatus.Text = string.Format("共 {0} 个订单，按[打印]开始{1}。", count, isFaHuo ? "打印快递单和发货单" : "打印快递单");
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Nothing in this form enables the button again, so one window prints once.
            btnPrint.Enabled = false;
            List<AppConfigInfo> configs = new AppConfig().GetModelList(null);
            if (_isKD)
            {
                PrintKDBills(configs);
            }
            int type = 0;
            if (_isFaHuo)
            {
                // Both flags give 2 and delivery bills alone give 1, matching the codes in the
                // hander comment.
                type = _isKD ? 2 : 1;
                // After express printing, only orders whose express bill was confirmed get
                // delivery bills. Otherwise every order from every template is used.
                List<TradeInfo> rows = _isKD ? _printedList : AllTrades();
                if (!PrintShipBills(rows, configs))
                {
                    type = 0;
                }
                if (!_isKD)
                {
                    _printedList = rows;
                }
            }
            lblStatus.Text = string.Format("打印完成，共打印 {0} 个订单。", _printedList.Count);
            // The callback is skipped when no order was printed.
            if (hander != null && _printedList.Count > 0)
            {
                hander(_printedList, type);
            }
            btnClose.Focus();
        }

        private List<TradeInfo> AllTrades()
        {
            List<TradeInfo> list = new List<TradeInfo>();
            foreach (List<TradeInfo> trades in _mdDic.Values)
            {
                list.AddRange(trades);
            }
            return list;
        }

        /// <summary>
        /// 每个模板一组打印快递单；合并的订单只打一张，打印成功后合并中的每个订单都记为已打印
        /// </summary>
        private void PrintKDBills(List<AppConfigInfo> configs)
        {
            // Page offsets come from config, with 0 passed to ParseInt as the fallback.
            int lrMargin = ConvertHelper.ParseInt(UIHelper.GetConfigByKey("KDS.LRMargin"), 0);
            int udMargin = ConvertHelper.ParseInt(UIHelper.GetConfigByKey("KDS.UDMargin"), 0);
            foreach (KeyValuePair<string, List<TradeInfo>> kv in _mdDic)
            {
                KDPrintTemplateFile file = KDPrintService.GetTemplateFileByName(kv.Key);
                // A missing template file skips only that template; its orders are neither printed
                // nor marked.
                if (file == null)
                {
                    UIHelper.ShowMessage("快递单模板【" + kv.Key + "】文件不存在，请检查！", "提示");
                    continue;
                }
                lblStatus.Text = string.Format("正在用模板【{0}】打印 {1} 个订单...", kv.Key, kv.Value.Count);
                lblStatus.Refresh();
                Dictionary<int, List<TradeInfo>> groups;
                // Returns the rows to print and, through groups, maps a row's TradeId to every
                // order it stands for. The callback uses this map to mark all of them.
                List<TradeInfo> rows = UIHelper.GetKDOrderRows(kv.Value, true, 0, configs, _isReGenerateOld, out groups);
                try
                {
                    PaiPaiKDPrintWorker worker = new PaiPaiKDPrintWorker(KDPrintTemplate.LoadFromFile(file.Filename), lrMargin, udMargin);
                    // Called for each printed row. Cancelled, null or unmapped rows are ignored.
                    // groups is declared inside the loop, so each template's callback sees its own
                    // map.
                    worker.noticePrintEndHandle = delegate(TradeInfo row, bool printCancel)
                    {
                        if (printCancel || row == null || !groups.ContainsKey(row.TradeId))
                            return;
                        foreach (TradeInfo trade in groups[row.TradeId])
                        {
                            trade.DlyBillStatus = (int)PrintMarks.HasPrint;
                            _printedList.Add(trade);
                            proBar.PerformStep();
                        }
                    };
                    worker.Print(rows);
                }
                catch (Exception ex)
                {
                    // An error ends only this template's run; orders already confirmed stay marked
                    // and the next template still prints.
                    UIHelper.ShowMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// 按店铺打印发货单，全部确认打印时返回 true
        /// </summary>
        private bool PrintShipBills(List<TradeInfo> rows, List<AppConfigInfo> configs)
        {
            // Orders are grouped under a key that is split on "|||" into the two values used for
            // the shop lookup and its settings. No groups count as not printed.
            Dictionary<string, List<TradeInfo>> dictinfo = UIHelper.AnalyzeFHTradeInfo(rows);
            if (dictinfo == null || dictinfo.Count == 0)
                return false;
            bool allPrinted = true;
            foreach (KeyValuePair<string, List<TradeInfo>> kv in dictinfo)
            {
                string[] data = kv.Key.Split(new string[] { "|||" }, StringSplitOptions.None);
                ShopInfo shopInfo = UserService.LoginUsers.Get(data[0], data[1]);
                // When no settings are stored, a new default settings object is used.
                DeliveryBillSettingInfo settingModel = new DeliveryBillSetting().GetModel(data[0], data[1]) ?? new DeliveryBillSettingInfo();
                BillReportViewForm frm = new BillReportViewForm(false, configs, shopInfo);
                frm.SetUIData(UIHelper.GetUIDeliveryData(kv.Value, shopInfo), !_isKD, settingModel.PrintStub == "Y");
                // Each shop gets its own modal dialog. Any result other than OK makes the method
                // return false, but the remaining shops are still shown.
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    allPrinted = false;
                }
            }
            return allPrinted;
        }
    }
}
