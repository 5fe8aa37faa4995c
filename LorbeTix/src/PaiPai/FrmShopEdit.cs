/*
 * A dialog for adding, editing or initializing a shop record with its sender address and download
 * settings. On load it fills the shop-type list (in Add mode only types with no logged-in user),
 * loads states, and in Edit or Initialize mode copies ShopInfo into the controls and locks account
 * and type. Picking a state or city reloads the next combo, so a state, city, district chain is
 * always refilled from its parent. Save validates, writes the controls back into ShopInfo, updates
 * the buyer blacklist, then adds or updates the shop and sets DialogResult to OK. Callers set
 * ActType, and ShopInfo for Edit or Initialize, before the form loads.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using LorbeTix.Biz;
using LorbeTix.Data;
using LorbeTix.Helper;
using Garroren.BLL;
using Garroren.Model;

namespace LorbeTix.PaiPai
{
    public partial class FrmShopEdit : BaseForm
    {
        #region 构造函数

		public FrmShopEdit()
		{
			InitializeComponent();
		}

        #endregion

        #region 属性

		/// <summary>
		/// 操作类型
		/// </summary>
		public ActionType ActType { get; set; }

		/// <summary>
		/// 在新增时添加的用户信息
		/// </summary>
		public ShopInfo ShopInfo { get; set; }

		/// <summary>
		/// 是否是定制程序
		/// </summary>
		public bool IsCustomize { get; set; }

		#endregion


        #region 接口

        public void SetFilterWords(string filterWords)
        {
        }

        #endregion


        #region Events

		private void FrmShopEdit_Load(object sender, EventArgs e)
		{
			if (ActType == ActionType.Add)
			{
				if (UserService.LoginUsers.Get("TaoBao", "") == null)
				{
					cmbShopType.Properties.Items.Add(new CodeNameListItem("TaoBao", ShopTypeInfo.ShopType2Cn("TaoBao")));
				}
				if (UserService.LoginUsers.Get("PaiPai", "") == null)
				{
					cmbShopType.Properties.Items.Add(new CodeNameListItem("PaiPai", ShopTypeInfo.ShopType2Cn("PaiPai")));
				}
				if (UserService.LoginUsers.Get("LaShou", "") == null)
				{
					cmbShopType.Properties.Items.Add(new CodeNameListItem("LaShou", ShopTypeInfo.ShopType2Cn("LaShou")));
				}
				if (UserService.LoginUsers.Get("ManZuo", "") == null)
				{
					cmbShopType.Properties.Items.Add(new CodeNameListItem("ManZuo", ShopTypeInfo.ShopType2Cn("ManZuo")));
				}
				if (UserService.LoginUsers.Get("24Quan", "") == null)
				{
					cmbShopType.Properties.Items.Add(new CodeNameListItem("24Quan", ShopTypeInfo.ShopType2Cn("24Quan")));
				}
				if (UserService.LoginUsers.Get("TBFX", "") == null)
				{
					cmbShopType.Properties.Items.Add(new CodeNameListItem("TBFX", ShopTypeInfo.ShopType2Cn("TBFX")));
				}
			}
			else
			{
				// All six types are listed here so the stored ShopType can always be matched in
				// the loop below.
				cmbShopType.Properties.Items.Add(new CodeNameListItem("TaoBao", ShopTypeInfo.ShopType2Cn("TaoBao")));
				cmbShopType.Properties.Items.Add(new CodeNameListItem("PaiPai", ShopTypeInfo.ShopType2Cn("PaiPai")));
				cmbShopType.Properties.Items.Add(new CodeNameListItem("LaShou", ShopTypeInfo.ShopType2Cn("LaShou")));
				cmbShopType.Properties.Items.Add(new CodeNameListItem("ManZuo", ShopTypeInfo.ShopType2Cn("ManZuo")));
				cmbShopType.Properties.Items.Add(new CodeNameListItem("24Quan", ShopTypeInfo.ShopType2Cn("24Quan")));
				cmbShopType.Properties.Items.Add(new CodeNameListItem("TBFX", ShopTypeInfo.ShopType2Cn("TBFX")));
			}

			LoadStates();

			if (ActType == ActionType.Edit || ActType == ActionType.Initialize)
			{
				// Edit and Initialize need an existing record; without one the form closes before
				// touching any control.
				if (ShopInfo == null)
				{
					UIHelper.ShowMessage("调用出错，未传入用户信息。");
					this.Close();
					return;
				}
				this.Text = ActType == ActionType.Edit ? "编辑店铺及寄件人信息" : "初始化店铺";
				this.txtAccount.Text = ShopInfo.ShopIdent;
				this.txtShopName.Text = ShopInfo.ShopName;
				this.txtSenderMobile.Text = ShopInfo.SenderMobile;
				this.txtSenderName.Text = ShopInfo.SenderName;
				this.txtSenderPhone.Text = ShopInfo.SenderPhone;
				this.txtZip.Text = ShopInfo.SenderZip;
                
				// The order matters: selecting a state fires cmbState_SelectedIndexChanged, which
				// refills cmbCity, and selecting a city refills cmbDistrict, so each combo must be
				// set after its parent.
				UIHelper.SelectByText(cmbState, ShopInfo.ShopState);
				UIHelper.SelectByText(cmbCity, ShopInfo.ShopCity);
				UIHelper.SelectByText(cmbDistrict, ShopInfo.ShopDistrict);
				this.txtAddr.Text = ShopInfo.ShopAddress;
				this.txtShopURL.Text = ShopInfo.ShopUrl;

				// Licence values are copied only for PaiPai shops; the fields are made read-only
				// below and SPID and SECKEY are hidden in the designer.
				if (ShopInfo.IsPaiPai)
				{
					this.txtSPID.Text = ShopInfo.PaiPaiLicence.SPID;
					this.txtSECKEY.Text = ShopInfo.PaiPaiLicence.SECKEY;
					this.txtTOKEN.Text = ShopInfo.PaiPaiLicence.TOKEN;
				}

				foreach (CodeNameListItem item in this.cmbShopType.Properties.Items)
				{
					if (item.Code.Equals(ShopInfo.ShopType, StringComparison.OrdinalIgnoreCase)) { this.cmbShopType.SelectedItem = item; break; }
				}
				this.IsCustomize = ShopInfo.IsCustomize; 

				// 下载相关动作
				this.chkOrderTaker.Checked = ShopInfo.FilterOrderTaker;
				// An empty stored prefix or suffix shows the braces that are also the designer
				// defaults.
				this.txtOrderTakerPrefix.Text = string.IsNullOrEmpty(ShopInfo.OrderTakerPrefix) ? "{" : ShopInfo.OrderTakerPrefix;
				this.txtOrderTakerSuffix.Text = string.IsNullOrEmpty(ShopInfo.OrderTakerSuffix) ? "}" : ShopInfo.OrderTakerSuffix;

				// Account and type are locked once a shop exists.
				this.txtAccount.Properties.ReadOnly = true;
				this.cmbShopType.Properties.ReadOnly = true;
			}
			else if (ActType == ActionType.Add)
			{
				this.Text = "新增店铺及寄件人信息";

				this.txtAccount.Properties.ReadOnly = false;
				this.cmbShopType.Properties.ReadOnly = false;
			}
			if (this.cmbShopType.SelectedIndex == -1) this.cmbShopType.SelectedIndex = 0;

			this.txtSPID.Properties.ReadOnly = true;
			this.txtTOKEN.Properties.ReadOnly = true;
			this.txtSECKEY.Properties.ReadOnly = true;

			// Customized mode moves the buttons up to where the tab control was and shrinks the
			// form by the tab height, e.g. 137 pixels, then hides the tabs and the account field.
			if (this.IsCustomize)
			{
				this.pnlButton.Top = this.tabCtlLogin.Top;
				this.Height -= this.tabCtlLogin.Height;
				this.tabCtlLogin.Visible = false;
				this.txtAccount.Visible = false;
				this.lblAccount.Visible = false;
			}
            // The blacklist is read from config under ShopIdent plus BackShopKey; in Add mode
            // ShopInfo is null, so the field keeps its empty default and the memo starts empty.
            if (ShopInfo != null)
                _oldBlackBuyers = UIHelper.GetConfig(string.Format("{0}{1}", ShopInfo.ShopIdent, GeneralHandler.BackShopKey),ShopInfo);
            memoEditBackList.Text = _oldBlackBuyers;
		}


		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// In Add mode a fresh ShopInfo is created only once a type is chosen; in Edit mode the
			// caller's object is changed in place.
			if (this.ActType == ActionType.Add)
			{
				if (this.cmbShopType.SelectedIndex == -1)
				{
					UIHelper.ShowMessage("请选择店铺类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					this.ShopInfo = new ShopInfo();
				}
			}

			if (this.txtShopName.Text.Trim().Length == 0)
			{
				UIHelper.ShowMessage("店铺名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.txtShopName.Focus();
				return;
			}
			string shopIdent = this.txtAccount.Text.Trim();
			string shopType = (this.cmbShopType.SelectedItem as CodeNameListItem).Code;
			// A PaiPai account must be at least five characters and parse to a number of at least
			// 10000: "12345" passes, "1234" fails on length, and "01234" parses to 1234 and fails;
			// a non-numeric value throws from Parse and lands in the same catch.
			if (ShopTypeInfo.IsPaiPai(shopType) && !IsCustomize)
			{
				if (shopIdent.Length < 5)
				{
					UIHelper.ShowMessage("请输入拍拍的登录账号(合法的QQ账号)！");
					this.txtAccount.Focus();
					return;
				}
				try
				{
					long qq = long.Parse(shopIdent);
					if (qq < 10000)
						throw new Exception("拍拍的登录账号必须是合法的QQ账号！");
				}
				catch
				{
					UIHelper.ShowMessage("拍拍的登录账号必须是合法的QQ账号！");
					this.txtAccount.Focus();
					return;
				}
			}

			this.ShopInfo.ShopType = shopType;
			this.ShopInfo.ShopIdent = shopIdent;
			this.ShopInfo.ShopName = this.txtShopName.Text.Trim();
			this.ShopInfo.SenderMobile = this.txtSenderMobile.Text.Trim();
			this.ShopInfo.SenderName = this.txtSenderName.Text.Trim();
			this.ShopInfo.SenderPhone = this.txtSenderPhone.Text.Trim();
			this.ShopInfo.SenderZip = this.txtZip.Text.Trim();
			this.ShopInfo.ShopState = this.cmbState.Text.Trim();
			this.ShopInfo.ShopCity = this.cmbCity.Text.Trim();
			this.ShopInfo.ShopDistrict = this.cmbDistrict.Text.Trim();
			this.ShopInfo.ShopAddress = this.txtAddr.Text.Trim();
			this.ShopInfo.ShopUrl = this.txtShopURL.Text.Trim();

			// 下载相关动作
			this.ShopInfo.FilterOrderTaker = this.chkOrderTaker.Checked;
			this.ShopInfo.OrderTakerPrefix = this.txtOrderTakerPrefix.Text.Trim();
			this.ShopInfo.OrderTakerSuffix = this.txtOrderTakerSuffix.Text.Trim();

            // Full-width spaces become ordinary spaces so the split below sees every separator.
            string strBackListContet = memoEditBackList.Text.Trim().Replace("　", " ");
			// The blacklist is rewritten only when its text changed from what was loaded: old
			// marks are cleared, the new text is stored, then each buyer is marked.
			if(_oldBlackBuyers != strBackListContet)
            {
                GeneralHandler.ClearBlackBuyerByShopIndent(ShopInfo);
                UIHelper.SetConfig(string.Format("{0}{1}", ShopInfo.ShopIdent, GeneralHandler.BackShopKey), strBackListContet,ShopInfo);
               if(strBackListContet.Length > 0)
               {
                   ThreadStart start = ()=>
                                           {
                                               // RemoveEmptyEntries drops the gaps between repeated
                                               // spaces, so "a  b" yields two buyers.
                                               string[] containsMemo =
                                                   strBackListContet.Split(new char[] { ' ' },
                                                                       StringSplitOptions.RemoveEmptyEntries);
                                               foreach (string s in containsMemo)
                                               {
                                                   GeneralHandler.SetBlackBuyer(ShopInfo, s);
                                               }
                                           };
                   // Marking runs on a background thread so saving doesn't wait for it, and the
                   // thread won't keep the process alive; the dialog closes whether or not it has
                   // finished.
                   Thread thread = new Thread(start) { IsBackground = true };
                   thread.Start();
               }
                 
            }

			Shop bllShop = new Garroren.BLL.Shop();
			if (this.ActType == ActionType.Add)
			{
				// Add returns -1 on failure; the form then stays open without a DialogResult,
				// though the blacklist changes above have already been applied.
				int id = bllShop.Add(this.ShopInfo);
				if (id == -1)
				{
					UIHelper.ShowMessage("保存出错，请重试。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				else
				{
					this.ShopInfo.ShopId = id;
				}
			}
			else
			{
				bllShop.Update(this.ShopInfo);
			}

			if (this.ActType == ActionType.Add)
			{
				// The new shop becomes a login user, which hides its type from later Add lists.
				UserService.LoginUsers.PushOne(new LoginInfo(this.ShopInfo));
				if (!this.IsCustomize)
				{
					TdStatHelper.RegOrUpdateShop(ShopInfo.ShopType, ShopInfo.ShopIdent);
				}
				
			}
			this.DialogResult = DialogResult.OK;
		}

		private void cmbShopType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The auth page is hidden when the combo text is "TaoBao", shown when it is "PaiPai",
			// and left as it was for other text.
			if (this.cmbShopType.Text == "TaoBao")
			{
				this.pgAuth.PageVisible = false;
			}
			else if (this.cmbShopType.Text == "PaiPai")
			{
				this.pgAuth.PageVisible = true;
			}

			// In Add mode every type change overwrites the shop name with the selected item's
			// Name.
			if (this.ActType == ActionType.Add && cmbShopType.SelectedIndex > -1)
				this.txtShopName.Text = (this.cmbShopType.EditValue as CodeNameListItem).Name;
		}

		private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadCitys();
		}

		private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadDistricts();
		}

		private void LoadStates()
		{
			UIHelper.LoadStates(this.cmbState);
		}

		private void LoadCitys()
		{
			// Clearing first keeps cities of the previous state from lingering; with no state
			// selected the list stays empty.
			this.cmbCity.Properties.Items.Clear();
			if (this.cmbState.SelectedItem != null && (this.cmbState.SelectedItem is RegionInfo))
			{
				RegionInfo parentRegion = (RegionInfo)this.cmbState.SelectedItem;
				UIHelper.LoadCityOrDistricts(cmbCity, parentRegion.RegionId);
			}
		}

		private void LoadDistricts()
		{
			// Same as LoadCitys, one level down: districts are refilled from the selected city's
			// RegionId.
			this.cmbDistrict.Properties.Items.Clear();
			if (this.cmbCity.SelectedItem != null && (this.cmbCity.SelectedItem is RegionInfo))
			{
				RegionInfo parentRegion = (RegionInfo)this.cmbCity.SelectedItem;
				UIHelper.LoadCityOrDistricts(cmbDistrict, parentRegion.RegionId);
			}
		}

		


		private void lnkPreviewFilter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The trimmed text is written back so the box shows exactly what is previewed.
			var filterString = txtFilterWords.Text.Trim();
			txtFilterWords.Text = filterString;
			if (filterString.Length == 0)
			{
			    UIHelper.ShowMessage("您尚未输入过滤词！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			    txtFilterWords.Focus();
			    return;
			}

			// The preview opens modeless, owned by this form.
			new FrmPreviewFilter(filterString)
			{
			    StartPosition = FormStartPosition.CenterScreen
			}.Show(this);

		}

		// 转为半角
		private void TextBox_Leave(object sender, EventArgs e)
		{
			// Hooked to the account, mobile, phone and zip fields, so each is converted when focus
			// leaves it.
			Control c = sender as Control;
			if (c != null) c.Text = TextHelper.StringToDBC(c.Text);
		}

		/// <summary>
		/// Holds the blacklist text as loaded; save compares against it to decide whether to
		/// rewrite marks.
		/// </summary>
		private string _oldBlackBuyers = "";
		private void memoEditBackList_Enter(object sender, EventArgs e)
		{
			Control c = sender as Control;
			// Sets the memo's IME mode each time it gains focus, only when it differs.
			if(c.ImeMode != ImeMode.Hangul)
                c.ImeMode = ImeMode.Hangul;
		}
        
		#endregion
	}
}
