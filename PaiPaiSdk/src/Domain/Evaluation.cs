/*
 * Holds one deal evaluation as XmlSerializer fills it from a reply. Each scalar property takes the
 * text of the element named in its XmlElement attribute, and ReplyMsgList is built from the reply
 * items. Only the two level properties are int, so text there that is not an integer makes
 * deserialization fail. Every other value reaches callers as the raw text of the reply.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk;
using System.Collections.Generic;

namespace PaiPaiSdk.Domain
{
    /// <summary>
    /// One deal evaluation with both the buyer's side and the seller's side.
    /// </summary>
    [Serializable]
    public class Evaluation
    {
        /// <summary>
        /// An absent element leaves its string property null rather than empty, so callers should
        /// check before use.
        /// </summary>
        [XmlElement("dealCode")]
        public string DealCode { get; set; }

        [XmlElement("subDealCode")]
        public string SubDealCode { get; set; }

        [XmlElement("itemCode")]
        public string ItemCode { get; set; }

        [XmlElement("itemName")]
        public string ItemName { get; set; }

        /// <summary>
        /// The price is not parsed, so any formatting in the reply text passes through unchanged.
        /// </summary>
        [XmlElement("itemPrice")]
        public string ItemPrice { get; set; }

        [XmlElement("picLink")]
        public string PicLink { get; set; }

        [XmlElement("snapItemCode")]
        public string SnapItemCode { get; set; }

        /// <summary>
        /// Seller and buyer identifiers are strings, so leading zeros or very long values survive
        /// the mapping.
        /// </summary>
        [XmlElement("sellerUin")]
        public string SellerUin { get; set; }

        [XmlElement("sellerName")]
        public string SellerName { get; set; }

        [XmlElement("buyerUin")]
        public string BuyerUin { get; set; }

        [XmlElement("buyerName")]
        public string BuyerName { get; set; }

        /// <summary>
        /// Only the buyerEvalLevel element fills this property.
        /// </summary>
        [XmlElement("buyerEvalLevel")]
        public int BuyerEvalLeavel { get; set; }

        /// <summary>
        /// Only the sellerEvalLevel element fills this property.
        /// </summary>
        [XmlElement("sellerEvalLevel")]
        public int SellerEvalLeavel { get; set; }

        /// <summary>
        /// Evaluation times are not converted to DateTime, so no format is enforced when reading
        /// them.
        /// </summary>
        [XmlElement("buyerEvalTime")]
        public string BuyerEvalTime { get; set; }

        [XmlElement("sellerEvalTime")]
        public string SellerEvalTime { get; set; }

        [XmlElement("buyerEvalContent")]
        public string BuyerEvalContent { get; set; }

        [XmlElement("sellerEvalContent")]
        public string SellerEvalContent { get; set; }

        /// <summary>
        /// Each reason and its description come from separate elements and can be present
        /// independently.
        /// </summary>
        [XmlElement("buyerReason")]
        public string BuyerReason { get; set; }

        [XmlElement("buyerReasonDesc")]
        public string BuyerReasonDesc { get; set; }

        [XmlElement("sellerReason")]
        public string SellerReason { get; set; }

        [XmlElement("sellerReasonDesc")]
        public string SellerReasonDesc { get; set; }

        /// <summary>
        /// Scores and times are kept as text without conversion.
        /// </summary>
        [XmlElement("buyerScore")]
        public string BuyerScore { get; set; }

        [XmlElement("sellerScore")]
        public string SellerScore { get; set; }

        /// <summary>
        /// The three dsr scores are read separately and are never combined with BuyerScore or
        /// SellerScore.
        /// </summary>
        [XmlElement("dsrShippingScore")]
        public string DsrShippingScore { get; set; }

        [XmlElement("dsrQualityScore")]
        public string DsrQualityScore { get; set; }

        [XmlElement("dsrServiceScore")]
        public string DsrServiceScore { get; set; }

        [XmlElement("dsrScoreTime")]
        public string DsrScoreTime { get; set; }

        /// <summary>
        /// This time is text from its own element and is not derived from DsrScoreTime.
        /// </summary>
        [XmlElement("systemScoreTime")]
        public string SystemScoreTime { get; set; }

        /// <summary>
        /// Each reply element inside replyMsgList becomes one ReplyMessage.
        /// </summary>
        [XmlArray("replyMsgList")]
        [XmlArrayItem("reply")]
        public List<ReplyMessage> ReplyMsgList { get; set; }
    }
}
