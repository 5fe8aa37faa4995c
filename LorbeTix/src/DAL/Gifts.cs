/*
 * Reads and writes gift rows and the named templates that group them, through parameterised OLE DB
 * commands on the shared DataProvider's connection string. Gift rows link to templates by
 * TemplateID, and the list and existence queries join the two tables so callers can work by
 * template name. OLE DB binds '?' placeholders by position, so each parameter array must keep the
 * same order as its SQL text; parameter names play no part in binding. Exceptions are caught and
 * logged, then turned into a sentinel: null for lists, -1 for counts and IDs, true for the gift
 * existence check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Garroren.Utility;
using System.Text;
using LorbeTix.Data;
using LorbeTix.Provider;
using log4net;
using System.Reflection;

namespace LorbeTix.DAL
{
    /// <summary>
    /// 赠品
    /// </summary>
    public class Gifts
    {
        /// <summary>
        /// Every method reads the connection string from this shared instance each time it runs.
        /// </summary>
        DataProvider provider = DataProvider.Ins;       
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns every gift whose template has exactly this name, an empty list when none match,
        /// and null when the query throws.
        /// </summary>
        public List<GiftsInfo> GetList(string name)
        {          
            string str = "select B.* from [GiftsTemplate] A Inner Join [Gifts] B on (A.ID = B.TemplateID and A.TemplateName = ?)"; 
             OleDbParameter[] param={
                                  new OleDbParameter("TemplateName",OleDbType.VarWChar)                                  
                                    };
             param[0].Value = name;
           
            GiftsInfo GiftsInfo = null;
            List<GiftsInfo> list = new List<GiftsInfo>();
            try
            {
                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, str,param))
                {
                    while(dr.Read())
                    {
                         // A new object is created per row so each list entry is a separate gift.
                         GiftsInfo = new GiftsInfo();
                         GiftsInfo.ID = OleDbHelper.GetInt(dr, "ID");                       
                         GiftsInfo.BN = OleDbHelper.GetString(dr, "货号");
                         GiftsInfo.Title = OleDbHelper.GetString(dr, "标题");
                         GiftsInfo.Attributes = OleDbHelper.GetString(dr, "商品属性");
                        GiftsInfo.Num = OleDbHelper.GetInt(dr, "购买数量");
                        GiftsInfo.Memo = OleDbHelper.GetString(dr, "备注");
                        GiftsInfo.Price = OleDbHelper.GetDouble(dr, "价格");
                        GiftsInfo.DeleteStatus = OleDbHelper.GetInt(dr, "DeleteStatus");
                        GiftsInfo.TemplateID = OleDbHelper.GetInt(dr, "TemplateID");
                        list.Add(GiftsInfo);                        
                    }
                    dr.Close();
                  
                    return list;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString()); 
            }
            return null;
        }

        /// <summary>
        /// 确定某个赠品是否已经存在
        /// </summary>
        /// <param name="model">赠品实体</param>
        /// <returns>存在返回true</returns>
        public bool ExsistRecord(GiftsInfo model,string templateName)
        {
            // A gift counts as existing when goods number, title, attributes and quantity all
            // match inside the named template; price and memo are not compared.
            string str = @"Select A.TemplateName,B.* From [GiftsTemplate] A inner join [Gifts] B on (A.ID = B.TemplateID) where (B.货号 = ? and B.标题 = ? 
                            and B.商品属性 = ? and B.购买数量 = ? and A.TemplateName = ?)";
            OleDbParameter[] param ={ 
                                     new OleDbParameter("货号",OleDbType.VarWChar),
                                 new OleDbParameter("标题",OleDbType.VarWChar),
                                 new OleDbParameter("商品属性",OleDbType.VarWChar),
                                  new OleDbParameter("购买数量",OleDbType.Integer),
                                  new OleDbParameter("TemplateName",OleDbType.VarWChar)};
            param[0].Value = model.BN;
            param[1].Value = model.Title;
            param[2].Value = model.Attributes;
            param[3].Value = model.Num;
            param[4].Value = templateName;
            try
            {
                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, str, param))
                {
                    // Rows are counted by reading them all, and any single row is enough for true.
                    int count = 0;
                    while (dr.Read())
                    {
                        count ++; 
                    }
                    dr.Close();
                    return (count>0?true:false);                 
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString()); 
            }
            // Reached only after an exception, so a failed lookup reports true and callers that
            // refuse existing records will also refuse here.
            return true;
        }

        /// <summary>
        /// 添加一条赠品记录
        /// </summary>
        /// <param name="model">赠品实体</param>
        /// <returns>添加成功返回影响的行数，否则则返回-1</returns>
        public int Insert(GiftsInfo model)
        {
            // Parameter order must match the column list in the INSERT text: goods number, title,
            // attributes, price, quantity, memo, DeleteStatus, TemplateID.
            OleDbParameter[] param ={ 
                                 new OleDbParameter("货号",OleDbType.VarWChar),
                                 new OleDbParameter("标题",OleDbType.VarWChar),
                                 new OleDbParameter("商品属性",OleDbType.VarWChar),
                                  new OleDbParameter("价格",OleDbType.Double),
                                  new OleDbParameter("购买数量",OleDbType.Integer),
                                  new OleDbParameter("备注",OleDbType.VarWChar),
                                    new OleDbParameter("DeleteStatus",OleDbType.Integer),
                                       new OleDbParameter("TemplateID",OleDbType.Integer)
                                    };
            int index = 0;
            param[index++].Value = model.BN;
            param[index++].Value = model.Title;
            param[index++].Value = model.Attributes;
            param[index++].Value = model.Price;
            param[index++].Value = model.Num;
            param[index++].Value = model.Memo;
            param[index++].Value = model.DeleteStatus;
            param[index++].Value = model.TemplateID;
            try
			{
                string str = "Insert Into [Gifts] ([货号],[标题],[商品属性],[价格],[购买数量],[备注],[DeleteStatus],[TemplateID]) Values(?,?,?,?,?,?,?,?)";
                int result = OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, str, param);
                // The new row's ID is taken as the highest ID in Gifts, read by a second command
                // after the insert; ExecuteScalar returns the first column of the first row, which
                // the DESC sort makes the largest, and it is written back into model.ID.
                str = "Select ID From [Gifts] order by [ID] DESC";
                object obj = OleDbHelper.ExecuteScalar(provider.ConnectionString, CommandType.Text, str);
                if (obj == DBNull.Value)
                    return -1;
                {
                    model.ID = Convert.ToInt32(obj);
                }              
                // Returns the rows affected by the insert, not the new ID.
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString()); 
            }
            return -1;
        }

        /// <summary>
        /// 根据赠品编号来修改相应的赠品信息
        /// </summary>
        /// <param name="model">赠品实体</param>
        /// <returns>成功返回影响的行数，否则返回-1</returns>
        public int Update(GiftsInfo model)
        {
            // ID comes last because it fills the WHERE placeholder after the eight SET values.
            OleDbParameter[] param ={ 
                                 new OleDbParameter("货号",OleDbType.VarWChar),
                                 new OleDbParameter("标题",OleDbType.VarWChar),
                                 new OleDbParameter("商品属性",OleDbType.VarWChar),
                                  new OleDbParameter("价格",OleDbType.Double),
                                  new OleDbParameter("购买数量",OleDbType.Integer),
                                  new OleDbParameter("备注",OleDbType.VarWChar),
                                   new OleDbParameter("DeleteStatus",OleDbType.Integer),
                                     new OleDbParameter("TemplateID",OleDbType.Integer),
                                     new OleDbParameter("ID",OleDbType.Integer)
                                    };
            int index = 0;
            param[index++].Value = model.BN;
            param[index++].Value = model.Title;
            param[index++].Value = model.Attributes;
            param[index++].Value = model.Price;
            param[index++].Value = model.Num;
            param[index++].Value = model.Memo;
            param[index++].Value = model.DeleteStatus;
            param[index++].Value = model.TemplateID;
            param[index++].Value = model.ID;

            try
            {
                string str = "UPDATE [Gifts] SET [货号] = ?, [标题] = ?, [商品属性] = ?, [价格] = ?, [购买数量] = ?, [备注] = ?,"
                    +" [DeleteStatus] = ?,[TemplateID] = ? WHERE [ID] = ?";
                // Returns 0 when no row has model.ID, which callers can tell apart from the -1 for
                // an exception.
                return OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, str, param);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 根据编号来删除赠品
        /// </summary>
        /// <param name="model">赠品实体</param>
        /// <returns>成功 返回影响的行数 否则返回-1</returns>
        public int Delete(GiftsInfo model)
        {
            OleDbParameter[] param ={
                                     new OleDbParameter("ID",OleDbType.Integer)                                    
                                    };
            // Only model.ID is used; the other fields of model play no part in the delete.
            param[0].Value = model.ID;
            try
            {               
                    string str = "Delete From [Gifts] WHERE [ID] = ?";
                    return OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, str, param);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString()); 
                return -1;
            }
        }

        /// <summary>
        /// 获取所有的模板名称
        /// </summary>
        /// <returns>返回一个赠品模板名称列表</returns>
        public List<string> GetTemplateName()
        {
            // Names come back in ascending ID order; a NULL name is added as an empty string, so
            // the list has one entry per template row.
            string str = "Select [TemplateName] From [GiftsTemplate] order by ID ASC";
            List<string> list = new List<string>();
            try
            {
                using (OleDbDataReader dr = OleDbHelper.ExecuteReader(provider.ConnectionString, CommandType.Text, str))
                {
                    while (dr.Read())
                    {
                        list.Add((dr[0] == DBNull.Value ? "":dr[0].ToString()));
                    }
                    dr.Close();

                    return list;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return null;
        }
        /// <summary>
        /// 根据给定的模板名称查找模板编号
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns>成功返回模板编号否则返回-1</returns>
        public int GetTemplateNameID(string name)
        {
            // Stays -1 when no template has the name (ExecuteScalar gives null), when the ID is
            // DBNull, or after an exception; with several equal names the first row's ID is
            // returned.
            int id = -1; 
            string str = "Select ID From [GiftsTemplate] where [TemplateName] = ?  ";
            OleDbParameter[] param ={
                                     new OleDbParameter("TemplateName",OleDbType.VarWChar)                                    
                                    };
            
            param[0].Value = name;
            try
            {
                object dr = OleDbHelper.ExecuteScalar(provider.ConnectionString, CommandType.Text, str,param);
                if (dr == null)
                    return id;
                if (dr != DBNull.Value)                  
                    id = Convert.ToInt32(dr);  
                return id;
            }   
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());                
            }
            return -1;
        }

        /// <summary>
        /// 根据名称确认某个赠品模板是否已经存在
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns>存在则返回对应的模板编号，否则返回-1</returns>
        public int ExsistRecord(string name)
        {
            // Works the same way as GetTemplateNameID: the ID of the first template with this
            // name, or -1 when none exists or the query fails.
            int id = -1;
            string str = "Select ID From [GiftsTemplate] where [TemplateName] = ? ";
            OleDbParameter[] param ={
                                     new OleDbParameter("TemplateName",OleDbType.VarWChar)                                    
                                    };
            
            param[0].Value = name;
            try
            {
                object dr = OleDbHelper.ExecuteScalar(provider.ConnectionString, CommandType.Text, str,param);             
                if (dr == null)
                    return id;
                if (dr != DBNull.Value)
                    id = Convert.ToInt32(dr);                
                return id;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return id;
        }

        /// <summary>
        /// 根据给定的名称插入一个赠品模板到数据库
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns>插入成功返回影响的行数，否则返回-1</returns>
        public int Insert(string name,out int id)
        {
          
            // Preset so the out value reads -1 if anything fails before the new ID is read.
            id = -1;
            int result = -1;         
            OleDbConnection conn = null;
            try
            {                
                string insertStr = "INSERT INTO [GiftsTemplate] ([TemplateName]) VALUES (?)";
                string selectMaxStr = "Select MAX([ID]) as MaxID from [GiftsTemplate]";
                // The insert and the MAX query run in turn on this one connection, which the
                // finally block closes.
                conn=new OleDbConnection(provider.ConnectionString);
                OleDbCommand cmd = new OleDbCommand();               
                cmd.Connection=conn;
                if (conn.State!=ConnectionState.Open)
                    conn.Open();                
                cmd.CommandText = insertStr;
                // A null name is stored as an empty string.
                cmd.Parameters.Add(new OleDbParameter("TemplateName", OleDbType.VarWChar)).Value = name ?? "";
                result = cmd.ExecuteNonQuery();               
                
                cmd.Parameters.Clear();
                cmd.CommandText = selectMaxStr;
                object  obj = cmd.ExecuteScalar();
                // The new template's ID is taken as the largest ID in GiftsTemplate after the
                // insert.
                id=int.Parse(obj.ToString());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                result = -1;
            }
            finally
            {
               if (conn.State == ConnectionState.Open)
                   conn.Close();
            }
            return result; 
        }

        /// <summary>
        /// 根据给定的编号更新模板名称
        /// </summary>
        /// <param name="id">模板编号</param>
        /// <param name="name">赠品模板名称</param>
        /// <returns>更新成功返回影响的行数，否则返回-1</returns>
        public int UpdateTemplateNameByID(int id, string name)
        {
            string str = "Update [GiftsTemplate] set [TemplateName] = ? where [ID] = ?";
            OleDbParameter[] param ={
                                     new OleDbParameter("TemplateName",OleDbType.VarWChar) ,
                                     new OleDbParameter("ID",OleDbType.Integer)
                                    };
            int index = 0;
            // Name first, then ID, matching the SET and WHERE placeholders in that order.
            param[index++].Value = name;
            param[index++].Value = id;
            try
            {
                return OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, str, param);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return -1; 
        }

        /// <summary>
        /// 根据给定的编号删除模板表中的一条记录且同时删除赠品表中赠品
        /// </summary>
        /// <param name="id">模板编号</param>
        /// <returns>成功 返回1 其他情况返回 -1 数据未被删除</returns>
        public int DeleteAllRecordByTemplateID(int id)
        {
            string str = "Delete From [GiftsTemplate] where ID = ?";
            OleDbParameter[] param ={
                                     new OleDbParameter("ID",OleDbType.Integer )                                    
                                    };
            param[0].Value = id;
            try
            {
                // The template is deleted first, and its gifts only if a template row was actually
                // removed, so an unknown ID returns -1 and leaves the Gifts table untouched.
                int num = OleDbHelper.ExecuteNonQuery(provider.ConnectionString,CommandType.Text,str,param);
                if (num > 0)
                {
                    str = "Delete From [Gifts] where TemplateID = ?";
                    
                    // The same parameter array, still holding the template ID, fills the
                    // TemplateID placeholder of the second delete.
                    num = OleDbHelper.ExecuteNonQuery(provider.ConnectionString, CommandType.Text, str, param);
                    // Any non-negative count gives 1, including 0 when the template had no gifts.
                    if (num >= 0)
                        return 1;                    
                }
                return -1; 
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
            return -1; 
        }
    }
}
