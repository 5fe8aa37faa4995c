/*
 * Shows a dialog where the user ticks which fields to print, then turns the ticked boxes into a
 * list of LabelItem objects. Each section header box copies its state to every CheckEdit in its
 * panel through CheckPanel. On OK, the form's panels are scanned, and each ticked box becomes an
 * item named by its Tag. The result is exposed as LabelItems, and DialogResult is set to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix.Helper;
using LorbeTix.Controls;

namespace LorbeTix.Designer
{
    public partial class FrmPrintItems : BaseForm
    {
        /// <summary>
        /// Set on the first toggle of chkCustomText, so the placeholder in txtCustomText is wiped
        /// only once per dialog instance; later toggles keep what the user typed.
        /// </summary>
        private bool _clearedCustomText = false;
        public FrmPrintItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until OK succeeds; btnOK_Click then fills it with one item per ticked box.
        /// </summary>
        public List<LabelItem> LabelItems
        {
            get;
            private set;
        }

        private void chkSendInfo_CheckedChanged(object sender, EventArgs e)
        {
            var isChecked = chkSendInfo.Checked;
            var pnl = pnlSendInfo;
            CheckPanel(isChecked, pnl);
        }

        private void chkRecInfo_CheckedChanged(object sender, EventArgs e)
        {
            CheckPanel(chkRecInfo.Checked, pnlRecInfo);
        }

        private void chkTradeInfo_CheckedChanged(object sender, EventArgs e)
        {
            CheckPanel(chkTradeInfo.Checked, pnlTradeInfo);
        }

        private void chkOtherInfo_CheckedChanged(object sender, EventArgs e)
        {
            CheckPanel(chkOtherInfo.Checked, pnlOtherInfo);
        }

        /// <summary>
        /// Only direct children of the panel are changed. Setting Checked on chkCustomText this way
        /// also fires its handler, so ticking the custom section clears the placeholder text.
        /// </summary>
        private void CheckPanel(bool isChecked, Control pnl)
        {
            foreach (Control ctr in pnl.Controls)
            {
                if (ctr is CheckEdit)
                {
                    (ctr as CheckEdit).Checked = isChecked;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Returning here leaves DialogResult unset, so the dialog stays open and LabelItems
            // keeps its previous value.
            if (chkCustomText.Checked && txtCustomText.Text.Trim().Length == 0)
            {
                UIHelper.ShowMessage("请输入自定义内容。", "提示");
                return;
            }
            List<LabelItem> lst = new List<LabelItem>();
            var item = new LabelItem();
            int i = 0;
            // Items come out in the order of the form's Controls collection and then each panel's,
            // not in the order they appear on screen.
            foreach (Control ctr in this.Controls)
            {
                if (ctr is PanelControl)
                {
                    var pnl = ctr as PanelControl;

                    foreach (Control control in pnl.Controls)
                    {
                        if (control is CheckEdit)
                        {
                            var checkItem = control as CheckEdit;
                            if (checkItem.Checked)
                            {
                                // Each item is offset diagonally by its position in the list: the
                                // third ticked box (i = 2) lands at X = Y = 30.
                                item = new LabelItem();
                                item.X = 10 + 10 * i;
                                item.Y = 10 + 10 * i;

                                // Every box inside the panels has a Tag set in the designer; a new
                                // box without one would throw here.
                                item.Name = checkItem.Tag.ToString();
                                // Removing the full-width colon keeps the custom-text box's
                                // caption label clean.
                                item.Caption = checkItem.Text.Replace("：", "");
                                if (checkItem == chkCustomText)
                                {
                                    item.Content = txtCustomText.Text.Trim();
                                }

                                // The tick mark gets a fixed 25 by 20 size; other items keep
                                // LabelItem's defaults.
                                if (item.Name == "tick")
                                {
                                    item.Width = 25;
                                    item.Height = 20;
                                }
                                lst.Add(item);
                                i++;
                            }
                        }
                    }
                }
            }
            LabelItems = lst;
            // Setting DialogResult closes a form that was shown modally.
            this.DialogResult = DialogResult.OK;

        }

        private void chkCustomText_CheckedChanged(object sender, EventArgs e)
        {
            if (!_clearedCustomText)
            {
                txtCustomText.Text = "";
                txtCustomText.ForeColor = Color.Black;
                _clearedCustomText = true;
            }
        }
    }
}
