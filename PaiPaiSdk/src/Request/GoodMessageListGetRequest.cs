/*
 * Requests a page of an item's message list. GetParameters first normalizes the paging values on
 * the object, then returns them with the item code and the endpoint under url.
 */
using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
    public class GoodMessageListGetRequest : ITopRequest<GoodMessageListGetResponse>
    {
        public string ItemCode { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }

        #region ITopRequest<GoodMessageListGetResponse> 成员

        public string GetApiName()
        {
            return "http://api.paipai.com/message/getItemMsgList.xhtml?charset=utf-8&format=xml";
        }

        public IDictionary<string, string> GetParameters()
        {
            // A page index below 1 becomes 1, and a page size below 1 becomes 10 while one above
            // 20 becomes 20, so size 0 is sent as 10 and size 50 as 20.
            if (this.PageIndex < 1)
            {
                this.PageIndex = 1;
            }
            if (this.PageSize < 1)
            {
                this.PageSize = 10;
            }
            if (this.PageSize > 20)
            {
                this.PageSize = 20;
            }

            TopDictionary parameters = new TopDictionary();

            parameters.Add("url", GetApiName());
            parameters.Add("itemCode", this.ItemCode);
            parameters.Add("pageIndex", this.PageIndex);
            parameters.Add("pageSize", this.PageSize);

            return parameters;
        }

        #endregion
    }
}
