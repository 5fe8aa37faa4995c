/*
 * Wraps a Garroren.DAL.SMSTemplate object for SMS template lookups and edits, and forwards most
 * calls unchanged. GetModelList is the one method with its own work: it fetches a DataSet from the
 * DAL and turns the first table into SMSTemplateInfo objects through DataTableToList, which parses
 * each column by hand.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// SMSTemplate
    /// </summary>
    public class SMSTemplate
    {
        private readonly Garroren.DAL.SMSTemplate dal = new Garroren.DAL.SMSTemplate();
        public SMSTemplate()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int SMSTemplateId)
        {
            return dal.Exists(SMSTemplateId);
        }

        /// <summary>
        /// Looks a template up by caption and type together rather than by id.
        /// </summary>
        public bool Exists(string caption, int type)
        {
            return dal.Exists(caption, type);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Garroren.Model.SMSTemplateInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Garroren.Model.SMSTemplateInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int SMSTemplateId)
        {

            return dal.Delete(SMSTemplateId);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string SMSTemplateIdlist)
        {
            return dal.DeleteList(SMSTemplateIdlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Garroren.Model.SMSTemplateInfo GetModel(int SMSTemplateId)
        {
            return dal.GetModel(SMSTemplateId);
        }

        public Garroren.Model.SMSTemplateInfo GetTemplateByNameAndType(string name, int type)
        {
            return dal.GetTemplateByNameAndType(name, type);
        }

        public Garroren.Model.SMSTemplateInfo GetDefaultTemplate(int type)
        {
            return dal.GetDefaultTemplate(type);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Garroren.Model.SMSTemplateInfo> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Returns null when the DAL gives no DataSet or one with no tables, but an empty list
            // when a table exists with no rows, so callers must handle both.
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            return DataTableToList(ds.Tables[0]);
        }


        /// <summary>
        /// 将datatable转换成对象
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Garroren.Model.SMSTemplateInfo> DataTableToList(System.Data.DataTable dt)
        {
            List<Garroren.Model.SMSTemplateInfo> modelList = new List<Garroren.Model.SMSTemplateInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Garroren.Model.SMSTemplateInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Garroren.Model.SMSTemplateInfo();
                    // ToString on DBNull yields an empty string, so this check leaves
                    // SMSTemplateId at its default for a null column; a non-numeric value makes
                    // int.Parse throw a FormatException.
                    if (dt.Rows[n]["SMSTemplateId"].ToString() != "")
                    {
                        model.SMSTemplateId = int.Parse(dt.Rows[n]["SMSTemplateId"].ToString());
                    }
                    // Text columns are copied without a check, so a null Caption or Content
                    // becomes an empty string.
                    model.Caption = dt.Rows[n]["Caption"].ToString();
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.Content = dt.Rows[n]["Content"].ToString();
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // Accepts the stored flag as "1" or as "true" in any case. Any other
                        // non-empty value, such as "0" or "False", sets false, and an empty value
                        // leaves IsDefault untouched.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    // One model is added per row, in table order, so the list keeps the row order
                    // the DAL returned.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through this class's GetList with an empty filter, so it returns exactly what
            // dal.GetList returns for that argument.
            return GetList("");
        }

        #endregion  BasicMethod
    }
}
