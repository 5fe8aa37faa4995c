/*
 * Records sent SMS messages and reads them back, and converts query results into SMSentInfo
 * objects. Records can be added one at a time, in which case the data layer's long return is
 * passed back, or as a list. Reads can filter by type, by a number of hours, or by a condition
 * string. GetModelList converts the first table of GetList's result.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
	/// <summary>
	/// 短信发送记录
	/// </summary>
	public class SMSent
	{
		/// <summary>
		/// Each instance creates its own data-access object.
		/// </summary>
		private readonly Garroren.DAL.SMSent dal=new Garroren.DAL.SMSent();
		public SMSent()
		{}
		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int SendId)
		{
			return dal.Exists(SendId);
		}

        /// <summary>
        /// 添加多个短信记录
        /// </summary>
        /// <param name="list"></param>
        public void Add(List<SMSentInfo> list)
        {
            dal.Add(list);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(Garroren.Model.SMSentInfo model)
		{
			return dal.Add(model);
		}

        public void Add(Garroren.Model.SMSentInfo model, out int sendId)
        {
            // Narrows the long returned by dal.Add to int. Convert.ToInt32 throws
            // OverflowException if the value is above int.MaxValue.
            sendId = Convert.ToInt32(dal.Add(model));
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Garroren.Model.SMSentInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int SendId)
		{
			
			return dal.Delete(SendId);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SendIdlist )
		{
			return dal.DeleteList(SendIdlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.SMSentInfo GetModel(int SendId)
		{
			
			return dal.GetModel(SendId);
		}

        public List<SMSentInfo> GetByType(int type)
        {
            return dal.GetByType(type);
        }

        /// <summary>
        /// The hours value is passed to the data layer, which chooses the time window.
        /// </summary>
        public List<SMSentInfo> GetByHours(int hours)
        {
            return dal.GetByHours(hours);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}


		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<SMSentInfo> GetModelList(string strWhere)
		{
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the returned set is converted.
            return DataTableToList(ds.Tables[0]);
		}
        public List<SMSentInfo> DataTableToList(DataTable dt)
        {
            List<SMSentInfo> modelList = new List<SMSentInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                SMSentInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new SMSentInfo();
                    // Empty cells, including DBNull, are skipped for each int column, so they keep
                    // their default value.
                    if (dt.Rows[n]["SendId"].ToString() != "")
                    {
                        model.SendId = int.Parse(dt.Rows[n]["SendId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.RecName = dt.Rows[n]["RecName"].ToString();
                    model.RecMobile = dt.Rows[n]["RecMobile"].ToString();
                    model.Content = dt.Rows[n]["Content"].ToString();
                    if (dt.Rows[n]["SMSTemplateId"].ToString() != "")
                    {
                        model.SMSTemplateId = int.Parse(dt.Rows[n]["SMSTemplateId"].ToString());
                    }
                    // SendTime is checked against DBNull directly rather than by its string form.
                    // A NULL cell leaves the default DateTime.
                    if (dt.Rows[n]["SendTime"] != DBNull.Value)
                    {
                        model.SendTime = Convert.ToDateTime(dt.Rows[n]["SendTime"]);
                    }

                    // GroupLogId is read as a 64-bit value through the helper.
                    model.GroupLogId = SQLiteHelper.GetInt64(dt.Rows[n], "GroupLogId");

                    modelList.Add(model);
                }
            }
            return modelList;
        }


        /// <summary>
        /// 获得数据列表 For WebApi
        /// </summary>
        public DataSet GetAllList()
        {
            // Calls GetList with an empty condition string; the data layer decides what that
            // selects.
            return GetList("");
        }

        #endregion  Method
    }
}
