/*
 * A dialog that prints delivery bills one shop at a time from trades grouped by shop. The
 * constructor fills the shop combo from the dictionary keys, and picking a shop shows its bill
 * paper size. Print assigns print numbers and previews the bills. When the preview returns OK, it
 * records the trades in hasPrintList, increments the shop's print-batch counter and removes the
 * shop from the combo. The form closes itself once every shop is removed, and closing earlier asks
 * whether to keep printing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.Model;
using LorbeTix.Biz;
using LorbeTix.Helper;
using Garroren.BLL;

namespace LorbeTix.PaiPai
{
    public partial class FrmPrintRemaind : BaseForm
    {
        public FrmPrintRemaind(Dictionary<string, List<TradeInfo>> list,List<AppConfigInfo> appConfigList,List<DeliveryBillSettingInfo> deliverylist, bool isReGeneratePrintNo)
        {
            InitializeComponent();
            _isReGeneratePrintNo = isReGeneratePrintNo;
            EscExit = true;
            _appConfigList = appConfigList;//全局设置项
            _list = list;
            _deliverylist = deliverylist;
            // The fields must be set before this call, because setting SelectedIndex there fires
            // cmbShop_SelectedIndexChanged, which reads _deliverylist.
            AnalyzeAndLoadData(list);
        }

        private Shop shopBll = new Shop();

        /// <summary>
        /// 所有已打印过的货品集合
        /// </summary>
        public List<TradeInfo> hasPrintList = new List<TradeInfo>();
        List<AppConfigInfo> _appConfigList;
        Dictionary<string, List<TradeInfo>> _list;
        List<DeliveryBillSettingInfo> _deliverylist;
        bool _isReGeneratePrintNo = false;

        private void AnalyzeAndLoadData(Dictionary<string, List<TradeInfo>> list)
        {
            string key=string.Empty;
            string[] ident=null;
            ShopInfo shopInfo=null;
            foreach (var item in list)
            {
                key = item.Key;
                // Keys take the form ShopType|||ShopIdent, so "T|||S" splits into {"T","S"}.
                // btnOK_Click rebuilds the same key to find the group again.
                ident = key.Split(new string[] { "|||" }, StringSplitOptions.None);
                shopInfo = shopBll.GetBy(ident[0],ident[1]);
                cmbShop.Properties.Items.Add(shopInfo);
            }
            // This requires a non-empty dictionary so that index 0 exists.
            cmbShop.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var shopInfo = this.cmbShop.SelectedItem as ShopInfo;
            var groupList = _list[shopInfo.ShopType + "|||" + shopInfo.ShopIdent];
            //预览
            UIHelper.GeneratePrintNo(groupList, _isReGeneratePrintNo);
            var dataset = UIHelper.GetUIDeliveryData(groupList, shopInfo);
            BillReportViewForm p = new BillReportViewForm(false, _appConfigList, shopInfo);
            var deliveryBillSettingInfo = new DeliveryBillSetting().GetModel(shopInfo.ShopType, shopInfo.ShopIdent);
            if (deliveryBillSettingInfo == null)
            {
                // With no saved setting, a fresh default instance supplies the stub flag.
                deliveryBillSettingInfo = new DeliveryBillSettingInfo();
            }
            p.SetUIData(dataset, true, deliveryBillSettingInfo .PrintStub=="Y");
            var result = p.ShowDialog();
            // Only a confirmed preview counts as printed. Cancelling leaves the shop in the combo
            // so it can be printed again.
            if (result == DialogResult.OK)
            {
                foreach (var item in groupList)
                {
                    hasPrintList.Add(item);
                }

                //更新打印批次
                var tempLogInfo = TdStatService.GetShopTempLog(shopInfo.ShopType, shopInfo.ShopIdent);
                tempLogInfo.PrintShippingTimes += 1;
                TdStatService.SetShopTempLog(tempLogInfo);

                // Once the last shop is removed, the form closes without the unfinished-shops
                // prompt, since FormClosing only asks while items remain.
                this.cmbShop.Properties.Items.Remove(shopInfo);

                if (this.cmbShop.Properties.Items.Count == 0)
                {
                    this.Close();
                    return;
                }
                this.cmbShop.SelectedIndex = 0;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmPrintRemaind_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Answering Yes cancels the close. Answering No, or an empty combo, lets the form
            // close.
            if (this.cmbShop.Properties.Items.Count > 0 && UIHelper.ShowMessage("所有的店铺数据未打印完，是否继续打印？\r\n 是：继续打印  否：关闭窗体", "信息提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            var shopInfo = this.cmbShop.SelectedItem as ShopInfo;
            // Paper-size settings are matched on both ShopType and ShopIdent. If there is no
            // match, the size label is cleared.
            var deliveryInfo = _deliverylist.Find(o => (o.ShopType.Equals(shopInfo.ShopType) && o.ShopIdent.Equals(shopInfo.ShopIdent)));
            if (deliveryInfo != null)
            {
                this.labelPaperType.Text = string.Format("发货单宽度：{0}cm    高度：{1}cm", deliveryInfo.PageWidth, deliveryInfo.PageHeight);
            }
            else
            {
                this.labelPaperType.Text = string.Empty;
            }
        }
    }
}
