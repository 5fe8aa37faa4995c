namespace PaiPaiSdk.Response
{/// <summary>
    /// 用户详情信息返回
 /// </summary>
    public class UserDetailInfoGetResponse : Domain.UserDetailInfo
    {
        /// <summary>
        /// 用户详情信息
        /// </summary>
        public Domain.UserDetailInfo userDetailInfo
        {
            // Returns the instance itself, so the reply is read into this object and the property
            // is only an alias for it.
            get { return this; }
        }
    }
}
