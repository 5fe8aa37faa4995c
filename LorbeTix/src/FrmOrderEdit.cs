/*
 * Edits the receiver fields of one or more trades at once. LoadData fills each box with the value
 * the trades share, or with a tip string where they differ. btnSave_Click writes every box whose
 * text is not the tip back into all trades and saves them in one Update call. Fields pairs each
 * box with a TradeInfo property name, and both methods read and write those properties by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 编辑所选订单的收货人信息；多个订单时，值不相同的栏显示提示文字，保留提示文字的栏不修改
    /// </summary>
    public partial class FrmOrderEdit : BaseForm
    {
        /// <summary>
        /// A box still showing exactly this string is skipped on save, so typing this same text
        /// also means no change.
        /// </summary>
        private string _sameTip = "值不相同，不改请保留";

        private List<TradeInfo> _trades;

        private List<OrderInfo> _orders;

        private Trade tradeBll = new Trade();

        public FrmOrderEdit(List<TradeInfo> trades, List<OrderInfo> orders)
        {
            _trades = trades;
            _orders = orders;
            InitializeComponent();
            this.Text = string.Format("编辑订单（{0} 个）", trades.Count);
            LoadData();
        }

        /// <summary>
        /// 各输入框与订单收货字段的对应
        /// </summary>
        private IEnumerable<KeyValuePair<TextEdit, string>> Fields()
        {
            yield return new KeyValuePair<TextEdit, string>(txtReceiverName, "ReceiverName");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverMobile, "ReceiverMobile");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverPhone, "ReceiverPhone");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverZip, "ReceiverZip");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverState, "ReceiverState");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverCity, "ReceiverCity");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverDistrict, "ReceiverDistrict");
            yield return new KeyValuePair<TextEdit, string>(txtReceiverAddress, "ReceiverAddress");
        }

        private static string GetValue(TradeInfo trade, string field)
        {
            // Null property values become empty strings, so null and "" count as the same value
            // when trades are compared.
            return (string)typeof(TradeInfo).GetProperty(field).GetValue(trade, null) ?? "";
        }

        private void LoadData()
        {
            foreach (KeyValuePair<TextEdit, string> kv in Fields())
            {
                // Names "A","A" give one distinct value, so the box shows "A"; names "A","B" show
                // the tip. With no trades there are zero values, so every box shows the tip.
                List<string> values = _trades.Select(t => GetValue(t, kv.Value)).Distinct().ToList();
                kv.Key.Text = values.Count == 1 ? values[0] : _sameTip;
            }
            // 商品明细只读显示
            StringBuilder goods = new StringBuilder();
            if (_orders != null)
            {
                foreach (TradeInfo trade in _trades)
                {
                    // Order lines are listed under their trade by matching TradeId; if _orders is
                    // null, the goods box stays empty.
                    foreach (OrderInfo order in _orders.FindAll(o => o.TradeId == trade.TradeId))
                    {
                        goods.AppendLine(string.Format("{0}  {1} {2} × {3}", trade.TradeNo, order.ItemName, order.StockAttr, order.DealCount));
                    }
                }
            }
            txtGoods.Text = goods.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<TextEdit, string> kv in Fields())
            {
                if (kv.Key.Text == _sameTip)
                    continue;
                foreach (TradeInfo trade in _trades)
                {
                    // Each value is trimmed before it is set, and the same value goes to every
                    // trade.
                    typeof(TradeInfo).GetProperty(kv.Value).SetValue(trade, kv.Key.Text.Trim(), null);
                }
            }
            tradeBll.Update(_trades);
            this.DialogResult = DialogResult.OK;
        }
    }
}
