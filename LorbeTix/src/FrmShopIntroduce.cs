/*
 * Introduces the shop types that can be added and starts the Taobao or PaiPai login from its
 * buttons; a successful login closes the dialog with OK, a failed one leaves it open for another
 * try.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Biz;

namespace LorbeTix
{
    /// <summary>
    /// 添加店铺说明：介绍可添加的店铺类型，并从这里登录添加淘宝或拍拍店铺
    /// </summary>
    public partial class FrmShopIntroduce : BaseForm
    {
        public FrmShopIntroduce()
        {
            InitializeComponent();
        }

        private void btnAddTaoBao_Click(object sender, EventArgs e)
        {
            // Pumps pending window messages so the form repaints before the Taobao login call
            // takes over the thread.
            Application.DoEvents();
            if (TBShopReptile.LoginTaoBao())
            {
                // 登录后重新绑定店铺列表，新加的店铺才会显示
                FrmShopList.Instance.BindData();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnAddPaiPai_Click(object sender, EventArgs e)
        {
            // Unlike the Taobao branch, this branch does not rebind the shop list.
            if (PPApi.LoginPaiPai(null))
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
