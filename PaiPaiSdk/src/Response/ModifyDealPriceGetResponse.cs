namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 拍拍卖家改价返回
    /// </summary>
    public class ModifyDealPriceGetResponse : TopResponse
    {

    }
}
