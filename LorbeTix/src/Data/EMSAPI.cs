/*
 * Plain data classes for a waybill print request and for the outcome of an API call; they hold no
 * logic beyond defaults set in constructors.
 */
using System;
using System.Collections.Generic;

namespace LorbeTix.Data
{
    internal class EmsPrintInfo
    {
        /// <summary>
        /// The list is created up front so entries can be added to printDatas without a null check.
        /// </summary>
        public EmsPrintInfo()
        {
            printDatas = new List<EmsPrintDataInfo>();
        }

        /// <summary>
        /// Account credentials sent with the print mode and the list of waybill entries in one
        /// request.
        /// </summary>
        public string sysAccount { get; set; }

        public string passWord { get; set; }

        /// <summary>
        /// 1：一个XML只打印一个电子面单  2：一个XML执行批量打印
        /// </summary>
        public int printKind { get; set; }

        public List<EmsPrintDataInfo> printDatas { get; set; }
    }

    /// <summary>
    /// One waybill entry; the fields prefixed s and t come in pairs with the same suffixes
    /// (contactor, mobile, telplus, post, address, company), and only the t group adds province,
    /// city and county.
    /// </summary>
    internal class EmsPrintDataInfo
    {
        /// <summary>
        /// 1：标准快递  2：代收到付  3：代收货款
        /// </summary>
        public byte businessType { get; set; }

        public byte dateType { get; set; }

        public DateTime procdate { get; set; }

        public string scontactor { get; set; }

        public string scustMobile { get; set; }

        public string scustTelplus { get; set; }

        public string scustPost { get; set; }

        public string scustAddr { get; set; }

        public string scustComp { get; set; }

        public string tcontactor { get; set; }

        public string tcustMobile { get; set; }

        public string tcustTelplus { get; set; }

        public string tcustPost { get; set; }

        public string tcustAddr { get; set; }

        public string tcustComp { get; set; }

        public string tcustProvince { get; set; }

        public string tcustCity { get; set; }

        public string tcustCounty { get; set; }

        /// <summary>
        /// Weight, length, insure and fee use decimal, so values are held exactly as given without
        /// binary floating-point rounding.
        /// </summary>
        public decimal weight { get; set; }

        public decimal length { get; set; }

        public decimal insure { get; set; }

        public decimal fee { get; set; }

        public string feeUppercase { get; set; }

        public string cargoDesc { get; set; }

        public string deliveryclaim { get; set; }

        public string remark { get; set; }

        public string bigAccountDataId { get; set; }

        public string customerDn { get; set; }

        public string blank1 { get; set; }

        public string blank2 { get; set; }

        public string blank3 { get; set; }

        public string blank4 { get; set; }

        public string blank5 { get; set; }
    }

    internal class ApiResult
    {
        /// <summary>
        /// A default result means success: IsError is false and ErrMsg is an empty string, not
        /// null.
        /// </summary>
        public ApiResult()
            :this(false, "")
        {
        }
        public ApiResult(bool isError, string errMsg)
        {
            this.IsError = isError;
            this.ErrMsg = errMsg;
        }
        public bool IsError { get; set; }

        public string ErrMsg { get; set; }
    }
}
