namespace LorbeTix.Biz
{
    /// <summary>
    /// 非顾客联打印完成事件
    /// 快递单，物流配货单(本所有项目)，物流配送单
    /// </summary>
    public delegate void NoticePrintEndEventHandle(LorbeTix.Data.TBDataSet.TBOrderListRow row, bool printCancel);

}
