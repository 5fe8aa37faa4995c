/*
 * Shows a fixed sequence of help texts one at a time. _index holds the current step, and ShowStep
 * updates the label, enables Prev, and relabels Next. Next on the last step closes the form.
 */
using System;
using System.Windows.Forms;

namespace LorbeTix
{
    /// <summary>
    /// 使用向导：还没有订单时显示的图文帮助，逐步介绍使用流程
    /// </summary>
    public class FrmGuide : BaseForm
    {
        /// <summary>
        /// Array order is the display order, and Steps.Length decides which step counts as the
        /// last.
        /// </summary>
        private static readonly string[] Steps = new string[]
        {
            "第一步：添加店铺\r\n在左侧店铺列表中右击，或点击\"店铺设置\"，添加淘宝、拍拍店铺或自定义店铺，并填写寄件人信息。",
            "第二步：下载订单\r\n选中店铺后点击\"下载订单\"，自定义店铺可导入订单CSV文件。",
            "第三步：设置快递单\r\n在\"快递单模板\"中选择或设计快递公司的快递单模板。",
            "第四步：打印\r\n勾选订单，打印快递单、发货单和配货单。",
            "第五步：发货\r\n打印完成后点击\"发货\"，快递单号会回写到店铺。"
        };

        private int _index = 0;
        private Label lblStep = new Label();
        private DevExpress.XtraEditors.SimpleButton btnPrev = new DevExpress.XtraEditors.SimpleButton() { Text = "上一步" };
        private DevExpress.XtraEditors.SimpleButton btnNext = new DevExpress.XtraEditors.SimpleButton() { Text = "下一步" };

        public FrmGuide()
        {
            this.Text = "淘打使用向导";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(420, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            lblStep.SetBounds(20, 20, 380, 90);
            btnPrev.SetBounds(220, 128, 86, 26);
            btnNext.SetBounds(316, 128, 86, 26);
            // Prev is disabled at step 0, so the buttons never pass ShowStep an index below 0.
            btnPrev.Click += delegate { ShowStep(_index - 1); };
            btnNext.Click += delegate
            {
                // With 5 steps, pressing Next at _index 4, when the button shows the finish label,
                // closes the form instead of advancing.
                if (_index == Steps.Length - 1) this.Close();
                else ShowStep(_index + 1);
            };
            this.Controls.AddRange(new Control[] { lblStep, btnPrev, btnNext });
            ShowStep(0);
        }

        private void ShowStep(int index)
        {
            // The index must lie between 0 and Steps.Length - 1; Steps[index] throws for anything
            // else.
            _index = index;
            lblStep.Text = Steps[index];
            btnPrev.Enabled = index > 0;
            btnNext.Text = index == Steps.Length - 1 ? "完成" : "下一步";
        }
    }
}
