// Stand-in for the Jet (Access) OLE DB provider's connection (System.Data.OleDb.OleDbConnection), which
// Mono does not implement: the Access file named by the connection string's Data Source is opened as a
// SQLite database (System.Data.SQLite). Compiled into the program, where it wins over System.Data's type.
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private string _connectionString = string.Empty;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>The SQLite connection while open.</summary>
        internal SQLiteConnection Inner { get; private set; }

        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is open; its ConnectionString cannot be changed.");
                _connectionString = value ?? string.Empty;
            }
        }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>Opens the database file at Data Source; like Jet, a missing file is an error.</summary>
        public void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            Match m = Regex.Match(_connectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            if (!m.Success) throw new InvalidOperationException("The connection string has no Data Source.");
            string path = m.Groups[1].Value.Trim();
            if (Path.DirectorySeparatorChar != '\\') path = path.Replace('\\', Path.DirectorySeparatorChar);
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = path;
            builder.FailIfMissing = true;
            SQLiteConnection conn = new SQLiteConnection(builder.ToString());
            conn.Open();
            Inner = conn;
        }

        public void Close()
        {
            if (Inner == null) return;
            Inner.Dispose();
            Inner = null;
        }

        public void Dispose() { Close(); }
    }
}
