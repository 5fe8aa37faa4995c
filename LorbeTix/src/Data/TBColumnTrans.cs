/*
 * Maps a template column name to a TB column name by filtering the TBColTrans table, which each
 * instance loads once from DataProvider.Ins.
 */
using System;
using LorbeTix.Provider;

namespace LorbeTix.Data
{
    internal class TBColumnTrans
    {
        TBDataSet.TBColTransDataTable _trans;

        public TBColumnTrans()
        {
            _trans = DataProvider.Ins.GetTBColTrans();
        }

        public string TplCol2TBCol(string tplcol)
        {
            // Null becomes "" and single quotes are doubled, so a'b filters on tpl_column='a''b'.
            // When nothing matches, the method returns "".
            TBDataSet.TBColTransRow[] trows=(TBDataSet.TBColTransRow[])_trans.Select("tpl_column='"+(tplcol ?? "").Replace("'", "''")+"'");
            if (trows.Length > 0)
            {
                return trows[0].tb_column;
            }

            return "";
        }
    }
}
