/*
 * Stores and looks up goods picture records in the GoodsPic table, each one a picture URL with the
 * folder and file name it maps to, using the shared DataProvider's connection string. GoodsPicUrl
 * is the lookup key for Update and GetByGoodsPicUrl, while GetAll and GetByFolder return lists.
 * Each method logs an exception and then throws it again, so callers must handle database errors
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Data;
using Garroren.Utility;
using LorbeTix.Data;
using LorbeTix.Provider;
using log4net;
using System.Reflection;
namespace LorbeTix.DAL
{
    class GoodsPic
    {
        DataProvider provider = DataProvider.Ins;

        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);   

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(GoodsPicInfo goodsPicInfo)
        {
            // Placeholder order is URL, folder, file name, matching the INSERT column list.
            OleDbParameter[] parameters = {
					new OleDbParameter("GoodsPicUrl", OleDbType.VarWChar),
					new OleDbParameter("Folder", OleDbType.VarWChar),
					new OleDbParameter("FileName", OleDbType.VarWChar)};
            int index = 0;

            parameters[index++].Value = goodsPicInfo.GoodsPicUrl;
            parameters[index++].Value = goodsPicInfo.Folder;
            parameters[index++].Value = goodsPicInfo.FileName;

            try
            {
                string strSql = "INSERT INTO [GoodsPic] ([GoodsPicUrl], [Folder], [FileName]) VALUES (?, ?, ?)";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(GoodsPicInfo goodsPicInfo)
        {
            // The URL comes last because it fills the WHERE placeholder after the two SET values;
            // every row with that URL gets the new folder and file name, and nothing changes when
            // no row has it.
            OleDbParameter[] parameters = {
					new OleDbParameter("Folder", OleDbType.VarWChar),
					new OleDbParameter("FileName", OleDbType.VarWChar),
					new OleDbParameter("GoodsPicUrl", OleDbType.VarWChar)};
            int index = 0;

            parameters[index++].Value = goodsPicInfo.Folder;
            parameters[index++].Value = goodsPicInfo.FileName;
            parameters[index++].Value = goodsPicInfo.GoodsPicUrl;

            try
            {
                string strSql = "UPDATE [GoodsPic] SET [Folder] = ?, [FileName] = ? WHERE [GoodsPicUrl] = ?";
                OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, strSql, parameters);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 返回对象实体
        /// </summary>
        public GoodsPicInfo GetByGoodsPicUrl(string goodsPicUrl)
        {
            // Stays null when no row has the URL; only the first matching row is read.
            GoodsPicInfo goodsPicInfo = null;
            OleDbParameter[] parameters = {
					new OleDbParameter("GoodsPicUrl", OleDbType.VarWChar)};
            parameters[0].Value = goodsPicUrl;
            try
            {
                string strSql = "SELECT [GoodsPicUrl], [Folder], [FileName] FROM [GoodsPic] WHERE [GoodsPicUrl] = ?";
                using (OleDbDataReader dataReader = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql, parameters))
                {
                    if (dataReader.Read())
                    {
                        goodsPicInfo = new GoodsPicInfo();
                        goodsPicInfo.GoodsPicUrl = OleDbHelper.GetString(dataReader, "GoodsPicUrl");
                        goodsPicInfo.Folder = OleDbHelper.GetString(dataReader, "Folder");
                        goodsPicInfo.FileName = OleDbHelper.GetString(dataReader, "FileName");
                    }
                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return goodsPicInfo;
        }

        /// <summary>
        /// 返回实体列表
        /// </summary>
        public List<GoodsPicInfo> GetAll()
        {
            // Returns an empty list, not null, when the table has no rows.
            List<GoodsPicInfo> dataList = new List<GoodsPicInfo>();
            GoodsPicInfo goodsPicInfo = null;
            try
            {
                string strSql = "SELECT [GoodsPicUrl], [Folder], [FileName] FROM [GoodsPic]";
                using (OleDbDataReader dataReader = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, strSql))
                {
                    while (dataReader.Read())
                    {
                        goodsPicInfo = new GoodsPicInfo();
                        goodsPicInfo.GoodsPicUrl = OleDbHelper.GetString(dataReader, "GoodsPicUrl");
                        goodsPicInfo.Folder = OleDbHelper.GetString(dataReader, "Folder");
                        goodsPicInfo.FileName = OleDbHelper.GetString(dataReader, "FileName");
                        dataList.Add(goodsPicInfo);
                    }
                    dataReader.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                throw ex;
            }
            return dataList;
        }

        public List <GoodsPicInfo> GetByFolder(string folder)
        {
            // The folder must match exactly; when nothing matches, the result is an empty list.
            List<GoodsPicInfo> list = new List<GoodsPicInfo>();
            GoodsPicInfo model = null;
           OleDbParameter[] param ={
					new OleDbParameter("Folder", OleDbType.VarWChar)};
            param[0].Value=folder;
           try
           {
               string sql = "SELECT [GoodsPicUrl], [Folder], [FileName] FROM [GoodsPic] WHERE [Folder] = ?";
               using (OleDbDataReader dr=OleDbHelper.ExecuteReader(provider.ConnectionString,CommandType.Text,sql,param))
               {
                   while (dr.Read())
                   {
                       model = new GoodsPicInfo();
                       model.GoodsPicUrl = OleDbHelper.GetString(dr, "GoodsPicUrl");
                       model.Folder = OleDbHelper.GetString(dr, "Folder");
                       model.FileName = OleDbHelper.GetString(dr, "FileName");
                       list.Add(model); 
                   }
                   dr.Close(); 
               }
           }catch(Exception ex)
           {
               Logger.Error(ex.ToString());
               throw ex;
           }

           return list;
        
        }
    }
}
