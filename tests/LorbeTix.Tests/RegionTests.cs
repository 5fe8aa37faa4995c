/*
 * Adds a district under 杭州市 in the region form, renames it, then tries a blank rename, and checks
 * the stored name before deleting the row. Field reads the form's private controls by reflection.
 * Each button is pressed with PerformClick so the form's own handlers run, all inside a
 * DialogCloser scope.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garroren.BLL;
using Xunit;

namespace LorbeTix.Tests
{
    /// <summary>系统设置 -> 省市区设置（FrmRegion）：在市下添加区县、重命名，空名称不保存。</summary>
    [Collection("Database")]
    public class RegionTests
    {
        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void AddRenameDistrictUnderCity()
        {
            string name = "测试区" + DateTime.Now.Ticks;
            using (FrmRegion form = new FrmRegion())
            using (new DialogCloser())
            {
                form.Show();
                TreeView tree = Field<TreeView>(form, "tvRegion");
                // The root's children are provinces and theirs are cities; Single throws if 杭州市 is
                // missing or appears twice.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(p => p.Nodes.Cast<TreeNode>()).Single(n => n.Text == "杭州市");
                Field<Control>(form, "txtName").Text = name;
                Field<Button>(form, "btnAdd").PerformClick();
                Field<Control>(form, "txtName").Text = name + "新";
                Field<Button>(form, "btnRename").PerformClick();
                // A name of only a space; the later assertion shows it did not replace the renamed
                // value.
                Field<Control>(form, "txtName").Text = " ";
                Field<Button>(form, "btnRename").PerformClick();
                // 店铺窗口的区县列表按上级地区取
                Assert.Equal(name + "新", new Region().GetByParentId(330100).Single(o => o.Name.StartsWith(name)).Name);
                // Deletes the district so reruns do not leave rows under the city.
                new Region().Delete((int)new Region().GetByParentId(330100).Single(o => o.Name.StartsWith(name)).RegionId);
            }
        }
    }
}
