/*
 * Brings the local SQLite database files up to the schemas shipped as .sql scripts in the data
 * folder, and loads a downloaded courier list. UpdateAcccessDb walks the Databases table and calls
 * UpdateDb for each pair whose script exists. UpdateDb runs the script into an in-memory database,
 * attaches the real file and copies across whatever tables or columns the file lacks; it only
 * adds, never drops or changes existing ones. UpdateDlyCorp merges tmp\dlycorp.txt into the
 * courier table through DlyCorp. SetupVC creates the folders that the other methods read from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using Garroren.DAL;
using Garroren.Model;
using Garroren.Utility;
using log4net;

namespace SoldaRia
{
    /// <summary>
    /// 数据库升级：按 Data 目录下的表结构文件（*.sql）建库、补表、补列，并更新物流公司数据
    /// </summary>
    public class DbUpdater
    {
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 数据库文件与其表结构文件（都在 Data 目录下）。ppdb.mdb 为订单导入用的库，其表结构文件存在时才处理
        /// </summary>
        private static readonly string[,] Databases = {
            { "data", "data.sql" },
            { "region", "region.sql" },
            { "reachable", "reachable.sql" },
            { "ppdb.mdb", "ppdb.sql" }
        };

        /// <summary>
        /// 准备本机数据库运行所需：数据目录、临时目录，并确认 SQLite 引擎可以加载
        /// </summary>
        public void SetupVC()
        {
            Directory.CreateDirectory(SysConfig.DataRootPath);
            Directory.CreateDirectory(SysConfig.TmpFolderPath);
            // Opening a throwaway in-memory connection makes the native SQLite library load in
            // this call, and the engine version gets logged.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=:memory:"))
            {
                conn.Open();
                Logger.Info("SQLite " + conn.ServerVersion);
            }
        }

        /// <summary>
        /// 按表结构文件建立缺少的数据库，已有的库补上缺少的表（连同其初始数据）和列
        /// </summary>
        public void UpdateAcccessDb()
        {
            for (int i = 0; i < Databases.GetLength(0); i++)
            {
                string schemaFile = Path.Combine(SysConfig.DataRootPath, Databases[i, 1]);
                // A missing script skips that database; for example, ppdb.mdb is left alone when
                // ppdb.sql is absent. The database file itself need not exist.
                if (!File.Exists(schemaFile))
                {
                    continue;
                }
                UpdateDb(Path.Combine(SysConfig.DataRootPath, Databases[i, 0]), schemaFile);
            }
        }

        /// <summary>
        /// 表结构先建在内存库里，再与数据库文件比较：缺的表连同数据复制过去，缺的列用 ALTER TABLE 补上
        /// </summary>
        public void UpdateDb(string dbFile, string schemaFile)
        {
            Logger.Info("Update " + dbFile);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=:memory:"))
            {
                conn.Open();
                // The whole script runs as one command, so it may hold several statements. Its
                // tables, with any rows it inserts, become the reference schema in main.
                Execute(conn, File.ReadAllText(schemaFile, Encoding.UTF8));
                SQLiteParameter file = new SQLiteParameter("@File", DbType.String);
                file.Value = dbFile;
                // The path is bound as a parameter, so quotes in it need no escaping. SQLite
                // creates the file when it is absent, which is how a missing database gets built.
                Execute(conn, "ATTACH DATABASE @File AS db", file);

                DataTable tables = Query(conn, "SELECT [name], [sql] FROM main.sqlite_master WHERE [type] = 'table' AND [name] NOT LIKE 'sqlite_%'");
                // All changes to db share one transaction. If any statement throws, the
                // transaction is disposed without Commit and rolls back, leaving the file as it
                // was.
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    foreach (DataRow table in tables.Rows)
                    {
                        string name = table["name"].ToString();
                        SQLiteParameter tableName = new SQLiteParameter("@Name", DbType.String);
                        tableName.Value = name;
                        if (Query(conn, "SELECT [name] FROM db.sqlite_master WHERE [type] = 'table' AND [name] = @Name", tableName).Rows.Count == 0)
                        {
                            string sql = table["sql"].ToString();
                            // Drops the leading "CREATE TABLE " (13 characters) from the stored
                            // statement and prefixes db.; for example, "CREATE TABLE [Order]
                            // (...)" becomes "CREATE TABLE db.[Order] (...)".
                            Execute(conn, "CREATE TABLE db." + sql.Substring("CREATE TABLE ".Length));
                            // A new table receives the script's seed rows. SELECT * matches
                            // columns by position, which holds because both tables come from the
                            // same statement.
                            Execute(conn, string.Format("INSERT INTO db.[{0}] SELECT * FROM main.[{0}]", name));
                            continue;
                        }
                        // Names are compared lower-cased because SQLite treats column names
                        // case-insensitively.
                        List<string> columns = new List<string>();
                        foreach (DataRow column in Query(conn, string.Format("PRAGMA db.table_info([{0}])", name)).Rows)
                        {
                            columns.Add(column["name"].ToString().ToLowerInvariant());
                        }
                        foreach (DataRow column in Query(conn, string.Format("PRAGMA main.table_info([{0}])", name)).Rows)
                        {
                            if (columns.Contains(column["name"].ToString().ToLowerInvariant()))
                            {
                                continue;
                            }
                            // Uses the declared type from table_info; for example, script column
                            // Memo TEXT DEFAULT '' gives ALTER TABLE db.[T] ADD COLUMN [Memo] TEXT
                            // DEFAULT ''.
                            string sql = string.Format("ALTER TABLE db.[{0}] ADD COLUMN [{1}] {2}", name, column["name"], column["type"]);
                            // NOT NULL is only carried over together with a default, since SQLite
                            // refuses to add a NOT NULL column without a non-null default.
                            // dflt_value is already SQL text.
                            if (column["dflt_value"] != DBNull.Value)
                            {
                                sql += (Convert.ToInt32(column["notnull"]) == 1 ? " NOT NULL" : "") + " DEFAULT " + column["dflt_value"];
                            }
                            Execute(conn, sql);
                        }
                    }
                    trans.Commit();
                }
                // DETACH only runs after the transaction has ended, because SQLite will not detach
                // a database inside an open transaction.
                Execute(conn, "DETACH DATABASE db");
            }
        }

        /// <summary>
        /// 把下载的 tmp\dlycorp.txt 载入物流公司表。每行一家：
        /// 名称|网址|查询网址|淘宝代码|拍拍代码|淘宝推荐|在线下单|线下发货|运单号规则，以 # 开头的行跳过。
        /// 淘宝代码（没有时名称）相同的物流公司更新，其余增加；下载的物流公司为只读。
        /// </summary>
        public void UpdateDlyCorp()
        {
            string file = Path.Combine(SysConfig.TmpFolderPath, "dlycorp.txt");
            if (!File.Exists(file))
            {
                return;
            }
            DlyCorp dal = new DlyCorp();
            // Existing rows are loaded once and new ones are appended. A code or name repeated
            // later in the file therefore updates the row just added instead of adding a second.
            List<DlyCorpInfo> corps = dal.GetAll();
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] values = line.Split('|');
                // Comment lines are skipped. Lines with fewer than nine fields or a blank name are
                // ignored, and fields past the ninth are unused; for example, "A|b|c" has three
                // fields and is skipped.
                if (line.StartsWith("#") || values.Length < 9 || values[0].Trim().Length == 0)
                {
                    continue;
                }
                DlyCorpInfo model = new DlyCorpInfo();
                model.Name = values[0].Trim();
                model.Website = values[1].Trim();
                model.CheckUrl = values[2].Trim();
                model.TBCode = values[3].Trim();
                model.PPCode = values[4].Trim();
                model.IsRecommendedTB = ToBool(values[5]);
                model.IsOnlineTB = ToBool(values[6]);
                model.IsOfflineTB = ToBool(values[7]);
                model.RegDlyNo = values[8].Trim();
                model.IsReadOnly = true;

                // The match key is the Taobao code when the line has one, otherwise the name, and
                // both comparisons are exact string equality.
                DlyCorpInfo old = corps.Find(o => model.TBCode.Length > 0 ? o.TBCode == model.TBCode : o.Name == model.Name);
                if (old != null)
                {
                    model.CorpId = old.CorpId;
                    dal.Update(model);
                }
                else
                {
                    // Add's return value becomes the new id, and the model joins corps so that
                    // later lines can match it.
                    model.CorpId = dal.Add(model);
                    corps.Add(model);
                }
            }
        }

        /// <summary>
        /// Only "1" or "true" in any letter case, after trimming, counts as true; "0", "yes" and
        /// empty text all give false.
        /// </summary>
        private static bool ToBool(string value)
        {
            value = value.Trim();
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each helper creates and disposes its own command on the given connection, so its
        /// statements run inside any transaction that connection has open.
        /// </summary>
        private static void Execute(SQLiteConnection conn, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
        }

        private static DataTable Query(SQLiteConnection conn, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    // Fill loads all rows, keeping the result's column names, so callers can read
                    // fields such as notnull and dflt_value by name.
                    adapter.Fill(dt);
                }
                return dt;
            }
        }
    }
}
