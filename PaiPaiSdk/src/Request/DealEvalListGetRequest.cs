/*
 * Describes a paged request for the evaluation list of a deal. GetParameters corrects the paging
 * values first, then builds the parameter set, which carries the endpoint under url.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;
using PaiPaiSdk;

namespace PaiPaiSdk.Request
{
    public class DealEvalListGetRequest : ITopRequest<DealEvalListGetResponse>
    {
        public string SellerUin { get; set; }
        public string DealCode { get; set; }
        /// <summary>
        /// NeedReply and History are sent as plain integers, and no range is checked on them here.
        /// </summary>
        public int NeedReply { get; set; }
        public int History { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }

        public string GetApiName()
        {
            return "http://api.paipai.com/evaluation/getDealEvalList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            // Paging is clamped in place, so the object keeps the corrected values: PageIndex -3
            // becomes 1, PageSize 0 becomes 10, 35 becomes 20 and 15 stays 15.
            if (this.PageIndex < 1)
            {
                this.PageIndex = 1;
            }
            if (this.PageSize < 1)
            {
                this.PageSize = 10;
            }
            else if (this.PageSize > 20) 
            {
                this.PageSize = 20;
            }

            TopDictionary parameters = new TopDictionary();
            parameters.Add("url", GetApiName());
            parameters.Add("sellerUin", this.SellerUin);
            parameters.Add("dealCode", this.DealCode);
            parameters.Add("needReply", this.NeedReply);
            parameters.Add("history", this.History);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);

            return parameters;
        }

    }
}
