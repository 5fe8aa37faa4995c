/*
 * Application settings stored as key/value rows, optionally scoped to a shop type and shop ident,
 * are handled here through the data-access AppConfig. Reads and writes are forwarded to it one to
 * one. SetConfig adds an upsert on top: it looks up the shop-scoped row, then inserts or updates
 * it depending on whether that lookup found a key. GetModelList turns the raw DataSet from the
 * data layer into model objects.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.Utility;
namespace Garroren.BLL
{
    /// <summary>
    /// 程序配置
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Every method goes through this one data-access instance, and the class keeps no other
        /// state.
        /// </summary>
        private readonly Garroren.DAL.AppConfig dal = new Garroren.DAL.AppConfig();
        public AppConfig()
        { }
        #region  Method

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(AppConfigInfo model)
        {
            dal.Insert(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(AppConfigInfo model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ConfigId)
        {
            dal.Delete(ConfigId);
        }

        /// <summary>
        /// 根据key获得对象，没有时返回null
        /// </summary>
        public AppConfigInfo GetByKey(string key)
        {
            return dal.GetByKey(key);
        }

        /// <summary>
        /// 根据key和shopType获得对象，没有时返回null
        /// </summary>
        public AppConfigInfo GetByKey(string key, string shopType)
        {
            return dal.GetByKey(key, shopType);
        }

        /// <summary>
        /// 根据key和店铺获得对象，没有时返回一个空对象
        /// </summary>
        public AppConfigInfo GetByKey(string key, string shopType, string shopIdent)
        {
            return dal.GetByKey(key, shopType, shopIdent);
        }

        /// <summary>
        /// 保存店铺的某项配置，没有则增加
        /// </summary>
        public void SetConfig(string key, string value, string shopType, string shopIdent)
        {
            // The three-argument lookup has to return an object even when no row exists, because
            // CValue is assigned before any null check.
            AppConfigInfo model = dal.GetByKey(key, shopType, shopIdent);
            model.CValue = value;
            // A null CKey is how a missing row shows up. The key and scope fields are filled in
            // only for a new row, so an update keeps the stored scope.
            if (model.CKey == null)
            {
                model.CKey = key;
                model.ShopType = shopType;
                model.ShopIdent = shopIdent;
                dal.Insert(model);
            }
            else
            {
                dal.Update(model);
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<AppConfigInfo> GetModelList(string strWhere)
        {
            List<AppConfigInfo> modelList = new List<AppConfigInfo>();
            // strWhere is passed on unchanged and becomes a filter condition in the data layer's
            // query.
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the DataSet is read. An empty result gives an empty list,
            // not null.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                AppConfigInfo model = new AppConfigInfo();
                model.ConfigId = SQLiteHelper.GetInt(row, "ConfigId");
                model.CKey = SQLiteHelper.GetString(row, "CKey");
                model.CValue = SQLiteHelper.GetString(row, "CValue");
                model.ShopType = SQLiteHelper.GetString(row, "ShopType");
                model.ShopIdent = SQLiteHelper.GetString(row, "ShopIdent");
                modelList.Add(model);
            }
            return modelList;
        }
        #endregion  Method
    }
}
