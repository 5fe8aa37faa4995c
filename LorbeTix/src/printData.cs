/*
 * Defines printData, a flat record of shipment and label values. XmlSerializer writes and reads
 * its public properties as child elements named after each property, under a root element named
 * printData.
 */
using System.Xml.Serialization;

namespace LorbeTix {
    /// <summary>
    /// Has only the implicit public parameterless constructor, which XmlSerializer needs to create
    /// instances when reading.
    /// </summary>
    public class printData {
        /// <summary>
        /// businessType and dateType are ints and, as value types, are always written, as 0 when
        /// unset.
        /// </summary>
        [XmlElement]
        public int businessType {
            get;set;
        }

        [XmlElement]
        public int dateType {
            get;set;
        }

        /// <summary>
        /// procdate is kept as text, so its format is whatever the caller supplies.
        /// </summary>
        [XmlElement]
        public string procdate {
            get;set;
        }

        /// <summary>
        /// The s-prefixed fields and the t-prefixed fields from tcontactor onward mirror each other
        /// field for field. Only the t group adds province, city and county.
        /// </summary>
        [XmlElement]
        public string scontactor {
            get;set;
        }

        [XmlElement]
        public string scustMobile {
            get;set;
        }

        [XmlElement]
        public string scustTelplus {
            get;set;
        }

        [XmlElement]
        public string scustPost {
            get;set;
        }

        [XmlElement]
        public string scustAddr {
            get;set;
        }

        [XmlElement]
        public string scustComp {
            get;set;
        }

        [XmlElement]
        public string tcontactor {
            get;set;
        }

        [XmlElement]
        public string tcustMobile {
            get;set;
        }

        [XmlElement]
        public string tcustTelplus {
            get;set;
        }

        [XmlElement]
        public string tcustPost {
            get;set;
        }

        [XmlElement]
        public string tcustAddr {
            get;set;
        }

        [XmlElement]
        public string tcustComp {
            get;set;
        }

        /// <summary>
        /// These three fields exist only in the t group and are written as separate elements.
        /// </summary>
        [XmlElement]
        public string tcustProvince {
            get;set;
        }

        [XmlElement]
        public string tcustCity {
            get;set;
        }

        [XmlElement]
        public string tcustCounty {
            get;set;
        }

        /// <summary>
        /// weight and length are doubles, so unlike the string fields around them they are always
        /// written and default to 0.
        /// </summary>
        [XmlElement]
        public double weight {
            get;set;
        }

        [XmlElement]
        public double length {
            get;set;
        }

        /// <summary>
        /// insure, fee and feeUppercase are strings, so amounts are stored as formatted text rather
        /// than as numbers.
        /// </summary>
        [XmlElement]
        public string insure {
            get;set;
        }

        [XmlElement]
        public string fee {
            get;set;
        }

        [XmlElement]
        public string feeUppercase {
            get;set;
        }

        /// <summary>
        /// 物品名称
        /// </summary>
        [XmlElement]
        public string cargoDesc {
            get;set;
        }

        /// <summary>
        /// 物品名称1
        /// </summary>
        [XmlElement]
        public string cargoDesc1 {
            // cargoDesc and cargoDesc1 to cargoDesc4 are five independent elements; nothing here
            // joins or splits them.
            get;set;
        }

        /// <summary>
        /// 物品名称2
        /// </summary>
        [XmlElement]
        public string cargoDesc2 {
            get;set;
        }

        /// <summary>
        /// 物品名称3
        /// </summary>
        [XmlElement]
        public string cargoDesc3 {
            get;set;
        }

        /// <summary>
        /// 物品名称4
        /// </summary>
        [XmlElement]
        public string cargoDesc4 {
            get;set;
        }

        /// <summary>
        /// 物品类型
        /// </summary>
        [XmlElement]
        public string cargoType {
            get;set;
        }

        /// <summary>
        /// 派件备注
        /// </summary>
        [XmlElement]
        public string deliveryclaim {
            get;set;
        }

        /// <summary>
        /// String properties left null are omitted from the output, so a reader must treat a
        /// missing element as null.
        /// </summary>
        [XmlElement]
        public string remark {
            get;set;
        }

        /// <summary>
        /// 集单号
        /// </summary>
        [XmlElement]
        public string bigAccountDataId {
            get;set;
        }

        /// <summary>
        /// 收件网点
        /// </summary>
        [XmlElement]
        public string customerDn {
            get;set;
        }

        /// <summary>
        /// 子件数
        /// </summary>
        [XmlElement]
        public string subBillCount {
            // subBillCount is text, so a count arrives as written, with no numeric check.
            get;set;
        }

        /// <summary>
        /// 主单号
        /// </summary>
        [XmlElement]
        public string mainBillNo {
            get;set;
        }

        /// <summary>
        /// 主单标识
        /// </summary>
        [XmlElement]
        public string mainBillFlag {
            get;set;
        }

        /// <summary>
        /// 主单付款方式
        /// </summary>
        [XmlElement]
        public string mainSubPayMode {
            get;set;
        }

        /// <summary>
        /// 保价类型
        /// </summary>
        [XmlElement]
        public string insureType {
            get;set;
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        [XmlElement]
        public string payMode {
            get;set;
        }

        /// <summary>
        /// blank1 to blank5 have no rule here and are serialized like any other string field.
        /// </summary>
        [XmlElement]
        public string  blank1 {
            get;set;
        }

        [XmlElement]
        public string  blank2 {
            get;set;
        }

        [XmlElement]
        public string  blank3 {
            get;set;
        }

        [XmlElement]
        public string  blank4 {
            get;set;
        }

        [XmlElement]
        public string  blank5 {
            get;set;
        }
    };
}
