// Stand-in for the Jet (Access) OLE DB provider's commands (System.Data.OleDb.OleDbCommand, OleDbParameter,
// OleDbType, OleDbDataReader, OleDbDataAdapter): the SQL runs on the SQLite connection of OleDbConnection,
// '?' markers bound by position with each value converted to its OleDbType as Jet would; "SELECT TOP n"
// becomes "LIMIT n".
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// Runs Access-style SQL on the SQLite connection held by OleDbConnection. Prepare requires an
    /// open connection, rewrites a leading SELECT [DISTINCT] TOP n into a trailing LIMIT n, and
    /// binds the parameters by position after converting each value to its OleDbType. The command's
    /// execute methods and the adapter all build their SQLite command through Prepare.
    /// </summary>
    public enum OleDbType
    {
        Integer = 3,
        Double = 5,
        Date = 7,
        Boolean = 11,
        Numeric = 131,
        VarWChar = 202
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }

        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }

        /// <summary>Not used for binding: Jet binds by position.</summary>
        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }

        /// <summary>The value as the column type; a parameter left without a value is an error, as in Jet.</summary>
        internal object ToDbValue(int position)
        {
            if (Value == null) throw new InvalidOperationException(string.Format("Parameter ?_{0} has no default value.", position));
            if (Value == DBNull.Value) return Value;
            switch (OleDbType)
            {
                case OleDbType.Integer: return Convert.ToInt32(Value);
                case OleDbType.Double: return Convert.ToDouble(Value);
                case OleDbType.Numeric: return Convert.ToDecimal(Value);
                case OleDbType.Date: return Convert.ToDateTime(Value);
                case OleDbType.Boolean: return Convert.ToBoolean(Value);
                default: return Convert.ToString(Value);
            }
        }
    }

    public sealed class OleDbParameterCollection : Collection<OleDbParameter>
    {
        public new OleDbParameter Add(OleDbParameter value)
        {
            base.Add(value);
            return value;
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
            CommandType = CommandType.Text;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SQLiteCommand cmd = Prepare()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SQLiteCommand cmd = Prepare()) return cmd.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Prepare().ExecuteReader(behavior));
        }

        public void Dispose() { }

        /// <summary>The SQLite command for the open connection, with the Access-only "TOP n" moved to "LIMIT n".</summary>
        internal SQLiteCommand Prepare()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            string sql = CommandText ?? string.Empty;
            Match top = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            // Jet's TOP n also returns the rows that tie with the last one under ORDER BY, while
            // LIMIT n returns at most n rows.
            if (top.Success) sql = "SELECT " + top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            SQLiteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < Parameters.Count; i++)
            {
                SQLiteParameter p = new SQLiteParameter();
                p.Value = Parameters[i].ToDbValue(i + 1);
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SQLiteDataReader _reader;

        internal OleDbDataReader(SQLiteDataReader reader) { _reader = reader; }

        public object this[int ordinal] { get { return _reader[ordinal]; } }
        public object this[string name] { get { return _reader[name]; } }

        public bool Read() { return _reader.Read(); }
        public void Close() { _reader.Close(); }
        public void Dispose() { _reader.Dispose(); }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (SQLiteCommand cmd = SelectCommand.Prepare())
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                return adapter.Fill(dataTable);
        }

        public void Dispose() { }
    }
}
