/*
 * Lists promotion log records for one buyer group in a read-only grid; the caller must set
 * BuyerGroupEntity before the form loads, because Load reads it once to query the logs and bind
 * them.
 */
using System;

using System.Windows.Forms;
using Garroren.Model;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using Garroren.BLL;
using DevExpress.Utils;

namespace LorbeTix
{
    /// <summary>
    /// 营销日志
    /// </summary>
    public partial class FrmPromotionLogs :  BaseForm
    {
        /// <summary>
        ///营销分组信息实体
        /// </summary>
        public BuyerGroupInfo BuyerGroupEntity { private get; set; }

        public FrmPromotionLogs()
        {
            InitializeComponent();
        }

        private void FrmPromotionLogs_Load(object sender, EventArgs e)
        {
            this.BindList();
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void BindList()
        {
            // Without a group, no query runs and the grid stays empty.
            if (this.BuyerGroupEntity != null)
            {
                PromotionLogs promotionLogsBLL = new PromotionLogs();
                // GroupId is formatted into the filter text, and the returned properties bind by
                // name to the grid columns' FieldName values.
                List<PromotionLogsInfo> list = promotionLogsBLL.GetModelList(string.Format("A.[GroupId] = {0}", this.BuyerGroupEntity.GroupId));
                this.gcBuyerGroup.DataSource = list;
            }
        }
    }
}
