/*
 * Manages the stored SMS account record, and converts query results into SMSPassportInfo objects.
 * GetSMSPassport reads every row through GetModelList with a null filter and takes the first, and
 * CheckSMSRegistered builds on that to report whether any account row exists. Two Delete overloads
 * exist: one without arguments and one keyed by KeyId.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
	/// <summary>
	/// 短信账号信息
	/// </summary>
	public class SMSPassport
	{
		/// <summary>
		/// Each instance creates its own data-access object.
		/// </summary>
		private readonly Garroren.DAL.SMSPassport dal=new Garroren.DAL.SMSPassport();
		public SMSPassport()
		{}
		#region  Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int KeyId)
		{
			return dal.Exists(KeyId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Garroren.Model.SMSPassportInfo model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Garroren.Model.SMSPassportInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete()
		{
			
			dal.Delete();
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int KeyId)
		{
			
			return dal.Delete(KeyId);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string KeyIdlist )
		{
			return dal.DeleteList(KeyIdlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Garroren.Model.SMSPassportInfo GetModel(int KeyId)
		{
			
			return dal.GetModel(KeyId);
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
		public List<SMSPassportInfo> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);

            // Returns null when the data layer gives no data set or no table. GetSMSPassport
            // treats that the same way as an empty list.
            if (ds == null || ds.Tables.Count == 0)
                return null;

            return DataTableToList(ds.Tables[0]);
		}
        public List<SMSPassportInfo> DataTableToList(DataTable dt)
        {
            List<SMSPassportInfo> modelList = new List<SMSPassportInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                SMSPassportInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new SMSPassportInfo();
                    // Every column is read through SQLiteHelper, unlike the ToString reads in the
                    // other converters here.
                    model.KeyId = SQLiteHelper.GetInt(dt.Rows[n], "KeyId");
                    model.Owner = SQLiteHelper.GetString(dt.Rows[n], "Owner");
                    model.Email = SQLiteHelper.GetString(dt.Rows[n], "Email");
                    model.Phone = SQLiteHelper.GetString(dt.Rows[n], "Phone");
                    model.Mobile = SQLiteHelper.GetString(dt.Rows[n], "Mobile");
                    model.State = SQLiteHelper.GetString(dt.Rows[n], "State");
                    model.City = SQLiteHelper.GetString(dt.Rows[n], "City");
                    model.Address = SQLiteHelper.GetString(dt.Rows[n], "Address");
                    model.ZipCode = SQLiteHelper.GetString(dt.Rows[n], "ZipCode");

                    model.PassportId = SQLiteHelper.GetString(dt.Rows[n], "PassportId");
                    model.Password = SQLiteHelper.GetString(dt.Rows[n], "Password");
                    model.WW = SQLiteHelper.GetString(dt.Rows[n], "WW");
                    model.QQ = SQLiteHelper.GetString(dt.Rows[n], "QQ");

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
			return GetList("");
		}

        /// <summary>
        /// 检查是否已经注册过链接帐户
        /// </summary>
        public bool CheckSMSRegistered()
        {
            // Returns true as soon as GetSMSPassport finds at least one row; it does not check the
            // row's contents.
            SMSPassportInfo model = this.GetSMSPassport();
            if (model == null) return false;

            return true;
        }

        /// <summary>
        /// 获取发送方信息
        /// </summary>
        public SMSPassportInfo GetSMSPassport()
        {
            // A null filter is passed to GetList. Only the first row is used, so if there are
            // several rows, the data layer's ordering decides which one is returned.
            List<SMSPassportInfo> list = this.GetModelList(null);
            if (list == null || list.Count == 0)
                return null;

            return list[0];
        }

		#endregion  Method
	}
}
