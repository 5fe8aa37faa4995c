/*
 * Passes rule queries and changes straight through to one Garroren.DAL.Rules instance and adds no
 * checks or logic of its own, so every result, exception and null comes from that data-access
 * object. The overloads that take a SQLiteTransaction let a caller put rule reads and writes
 * inside a transaction it opened and still owns. The other overloads leave connection handling to
 * the DAL.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using System.Data.SQLite;

namespace Garroren.BLL
{
    /// <summary>
    /// 数据表Rules的业务处理类
    /// </summary>
    public class Rules
    {
        /// <summary>
        /// Created with each Rules object and never replaced, so all calls on one instance share
        /// the same DAL object.
        /// </summary>
        private readonly Garroren.DAL.Rules dal = new Garroren.DAL.Rules();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Rules()
        { }

        /// <summary>
        /// 获取所有用户规则
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            return dal.GetDataTable();
        }

        /// <summary>
        /// 获取组合规则列表
        /// </summary>
        /// <returns></returns>
        public List<Garroren.Model.RulesInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 获取组合规则列表
        /// </summary>
        /// <returns></returns>
        public List<Garroren.Model.RulesInfo> GetList(string connString)
        {
            // Same as GetList() but hands the caller's connection string to the DAL instead of
            // leaving the choice of database to it.
            return dal.GetList(connString);
        }

        //根据省市区筛选规则
        public List<Garroren.Model.RulesInfo> GetList(string province, string city, string area)
        {
            return dal.GetList(province, city, area);
        }

        /// <summary>
        /// Returns the DAL result unchanged; rulesID receives whatever the DAL assigns, since C#
        /// requires an out parameter to be set before the call returns.
        /// </summary>
        public bool Exsist(Garroren.Model.RulesInfo model, out int rulesID)
        {
            return dal.Exsist(model, out rulesID);
        }


        /// <summary>
        /// Like the overload above, but hands back the whole matching rule through existing.
        /// </summary>
        public bool Exsist(Garroren.Model.RulesInfo model, out Garroren.Model.RulesInfo existing)
        {
            return dal.Exsist(model, out existing);
        }

        /// <summary>
        ///增加一条数
        /// </summary>
        public int Insert(Garroren.Model.RulesInfo model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// Insert(model) returns an int, but this overload reports a bool, and committing or
        /// rolling back trans stays with the caller.
        /// </summary>
        public bool Insert(Garroren.Model.RulesInfo rule, SQLiteTransaction trans)
        {
            return dal.Insert(rule, trans);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Garroren.Model.RulesInfo model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// Runs the update inside the caller's transaction; nothing here commits it.
        /// </summary>
        public int Update(Garroren.Model.RulesInfo rule, SQLiteTransaction myTrans)
        {
            return dal.Update(rule, myTrans);
        }
        public int UpdateStatus(Garroren.Model.RulesInfo model)
        {
            return dal.UpdateStatus(model);
        }

        /// <summary>
        /// Takes only an mdName string instead of a model, and the int is passed back from the DAL
        /// untouched.
        /// </summary>
        public int UpdateStatus(string mdName)
        {
            return dal.UpdateStatus(mdName);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public bool Delete(List<Garroren.Model.RulesInfo> ruleList)
        {
            return dal.Delete(ruleList);
        }

        /// <summary>
        /// deleteBank is forwarded as given, and the DAL method decides what it means.
        /// </summary>
        public int DelteByMDName(string mdName, int deleteBank)
        {
            return dal.DelteByMDName(mdName, deleteBank);
        }

        /// <summary>
        /// Takes UserKDFormsInfo models, not RulesInfo, and forwards the list as it is.
        /// </summary>
        public int Reset(List<Garroren.Model.UserKDFormsInfo> modelList)
        {
            return dal.Reset(modelList);
        }

        /// <summary>
        /// 获取指定地区的规则
        /// </summary>
        /// <param name="provinceName">省</param>
        /// <param name="cityName">市</param>
        /// <param name="areaName">区</param>
        /// <returns></returns>
        public Garroren.Model.RulesInfo GetBy(string provinceName, string cityName, string areaName, string surfaceName)
        {
            return dal.GetBy(provinceName, cityName, areaName, surfaceName);
        }
        public Garroren.Model.RulesInfo GetBy(string provinceName, string cityName, string areaName, string surfaceName, SQLiteTransaction trans)
        {
            return dal.GetBy(provinceName, cityName, areaName, surfaceName, trans);
        }
        public int Delete(string province, string city, string area)
        {
            return dal.Delete(province, city, area);
        }
    }
}
