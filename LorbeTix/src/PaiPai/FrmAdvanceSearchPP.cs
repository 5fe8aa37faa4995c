/*
 * On search, each non-blank text box adds a LIKE condition, the phone box matches either the
 * mobile or the phone column, and the two date editors bound CreateTime. The conditions are joined
 * with AND and raised through handle, and the form then closes. The form itself does no querying.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorbeTix.PaiPai
{
    /// <summary>
    /// 高级查询：按订单编号、买家、收货人、手机、商品标题和下单时间组合条件，
    /// 以"ALLSearch"状态把查询条件交给主窗体重新加载订单列表
    /// </summary>
    public partial class FrmAdvanceSearchPP : BaseForm
    {
        /// <summary>
        /// 查询条件确定后触发
        /// </summary>
        public event LoadDataByFilter handle;

        public FrmAdvanceSearchPP()
        {
            InitializeComponent();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Blank fields add nothing; if every field is blank the joined filter is an empty
            // string.
            List<string> conds = new List<string>();
            AddLike(conds, "[TradeNo]", txtTradeNo.Text);
            AddLike(conds, "[BuyerIdent]", txtBuyer.Text);
            AddLike(conds, "[ReceiverName]", txtReceiverName.Text);
            string mobile = Escape(txtMobile.Text);
            if (mobile.Length > 0)
            {
                // The same value is tested against both columns through the reused {0}.
                conds.Add(string.Format("([ReceiverMobile] LIKE '%{0}%' OR [ReceiverPhone] LIKE '%{0}%')", mobile));
            }
            AddLike(conds, "[GoodsTitle]", txtGoodsTitle.Text);
            // The type test skips an editor that has been cleared.
            if (dateFrom.EditValue is DateTime)
            {
                // The from-date is compared as a 'yyyy-MM-dd' string, so it includes that whole
                // day from midnight.
                conds.Add(string.Format("[CreateTime] >= '{0}'", dateFrom.DateTime.ToString("yyyy-MM-dd")));
            }
            if (dateTo.EditValue is DateTime)
            {
                // 截止日期含当天
                conds.Add(string.Format("[CreateTime] < '{0}'", dateTo.DateTime.Date.AddDays(1).ToString("yyyy-MM-dd")));
            }

            // With no subscriber the form just closes and the conditions are dropped.
            if (handle != null)
            {
                handle("ALLSearch", string.Join(" AND ", conds.ToArray()));
            }
            this.Close();
        }

        void AddLike(List<string> conds, string column, string text)
        {
            // The value is trimmed and its quotes doubled; the column name is inserted verbatim.
            string value = Escape(text);
            if (value.Length > 0)
            {
                conds.Add(string.Format("{0} LIKE '%{1}%'", column, value));
            }
        }

        /// <summary>
        /// 条件值放在单引号内，其中的单引号须成对
        /// </summary>
        static string Escape(string text)
        {
            // For example, O'Brien becomes O''Brien.
            return (text ?? string.Empty).Trim().Replace("'", "''");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
