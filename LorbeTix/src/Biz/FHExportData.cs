/*
 * Holds one buyer's id, address and name together with that buyer's delivery item and bill tables,
 * as one export record.
 */
namespace LorbeTix.Biz
{
    public class FHExportData
    {
        public string BuyerId { get; set; }
        public string BuyerAdd { get; set; }
        public string BuyerName { get; set; }
        public DeliveryDataSet.DeliveryItemsDataTable ItemList { get; set; }
        public DeliveryDataSet.DeliveryBillDataTable BillList { get; set; }

    }

}
