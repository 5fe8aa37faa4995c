/*
 * Saves and restores a DevExpress grid view's column layout (visibility, width and position) in
 * one XML file under the data root, with one List element per list name. The constructor loads the
 * saved entries for its list into Columns, and FitColumnsByConfig applies them to the grid.
 * UpdateAllColumns and Save read the grid's current state back, and Save writes it to the file
 * while leaving the other lists' elements in place. Grid columns and saved entries are matched by
 * column Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Xml;

namespace LorbeTix.Biz
{
    internal class ListColumns
    {
        private string _listName;
        /// <summary>
        /// The field is static, so all instances share it; the constructor and Save both rebuild
        /// the same path.
        /// </summary>
        private static string _configFile;
        private GridView _gridView;
        /// <summary>
        /// Keyed by GridColumn.Name; ResetConfig updates the ColumnInfo objects held here in place.
        /// </summary>
        private Dictionary<string, ColumnInfo> _columns = new Dictionary<string, ColumnInfo>();

        /// <summary>
        /// 构造列表按钮管理类
        /// </summary>
        /// <param name="gridView">数据视图</param>
        /// <param name="listName">列表名称，用于保存配置信息作为标识</param>
        public ListColumns(GridView gridView, string listName)
        {
            // A null or empty listName falls back to the grid view's own Name.
            _listName = string.IsNullOrEmpty(listName) ? gridView.Name : listName;
            _gridView = gridView;
            _configFile = System.IO.Path.Combine(Garroren.Utility.SysConfig.DataRootPath, "listcolumns.config");
            if (System.IO.File.Exists(_configFile))
            {
                // Any read failure (malformed XML, a missing child element, a non-numeric Width or
                // Index, or a duplicate column name that makes Add throw) deletes the file so
                // later runs start fresh; entries added before the failure stay in _columns.
                try
                {
                    ReadConfig();
                }
                catch
                {
                    try { System.IO.File.Delete(_configFile); }
                    catch { }
                }
            }
        }

        public Dictionary<string, ColumnInfo> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        private void ReadConfig()
        {
            if (_configFile == null)
                return;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external entities or DTDs referenced by the file are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_configFile);
            // Looks for the List element whose Name attribute equals _listName; no match means
            // nothing has been saved for this list yet.
            XmlNode xmlListNode = xmlDoc.DocumentElement.SelectSingleNode(string.Format("List[@Name=\"{0}\"]", _listName));
            if (xmlListNode == null)
                return;
            XmlNodeList columnNodes = xmlListNode.SelectNodes("Column");
            ColumnInfo ci;
            foreach (XmlNode xmlCol in columnNodes)
            {
                ci = new ColumnInfo();
                ci.Name = xmlCol.SelectSingleNode("Name").InnerText;
                // Any text other than "0" counts as visible.
                ci.Visible = xmlCol.SelectSingleNode("Visible").InnerText != "0";
                ci.Width = Convert.ToInt32(xmlCol.SelectSingleNode("Width").InnerText);
                ci.Index = Convert.ToInt32(xmlCol.SelectSingleNode("Index").InnerText);
                _columns.Add(ci.Name, ci);
            }
        }
        private void ResetConfig(bool isUpdateAlways)
        {
            // Unless forced, the layout is refreshed only when the grid has more columns than are
            // stored, for example 6 grid columns against 5 stored entries.
            if (isUpdateAlways || _columns.Count < _gridView.Columns.Count)
            {
                //如果当前表格控件不可见，则不进行更新，不能采集到列头信息
                if (!_gridView.IsVisible)
                    return;
                ColumnInfo ci;
                bool isNew;
                // Stored entries whose columns are no longer in the grid are kept as they are.
                foreach (GridColumn col in _gridView.Columns)
                {
                    isNew = !_columns.ContainsKey(col.Name);
                    if (isNew)
                    {
                        ci = new ColumnInfo();
                        ci.Name = col.Name;
                    }
                    else
                    {
                        ci = _columns[col.Name];
                    }
                    ci.Visible = col.Visible;
                    ci.Width = col.Width;
                    // The stored Index is the grid's VisibleIndex, which FitColumnsByConfig writes
                    // back later.
                    ci.Index = col.VisibleIndex;
                    if (isNew)
                    {
                        _columns.Add(col.Name, ci);
                    }
                }
            }
        }

        /// <summary>
        /// 按配置调整表格列的位置
        /// </summary>
        public void FitColumnsByConfig()
        {
            // With nothing saved, the grid's current layout is captured instead of being changed.
            if (_columns.Count == 0)
            {
                ResetConfig(false);
                //配置文件列头信息为空，可能是首次调用何使用者增加显示列
                //或者配置表格中某些列已被删除
                return;
            }
            ColumnInfo ci;
            foreach (GridColumn col in _gridView.Columns)
            {
                if (_columns.ContainsKey(col.Name))
                {
                    ci = _columns[col.Name];
                    // Only Index and Width are applied, and the stored Visible flag is not read
                    // here, so visibility follows the restored VisibleIndex.
                    col.VisibleIndex = ci.Index;
                    col.Width = ci.Width;
                }
                else
                {
                    // Columns missing from the saved entries, such as ones added since the last
                    // save, are made visible.
                    col.Visible = true;
                }
            }
        }
        /// <summary>
        /// 始终获取当前表格列头信息
        /// </summary>
        public void UpdateAllColumns()
        {
            // The refresh ignores the column count but is still skipped while the grid is not
            // visible.
            ResetConfig(true);
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void Save()
        {
            // The grid's current state is captured first; when the grid is not visible, the values
            // loaded earlier are saved unchanged.
            ResetConfig(true);
            XmlNode root = null;
            XmlNode listNode = null;
            XmlNode subNode = null;
            XmlDocument xmlDoc = null;
            _configFile = System.IO.Path.Combine(Garroren.Utility.SysConfig.DataRootPath, "listcolumns.config");
            if (System.IO.File.Exists(_configFile))
            {
                xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(_configFile);
            }
            // With no file yet, a new document with a Root element and a UTF-8 declaration is
            // created, and listNode stays null so it is created below.
            if (xmlDoc == null)
            {
                xmlDoc = new XmlDocument();
                root = xmlDoc.CreateElement("Root");
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(root);
                xmlDoc.InsertBefore(xmldecl, root);//增加XML声明
            }
            else
            {
                root = xmlDoc.DocumentElement;
                listNode = xmlDoc.DocumentElement.SelectSingleNode(string.Format("List[@Name=\"{0}\"]", _listName));
            }
            if (listNode == null)
            {
                listNode = xmlDoc.CreateElement("List");
                // A newly created list element is inserted as the first child of the root.
                root.InsertBefore(listNode, root.FirstChild);
            }
            // RemoveAll clears attributes as well as child elements, so the Name attribute is
            // added again right after.
            listNode.RemoveAll();
            subNode = xmlDoc.CreateNode(XmlNodeType.Attribute, "Name", null);
            subNode.Value = _listName;
            listNode.Attributes.SetNamedItem(subNode);
            XmlNode columnInfo;
            foreach (var col in _columns)
            {
                subNode = xmlDoc.CreateElement("Column");
                listNode.AppendChild(subNode);
                columnInfo = xmlDoc.CreateElement("Name");
                columnInfo.InnerText = col.Value.Name;
                subNode.AppendChild(columnInfo);
                columnInfo = xmlDoc.CreateElement("Visible");
                // Visible is written as "1" or "0", matching ReadConfig, which treats only "0" as
                // hidden.
                columnInfo.InnerText = col.Value.Visible ? "1" : "0";
                subNode.AppendChild(columnInfo);
                columnInfo = xmlDoc.CreateElement("Width");
                columnInfo.InnerText = col.Value.Width.ToString();
                subNode.AppendChild(columnInfo);
                columnInfo = xmlDoc.CreateElement("Index");
                columnInfo.InnerText = col.Value.Index.ToString();
                subNode.AppendChild(columnInfo);
            }
            xmlDoc.PreserveWhitespace = true;
            // The whole document is written back, so the other lists' elements are kept.
            xmlDoc.Save(_configFile);
        }
    }
    /// <summary>
    /// Mutable holder for one column's saved state; because it is a reference type, ResetConfig can
    /// update dictionary entries without replacing them.
    /// </summary>
    internal class ColumnInfo
    {
        private string _name;
        private bool _visible;
        private int _width;
        private int _index;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool Visible
        {
            set { _visible = value; }
            get { return _visible; }
        }
        public int Width
        {
            set { _width = value; }
            get { return _width; }
        }
        public int Index
        {
            set { _index = value; }
            get { return _index; }
        }
    }
}
