/*
 * Downloads sold trades from a remote trade API on one background thread and stores them in local
 * trade and order tables on a second thread, while the dialog shows progress. The load handler
 * copies the shop's filter settings into fields and starts both threads. The download thread
 * appends each fetched page to the shared _tradeList under a lock and sets isAllDown after the
 * last status step. The save thread takes trades from the front of that list and runs SaveTrade,
 * which maps fields, may call the API again for full details and logistics, inserts or updates the
 * trade and then calls SaveOrder for each line item. When everything is drained, the save thread
 * clears _isProcessing, which FormClosing checks, and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using LorbeTix.Helper;
using LorbeTix.Biz;

using Garroren.BLL;


using Order = Garroren.BLL.Order;

namespace LorbeTix
{
    public partial class FrmTBDownOrderApi_: BaseForm
	{
		/// <summary>
		/// Receives the full text of exceptions caught in SaveTrade.
		/// </summary>
		private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Page of the current status step being requested; reset to 1 at the start of each step.
		/// </summary>
		private int _pageNo;
		/// <summary>
		/// Sum of the TotalResults reported once per status step, for example 40 and 10 give 50;
		/// used as the progress maximum and the final count.
		/// </summary>
		private long _totalResults;
		/// <summary>
		/// Set by the download thread when every step has finished; the save thread polls it to
		/// decide when to stop.
		/// </summary>
		private bool isAllDown;
		/// <summary>
		/// Number of trades in a closed state seen by SaveTrade; reported to the user and
		/// subtracted from the download statistic.
		/// </summary>
		private int closeCount;
		private bool _isDownFlag;
		private bool _isDownGoodsPic;
		private bool _isDownNewAddr;
		/// <summary>
		/// Consecutive save failures for the current trade; reset before each trade is saved.
		/// </summary>
		private int _errorTimes;
		/// <summary>
		/// True from Load until the save loop finishes; FormClosing refuses to close while it is
		/// set.
		/// </summary>
		private bool _isProcessing;

		/// <summary>
		/// When set, or when IsDownNewAddr is set, SaveTrade fetches each trade's full details
		/// before mapping it.
		/// </summary>
		public bool IsDownFlag
		{
			get
			{
				return this._isDownFlag;
			}
			set
			{
				this._isDownFlag = value;
			}
		}
		/// <summary>
		/// When set, SaveOrder downloads each line item's picture.
		/// </summary>
		public bool IsDownGoodsPic
		{
			get
			{
				return this._isDownGoodsPic;
			}
			set
			{
				this._isDownGoodsPic = value;
			}
		}
		public bool IsDownNewAddr
		{
			get
			{
				return this._isDownNewAddr;
			}
			set
			{
				this._isDownNewAddr = value;
			}
		}

		/// <summary>
		/// Queue shared by the two threads: the download thread appends whole pages and the save
		/// thread removes index 0, both while holding a lock on this list.
		/// </summary>
		private List<Top.Api.Domain.Trade> _tradeList = new List<Top.Api.Domain.Trade>();
		/// <summary>
		/// With 30 per page and 75 reported results, pages 1, 2 and 3 are requested, because paging
		/// continues while pageNo * 30 &lt; 75.
		/// </summary>
		private int _pageSize = 30;
		private Garroren.BLL.Trade _bllTrade = new Garroren.BLL.Trade();
		private Order _bllOrder = new Order();
		private List<string> _statusList = new List<string>();
		/// <summary>
		/// SaveTrade retries silently while the failure count is at most 3 and asks the user on the
		/// fourth failure.
		/// </summary>
		private int MAX_ERROR_TIMES = 3;
		/// <summary>
		/// One request object is reused for every full-detail call; its Fields and Tid are
		/// overwritten each time.
		/// </summary>
		private Top.Api.Request.TradeFullinfoGetRequest _reqTradeFullinfoGet = new Top.Api.Request.TradeFullinfoGetRequest();
		/// <summary>
		/// 1-based index into StatusList; after the last step it equals Count + 1, which SaveOrders
		/// checks before finishing.
		/// </summary>
		private int _step = 1;

		public FrmTBDownOrderApi_()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The filter fields must be set before the threads start because SaveTrade and SaveOrder
		/// read them. Filter words are split on both the ASCII space and the full-width space;
		/// empty pieces from repeated spaces are skipped later by the Trim check.
		/// </summary>
		private void FrmTBDownOrderApi_Load(object sender, EventArgs e)
		{
			var shop = UserService.CurrentShop;
			this.filter_order_taker = shop.FilterOrderTaker;
			this.order_taker_prefix = shop.OrderTakerPrefix;
			this.order_taker_suffix = shop.OrderTakerSuffix;
			var filter_words = shop.FilterWords;
			this.filter_word_array = filter_words.Split(new char[]{' ', '　' });

			this.SetStatusText("");
			this.SetCounterStatusText("");

			this._pageNo = 1;

			// Set before either thread starts so the form cannot be closed once work has begun.
			_isProcessing = true;
			// Both threads are background threads, so they do not keep the process alive after the
			// form's owner exits.
			var th = new Thread(DownLoadOrders);
			th.IsBackground = true;
			th.Name = "TB_Download";
			th.Start();
			th = new Thread(SaveOrders);
			th.IsBackground = true;
			th.Name = "TB_Save";
			th.Start();
		}


		/// <summary>
		/// Creation-time range passed unchanged into every sold-trades request, as is EndCreated.
		/// </summary>
		public System.DateTime? StartCreated
		{
			get;
			set;
		}

		public System.DateTime? EndCreated
		{
			get;
			set;
		}

        //前台使用的订单状态说明，不是用csv中的词汇

		public static string StatusApiToCsv(Top.Api.Domain.Trade trade)
		{
            return StatusApiToCsv(trade, null);
		}

        /// <summary>
        /// Uses the line item's status when an item is given and its status is not empty, otherwise
        /// the trade's status; matching ignores case, and a "cod" trade type selects the
        /// cash-on-delivery wording. For example, no item, status "wait_seller_send_goods" and type
        /// "COD" give the buyer-confirmed, awaiting-shipment text. A null trade status returns ""
        /// even when the item has a status, unknown codes come back unchanged, and both closed
        /// codes give the text that SaveTrade compares against to skip closed items.
        /// </summary>
        public static string StatusApiToCsv(Top.Api.Domain.Trade trade, Top.Api.Domain.Order order)
        {
            if (trade == null || trade.Status == null)
            {
                return "";
            }

            string status = (order == null || string.IsNullOrEmpty(order.Status)) ? trade.Status : order.Status;
            string type = (string.IsNullOrEmpty(trade.Type) ? "" : trade.Type.ToLower());

            switch (status.ToUpper())
            {
                case "WAIT_BUYER_PAY":
                case "TRADE_NO_CREATE_PAY":
                    return (type == "cod" ?
                    "等待买家确认货到付款订单信息" :
                    "等待买家付款");
                case "WAIT_SELLER_SEND_GOODS":
                    return (type == "cod" ?
                    "买家已确认，等待卖家发货" :
                    "买家已付款，等待卖家发货");
                case "TRADE_CLOSED":
                case "TRADE_CLOSED_BY_TAOBAO":
                    return "交易关闭";
                case "TRADE_FINISHED":
                    return "交易成功";
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return (type == "cod" ?
                    "卖家已发货，等待买家确认收货并付款" :
                    "卖家已发货，等待买家确认");
                case "TRADE_BUYER_SIGNED":
                    return "买家已签收，回款至卖家";
                default:
                    break;
            }
            return status;
        }

		/// <summary>
		/// Maps four shipping codes, ignoring case, to display text; null gives "" and any other
		/// code is returned as is.
		/// </summary>
		public static string ShippingTypeToDesc(string shippingType)
		{
			if (shippingType == null)
			{
				return "";
			}
			string a;
			if ((a = shippingType.ToLower()) != null)
			{
				if (a == "free")
				{
					return "卖家承担运费";
				}
				if (a == "express")
				{
					return "快递";
				}
				if (a == "post")
				{
					return "平邮";
				}
				if (a == "ems")
				{
					return "EMS";
				}
			}
			return shippingType;
		}

		/// <summary>
		/// Maps trade type codes, ignoring case, to display text for TypeDesc; null gives "" and
		/// unknown codes are returned unchanged.
		/// </summary>
		public static string TradeTypeToDesc(string type)
		{
			if (type == null)
			{
				return "";
			}
			switch (type.ToLower())
			{
			case "fixed":
				return "一口价";
			case "auction":
				return "拍卖";
			case "guarantee_trade":
				return "一口价、拍卖";
			case "auto_delivery":
				return "自动发货";
			case "independent_simple_trade":
				return "旺店入门版交易";
			case "independent_shop_trade":
				return "旺店标准版交易";
			case "ec":
				return "直冲";
			case "cod":
				return "货到付款";
			case "fenxiao":
				return "分销";
			case "game_equipment":
				return "游戏装备";
			case "shopex_trade":
				return "ShopEX交易";
			case "netcn_trade":
				return "万网交易";
			case "external_trade":
				return "统一外部交易";
			}
			return type;
		}

		/// <summary>
		/// Sent as the Type filter of every sold-trades request.
		/// </summary>
		public string OrderType
		{
			get;
			set;
		}

		/// <summary>
		/// Each entry is a separate download step filtered by that status; an empty list means one
		/// download with no status filter.
		/// </summary>
		public List<string> StatusList
		{
			get
			{
				return this._statusList;
			}
			set
			{
				this._statusList = value;
			}
		}

		/// <summary>
		/// Runs on the download thread. For each status it restarts at page 1, fetches all pages
		/// and then advances _step. With an empty list _step stays 1, which already exceeds Count
		/// 0, so the save loop's end condition still holds once isAllDown is set.
		/// </summary>
		private void DownLoadOrders()
		{
			if (this.StatusList.Count == 0)
			{
				this.DownLoadOrders(null);
			}
			else
			{
				while (this._step <= this.StatusList.Count)
				{
					this._pageNo = 1;
					string status = this.StatusList[this._step - 1];
					this.DownLoadOrders(status);
					this._step++;
				}
			}
			this.isAllDown = true;
		}

		/// <summary>
		/// Fetches one page for the given status, appends its trades and calls itself for the next
		/// page; an API error is turned into an exception so it reaches the retry prompt.
		/// </summary>
		private void DownLoadOrders(string status)
		{
			try
			{
				Top.Api.Request.TradesSoldGetRequest reqTradesSoldGet = new Top.Api.Request.TradesSoldGetRequest();
				reqTradesSoldGet.Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, pic_path, num_iid, num, price, cod_fee, cod_status, shipping_type, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, orders";
				reqTradesSoldGet.PageSize = (long)this._pageSize;
				reqTradesSoldGet.PageNo = this._pageNo;
				reqTradesSoldGet.StartCreated = this.StartCreated;
				reqTradesSoldGet.EndCreated = this.EndCreated;
                reqTradesSoldGet.Type = this.OrderType;
				reqTradesSoldGet.Status = status;
				Top.Api.Response.TradesSoldGetResponse response = TBApi.TopXmlClient.Execute<Top.Api.Response.TradesSoldGetResponse>(reqTradesSoldGet, UserService.CurrentShop.SessionKey);
				if (response.IsError)
				{
					throw new Exception(response.ErrMsg);
				}
				// The lock keeps the save thread from reading the list while a page is being
				// appended.
				lock (this._tradeList)
				{
					if (response.Trades != null)
					{
						this._tradeList.AddRange(response.Trades);
					}
				}
                // _lastStep starts at 0, so the first page of each step adds that step's total
                // once and its later pages do not add it again.
                if (_lastStep != _step)
                {
                    _lastStep = _step;
				    this._totalResults += response.TotalResults;
                }
				long? pageSize = reqTradesSoldGet.PageSize;
				// Example: page 2 of 30 with 75 results gives 60 < 75, so page 3 is requested;
				// page 3 gives 90, which stops.
				if ((this._pageNo * pageSize.GetValueOrDefault() < response.TotalResults && pageSize.HasValue))
				{
					this._pageNo++;
					this.DownLoadOrders(status);
				}
			}
            catch (Exception ex)
            {
                // Yes repeats the same status and page without restarting the thread; No ends this
                // step at the failing page.
                if (Helper.UIHelper.ShowMessage(ex.Message + "\r\n是否重新下载出错的订单？",
                    "下载出错", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //重新下载，不重新启动主线程
                    this.DownLoadOrders(status);
                }
            }
		}

		/// <summary>
		/// Runs on the save thread. It prepares the progress bar on the UI thread, then loops:
		/// finish when everything is done, sleep when nothing is queued, otherwise save the trade
		/// at the front of the list.
		/// </summary>
		private void SaveOrders()
		{
            Invoke(new ThreadStart(() =>
            {
                this.proBarDown.Visible = true;
                this.proBarDown.Properties.Step = 1;
                this.proBarDown.Properties.ShowTitle = true;
                this.proBarDown.Properties.PercentView = true;
                this.proBarDown.Properties.Minimum = 0;
                this.proBarDown.Position = 0;
            }));
			int idx = 0;
			while (true)
			{
				// All three conditions are needed: downloads finished, nothing left to save, and
				// _step past the last status.
				if (this.isAllDown && this._tradeList.Count == 0 && this._step > this.StatusList.Count)
				{
					this._isProcessing = false;
					this.SetStatusText("下载完成。");
					string msg = "";
					if (this._totalResults > 0L)
					{
                        if (closeCount > 0)
                        {
						msg = string.Format("共下载订单 {0} 条，其中交易关闭订单 {1} 条。", this._totalResults, closeCount);
                        }
                        else
                        {
                        msg = string.Format("共下载订单 {0} 条。", this._totalResults);
                        }
                        // Adds one download and the count of non-closed trades to the shop
                        // statistics; 50 downloaded with 5 closed adds 45.
                        var log = TdStatService.GetShopTempLog(UserService.CurrentShop.ShopType, UserService.CurrentShop.ShopIdent);
                        log.DownloadOrderTimes += 1;
                        log.DownloadOrderCount += (int)this._totalResults - this.closeCount;
                        TdStatService.SetShopTempLog(log);
					}
					else
					{
						msg = "下载完成，没有下载到符合条件的订单。";
					}
					Invoke(new ThreadStart(() =>
					{
						Helper.UIHelper.ShowMessage(msg, "下载完成");
					}));
					// Setting DialogResult closes the modal dialog; _isProcessing was cleared
					// above so FormClosing lets it close.
					base.DialogResult = DialogResult.OK;
					break;
				}
				// A zero total means no page has reported yet, so the loop polls every 1.5
				// seconds.
				if (this._totalResults == 0L || this._tradeList.Count == 0)
				{
					this.SetStatusText("等待下载订单...");
					Thread.Sleep(1500);
				}
				else
				{
					this.SetStatusText("正在保存订单...");
					string status = "";
					if (this.StatusList.Count > 1)
					{
						// After the last step _step is Count + 1, so one is subtracted to show
						// Count of Count.
						status += string.Format("当前第 {0}/{1} 步，", this._step <= this.StatusList.Count ? this._step : (this._step - 1), this.StatusList.Count);
					}
					status += string.Format("保存订单 {0}/{1}。", idx + 1, this._totalResults);
					this.SetCounterStatusText(status);
					Invoke(new ThreadStart(() =>
					{
						this.proBarDown.Properties.Maximum = (int)this._totalResults;
						// While processing, the bar shows the trade being saved as already
						// counted, e.g. idx 4 shows position 5.
						this.proBarDown.Position = idx + (this._isProcessing ? 1 : 0);
					}));
					Top.Api.Domain.Trade trade;
					// The lock is held through SaveTrade, including its API calls, so the download
					// thread waits to append until this trade is handled; the trade is removed
					// only afterwards.
					lock (this._tradeList)
					{
						trade = this._tradeList[0];
						this._errorTimes = 0;
						this.SaveTrade(trade);
						this._tradeList.Remove(trade);
						idx++;
					}
				}
			}
		}

		/// <summary>
		/// Looks up an existing local trade by platform name, shop and trade number. A closed trade
		/// is counted and, if stored, deleted along with its orders, and nothing else is saved.
		/// Otherwise it builds or updates the record, aggregates item titles and counts, applies
		/// the title filters and order-taker extraction, adds logistics data, inserts or updates,
		/// then saves each line item.
		/// </summary>
		private void SaveTrade(Top.Api.Domain.Trade trade)
		{
			bool isNew = false;
			try
			{
				var trade1 = _bllTrade.GetByTradeNo("TaoBao", UserService.CurrentShop.ShopIdent, trade.Tid.ToString());
                if (trade.Status == "TRADE_CLOSED" || trade.Status == "TRADE_CLOSED_BY_TAOBAO")
                {
                    closeCount++;
                    if (trade1 != null)
                    {
                        _bllOrder.DeleteByTradeId(trade1.TradeId);
                        _bllTrade.Delete(trade1.TradeId);
                    }
                    return;
                }
				if (trade1 == null)
				{
					isNew = true;
					trade1 = new Garroren.Model.TradeInfo();
					trade1.ShopType = UserService.CurrentShop.ShopType;
					trade1.ShopIdent = UserService.CurrentShop.ShopIdent;
				}
				else
				{
					isNew = false;
				}
                // The full-detail trade replaces the listed one; a missing Trade raises an
                // exception so the retry logic below runs.
                if (IsDownFlag || IsDownNewAddr)
                {
				    _reqTradeFullinfoGet.Fields = "seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name";
				    _reqTradeFullinfoGet.Tid = trade.Tid;
				    var rspTradeFullinfoGet = TBApi.TopXmlClient.Execute(_reqTradeFullinfoGet, UserService.CurrentShop.SessionKey);
                
				    var fulledTrade = rspTradeFullinfoGet.Trade;
				    if (fulledTrade == null)
				    {
				        throw new Exception(rspTradeFullinfoGet.ErrMsg);
				    }
				    trade = fulledTrade;
                }
				trade1.Visible = true;
				trade1.TradeNo = trade.Tid.ToString();
				trade1.BuyerIdent = trade.BuyerNick;
				// Money fields arrive as strings; empty values become 0.
				trade1.GoodsMoney = (string.IsNullOrEmpty(trade.TotalFee) ? 0.0 : Convert.ToDouble(trade.TotalFee));
				trade1.PostFee = (string.IsNullOrEmpty(trade.PostFee) ? 0.0 : Convert.ToDouble(trade.PostFee));
				// Uses the real point fee when it is nonzero, otherwise the point fee.
				trade1.PayFeePoint = (int)((trade.RealPointFee == 0L) ? trade.PointFee : trade.RealPointFee);
				trade1.TotalCash = (string.IsNullOrEmpty(trade.Payment) ? 0.0 : Convert.ToDouble(trade.Payment));
				trade1.SellerRecvRefund = (string.IsNullOrEmpty(trade.Payment) ? 0.0 : Convert.ToDouble(trade.Payment));
				trade1.State = trade.Status;
				trade1.StateDesc = StatusApiToCsv(trade);
				// Buyer message and memo are joined with a space, cut to 255 characters, then
				// stripped of line breaks.
				trade1.BuyerRemark = TextHelper.FixLen(trade.BuyerMessage + " " + trade.BuyerMemo, 255, true).Replace("\r","").Replace("\n","");
				trade1.ReceiverName = trade.ReceiverName;
				trade1.TransportType = trade.ShippingType;
				trade1.ReceiverPhone = trade.ReceiverPhone;
				trade1.ReceiverMobile = trade.ReceiverMobile;
				// A missing creation or payment time is stored as DateTime.MaxValue.
				trade1.CreateTime = (string.IsNullOrEmpty(trade.Created) ? DateTime.MaxValue : DateTime.Parse(trade.Created));
				trade1.PayTime = (string.IsNullOrEmpty(trade.PayTime) ? DateTime.MaxValue : DateTime.Parse(trade.PayTime));
				trade1.GoodsTitle = trade.Title;
				trade1.SellerRemark = TextHelper.FixLen(trade.SellerMemo, 255, true).Replace("\r","").Replace("\n","");
				trade1.InvoiceTitle = trade.InvoiceName;
				trade1.ReceiverZip = trade.ReceiverZip;
				trade1.ReceiverState = trade.ReceiverState;
				trade1.ReceiverCity = trade.ReceiverCity;
				trade1.ReceiverDistrict = trade.ReceiverDistrict;
				trade1.ReceiverAddress = trade.ReceiverAddress;
				trade1.Type = trade.Type;
				trade1.TypeDesc = FrmTBDownOrderApi_.TradeTypeToDesc(trade.Type);

				// Items whose status maps to the closed text are skipped. Titles of the rest are
				// joined with full-width commas and their quantities summed, for example A×2,
				// closed B×1 and C×3 give "A，C" and 5. Any item in one of the three pending refund
				// states marks the trade as refunding.
				string goodsTitle = "";
				int goodsAmount = 0;
				foreach (Top.Api.Domain.Order order in trade.Orders)
				{
					string orderStatus = StatusApiToCsv(trade, order);
					if (orderStatus == "交易关闭")
					{
						continue;
					}
					if (order.RefundStatus == "WAIT_SELLER_AGREE" || 
						order.RefundStatus == "WAIT_BUYER_RETURN_GOODS" ||
						order.RefundStatus == "WAIT_SELLER_CONFIRM_GOODS")
					{
						trade1.RefundStatus = (int)Data.RefundStatus.REFUNDING;
					}
					goodsTitle = goodsTitle + order.Title + "，";
					goodsAmount += (int)order.Num;
				}
				if (goodsTitle.Length > 0)
				{
					goodsTitle = goodsTitle.Substring(0, goodsTitle.Length - 1);
				}
				trade1.GoodsTitle = goodsTitle;
				trade1.GoodsAmount = goodsAmount;

				// Each non-blank filter word is removed from the combined title before it is cut
				// to 255 characters.
				if (filter_word_array.Length > 0)
				{
					foreach (string word in filter_word_array)
					{
						if (word.Trim().Length > 0)
						{
							trade1.GoodsTitle = trade1.GoodsTitle.Replace(word, "");
						}
					}
				}
				trade1.GoodsTitle = TextHelper.FixLen(trade1.GoodsTitle, 255, true);

				// Takes the text between the first prefix and the last suffix in the seller
				// remark; with prefix "[" and suffix "]", "ab[Tom]c" gives start 3 and end 6, so
				// "Tom". An empty prefix starts at 0 and an empty suffix ends at the remark's
				// length; a missing prefix or suffix, or an inverted pair, clears OrderTaker. When
				// the filter is off, OrderTaker is left as it was.
				if (filter_order_taker
					&& (order_taker_prefix.Length > 0 || order_taker_suffix.Length > 0))
				{
					int start = 0;
					int end = trade1.SellerRemark.Length;
					if (order_taker_prefix.Length > 0)
					{
						start = trade1.SellerRemark.IndexOf(order_taker_prefix);
						if (start > -1)
						{
							start += order_taker_prefix.Length;
						}
					}
					if (order_taker_suffix.Length > 0)
					{
						end = trade1.SellerRemark.LastIndexOf(order_taker_suffix);
					}
					if (start > -1 && end > -1 && start < end)
					{
						trade1.OrderTaker = trade1.SellerRemark.Substring(start, end - start);
						if (!string.IsNullOrEmpty(trade1.OrderTaker))
						{
							trade1.OrderTaker = TextHelper.FixLen(trade1.OrderTaker, 50, true);
						}
					}
					else
					{
						trade1.OrderTaker = "";
					}
				}

				string billNo = "";
				string corpName = "";
				// Only shipped or finished trades query logistics, and only the first shipping
				// record is used.
				if (trade.Status == "TRADE_FINISHED" || trade.Status == "WAIT_BUYER_CONFIRM_GOODS" || trade.Status == "TRADE_BUYER_SIGNED")
				{
					Top.Api.Request.LogisticsOrdersGetRequest reqLogisticsOrders = new Top.Api.Request.LogisticsOrdersGetRequest();
					reqLogisticsOrders.Fields = "out_sid,company_name";
					reqLogisticsOrders.Tid = trade.Tid;
					Top.Api.Response.LogisticsOrdersGetResponse rspLogisticsOrders = TBApi.TopXmlClient.Execute<Top.Api.Response.LogisticsOrdersGetResponse>(reqLogisticsOrders, UserService.CurrentShop.SessionKey);
					if (!rspLogisticsOrders.IsError && rspLogisticsOrders.Shippings.Count > 0)
					{
						billNo = (rspLogisticsOrders.Shippings[0].OutSid ?? "");
						corpName = (rspLogisticsOrders.Shippings[0].CompanyName ?? "");
					}
				}
				// A positive seller flag is stored as 200 plus the flag, e.g. 3 becomes 203; zero
				// or less becomes 0.
				int sellerFlag = (trade.SellerFlag <= 0L) ? 0 : (200 + (int)trade.SellerFlag);
				// New trades get delivery details when any were found; finished trades are marked
				// self-printed and self-shipped, others unprinted and unshipped. Add returns the
				// id that the line items are saved under.
				if (isNew)
				{
					if (!string.IsNullOrEmpty(billNo) || !string.IsNullOrEmpty(corpName))
					{
						trade1.DlyCorp = corpName;
						trade1.DlyBillNo = billNo;
					}
					if (trade1.State == "TRADE_FINISHED")
					{
						trade1.DlyBillStatus = (int)Data.BillStatus.SelfPrint;
						trade1.ShipBillStatus = (int)Data.BillStatus.SelfPrint;
						trade1.ShipStatus = (int)Data.ShipStatus.SELF_SHIP;
					}
					else
					{
						trade1.DlyBillStatus = (int)Data.BillStatus.Unprint;
						trade1.ShipBillStatus = (int)Data.BillStatus.Unprint;
						trade1.ShipStatus = (int)Data.ShipStatus.UNSHIP;
					}
                    trade1.SellerFlag = sellerFlag;
					int tradeId = _bllTrade.Add(trade1);
					trade1.TradeId = tradeId;
				}
				else
				{
                    // An existing flag is kept when the remote trade has none, and delivery
                    // details are overwritten only when logistics returned something; print and
                    // ship states are not changed on update.
                    trade1.SellerFlag = (sellerFlag == 0) ? trade1.SellerFlag : sellerFlag;
					if (!string.IsNullOrEmpty(billNo) || !string.IsNullOrEmpty(corpName))
					{
						trade1.DlyCorp = corpName;
						trade1.DlyBillNo = billNo;
					}
					_bllTrade.Update(trade1);
				}
				// Every item, including closed ones, is passed on because SaveOrder deletes stored
				// closed items.
				foreach (Top.Api.Domain.Order order2 in trade.Orders)
				{
					this.SaveOrder(trade, order2, trade1.TradeId);
				}
			}
			catch (Exception ex)
			{
                // The first three failures wait 2 seconds, show the attempt number and call
                // SaveTrade again with the current trade value, which is the full-detail one if it
                // was fetched. The fourth resets the count and asks the user, where Yes starts
                // another round. The exception is logged after the retry returns.
                this._errorTimes++;
                if (this._errorTimes > this.MAX_ERROR_TIMES)
                {
					this._errorTimes = 0;
                    if (Helper.UIHelper.ShowMessage(
                            string.Format("保存订单{0}过程中出错！\r\n{1}\r\n是否重新下载这条订单？", trade.Tid, ex.Message), 
                            "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                    {
                        //重新下载，不重新启动主线程
                        this.SaveTrade(trade);
                    }
                }
                else
                {
                    Thread.Sleep(2000);
					this.SetStatusText(string.Format("订单{0}保存出错，正在第{1}次尝试重新下载...", trade.Tid, this._errorTimes));
                    //重新下载，不重新启动主线程
                    this.SaveTrade(trade);
                }
				Logger.Error(ex.ToString());
			}
		}


		/// <summary>
		/// Builds a local order from one line item. Closed items are deleted by trade id and item
		/// number and nothing else is saved. Filter words are removed from ItemName only, so
		/// OriginalName keeps the full title. An existing row is matched by item number, otherwise
		/// by original name and attributes, and is updated under its OrderId; with no match a new
		/// row is added.
		/// </summary>
		private void SaveOrder(Top.Api.Domain.Trade trade, Top.Api.Domain.Order order, int tradeId)
		{
			Garroren.Model.OrderInfo orderInfo = new Garroren.Model.OrderInfo();
			orderInfo.TradeId = tradeId;
			orderInfo.OriginalName = order.Title;
			orderInfo.ItemName = order.Title;
			orderInfo.DealPrice = (string.IsNullOrEmpty(order.Price) ? 0.0 : Convert.ToDouble(order.Price));
			orderInfo.DealCount = (int)order.Num;
			// The SKU outer id is preferred; the item's outer id is used when the SKU one is
			// empty.
			orderInfo.StockCode = (string.IsNullOrEmpty(order.OuterSkuId) ? order.OuterIid : order.OuterSkuId);
			orderInfo.SellCode = orderInfo.StockCode;
			orderInfo.StockAttr = order.SkuPropertiesName;
			orderInfo.ItemMeal = order.ItemMealName;
			orderInfo.Status = order.Status;
			orderInfo.ItemCode = order.NumIid.ToString();
			orderInfo.OrderNo = order.Oid.ToString();
			orderInfo.RefundState = order.RefundStatus;
			if (orderInfo.Status == "TRADE_CLOSED" || orderInfo.Status == "TRADE_CLOSED_BY_TAOBAO")
			{
				this._bllOrder.DeleteBy(tradeId, order.Oid.ToString());
				return;
			}

			if (filter_word_array.Length > 0)
			{
				foreach (string word in filter_word_array)
				{
					if (word.Trim().Length > 0)
					{
						orderInfo.ItemName = orderInfo.ItemName.Replace(word, "");
					}
				}
			}

            // Discount and adjustment are set only when the API supplied them, so otherwise the
            // model's defaults stay.
            if (!string.IsNullOrEmpty(order.DiscountFee))
            {
                orderInfo.DiscountFee = Convert.ToDouble(order.DiscountFee);
            }
            if (!string.IsNullOrEmpty(order.AdjustFee))
            {
                orderInfo.AdjustPrice = Convert.ToDouble(order.AdjustFee);
            }
			// The picture address is the item's picture path with "_sum.jpg" appended, or empty
			// when there is no path.
			orderInfo.GoodsPicUrl = (string.IsNullOrEmpty(order.PicPath)) ? "" : order.PicPath + "_sum.jpg";
			if (this.IsDownGoodsPic && !string.IsNullOrEmpty(orderInfo.GoodsPicUrl))
			{
				GoodsPicService.DownLoadPic(orderInfo.GoodsPicUrl);
				// Waits 100 ms after each picture download.
				Thread.Sleep(100);
			}
			Garroren.Model.OrderInfo orderInfo2 = this._bllOrder.GetBy(tradeId, orderInfo.OrderNo);
			if (orderInfo2 == null)
			{
				orderInfo2 = this._bllOrder.GetBy(tradeId, orderInfo.OriginalName, orderInfo.StockAttr);
			}
			if (orderInfo2 == null)
			{
				this._bllOrder.Add(orderInfo);
				return;
			}
			orderInfo.OrderId = orderInfo2.OrderId;
			this._bllOrder.Update(orderInfo);
		}

		/// <summary>
		/// Called from worker threads; when needed it re-invokes itself on the UI thread through a
		/// ParameterizedThreadStart and returns, and Invoke blocks the caller until the label is
		/// updated. SetCounterStatusText works the same way.
		/// </summary>
		private void SetStatusText(object text)
		{
			if (this.lblStatus.InvokeRequired)
			{
				this.Invoke(new ParameterizedThreadStart(this.SetStatusText), new object[]
				{
					text
				});
				return;
			}
			this.lblStatus.Text = text.ToString();
		}

        private void SetCounterStatusText(object text)
        {
            if (this.lblCounterStatus.InvokeRequired)
            {
                this.Invoke(new ParameterizedThreadStart(this.SetCounterStatusText), new object[]
				{
					text
				});
                return;
            }
            this.lblCounterStatus.Text = text.ToString();
        }

		/// <summary>
		/// While downloading or saving, closing is cancelled and the user is told to wait.
		/// </summary>
		private void FrmTBDownOrderApi_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this._isProcessing)
			{
				Helper.UIHelper.ShowMessage("正在下载订单，请下载完成后再关闭！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				e.Cancel = true;
			}
		}
        /// <summary>
        /// Filter settings copied from the current shop in the load handler.
        /// </summary>
        private string[] filter_word_array;
        private bool filter_order_taker = false;
        private string order_taker_prefix;
        private string order_taker_suffix;
        /// <summary>
        /// Last step whose total was added to _totalResults; starts at 0 so step 1 is counted.
        /// </summary>
        private int _lastStep;
    }
}
