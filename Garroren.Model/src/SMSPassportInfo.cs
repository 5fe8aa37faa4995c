/*
 * Describes an SMS account: owner contact and address details, login identifier and password, chat
 * handles, an activation flag and remaining message counts. It only holds properties; no member
 * validates or derives anything.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 短信账户
    /// </summary>
    public class SMSPassportInfo
    {
        #region Model
        public int KeyId { get; set; }

        public string Owner { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// State and City are plain strings, unlike the numeric RegionId keys used elsewhere.
        /// </summary>
        public string State { get; set; }

        public string City { get; set; }

        public string Address { get; set; }

        public string ZipCode { get; set; }

        /// <summary>
        /// PassportId and Password are plain strings, stored as given.
        /// </summary>
        public string PassportId { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// 旺旺
        /// </summary>
        public string WW { get; set; }

        public string QQ { get; set; }

        /// <summary>
        /// 账户是否已激活
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// 本月剩余条数
        /// </summary>
        public int MonthResidual { get; set; }

        /// <summary>
        /// 剩余总条数
        /// </summary>
        public int AllResidual { get; set; }
        #endregion Model
    }
}
