/*
 * Shows or directly prints a picking report built from the caller's DataTable, optionally dropping
 * some report columns first. The constructor copies the rows into a typed table and asks AnlayXML
 * to rewrite a template XML into an .rdlc file without the named columns; if nothing is to be
 * removed or the edit fails, the embedded report is used instead. On load the table is bound and
 * the viewer refreshed. In preview mode the viewer fills a maximized window; otherwise Print sends
 * the report to the printer and the form closes itself. RemoveNode runs three passes that share
 * posList: Details records column positions, then Header and TableColumns remove by those
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using LorbeTix.Report;
using Microsoft.Reporting.WinForms;
using System.Xml;
using LorbeTix.Controls;
using LorbeTix.Helper;

namespace LorbeTix
{
    public partial class FrmPickingPrint : Form
    {
        /// <summary>
        /// Typed table that receives the caller's rows; it is bound to the binding source only on
        /// Load, not in the constructor.
        /// </summary>
        private PickingDataSet.PickingTableDataTable pickingTable = new PickingDataSet.PickingTableDataTable();
        /// <summary>
        /// Zero-based positions of removed columns, filled by the Details pass of RemoveNode and
        /// read by the Header and TableColumns passes; AnlayXML clears it afterwards.
        /// </summary>
        private List<int> posList = new List<int>();
        /// <summary>
        /// Created lazily by Print and reset to null after every attempt, so each call builds a new
        /// document from the current report.
        /// </summary>
        private EMFStreamPrintDocument printDoc;
        /// <summary>
        /// Chooses in FrmPickingPrint_Load between showing the viewer and printing at once.
        /// </summary>
        private bool _isPreview;

        /// <summary>
        /// dlyNoBoxs becomes the ParmDlyNoBoxs report parameter; romoveColumnList names the detail
        /// cells to drop, and null or empty keeps the embedded layout.
        /// </summary>
        public FrmPickingPrint(bool isPreview,DataTable dt,string dlyNoBoxs,List<string> romoveColumnList)
        {
            InitializeComponent();

            _isPreview = isPreview;
            // Copies dt's rows into the typed table that the report's data source reads.
            pickingTable.Merge(dt);

            // The rewritten layout goes next to the template under the application folder,
            // replacing any earlier output.
            string path = Path.Combine(Path.Combine(Application.StartupPath, @"Data\Report"), "PickingReport.rdlc");
            // A false result covers both the no-removal case and any failure while editing the
            // template, so either way the compiled-in report definition is used.
            if (!AnlayXML(romoveColumnList, path))
            {
                this.reportViewer1.LocalReport.ReportEmbeddedResource = "LorbeTix.Report.PickingReport.rdlc";
            }
            else 
            {
                this.reportViewer1.LocalReport.ReportPath = path;
            }

            // Set only after the report source is chosen, so the parameter applies to the
            // definition that will actually render.
            ReportParameter paramDlyNoBoxs = new ReportParameter("ParmDlyNoBoxs", dlyNoBoxs);
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { paramDlyNoBoxs });
        }
        
        private void FrmPickingPrint_Load(object sender, EventArgs e)
        {
            // Rebinding to pickingTable replaces the designer's empty data set, so the
            // PickingDataSet_PickingTable data source reads the merged rows.
            this.PickingTableBindingSource.DataSource = pickingTable;
            this.reportViewer1.RefreshReport();

            if (this._isPreview)
            {
                //预览
                this.Text = "预览汇总表";
                this.reportViewer1.Dock = DockStyle.Fill;
                this.reportViewer1.Visible = true;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                //直接打印
                this.Text = "打印汇总表";
                // The form closes right after Print whether or not it succeeded; Print shows its
                // own error messages.
                this.reportViewer1.Visible = false;
                this.WindowState = FormWindowState.Normal;
                this.Print();
                this.Close();
            }
        }

        /// <summary>
        /// 直接打印
        /// </summary>
        public bool Print()
        {
            // Every failure path below leaves printDoc null, so a document from an earlier failed
            // attempt is never reused.
            if (printDoc == null)
            {
                try
                {
                    // An exception while building the print document is shown to the user and
                    // reported as false.
                    printDoc = new EMFStreamPrintDocument(this.reportViewer1.LocalReport, "PickingReport", null);
                }
                catch (Exception ex)
                {
                    UIHelper.ShowMessage(ex.Message);
                    return false;
                }
                // A non-empty ErrorMessage means the document reported a problem, so it is
                // discarded and false returned.
                if (printDoc.ErrorMessage != string.Empty)
                {
                    UIHelper.ShowMessage(printDoc.ErrorMessage);
                    printDoc = null;
                    return false;
                }
            }
            try
            {
                //送打印机打印
                printDoc.DocumentName = "汇总表";
                printDoc.Print();

                // Cleared after a successful print too, so a second call builds a new document.
                printDoc = null;
                return true;
            }
            catch (Exception ex)
            {
                printDoc = null;
                UIHelper.ShowMessage(ex.Message);
                // Marks the form as cancelled so a caller using ShowDialog can tell printing
                // failed; the creation failures above return false without setting it.
                this.DialogResult = DialogResult.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Runs after each render, including refreshes, and keeps the viewer in print layout at 100
        /// percent zoom.
        /// </summary>
        private void reportViewer1_RenderingComplete(object sender, Microsoft.Reporting.WinForms.RenderingCompleteEventArgs e)
        {
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.ZoomPercent = 100;
        }

        /// <summary>
        /// 修改PickingReport报表的XML文件
        /// </summary>
        /// <param name="removeList">移除列的名称集合</param>
        /// <param name="rdlcpath">修改后的PickingReport文件路径</param>
        /// <returns>操作结果：true为成功完成，false为失败</returns>
        private bool AnlayXML(List<string> removeList, string rdlcpath)
        {
            // Returning false makes the constructor fall back to the embedded report, and no file
            // is written.
            if (removeList == null || removeList.Count == 0)
            {
                return false;
            }
            // The editable template is PickingReport.xml; the edited copy is saved under the .rdlc
            // path passed in, leaving the template untouched.
            string path = Path.Combine(Path.Combine(Application.StartupPath, @"Data\Report"), "PickingReport.xml");
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // Any exception from here on, including a missing template or a null from FindNode
                // when an element is absent, is caught below and yields false.
                xmlDoc.Load(path);
                //逐层查找
                XmlNode body = FindNode(xmlDoc.ChildNodes[1].ChildNodes, "Body");
                // Walks down from the document's second top-level node through Body, ReportItems
                // and Table, taking the first child with each name.
                XmlNode reportitems = FindNode(body.ChildNodes, "ReportItems");
                XmlNode table = FindNode(reportitems.ChildNodes, "Table");
                XmlNode tableDetails = FindNode(table.ChildNodes, "Details");
                XmlNode tableHeader = FindNode(table.ChildNodes, "Header");
                XmlNode tableColumns = FindNode(table.ChildNodes, "TableColumns");

                //从Detail中减去列
                XmlNode detailsTableRow = tableDetails.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                // Details must run first: it matches cells by name and records their positions in
                // posList, which the next two calls rely on.
                RemoveNode(detailsTableRow, removeList, true);

                //从Header中减去列
                XmlNode headerTableRow = tableHeader.ChildNodes[0].ChildNodes[0].ChildNodes[0];
                // Header cells are removed by the same positions, so header and detail rows must
                // list their cells in the same column order.
                RemoveNode(headerTableRow, removeList, false);

                //修改列宽
                XmlNode cols = tableColumns;
                // This pass also hands the removed widths to the remaining columns.
                RemoveNode(cols, removeList, false);
                // Cleared so the positions do not carry over into another call on this form.
                posList.Clear();

                //保存XML
                if (File.Exists(rdlcpath))
                {
                    // Replaced so the report viewer loads the layout just built.
                    File.Delete(rdlcpath);
                }
                xmlDoc.Save(rdlcpath);
                return true;
            }
            catch (Exception)
            {
                // Swallowed without a message; the caller then uses the embedded report.
                return false;
            }
        }

        /// <summary>
        /// 移除节点
        /// </summary>
        /// <param name="node">父节点</param>
        /// <param name="removeList">要移除的子节点集合</param>
        /// <param name="flag">true为移除Detail中对应的列，false为按记录的位置移除Header中的列或Cols</param>
        private void RemoveNode(XmlNode node, List<string> removeList, bool flag)
        {
            // Nodes are collected first and removed afterwards, so ChildNodes and the recorded
            // indexes stay unchanged while searching.
            List<XmlNode> list = new List<XmlNode>();
            int count = 0;
            double existWidth = 0;
            if (flag)
            {
                // Each name is looked up separately from the first cell, so count is the cell's
                // original position; a name with no matching cell adds nothing.
                foreach (string removeColumnName in removeList)
                {
                    count = 0;
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        // The name compared is the first attribute of the cell's first child's
                        // first child.
                        if (removeColumnName.Equals(n.ChildNodes[0].ChildNodes[0].Attributes[0].Value))
                        {
                            list.Add(n);
                            // A name listed twice adds the same cell and position twice, and the
                            // second RemoveChild then throws, which AnlayXML turns into false.
                            posList.Add(count);                            
                            break;
                        }
                        count++;
                    }
                }
                //移除列
                foreach (XmlNode l in list)
                {
                    node.RemoveChild(l);
                }
            }
            else
            {
                //根据Detail中的位置，移除Header中的指定的项
                for (int i = 0; i < posList.Count; i++)
                {
                    // Indexes refer to positions before any removal, which holds because all nodes
                    // are picked before RemoveChild runs.
                    XmlNode l = node.ChildNodes[posList[i]];
                    list.Add(l);
                    //若是修改TableColumns，则记录减去的总宽
                    if (node.Name.Equals("TableColumns"))
                    {                        
                        string remove = l.ChildNodes[0].InnerText;
                        // The width is read by dropping its last two characters, the unit, so
                        // "2.5cm" adds 2.5 to existWidth.
                        existWidth += Convert.ToDouble(remove.Substring(0,remove.Length-2));
                    }
                }
                //移除项
                foreach (XmlNode l in list)
                {
                    node.RemoveChild(l);
                }

                //把减去的宽度加到剩余的列上(三列以上时加到最宽的两列)
                if (node.Name.Equals("TableColumns"))
                {
                    //只剩一列，则直接加到该列
                    if (node.ChildNodes.Count == 1)
                    {
                        // With one column left, that column takes the whole removed width.
                        node.ChildNodes[0].ChildNodes[0].InnerText = (Convert.ToDouble(node.ChildNodes[0].InnerText.Substring(0, node.ChildNodes[0].InnerText.Length - 2)) + existWidth)+"cm";
                    }
                    //两列，直接加到两列，均分
                    else if (node.ChildNodes.Count == 2)
                    {
                        // With two columns left, each gets half, e.g. 3.5cm removed adds 1.75cm to
                        // both.
                        node.ChildNodes[0].ChildNodes[0].InnerText = (Convert.ToDouble(node.ChildNodes[0].InnerText.Substring(0, node.ChildNodes[0].InnerText.Length - 2)) + existWidth/2)+"cm";
                        node.ChildNodes[1].ChildNodes[0].InnerText = (Convert.ToDouble(node.ChildNodes[1].InnerText.Substring(0, node.ChildNodes[1].InnerText.Length - 2)) + existWidth/2)+"cm";
                    }
                    else//3列以上
                    {
                        //先找出最大的两个宽度
                        //一
                        double firstMax = 0;
                        // With three or more columns the two widest share the removed width:
                        // remaining widths 3, 5 and 4cm with 3.5cm removed give firstMax 5 at
                        // position 1 and secondMax 4 at position 2, which become 6.75cm and
                        // 5.75cm.
                        int firstPos = 0;
                        for (int i = 0; i < node.ChildNodes.Count; i++)
                        {
                            // Strict greater-than keeps the first of equal widths, so ties go to
                            // the earlier column.
                            if (Convert.ToDouble(node.ChildNodes[i].InnerText.Substring(0, node.ChildNodes[i].InnerText.Length - 2)) > firstMax)
                            {
                                firstPos = i;
                                firstMax = Convert.ToDouble(node.ChildNodes[i].InnerText.Substring(0, node.ChildNodes[i].InnerText.Length - 2));
                            }
                        }
                        //二
                        double secondMax = 0;
                        int secondPos = 0;
                        for (int i = 0; i < node.ChildNodes.Count; i++)
                        {
                            // Skipping only firstPos lets a second column of equal width still
                            // become secondMax.
                            if (i != firstPos && Convert.ToDouble(node.ChildNodes[i].InnerText.Substring(0, node.ChildNodes[i].InnerText.Length - 2)) > secondMax)
                            {
                                secondPos = i;
                                secondMax = Convert.ToDouble(node.ChildNodes[i].InnerText.Substring(0, node.ChildNodes[i].InnerText.Length - 2));
                            }
                        }
                        //FirstMax+existWidth/2,SecMax+existWidth/2
                        node.ChildNodes[firstPos].ChildNodes[0].InnerText = (firstMax + existWidth / 2) + "cm";
                        node.ChildNodes[secondPos].ChildNodes[0].InnerText = (secondMax + existWidth / 2) + "cm";
                    }
                }//end if
            }//end if
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="list">父节点集合</param>
        /// <param name="name">待查找的节点名称</param>
        private XmlNode FindNode(XmlNodeList list, string name)
        {
            // Only direct children are searched, matched by exact, case-sensitive element name.
            foreach (XmlNode node in list)
            {
                if (node.Name.Equals(name))
                {
                    return node;
                }
            }
            // A null here makes the caller's next member access throw, which AnlayXML catches.
            return null;
        }
    }
}
