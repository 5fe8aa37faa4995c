/*
 * Shows BuyerList in a read-only grid when the form loads, so BuyerList must be set before then.
 * The promote button opens a promotion dialog with the same list and group, and if it returns OK,
 * the owning marketing center form is told to rebind its list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garroren.Model;

namespace LorbeTix
{
    public partial class FrmBuyerGroupMembers : BaseForm
    {
        FrmMarketingCenter _owner;
        public List<LorbeTix.Data.BuyerInfo> BuyerList { get; set; }
        public BuyerGroupInfo BuyerGroupEntity { private get; set; }

        public FrmBuyerGroupMembers()
        {
            InitializeComponent();
        }

        private void FrmBuyerGroupMembers_Load(object sender, EventArgs e)
        {
            // Owner is null or another form type when this form was shown without a
            // FrmMarketingCenter owner; _owner then stays null and no refresh happens.
            _owner = this.Owner as FrmMarketingCenter;
            BindList();
        }

        void BindList()
        {
            gcBuyerGroup.DataSource = BuyerList;
        }

        private void btnPromote_Click(object sender, EventArgs e)
        {
            FrmPromotionSend frm = new FrmPromotionSend();
            frm.BuyerList = BuyerList;
            frm.BuyerGroupEntity = BuyerGroupEntity;
            frm.StartPosition = FormStartPosition.CenterScreen;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (_owner != null && !_owner.IsDisposed)
                {
                    _owner.BindList();
                }
            }
        }
    }
}
