/*
 * Covers two actions on the trade list's menus and popups. The first sends the receiver address of
 * each highlighted, not-yet-shipped trade to the shop platform through the Top.Api
 * shipping-address update request, then saves the trades that succeeded. The second is a popup
 * grid listing how reliably couriers reach the focused order's address. QueryPopUp fills this
 * list, and skips reloading while the key in _reachableListIden is unchanged. A double click on a
 * row closes the popup, and QueryResultValue then writes the chosen row's form to the order,
 * rechecks it and saves it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Top.Api.Request;
using Top.Api.Response;
using Garroren.Model;

using System.Data.OleDb;


using Garroren.BLL;
using Garroren.Utility;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;

namespace LorbeTix.Controls.PaiPai
{
    /// <summary>
    /// 系统截单记录列表
    /// </summary>
    public partial class UCPaiPaiDataList : System.Windows.Forms.UserControl
    {
        private void mibtnUploadRecAddr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The loop runs from the end so that removing an item leaves the unvisited indexes
            // valid. For [A waiting, B shipped], i=1 drops B and i=0 keeps A.
            List<TradeInfo> trades = GetHighLightTrades() ;
            for (int i = trades.Count - 1; i >= 0; i--)
            {
                TradeInfo tradeInfo = trades[i];
                // A trade is kept only if its state matches the waiting-for-shipment value,
                // compared ignoring case, because addresses can only be changed before shipping.
                if (!"WAIT_SELLER_SEND_GOODS".Equals(tradeInfo.State, StringComparison.OrdinalIgnoreCase))
                {
                    trades.Remove(tradeInfo);
                }
            }
            if (trades.Count == 0)
            {
                UIHelper.ShowMessage("没有可同步收货地址的订单！\r\n 只能更新发货前（即买家已付款，等待卖家发货状态）的交易的买家收货地址", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Every request uses the session key of the first remaining trade's shop.
            LoginInfo loginInfo = Biz.UserService.LoginUsers.Get(trades[0].ShopType, trades[0].ShopIdent);
            List<TradeInfo> lstSucc = new List<TradeInfo>();
            try
            {
                foreach (var item in trades)
                {
                    // ReceiverZip is sent only when it is exactly six characters long. "518000" is
                    // sent as is, while "51800" or "" is sent as null.
                    TradeShippingaddressUpdateRequest request = new TradeShippingaddressUpdateRequest
                    {
                        Tid =long.Parse( item.TradeNo ),
                        ReceiverName = item.ReceiverName,
                        ReceiverPhone = item.ReceiverPhone,
                        ReceiverMobile = item.ReceiverMobile,
                        ReceiverState = item.ReceiverState,
                        ReceiverCity = item.ReceiverCity,
                        ReceiverDistrict = item.ReceiverDistrict,
                        ReceiverAddress = item.ReceiverAddress,
                        ReceiverZip = item.ReceiverZip == null ? null : (item.ReceiverZip.Length == 6 ? item.ReceiverZip : null)
                    };
                    TradeShippingaddressUpdateResponse response = Biz.TBApi.TopXmlClient.Execute(request, loginInfo.SessionKey);
                    // The first error response stops the loop. The return still runs finally, so
                    // trades that were already updated are saved and counted.
                    if (response.IsError)
                    {
                        UIHelper.ShowMessage(string.Format("订单:{4} 同步收货地址出错\r\n{0} {1} {2} {3}", response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg,item.TradeNo), "同步收货地址出错", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    // An empty Modified value from the response is stored as DateTime.MaxValue.
                    item.LastUpdateTime = string.IsNullOrEmpty(response.Trade.Modified) ? DateTime.MaxValue : DateTime.Parse(response.Trade.Modified);
                    lstSucc.Add(item);
                }
            }
            catch (Exception ee)
            {
                UIHelper.ShowMessage(ee.Message, "同步收货地址出错");
            }
            finally
            {
                // Only the successful trades are written. The summary shows successes over the
                // filtered count, for example 3/5 when the fourth trade failed.
                if (lstSucc.Count > 0)
                {
                    Trade tradeBll = new Trade();
                    tradeBll.Update(lstSucc);

                    UIHelper.ShowMessage(string.Format("共 {0}/{1} 条订单同步收货地址成功。", lstSucc.Count,trades.Count ), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void popupMenuTrade_Popup(object sender, EventArgs e)
        {
            // This is checked each time the menu opens. The item is enabled only when the main
            // form exists, the current shop type is SingleTaoBao and TBApi reports a subscription.
            if (FrmMain.Instance != null && FrmMain.Instance.CurrentShopType == LorbeTix.ShopType.SingleTaoBao && Biz.TBApi.IsSubscribed)
            {
                mibtnUploadRecAddr.Enabled = true;
            }
            else
            {
                mibtnUploadRecAddr.Enabled = false;
            }
        }


        #region ---------------选择物流公司的上门靠谱度弹出框---------------

        private void repositoryItemPopupContainerEdit_Popup(object sender, EventArgs excep)
        {
        }

        /// <summary>
        /// Runs when the popup closes. It applies the focused reachability row to the focused order
        /// row.
        /// </summary>
        private void repositoryItemPopupContainerEdit_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            if (gvReachablePopup.FocusedRowHandle >= 0)
            {
                ReachableInfo selectReachableInfo = gvReachablePopup.GetRow(gvReachablePopup.FocusedRowHandle) as ReachableInfo;
                // FormName is filled in QueryPopUp only for couriers that match one of the user's
                // forms, so rows without a match cannot be chosen.
                if (string.IsNullOrEmpty(selectReachableInfo.FormName))
                {
                    UIHelper.ShowMessage("您没有设置该物流公司对应的面单，不可选择此项。","提示");
                    return;
                }

                TradeInfo tradeInfo = null;
                if (gvOrder.FocusedRowHandle > -1)
                {
                    tradeInfo = gvOrder.GetRow(gvOrder.FocusedRowHandle) as TradeInfo;
                }
                if (tradeInfo == null)
                {
                    return;
                }

                // Nothing is written when the chosen form equals the order's current DlyForm.
                if (selectReachableInfo != null && tradeInfo.DlyForm != selectReachableInfo.FormName)
                {
                    //更新订单 物流公司
                    tradeInfo.DlyForm = selectReachableInfo.FormName;

                    string mianDanMsg = "";
                    int mianDanStatus = 2;
                    // _CheckRowMianDan fills mianDanMsg, and that message becomes the tip on the
                    // order row's DlyForm cell.
                    _CheckRowMianDan(tradeInfo, out mianDanMsg);  //刷新 tradeInfo 是否有面单权限 
                    //设置行 tip
                    SetTipErrorInfo(gvOrder .FocusedRowHandle, colDlyForm, mianDanMsg, mianDanStatus);

                    LoginInfo info = Biz.UserService.LoginUsers.Get(tradeInfo.ShopType, tradeInfo.ShopIdent);
                    if (info != null)
                    {
                        //获取省市代码： regionid 
                        long regionid = Biz.TBDownOrderApi.GetRegionId(info.ShopState, info.ShopCity, info.ShopDistrict);
                        // CheckReachable runs only for a positive region id and when the main form
                        // exists.
                        if (regionid > 0 && FrmMain.Instance != null)
                        {
                            //开始查 物流公司对订单收件地址的上门靠谱度： 填充靠谱度面板。 更新 物流公司面单：
                            FrmMain.Instance.CheckReachable(regionid, tradeInfo);
                        }
                    }

                    //更新数据库
                    Trade trade = new Trade();
                    // This saves the new DlyForm whether or not the seller login or region lookup
                    // succeeded.
                    trade.Update(tradeInfo);
                }

                

            }
        }

        private void repositoryItemPopupContainerEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TradeInfo tradeInfo = null;
            if (gvOrder.FocusedRowHandle > -1)
            {
                tradeInfo = gvOrder.GetRow(gvOrder.FocusedRowHandle) as TradeInfo;
            }
            if (tradeInfo == null)
            {
                return;
            }
            // The key joins shop type, shop ident and the order's RegionId. Reopening the popup
            // for the same key keeps the loaded list and its focus.
            string newIden = string.Format("{0}{1}{2}", tradeInfo.ShopType, tradeInfo.ShopIdent, tradeInfo.RegionId);
            if (_reachableListIden == newIden)
            {
                return;
            }
            _reachableListIden = newIden;
            lblReachablePopup.Text = string.Format("双击行选中。 地址：{0} {1} {2} {3} ", tradeInfo.ReceiverState, tradeInfo.ReceiverCity, tradeInfo.ReceiverDistrict, tradeInfo.ReceiverAddress);
            LoginInfo seller = Biz.UserService.LoginUsers.Get(tradeInfo.ShopType, tradeInfo.ShopIdent);
            if (seller == null)
            {
                // Clearing the key makes the next opening try again instead of matching a cached
                // empty list.
                _reachableListIden = null;
                gcReachablePopup.DataSource = null;
                return;
            }
            long regionId = LorbeTix.Biz.TBDownOrderApi.GetRegionId(seller.ShopState, seller.ShopCity, seller.ShopDistrict);
            Reachable reachableBll = new Reachable();
            // The reachability rows run from the seller's region to the order's RegionId.
            List<ReachableInfo> dataSource = reachableBll.GetBy(regionId, tradeInfo.RegionId);

            List<UserKDFormsInfo> allKDFrom = userKDFormBll.GetList();
            if (allKDFrom.Count > 0 && dataSource.Count > 0)
            {
                // Each user form is matched on DlyCorpTBCode against the first row with that
                // CompanyCode. If two forms share a code, the one later in the list sets the
                // FormName.
                foreach (UserKDFormsInfo form in allKDFrom)
                {
                    ReachableInfo found = dataSource.Find(o => o.CompanyCode == form.DlyCorpTBCode);
                    if (found != null)
                    {
                        found.FormName = form.FormName;
                    }
                }
            }

            gcReachablePopup.DataSource = dataSource;

            // A descending sort on FormName is put ahead of any existing sort, so the list is
            // ordered by form name first.
            gvReachablePopup.SortInfo.Insert(0, new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colFormName, DevExpress.Data.ColumnSortOrder.Descending));

            if (dataSource != null)
            {
                // Focus goes to the row whose FormName equals the order's DlyForm. GetRowHandle
                // turns the list index into the row's handle in the sorted view.
                for (int i = 0; i < dataSource.Count; i++)
                {
                    if (dataSource[i].FormName == tradeInfo.DlyForm)
                    {
                        gvReachablePopup.FocusedRowHandle = gvReachablePopup.GetRowHandle(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 把选中行移到最中间，加亮。通过 单元格值，来 查找并定位
        /// </summary>
        private void PopupContainerFindRowByEditValue()
        {
            // Without an owner editor the popup is not attached to a cell, so there is nothing to
            // position.
            if (popupContainerReachable.OwnerEdit == null)
            {
                return;
            }
            TradeInfo tradeInfo = null;
            if (gvOrder.FocusedRowHandle > -1)
            {
                tradeInfo = gvOrder.GetRow(gvOrder.FocusedRowHandle) as TradeInfo;
            }
            if (tradeInfo == null)
            {
                return;
            }
            // The same matching as in QueryPopUp is used, but the list is read back from the grid
            // view's DataSource.
            List<ReachableInfo> dataSource = gvReachablePopup.DataSource as  List<ReachableInfo>;
            if (dataSource != null)
            {
                for (int i = 0; i < dataSource.Count; i++)
                {
                    if (dataSource[i].FormName == tradeInfo.DlyForm)
                    {
                        gvReachablePopup.FocusedRowHandle = gvReachablePopup.GetRowHandle(i);
                        return;
                    } 
                }
            
            }
        }

        void gvReachablePopup_DoubleClick(object sender, EventArgs e)
        {
            // The screen mouse position is converted to grid coordinates. Only a double click on a
            // data row closes the popup and so leads to QueryResultValue.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = gvReachablePopup.CalcHitInfo(gcReachablePopup.PointToClient(Control.MousePosition));
            if (hi.InRow)
            {
                PopupContainerClosePopup();
            }
        }

        private void PopupContainerClosePopup()
        {
            // OwnerEdit is checked before ClosePopup is called on it.
            if (popupContainerReachable.OwnerEdit != null)
            {
                popupContainerReachable.OwnerEdit.ClosePopup();
            }
        }

        private void gvReachablePopup_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles are not data rows, so they get no styling.
            if (e.RowHandle > -1)
            {
                ReachableInfo selectReachableInfo = gvReachablePopup.GetRow(e.RowHandle) as ReachableInfo;
                if (selectReachableInfo.CoverRemark != null)
                {
                    // A row turns light green when its cover remark contains either full-coverage
                    // word and its uncover remark is null, blank or the word for none.
                    if (selectReachableInfo.CoverRemark.Contains("全境") || selectReachableInfo.CoverRemark.Contains("全部"))
                    {
                        if (selectReachableInfo.UncoverRemark == null || selectReachableInfo.UncoverRemark.Trim().Length == 0 || selectReachableInfo.UncoverRemark == "无")
                        {
                            e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                        }
                    }
                }

            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, and the base class
            // always runs afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
