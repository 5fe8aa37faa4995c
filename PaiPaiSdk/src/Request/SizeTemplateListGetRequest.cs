/*
 * Builds the request for the size templates of one category. The endpoint goes under url and
 * ClassId goes under classId.
 */
using System.Collections.Generic;

namespace PaiPaiSdk.Request
{
    public class SizeTemplateListGetRequest : ITopRequest<Response.SizeTemplateListGetResponse>
    {
        /// <summary>
        /// 类目ID
        /// </summary>
        public int ClassId { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/sizetable/getSizeTemplateList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", this.GetApiName());
            // ClassId is a plain int, so leaving it unset sends 0 instead of omitting the key.
            parameters.Add("classId", this.ClassId);

            return parameters;
        }
    }
}
