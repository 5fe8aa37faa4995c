/*
 * Users' courier-form templates and their default printer are managed by forwarding each call to
 * the data-access UserKDForms. The class offers list, reset, insert, update, status update,
 * delete, existence check and lookup by name. Most write methods return an int taken unchanged
 * from the data layer. Delete comes in two forms: one by form name that returns a bool, and one by
 * model with a rank that returns an int.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 用户快递单模板
    /// </summary>
    public class UserKDForms
    {
        /// <summary>
        /// This data-access instance is the only state, and every method returns its result
        /// unchanged.
        /// </summary>
        private readonly Garroren.DAL.UserKDForms dal = new Garroren.DAL.UserKDForms();
        public UserKDForms()
        { }
        #region  Method
        /// <summary>
        /// isdefault 为 true 时只取默认打印机那一行
        /// </summary>
        public DataTable GetList(bool isdefault)
        {
            return dal.GetList(isdefault);
        }

        public List<UserKDFormsInfo> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 以 modelList 重置全部模板
        /// </summary>
        public int Reset(List<UserKDFormsInfo> modelList, bool updataStatus)
        {
            // updataStatus is passed through as a flag that controls how the data layer performs
            // the reset.
            return dal.Reset(modelList, updataStatus);
        }

        public int Insert(UserKDFormsInfo model)
        {
            return dal.Insert(model);
        }

        public int Update(UserKDFormsInfo model)
        {
            return dal.Update(model);
        }

        public int UpdateStatus(UserKDFormsInfo model)
        {
            return dal.UpdateStatus(model);
        }

        public bool Delete(string formName)
        {
            return dal.Delete(formName);
        }

        /// <summary>
        /// deleteRank is forwarded as is. Its meaning is defined by the data layer.
        /// </summary>
        public int Delete(UserKDFormsInfo model, int deleteRank)
        {
            return dal.Delete(model, deleteRank);
        }

        /// <summary>
        /// An int, not a bool, comes back here, so the data layer can report more than present or
        /// absent.
        /// </summary>
        public int Exsist(UserKDFormsInfo model)
        {
            return dal.Exsist(model);
        }

        public UserKDFormsInfo GetDefaultPrinter()
        {
            return dal.GetDefaultPrinter();
        }

        public UserKDFormsInfo GetUserKDFormInfo(string name)
        {
            return dal.GetUserKDFormInfo(name);
        }

        public UserKDFormsInfo GetDlyByName(string formName)
        {
            return dal.GetDlyByName(formName);
        }
        #endregion  Method
    }
}
