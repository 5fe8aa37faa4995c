/*
 * Reads the buyer's addresses: each address element under addressList becomes one ReceiverAddress
 * in AddressList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 买家收货地址列表返回
    /// </summary>
    public class ReceiverAddressListGetResponse : TopResponse
    {
        [XmlArray("addressList")]
        [XmlArrayItem("address")]
        public List<ReceiverAddress> AddressList { get; set; }
    }
}
