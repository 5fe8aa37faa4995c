/*
 * Assigns delivery templates to trades and runs the main window's trade-list actions: load and
 * close, print preview, editing and deleting trades, menu commands and the SMS account panel.
 * AutoMatchDlyTemplate fills TradeInfo.DlyForm in place. It first tries remark keywords on the
 * user templates, then area rules read as a DataTable, narrowing from district to city to
 * province. Layout values and the chosen order-source index are stored in SysConfig.FXConfigFile
 * through IniAccess. FrmMainPP_Load restores them, SaveUserLocation writes the layout on confirmed
 * exit, and barCmbThinkNo_EditValueChanged writes the index. The SMS balance is fetched on a
 * background thread and written back through Invoke, with delayed retries when the fetch fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LorbeTix.Helper;
using LorbeTix.Biz;
using Garroren.Utility;
using Garroren.Model;
using System.Threading;
using System.Diagnostics;
using LorbeTix.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using Garroren.BLL;
using log4net;
using DevExpress.XtraTab;
using SysConfig = Garroren.Utility.SysConfig;

namespace LorbeTix.PaiPai
{
    public partial class FrmMainPP : BaseForm, IDisposable
    {
        #region private methods
        /// <summary>
        /// 自动对单
        /// <para>匹配收货地址模板 + 匹配关键词</para>
        /// </summary>
        /// <param name="tradeList"></param>
        /// <returns></returns>
        List<TradeInfo> AutoMatchDlyTemplate(List<TradeInfo> tradeList)
        {
            // The rules table drives the area fallback below; the filters and row reads depend on
            // its columns ProvinceName, CityName, AreaName, Priority, NoSendAdd and SurfaceName.
            DataTable ruleDt = rulesBll.GetDataTable();
            bool bExclude = false;
            DataRow dr = null;
            int matchIndex = 0;

            // Templates are loaded once per call. Only those with a non-empty MatchKeyword take
            // part in keyword matching, and their list order decides which keyword wins.
            List<Garroren.Model.UserKDFormsInfo> allUserkdformList = bllUserKDForm.GetList();
            //有关键词的模板
            List<UserKDFormsInfo> matchkeywordList = allUserkdformList.FindAll(o => !string.IsNullOrEmpty(o.MatchKeyword));

            //自动对单
            if ((ruleDt != null && ruleDt.Rows.Count > 0) || matchkeywordList.Count>0)
            {
                Logger.Debug("-----------start--------");
                // This loop runs only when there is at least one rule or one keyword template;
                // otherwise the list comes back untouched. A trade whose DlyForm is already set is
                // skipped, so a second run does not overwrite an earlier assignment.
                foreach (TradeInfo trade in tradeList)
                {
                    //已指定模板的订单不处理
                    if (string.IsNullOrEmpty(trade.DlyForm))
                    {
                        #region 买家留言关键词

                        // hasSet records a keyword hit so the area rules are not consulted for
                        // that trade; a keyword template therefore takes precedence over every
                        // area rule.
                        bool hasSet = false;
                        //有关键词的模板,先遍历出来判断
                        if (matchkeywordList.Count > 0 && !string.IsNullOrEmpty(trade.SellerRemark))
                        {
                            foreach (var usermodel in matchkeywordList)
                            {
                                // This is an ordinal, case-sensitive substring test on
                                // SellerRemark, and the first listed template whose keyword occurs
                                // wins. For example, remark "urgent, send A" with templates keyed
                                // "send A" and then "urgent" picks "send A".
                                if (trade.SellerRemark.Contains(usermodel.MatchKeyword))
                                {
                                    trade.DlyForm = usermodel.FormName;
                                    hasSet = true;
                                    break;
                                }
                            }
                        }

                        //有匹配关键词成功
                        if (hasSet)
                            continue;

                        #endregion

                        #region 匹配模板

                        //无对单方案
                        if (ruleDt == null || ruleDt.Rows.Count == 0)
                        {
                            // When only keyword templates exist, a trade without a keyword hit
                            // stops here and keeps an empty DlyForm.
                            continue;
                        }

                        // Without a province no rule level can match, so the trade is skipped.
                        // City, district and address fall back to empty strings so the filters and
                        // Contains calls below never see null.
                        if (string.IsNullOrEmpty(trade.ReceiverState)) continue;
                        string province = UIHelper.ConvertPPStateToTaoBao(trade.ReceiverState);
                        string city = trade.ReceiverCity ?? "";
                        string area = trade.ReceiverDistrict ?? "";
                        string address = trade.ReceiverAddress ?? "";

                        // bExclude and matchIndex are declared outside the trade loop, so they are
                        // reset here for each trade.
                        bExclude = false;
                        // Rules are tried from most to least specific, and a more specific level
                        // wins even when a broader rule has a lower Priority. For province P, city
                        // C and district D the filters are (P,C,D), then (P,C,''), then (P,'',''),
                        // each sorted by Priority ascending. Only the first level that returns
                        // rows is used.
                        matchIndex = 0;
                        //匹配省、市、区。看是否匹配到的是省份+城市+地区的规则
                        DataRow[] rows = ruleDt.Select(string.Format("ProvinceName='{0}' AND CityName='{1}' AND AreaName='{2}'", EscapeFilterValue(province), EscapeFilterValue(city), EscapeFilterValue(area)), "Priority ASC");

                        //未匹配到省份+城市+地区的规则，看是否匹配到省份+城市的规则
                        if (rows.Length == 0)
                        {
                            // Only city-level rules, which store an empty AreaName, qualify here;
                            // a rule for another district of the same city is not a fallback.
                            rows = ruleDt.Select(string.Format("ProvinceName='{0}' AND CityName='{1}' AND AreaName = ''", EscapeFilterValue(province), EscapeFilterValue(city)), "Priority ASC");
                        }

                        //未匹配到省份+城市的规则，看是否匹配到省份的规则
                        if (rows.Length == 0)
                        {
                            // Province-wide rules are the ones stored with both CityName and
                            // AreaName empty.
                            rows = ruleDt.Select(string.Format("ProvinceName='{0}' AND CityName='' AND AreaName = ''", EscapeFilterValue(province)), "Priority ASC");
                        }

                        if (rows.Length > 0)
                        {
                            // Rows are tried in Priority order. The first row whose exclusion list
                            // does not hit the address supplies SurfaceName as DlyForm. If every
                            // row excludes the address, the trade keeps an empty DlyForm.
                            foreach (DataRow row in rows)
                            {
                                dr = row;
                                bExclude = false;
                                // NoSendAdd holds address fragments this rule must not serve;
                                // DBNull is treated as no exclusions.
                                string exlude = (row["NoSendAdd"] == DBNull.Value ? "" : row["NoSendAdd"].ToString());

                                if (!string.IsNullOrEmpty(exlude))//有收货地址模板
                                {
                                    // Both the full-width and the ASCII semicolon separate
                                    // entries, and empty pieces are dropped, so "a;;b" gives two
                                    // entries. A value made only of separators gives no entries,
                                    // and that row is passed over without assigning a template.
                                    string[] arrEx = exlude.Split(new string[] { "；", ";" }, StringSplitOptions.RemoveEmptyEntries);
                                    if (arrEx != null && arrEx.Length > 0)
                                    {
                                        //是否是排除的收货地址
                                        foreach (string str in arrEx)
                                        {
                                            // Both sides are trimmed before an ordinal substring
                                            // test; for example, the entry " East Road " excludes
                                            // the address "No. 5 East Road".
                                            if (address.Trim().Contains(str.Trim()))
                                            {
                                                bExclude = true;
                                                break;
                                            }
                                        }

                                        if (bExclude) //属于排除地址
                                        {
                                            // Leaving on the last row and continuing otherwise
                                            // both end with the trade unassigned by this row; only
                                            // a later row can still assign it.
                                            if (matchIndex == rows.Length - 1)//已经是最后一条了
                                            {
                                                break;
                                            }
                                            continue;
                                        }
                                        else //不是排除地址
                                        {
                                            // A DBNull SurfaceName assigns an empty string, which
                                            // the check at the top of the loop treats as
                                            // unassigned.
                                            trade.DlyForm = dr["SurfaceName"] == DBNull.Value ? "" : dr["SurfaceName"].ToString();
                                            break;
                                        }
                                    }
                                }
                                else //没有收货地址模板
                                {
                                    // A row with no exclusions is accepted immediately, so rows
                                    // after it are never considered.
                                    trade.DlyForm = dr["SurfaceName"] == DBNull.Value ? "" : dr["SurfaceName"].ToString();
                                    break;
                                }
                                matchIndex++;
                            }
                        }

                        #endregion
                    }
                }
                Logger.Debug("------------end---------");
            }

            // The same list instance comes back, with DlyForm filled in place.
            return tradeList;
        }

        /// <summary>
        /// 过滤条件中的值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // DataTable.Select filters quote strings with single quotes, so each quote is doubled;
            // for example, O'Hara becomes O''Hara. Null becomes an empty string, which matches
            // rules stored with empty names.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        #region events

        /// <summary>
        /// Startup runs in this order: blacklist, skins, data, tree, SMS panel, ribbon page, saved
        /// order source and layout, then the ad check, SMS code validation and report viewer setup.
        /// </summary>
        private void FrmMainPP_Load(object sender, EventArgs e)
        {
            //初始化黑名单
            InitBalckBuyerList();

            //设置皮肤 
            LoadSkin();
            LoadbtnSkin();
            //初始化数据
            InitData();

            //初始化TreeList
            InitTreeList(ActionType.None);
            //短信账户信息
            LoadSMSPassPortInfo();
            //设置默认，显示
            ribbonControl1.SelectedPage = rPageNormalTool;

            // This is the saved index of the order-source item, 0 when the key is missing. An
            // index at or past the item count selects nothing and leaves the combo as it is.
            int currIndex = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "think_dly_no_index", 0);

            //订单来源
            try
            {
                // Any exception while restoring the order source or the layout is swallowed, so
                // loading continues with whatever was already set.
                for (int i = 0; i < barEditorThinkNo.Items.Count; i++)
                {
                    if (i == currIndex)
                    {
                        // The list's own item object is assigned, which lets
                        // barCmbThinkNo_EditValueChanged find it again by reference.
                        this.barCmbThinkNo.EditValue = barEditorThinkNo.Items[i];
                        break;
                    }
                }
                //加载用户上次的位置
                this.GetUserLocation();
            }
            catch
            {

            }

            // The ad is shown only when TBApi.IsSubscribed is false.
            if (!TBApi.IsSubscribed)
            {
                ShowAD(true);
            }

            ValidateSMSActiveCode();

            //设置数据源
            GeneralHandler.SetupReportViewer();
        }

        /// <summary>
        /// Column layout is saved before the exit dialog, so it is stored even when the close is
        /// cancelled. When _exit_confirm is false, as after miLogout_ItemClick, no dialog is shown
        /// and neither trade cleanup nor layout saving runs.
        /// </summary>
        private void FrmMainPP_FormClosing(object sender, FormClosingEventArgs e)
        {
            //保存列样式状态
            this.ucPaiPaiDataList1.SaveColumnsConfig();
            if (_exit_confirm)
            {
                FrmExitApp exit = new FrmExitApp();
                exit.ShowDialog();
                // Choosing Cancel in the exit dialog cancels the close, so the main form stays
                // open.
                if (exit.ExitType == ExitType.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (exit.ExitType == ExitType.Exit)//直接退出
                {
                    // Exit calls CleanWorkingTrades with true and SaveAndExit with false; both
                    // then persist the layout and hide the tray icon. Any other ExitType value
                    // closes without these steps.
                    tradeBll.CleanWorkingTrades(true);
                    this.SaveUserLocation();
                    NotifyMenu.Visible = false;
                }
                else if (exit.ExitType == ExitType.SaveAndExit)//保存填单并退出
                {
                    tradeBll.CleanWorkingTrades(false);
                    this.SaveUserLocation();
                    NotifyMenu.Visible = false;
                }
            }
        }

        /// <summary>
        /// 保存客户上次的位置
        /// </summary>
        private void SaveUserLocation()
        {
            //设置dockPanel1的宽度
            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Width", dockPanel1.FloatSize.Width);
            // Every key written here is read back by GetUserLocation under the same section and
            // name, so renaming one side alone loses the stored value.
            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Height", dockPanel1.FloatSize.Height);

            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "DockPanl.Size.Width", dockPanel1.Size.Width);
            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "DockPanl.Size.Height", dockPanel1.Size.Height);

            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "DockPanl.Location.Y", dockPanel1.Location.Y);

            // The embedded data list's detail height and split position are stored through its own
            // properties.
            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "PaiPaiDataList.OrderDetail.Height", this.ucPaiPaiDataList1.GcOrderDetailHeight);

            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "PaiPaiDataList.SplitPosition", this.ucPaiPaiDataList1.SplitPosition);
        }

        /// <summary>
        /// Reads the layout written by SaveUserLocation, with every key defaulting to 0. A zero
        /// dock width becomes 233, a zero float width 200 and a zero top 146, so a stored 0 cannot
        /// be told apart from a missing key. The data list's detail height and split position are
        /// passed on even when they are 0.
        /// </summary>
        private void GetUserLocation()
        {
            int dockpanelwidth = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Width", 0);
            int dockpanelheight = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "DockPanl.FloatSize.Height", 0);

            int dockpanel1width = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "DockPanl.Size.Width", 0);
            int dockpanel1height = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "DockPanl.Size.Height", 0);

            int dockpaneltoy = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "DockPanl.Location.Y", 0);
            int gcOdetailheight = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "PaiPaiDataList.OrderDetail.Height", 0);

            int splitposition = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "PaiPaiDataList.SplitPosition", 0);

            //设置默认值
            if (dockpanel1width == 0)
                dockpanel1width = 233;
            if (dockpanelwidth == 0)
                dockpanelwidth = 200;

            if (dockpaneltoy == 0)
                dockpaneltoy = 146;

            // The float height is fixed at 200 and the docked height is kept as it is; only the
            // widths and the vertical position come from the file.
            this.dockPanel1.FloatSize = new Size(dockpanelwidth, 200);
            this.dockPanel1.Size = new Size(dockpanel1width, dockPanel1.Size.Height);
            this.dockPanel1.Location = new Point(this.dockPanel1.Location.X, dockpaneltoy);

            this.ucPaiPaiDataList1.GcOrderDetailHeight = gcOdetailheight;
            this.ucPaiPaiDataList1.SplitPosition = splitposition;
        }

        /// <summary>
        /// Runs the statistics timer handler once more with a null event argument, then clears
        /// _instance.
        /// </summary>
        private void FrmMainPP_FormClosed(object sender, FormClosedEventArgs e)
        {
            _timerStat_Elapsed(_timerStat, null);
            _instance = null;
        }

        /// <summary>
        /// 订单预览和打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ddbPreviewFH_Click(object sender, EventArgs e)
        {
            // Nothing is previewed unless PrinterHasLocked returns true.
            if (!this.PrinterHasLocked()) return;

            List<TradeInfo> trades = this.ucPaiPaiDataList1.GetSelectedTrades();
            //按【买家+店铺】 维度再细分
            Dictionary<string, List<TradeInfo>> dicNick = UIHelper.AnalyzeFHTradeInfo(trades);

            // Group keys from UIHelper.AnalyzeFHTradeInfo must contain "|||". data[0] and data[1]
            // are used to look up both the shop login and the delivery bill setting.
            string key = string.Empty;
            string[] data;
            ShopInfo shopInfo;
            List<TradeInfo> tmp = null;

            if (dicNick != null && dicNick.Count > 0)
            {
                //加载打印机配置信息
                appconfigList = appConfigBll.GetModelList(null);

                // Printer configuration is reloaded into appconfigList on each click and shared by
                // every preview window this loop opens.
                foreach (var templist in dicNick)
                {
                    // Each group is built on the UI thread through Invoke. Because Invoke waits
                    // for the delegate to finish, the outer variables key, data and tmp are not
                    // reused by the next group while one is in use. Each group opens its own
                    // non-modal BillReportViewForm.
                    this.Invoke(new ThreadStart(delegate
                    {
                        key = templist.Key;
                        data = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                        //商品信息
                        tmp = templist.Value;

                        //设置打印
                        shopInfo = UserService.LoginUsers.Get(data[0], data[1]);

                        BillReportViewForm rptBillForm = new BillReportViewForm(true, appconfigList, shopInfo);
                        DeliveryDataSet dataSet = UIHelper.GetUIDeliveryData(tmp, shopInfo);

                        //发货单设置
                        var model = new Garroren.BLL.DeliveryBillSetting().GetModel(data[0], data[1]);
                        // A shop with no saved delivery bill setting gets a fresh default
                        // DeliveryBillSettingInfo; the stub prints only when PrintStub equals "Y".
                        if (model == null)
                        {
                            model = new Garroren.Model.DeliveryBillSettingInfo();
                        }

                        rptBillForm.SetUIData(dataSet, false, model.PrintStub == "Y");
                        rptBillForm.Show();
                    }));
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }

        /// <summary>
        /// 订单来源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barCmbThinkNo_EditValueChanged(object sender, EventArgs e)
        {
            // The new value goes to the data list as text, and its position is saved as
            // think_dly_no_index for FrmMainPP_Load to restore.
            object value = this.barCmbThinkNo.EditValue;

            ucPaiPaiDataList1.ThinkNo = value.ToString();

            for (int i = 0; i < barEditorThinkNo.Items.Count; i++)
            {
                object itemvalue = barEditorThinkNo.Items[i];
                // This comparison uses object ==, that is, reference equality, so only the very
                // item instance from the list is found. An equal but distinct object writes no
                // index.
                if (itemvalue == value)
                {
                    IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "think_dly_no_index", i);

                    break;
                }
            }
        }

        /// <summary>
        /// 【自定义模板设置】打印导入模板保存后设置订单来源
        /// </summary>
        /// <param name="dlyWay"></param>
        private void UpdateThinkNo(string dlyWay)
        {
            // dlyWay is assigned only when some item equals it by Equals; an unknown value leaves
            // the selection unchanged.
            for (int i = 0; i < barEditorThinkNo.Items.Count; i++)
            {
                object itemvalue = barEditorThinkNo.Items[i];
                if (itemvalue.Equals(dlyWay))
                {
                    this.barCmbThinkNo.EditValue = dlyWay;
                    break;
                }
            }
        }

        private void btnQQ_Click(object sender, EventArgs e)
        {
            // Starts the browser with a hidden window; a launch failure is shown in a message box
            // instead of propagating.
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "iexplore.exe";
            startInfo.Arguments = string.Format("tencent://message/?uin={0}&fromuserid=no&touserid=no&unionid=YOUR_UNION_ID&WebSiteName=拍拍网&Service=19&sigT=YOUR_SIG_T&sigU=YOUR_SIG_U", "100000000");
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void miDownLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.btnDownOrder_Click(null, null);
        }

        private void miLogout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clearing _exit_confirm makes FrmMainPP_FormClosing skip the exit dialog, and the
            // executable is then started again as a new process.
            _exit_confirm = false;
            this.Close();
            Process.Start(Application.ExecutablePath);
        }

        private void miExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        #region 订单编辑 删除

        /// <summary>
        /// 订单编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Edits the highlighted trades together with the current order list; both views are
            // refreshed only when the editor returns OK.
            List<TradeInfo> trades = this.ucPaiPaiDataList1.GetHighLightTrades();
            List<OrderInfo> orders = this.ucPaiPaiDataList1.GetOrderList();

            if (trades != null && trades.Count > 0)
            {
                FrmOrderEdit frmEdit = new FrmOrderEdit(trades, orders);
                if (frmEdit.ShowDialog() == DialogResult.OK)
                {
                    this.ucPaiPaiDataList1.RefreshTradeView();
                    this.ucPaiPaiDataList1.RefreshOrderView();//商品明细
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要打印的订单！");
            }
        }

        public List<OrderInfo> GetOrderList()
        {
            return this.ucPaiPaiDataList1.GetOrderList();
        }

        private void miDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletes the highlighted trades from storage by TradeId. Only when tradeBll.Delete
            // reports success are they also removed from the in-memory TradeList. The trade view
            // is refreshed even when the user cancels or the delete fails; the detail grid refresh
            // and success message follow only on success.
            List<TradeInfo> trades = this.ucPaiPaiDataList1.GetHighLightTrades();
            bool delSucc = false;

            if (trades != null && trades.Count > 0)
            {
                if (UIHelper.ShowMessage(string.Format("是否删除当前所选择的{0}个订单（同时删除订单明细）？", trades.Count), "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    int[] tids = new int[trades.Count];

                    for (int i = 0; i < trades.Count; i++)
                    {
                        tids[i] = trades[i].TradeId;
                    }

                    if (tradeBll.Delete(tids))
                    {
                        foreach (TradeInfo trade in trades)
                        {
                            ucPaiPaiDataList1.TradeList.Remove(trade);
                        }
                        delSucc = true;
                    }
                }

                this.ucPaiPaiDataList1.RefreshTradeView();

                if (delSucc)
                {
                    this.ucPaiPaiDataList1.RefreshDetailGridView();
                    UIHelper.ShowMessage("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要删除的订单！");
            }
        }

        private void miDeleteChecked_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same flow as miDelete_ItemClick, but over GetSelectedTrades instead of
            // GetHighLightTrades.
            List<TradeInfo> trades = this.ucPaiPaiDataList1.GetSelectedTrades();
            bool delSucc = false;

            if (trades != null && trades.Count > 0)
            {
                if (UIHelper.ShowMessage(string.Format("是否删除当前所选择的{0}个订单（同时删除订单明细）？", trades.Count), "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    int[] tids = new int[trades.Count];

                    for (int i = 0; i < trades.Count; i++)
                    {
                        tids[i] = trades[i].TradeId;
                    }

                    if (tradeBll.Delete(tids))
                    {
                        foreach (TradeInfo trade in trades)
                        {
                            ucPaiPaiDataList1.TradeList.Remove(trade);
                        }
                        delSucc = true;
                    }
                }

                this.ucPaiPaiDataList1.RefreshTradeView();

                if (delSucc)
                {
                    this.ucPaiPaiDataList1.RefreshDetailGridView();
                    UIHelper.ShowMessage("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                UIHelper.ShowMessage("请先选择要删除的订单！");
            }
        }
        #endregion

        private void miAllSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.SelectedAllData();
        }

        private void miCancelSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.UnSelectedAllData();
        }

        private void miSelRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.SelectedRowData();
        }

        private void miUnSelRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.UnSelectedRowData();
        }

        private void miRoverSelRows_ItemClick(object sender, ItemClickEventArgs e)
        {
            ucPaiPaiDataList1.ReoverSelectedRowData();
        }

        private void mibtnLockPrinter_ItemClick(object sender, ItemClickEventArgs e)
        {
            LockPrinterForm frm = new LockPrinterForm();

            // LockPrinterForm must hold a top-level control named tabCtlLogin, because
            // Controls[name] gives null otherwise and the next line would throw. The first tab is
            // selected before the form is shown.
            XtraTabControl tabCtlLogin = (XtraTabControl)frm.Controls["tabCtlLogin"];
            tabCtlLogin.SelectedTabPageIndex = 0;
            frm.StartPosition = FormStartPosition.CenterScreen;

            frm.ShowDialog();
        }

        private void mibtnPrintPageSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The help file is resolved under SysConfig.DocPath; a missing file or viewer shows as
            // a message rather than an unhandled exception.
            startInfo.FileName = Path.Combine(SysConfig.DocPath, "打印机如何装纸并连续走纸.chm");
            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void mibtnKDSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no logged-in shop, the shop list opens instead of the setting form. RefreshMD
            // runs only when the setting dialog returns OK.
            if (UserService.LoginUsers == null || UserService.LoginUsers.Count == 0)
            {
                UIHelper.ShowMessage("请先添加店铺信息。", "提示");

                FrmShopList.Instance.Show();
            }
            else
            {
                //快递单设置
                KDBillSettingForm com = new KDBillSettingForm();
                com.StartPosition = FormStartPosition.CenterScreen;

                if (com.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ucPaiPaiDataList1.RefreshMD();
                }
            }
        }

        private void miDeliveryBillSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same shop check as mibtnKDSetting_ItemClick, but this setting form opens
            // non-modally.
            if (UserService.LoginUsers == null || UserService.LoginUsers.Count == 0)
            {
                UIHelper.ShowMessage("请先添加店铺信息。", "提示");

                FrmShopList.Instance.Show();
            }
            else
            {
                //发货单设置
                DeliveryBillSettingForm dbForm = new DeliveryBillSettingForm();
                dbForm.StartPosition = FormStartPosition.CenterScreen;

                dbForm.Show();
            }
        }

        private void miShopSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows and focuses the shared FrmShopList.Instance.
            FrmShopList.Instance.Show();
            FrmShopList.Instance.Focus();
        }

        private void miKDTemplateSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            LorbeTix.Designer.FrmDesigner md = new LorbeTix.Designer.FrmDesigner();
            md.StartPosition = FormStartPosition.CenterScreen;
            md.Show();
        }

        private void miAreaSetting_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        //物流公司配置
        private void miDlyCorpSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmDlyCorp dlycorp = new FrmDlyCorp();
            dlycorp.StartPosition = FormStartPosition.CenterParent;
            dlycorp.ShowDialog();
        }

        private void miDlyCorpFroms_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmLockMDTemplate frm = new FrmLockMDTemplate(true);
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
        }

        private void miRules_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmShowRules frmSR = new FrmShowRules();
            frmSR.StartPosition = FormStartPosition.CenterScreen;
            frmSR.Show();
        }

        private void miKDSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.hao123.com/haoserver/kuaidi.htm");
        }

        private void miCalculator_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The calculator path is built under the Windows directory and opened only if the file
            // exists; a missing file does nothing.
            string calcpath = Path.Combine(PlatformHelper.GetWindowDir(), @"system32\calc.exe");
            if (File.Exists(calcpath))
            {
                PlatformHelper.OpenFile(calcpath);
            }
        }

        private void miZipSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.ip138.com/post/");
        }

        private void miTelAreaSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.ip138.com/post/");
        }

        private void mbiOnlineUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            LorbeTix.Com.UpdateService.RunUpdater();
        }

        private void miFeedback_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://bangpai.taobao.com/group/666007.htm");
        }

        private void miSuggestionBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            SuggestForm suggestedit = new SuggestForm();
            suggestedit.ShowDialog();
        }

        private void miShortcutHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            WebHelper.OpenUrl("http://www.helpdesk.example/question/");
        }

        private void miAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            AboutForm af = new AboutForm();
            af.ShowDialog();
        }

        /// <summary>
        /// Walks the tree depth-first and resets a bold node to regular in tvShopList's font.
        /// Within one collection, scanning stops at the first bold node, and only nodes before it
        /// have their children searched. Children of nodes listed after the bold one are not
        /// visited.
        /// </summary>
        private void NoSelectNode(TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                if (tn.NodeFont != null &&
                    tn.NodeFont.Style == FontStyle.Bold)
                {
                    tn.NodeFont = new Font(tvShopList.Font, FontStyle.Regular);
                    break;
                }
                NoSelectNode(tn.Nodes);
            }
        }


        /// <summary>
        /// These hover handlers cast sender with "as", so they expect it to be a LabelControl.
        /// </summary>
        private void lcAddNew_MouseEnter(object sender, EventArgs e)
        {
            (sender as LabelControl).Cursor = Cursors.Hand;
            (sender as LabelControl).ForeColor = Color.Red;
        }

        private void lcAddNew_MouseLeave(object sender, EventArgs e)
        {
            (sender as LabelControl).Cursor = Cursors.Default;
            (sender as LabelControl).ForeColor = Color.Black;
        }

        private void labelControl1_Click(object sender, EventArgs e)
        {
            // Forwards to the shop-list handler, which ignores its arguments.
            this.miShopSetting_ItemClick(sender, null);
        }

        private void lcAddNew_Click(object sender, EventArgs e)
        {
            FrmShopIntroduce frm = new FrmShopIntroduce();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
        }

        private void miAddTaoBaoShop_ItemClick(object sender, ItemClickEventArgs e)
        {
            // DoEvents lets pending UI messages run before the login call, and
            // FrmShopList.Instance.BindData reloads the shop list afterwards.
            Application.DoEvents();
            LorbeTix.Biz.TBShopReptile.LoginTaoBao();
            //添加完店铺后刷新treelist
            FrmShopList.Instance.BindData();
        }

        private void miAddPaiPaiShop_ItemClick(object sender, ItemClickEventArgs e)
        {
            LorbeTix.Biz.PPApi.LoginPaiPai(null);
        }

        #endregion

        #region 短信账户          
        /// <summary>
        /// 加载短信账户信息
        /// </summary>
        public void LoadSMSPassPortInfo()
        {
            // With no stored passport, the order prompt and button show and the registration and
            // recharge UI stay hidden. Otherwise the credentials go into SMSHelper before
            // ChangeSMSUI, because GetSMSNum, started from ChangeSMSUI, does nothing while either
            // is empty.
            SMSPassportInfo model = smspassportBll.GetSMSPassport();

            if (model == null)
            {
                this.lblOrderNotice.Visible = this.btnOrderService.Visible = true;
                this.picRegisterMsg.Visible = false;
                this.lnkRecharge.Visible = false;
                return;
            }
            else
            {
                //具备登录条件
                SMSHelper.PassportID = model.PassportId;
                SMSHelper.PassportPWD = model.Password;

                ChangeSMSUI(model);
            }
        }

        /// <summary>
        /// Called from GetSMSNum's background thread. On failure it blocks that thread for 3 × 60 ×
        /// 1000 = 180000 ms, that is, three minutes. While GetSMSNumTimes is at most 5 it then
        /// starts a new GetSMSNum and returns without changing the label. Once the counter passes
        /// 5, the failure text is shown, still after the three-minute wait.
        /// </summary>
        private void SetSMSNumText(string txt, bool isSucc)
        {
            if (!isSucc)
            {
                Thread.Sleep(3 * 60 * 1000);
                if (GetSMSNumTimes <= 5)
                {
                    GetSMSNum();
                    GetSMSNumTimes += 1;
                    return;
                }
            }

            // The label is written through Invoke because this runs off the UI thread.
            ThreadStart ts = new ThreadStart(delegate
            {
                lblSMSNum.Text = txt;
            });
            this.Invoke(ts);
        }

        /// <summary>
        /// 获取企业短信
        /// </summary>
        public void GetSMSNum()
        {
            // Runs on a new background thread so the network query does not block the form, and
            // IsBackground keeps that thread from holding the process open at exit. Nothing
            // happens when PassportID or PassportPWD is empty.
            ThreadStart ts = new ThreadStart(delegate
            {
                if (!string.IsNullOrEmpty(SMSHelper.PassportID) && !string.IsNullOrEmpty(SMSHelper.PassportPWD))
                {
                    string returnStr = string.Empty;
                    string text = "";

                    SMSPassportInfo model = SMSHelper.GetEnterpriseSMSInfo(SMSHelper.PassportID, SMSHelper.PassportPWD, out returnStr);

                    // A null result and an inactive account both go through the retry path in
                    // SetSMSNumText.
                    if (model == null)
                    {
                        SetSMSNumText("获取短信失败，请联系技术支持！", false);
                        return;
                    }
                    else if (!model.IsActive)
                    {
                        SetSMSNumText("短信账号未激活！", false);
                        return;
                    }

                    // A non-empty returnStr ends the query without touching the label, so the
                    // label keeps its previous text.
                    if (!string.IsNullOrEmpty(returnStr)) return;

                    if (model != null)
                    {
                        // Shows the monthly and the total remaining message counts.
                        text = string.Format("短信余额：本月{0}条，共{1}条", model.MonthResidual, model.AllResidual);
                        SetSMSNumText(text, true);
                    }
                }
            });


            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 短信充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelRecharge_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //打开充值页面
            FrmSMSRecharge frm = new FrmSMSRecharge();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        /// <summary>
        /// 免费开通短信服务 or 订购企业橙短
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrderService_Click(object sender, EventArgs e)
        {
            SMSRegistPassport();
        }

        /// <summary>
        /// 短信商户
        /// </summary>
        internal void SMSRegistPassport()
        {
            // Yes opens the modal registration form and No opens the modal account retrieval form.
            if (UIHelper.ShowMessage("现在免费开通短信服务，立即送20条短信！\r\n\r\n未开通用户请选择“是”免费开通，已开通用户请选择“否”继续。", "是否未开通短信服务", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FrmSMSRegist regist = new FrmSMSRegist(null);
                regist.ShowDialog();
            }
            else
            {
                FrmSMSRetrieve frm = new FrmSMSRetrieve();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 激活短信账户成功后刷新短信界面状态
        /// </summary>
        /// <param name="model">短信账户信息</param>
        private void ChangeSMSUI(SMSPassportInfo model)
        {
            // Switches the panel to the registered state and shows the email. A waiting text is
            // placed in the balance label until GetSMSNum replaces it asynchronously.
            this.picRegisterMsg.Visible = true;
            this.lblOrderNotice.Visible = this.btnOrderService.Visible = false;
            this.labelMobile.Visible = true;
            this.lblSMSNum.Visible = true;
            this.lnkRecharge.Visible = true;

            this.labelMobile.Text = string.Format("关联邮件：{0}", model.Email);
            this.labelMobile.ToolTip = model.Email;
            this.lblSMSNum.Text = "正在获取短信数量，请稍等...";
            GetSMSNum();
        }

        #endregion
    }
}
