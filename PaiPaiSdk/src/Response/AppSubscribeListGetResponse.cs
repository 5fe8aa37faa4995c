/*
 * Maps the subscribeList element onto SubscribeList through XmlSerializer, alongside TopResponse's
 * common fields.
 */
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 应用订购关系返回
    /// </summary>
    public class AppSubscribeListGetResponse : TopResponse
    {
        [XmlElement("subscribeList")]
        public AppSubscribeList SubscribeList { get; set; }
    }
}
