/*
 * Holds statistics authorisation data: licence id, token, node id, a MAC string, three shop-count
 * fields, online time and a serial value; it has plain properties only.
 */
namespace Garroren.Model
{
    /// <summary>
    /// 统计授权
    /// </summary>
    public class TdAuthInfo
    {
        #region Model
        public int ID { get; set; }

        public string LicId { get; set; }

        public string Token { get; set; }

        public string NodeId { get; set; }

        public string Mac { get; set; }

        public int TaoPaiNum { get; set; }

        public int DuoPaiNum { get; set; }

        public int DuoTaoNum { get; set; }

        public double OnlineTime { get; set; }

        public double Serial { get; set; }
        #endregion Model
    }
}
