/*
 * Windows Form used as a holder for an OleDb connection and command rather than as a window; Ins
 * hands out one shared instance, created on first access. The constructor builds both objects and
 * then InitProvider points the connection at the Jet database Data\ppdb.mdb under
 * SysConfig.RootPath, which opens it, and it stays open. GetTBColTrans reuses the shared command
 * to fill a typed table.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using Garroren.Model;
using Garroren.Utility;

namespace LorbeTix.Provider
{
    public class DataProvider : Form
    {
        static DataProvider _instance;

        private System.ComponentModel.IContainer components = null;
        private OleDbConnection oleDbConnection1;
        private OleDbCommand oleDbCommand1;

        public DataProvider()
        {
            InitializeComponent();
            InitProvider();
        }

        /// <summary>
        /// The first access runs the constructor, which opens the database, so a missing or locked
        /// file throws here.
        /// </summary>
        public static DataProvider Ins {
            get {
                if (_instance == null) {
                    _instance = new DataProvider();
                }
                return _instance;
            }
        }

        public void InitProvider(){
                      
            ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};Jet OLEDB:Database Password=", System.IO.Path.Combine(SysConfig.RootPath, "Data\\ppdb.mdb"));
        }

        public string ConnectionString {
            get { return oleDbConnection1.ConnectionString; }
            // Assigning closes the connection, sets the new string and reopens it at once, so a
            // bad string throws in the setter and leaves the connection closed.
            set {
                oleDbConnection1.Close();
                oleDbConnection1.ConnectionString = value;
                oleDbConnection1.Open();
            }
        }

        /// <summary>
        /// 读取模板列与淘宝订单列的对照表 TBColTrans
        /// </summary>
        public LorbeTix.Data.TBDataSet.TBColTransDataTable GetTBColTrans()
        {
            LorbeTix.Data.TBDataSet.TBColTransDataTable table = new LorbeTix.Data.TBDataSet.TBColTransDataTable();
            oleDbCommand1.CommandText = "SELECT [tpl_column], [tb_column] FROM [TBColTrans]";
            // The adapter runs on the already open connection and leaves it open afterwards.
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(oleDbCommand1))
            {
                adapter.Fill(table);
            }
            return table;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The connection string set here is replaced by InitProvider in the constructor before the
        /// connection is ever opened.
        /// </summary>
        private void InitializeComponent()
        {
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.SuspendLayout();
            // 
            // oleDbConnection1
            // 
            this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=D:\\IE\\FXPrint2\\LorbeTix\\db.mdb";
            // 
            // oleDbCommand1
            // 
            this.oleDbCommand1.Connection = this.oleDbConnection1;
            // 
            // DataProvider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 246);
            this.Name = "DataProvider";
            this.Text = "DataProvider";
            this.ResumeLayout(false);
        }
    } 
}
