namespace PaiPaiSdk.Response
{
    /// <summary>
    /// 修改卖家备注返回
    /// </summary>
    public class ModifySellerNoteGetResponse : TopResponse
    {
    }
}
