/*
 * Gives DataTable subclasses typed rows. A table is built from name/type pairs, DataTable's row
 * factory is routed to the subclass's CreateRow, and rows are read back as TRow by index or by
 * foreach. TypedDataRow maps DBNull to default(T) on read and null to DBNull on write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace LorbeTix.Data
{
    /// <summary>
    /// 强类型数据表的基类：按列名、类型建表，行为 TRow（Select 返回 TRow[]）
    /// </summary>
    public abstract class TypedDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        /// <param name="columns">依次为列名、列类型</param>
        protected TypedDataTable(string tableName, params object[] columns)
            : base(tableName)
        {
            // Pairs are read two at a time. For example, ("Id", typeof(int), "Name",
            // typeof(string)) gives two columns. A trailing unpaired name is ignored, and an
            // element of the wrong type throws InvalidCastException.
            for (int i = 0; i + 1 < columns.Length; i += 2)
            {
                this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }
        }

        public TRow this[int index]
        {
            get { return (TRow)this.Rows[index]; }
        }

        public int Count
        {
            get { return this.Rows.Count; }
        }

        protected TRow NewTypedRow()
        {
            return (TRow)this.NewRow();
        }

        protected void AddTypedRow(TRow row)
        {
            this.Rows.Add(row);
        }

        protected abstract TRow CreateRow(DataRowBuilder builder);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return CreateRow(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        /// <summary>
        /// Activator needs a public parameterless constructor on the concrete table, or Copy and
        /// Clone fail.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return (DataTable)Activator.CreateInstance(this.GetType());
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow row in this.Rows)
            {
                yield return (TRow)row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Rows.GetEnumerator();
        }
    }

    /// <summary>
    /// 强类型数据行的基类：空值（DBNull）按类型默认值读出
    /// </summary>
    public class TypedDataRow : DataRow
    {
        protected TypedDataRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            // An unset int column reads as 0. The cast is an unboxing, so T must match the column
            // type exactly.
            return value == DBNull.Value ? default(T) : (T)value;
        }

        protected void Set(string column, object value)
        {
            this[column] = value ?? DBNull.Value;
        }
    }
}
