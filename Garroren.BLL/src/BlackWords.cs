/*
 * Sensitive-word rows are managed here by passing each call straight to the data-access BlackWords
 * and returning its result unchanged. ResetBlackWords replaces the whole word table with the list
 * it is given, rather than editing individual rows.
 */
using System.Data;
using System.Collections.Generic;
using Garroren.Model;
namespace Garroren.BLL
{
    /// <summary>
    /// 敏感词
    /// </summary>
    public class BlackWords
    {
        /// <summary>
        /// The class holds no state of its own apart from this data-access instance.
        /// </summary>
        private readonly Garroren.DAL.BlackWords dal = new Garroren.DAL.BlackWords();
        public BlackWords()
        { }
        #region  Method
        public bool Exists(int ID)
        {
            return dal.Exists(ID);
        }

        public bool Add(BlackWordsInfo model)
        {
            return dal.Add(model);
        }

        public bool Update(BlackWordsInfo model)
        {
            return dal.Update(model);
        }

        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// 以新的敏感词表替换全部敏感词
        /// </summary>
        public bool ResetBlackWords(List<string> list)
        {
            return dal.ResetBlackWords(list);
        }

        public List<BlackWordsInfo> GetAll()
        {
            return dal.GetAll();
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        #endregion  Method
    }
}
