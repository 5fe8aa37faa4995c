/*
 * Builds a DataSet holding a single table named PickingTable that defines no columns, so its
 * schema comes from whatever data is loaded or merged into it.
 */
using System;
using System.Data;

namespace LorbeTix.Report
{
    /// <summary>
    /// 配货单数据：PickingTable 的列由合并进来的配货数据决定
    /// </summary>
    public class PickingDataSet : DataSet
    {
        public PickingDataSet()
        {
            this.DataSetName = "PickingDataSet";
            this.PickingTable = new PickingTableDataTable();
            this.Tables.Add(this.PickingTable);
        }

        public PickingTableDataTable PickingTable { get; private set; }

        public class PickingTableDataTable : DataTable
        {
            public PickingTableDataTable()
                : base("PickingTable")
            {
            }
        }
    }
}
