/*
 * Lets a user pick a Taobao or Paipai shop, download its on-sale and in-stock items into the local
 * goods table, and edit or batch-filter each item's short name. Downloads and batch saves run on
 * worker threads. The download methods share the _pageNo counter and the _items/_ppitems buffers,
 * and each control update from those threads goes through an Invoke-based setter whose object
 * parameter fits ParameterizedThreadStart. After a download, goods are upserted in batches under a
 * SQLite write lock and transaction, and the grid is then reloaded through
 * dpShoplist_SelectedIndexChanged. The _isDownloading and _isSavingShortName flags block closing
 * while work runs, and short names can also be exported to or restored from a nine-column CSV
 * file.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using Garroren.Utility;
using DbAccess = Garroren.Utility.DbAccess;

namespace LorbeTix.PaiPai
{
    public partial class FrmGoodsShortName : BaseForm
    {
        private readonly static log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Lets the download worker marshal HideStatusText onto the UI thread with its bool
        /// argument through Invoke.
        /// </summary>
        private delegate void HideStatuseDelete(bool visible);
        /// <summary>
        /// The current shop is preselected only when it is not a customize shop, because InitShop
        /// lists only non-customize Taobao and Paipai shops. The sync checkbox is restored from the
        /// INI key that FrmProductScring_FormClosing writes, and it defaults to checked (1) when
        /// the key is absent.
        /// </summary>
        public FrmGoodsShortName()
        {
            InitializeComponent();
            if (UserService.CurrentShop != null &&
                !UserService.CurrentShop.IsCustomize)
            {
                loginInfo = UserService.CurrentShop;
            }
            InitShop();
            this.chkSynchUpdateOrder.Checked = IniAccess.GetInt(SysConfig.FXConfigFile, "default", "SynchUpdateOrder_ShortName", 1) == 1;
        }
        LoginInfo loginInfo { get; set; }//登录信息；
        /// <summary>
        /// Items per Taobao API page. With _maxPageNo this gives 80 × 90 = 7200 items when
        /// subscribed or 80 × 45 = 3600 otherwise, the figures that Remind shows.
        /// </summary>
        int _pageSize = 80; //每页下载数量
        /// <summary>
        /// Current page, shared by all three download methods. Each of them sets it back to 1 on
        /// every exit path, so the next download call begins at page 1.
        /// </summary>
        int _pageNo = 1;  //下载页数
        /// <summary>
        /// Page ceiling for the Taobao downloads, read once when the form is constructed.
        /// </summary>
        int _maxPageNo = TBApi.IsSubscribed ? 90 : 45;
        /// <summary>
        /// Fills the shop list with Taobao or Paipai shops that are not customize shops. It selects
        /// loginInfo if set, or else the first entry, then shows that shop's saved filter words and
        /// last download time.
        /// </summary>
        private void InitShop()
        {
            dpShoplist.Properties.Items.Clear();
            //绑定店铺
            var shops = UserService.LoginUsers.FindAll(o => (o.IsTaoBao || o.IsPaiPai) && !o.IsCustomize);
            for (int i = 0; i < shops.Count; i++)
            {
                dpShoplist.Properties.Items.Add(shops[i]);
            }
            //默认选中第一个
            if (loginInfo != null)
            {
                dpShoplist.SelectedItem = loginInfo;
            }
            else
            {
                dpShoplist.SelectedIndex = 0;
            }
            // When no shop could be selected, the filter words and update time are left as they
            // are.
            object selectItem = dpShoplist.SelectedItem;
            if (selectItem != null)
            {
                loginInfo = (LoginInfo)selectItem;
                menoFiltertext.Text = loginInfo.FilterWords;
                // LastDownloadGoods may not convert to a DateTime, and in that case the current
                // time is shown instead.
                object updatetime = loginInfo.LastDownloadGoods;
                try
                {
                    updatetime = Convert.ToDateTime(updatetime);
                }
                catch
                {
                    updatetime = DateTime.Now;
                }
                SetUpdateTimeText(updatetime);

            }
        }

        /// <summary>
        /// 下载数据开关
        /// </summary>
        bool _isDownloading;
        /// <summary>
        /// Starts a download for the shop chosen in the list. DownLoadProudct returns as soon as
        /// its worker thread starts, so the finally block runs while the download continues.
        /// _isDownloading is derived from dpShoplist.Enabled: StartOrEndDownload(true) has already
        /// disabled the list if a worker started, and it stays enabled if DownLoadProudct returned
        /// early. The flag is therefore cleared only when nothing was started.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                SetBtnEnable(false);
                _isDownloading = true;
                object selectItem = dpShoplist.SelectedItem;
                if (selectItem != null)
                {
                    // Filter words are reloaded from the shop before downloading, because the save
                    // step applies menoFiltertext to every stored short name.
                    loginInfo = (LoginInfo)selectItem;
                    menoFiltertext.Text = loginInfo.FilterWords;
                    DownLoadProudct(loginInfo);
                }
                labinfor.Visible = false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                SetBtnEnable(true);
                _isDownloading = !dpShoplist.Enabled;
            }

        }

        /// <summary>
        /// 下载拍拍或淘宝商品
        /// </summary>
        /// <param name="loginfo"></param>
        private void DownLoadProudct(LoginInfo loginfo)
        {
            // Skips a shop whose Status holds the in-progress text, so a shop is not downloaded
            // twice at once.
            if (loginfo.Status == "下载中")
            {
                UIHelper.ShowMessage("该店铺正在下载订单。");
                return;
            }
            // A Taobao shop that is not online is logged in first. The download is abandoned if
            // login fails or if the returned nick differs from the shop's ShopIdent, so another
            // account's items are never stored under this shop.
            if (loginfo.IsTaoBao)
            {
                string nick;
                if (!loginfo.IsOnline)
                {
                    if (!TBShopReptile.LoginTaoBao(ref loginfo, out nick))
                    {
                        return;
                    }
                    if (loginfo.ShopIdent != nick)
                    {
                        return;
                    }
                }
                //启动进度显示
                ThreadStart threadStart = new ThreadStart(() =>
                {
                    this.StartOrEndDownload(true);
                    using (WaitDialogForm fmWait = new WaitDialogForm("正在下载宝贝...", "请稍候"))
                    {
                        _items.Clear();
                        this.Invoke(new HideStatuseDelete(HideStatusText), true);
                        DownlodToabaoOnsale();
                        DownloadTobaoInventory();
                        SetStatusText(string.Format("下载淘宝在线出售/库存中的商品共{0}件", _items.Count));
                        AddTabaoItemlist();
                        UpdateLastupdatTime();
                        SetUpdateTimeText(DateTime.Now);
                        SaveFilterWords();
                        this.dpShoplist_SelectedIndexChanged(null, null);
                        fmWait.Close();
                    }
                    this.StartOrEndDownload(false);
                });

                Thread threadListOnsale = new Thread(threadStart) { IsBackground = true };
                // Disabling the controls here, before the thread starts, makes the caller's
                // finally block read dpShoplist.Enabled as false and keep _isDownloading set.
                this.StartOrEndDownload(true);
                threadListOnsale.Start();
            }
            else
            {
                if (loginfo.IsPaiPai)
                {
                    // An offline Paipai shop is logged in through PPApi, and nothing is downloaded
                    // if that fails. The worker below mirrors the Taobao one but fills _ppitems
                    // with shelf items (state 1) and then stock items (state 2).
                    if (!loginfo.IsOnline)
                    {
                        if (!PPApi.LoginPaiPai(loginfo)) { return; }
                    }
                    ThreadStart threadStart = new ThreadStart(() =>
                    {
                        this.StartOrEndDownload(true);
                        using (WaitDialogForm fmWait = new WaitDialogForm("正在下载宝贝...", "请稍候"))
                        {
                            _ppitems.Clear();
                            this.Invoke(new HideStatuseDelete(HideStatusText), true);
                            DownloadPaipaiSellerpdlist(1);//获取在架
                            DownloadPaipaiSellerpdlist(2);//获取库存
                            SetStatusText(string.Format("下载拍拍在线出售/库存中的商品共{0}件", _ppitems.Count));
                            AddPipaiItemlist();
                            UpdateLastupdatTime();
                            SaveFilterWords();
                            SetUpdateTimeText(DateTime.Now);
                            this.dpShoplist_SelectedIndexChanged(null, null);
                            fmWait.Close();
                        }
                        this.StartOrEndDownload(false);
                    });
                    Thread threaddownlist = new Thread(threadStart) { IsBackground = true };
                    this.StartOrEndDownload(true);
                    threaddownlist.Start();
                }
            }
        }

        /// <summary>
        /// 开始结束下载按钮禁用；
        /// </summary>
        /// <param name="objIsStart"></param>
        private void StartOrEndDownload(object objIsStart)
        {
            // Re-posts itself to the UI thread when called from a worker, so objIsStart must be a
            // boxed bool. While isStart is true, both the shop list and the download button are
            // disabled, and _isDownloading mirrors it for the close check.
            if (this.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(StartOrEndDownload), objIsStart);
                return;
            }
            bool isStart = (bool)objIsStart;
            _isDownloading = isStart;
            try
            {
                dpShoplist.Enabled = !isStart;
                btnDownload.Enabled = !isStart;
            }
            catch
            { }
        }

        #region 淘宝下载
        /// <summary>
        /// 下载上架宝贝
        /// </summary>
        private void DownlodToabaoOnsale()
        {
            //获取下载至内存
            var req = new Top.Api.Request.ItemsOnsaleGetRequest();
            // Fetches one page of on-sale items with the selected shop's session key and appends
            // it to _items. It then calls itself for the next page until the total is reached or
            // the page ceiling is passed.
            req.PageNo = _pageNo;
            req.PageSize = _pageSize;
            req.Fields = "approve_status,num_iid,title,nick,type,cid,pic_url,num,props,valid_thru,list_time,price,has_discount,has_invoice,has_warranty,has_showcase,modified,delist_time,postage_id,seller_cids,outer_id";
            req.OrderBy = "list_time:desc";
            var resp = TBApi.TopXmlClient.Execute(req, loginInfo.SessionKey);
            if (resp.IsError) //下载慢时可能出错
            {
                SetStatusText(string.Format("下载产品出错：{0}...", resp.ErrMsg));
                Logger.Error(string.Format("API ItemsOnsaleGetRequest ErrCode:{0},ErrMsg:{1}", resp.ErrCode, resp.ErrMsg));
            }
            else
            {
                lock (_items)
                {
                    _items.AddRange(resp.Items);
                }
                SetStatusText(string.Format("下载淘宝上架中的宝贝第{0}页.", _pageNo));
            }
           
            // Once the page just fetched is above _maxPageNo, paging stops. The counter is reset
            // for the next caller, and the plan-limit reminder is shown at most once per form.
            if (_pageNo > _maxPageNo)
            {
                _pageNo = 1;
                Remind();
                return ;
            }

            // Worked example: with TotalResults 200 and 80 per page, it fetches page 1 (80 < 200),
            // page 2 (160 < 200) and page 3, where 240 ≥ 200 ends paging and _pageNo goes back to
            // 1. Each further page is a nested call, so call depth grows with the page count.
            if (_pageNo * req.PageSize.GetValueOrDefault() < resp.TotalResults && req.PageSize.HasValue)
            {
                _pageNo = _pageNo + 1;
                DownlodToabaoOnsale();
            }
            else
            {
                _pageNo = 1;
            }
        }

        /// <summary>
        /// 下载淘宝库存
        /// </summary>
        private void DownloadTobaoInventory()
        {
            //获取下载至内存
            var req = new Top.Api.Request.ItemsInventoryGetRequest();
            // Same paging scheme as DownlodToabaoOnsale, but for items in the warehouse. The
            // results go into the same _items buffer, so both lists are stored together.
            req.PageNo = _pageNo;
            req.PageSize = _pageSize;
            req.Fields = "approve_status,num_iid,title,nick,type,cid,pic_url,num,props,valid_thru, list_time,price,has_discount,has_invoice,has_warranty,has_showcase, modified,delist_time,postage_id,seller_cids,outer_id";
            req.OrderBy = "list_time:desc";
            var resp = TBApi.TopXmlClient.Execute(req, loginInfo.SessionKey);

            if (resp.IsError) //下载慢时可能出错
            {
                SetStatusText(string.Format("下载淘宝库存中的商品出错：{0}...", resp.ErrMsg));
                Logger.Error(string.Format("API ItemsInventoryGetRequest ErrCode:{0},ErrMsg:{1}", resp.ErrCode, resp.ErrMsg));
            }
            else
            {
                lock (_items)
                {
                    _items.AddRange(resp.Items);
                }
                SetStatusText(string.Format("下载淘宝库存中的的宝贝第{0}页，成功。", _pageNo));
            }

            // The ceiling check comes after the fetch, so the page that crosses the limit is still
            // kept in _items.
            if (_pageNo > _maxPageNo)
            {
                _pageNo = 1;
                Remind();
                return;
            }

            if (_pageNo * req.PageSize.GetValueOrDefault() < resp.TotalResults && req.PageSize.HasValue)
            {
                _pageNo = _pageNo + 1;
                DownloadTobaoInventory();
            }
            else
            {
                _pageNo = 1;
            }
        }

        /// <summary>
        /// Set on the first call, so Remind shows its message at most once per form instance even
        /// when both Taobao downloads reach the ceiling.
        /// </summary>
        bool _isReminded=false;
        private void Remind()
        { 
            if(!_isReminded)
            {
                _isReminded=true;
                string version= "初级版";
                // Subscribed users get their own message and return at once. Otherwise the plan
                // text shown depends on IsEraserWatermark.
                if(TBApi.IsSubscribed)
                {
                    UIHelper.ShowMessage(this,"亲，您目前使用的专业版，支持宝贝最高下载量为7200件，超出后无法处理，请留意！");
                    return;
                }
                if(TBApi.IsEraserWatermark)
                {
                    version="初级版(无水印)";
                }
                UIHelper.ShowMessage(this, string.Format("亲，您目前使用的{0}，支持宝贝最高下载量为3600件，建议您升级到专业版，提升至7200件！",version));  
            }    
        }
        #endregion

        #region 拍拍下载
        private void DownloadPaipaiSellerpdlist(int state)
        {
            // The client and the SellerUin both come from the shop's Paipai licence, so only that
            // seller's items are listed.
            var accessToken = loginInfo.PaiPaiLicence; 
            var client = new PaiPaiSdk.PaiPaiClient("YOUR_PAIPAI_APP_ID", "YOUR_PAIPAI_APP_SECRET", accessToken.UIN, accessToken.TOKEN);
            PaiPaiSdk.Request.SellerSearchItemListRequest req = new PaiPaiSdk.Request.SellerSearchItemListRequest();

            // Ten items per page, and there is no page ceiling here. Example: CountTotal 25
            // fetches pages 1, 2 and 3, where 30 ≥ 25 stops paging and _pageNo is reset to 1.
            req.PageSize = 10;
            req.PageIndex = _pageNo;
            req.SellerUin = accessToken.UIN;
            req.OrderType = 0;
            req.ItemState = state;//1-在架   2-库存
            var resp = client.Execute(req);
            if (resp.IsError) //下载慢时可能出错
            {
                SetStatusText(string.Format("下载拍拍库存中的商品出错：{0}...", resp.ErrorMessage));
                Logger.Error(string.Format("API SellerSearchItemListRequestt ErrCode:{0},ErrMsg:{1}", resp.ErrorCode, resp.ErrorMessage));
            }
            else
            {
                lock (_items)
                {
                    _ppitems.AddRange(resp.ItemList);
                }
                SetStatusText(string.Format("下载拍拍库存中的的宝贝第{0}页，成功。", _pageNo));
            }

            if (_pageNo * req.PageSize < resp.CountTotal && req.PageSize != null)
            {
                _pageNo = _pageNo + 1;
                DownloadPaipaiSellerpdlist(state);
            }
            else
            {
                _pageNo = 1;
            }
        }
        #endregion

        #region 操作Grid方法

        public void SelectedAllData()
        {
            // Checks every list row that the grid can map to a visible index, so rows without one
            // are left unchanged. Each list index i is turned into a row handle and then into a
            // visible index for that test.
            List<GoodsInfo> list = gvFilter.DataSource as List<GoodsInfo>;
            if (list == null || list.Count == 0) return;
            for (int i = 0; i < list.Count; i++)
            {
                int index = gvFilter.GetVisibleIndex(gvFilter.GetRowHandle(i));
                if (index > -1 && index < list.Count)
                {
                    list[i].IsSelected = true;
                }
            }
            gvFilter.RefreshData();
        }

        public void UnSelectedAllData()
        {
            // Clears the check mark on every object in the bound list, including rows with no
            // visible index, unlike SelectedAllData.
            List<GoodsInfo> list = gvFilter.DataSource as List<GoodsInfo>;
            if (list == null || list.Count == 0) return;
            foreach (var item in list)
            {
                item.IsSelected = false;
            }
            gvFilter.RefreshData();
        }

        public void SelectedRowData()
        {
            // Checks the rows highlighted in the grid. GetSelectedRows returns row handles, and
            // GetDataSourceRowIndex maps each one back to its list index, so sorting does not move
            // the mark to the wrong item.
            List<GoodsInfo> list = gvFilter.DataSource as List<GoodsInfo>;
            if (list == null || list.Count == 0) return;
            int[] rows = gvFilter.GetSelectedRows();
            foreach (int i in rows)
            {
                if (i >= 0 && i < list.Count)
                {
                    list[gvFilter.GetDataSourceRowIndex(i)].IsSelected = true;
                }
            }
            gvFilter.RefreshData();
        }

        public void UnSelectedRowData()
        {
            // Reverse of SelectedRowData: clears the check mark on each highlighted row through
            // the same handle-to-index mapping.
            List<GoodsInfo> list = gvFilter.DataSource as List<GoodsInfo>;
            if (list == null || list.Count == 0) return;
            int[] rows = gvFilter.GetSelectedRows();
            foreach (int i in rows)
            {
                if (i >= 0 && i < list.Count)
                {
                    list[gvFilter.GetDataSourceRowIndex(i)].IsSelected = false;
                }
            }
            gvFilter.RefreshData();

        }
        public List<GoodsInfo> GetSelectedTrades()
        {
            // Returns the checked GoodsInfo objects themselves, in list order, counting only rows
            // the grid maps to a visible index. An unbound grid gives an empty list. Batch
            // filtering and deletion both act on these same instances.
            List<GoodsInfo> retlist = new List<GoodsInfo>();
            List<GoodsInfo> list = gvFilter.DataSource as List<GoodsInfo>;
            if (list == null) return retlist;
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    int index = gvFilter.GetVisibleIndex(gvFilter.GetRowHandle(i));
                    if (index >= 0 && index <= list.Count)
                    {
                        GoodsInfo item = list[i];
                        if (item.IsSelected)
                        {
                            retlist.Add(item);
                        }
                    }
                }
            }
            return retlist;
        }
        /// <summary>
        /// 下载提示文字
        /// </summary>
        /// <param name="text"></param>
        private void SetStatusText(object text)
        {
            // Marshals to the UI thread when needed. Any object is accepted and shown through
            // ToString.
            if (this.labinfor.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetStatusText), text);
                return;
            }
            labinfor.Text = text.ToString();

        }
        /// <summary>
        /// 提示最后更新时间；
        /// </summary>
        /// <param name="text"></param>
        private void SetUpdateTimeText(object text)
        {
            // Shows any object's ToString after a fixed label, so the displayed format is that
            // object's default string form.
            if (this.labinfor.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetUpdateTimeText), text);
                return;
            }
            lblUpdateTime.Text = "最后更新时间：" + text.ToString();

        }

        /// <summary>
        /// 绑定过滤表格
        /// </summary>
        /// <param name="source"></param>
        private void BindFilter(object source)
        {
            // Binds from any thread. The list passed here becomes the grid's DataSource, which the
            // selection, delete and toggle methods cast back to List<GoodsInfo>.
            if (this.gcFilter.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(BindFilter), source);
                return;
            }
            gcFilter.DataSource = source;
            gcFilter.RefreshDataSource();
        }
        //隐藏SatuseLabel
        private void HideStatusText(bool visible)
        {
            // Only reached through Invoke with HideStatuseDelete; true makes the download progress
            // label visible.
            this.labinfor.Visible = visible;
        }

        /// <summary>
        /// 保存下载的淘宝商品；
        /// </summary>
        private void AddTabaoItemlist()
        {
            // Upserts every downloaded Taobao item in batches of up to 300. Each batch runs in its
            // own transaction under the main-database write lock, so batches committed earlier
            // stay saved if a later one fails. Example: 650 items become batches of 300, 300 and
            // 50.
            Goods ocb = new Goods();
            Queue<Top.Api.Domain.Item> queue = new Queue<Top.Api.Domain.Item>();
            foreach (var item in _items)
            {
                queue.Enqueue(item);
            }
            while (queue.Count > 0)
            {
                List<Top.Api.Domain.Item> threadList = new List<Top.Api.Domain.Item>();
                for (int i = 0; queue.Count > 0 && i < 300; i++)
                {
                    threadList.Add(queue.Dequeue());
                }
                using (var n = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (var t = DbAccess.GetOleDbTransaction())
                    {
                        foreach (var item in threadList)
                        {
                            bool isAdd = false;
                            string iid = item.NumIid.ToString();

                            // An existing row is found by the shop's type and ident plus the
                            // numeric item id as text. A new row takes the filtered title as its
                            // short name. An existing row keeps its short name, re-filtered with
                            // the current words, so manual edits survive a re-download while
                            // OriginalName is refreshed from the title.
                            GoodsInfo oInformation = ocb.GetModel(loginInfo.ShopType, loginInfo.ShopIdent, iid);
                            if (oInformation == null)
                            {
                                isAdd = true;
                                oInformation = new GoodsInfo();
                                oInformation.ShortName = TextHelper.FilterWords(menoFiltertext.Text, item.Title);

                            }
                            else
                            {
                                oInformation.ShortName = TextHelper.FilterWords(menoFiltertext.Text, oInformation.ShortName);
                            }
                            oInformation.OriginalName = item.Title;
                            oInformation.ItemCode = iid;
                            oInformation.ShopType = "TaoBao";
                            oInformation.ShopIdent = loginInfo.ShopIdent;
                            // State 0 means on sale, and every other approve status is stored as
                            // 1, the same codes GetPaiPaiStates uses for sale and store.
                            oInformation.State = item.ApproveStatus == "onsale" ? 0 : 1;
                            // The outer id fills both StockCode and SellCode, and a null outer id
                            // is stored as an empty string.
                            oInformation.StockCode = item.OuterId == null ? string.Empty : item.OuterId;
                            oInformation.SellCode = item.OuterId ?? "";
                            oInformation.PicUrl = item.PicUrl == null ? string.Empty : item.PicUrl;

                            if (isAdd)
                            {
                                ocb.Add(oInformation, t);
                            }
                            else
                            {
                                ocb.Update(oInformation, t);
                            }
                        }
                       
                        t.Commit();
                    }
                }
            }
        }

        #endregion
        #region 操作数据库方法

        /// <summary>
        /// 保存下载的拍拍商品；
        /// </summary>
        private void AddPipaiItemlist()
        {

            // Same batched upsert as AddTabaoItemlist, for Paipai items keyed by ItemCode. The
            // state string goes through GetPaiPaiStates, and the local code fills both StockCode
            // and SellCode.
            Goods ocb = new Goods();
            Queue<PaiPaiSdk.Domain.Item> queue = new Queue<PaiPaiSdk.Domain.Item>();
            foreach (var item in _ppitems)
            {
                queue.Enqueue(item);
            }
            while (queue.Count > 0)
            {
                List<PaiPaiSdk.Domain.Item> threadList = new List<PaiPaiSdk.Domain.Item>();
                for (int i = 0; queue.Count > 0 && i < 300; i++)
                {
                    threadList.Add(queue.Dequeue());
                }
                using (var n = DbAccess.GetSQLiteWriteLock_MainDB())
                {
                    using (var t = DbAccess.GetOleDbTransaction())
                    {
                        foreach (var item in threadList)
                        {
                            bool isAdd = false;
                            string iid = item.ItemCode;
                            GoodsInfo oInformation = ocb.GetModel(loginInfo.ShopType, loginInfo.ShopIdent, iid);
                            if (oInformation == null)
                            {
                                isAdd = true;
                                oInformation = new GoodsInfo();
                                oInformation.ShortName = TextHelper.FilterWords(menoFiltertext.Text, item.ItemName);
                            }
                            else
                            {
                                oInformation.ShortName = TextHelper.FilterWords(menoFiltertext.Text, oInformation.ShortName);
                            }
                            oInformation.ItemCode = iid;
                            oInformation.OriginalName = item.ItemName;
                            oInformation.ShopType = "PaiPai";
                            oInformation.ShopIdent = loginInfo.ShopIdent;
                            oInformation.State = GetPaiPaiStates(item.ItemState);
                            oInformation.StockCode = item.ItemLocalCode == null ? "" : item.ItemLocalCode;
                            oInformation.PicUrl = item.PicLink == null ? string.Empty : item.PicLink;

                            oInformation.SellCode = item.ItemLocalCode ?? "";
                            if (isAdd)
                            {
                                ocb.Add(oInformation, t);
                            }
                            else
                            {
                                ocb.Update(oInformation, t);
                            }
                        }
                        t.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// 更新最后下载商品时间；
        /// </summary>
        private void UpdateLastupdatTime()
        {
            // Stamps the shop with the current time and saves it, so the next InitShop or shop
            // switch shows this time.
            Shop dal = new Shop();
            loginInfo.LastDownloadGoods = DateTime.Now;
            dal.Update(loginInfo);
        }

        /// <summary>
        /// 获取数据库商品集合；
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="shopType"></param>
        /// <returns></returns>
        private List<GoodsInfo> GetShopProductlist(string shopIdent, string shopType)
        {
            Goods ocb = new Goods();
            // Loads the goods for the shop's ident whose type is either the shop's own or
            // 'MultiTaoBao'. Both values pass through EscapeSql because they are placed inside
            // quoted literals.
            string sqlWhere = string.Format("[ShopIdent]='{0}' AND ([ShopType]='MultiTaoBao' OR [ShopType]='{1}')", EscapeSql(shopIdent), EscapeSql(shopType));
            return ocb.GetModelList(sqlWhere);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号；
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so it's becomes it''s inside a quoted SQL literal, and
            // null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取拍拍商品状态；
        /// </summary>
        /// <param name="states"></param>
        /// <returns></returns>
        private int GetPaiPaiStates(string states)
        {
            // Maps Paipai state names to stored codes: for sale is 0, in store is 1 and timed sale
            // is 2. Any other string, null included, falls to the default case and becomes 0.
            int paistate = 0;
            switch (states)
            {
                case "IS_FOR_SALE": paistate = 0; break;
                case "IS_IN_STORE": paistate = 1; break;
                case "IS_SALE_ON_TIME": paistate = 2; break;
                default: paistate = 0; break;
            }
            return paistate;
        }

        /// <summary>
        ///保存过滤关键词
        /// </summary>
        private void SaveFilterWords()
        {
            // Stores the filter words on the selected shop and saves the shop, so InitShop and
            // shop switching restore them. Nothing is saved when no shop is selected.
            if (loginInfo != null)
            {
                loginInfo.FilterWords = menoFiltertext.Text;
                Shop dal = new Shop();
                dal.Update(loginInfo);
            }
        }

        #endregion

        #region 操作界面控件事件
        /// <summary>
        /// 批量过滤
        /// </summary>
        private void btnListUpdate_Click(object sender, EventArgs e)
        {
            // Filter words that are empty or only whitespace are rejected before any goods are
            // touched.
            if (menoFiltertext.Text.Trim() == string.Empty)
            {
                UIHelper.ShowMessage("请输入过滤关键词！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                menoFiltertext.Focus();
                return;
            }
            try
            {
                // FilterGoods only starts a worker thread, so SaveFilterWords runs while the batch
                // may still be saving.
                this.FilterGoods();
                this.SaveFilterWords();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        private void FilterGoods()
        {
            // Applies the current filter words to the short names of the checked goods on a worker
            // thread and saves them. When syncing is on, the new names are also written into
            // downloaded orders.
            List<GoodsInfo> goodslist = this.GetSelectedTrades();
            if (goodslist.Count <= 0)
            {
                UIHelper.ShowMessage("请勾选要过滤的商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (goodslist.Count > 0)
            {
                bool isUpdateTrade = chkSynchUpdateOrder.Checked;
                // For more than 20 goods the user is asked about syncing orders. Yes turns syncing
                // on, No keeps the checkbox value, and Cancel stops without changes.
                if (goodslist.Count > 20)
                {
                    DialogResult res = UIHelper.ShowMessage("您批量更新的商品太多，同时更新已下载订单中的商品简称可能需要较长的时间。\r\n您确定要同时更新已下载订单中的商品简称吗？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        isUpdateTrade = true;
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                ThreadStart threadStart = new ThreadStart(() =>
                {
                    this.SetBtnEnable(false);
                    using (new WaitDialogForm("正在批量过滤并保存...", "请稍候"))
                    {
                        // Batches hold up to 501 goods, because the loop runs while i <= 500. For
                        // example, 1200 goods become batches of 501, 501 and 198. Each batch is
                        // committed in its own transaction, and its order sync runs afterwards
                        // outside the write lock.
                        Queue<GoodsInfo> queue = new Queue<GoodsInfo>();
                        foreach (var g in goodslist)
                        {
                            queue.Enqueue(g);
                        }
                        while (queue.Count > 0)
                        {
                            List<GoodsInfo> threadList = new List<GoodsInfo>();
                            for (int i = 0; i <= 500 && queue.Count > 0; i++)
                            {
                                threadList.Add(queue.Dequeue());
                            }
                            Goods dal = new Goods();
                            using (var n = DbAccess.GetSQLiteWriteLock_MainDB())
                            { 
                                using (var t = DbAccess.GetOleDbTransaction())
                                {
                                    foreach (var item in threadList)
                                    {
                                        // The grid's own objects are changed in place, so after
                                        // commit a RefreshData shows the new names without
                                        // reloading from the database.
                                        item.ShortName = TextHelper.FilterWords(menoFiltertext.Text, item.ShortName);
                                        dal.Update(item, t);
                                    }
                                    t.Commit();
                                }
                            }
                            if (isUpdateTrade)
                            {
                                dal.UpdateShortNameInTrade(threadList);
                            }
                        }
                    }
                    // RefreshData is marshalled to the UI thread. The saving flag is cleared last,
                    // so the form stays open until the whole batch run has finished.
                    this.Invoke(new MethodInvoker(gvFilter.RefreshData));
                    this.SetBtnEnable(true);
                    _isSavingShortName = false;
                });
                // Set before the thread starts, so a close attempt right after the click is
                // already blocked.
                _isSavingShortName = true;
                Thread thread = new Thread(threadStart) { IsBackground = true };
                thread.Start();
            }
        }

        public void ReoverSelectedRowData()
        {
            // Inverts the check mark of each highlighted row, mapping row handles to list indices
            // as SelectedRowData does.
            List<GoodsInfo> list = gcFilter.DataSource as List<GoodsInfo>;
            if (list == null || list.Count == 0) return;
            int[] rows = gvFilter.GetSelectedRows();
            foreach (int i in rows)
            {
                if (i >= 0 && i < list.Count)
                {
                    list[gvFilter.GetDataSourceRowIndex(i)].IsSelected = !list[gvFilter.GetDataSourceRowIndex(i)].IsSelected;
                }
            }
            gvFilter.RefreshData();
        }

        /// <summary>
        /// 切换店铺
        /// </summary>
        private void dpShoplist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the filter words, last download time and goods list for the chosen shop. It
            // is also called by the download workers and after CSV import, with sender and e that
            // are not real event data. Load errors are logged, and the wait dialog still closes.
            object selectedItem = dpShoplist.SelectedItem;
            if (selectedItem != null)
            {
                using (new WaitDialogForm("正在载入商品...", "请稍候"))
                {
                    try
                    {
                        loginInfo = (LoginInfo)selectedItem;
                        this.BindmenoFilter(loginInfo.FilterWords);
                        this.SetUpdateTimeText(loginInfo.LastDownloadGoods);
                        this.BindFilter(GetShopProductlist(loginInfo.ShopIdent, loginInfo.ShopType));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }
            }
        }
        /// <summary>
        /// 绑定过滤
        /// </summary>
        /// <param name="text"></param>
        private void BindmenoFilter(object text)
        {
            // Marshals the text into the filter-word memo from any thread, showing the value
            // through ToString.
            if (menoFiltertext.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(BindmenoFilter), text);
                return;
            }
            menoFiltertext.Text = text.ToString();

        }

        //按钮禁用
        /// <summary>
        /// 按钮禁用；
        /// </summary>
        /// <param name="isEnabled"></param>
        private void SetBtnEnable(object isEnabled)
        {
            // Enables or disables the download and batch-filter buttons together. The argument is
            // parsed from its string form, so it must be a boxed bool or the text "True"/"False".
            if (btnDownload.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(SetBtnEnable), isEnabled);
                return;
            }
            btnDownload.Enabled = bool.Parse(isEnabled.ToString());
            btnListUpdate.Enabled = bool.Parse(isEnabled.ToString());
        }
        private void gcFilter_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click on the check column's header toggles its image index between 0 and 1,
            // the uncheck and check images of imageCheck. All visible rows are then checked or
            // cleared to match.
            if (e.Button == MouseButtons.Left)
            {
                GridHitInfo info = gvFilter.CalcHitInfo(e.Location);
                if (info.InColumnPanel && info.Column == chkgrid)
                {
                    int imgindex = info.Column.ImageIndex;
                    if (imgindex == 0)
                    {
                        chkgrid.ImageIndex = 1;
                        SelectedAllData();

                    }
                    else
                    {
                        chkgrid.ImageIndex = 0;
                        UnSelectedAllData();
                    }
                }
            }
        }

        private void gvFilter_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.RowHandle < 0)//返回组顶端；
            {
                return;
            }
            if (e.Button == MouseButtons.Left && e.Column == chkgrid)
            {
                // Toggles the clicked row's check mark on its bound object and repaints only that
                // cell.
                bool check = ((GoodsInfo)gvFilter.GetRow(e.RowHandle)).IsSelected;
                ((GoodsInfo)gvFilter.GetRow(e.RowHandle)).IsSelected = !check;
                gvFilter.RefreshRowCell(e.RowHandle, e.Column);
            }
        }   

        private void SelectAllbtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectedAllData();

        }

        private void unSelectAllbtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UnSelectedAllData();

        }

        private void SelectLightbtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectedRowData();
        }

        private void unSelectlightbtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UnSelectedRowData();
        }

        private void memoFiltering_TextChanged(object sender, EventArgs e)
        {
            // Live preview: the test title is run through the current filter words on each edit of
            // the test title. A change to the words shows only at the next such edit.
            memoFiltered.Text = TextHelper.FilterWords(menoFiltertext.Text, memoFiltering.Text);
        }

        private void gvFilter_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridHitInfo hitInfo = gvFilter.CalcHitInfo(e.Point);
            // The row menu opens only over a data cell, and the clicked cell is focused before the
            // menu appears.
            if (hitInfo.InRowCell && hitInfo.RowHandle > -1)
            {
                gvFilter.FocusedRowHandle = hitInfo.RowHandle;
                gvFilter.FocusedColumn = hitInfo.Column;
                GridPopMenu.ShowPopup(MousePosition);
            }
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReoverSelectedRowData();
        }

        #endregion

        #region 属性


        /// <summary>
        /// 下载总数量
        /// </summary>
        long _totalResults;

        /// <summary>
        /// 保存简称开关
        /// </summary>
        bool _isSavingShortName;
        /// <summary>
        /// Taobao items from the current download. It is cleared at the start of each Taobao worker
        /// and read by AddTabaoItemlist.
        /// </summary>
        List<Top.Api.Domain.Item> _items = new List<Top.Api.Domain.Item>();

        /// <summary>
        /// Paipai items from the current download. It is cleared at the start of each Paipai worker
        /// and read by AddPipaiItemlist.
        /// </summary>
        List<PaiPaiSdk.Domain.Item> _ppitems = new List<PaiPaiSdk.Domain.Item>();

        #endregion
        /// <summary>
        /// Row handle under the last mouse press, used as the anchor of drag selection.
        /// </summary>
        private int startRow = -1;
        private void gvFilter_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                isDrag = true;
            }

            // Any button press records the start row, but only the left button starts a drag.
            GridHitInfo hInfo = gvFilter.CalcHitInfo(new Point(e.X, e.Y));
            startRow = hInfo.RowHandle;
        }
        private bool isDrag = false;
        private void gvFilter_MouseLeave(object sender, EventArgs e)
        {
            isDrag = false;
        }

        private void gvFilter_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDrag)
            {
                GridHitInfo dInfo = gvFilter.CalcHitInfo(new Point(e.X, e.Y));
                // While dragging, moving onto a row not yet highlighted selects the whole range
                // from the start row to that row.
                if (dInfo.RowHandle > -1 && !gvFilter.IsRowSelected(dInfo.RowHandle))
                {
                    gvFilter.SelectRows(startRow, dInfo.RowHandle);
                }
            }
        }

        private void gvFilter_MouseUp(object sender, MouseEventArgs e)
        {
            // Dragging also ends when the pointer leaves the grid, through gvFilter_MouseLeave.
            isDrag = false;
        }

        private void FrmProductScring_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels closing while a download or a batch save is running. Otherwise it writes the
            // sync checkbox as 1 or 0 to the INI key that the constructor reads.
            if (_isDownloading)
            {
                MessageBox.Show("商品下载中不能关闭窗口，请稍微等。");
                e.Cancel = true;
                return;
            }
            if (_isSavingShortName)
            {
                MessageBox.Show("保存数据中不能关闭窗口，请稍微等。");
                e.Cancel = true;
                return;
            }
            IniAccess.WriteInt(SysConfig.FXConfigFile, "default", "SynchUpdateOrder_ShortName", this.chkSynchUpdateOrder.Checked ? 1 : 0);

        }

        private void menoFiltertext_MouseDown(object sender, MouseEventArgs e)
        {
            this.menoFiltertext.Focus();
        }

        private void memoFiltering_MouseDown(object sender, MouseEventArgs e)
        {
            memoFiltering.Focus();
        }

        private void memoFiltered_MouseDown(object sender, MouseEventArgs e)
        {
            memoFiltered.Focus();
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Deletes the checked goods from the database in one call after confirmation. The
                // same objects are then removed from the bound list by reference, so the grid
                // updates without a reload.
                List<GoodsInfo> goodslist = this.GetSelectedTrades();
                if (goodslist.Count <= 0)
                {
                    UIHelper.ShowMessage("请勾选要删除的商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (UIHelper.ShowMessage("您确定要删除勾选的商品吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                if (goodslist.Count > 0)
                {
                    Goods dal = new Goods();
                    dal.Delete(goodslist);
                }

                List<GoodsInfo> source = gvFilter.DataSource as List<GoodsInfo>;

                foreach (GoodsInfo g in goodslist)
                {
                    source.Remove(g);
                }
                gvFilter.RefreshData();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        private void btnImprotIn_Click(object sender, EventArgs e)
        {
            this.ImorotFromCsv();
        }

        private void btnImportOut_Click(object sender, EventArgs e)
        {
            this.ExportToCsv();
        }

        private void ExportToCsv()
        {
            // FrmGoodsExport chooses between the selected shop and all goods. For a single shop,
            // the default file name holds the shop ident and the date; otherwise it holds a
            // timestamp.
            using (var frm = new FrmGoodsExport())
            {
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    List<GoodsInfo> goodslist = null;
                    Goods dal = new Goods();
                    string defaultFileName = "淘打商品简称" + DateTime.Now.ToString("yyMMddHHmmss") + ".csv";
                    if (frm.ExportType == FrmGoodsExport.ExportShopType.Current)
                    {
                        if (loginInfo == null)
                        {
                            UIHelper.ShowMessage("没有选择店铺，不能备份。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        goodslist = dal.GetModelList(string.Format("[ShopType]='{0}' AND [ShopIdent]='{1}'", EscapeSql(loginInfo.ShopType), EscapeSql(loginInfo.ShopIdent)));
                        defaultFileName = string.Format("淘打商品简称-{0}-{1}.csv", loginInfo.ShopIdent, DateTime.Now.ToString("yyyyMMdd"));
                    }
                    else
                    {
                        goodslist = dal.GetModelList(string.Empty);
                    }
                    if (goodslist == null || goodslist.Count == 0)
                    {
                        UIHelper.ShowMessage("没有商品信息。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    SaveFileDialog SaveFile = new SaveFileDialog();
                    SaveFile.Filter = " csv files(*.csv)|*.csv|All files(*.*)|*.*";
                    // FilterIndex counts from 1, so 2 preselects the All files entry.
                    SaveFile.FilterIndex = 2;
                    SaveFile.RestoreDirectory = true;
                    SaveFile.FileName = defaultFileName;
                    if (SaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            string tmpPath = SaveFile.FileName;
                            ExportGoosInforToExcel(goodslist, tmpPath);
                            UIHelper.ShowMessage("导出成功。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        catch (Exception ex)
                        {
                            UIHelper.ShowMessage(ex.ToString(), "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

        }

        private void ImorotFromCsv()
        {
            // Restores goods from a CSV written by ExportGoosInforToExcel. The first line is
            // skipped as the header, and each later line must split on commas into exactly nine
            // fields in export order.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*";
            if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Any path containing .csv is accepted, not only those ending with it.
                if (!openFile.FileName.Contains(".csv"))
                {
                    MessageBox.Show("请选择商品短标题csv文件！");
                    return;
                }
                Queue<GoodsInfo> queue = new Queue<GoodsInfo>();
                using (new WaitDialogForm("正在导入...", "请稍候"))
                {
                    char splitchar = ',';
                    using (System.IO.FileStream fs = new System.IO.FileStream(openFile.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.UTF8))
                        {
                            sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                            string streamLine = sr.ReadLine();//标题列
                            while ((streamLine = sr.ReadLine()) != null)
                            {
                                GoodsInfo GoodsList = new GoodsInfo();
                                string[] sArray = streamLine.Split(splitchar);
                                // A line with a different field count is skipped after a
                                // one-second pause. A line whose ninth field is not an integer is
                                // logged and skipped.
                                if (sArray.Length != 9) //判断模版和文件字段是否相同
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    continue;
                                }

                                try
                                {
                                    GoodsList.ShopType = sArray[0];
                                    GoodsList.ShopIdent = sArray[1];
                                    GoodsList.ItemCode = sArray[2];
                                    GoodsList.SellCode = sArray[3];
                                    GoodsList.StockCode = sArray[4];
                                    GoodsList.OriginalName = sArray[5];
                                    GoodsList.ShortName = sArray[6];
                                    GoodsList.PicUrl = sArray[7];
                                    GoodsList.State = Convert.ToInt32(sArray[8].Trim());
                                    queue.Enqueue(GoodsList);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(string.Format("{0},{1}", ex.Message, streamLine));
                                }
                            }
                        }
                    }

                    while (queue.Count > 0)
                    {
                        List<GoodsInfo> lstcsv = new List<GoodsInfo>();
                        // Rows are saved in batches of up to 501, each in its own transaction
                        // under the write lock.
                        for (int i = 0; i <= 500 && queue.Count > 0; i++)
                        {
                            lstcsv.Add(queue.Dequeue());
                        }
                        using (var n = DbAccess.GetSQLiteWriteLock_MainDB())
                        {
                            using (var t = DbAccess.GetOleDbTransaction())
                            {
                                Goods dal = new Goods();
                                foreach (var item in lstcsv)
                                {
                                    // Matches on the selected shop's type and ident and the file's
                                    // item code. A match takes SellCode, StockCode, ShopIdent,
                                    // ShortName and PicUrl from the file but keeps its
                                    // OriginalName and State. A row with no match is inserted
                                    // exactly as read.
                                    GoodsInfo model = dal.GetModel(loginInfo.ShopType, loginInfo.ShopIdent, item.ItemCode);
                                    if (model != null)
                                    {
                                        model.SellCode = item.SellCode;
                                        model.StockCode = item.StockCode;
                                        model.ShopIdent = item.ShopIdent;
                                        model.ShortName = item.ShortName;
                                        model.PicUrl = item.PicUrl;
                                        dal.Update(model,t);
                                    }
                                    else
                                    {
                                        dal.Add(item, t);
                                    }
                                }
                                t.Commit();
                            }
                        }
                    }
                }
                UIHelper.ShowMessage("导入成功！", "提示");
                // Reloads the selected shop's grid so the restored names appear.
                this.dpShoplist_SelectedIndexChanged(this, null);
            }
        }     

        public void ExportGoosInforToExcel(List<GoodsInfo> list, string tmpPath)
        {
            // Writes a header and then one line per good, nine comma-separated fields in the order
            // ImorotFromCsv reads them. In the text fields, commas become full-width commas and
            // line breaks are removed from both titles, so a title a,b is written as a，b. Every
            // record thus stays on one line and splits into nine fields.
            System.IO.Stream sm = System.IO.File.Create(tmpPath);
            System.IO.StreamWriter myWrite = new System.IO.StreamWriter(sm, System.Text.Encoding.UTF8);
            string strDemand = "";
            string strdot = ",";
            try
            {
                #region 读取单元格数据

                strDemand += "用户类型" + strdot + " 卖家账号" + strdot + "商品编码" + strdot + "商家编码" + strdot + "库存编码" + strdot + "原标题" + strdot + "简称" + strdot + "图片" + strdot + "状态";
                myWrite.WriteLine(strDemand);

                string stremail = "";
                for (int i = 0; i < list.Count; i++)
                {
                    stremail = list[i].ShopType + strdot + list[i].ShopIdent + strdot +
                               (list[i].ItemCode == null ? "" : list[i].ItemCode).Replace(",", "，") + strdot +
                               (list[i].SellCode == null ? "" : list[i].SellCode).Replace(",", "，") + strdot +
                               (list[i].StockCode == null ? "" : list[i].StockCode).Replace(",", "，") + strdot +
                               (list[i].OriginalName == null ? "" : list[i].OriginalName).Replace(",", "，").Replace("\r", "").Replace("\n", "") + strdot +
                                (list[i].ShortName == null ? "" : list[i].ShortName).Replace(",", "，").Replace("\r", "").Replace("\n", "") + strdot +
                                list[i].PicUrl + strdot +
                                list[i].State;
                    myWrite.WriteLine(stremail);
                }

                myWrite.Close();
                sm.Close();
                #endregion
            }
            catch (Exception ex)
            {
                UIHelper.ShowMessage(ex.ToString(), "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                myWrite.Close();
                sm.Close();
            }

        }

        private void gvFilter_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Marks read-only columns. The caption gets two leading spaces, the default header is
            // drawn, and a 12×12 lock icon is painted one pixel in from the left edge, centred
            // vertically. For a 20-pixel header the icon sits at Y + 4. Handled stops the grid
            // from drawing the header again.
            if (e.Column != null &&
                e.Column.ReadOnly)
            {
                // The leading-space check keeps repeated paints from padding the caption again and
                // again.
                if (!e.Column.Caption.StartsWith(" "))
                {
                    e.Column.Caption = "  " + e.Column.Caption;
                }
                int padding = 12;
                Rectangle R = e.Bounds;
                Rectangle newR = new Rectangle(R.X + 1,
                    R.Y + (R.Height - padding) / 2, padding, padding);
                e.Painter.DrawObject(e.Info);

                e.Graphics.DrawImage(LorbeTix.Properties.Resources.lock_16, newR);
                e.Handled = true;
            }
        }

        private void gvFilter_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits to the short-name column are saved. The stored row is found by ID and
            // overwritten with the grid values, and when syncing is checked the name is also
            // pushed into downloaded orders. A row with no stored match is inserted.
            if (e.Column == this.colShortName)
            {
                GoodsInfo goodsinfo = gvFilter.GetRow(e.RowHandle) as GoodsInfo;
                if (goodsinfo != null)
                {
                    Goods dal = new Goods();
                    GoodsInfo model = dal.GetModel(goodsinfo.ID);
                    if (model != null)
                    {
                        model.SellCode = goodsinfo.SellCode;
                        model.StockCode = goodsinfo.StockCode;
                        model.ShopIdent = goodsinfo.ShopIdent;
                        model.OriginalName = goodsinfo.OriginalName;
                        model.ShortName = goodsinfo.ShortName;
                        model.PicUrl = goodsinfo.PicUrl;
                        model.State = goodsinfo.State;
                        dal.Update(model);
                        if (chkSynchUpdateOrder.Checked)
                        {
                            dal.UpdateShortNameInTrade(model);
                        }
                    }
                    else
                    {
                        dal.Add(goodsinfo);
                    }
                }
            }
        }
       
    }
}
