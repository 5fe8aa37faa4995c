/*
 * Stores and reads blocked words in the BlackWords table of the SQLite database at
 * DbAccess.TPPConnString, running every statement through SQLiteHelper. Every method that changes
 * the table holds the lock from DbAccess.GetSQLiteWriteLock_MainDB while it runs, and the reads
 * take no lock. Write methods report success as a bool taken from the affected row count.
 * ResetBlackWords swaps the whole word set inside one transaction.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using Garroren.Model;
using Garroren.Utility;
using log4net;
using System.Collections.Generic;
namespace Garroren.DAL
{
	public class BlackWords
	{
		private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public BlackWords()
		{ }
		
		/// <summary>
		/// Counts the rows with this ID and leaves the yes/no decision to SQLiteHelper.Exists; as a
		/// read it runs without the write lock.
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from BlackWords");
			strSql.Append(" where ID=@ID");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int64,4)			};
			parameters[0].Value = ID;
			return SQLiteHelper.Exists(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// Only the word is inserted and the ID is left to the table, so model.ID is ignored here.
		/// Returns true when at least one row was inserted.
		/// </summary>
		public bool Add(BlackWordsInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into BlackWords(");
			strSql.Append("BlackWord)");
			strSql.Append(" values (");
			strSql.Append("@BlackWord)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@BlackWord", DbType.String,255)};
			parameters[0].Value = model.BlackWord;

			// Holding the write lock while the statement runs keeps it from overlapping other
			// writes that take the same lock.
			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
				int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Matches on model.ID, so an ID with no row changes nothing and returns false.
		/// </summary>
		public bool Update(BlackWordsInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update BlackWords set ");
			strSql.Append("BlackWord=@BlackWord");
			strSql.Append(" where ID=@ID");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@BlackWord", DbType.String,255),
					new SQLiteParameter("@ID", DbType.Int64)};
			parameters[0].Value = model.BlackWord;
			parameters[1].Value = model.ID;

			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
				int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		//重置关键词
		public bool ResetBlackWords(List<string> list)
		{
			// A null or empty list returns false before the table is touched, so this path can
			// never leave the table empty.
			if (list == null || list.Count == 0)
			{
				return false;
			}
			try
			{
				using (DbAccess.GetSQLiteWriteLock_MainDB())
				{
					using (SQLiteConnection conn = new SQLiteConnection(DbAccess.TPPConnString))
					{
						conn.Open();
						using (SQLiteTransaction tran = conn.BeginTransaction())
						{
							try
							{
								// The delete and all the inserts share one transaction, so if any
								// insert fails the rollback restores the old words as well.
								string strSql = "DELETE FROM [BlackWords]";
								SQLiteHelper.ExecuteNonQuery(tran, System.Data.CommandType.Text, strSql);

								foreach (string keyWord in list)
								{
									// Single quotes are doubled so the word stays inside its SQL
									// literal, e.g. it's becomes 'it''s'.
									strSql = string.Format("INSERT INTO [BlackWords] ([BlackWord]) VALUES ('{0}')", keyWord.Replace("'", "''"));
									SQLiteHelper.ExecuteNonQuery(tran, System.Data.CommandType.Text, strSql);
								}

								tran.Commit();
							}
							catch
							{
								// Rethrowing after the rollback hands the error to the outer
								// catch, which logs it and returns false.
								tran.Rollback();
								throw;
							}
						}
						conn.Close();
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				Logger.Error("ResetBlackWords:" + ex.ToString());
				return false;
			}
		}

		public bool Delete(int ID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from BlackWords ");
			strSql.Append(" where ID=@ID");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ID", DbType.Int64,4)			};
			parameters[0].Value = ID;

			using (DbAccess.GetSQLiteWriteLock_MainDB())
			{
				int rows = SQLiteHelper.ExecuteNonQuery(DbAccess.TPPConnString, CommandType.Text, strSql.ToString(), parameters);
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Reads every row into a new list; errors are logged and then thrown again, so the caller
		/// sees the failure.
		/// </summary>
		public List<BlackWordsInfo> GetAll()
		{
			List<BlackWordsInfo> listModel = new List<BlackWordsInfo>();
			BlackWordsInfo model;
			try
			{
				string strSQL = "SELECT [ID], [BlackWord] FROM [BlackWords]";
				using (SQLiteDataReader dataReader = SQLiteHelper.ExecuteReader(DbAccess.TPPConnString, CommandType.Text, strSQL))
				{
					while (dataReader.Read())
					{
						model = new BlackWordsInfo();
						model.ID = SQLiteHelper.GetInt(dataReader, "ID");
						model.BlackWord = SQLiteHelper.GetString(dataReader, "BlackWord");
						listModel.Add(model);
					}
					dataReader.Close();
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex.ToString());
				throw ex;
			}
			return listModel;
		}
		/// <summary>
		/// strWhere is appended as raw SQL after " where "; an empty or all-whitespace string
		/// returns every row, and null fails at Trim.
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select ID,BlackWord ");
			strSql.Append(" FROM BlackWords ");
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			return SQLiteHelper.ExecuteDataset(DbAccess.TPPConnString, CommandType.Text, strSql.ToString());
		}
	}
}
