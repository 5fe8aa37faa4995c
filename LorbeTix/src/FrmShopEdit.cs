/*
 * Edits the shop and sender details stored in ShopInfo, plus that shop's list of blacklisted
 * buyers, in three modes chosen by ActType (Add, Edit, Initialize). The caller sets ActType,
 * ShopInfo, ShopType, IsCustomize and IsAddKQ before showing the form. Load fills the shop-type
 * list, loads the region combos and copies ShopInfo into the fields. Save validates the input,
 * writes the fields back into ShopInfo, stores the blacklist, adds or updates the row through Shop
 * and builds a QR code image. The state, city and district combos cascade: a change of state
 * reloads cities, and a change of city reloads districts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.Model;
using Garroren.Utility;
using Garroren.BLL;
using LorbeTix.Data;
using LorbeTix.Biz;
using LorbeTix.Helper;
using System.Threading;

namespace LorbeTix
{
    /// <summary>
    /// 新增或编辑店铺和寄件人的窗体
    /// </summary>
    public partial class FrmShopEdit : BaseForm
    {
        /// <summary>
        /// Blacklist text as loaded for this shop. Save compares the memo against it, so the config
        /// and buyer marks are rewritten only when the text changed.
        /// </summary>
        private string _oldBlackBuyers = "";
        public FrmShopEdit()
        {
            // Set before InitializeComponent. A caller that wants the KQ-only type list must set
            // IsAddKQ after construction and before Load runs.
            IsAddKQ = false;
            InitializeComponent();
        }

        /// <summary>
        /// Type code to preselect. In Add it is used when ShopInfo is null; when IsCustomize is
        /// true it is used in every mode.
        /// </summary>
        public string ShopType { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public ActionType ActType { get; set; }
        /// <summary>
        /// Must be non-null for Edit and Initialize. In Add, Save replaces it with a new object, so
        /// the caller reads the saved shop from here after DialogResult.OK.
        /// </summary>
        public ShopInfo ShopInfo { get; set; }
        /// <summary>
        /// In Edit and Initialize, Load overwrites this from ShopInfo after the type has been
        /// selected. When true, the blacklist tab is hidden and the PaiPai account check is
        /// skipped.
        /// </summary>
        public bool IsCustomize { get; set; }
        public bool IsAddKQ { get; set; }

        public void SetFilterWords(string filterWords)
        {
        }

        private void FrmShopEdit_Load(object sender, EventArgs e)
        {
            if (ActType == ActionType.Add)
            {
                if (IsAddKQ)
                {
                    // A type is offered in Add only when LoginUsers.Get finds no entry for it.
                    // This keeps a second shop of an already logged-in type from being added.
                    if (UserService.LoginUsers.Get("KQ", "") == null)
                    {
                        cmbShopType.Properties.Items.Add(new CodeNameListItem("KQ", ShopTypeInfo.ShopType2Cn("KQ")));
                    }
                }
                else
                {
                    foreach (string shopType in ShopTypeInfo.AllCustomizedType)
                    {
                        if (UserService.LoginUsers.Get(shopType, "") == null)
                        {
                            cmbShopType.Properties.Items.Add(new CodeNameListItem(shopType, ShopTypeInfo.ShopType2Cn(shopType)));
                        }
                    }
                }
            }
            else
            {
                // Edit and Initialize list every customized type, whatever the login state, so the
                // shop's current type can be shown. KQ is added only for a KQ shop, and TBFX is
                // always appended.
                foreach (string shopType in ShopTypeInfo.AllCustomizedType)
                {
                    cmbShopType.Properties.Items.Add(new CodeNameListItem(shopType, ShopTypeInfo.ShopType2Cn(shopType)));
                }
                if (ShopInfo != null && ShopTypeInfo.IsKQ(ShopInfo.ShopType))
                {
                    cmbShopType.Properties.Items.Add(new CodeNameListItem("KQ", ShopTypeInfo.ShopType2Cn("KQ")));
                }
                cmbShopType.Properties.Items.Add(new CodeNameListItem("TBFX", ShopTypeInfo.ShopType2Cn("TBFX")));                
            }
            
            // States must be loaded before ShopInfo is copied in. Each SelectByText fires the
            // SelectedIndexChanged that fills the next combo, so the state, city and district
            // order below matters.
            this.LoadStates();
            if (ActType == ActionType.Edit || ActType == ActionType.Initialize)
            {
                if (ShopInfo == null)
                {
                    UIHelper.ShowMessage("调用出错，未传入用户信息。");
                    this.Close();
                    return;
                }
                else
                {
                    this.Text = ActType == ActionType.Edit ? "编辑店铺及寄件人信息" : "初始化店铺";
                }

                this.txtAccount.Text = ShopInfo.ShopIdent;
                this.txtShopName.Text = ShopInfo.ShopName;
                this.txtSenderMobile.Text = ShopInfo.SenderMobile;
                this.txtSenderName.Text = ShopInfo.SenderName;
                this.txtSenderPhone.Text = ShopInfo.SenderPhone;
                this.txtZip.Text = ShopInfo.SenderZip;
                UIHelper.SelectByText(this.cmbState, ShopInfo.ShopState);
                UIHelper.SelectByText(this.cmbCity, ShopInfo.ShopCity);
                UIHelper.SelectByText(this.cmbDistrict, ShopInfo.ShopDistrict);
                this.txtAddr.Text = ShopInfo.ShopAddress;
                this.txtShopURL.Text = ShopInfo.ShopUrl;
                // An empty QRCodeUrl shows the shop URL instead. Save stores whatever this box
                // then holds.
                this.txtQRCodeUrl.Text = string.IsNullOrEmpty(ShopInfo.QRCodeUrl) ? ShopInfo.ShopUrl : ShopInfo.QRCodeUrl;

                // Matching is case-insensitive and stops at the first hit. The caller's ShopType
                // wins only when IsCustomize is true and ShopType is non-empty.
                foreach (CodeNameListItem item in this.cmbShopType.Properties.Items)
                {
                    if (IsCustomize && !string.IsNullOrEmpty(ShopType))
                    {
                        if (item.Code.Equals(ShopType, StringComparison.OrdinalIgnoreCase))
                        {
                            cmbShopType.SelectedItem = item;
                            break;
                        }
                    }
                    else
                    {
                        if (item.Code.Equals(ShopInfo.ShopType, StringComparison.OrdinalIgnoreCase))
                        {
                            cmbShopType.SelectedItem = item;
                            break;
                        }
                    }
                }
                // Done after the selection loop, so the loop used the caller's IsCustomize flag.
                // The tab hiding further down uses the shop's own value.
                IsCustomize = ShopInfo.IsCustomize;
                chkOrderTaker.Checked = ShopInfo.FilterOrderTaker;
                // Empty delimiters fall back to the braces, the same defaults the designer puts in
                // the boxes.
                txtOrderTakerPrefix.Text = string.IsNullOrEmpty(ShopInfo.OrderTakerPrefix) ? "{" : ShopInfo.OrderTakerPrefix;
                txtOrderTakerSuffix.Text = string.IsNullOrEmpty(ShopInfo.OrderTakerSuffix) ? "}" : ShopInfo.OrderTakerSuffix;

                // Account and type are locked once the shop exists, since Save writes both back
                // into ShopInfo.
                this.txtAccount.Properties.ReadOnly = true;
                this.cmbShopType.Properties.ReadOnly = true;
            }
            else if (ActType == ActionType.Add)
            {
                this.Text = "新增店铺及寄件人信息";
                this.txtAccount.Properties.ReadOnly = true;
                this.cmbShopType.Properties.ReadOnly = false;               

                // Preselection in Add: with IsCustomize the ShopType code is matched. Otherwise
                // the type of a passed ShopInfo is matched, or ShopType if ShopInfo is null.
                if (ShopInfo != null || !string.IsNullOrEmpty(ShopType))
                {
                    foreach (CodeNameListItem item in this.cmbShopType.Properties.Items)
                    {
                        if (IsCustomize)
                        {
                            if (item.Code.Equals(ShopType, StringComparison.OrdinalIgnoreCase))
                            {
                                cmbShopType.SelectedItem = item;
                                break;
                            }
                        }
                        else
                        {
                            if (item.Code.Equals(ShopInfo != null ? ShopInfo.ShopType : ShopType, StringComparison.OrdinalIgnoreCase))
                            {
                                cmbShopType.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
            }

            // If nothing matched, the first offered type is picked. In Add this fires
            // cmbShopType_SelectedIndexChanged, which fills the shop name.
            if (cmbShopType.SelectedIndex == -1)
            {
                cmbShopType.SelectedIndex = 0;
            }
            if (IsCustomize)
            {
                // Moves the buttons up into the tab's place and shrinks the form by the tab's
                // height before hiding the tab.
                pnlButton.Top = tabCtlLogin.Top;
                this.Height -= tabCtlLogin.Height;
                tabCtlLogin.Visible = false;                
            }

            if (ShopInfo != null)
            {
                // The blacklist is kept in config under the key ShopIdent + BackShopKey, the same
                // key Save writes to.
                _oldBlackBuyers = UIHelper.GetConfig(ShopInfo.ShopIdent + GeneralHandler.BackShopKey, ShopInfo);
                memoEditBackList.Text = _oldBlackBuyers;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Add needs a chosen type. Any ShopInfo the caller passed in is then dropped for a new
            // object filled only from the form.
            if (ActType == ActionType.Add)
            {
                if (cmbShopType.SelectedIndex == -1)
                {
                    UIHelper.ShowMessage("请选择店铺类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this.ShopInfo = new ShopInfo();                
            }

            if (string.IsNullOrEmpty(this.txtShopName.Text.Trim()))
            {
                UIHelper.ShowMessage("店铺名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtShopName.Focus();
                return;
            }

            string ident = this.txtAccount.Text.Trim();
            string shopType = ((CodeNameListItem)cmbShopType.SelectedItem).Code;
            
            // PaiPai accounts must be numeric and at least 10000. "1234" fails the length test.
            // "abcde" throws in long.Parse and is caught. "12345" passes. The catch also takes the
            // uin < 10000 case, such as "01234", and shows its own message.
            if (ShopTypeInfo.IsPaiPai(shopType) && !IsCustomize)
            {
                if (ident.Length < 5)
                {
                    UIHelper.ShowMessage("请输入拍拍的登录账号(合法的QQ账号)！");
                    this.txtAccount.Focus();
                    return;
                }
                try
                {
                    long uin = long.Parse(ident);
                    if (uin < 10000)
                    {
                        throw new Exception("拍拍的登录账号必须是合法的QQ账号！");
                    }
                }
                catch
                {
                    UIHelper.ShowMessage("拍拍的登录账号必须是合法的QQ账号！");
                    this.txtAccount.Focus();
                    return;
                }
            }

            ShopInfo.ShopType = shopType;
            ShopInfo.ShopIdent = ident;

            ShopInfo.ShopName = this.txtShopName.Text.Trim();
            ShopInfo.SenderMobile = this.txtSenderMobile.Text.Trim();
            ShopInfo.SenderName = this.txtSenderName.Text.Trim();
            ShopInfo.SenderPhone = this.txtSenderPhone.Text.Trim();
            ShopInfo.SenderZip = this.txtZip.Text.Trim();
            ShopInfo.ShopState = this.cmbState.Text.Trim();
            ShopInfo.ShopCity = this.cmbCity.Text.Trim();
            ShopInfo.ShopDistrict = this.cmbDistrict.Text.Trim();
            ShopInfo.ShopAddress = this.txtAddr.Text.Trim();
            ShopInfo.ShopUrl = this.txtShopURL.Text.Trim();
            ShopInfo.QRCodeUrl = this.txtQRCodeUrl.Text.Trim();
            ShopInfo.FilterOrderTaker = chkOrderTaker.Checked;
            ShopInfo.OrderTakerPrefix = txtOrderTakerPrefix.Text.Trim();
            ShopInfo.OrderTakerSuffix = txtOrderTakerSuffix.Text.Trim();

            string strBackListContet = memoEditBackList.Text.Trim().Replace("\u3000", " ");
            if (_oldBlackBuyers != strBackListContet)
            {
                // Existing marks for the shop are cleared before the new text is saved. A
                // non-empty list is then marked again on a background thread, which keeps the
                // dialog responsive and does not keep the process alive on exit.
                GeneralHandler.ClearBlackBuyerByShopIndent(ShopInfo);
                UIHelper.SetConfig(ShopInfo.ShopIdent + GeneralHandler.BackShopKey, strBackListContet, ShopInfo);
                if (strBackListContet.Length > 0)
                {
                    ThreadStart start = delegate {
                        string[] buyerNames = strBackListContet.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string buyerName in buyerNames)
                        {
                            GeneralHandler.SetBlackBuyer(ShopInfo, buyerName);
                        }
                    };
                    new Thread(start) { IsBackground = true }.Start();
                }
            }

            Shop shopDAL = new Shop();
                             
            if (ActType == ActionType.Add)
            {
                // Add returns -1 on failure, and the form stays open for a retry. Otherwise the
                // new id goes into ShopInfo.ShopId.
                int shopId = shopDAL.Add(ShopInfo);
                if (shopId == -1)
                {
                    UIHelper.ShowMessage("保存出错，请重试。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    ShopInfo.ShopId = shopId;
                }
            }
            else
            {
                shopDAL.Update(ShopInfo);
            }

            string qrCodeFileName = string.Format("{0}\\qrcode.png", UserService.GetUserDataDir(ShopInfo));
            // The shop is already stored at this point. The dialog closes with OK only when
            // CreateQRCode returns true; otherwise it stays open with no message.
            if (QRCodeHelper.CreateQRCode(string.IsNullOrEmpty(ShopInfo.QRCodeUrl) ? ShopInfo.ShopUrl : ShopInfo.QRCodeUrl, ShopInfo))
            {
                if (ActType == ActionType.Add)
                {
                    // A newly added shop is also registered as a login, and today's login count
                    // for its type and account goes up by one.
                    UserService.LoginUsers.PushOne(new LoginInfo(ShopInfo));
                    SaasStatShopInfo shopInfo = SaasStatHelper.GetShopToday(ShopInfo.ShopType, ShopInfo.ShopIdent);
                    shopInfo.LoginTimes += 1;
                    SaasStatHelper.SetShop(shopInfo);
                }
                this.DialogResult = DialogResult.OK;
            }            
        }

        private void cmbShopType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In Add, picking a type replaces the shop name with the type's display name,
            // overwriting any text already typed.
            if (ActType == ActionType.Add)
            {
                if (cmbShopType.SelectedIndex > -1)
                {
                    txtShopName.Text = ((CodeNameListItem)cmbShopType.EditValue).Name;
                }
            }
            // Customized shops hide the account field and its label unless the type is TBFX.
            if (IsCustomize && !ShopTypeInfo.IsTBFX(((CodeNameListItem)cmbShopType.EditValue).Code))
            {
                this.txtAccount.Visible = false;
                this.lblAccount.Visible = false;
            }
            else
            {
                this.txtAccount.Visible = true;
                this.lblAccount.Visible = true;
            }
        }

        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadCitys();
        }

        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDistricts();
        }

        private void LoadStates()
        {
            UIHelper.LoadStates(this.cmbState);
        }

        private void LoadCitys()
        {
            // Cities are cleared even when no state is selected, so a stale list never remains.
            // Districts are reloaded only when the city selection itself changes.
            cmbCity.Properties.Items.Clear();
            if (cmbState.SelectedItem != null && cmbState.SelectedItem is RegionInfo)
            {
                RegionInfo state = (RegionInfo)cmbState.SelectedItem;
                UIHelper.LoadCityOrDistricts(cmbCity, state.RegionId);
            }
        }

        private void LoadDistricts()
        {
            cmbDistrict.Properties.Items.Clear();
            // Only RegionInfo items carry a RegionId for the lookup, so any other item leaves the
            // district list empty.
            if (cmbCity.SelectedItem != null && cmbCity.SelectedItem is RegionInfo)
            {
                RegionInfo city = (RegionInfo)cmbCity.SelectedItem;
                UIHelper.LoadCityOrDistricts(cmbDistrict, city.RegionId);
            }
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            // Wired to the account, zip, mobile and phone boxes. The text is passed through
            // TextHelper.StringToDBC and written back when focus leaves.
            Control ctrl = sender as Control;
            if (ctrl != null)
            {
                ctrl.Text = TextHelper.StringToDBC(ctrl.Text);
            }
        }

        private void memoEditBackList_Enter(object sender, EventArgs e)
        {
            Control memoCtrl = sender as Control;
            // Sets the control's IME mode to Hangul on entering the memo, unless it is already
            // set.
            if (memoCtrl.ImeMode != System.Windows.Forms.ImeMode.Hangul)
            {
                memoCtrl.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            }
        }        
    }
}
