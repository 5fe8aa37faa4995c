/*
 * Holds one blocked word and its numeric identifier; the class has no behaviour.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 敏感词
    /// </summary>
    public class BlackWordsInfo
    {
        #region Model
        public int ID { get; set; }

        public string BlackWord { get; set; }
        #endregion Model
    }
}
