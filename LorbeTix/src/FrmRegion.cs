/*
 * Edits the region hierarchy shown as a tree. Every change writes through the Region BLL, then
 * reloads the full list and rebuilds the tree with the affected region selected. The reloaded
 * _regions list is what the name check and the next-id calculation read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garroren.BLL;
using Garroren.Model;
using LorbeTix.Helper;

namespace LorbeTix
{
    /// <summary>
    /// 省市区设置：地区库中的省、市、区县，可添加下级、重命名、删除
    /// </summary>
    public partial class FrmRegion : BaseForm
    {
        private Region _regionBll = new Region();
        private List<RegionInfo> _regions = new List<RegionInfo>();

        public FrmRegion()
        {
            InitializeComponent();
            LoadRegions(0);
        }

        /// <summary>
        /// 装载地区树（国家下为省，省下为市，市下为区县），并选中指定地区
        /// </summary>
        private void LoadRegions(long selectedId)
        {
            _regions = _regionBll.GetAll();
            // Two passes: all nodes are created first, then attached. A child listed before its
            // parent still finds it. A region whose ParentId matches no loaded region becomes a
            // root.
            Dictionary<long, TreeNode> nodes = new Dictionary<long, TreeNode>();
            foreach (RegionInfo info in _regions)
            {
                nodes[info.RegionId] = new TreeNode(info.Name) { Tag = info };
            }
            tvRegion.Nodes.Clear();
            foreach (RegionInfo info in _regions)
            {
                TreeNode parent;
                (nodes.TryGetValue(info.ParentId, out parent) ? parent.Nodes : tvRegion.Nodes).Add(nodes[info.RegionId]);
            }
            TreeNode selected;
            // Selects the requested region, or else the first root. The constructor's 0 therefore
            // lands on the first root unless a region has id 0.
            tvRegion.SelectedNode = nodes.TryGetValue(selectedId, out selected) ? selected : (tvRegion.Nodes.Count > 0 ? tvRegion.Nodes[0] : null);
            if (tvRegion.SelectedNode != null)
            {
                tvRegion.SelectedNode.EnsureVisible();
                tvRegion.SelectedNode.Expand();
            }
        }

        private RegionInfo SelectedRegion
        {
            get { return tvRegion.SelectedNode == null ? null : (RegionInfo)tvRegion.SelectedNode.Tag; }
        }

        /// <summary>
        /// 名称不能为空，同一上级地区下不能重名
        /// </summary>
        private bool CheckName(string name, long parentId, long regionId)
        {
            if (name.Length == 0)
            {
                UIHelper.ShowMessage("请输入地区名称！", "提示");
                return false;
            }
            // Names must be unique only among siblings. The region's own id is excluded so a
            // rename that keeps the name passes. Adding passes 0.
            if (_regions.Exists(o => o.ParentId == parentId && o.Name == name && o.RegionId != regionId))
            {
                UIHelper.ShowMessage("该地区已存在！", "提示");
                return false;
            }
            return true;
        }

        private void tvRegion_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (SelectedRegion != null) txtName.Text = SelectedRegion.Name;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            RegionInfo parent = SelectedRegion;
            // A parent of Type 4 or more is refused; since the child gets Type + 1, Type 3 under
            // Type 2 is allowed, and the deepest a child can be added is Type 4.
            if (parent == null || parent.Type >= 4)
            {
                UIHelper.ShowMessage("请先选择要添加下级地区的国家、省或市！", "提示");
                return;
            }
            string name = txtName.Text.Trim();
            if (!CheckName(name, parent.RegionId, 0)) return;
            // The id is the loaded maximum plus one, so a maximum of 3410 gives 3411. _regions
            // cannot be empty here because the parent came from it.
            RegionInfo info = new RegionInfo { RegionId = _regions.Max(o => o.RegionId) + 1, Type = parent.Type + 1, Name = name, ParentId = parent.RegionId };
            _regionBll.Add(info);
            LoadRegions(info.RegionId);
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            RegionInfo info = SelectedRegion;
            if (info == null) return;
            string name = txtName.Text.Trim();
            if (!CheckName(name, info.ParentId, info.RegionId)) return;
            info.Name = name;
            _regionBll.Update(info);
            LoadRegions(info.RegionId);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RegionInfo info = SelectedRegion;
            if (info == null) return;
            if (UIHelper.ShowMessage("确定删除地区“" + info.Name + "”吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            _regionBll.Delete((int)info.RegionId);
            // After deletion the parent region is selected.
            LoadRegions(info.ParentId);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
