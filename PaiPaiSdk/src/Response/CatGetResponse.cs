/*
 * Lets the category response be read either directly or through cat, which returns this same
 * object rather than a copy.
 */
using PaiPaiSdk.Response;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 店铺类目查询返回
    /// </summary>
    public class CatGetResponse : Domain.Cat
    {
        /// <summary>
        /// 返回的店铺类目
        /// </summary>
        public Domain.Cat cat
        {
            get { return this; }
        }
    }
}
