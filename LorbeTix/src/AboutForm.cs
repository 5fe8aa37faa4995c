/*
 * Shows the about dialog. On load, the version label gets the product version plus an edition name
 * chosen from the subscription flags. The OK button sets the dialog result, and clicking the
 * picture opens a product web page.
 */
using System;
using System.Windows.Forms;
using LorbeTix.Biz;
using LorbeTix.Helper;

namespace LorbeTix
{
    public partial class AboutForm : BaseForm
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            string edition = "初级版";
            // A subscription outranks the watermark flag; when neither is set, the basic edition
            // label assigned above stays.
            if (TBApi.IsSubscribed)
            {
                edition = "专业版";
            }
            else if (TBApi.IsEraserWatermark)
            {
                edition = "初级版(无水印)";
            }
            lblVer.Text = string.Format("v{0}  {1}", Application.ProductVersion, edition);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void pictureEdit1_MouseClick(object sender, MouseEventArgs e)
        {
            WebHelper.OpenUrl("http://www.vendor.example/product/");
        }
    }
}
