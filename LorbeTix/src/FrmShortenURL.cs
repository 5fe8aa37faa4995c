/*
 * Dialog that posts the long URL typed by the user to a URL-shortening web API and shows the
 * returned short URL, which can then be copied to the clipboard. The click handler sends a small
 * JSON body, converts the JSON reply into XML and reads its id element; the copy button acts only
 * when a short URL is present.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LorbeTix.Helper;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Xml;

namespace LorbeTix
{
    public partial class FrmShortenURL : BaseForm
    {
        /// <summary>
        /// Endpoint the shorten request is posted to as JSON.
        /// </summary>
        const string _gooleApi = "https://www.googleapis.com/urlshortener/v1/url";

        public FrmShortenURL()
        {
            InitializeComponent();              
        }

        private void txtShorten_Click(object sender, EventArgs e)
        {
            string inUrl = txtLongURL.Text.Trim();
            // Input that is empty or only whitespace shows a prompt and sends no request.
            if (inUrl.Length == 0)
            {
                UIHelper.ShowMessage("请输入您的长网址！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {//获取短网址
                try
                {
                    // The trimmed URL is placed between quotes in the JSON text exactly as typed.
                    string jvalue = "{" + string.Format("\"longUrl\": \"{0}\"", inUrl) + "}";

                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_gooleApi);

                    request.ContentType = "application/json";
                    request.Method = "POST";
                    request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/30.0.1599.101 Safari/537.36";

                    byte[] bs = Encoding.UTF8.GetBytes(jvalue);

                    // ContentLength must be set before the request stream is opened and must equal
                    // the UTF-8 byte count, not the string length.
                    request.ContentLength = bs.Length;

                    Stream reqStream = request.GetRequestStream();

                    reqStream.Write(bs, 0, bs.Length);

                    reqStream.Close();

                    // GetResponse throws WebException for HTTP error statuses, so those reach the
                    // catch block rather than the id check.
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        using (Stream sr = response.GetResponseStream())
                        {
                            using (StreamReader srd = new StreamReader(sr))
                            {
                                string result = srd.ReadToEnd().ToString();
                                // The JSON object's fields become child elements of a root named
                                // xml, so the top-level id field is found by a direct child
                                // lookup.
                                XmlDocument xml = JsonConvert.DeserializeXmlNode(result, "xml");
                                XmlNode id = xml.DocumentElement.SelectSingleNode("id");
                                // A reply without id leaves the short URL box unchanged.
                                if (id == null)
                                {
                                    UIHelper.ShowMessage("获取短网址出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    txtShortURL.Text = id.InnerText.ToString();                                    
                                }
                            }
                        }
                        response.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Network, HTTP and parsing failures all end here with the exception text.
                    UIHelper.ShowMessage(string.Format("{0}", ex.Message), "获取短网址出错", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Copies the trimmed text; an empty box does nothing and shows no message.
            if (txtShortURL.Text.Trim().Length > 0)
            {
                Clipboard.SetText(txtShortURL.Text.Trim(), TextDataFormat.Text);
                UIHelper.ShowMessage("复制成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
