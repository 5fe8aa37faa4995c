/*
 * Imports a folder of label templates into the application's own template format. Each template is
 * a .jpg background with a .ini layout of the same name. The import button pairs the files and
 * copies each picture under a unique name into Web\bpic. It then calls GeneraterPTF, which turns
 * the .ini sections into an XML printer document saved as a .ptf under Data\template; it asks
 * first before replacing an existing one. GetName maps each section name to a display label and
 * field code. Typed keys in the folder box are discarded, so the path is set through the folder
 * dialog button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using Garroren.Model;
using System.Xml;
using System.Xml.Xsl;
using LorbeTix.Helper;

namespace LorbeTix
{
    public partial class TBTemplateConvert : DevExpress.XtraEditors.XtraForm
    {

        public TBTemplateConvert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escape closes the form, and returning true marks the key as handled. The key code is
        /// taken from msg.WParam rather than keyData, so modifier keys held with Escape do not stop
        /// it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.WParam.ToInt32() == (int)Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void mibtnSelect_Click(object sender, EventArgs e)
        {
            // The folder dialog is created on first use and then reused, so it remembers the last
            // folder. The ShowDialog result is not checked: after Cancel the text box gets
            // SelectedPath as it stood, which is the earlier choice or empty.
            if (dialog == null)
            {
                dialog = new FolderBrowserDialog();
            }
            dialog.ShowDialog();

            this.txtFile.Text = dialog.SelectedPath;
        }

        private void txtFile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character is marked handled and dropped, so the path in txtFile comes
            // from the folder dialog.
            e.Handled = true;
        }

        private void mibtnImport_Click(object sender, EventArgs e)
        {
            // Nothing happens until a folder has been chosen.
            if (string.IsNullOrEmpty(this.txtFile.Text))
            {
                return;
            }
            DirectoryInfo dir = new DirectoryInfo(this.txtFile.Text);
            // Pictures drive the import: each .jpg is paired with an .ini of the same base name,
            // and a picture without one is skipped with no message.
            FileInfo[] imgtplFiles = dir.GetFiles("*.jpg");
            FileInfo[] iniFiles = dir.GetFiles("*.ini");

            // Both destination folders sit under the application's startup folder: pictures go to
            // Web\bpic and templates to Data\template.
            String locationPannelPicsPath = System.IO.Path.Combine(Application.StartupPath, "Web\\bpic");
            String ptfFilePath = System.IO.Path.Combine(Application.StartupPath, "Data\\template");

            String fileName = string.Empty;
            String newPicName = string.Empty;
            String newPicPath = string.Empty;

            if (imgtplFiles != null && imgtplFiles.Length > 0)
            {
                foreach (FileInfo imgtplFile in imgtplFiles)
                {
                    // Replace removes every occurrence of the extension text. For "SF.jpg" this
                    // gives "SF", so the config is SF.ini and the .ptf target adds a fixed prefix
                    // to SF. For "a.jpg.jpg" it gives "a".
                    fileName = imgtplFile.Name.Replace(imgtplFile.Extension, "");

                    string configIniPath = System.IO.Path.Combine(this.txtFile.Text, fileName + ".ini");
                    if (ExsistFile(configIniPath))
                    {
                        try
                        {
                            string newPtfFilePath = System.IO.Path.Combine(ptfFilePath, "淘宝_" + fileName + ".ptf");
                            // An existing template with the same name is replaced only after the
                            // user confirms. Cancel skips this picture, and the loop goes on with
                            // the next one.
                            if (ExsistFile(newPtfFilePath))
                            {

                                if (UIHelper.ShowMessage("当前系统中存在相同名字【" + fileName + " 】的模板，是否覆盖？", "存在相同文件", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                                {
                                    // Ticks plus a GUID make the copied picture name unique, so
                                    // CopyTo, called here without overwrite, does not collide with
                                    // earlier imports. The template stores the picture as a path
                                    // under /bpic/.
                                    newPicName = "taobao_pic_" + DateTime.Now.Ticks + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                                    newPicPath = System.IO.Path.Combine(locationPannelPicsPath, newPicName);
                                    imgtplFile.CopyTo(newPicPath);
                                    // A false return means the .ini could not be converted. The
                                    // copied picture stays in bpic, and the loop continues with
                                    // the next file.
                                    if (!GeneraterPTF(newPtfFilePath, "/bpic/" + newPicName, configIniPath))
                                    {
                                        UIHelper.ShowMessage("模板【" + fileName + "】导入失败，请检查文件格式", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }

                            }
                            else
                            {
                                // No template with this name exists yet, so the picture is copied
                                // and converted without asking.
                                newPicName = "taobao_pic_" + DateTime.Now.Ticks + "_" + Guid.NewGuid().ToString("N") + ".jpg";
                                newPicPath = System.IO.Path.Combine(locationPannelPicsPath, newPicName);
                                imgtplFile.CopyTo(newPicPath);
                                if (!GeneraterPTF(newPtfFilePath, "/bpic/" + newPicName, configIniPath))
                                {
                                    UIHelper.ShowMessage("模板【" + fileName + "】导入失败，请检查文件格式", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception, for example from copying the picture, shows its
                            // message and ends the whole import. Later files are not processed,
                            // and the success message and DialogResult below are skipped.
                            UIHelper.ShowMessage(ex.Message, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                    }
                }
                // Shown once after the loop whenever the folder held at least one .jpg. This
                // includes runs where pictures were skipped or a conversion returned false.
                UIHelper.ShowMessage("导入模板成功！\r\n当前模板可能与系统设计有出入，请在模板设计中修改！", "成功提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Setting DialogResult closes the form when it was opened with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 生成伙伴专用配置文件
        /// </summary>
        /// <param name="newptfFile"></param>
        /// <param name="newpicName"></param>
        /// <param name="iniPath"></param>
        /// <returns></returns>
        private bool GeneraterPTF(string newptfFile, string newpicName, string iniPath)
        {
            // Builds one XML document with a single printer root and one item element for each
            // .ini section. The .ini is read line by line, and key lines add child elements to the
            // most recent item. Any exception returns false, and nothing is written because Save
            // is the last step. That includes a key line before the first section, where itemElem
            // is still null.
            string line = null;
            XmlDocument docment = new XmlDocument();

            XmlElement printElem = null;
            XmlElement itemElem = null;
            XmlElement propElem = null;
            string colname = string.Empty;
            string labelName = string.Empty;

            try
            {
                // Root defaults for paper size and hole count; a RealSize line later replaces the
                // width and height.
                printElem = docment.CreateElement("printer");
                printElem.SetAttribute("picposition", "0:0");
                printElem.SetAttribute("image", newpicName);
                printElem.SetAttribute("PaperWidth", "240");
                printElem.SetAttribute("PaperHeight", "127");
                printElem.SetAttribute("HoleCount", "10");
                docment.AppendChild(printElem);

                string name = string.Empty;
                string ucode = string.Empty;
                int boldsize = 0;
                string[] sizepoints = null;
                StreamReader sr = new StreamReader(iniPath);
                while (!sr.EndOfStream)
                {
                    // Lines are tested in a fixed order: blank, skipped, RealSize, section header,
                    // then key lines. A header that contains a key name is therefore still read as
                    // a header.
                    line = sr.ReadLine();
                    //空行忽略
                    if (string.IsNullOrEmpty(line))
                    {
                        // AppendChild on a node that is already a child moves it to the end, and
                        // the current item is normally the last child already, so the order stays
                        // as it was.
                        if (itemElem != null)
                        {
                            printElem.AppendChild(itemElem);
                        }
                    }
                    else if (line.Equals("[Info]") || line.Contains("LogisticsCode") || line.Contains("LogisticsCompany"))
                    {
                        continue;
                    }
                    else if (line.Contains("RealSize"))//打印机实际纸张
                    {
                        // Substring(9) drops "RealSize=". For example, "RealSize=229,126" sets
                        // PaperWidth 229 and PaperHeight 126. A value without a comma keeps the
                        // defaults.
                        string[] f = line.Substring(9).Split(Convert.ToChar(","));
                        if (f.Length > 1)
                        {
                            printElem.SetAttribute("PaperWidth", f[0]);
                            printElem.SetAttribute("PaperHeight", f[1]);
                        }
                    }
                    else if (line.Contains("["))//节点开始
                    {
                        // Any other line containing "[" starts a new item. The item is appended at
                        // once, so items keep their .ini order.
                        itemElem = docment.CreateElement("item");
                        printElem.AppendChild(itemElem);

                        // Substring(1, Length - 2) strips the brackets, so "[LabelToName]" becomes
                        // "LabelToName". GetName returns an empty string, not null, for unknown
                        // names, so those items still get empty name and ucode children.
                        labelName = GetName(line.Substring(1, line.Length - 2), out ucode);
                        if (labelName != null)
                        {
                            propElem = docment.CreateElement("name");
                            propElem.InnerText = labelName;
                            itemElem.AppendChild(propElem);

                            propElem = docment.CreateElement("ucode");
                            propElem.InnerText = ucode;
                            itemElem.AppendChild(propElem);
                        }
                    }
                    else
                    {
                        // Key lines are cut at fixed prefix lengths and must look like "Key=value"
                        // with no spaces: 9 for "FontBold=" and "FontName=", 11 for "FontHeight=",
                        // 5 for "Rect=". Because each check is a separate if, one line can match
                        // several of them.
                        if (line.Contains("FontBold"))
                        {
                            propElem = docment.CreateElement("border");
                            int.TryParse(line.Substring(9), out boldsize);
                            // A weight of 700 or more gives border 1; lower or unparsable values
                            // give 0. For example, FontBold=400 gives 0.
                            propElem.InnerText = boldsize >= 700 ? "1" : "0";
                            itemElem.AppendChild(propElem);
                        }
                        // FontCharset, FontItalic and FontUnderline only add fixed values; their
                        // own values are never read.
                        if (line.Contains("FontCharset"))
                        {
                            propElem = docment.CreateElement("fontspace");
                            propElem.InnerText = "0";
                            itemElem.AppendChild(propElem);
                        }
                        if (line.Contains("FontHeight"))
                        {
                            propElem = docment.CreateElement("fontsize");
                            // The font height is copied as text, unchanged.
                            propElem.InnerText = line.Substring(11);
                            itemElem.AppendChild(propElem);
                        }
                        if (line.Contains("FontItalic"))
                        {
                            propElem = docment.CreateElement("italic");
                            propElem.InnerText = "0";
                            itemElem.AppendChild(propElem);
                        }
                        if (line.Contains("FontName"))
                        {
                            propElem = docment.CreateElement("font");
                            propElem.InnerText = line.Substring(9);
                            itemElem.AppendChild(propElem);
                        }
                        if (line.Contains("FontUnderline"))
                        {
                            propElem = docment.CreateElement("align");
                            propElem.InnerText = "left";
                            itemElem.AppendChild(propElem);
                        }
                        if (line.Contains("Rect"))
                        {
                            propElem = docment.CreateElement("position");
                            sizepoints = line.Substring(5).Split(',');
                            // Each number is parsed as a double in the current culture and rounded
                            // to the nearest integer. X and Y are offset by 24. For example,
                            // "Rect=10.6,20,300,40" gives 11+24, 20+24, 300 and 40, which is
                            // "35:44:300:40". A value with fewer than four parts throws, and the
                            // method returns false.
                            propElem.InnerText = (Convert.ToInt32(Convert.ToDouble(sizepoints[0])) + 24) + ":" + (24 + Convert.ToInt32(Convert.ToDouble(sizepoints[1]))) + ":" + (Convert.ToInt32(Convert.ToDouble(sizepoints[2]))) + ":" + (Convert.ToInt32(Convert.ToDouble(sizepoints[3])));
                            itemElem.AppendChild(propElem);
                        }
                    }

                }

                docment.PreserveWhitespace = true;
                // Save overwrites any existing file at newptfFile; the overwrite prompt in
                // mibtnImport_Click has already run by this point.
                docment.Save(newptfFile);

                return true;
            }
            catch (Exception ex)
            {
                // Every failure comes back as false with no detail, and the caller shows a general
                // format message.
                return false;
            }
        }

        /// <summary>
        /// Maps a section name to a display label, and returns the field code through code. All six
        /// CustomLabel sections map to the same custom text field. LabelFromSignature maps to the
        /// same sender-name field as LabelFromName. Unknown names give empty strings for both.
        /// </summary>
        private string GetName(string taobaoName, out string code)
        {
            code = string.Empty;

            string name = string.Empty;
            switch (taobaoName)
            {
                case "CustomLabelFrom1":
                    name = "自定义内容";
                    code = "text";
                    break;
                case "CustomLabelFrom2":
                    name = "自定义内容";
                    code = "text";
                    break;
                case "CustomLabelFrom3":
                    name = "自定义内容";
                    code = "text";
                    break;
                case "CustomLabelTo1":
                    name = "自定义内容";
                    code = "text";
                    break;
                case "CustomLabelTo2":
                    name = "自定义内容";
                    code = "text";
                    break;
                case "CustomLabelTo3":
                    name = "自定义内容";
                    code = "text";
                    break;
                case "LabelFromAddr":
                    name = "发件详细地址";
                    code = "dly_full_add";
                    break;
                case "LabelFromCity":
                    name = "始发站";
                    code = "startPlace";
                    break;
                case "LabelFromCompanyName":
                    name = "网店名称";
                    code = "shop_name";
                    break;
                case "LabelFromMobile":
                    name = "发货人-手机";
                    code = "dly_mobile";
                    break;
                case "LabelFromName":
                    name = "发货人-姓名";
                    code = "dly_name";
                    break;
                case "LabelFromPostalCode":
                    name = "发货人-邮编";
                    code = "dly_zip";
                    break;
                case "LabelFromSignature":
                    name = "发货人-姓名";
                    code = "dly_name";
                    break;
                case "LabelFromTel":
                    name = "发货人-电话";
                    code = "dly_tel";
                    break;
                case "LabelToAddr":
                    name = "收件详细地址";
                    code = "ship_full_add";
                    break;

                case "LabelToBuyerName":
                    name = "买家会员名";
                    code = "buyerid";
                    break;

                case "LabelToCity":
                    name = "目的站";
                    code = "destination";
                    break;
                case "LabelToCompanyName":
                    name = "收货人-地址";
                    code = "ship_addr";
                    break;
                case "LabelToMobile":
                    name = "收货人-手机";
                    code = "ship_mobile";
                    break;
                case "LabelToName":
                    name = "收货人-姓名";
                    code = "ship_name";
                    break;
                case "LabelToPostalCode":
                    name = "收货人-邮编";
                    code = "ship_zip";
                    break;
                case "LabelToTel":
                    name = "收货人-电话";
                    code = "ship_tel";
                    break;
                default:
                    break;
            }
            return name;
        }

        private bool ExsistFile(string folderPath, string name)
        {
            // Joins the folder and file name before checking whether the file exists.
            return File.Exists(System.IO.Path.Combine(folderPath, name));
        }

        private bool ExsistFile(string filePath)
        {
            return File.Exists(filePath);
        }

    }

}
