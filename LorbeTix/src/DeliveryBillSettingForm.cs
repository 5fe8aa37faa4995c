/*
 * Lets the user edit, per shop, how delivery slips are printed, and stores the result as app
 * config strings plus two settings records keyed by shop type and ident. Picking a shop in
 * cmbShops runs LoadShopSetting, which fills the title, memo, copy count and copy names from
 * config and then calls InitData to load both records into the controls. The copy link instead
 * points loginInfo at another shop and reloads its values. It also replaces the target shop's
 * custom slip file with the source shop's, first backing it up to ".tmp". OK runs SaveModel
 * against the shop in cmbShops and deletes the backup; Cancel copies the backup back. loginInfo,
 * both settings objects, isLoading and backupFiles carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;

using Garroren.Utility;


namespace LorbeTix
{
	public class DeliveryBillSettingForm : BaseForm
	{
        /// <summary>
        /// Errors from copying, restoring or deleting the custom slip file go only to this log; the
        /// user sees no message and the dialog carries on.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Loaded again on every LoadShopSetting call with GetModelList(null). Each FHS key is then
        /// looked up in it together with loginInfo's shop type and ident.
        /// </summary>
        List<Garroren.Model.AppConfigInfo> appConfigList = null;

        /// <summary>
        /// One business object per store: shipping print items, bill layout, and app config. All of
        /// them are used only through GetModel, insert, update and list calls in this form.
        /// </summary>
        Garroren.BLL.ShippingSetting shippingSettingBll = new Garroren.BLL.ShippingSetting();
        Garroren.BLL.DeliveryBillSetting deliveryBillSettingBll = new Garroren.BLL.DeliveryBillSetting();
        Garroren.BLL.AppConfig appConfigBll = new Garroren.BLL.AppConfig();

        /// <summary>
        /// Holds the shipping record for loginInfo's shop, or null when none is stored; SaveModel
        /// creates a new instance in that case.
        /// </summary>
        Garroren.Model.ShippingSettingInfo shippingSettingInfo = null;
        /// <summary>
        /// Never null once InitData has run. The same instance is handed to FrmCustomize, and
        /// SaveModel writes it back, so it carries whatever FrmCustomize leaves in it.
        /// </summary>
        Garroren.Model.DeliveryBillSettingInfo deliveryBillSettingInfo = null;

        /// <summary>
        /// The shop whose stored values are shown. Normally it is the cmbShops item, but after the
        /// copy link it is the source shop until SaveModel reads cmbShops again.
        /// </summary>
        LorbeTix.Data.LoginInfo loginInfo = null;
        /// <summary>
        /// Custom slip files backed up to ".tmp" in this dialog session; a later copy keeps the first backup.
        /// </summary>
        List<string> backupFiles = new List<string>();

		/// <summary>
		/// 构造函数
		/// </summary>
        public DeliveryBillSettingForm()
		{
			EscExit = false;
			InitializeComponent();
        }

        /// <summary>
        /// Set only around the shop selection in the Load handler.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeliveryBillSettingForm_Load(object sender, EventArgs e)
        {
            // While this is set, cmbPaperType_SelectedIndexChanged returns at once. Selecting the
            // first shop below loads its settings and sets the paper type without opening
            // FrmCustomize or changing the per-page options halfway through loading.
            isLoading = true;

            // Each item is a LoginInfo object, so SelectedItem can be cast straight back to
            // LoginInfo in the other handlers.
            foreach (LorbeTix.Data.LoginInfo logInfo in LorbeTix.Biz.UserService.LoginUsers)
            {
                cmbShops.Properties.Items.Add(logInfo);
            }
            // Either assignment raises cmbShops_SelectedIndexChanged, which is what loads the
            // chosen shop's settings while isLoading is still set.
            if (LorbeTix.Biz.UserService.CurrentShop != null)
            {
                cmbShops.SelectedItem = LorbeTix.Biz.UserService.CurrentShop;
            }
            else
            {
                cmbShops.SelectedIndex = 0;
            }

            // This must be cleared before the direct handler call below, otherwise that call would
            // return without applying the loaded paper type.
            isLoading = false;
            // 标签、邮票纸初始化
            cmbPaperType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Both lookups use loginInfo's shop type and ident. After the copy link, these are the
            // source shop's, so the source's records fill the form.
            shippingSettingInfo = this.shippingSettingBll.GetModel(
                 this.loginInfo.ShopType, this.loginInfo.ShopIdent);
            deliveryBillSettingInfo = deliveryBillSettingBll.GetModel(
                 this.loginInfo.ShopType, this.loginInfo.ShopIdent);
            // Controls such as BuyerID, MerchandiseIndex, MerchandiseName and MerchandiseCount are
            // not assigned here, so they keep their designer values, which SaveModel then stores.
            if (shippingSettingInfo != null)
            {
                this.OrderNum.Checked = shippingSettingInfo.OrderNum;
                this.SendTime.Checked = shippingSettingInfo.SendTime;
                this.BuyerName.Checked = shippingSettingInfo.BuyerName;
                this.BuyerPhone.Checked = shippingSettingInfo.BuyerPhone;
                this.BuyerTelephone.Checked = shippingSettingInfo.BuyerTelephone;
                this.BuyerAdd.Checked = shippingSettingInfo.BuyerAdd;
                this.BuyerMessage.Checked = shippingSettingInfo.BuyerMessage;
                this.SellerName.Checked = shippingSettingInfo.SellerName;
                this.SellerID.Checked = shippingSettingInfo.SellerID;
                this.SellerPhone.Checked = shippingSettingInfo.SellerPhone;
                this.SellerTelephone.Checked = shippingSettingInfo.SellerTelephone;
                this.SellerAdd.Checked = shippingSettingInfo.SellerAdd;
                this.SellerMessage.Checked = shippingSettingInfo.SellerMessage;
                this.MerchandisePostPrice.Checked = shippingSettingInfo.MerchandisePostPrice;
                this.MerchandiseAllCount.Checked = shippingSettingInfo.MerchandiseAllCount;
                this.MerchandiseAllPostPrice.Checked = shippingSettingInfo.MerchandiseAllPostPrice;
                this.MerchandiseAllDisCount.Checked = shippingSettingInfo.MerchandiseAllDisCount;
                this.MerchandiseDiscount.Checked = shippingSettingInfo.MerchandiseDiscount;
                this.MerchandisePic.Checked = shippingSettingInfo.MerchandisePic;
                this.ShopName.Checked = shippingSettingInfo.ShopName;
                this.ShopURL.Checked = shippingSettingInfo.ShopURL;
                this.chkCodFee.Checked = shippingSettingInfo.CodFee;
                // A stored size of 0 means unset and shows 20 for the title and 10 for content.
                // With no shipping record at all, both combos take their first entry, "10".
                LorbeTix.Helper.UIHelper.SelectByText(cmbTitle, shippingSettingInfo.TitleSize == 0 ? "20" : shippingSettingInfo.TitleSize.ToString());
                LorbeTix.Helper.UIHelper.SelectByText(cmbContent, shippingSettingInfo.ContentSize == 0 ? "10" : shippingSettingInfo.ContentSize.ToString());
                this.DlyCompany.Checked = shippingSettingInfo.DlyCompany;
                this.DlyNum.Checked = shippingSettingInfo.DlyNum;
                this.checkEInvoiceTitle.Checked = shippingSettingInfo.InvoiceTitle;
                this.checkEQRCode.Checked = shippingSettingInfo.QRCode;
            }
            else
            {
                cmbTitle.SelectedIndex = 0;
                cmbContent.SelectedIndex = 0;
            }

            if (deliveryBillSettingInfo == null)
            {
                deliveryBillSettingInfo = new Garroren.Model.DeliveryBillSettingInfo();
                // This runs after LoadShopSetting has set comboBoxEdit1 from "FHS.PrintStub", so a
                // shop without a stored bill record always shows the first entry, one copy.
                comboBoxEdit1.SelectedIndex = 0;
            }

            // 打印模板
            if (deliveryBillSettingInfo.PrintMode.Equals("Advance"))
                this.rbtAdvPrint.Checked = true;
            else
                this.rbtSimplePrint.Checked = true;

            // 打印编号
            this.chkPrintBarcode.Checked = deliveryBillSettingInfo.PrintBarcode.Equals("Y");

            // 小数保留位数
            this.txtDecimalPosition.Text = String.IsNullOrEmpty(deliveryBillSettingInfo.DecimalPosition) ? "2" : deliveryBillSettingInfo.DecimalPosition;

            // 类型加载随店铺变化
            string xmlFileName;
            LorbeTix.Data.LoginInfo info;
            // Only a stored paper type of "4" (custom) touches the custom slip file. Other paper
            // types leave it alone.
            if (deliveryBillSettingInfo.PaperType.Equals("4"))
            {
                info = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;
                // After a normal shop change, cmbShops_SelectedIndexChanged has made loginInfo the
                // selected shop, so the ShopIds match and nothing is copied. They differ only
                // after the copy link has set loginInfo to the source shop.
                if (info != null && this.loginInfo != null && info.ShopId != this.loginInfo.ShopId)
                {
                    // xmlFileName belongs to the target shop shown in cmbShops, and
                    // otherShopXMLFileName to the source shop in loginInfo.
                    xmlFileName = LorbeTix.Biz.ReportConfig.GetCustomizeShipReportFile(info);
                    string otherShopXMLFileName = LorbeTix.Biz.ReportConfig.GetCustomizeShipReportFile(this.loginInfo);
                    try
                    {
                        // The first copy into a target file is the only one that makes a backup.
                        // Cancel and OK then restore or drop the state from before any copy in
                        // this session.
                        if (File.Exists(xmlFileName) && !backupFiles.Contains(xmlFileName))
                        {
                            string tmpFileName = xmlFileName + ".tmp";
                            // Overwrite is on, so a ".tmp" left from an earlier session is
                            // replaced by the current file.
                            File.Copy(xmlFileName, tmpFileName, true);
                            // The path is recorded only after the backup copy succeeds. If that
                            // copy throws, the next attempt tries the backup again.
                            backupFiles.Add(xmlFileName);
                        }
                        // A failure in either copy is only logged, and the dialog goes on loading
                        // the remaining settings.
                        File.Copy(otherShopXMLFileName, xmlFileName, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("复制自定义快递单错误：" + ex.ToString());
                    }
                }
            }

            // 是否是第一次显示自定义纸张类型
            bool firstInitCustomize = this.cmbPaperType.SelectedIndex.Equals(3) && deliveryBillSettingInfo.PaperType.Equals("4");

            // 纸张类型
            this.cmbPaperType.SelectedIndex = Convert.ToInt32(deliveryBillSettingInfo.PaperType) - 1;

            // When the paper type was already Custom and stays Custom, assigning the same index
            // raises no SelectedIndexChanged. The handler is therefore called directly to refresh
            // the controls and open FrmCustomize. During form load that call returns at once
            // because isLoading is set, and the call at the end of the Load handler covers the
            // case.
            if (firstInitCustomize)
            {
                cmbPaperType_SelectedIndexChanged(null, null);
            }

            // 打印发货单号
            this.chkPrintStub.Checked = deliveryBillSettingInfo.PrintStub.Equals("Y");

            // 打印发货单数量
            if (deliveryBillSettingInfo.BillCountPerPage.Equals("One"))
                this.rbtOnePerPage.Checked = true;
            else
                this.rbtManyPerPage.Checked = true;
        }

		/// <summary>
		/// 取消按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
            // Cancel works on the shop currently in cmbShops. It restores that shop's custom slip
            // file from its ".tmp" backup. No settings record is written on this path.
            LorbeTix.Data.LoginInfo info = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;
            if (info != null)
            {
                string xmlFileName = LorbeTix.Biz.ReportConfig.GetCustomizeShipReportFile(info);
                string tmpFileName = xmlFileName + ".tmp";
                try
                {
                    if (File.Exists(tmpFileName))
                    {
                        // The backup is deleted only after the restore copy succeeds. If the copy
                        // throws, the ".tmp" file stays on disk.
                        File.Copy(tmpFileName, xmlFileName, true);
                        File.Delete(tmpFileName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("还原自定义快递单错误：" + ex.ToString());
                }
            }
			// The form closes whether or not the restore worked.
			this.Close();
        }

		/// <summary>
		/// 保存按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
            // The chkPrintStub caption reads as "do not print copy names". While it is unchecked a
            // copy count must be chosen, otherwise focus moves to comboBoxEdit1 and nothing is
            // saved.
            if (!this.chkPrintStub.Checked)
            {
                // The copy-count combo allows no typing, so its Text is empty only when no entry
                // is selected.
                if (string.IsNullOrEmpty(comboBoxEdit1.Text))
                {
                    this.comboBoxEdit1.Focus();
                    return;
                }
            }

            // When SaveModel returns false the dialog stays open and the ".tmp" backup is kept, so
            // Cancel can still restore the file.
            if (this.SaveModel())
            {
                LorbeTix.Data.LoginInfo info = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;
                if (info != null)
                {
                    string xmlFileName = LorbeTix.Biz.ReportConfig.GetCustomizeShipReportFile(info);
                    string tmpFileName = xmlFileName + ".tmp";
                    try
                    {
                        // After a successful save the backup is discarded, keeping the copied
                        // custom slip file.
                        if (File.Exists(tmpFileName))
                        {
                            File.Delete(tmpFileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("删除自定义快递单错误：" + ex.ToString());
                    }
                }
                // Reached only after a successful save; a failed save keeps the dialog open.
                this.Close();
            }
        }

		/// <summary>
		/// 保存
		/// </summary>
		private bool SaveModel()
		{
            // The target shop is read from cmbShops again because, after a copy from another shop,
            // loginInfo points at the source shop. Everything below is stored under the shop shown
            // in cmbShops, never under the source.
            loginInfo = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;
            // These FHS keys are the same ones LoadShopSetting reads back. Each is stored with the
            // shop from cmbShops that was just assigned to loginInfo.
            LorbeTix.Helper.UIHelper.SetConfig("FHS.BillTitle", this.txtTitle.Text, loginInfo);
            LorbeTix.Helper.UIHelper.SetConfig("FHS.BillMemo", this.txtMemo.Text, loginInfo);
            // The copy count is stored 1-based: "打印3联" at index 2 is saved as "3", and
            // LoadShopSetting subtracts 1 again.
            LorbeTix.Helper.UIHelper.SetConfig("FHS.PrintStub", (this.comboBoxEdit1.SelectedIndex + 1).ToString(), loginInfo);
            // Empty copy names are saved as the same defaults LoadShopSetting shows, so an empty
            // name never reaches storage.
            LorbeTix.Helper.UIHelper.SetConfig("FHS.First", String.IsNullOrEmpty(txtFirst.Text) ? "第一联" : txtFirst.Text, loginInfo);
            LorbeTix.Helper.UIHelper.SetConfig("FHS.Second", String.IsNullOrEmpty(txtSecond.Text) ? "第二联" : txtSecond.Text, loginInfo);
            LorbeTix.Helper.UIHelper.SetConfig("FHS.Third", String.IsNullOrEmpty(txtThird.Text) ? "第三联" : txtThird.Text, loginInfo);
            LorbeTix.Helper.UIHelper.SetConfig("FHS.Four", String.IsNullOrEmpty(txtFour.Text) ? "第四联" : txtFour.Text, loginInfo);
            
            // 是否打印发货单号
            deliveryBillSettingInfo.PrintStub = this.chkPrintStub.Checked ? "Y" : "N";
            // 纸张类型
            deliveryBillSettingInfo.PaperType = Convert.ToString(this.cmbPaperType.SelectedIndex + 1);
            // 纸张的方向
            deliveryBillSettingInfo.Orientation = "Z";
            // PaperType is the combo index plus one ("1" to "4"), which InitData turns back into
            // an index. Sizes are given in millimetres and divided by 10 to get centimetres, e.g.
            // A4 210 x 297 is stored as "21" x "29.7".
            switch (this.cmbPaperType.SelectedIndex)
            {
                case 0:
                    deliveryBillSettingInfo.PageWidth = Convert.ToString(Helper.ConvertHelper.ParseDecimal(210, 210) / 10);
                    deliveryBillSettingInfo.PageHeight = Convert.ToString(Helper.ConvertHelper.ParseDecimal(297, 297) / 10);
                    break;
                // A5 is 210 x 149 mm, stored as "21" x "14.9".
                case 1:
                    deliveryBillSettingInfo.PageWidth = Convert.ToString(Helper.ConvertHelper.ParseDecimal(210, 210) / 10);
                    deliveryBillSettingInfo.PageHeight = Convert.ToString(Helper.ConvertHelper.ParseDecimal(149, 149) / 10);
                    break;
                // The 1/3 A4 continuous sheet is 235 x 94 mm, stored as "23.5" x "9.4".
                case 2:
                    deliveryBillSettingInfo.PageWidth = Convert.ToString(Helper.ConvertHelper.ParseDecimal(235, 235) / 10);
                    deliveryBillSettingInfo.PageHeight = Convert.ToString(Helper.ConvertHelper.ParseDecimal(94, 94) / 10);
                    break;
                // Custom keeps the width and height already on deliveryBillSettingInfo.
                // FrmCustomize is handed this same instance.
                case 3:
                    break;
                // Any index outside 0 to 3, such as -1 when nothing is selected, gets the A4
                // sizes. PaperType is then "0", since -1 + 1 = 0.
                default:
                    deliveryBillSettingInfo.PageWidth = Convert.ToString(Helper.ConvertHelper.ParseDecimal(210, 210) / 10);
                    deliveryBillSettingInfo.PageHeight = Convert.ToString(Helper.ConvertHelper.ParseDecimal(297, 297) / 10);
                    break;
            }

            //是否打印页码 暂时设为false
            deliveryBillSettingInfo.PrintPageNo = "N";
            //是否打印编号
            deliveryBillSettingInfo.PrintBarcode = this.chkPrintBarcode.Checked ? "Y" : "N";
            //小数位数
            deliveryBillSettingInfo.DecimalPosition = Convert.ToString(Helper.ConvertHelper.ParseInt(this.txtDecimalPosition.Text, 2));

            // 每页打印几个
            if (this.rbtOnePerPage.Checked)
                deliveryBillSettingInfo.BillCountPerPage = "One";
            else if(this.rbtManyPerPage.Checked)
                deliveryBillSettingInfo.BillCountPerPage = "Many";

            // 打印模板
            if (this.rbtAdvPrint.Checked)
                deliveryBillSettingInfo.PrintMode = "Advance";
            else if (this.rbtSimplePrint.Checked)
                deliveryBillSettingInfo.PrintMode = "Simple";

            // Both records are keyed by the ShopType and ShopIdent of the shop from cmbShops.
            deliveryBillSettingInfo.ShopType = this.loginInfo.ShopType;
            deliveryBillSettingInfo.ShopIdent = this.loginInfo.ShopIdent;

            // Stays -1 only if neither write runs. Otherwise it takes the result of Insert or
            // Update.
            int result1 = -1;
            // Existence is checked against storage rather than the field. InitData replaces a
            // missing record with a new instance, so the field is non-null even when nothing is
            // stored yet.
            if (this.deliveryBillSettingBll.GetModel(
                this.loginInfo.ShopType, this.loginInfo.ShopIdent) == null)
                result1 = this.deliveryBillSettingBll.Insert(deliveryBillSettingInfo);
            else
                result1 = this.deliveryBillSettingBll.Update(deliveryBillSettingInfo);

            // With no shipping record loaded, a new model is filled from the controls. After the
            // copy link, this object is the source shop's record, and it is relabelled to the
            // target below.
            if (this.shippingSettingInfo == null)
                this.shippingSettingInfo = new Garroren.Model.ShippingSettingInfo();

            shippingSettingInfo.OrderNum = this.OrderNum.Checked;
            shippingSettingInfo.SendTime = this.SendTime.Checked;
            // BuyerID and the other disabled designer checkboxes are stored from their current
            // state, which InitData never changes.
            shippingSettingInfo.BuyerID = this.BuyerID.Checked;
            shippingSettingInfo.BuyerName = this.BuyerName.Checked;
            shippingSettingInfo.BuyerPhone = this.BuyerPhone.Checked;
            shippingSettingInfo.BuyerTelephone = this.BuyerTelephone.Checked;
            shippingSettingInfo.BuyerAdd = this.BuyerAdd.Checked;
            shippingSettingInfo.BuyerMessage = this.BuyerMessage.Checked;
            shippingSettingInfo.SellerName = this.SellerName.Checked;
            shippingSettingInfo.SellerID = this.SellerID.Checked;
            shippingSettingInfo.SellerPhone = this.SellerPhone.Checked;
            shippingSettingInfo.SellerTelephone = this.SellerTelephone.Checked;
            shippingSettingInfo.SellerAdd = this.SellerAdd.Checked;
            shippingSettingInfo.SellerMessage = this.SellerMessage.Checked;
            shippingSettingInfo.MerchandiseIndex = this.MerchandiseIndex.Checked;
            shippingSettingInfo.MerchandiseNum = this.MerchandiseNum.Checked;
            shippingSettingInfo.MerchandiseCount = this.MerchandiseCount.Checked;
            shippingSettingInfo.MerchandiseName = this.MerchandiseName.Checked;
            shippingSettingInfo.MerchandiseAtt = this.MerchandiseAtt.Checked;
            shippingSettingInfo.MerchandisePrice = this.MerchandisePrice.Checked;
            shippingSettingInfo.MerchandisePostPrice = this.MerchandisePostPrice.Checked;
            shippingSettingInfo.MerchandiseAllPrice = this.MerchandiseAllPrice.Checked;
            shippingSettingInfo.MerchandiseAllCount = this.MerchandiseAllCount.Checked;
            shippingSettingInfo.MerchandiseAllPostPrice = this.MerchandiseAllPostPrice.Checked;
            shippingSettingInfo.MerchandiseAllDisCount = this.MerchandiseAllDisCount.Checked;
            shippingSettingInfo.MerchandiseAllPostAndAllPrice = this.MerchandiseAllPostAndAllPrice.Checked;
            shippingSettingInfo.MerchandiseDiscount = this.MerchandiseDiscount.Checked;
            shippingSettingInfo.MerchandisePic = this.MerchandisePic.Checked;
            shippingSettingInfo.ShopName = this.ShopName.Checked;
            shippingSettingInfo.ShopURL = this.ShopURL.Checked;
            shippingSettingInfo.CodFee = this.chkCodFee.Checked;
            // Empty font-size text falls back to the same 20 and 10 defaults that InitData uses.
            // The combos allow no typing, so any other text comes from their numeric lists.
            shippingSettingInfo.TitleSize = Convert.ToInt32(String.IsNullOrEmpty(cmbTitle.Text) ? "20" : cmbTitle.Text);
            shippingSettingInfo.ContentSize = Convert.ToInt32(String.IsNullOrEmpty(cmbContent.Text) ? "10" : cmbContent.Text);
            shippingSettingInfo.DlyCompany = this.DlyCompany.Checked;
            shippingSettingInfo.DlyNum = this.DlyNum.Checked;
            shippingSettingInfo.InvoiceTitle = this.checkEInvoiceTitle.Checked;
            shippingSettingInfo.QRCode = this.checkEQRCode.Checked;

            // The shop keys must be set before ExsistRecord, because that check and the later
            // write both rely on the model's own ShopType and ShopIdent.
            shippingSettingInfo.ShopType = this.loginInfo.ShopType;
            shippingSettingInfo.ShopIdent = this.loginInfo.ShopIdent;

            int result2 = -1;
            if (this.shippingSettingBll.ExsistRecord(shippingSettingInfo))
                result2 = this.shippingSettingBll.UpdateModel(shippingSettingInfo);
            else
                result2 = this.shippingSettingBll.InsertModel(shippingSettingInfo);
            // The save counts as successful only when both the bill record write and the shipping
            // record write return zero or more.
            return result1 >= 0 && result2 >= 0;
		}

		private void rbtH_CheckStateChanged(object sender, EventArgs e)
		{
			// Any paper other than A4 forces one slip per page.
			if(this.cmbPaperType.SelectedIndex != 0)
			{
                this.rbtOnePerPage.Checked = true;
                rbtManyPerPage.Visible = false;
			}
			else
			{
				this.rbtManyPerPage.Visible = true;
			}
		}

		/// <summary>
		/// On custom paper (index 3) this handler also forces one slip per page and hides the other
		/// option. The paper-type handler, by contrast, hides both options there.
		/// </summary>
		private void rbtOnePerPage_CheckStateChanged(object sender, EventArgs e)
		{
            // Same rule as the paper-type handler: any paper other than A4 keeps one slip per page
            // and hides the alternative.
            if(this.cmbPaperType.SelectedIndex != 0)
			{
                this.rbtOnePerPage.Checked = true;
                rbtManyPerPage.Visible = false;
			}
			else
			{
                rbtManyPerPage.Visible = true;
			}
		}

        private void cmbPaperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This guard keeps the handler from acting during the Load handler; see isLoading.
            if (isLoading) return;

            // An empty selection leaves all controls unchanged.
            if (cmbPaperType.SelectedIndex == -1) return;

            // Every option is made visible first, so each branch below only has to hide what does
            // not apply.
            labelControl8.Visible = true;
            rbtOnePerPage.Visible = true;
            rbtManyPerPage.Visible = true;
            // For A5 and 1/3 A4, one slip per page is forced and the many-per-page option is
            // hidden. Only A4 (index 0) offers both.
            if (cmbPaperType.SelectedIndex == 1 || cmbPaperType.SelectedIndex == 2)
            {
                // Forcing this radio on raises rbtOnePerPage_CheckStateChanged, which applies the
                // same one-per-page rule again.
                rbtOnePerPage.Checked = true;
                rbtManyPerPage.Visible = false;
            }
            else if (cmbPaperType.SelectedIndex == 0)
            {
                rbtManyPerPage.Visible = true;
            }
            else
            {
                // Custom paper hides the per-page controls and opens FrmCustomize modally for the
                // shop in cmbShops. It passes the same settings object that SaveModel later
                // stores.
                labelControl8.Visible = false;
                rbtOnePerPage.Visible = false;
                rbtManyPerPage.Visible = false;

                // 自定义纸张
                LorbeTix.Data.LoginInfo info = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;
                // This branch runs whenever the index becomes 3 outside the Load handler. Loading
                // any shop whose stored paper type is custom therefore opens FrmCustomize, through
                // the index change or the direct call in InitData.
                if (info != null)
                {
                    FrmCustomize customize = new FrmCustomize(this.deliveryBillSettingInfo, info);
                    // The dialog result is not checked, and the form carries on whatever the user
                    // chose there.
                    customize.ShowDialog();
                }
            }

            // Only the three fixed paper types show a size text. Custom hides the label because
            // its size comes from FrmCustomize.
            switch (cmbPaperType.SelectedIndex)
            {
                case 0:
                    lblPageSize.Text = String.Format("宽 x 高：21cm x 29.7cm");
                    lblPageSize.Visible = true;
                    break;
                case 1:
                    lblPageSize.Text = String.Format("宽 x 高：21cm x 14.85cm");
                    lblPageSize.Visible = true;
                    break;
                case 2:
                    lblPageSize.Text = String.Format("宽 x 高：23.5cm x 9.35cm");
                    lblPageSize.Visible = true;
                    break;
                default:
                    lblPageSize.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Only the point size changes; the family name of the label's current font is kept.
        /// </summary>
        private void cmbTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview label takes the chosen point size.
            label1.Font = new Font(label1.Font.FontFamily.Name, Convert.ToSingle(cmbTitle.Text));
        }

        private void cmbContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview label takes the chosen point size for content text.
            label2.Font = new Font(label2.Font.FontFamily.Name, Convert.ToSingle(cmbContent.Text));
        }

        /// <summary>
        /// Also raised when the Load handler makes its first selection, which is how the first
        /// shop's settings get loaded.
        /// </summary>
        private void cmbShops_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every shop change reloads all settings for that shop, including the custom slip file
            // step in InitData.
            this.loginInfo = this.cmbShops.SelectedItem as LorbeTix.Data.LoginInfo;
            LoadShopSetting();
        }

        private void LoadShopSetting()
        {
            // Re-reading the list each time means a shop change or copy shows stored values, not
            // unsaved edits from this dialog.
            appConfigList = appConfigBll.GetModelList(null);

            string billTitle = string.Empty;
            string billMemo = string.Empty;
            string first = string.Empty;
            string second = string.Empty;
            string third = string.Empty;
            string four = string.Empty;

            // All six text values and the copy count below are read for loginInfo's shop. After
            // the copy link, that is the source shop.
            billTitle = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.BillTitle",
                (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));
            billMemo = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.BillMemo",
                (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));
            first = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.First",
                (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));
            second = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.Second",
                (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));
            third = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.Third",
                (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));

            four = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.Four",
                (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));

            // Empty or missing values fall back to fixed defaults. The copy-name defaults match
            // those SaveModel writes for empty boxes.
            if (string.IsNullOrEmpty(billTitle))
            {
                billTitle = "发货单";
            }
            if (string.IsNullOrEmpty(billMemo))
            {
                billMemo = "如果您满意，请告诉您的朋友，如果您不满意，请悄悄的告诉我。谢谢您的惠顾！";
            }

            if (string.IsNullOrEmpty(first))
            {
                first = "第一联";
            }
            if (string.IsNullOrEmpty(second))
            {
                second = "第二联";
            }
            if (string.IsNullOrEmpty(third))
            {
                third = "第三联";
            }
            if (string.IsNullOrEmpty(four))
            {
                four = "第四联";
            }

            txtTitle.Text = billTitle;
            txtMemo.Text = billMemo;
            txtFirst.Text = first;
            txtSecond.Text = second;
            txtThird.Text = third;
            txtFour.Text = four;

            string printStub = LorbeTix.Helper.UIHelper.GetFHPreferences(appConfigList, "FHS.PrintStub",
               (this.loginInfo.ShopType), (this.loginInfo.ShopIdent));

            // The stored copy count is 1-based: "3" selects index 2, "打印3联". A missing value
            // selects the first entry.
            if (!string.IsNullOrEmpty(printStub))
            {
                comboBoxEdit1.SelectedIndex = Convert.ToInt32(printStub) - 1;
            }
            else
            {
                comboBoxEdit1.SelectedIndex = 0;
            }

            // InitData is called last because it may reset comboBoxEdit1 and needs loginInfo
            // already set.
            InitData();
        }

        private void lnkCopyDlySetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's form-relative location is converted to screen coordinates and moved down
            // by the link's height, so FrmSelectShop opens just below the link.
            Point p = this.PointToScreen(this.lnkCopyDlySetting.Location);
            p.Y += this.lnkCopyDlySetting.Height;
            // p is the screen point just below the link. The return value of ShowDialog decides
            // whether anything changes.
            FrmSelectShop frm = new FrmSelectShop(p);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // cmbShops is left unchanged, so the form shows the source shop's values while
                // saving still stores them under the shop in cmbShops.
                loginInfo = (LorbeTix.Data.LoginInfo)frm.SelectedShop;
                // Reloads every field from the source shop. Through InitData, this may also copy
                // the source's custom slip file over the target's.
                LoadShopSetting();
            }
        }

        private void rbtSimplePrint_CheckedChanged(object sender, EventArgs e)
        {
            // Simple mode prints no title or memo, so those fields are disabled. Only the newly
            // checked radio acts, since both share radio group 0.
            if (this.rbtSimplePrint.Checked == true)
            {
                this.txtTitle.Enabled = false;
                this.txtMemo.Enabled = false;
            }
        }

        /// <summary>
        /// Together with the handler above, this keeps the title and memo boxes in step with the
        /// radio group, including when InitData sets a radio.
        /// </summary>
        private void rbtAdvPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbtAdvPrint.Checked == true)
            {
                this.txtTitle.Enabled = true;
                this.txtMemo.Enabled = true;
            }
        }

        private void checkEQRCode_CheckedChanged(object sender, EventArgs e)
        {
            // Showing the QR code requires "qrcode.png" in the user data folder of loginInfo,
            // otherwise the box is unchecked again. This also runs when InitData restores a stored
            // QRCode flag, so a missing file brings up the message while loading. After a copy
            // from another shop, the source shop's folder is the one checked.
            if (this.checkEQRCode.Checked)
            {
                // The file is looked up in loginInfo's user data folder, joined with a backslash.
                string qrCodeFile = string.Format("{0}\\qrcode.png",
                    LorbeTix.Biz.UserService.GetUserDataDir(this.loginInfo));
                if (!File.Exists(qrCodeFile))
                {
                    LorbeTix.Helper.UIHelper.ShowMessage("您所选择的店铺没有生成二维码，请先在店铺信息中配置！", "文件不存在");
                    // Unchecking raises this handler again, but then Checked is false and it does
                    // nothing.
                    checkEQRCode.Checked = false;
                    return;
                }
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns epError and toolTip1, which InitializeComponent creates with it, so
            // disposing it releases both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ErrorProvider epError;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        /// <summary>
        /// rbtSimplePrint and rbtAdvPrint share radio group 0. Stored PrintMode is "Simple" or
        /// "Advance".
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rbtSimplePrint;
        private DevExpress.XtraEditors.CheckEdit rbtAdvPrint;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.MemoEdit txtMemo;
        /// <summary>
        /// rbtOnePerPage and rbtManyPerPage share radio group 1. Only rbtOnePerPage has a state
        /// handler wired to it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit rbtOnePerPage;
        private DevExpress.XtraEditors.CheckEdit rbtManyPerPage;
        private DevExpress.XtraEditors.CheckEdit chkPrintStub;
        private DevExpress.XtraEditors.CheckEdit chkPrintBarcode;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// Integer spin editor with a maximum of 6 and a designer value of 2. SaveModel parses its
        /// text and falls back to 2.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit txtDecimalPosition;
        /// <summary>
        /// Item order is A4, A5, 1/3 A4 and custom. The stored PaperType is index plus one, so
        /// reordering the items would change what stored values mean.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbPaperType;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox9;
        private DevExpress.XtraEditors.CheckEdit SendTime;
        private DevExpress.XtraEditors.CheckEdit OrderNum;
        private System.Windows.Forms.GroupBox groupBox8;
        private DevExpress.XtraEditors.CheckEdit SellerMessage;
        private DevExpress.XtraEditors.CheckEdit SellerAdd;
        private DevExpress.XtraEditors.CheckEdit SellerTelephone;
        private DevExpress.XtraEditors.CheckEdit SellerPhone;
        private DevExpress.XtraEditors.CheckEdit SellerID;
        private DevExpress.XtraEditors.CheckEdit SellerName;
        private DevExpress.XtraEditors.CheckEdit BuyerMessage;
        private DevExpress.XtraEditors.CheckEdit BuyerAdd;
        private DevExpress.XtraEditors.CheckEdit BuyerTelephone;
        private DevExpress.XtraEditors.CheckEdit BuyerPhone;
        /// <summary>
        /// Checked and disabled in the designer, so the user cannot change it.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit BuyerID;
        private DevExpress.XtraEditors.CheckEdit BuyerName;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private System.Windows.Forms.GroupBox groupBox10;
        private DevExpress.XtraEditors.CheckEdit MerchandiseAllPostAndAllPrice;
        private DevExpress.XtraEditors.CheckEdit MerchandiseAllDisCount;
        private DevExpress.XtraEditors.CheckEdit MerchandiseAllPostPrice;
        private DevExpress.XtraEditors.CheckEdit MerchandiseAllCount;
        private DevExpress.XtraEditors.CheckEdit MerchandiseAllPrice;
        private DevExpress.XtraEditors.CheckEdit MerchandiseDiscount;
        private DevExpress.XtraEditors.CheckEdit MerchandisePostPrice;
        private DevExpress.XtraEditors.CheckEdit MerchandiseCount;
        private DevExpress.XtraEditors.CheckEdit MerchandisePrice;
        private DevExpress.XtraEditors.CheckEdit MerchandiseAtt;
        private DevExpress.XtraEditors.CheckEdit MerchandiseName;
        private DevExpress.XtraEditors.CheckEdit MerchandisePic;
        private DevExpress.XtraEditors.CheckEdit MerchandiseNum;
        private DevExpress.XtraEditors.CheckEdit MerchandiseIndex;
        private System.Windows.Forms.GroupBox groupBox11;
        private DevExpress.XtraEditors.CheckEdit ShopURL;
        private DevExpress.XtraEditors.CheckEdit ShopName;
        private System.Windows.Forms.GroupBox groupBox12;
        private DevExpress.XtraEditors.CheckEdit Destination;
        /// <summary>
        /// Content sizes run 10 to 16. "10", the default for an unset content size, is index 0.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbContent;
        /// <summary>
        /// Title sizes run 10 to 30. "20", the default for an unset title size, is index 6.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit DlyNum;
        private DevExpress.XtraEditors.CheckEdit DlyCompany;
        private System.Windows.Forms.GroupBox groupBox13;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        /// <summary>
        /// Items "打印1联" to "打印4联". The selected index plus one is stored under "FHS.PrintStub".
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        /// <summary>
        /// The four copy-name boxes map to keys "FHS.Four", "FHS.Third", "FHS.Second" and
        /// "FHS.First".
        /// </summary>
        private System.Windows.Forms.TextBox txtFour;
        private System.Windows.Forms.TextBox txtThird;
        private System.Windows.Forms.TextBox txtSecond;
        private System.Windows.Forms.TextBox txtFirst;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Opens FrmSelectShop and loads another shop's settings into this dialog.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkCopyDlySetting;
        /// <summary>
        /// Holds LoginInfo items with text editing disabled. Its selection is the shop that every
        /// save and file step targets.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbShops;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit chkCodFee;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblPageSize;
        private DevExpress.XtraEditors.CheckEdit checkEInvoiceTitle;
        /// <summary>
        /// CheckedChanged checks that a qrcode.png file exists before this option may stay checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEQRCode;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeliveryBillSettingForm));
            this.epError = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbtSimplePrint = new DevExpress.XtraEditors.CheckEdit();
            this.rbtAdvPrint = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtMemo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbPaperType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblPageSize = new DevExpress.XtraEditors.LabelControl();
            this.rbtManyPerPage = new DevExpress.XtraEditors.CheckEdit();
            this.rbtOnePerPage = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtDecimalPosition = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.chkPrintBarcode = new DevExpress.XtraEditors.CheckEdit();
            this.chkPrintStub = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.SellerMessage = new DevExpress.XtraEditors.CheckEdit();
            this.SellerAdd = new DevExpress.XtraEditors.CheckEdit();
            this.SellerTelephone = new DevExpress.XtraEditors.CheckEdit();
            this.SellerPhone = new DevExpress.XtraEditors.CheckEdit();
            this.SellerID = new DevExpress.XtraEditors.CheckEdit();
            this.SellerName = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbContent = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbTitle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BuyerMessage = new DevExpress.XtraEditors.CheckEdit();
            this.BuyerAdd = new DevExpress.XtraEditors.CheckEdit();
            this.BuyerTelephone = new DevExpress.XtraEditors.CheckEdit();
            this.BuyerPhone = new DevExpress.XtraEditors.CheckEdit();
            this.BuyerID = new DevExpress.XtraEditors.CheckEdit();
            this.BuyerName = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SendTime = new DevExpress.XtraEditors.CheckEdit();
            this.OrderNum = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.Destination = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.DlyNum = new DevExpress.XtraEditors.CheckEdit();
            this.DlyCompany = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.ShopURL = new DevExpress.XtraEditors.CheckEdit();
            this.ShopName = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.checkEQRCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEInvoiceTitle = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandisePrice = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseAllPostAndAllPrice = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseAllDisCount = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseAllPostPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkCodFee = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseAllCount = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseAllPrice = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandisePostPrice = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseCount = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseAtt = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseName = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseNum = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseIndex = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandisePic = new DevExpress.XtraEditors.CheckEdit();
            this.MerchandiseDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.txtFour = new System.Windows.Forms.TextBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtThird = new System.Windows.Forms.TextBox();
            this.txtSecond = new System.Windows.Forms.TextBox();
            this.txtFirst = new System.Windows.Forms.TextBox();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lnkCopyDlySetting = new System.Windows.Forms.LinkLabel();
            this.cmbShops = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtSimplePrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtAdvPrint.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPaperType.Properties)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtManyPerPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtOnePerPage.Properties)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintBarcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintStub.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SellerMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerTelephone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerName.Properties)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTitle.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerTelephone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerName.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SendTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderNum.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Destination.Properties)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DlyNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DlyCompany.Properties)).BeginInit();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShopURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShopName.Properties)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEQRCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEInvoiceTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandisePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllPostAndAllPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllDisCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllPostPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCodFee.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandisePostPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAtt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandisePic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseDiscount.Properties)).BeginInit();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // epError
            // 
            this.epError.ContainerControl = this;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbtSimplePrint);
            this.groupBox3.Controls.Add(this.rbtAdvPrint);
            this.groupBox3.Location = new System.Drawing.Point(15, 48);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(406, 52);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "打印类型";
            // 
            // rbtSimplePrint
            // 
            this.rbtSimplePrint.Location = new System.Drawing.Point(206, 22);
            this.rbtSimplePrint.Name = "rbtSimplePrint";
            this.rbtSimplePrint.Properties.Caption = "简单打印，只打印发货清单";
            this.rbtSimplePrint.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtSimplePrint.Properties.RadioGroupIndex = 0;
            this.rbtSimplePrint.Size = new System.Drawing.Size(173, 19);
            this.rbtSimplePrint.TabIndex = 1;
            this.rbtSimplePrint.TabStop = false;
            this.rbtSimplePrint.CheckedChanged += new System.EventHandler(this.rbtSimplePrint_CheckedChanged);
            // 
            // rbtAdvPrint
            // 
            this.rbtAdvPrint.EditValue = true;
            this.rbtAdvPrint.Location = new System.Drawing.Point(16, 22);
            this.rbtAdvPrint.Name = "rbtAdvPrint";
            this.rbtAdvPrint.Properties.Caption = "完整打印（包括抬头、附言）";
            this.rbtAdvPrint.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtAdvPrint.Properties.RadioGroupIndex = 0;
            this.rbtAdvPrint.Size = new System.Drawing.Size(171, 19);
            this.rbtAdvPrint.TabIndex = 0;
            this.rbtAdvPrint.CheckedChanged += new System.EventHandler(this.rbtAdvPrint_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtMemo);
            this.groupBox4.Controls.Add(this.labelControl2);
            this.groupBox4.Controls.Add(this.txtTitle);
            this.groupBox4.Controls.Add(this.labelControl1);
            this.groupBox4.Location = new System.Drawing.Point(15, 104);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(406, 122);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "自定义内容";
            // 
            // txtMemo
            // 
            this.txtMemo.EditValue = " 如果您满意，请告诉您的朋友，如果您不满意，请悄悄的告诉我。谢谢您的惠顾！";
            this.txtMemo.Location = new System.Drawing.Point(60, 50);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Properties.MaxLength = 255;
            this.txtMemo.Size = new System.Drawing.Size(322, 62);
            this.txtMemo.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(18, 52);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "附言：";
            // 
            // txtTitle
            // 
            this.txtTitle.EditValue = "发货单";
            this.txtTitle.Location = new System.Drawing.Point(60, 19);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(322, 21);
            this.txtTitle.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(18, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "抬头：";
            // 
            // cmbPaperType
            // 
            this.cmbPaperType.EditValue = "A4纸";
            this.cmbPaperType.Location = new System.Drawing.Point(18, 26);
            this.cmbPaperType.Name = "cmbPaperType";
            this.cmbPaperType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPaperType.Properties.Items.AddRange(new object[] {
            "A4纸",
            "A5纸",
            "1/3 A4针孔连打纸",
            "自定义"});
            this.cmbPaperType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPaperType.Size = new System.Drawing.Size(125, 21);
            this.cmbPaperType.TabIndex = 32;
            this.cmbPaperType.SelectedIndexChanged += new System.EventHandler(this.cmbPaperType_SelectedIndexChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(18, 82);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 31;
            this.labelControl8.Text = "纸张控制：";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbPaperType);
            this.groupBox6.Controls.Add(this.lblPageSize);
            this.groupBox6.Controls.Add(this.labelControl8);
            this.groupBox6.Controls.Add(this.rbtManyPerPage);
            this.groupBox6.Controls.Add(this.rbtOnePerPage);
            this.groupBox6.Location = new System.Drawing.Point(189, 231);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(231, 127);
            this.groupBox6.TabIndex = 20;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "纸张类型";
            // 
            // lblPageSize
            // 
            this.lblPageSize.Location = new System.Drawing.Point(17, 57);
            this.lblPageSize.Name = "lblPageSize";
            this.lblPageSize.Size = new System.Drawing.Size(60, 14);
            this.lblPageSize.TabIndex = 31;
            this.lblPageSize.Text = "纸张大小：";
            // 
            // rbtManyPerPage
            // 
            this.rbtManyPerPage.EditValue = true;
            this.rbtManyPerPage.Location = new System.Drawing.Point(109, 104);
            this.rbtManyPerPage.Name = "rbtManyPerPage";
            this.rbtManyPerPage.Properties.Caption = "1页打印多个";
            this.rbtManyPerPage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtManyPerPage.Properties.RadioGroupIndex = 1;
            this.rbtManyPerPage.Size = new System.Drawing.Size(113, 19);
            this.rbtManyPerPage.TabIndex = 2;
            // 
            // rbtOnePerPage
            // 
            this.rbtOnePerPage.Location = new System.Drawing.Point(15, 104);
            this.rbtOnePerPage.Name = "rbtOnePerPage";
            this.rbtOnePerPage.Properties.Caption = "1页打印1个";
            this.rbtOnePerPage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbtOnePerPage.Properties.RadioGroupIndex = 1;
            this.rbtOnePerPage.Size = new System.Drawing.Size(113, 19);
            this.rbtOnePerPage.TabIndex = 1;
            this.rbtOnePerPage.TabStop = false;
            this.rbtOnePerPage.CheckStateChanged += new System.EventHandler(this.rbtOnePerPage_CheckStateChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtDecimalPosition);
            this.groupBox7.Controls.Add(this.labelControl7);
            this.groupBox7.Controls.Add(this.chkPrintBarcode);
            this.groupBox7.Location = new System.Drawing.Point(15, 231);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(168, 127);
            this.groupBox7.TabIndex = 21;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "细节控制";
            // 
            // txtDecimalPosition
            // 
            this.txtDecimalPosition.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtDecimalPosition.Location = new System.Drawing.Point(85, 52);
            this.txtDecimalPosition.Name = "txtDecimalPosition";
            this.txtDecimalPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDecimalPosition.Properties.IsFloatValue = false;
            this.txtDecimalPosition.Properties.MaxValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.txtDecimalPosition.Size = new System.Drawing.Size(49, 21);
            this.txtDecimalPosition.TabIndex = 30;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(19, 55);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "小数位数：";
            // 
            // chkPrintBarcode
            // 
            this.chkPrintBarcode.Location = new System.Drawing.Point(16, 23);
            this.chkPrintBarcode.Name = "chkPrintBarcode";
            this.chkPrintBarcode.Properties.Caption = "打印编号打印为条形码";
            this.chkPrintBarcode.Size = new System.Drawing.Size(149, 19);
            this.chkPrintBarcode.TabIndex = 3;
            // 
            // chkPrintStub
            // 
            this.chkPrintStub.Location = new System.Drawing.Point(152, 26);
            this.chkPrintStub.Name = "chkPrintStub";
            this.chkPrintStub.Properties.Caption = "打印时，不打印联的名称项";
            this.chkPrintStub.Size = new System.Drawing.Size(180, 19);
            this.chkPrintStub.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(454, 465);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(550, 465);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(430, 12);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(199, 442);
            this.xtraTabControl1.TabIndex = 25;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.groupBox8);
            this.xtraTabPage1.Controls.Add(this.groupBox9);
            this.xtraTabPage1.Controls.Add(this.groupBox2);
            this.xtraTabPage1.Controls.Add(this.groupBox1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(193, 415);
            this.xtraTabPage1.Text = "基本打印项";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.SellerMessage);
            this.groupBox8.Controls.Add(this.SellerAdd);
            this.groupBox8.Controls.Add(this.SellerTelephone);
            this.groupBox8.Controls.Add(this.SellerPhone);
            this.groupBox8.Controls.Add(this.SellerID);
            this.groupBox8.Controls.Add(this.SellerName);
            this.groupBox8.Location = new System.Drawing.Point(3, 160);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(187, 99);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "卖家信息";
            // 
            // SellerMessage
            // 
            this.SellerMessage.EditValue = true;
            this.SellerMessage.Location = new System.Drawing.Point(102, 71);
            this.SellerMessage.Name = "SellerMessage";
            this.SellerMessage.Properties.Caption = "订单备注";
            this.SellerMessage.Size = new System.Drawing.Size(79, 19);
            this.SellerMessage.TabIndex = 5;
            // 
            // SellerAdd
            // 
            this.SellerAdd.EditValue = true;
            this.SellerAdd.Location = new System.Drawing.Point(12, 71);
            this.SellerAdd.Name = "SellerAdd";
            this.SellerAdd.Properties.Caption = "卖家地址";
            this.SellerAdd.Size = new System.Drawing.Size(82, 19);
            this.SellerAdd.TabIndex = 4;
            // 
            // SellerTelephone
            // 
            this.SellerTelephone.EditValue = true;
            this.SellerTelephone.Location = new System.Drawing.Point(102, 46);
            this.SellerTelephone.Name = "SellerTelephone";
            this.SellerTelephone.Properties.Caption = "卖家电话";
            this.SellerTelephone.Size = new System.Drawing.Size(79, 19);
            this.SellerTelephone.TabIndex = 3;
            // 
            // SellerPhone
            // 
            this.SellerPhone.EditValue = true;
            this.SellerPhone.Location = new System.Drawing.Point(12, 46);
            this.SellerPhone.Name = "SellerPhone";
            this.SellerPhone.Properties.Caption = "卖家手机号";
            this.SellerPhone.Size = new System.Drawing.Size(82, 19);
            this.SellerPhone.TabIndex = 2;
            // 
            // SellerID
            // 
            this.SellerID.EditValue = true;
            this.SellerID.Location = new System.Drawing.Point(102, 21);
            this.SellerID.Name = "SellerID";
            this.SellerID.Properties.Caption = "卖家会员名";
            this.SellerID.Size = new System.Drawing.Size(84, 19);
            this.SellerID.TabIndex = 1;
            // 
            // SellerName
            // 
            this.SellerName.EditValue = true;
            this.SellerName.Location = new System.Drawing.Point(12, 21);
            this.SellerName.Name = "SellerName";
            this.SellerName.Properties.Caption = "卖家姓名";
            this.SellerName.Size = new System.Drawing.Size(82, 19);
            this.SellerName.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label1);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Controls.Add(this.cmbContent);
            this.groupBox9.Controls.Add(this.cmbTitle);
            this.groupBox9.Controls.Add(this.labelControl11);
            this.groupBox9.Controls.Add(this.labelControl10);
            this.groupBox9.Location = new System.Drawing.Point(3, 265);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(187, 173);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "字体大小设置与预览";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 30F);
            this.label1.Location = new System.Drawing.Point(90, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 47);
            this.label1.TabIndex = 8;
            this.label1.Text = "样例";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.Font = new System.Drawing.Font("Tahoma", 30F);
            this.label2.Location = new System.Drawing.Point(92, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 45);
            this.label2.TabIndex = 9;
            this.label2.Text = "样例";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbContent
            // 
            this.cmbContent.Location = new System.Drawing.Point(10, 105);
            this.cmbContent.Name = "cmbContent";
            this.cmbContent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbContent.Properties.Items.AddRange(new object[] {
            "10",
            "11",
            "12",
            "14",
            "16"});
            this.cmbContent.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbContent.Size = new System.Drawing.Size(75, 21);
            this.cmbContent.TabIndex = 6;
            this.cmbContent.SelectedIndexChanged += new System.EventHandler(this.cmbContent_SelectedIndexChanged);
            // 
            // cmbTitle
            // 
            this.cmbTitle.Location = new System.Drawing.Point(10, 46);
            this.cmbTitle.Name = "cmbTitle";
            this.cmbTitle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTitle.Properties.Items.AddRange(new object[] {
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "27",
            "30"});
            this.cmbTitle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTitle.Size = new System.Drawing.Size(75, 21);
            this.cmbTitle.TabIndex = 5;
            this.cmbTitle.SelectedIndexChanged += new System.EventHandler(this.cmbTitle_SelectedIndexChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(10, 84);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(84, 14);
            this.labelControl11.TabIndex = 2;
            this.labelControl11.Text = "内容字体大小：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(10, 26);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(84, 14);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "抬头字体大小：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BuyerMessage);
            this.groupBox2.Controls.Add(this.BuyerAdd);
            this.groupBox2.Controls.Add(this.BuyerTelephone);
            this.groupBox2.Controls.Add(this.BuyerPhone);
            this.groupBox2.Controls.Add(this.BuyerID);
            this.groupBox2.Controls.Add(this.BuyerName);
            this.groupBox2.Location = new System.Drawing.Point(3, 56);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(187, 99);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "买家信息";
            // 
            // BuyerMessage
            // 
            this.BuyerMessage.EditValue = true;
            this.BuyerMessage.Location = new System.Drawing.Point(102, 71);
            this.BuyerMessage.Name = "BuyerMessage";
            this.BuyerMessage.Properties.Caption = "买家留言";
            this.BuyerMessage.Size = new System.Drawing.Size(79, 19);
            this.BuyerMessage.TabIndex = 5;
            // 
            // BuyerAdd
            // 
            this.BuyerAdd.EditValue = true;
            this.BuyerAdd.Location = new System.Drawing.Point(12, 71);
            this.BuyerAdd.Name = "BuyerAdd";
            this.BuyerAdd.Properties.Caption = "买家地址";
            this.BuyerAdd.Size = new System.Drawing.Size(82, 19);
            this.BuyerAdd.TabIndex = 4;
            // 
            // BuyerTelephone
            // 
            this.BuyerTelephone.EditValue = true;
            this.BuyerTelephone.Location = new System.Drawing.Point(102, 46);
            this.BuyerTelephone.Name = "BuyerTelephone";
            this.BuyerTelephone.Properties.Caption = "买家电话";
            this.BuyerTelephone.Size = new System.Drawing.Size(79, 19);
            this.BuyerTelephone.TabIndex = 3;
            // 
            // BuyerPhone
            // 
            this.BuyerPhone.EditValue = true;
            this.BuyerPhone.Location = new System.Drawing.Point(12, 46);
            this.BuyerPhone.Name = "BuyerPhone";
            this.BuyerPhone.Properties.Caption = "买家手机号";
            this.BuyerPhone.Size = new System.Drawing.Size(82, 19);
            this.BuyerPhone.TabIndex = 2;
            // 
            // BuyerID
            // 
            this.BuyerID.EditValue = true;
            this.BuyerID.Enabled = false;
            this.BuyerID.Location = new System.Drawing.Point(102, 21);
            this.BuyerID.Name = "BuyerID";
            this.BuyerID.Properties.Caption = "买家会员名";
            this.BuyerID.Size = new System.Drawing.Size(85, 19);
            this.BuyerID.TabIndex = 1;
            // 
            // BuyerName
            // 
            this.BuyerName.EditValue = true;
            this.BuyerName.Location = new System.Drawing.Point(12, 21);
            this.BuyerName.Name = "BuyerName";
            this.BuyerName.Properties.Caption = "买家姓名";
            this.BuyerName.Size = new System.Drawing.Size(82, 19);
            this.BuyerName.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SendTime);
            this.groupBox1.Controls.Add(this.OrderNum);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(187, 47);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "订单信息";
            // 
            // SendTime
            // 
            this.SendTime.EditValue = true;
            this.SendTime.Location = new System.Drawing.Point(102, 18);
            this.SendTime.Name = "SendTime";
            this.SendTime.Properties.Caption = "发货时间";
            this.SendTime.Size = new System.Drawing.Size(79, 19);
            this.SendTime.TabIndex = 1;
            // 
            // OrderNum
            // 
            this.OrderNum.EditValue = true;
            this.OrderNum.Location = new System.Drawing.Point(12, 18);
            this.OrderNum.Name = "OrderNum";
            this.OrderNum.Properties.Caption = "订单编号";
            this.OrderNum.Size = new System.Drawing.Size(82, 19);
            this.OrderNum.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.Destination);
            this.xtraTabPage2.Controls.Add(this.groupBox12);
            this.xtraTabPage2.Controls.Add(this.groupBox11);
            this.xtraTabPage2.Controls.Add(this.groupBox10);
            this.xtraTabPage2.Controls.Add(this.MerchandisePic);
            this.xtraTabPage2.Controls.Add(this.MerchandiseDiscount);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(193, 415);
            this.xtraTabPage2.Text = "可选打印项";
            // 
            // Destination
            // 
            this.Destination.Location = new System.Drawing.Point(107, 359);
            this.Destination.Name = "Destination";
            this.Destination.Properties.Caption = "目的城市";
            this.Destination.Size = new System.Drawing.Size(82, 19);
            this.Destination.TabIndex = 0;
            this.Destination.Visible = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.DlyNum);
            this.groupBox12.Controls.Add(this.DlyCompany);
            this.groupBox12.Location = new System.Drawing.Point(3, 278);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(187, 47);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "其他信息";
            // 
            // DlyNum
            // 
            this.DlyNum.EditValue = true;
            this.DlyNum.Location = new System.Drawing.Point(102, 20);
            this.DlyNum.Name = "DlyNum";
            this.DlyNum.Properties.Caption = "物流单号";
            this.DlyNum.Size = new System.Drawing.Size(75, 19);
            this.DlyNum.TabIndex = 1;
            // 
            // DlyCompany
            // 
            this.DlyCompany.EditValue = true;
            this.DlyCompany.Location = new System.Drawing.Point(12, 20);
            this.DlyCompany.Name = "DlyCompany";
            this.DlyCompany.Properties.Caption = "物流公司";
            this.DlyCompany.Size = new System.Drawing.Size(75, 19);
            this.DlyCompany.TabIndex = 0;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.ShopURL);
            this.groupBox11.Controls.Add(this.ShopName);
            this.groupBox11.Location = new System.Drawing.Point(3, 225);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(187, 47);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "店铺信息";
            // 
            // ShopURL
            // 
            this.ShopURL.EditValue = true;
            this.ShopURL.Location = new System.Drawing.Point(102, 18);
            this.ShopURL.Name = "ShopURL";
            this.ShopURL.Properties.Caption = "店铺网址";
            this.ShopURL.Size = new System.Drawing.Size(79, 19);
            this.ShopURL.TabIndex = 1;
            // 
            // ShopName
            // 
            this.ShopName.EditValue = true;
            this.ShopName.Location = new System.Drawing.Point(12, 18);
            this.ShopName.Name = "ShopName";
            this.ShopName.Properties.Caption = "店铺名称";
            this.ShopName.Size = new System.Drawing.Size(82, 19);
            this.ShopName.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.checkEQRCode);
            this.groupBox10.Controls.Add(this.checkEInvoiceTitle);
            this.groupBox10.Controls.Add(this.MerchandisePrice);
            this.groupBox10.Controls.Add(this.MerchandiseAllPostAndAllPrice);
            this.groupBox10.Controls.Add(this.MerchandiseAllDisCount);
            this.groupBox10.Controls.Add(this.MerchandiseAllPostPrice);
            this.groupBox10.Controls.Add(this.chkCodFee);
            this.groupBox10.Controls.Add(this.MerchandiseAllCount);
            this.groupBox10.Controls.Add(this.MerchandiseAllPrice);
            this.groupBox10.Controls.Add(this.MerchandisePostPrice);
            this.groupBox10.Controls.Add(this.MerchandiseCount);
            this.groupBox10.Controls.Add(this.MerchandiseAtt);
            this.groupBox10.Controls.Add(this.MerchandiseName);
            this.groupBox10.Controls.Add(this.MerchandiseNum);
            this.groupBox10.Controls.Add(this.MerchandiseIndex);
            this.groupBox10.Location = new System.Drawing.Point(3, 3);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(187, 215);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "商品基本信息";
            // 
            // checkEQRCode
            // 
            this.checkEQRCode.Location = new System.Drawing.Point(12, 192);
            this.checkEQRCode.Name = "checkEQRCode";
            this.checkEQRCode.Properties.Caption = "店铺二维码";
            this.checkEQRCode.Size = new System.Drawing.Size(82, 19);
            this.checkEQRCode.TabIndex = 17;
            this.checkEQRCode.CheckedChanged += new System.EventHandler(this.checkEQRCode_CheckedChanged);
            // 
            // checkEInvoiceTitle
            // 
            this.checkEInvoiceTitle.Location = new System.Drawing.Point(102, 168);
            this.checkEInvoiceTitle.Name = "checkEInvoiceTitle";
            this.checkEInvoiceTitle.Properties.Caption = "发票抬头";
            this.checkEInvoiceTitle.Size = new System.Drawing.Size(82, 19);
            this.checkEInvoiceTitle.TabIndex = 16;
            // 
            // MerchandisePrice
            // 
            this.MerchandisePrice.EditValue = true;
            this.MerchandisePrice.Enabled = false;
            this.MerchandisePrice.Location = new System.Drawing.Point(102, 68);
            this.MerchandisePrice.Name = "MerchandisePrice";
            this.MerchandisePrice.Properties.Caption = "单价";
            this.MerchandisePrice.Size = new System.Drawing.Size(79, 19);
            this.MerchandisePrice.TabIndex = 7;
            // 
            // MerchandiseAllPostAndAllPrice
            // 
            this.MerchandiseAllPostAndAllPrice.EditValue = true;
            this.MerchandiseAllPostAndAllPrice.Enabled = false;
            this.MerchandiseAllPostAndAllPrice.Location = new System.Drawing.Point(102, 143);
            this.MerchandiseAllPostAndAllPrice.Name = "MerchandiseAllPostAndAllPrice";
            this.MerchandiseAllPostAndAllPrice.Properties.Caption = "合计金额";
            this.MerchandiseAllPostAndAllPrice.Size = new System.Drawing.Size(79, 19);
            this.MerchandiseAllPostAndAllPrice.TabIndex = 15;
            // 
            // MerchandiseAllDisCount
            // 
            this.MerchandiseAllDisCount.EditValue = true;
            this.MerchandiseAllDisCount.Location = new System.Drawing.Point(12, 143);
            this.MerchandiseAllDisCount.Name = "MerchandiseAllDisCount";
            this.MerchandiseAllDisCount.Properties.Caption = "折扣优惠";
            this.MerchandiseAllDisCount.Size = new System.Drawing.Size(82, 19);
            this.MerchandiseAllDisCount.TabIndex = 14;
            // 
            // MerchandiseAllPostPrice
            // 
            this.MerchandiseAllPostPrice.EditValue = true;
            this.MerchandiseAllPostPrice.Location = new System.Drawing.Point(102, 118);
            this.MerchandiseAllPostPrice.Name = "MerchandiseAllPostPrice";
            this.MerchandiseAllPostPrice.Properties.Caption = "应付邮资";
            this.MerchandiseAllPostPrice.Size = new System.Drawing.Size(79, 19);
            this.MerchandiseAllPostPrice.TabIndex = 13;
            // 
            // chkCodFee
            // 
            this.chkCodFee.Location = new System.Drawing.Point(12, 168);
            this.chkCodFee.Name = "chkCodFee";
            this.chkCodFee.Properties.Caption = "买家服务费";
            this.chkCodFee.Size = new System.Drawing.Size(82, 19);
            this.chkCodFee.TabIndex = 10;
            // 
            // MerchandiseAllCount
            // 
            this.MerchandiseAllCount.EditValue = true;
            this.MerchandiseAllCount.Location = new System.Drawing.Point(12, 118);
            this.MerchandiseAllCount.Name = "MerchandiseAllCount";
            this.MerchandiseAllCount.Properties.Caption = "合计数量";
            this.MerchandiseAllCount.Size = new System.Drawing.Size(82, 19);
            this.MerchandiseAllCount.TabIndex = 12;
            // 
            // MerchandiseAllPrice
            // 
            this.MerchandiseAllPrice.EditValue = true;
            this.MerchandiseAllPrice.Enabled = false;
            this.MerchandiseAllPrice.Location = new System.Drawing.Point(102, 93);
            this.MerchandiseAllPrice.Name = "MerchandiseAllPrice";
            this.MerchandiseAllPrice.Properties.Caption = "总价";
            this.MerchandiseAllPrice.Size = new System.Drawing.Size(79, 19);
            this.MerchandiseAllPrice.TabIndex = 11;
            // 
            // MerchandisePostPrice
            // 
            this.MerchandisePostPrice.EditValue = true;
            this.MerchandisePostPrice.Location = new System.Drawing.Point(12, 93);
            this.MerchandisePostPrice.Name = "MerchandisePostPrice";
            this.MerchandisePostPrice.Properties.Caption = "邮费";
            this.MerchandisePostPrice.Size = new System.Drawing.Size(79, 19);
            this.MerchandisePostPrice.TabIndex = 9;
            // 
            // MerchandiseCount
            // 
            this.MerchandiseCount.EditValue = true;
            this.MerchandiseCount.Enabled = false;
            this.MerchandiseCount.Location = new System.Drawing.Point(12, 43);
            this.MerchandiseCount.Name = "MerchandiseCount";
            this.MerchandiseCount.Properties.Caption = "数量";
            this.MerchandiseCount.Size = new System.Drawing.Size(82, 19);
            this.MerchandiseCount.TabIndex = 8;
            // 
            // MerchandiseAtt
            // 
            this.MerchandiseAtt.EditValue = true;
            this.MerchandiseAtt.Location = new System.Drawing.Point(12, 68);
            this.MerchandiseAtt.Name = "MerchandiseAtt";
            this.MerchandiseAtt.Properties.Caption = "属性";
            this.MerchandiseAtt.Size = new System.Drawing.Size(82, 19);
            this.MerchandiseAtt.TabIndex = 6;
            // 
            // MerchandiseName
            // 
            this.MerchandiseName.EditValue = true;
            this.MerchandiseName.Enabled = false;
            this.MerchandiseName.Location = new System.Drawing.Point(102, 43);
            this.MerchandiseName.Name = "MerchandiseName";
            this.MerchandiseName.Properties.Caption = "商品名称";
            this.MerchandiseName.Size = new System.Drawing.Size(79, 19);
            this.MerchandiseName.TabIndex = 5;
            // 
            // MerchandiseNum
            // 
            this.MerchandiseNum.EditValue = true;
            this.MerchandiseNum.Enabled = false;
            this.MerchandiseNum.Location = new System.Drawing.Point(102, 18);
            this.MerchandiseNum.Name = "MerchandiseNum";
            this.MerchandiseNum.Properties.Caption = "货号";
            this.MerchandiseNum.Size = new System.Drawing.Size(79, 19);
            this.MerchandiseNum.TabIndex = 3;
            // 
            // MerchandiseIndex
            // 
            this.MerchandiseIndex.EditValue = true;
            this.MerchandiseIndex.Enabled = false;
            this.MerchandiseIndex.Location = new System.Drawing.Point(12, 18);
            this.MerchandiseIndex.Name = "MerchandiseIndex";
            this.MerchandiseIndex.Properties.Caption = "序号";
            this.MerchandiseIndex.Size = new System.Drawing.Size(82, 19);
            this.MerchandiseIndex.TabIndex = 2;
            // 
            // MerchandisePic
            // 
            this.MerchandisePic.Enabled = false;
            this.MerchandisePic.Location = new System.Drawing.Point(102, 330);
            this.MerchandisePic.Name = "MerchandisePic";
            this.MerchandisePic.Properties.Caption = "图片";
            this.MerchandisePic.Size = new System.Drawing.Size(82, 19);
            this.MerchandisePic.TabIndex = 4;
            this.MerchandisePic.Visible = false;
            // 
            // MerchandiseDiscount
            // 
            this.MerchandiseDiscount.Enabled = false;
            this.MerchandiseDiscount.Location = new System.Drawing.Point(12, 330);
            this.MerchandiseDiscount.Name = "MerchandiseDiscount";
            this.MerchandiseDiscount.Properties.Caption = "折扣";
            this.MerchandiseDiscount.Size = new System.Drawing.Size(82, 19);
            this.MerchandiseDiscount.TabIndex = 10;
            this.MerchandiseDiscount.Visible = false;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.txtFour);
            this.groupBox13.Controls.Add(this.labelControl3);
            this.groupBox13.Controls.Add(this.txtThird);
            this.groupBox13.Controls.Add(this.txtSecond);
            this.groupBox13.Controls.Add(this.txtFirst);
            this.groupBox13.Controls.Add(this.comboBoxEdit1);
            this.groupBox13.Controls.Add(this.labelControl15);
            this.groupBox13.Controls.Add(this.labelControl14);
            this.groupBox13.Controls.Add(this.labelControl13);
            this.groupBox13.Controls.Add(this.labelControl12);
            this.groupBox13.Controls.Add(this.chkPrintStub);
            this.groupBox13.Location = new System.Drawing.Point(15, 366);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(405, 85);
            this.groupBox13.TabIndex = 33;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "多联控制";
            // 
            // txtFour
            // 
            this.txtFour.Location = new System.Drawing.Point(330, 52);
            this.txtFour.Name = "txtFour";
            this.txtFour.Size = new System.Drawing.Size(55, 22);
            this.txtFour.TabIndex = 11;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(7, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "各联名称：";
            // 
            // txtThird
            // 
            this.txtThird.Location = new System.Drawing.Point(246, 52);
            this.txtThird.Name = "txtThird";
            this.txtThird.Size = new System.Drawing.Size(55, 22);
            this.txtThird.TabIndex = 10;
            // 
            // txtSecond
            // 
            this.txtSecond.Location = new System.Drawing.Point(163, 52);
            this.txtSecond.Name = "txtSecond";
            this.txtSecond.Size = new System.Drawing.Size(55, 22);
            this.txtSecond.TabIndex = 9;
            // 
            // txtFirst
            // 
            this.txtFirst.Location = new System.Drawing.Point(83, 52);
            this.txtFirst.Name = "txtFirst";
            this.txtFirst.Size = new System.Drawing.Size(55, 22);
            this.txtFirst.TabIndex = 8;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(16, 25);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "打印1联",
            "打印2联",
            "打印3联",
            "打印4联"});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(107, 21);
            this.comboBoxEdit1.TabIndex = 7;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(312, 56);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(12, 14);
            this.labelControl15.TabIndex = 6;
            this.labelControl15.Text = "④";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(228, 56);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(12, 14);
            this.labelControl14.TabIndex = 5;
            this.labelControl14.Text = "③";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(148, 56);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(12, 14);
            this.labelControl13.TabIndex = 4;
            this.labelControl13.Text = "②";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(69, 56);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(12, 14);
            this.labelControl12.TabIndex = 3;
            this.labelControl12.Text = "①";
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // lnkCopyDlySetting
            // 
            this.lnkCopyDlySetting.AutoSize = true;
            this.lnkCopyDlySetting.Location = new System.Drawing.Point(267, 19);
            this.lnkCopyDlySetting.Name = "lnkCopyDlySetting";
            this.lnkCopyDlySetting.Size = new System.Drawing.Size(151, 14);
            this.lnkCopyDlySetting.TabIndex = 36;
            this.lnkCopyDlySetting.TabStop = true;
            this.lnkCopyDlySetting.Text = "从其它店铺复制发货单设置";
            this.lnkCopyDlySetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopyDlySetting_LinkClicked);
            // 
            // cmbShops
            // 
            this.cmbShops.EditValue = "";
            this.cmbShops.Location = new System.Drawing.Point(83, 15);
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbShops.Properties.DropDownRows = 10;
            this.cmbShops.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbShops.Size = new System.Drawing.Size(171, 21);
            this.cmbShops.TabIndex = 38;
            this.cmbShops.SelectedIndexChanged += new System.EventHandler(this.cmbShops_SelectedIndexChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(15, 18);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 37;
            this.labelControl6.Text = "店铺名称：";
            // 
            // DeliveryBillSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 498);
            this.Controls.Add(this.lnkCopyDlySetting);
            this.Controls.Add(this.cmbShops);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DeliveryBillSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发货单设置";
            this.Load += new System.EventHandler(this.DeliveryBillSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbtSimplePrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtAdvPrint.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPaperType.Properties)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbtManyPerPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbtOnePerPage.Properties)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintBarcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintStub.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SellerMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerTelephone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SellerName.Properties)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTitle.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BuyerMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerTelephone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuyerName.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SendTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrderNum.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Destination.Properties)).EndInit();
            this.groupBox12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DlyNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DlyCompany.Properties)).EndInit();
            this.groupBox11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShopURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShopName.Properties)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEQRCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEInvoiceTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandisePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllPostAndAllPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllDisCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllPostPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCodFee.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAllPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandisePostPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseAtt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandisePic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MerchandiseDiscount.Properties)).EndInit();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShops.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
