/*
 * Builds the request for one category attribute's option list. The full endpoint address goes
 * under the url key, followed by classId and attrId.
 */
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    public class AttrOptionListGetRequest : ITopRequest<Response.AttrOptionListGetResponse>
    {
        /// <summary>
        /// 类目ID
        /// </summary>
        public int ClassId { get; set; }

        /// <summary>
        /// 属性ID
        /// </summary>
        public string AttrId { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/attr/getAttrOptionList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            // ClassId is a plain int, so an unset value goes out as 0 rather than being left out.
            parameters.Add("classId", this.ClassId);
            parameters.Add("attrId", this.AttrId);

            return parameters;
        }
    }
}
