/*
 * Converts integer codes for three enums (shipping method, platform order status and internal
 * order status) into Chinese display labels. Each class derives from EnumNameHelper and has a
 * GetName(int) that casts and switches, returning an empty string for unmatched values. None of
 * them keeps state.
 */
namespace LorbeTix.Data
{
    public class TBDeliveryTypeHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            TBDeliveryType type = (TBDeliveryType)enumValue;
            switch (type)
            {
                case TBDeliveryType.PlainPost:
                    { return "平邮"; }
                case TBDeliveryType.KD:
                    { return "快递"; }
                case TBDeliveryType.EMS:
                    { return "EMS"; }
                case TBDeliveryType.SellerPayPost:
                    { return "卖家包邮"; }
                case TBDeliveryType.NoPost:
                    { return "不需物流"; }
            }
            // Unlisted delivery types give an empty label.
            return "";
        }
    }

    public class TBOrderStatusHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            TBOrderStatus type = (TBOrderStatus)enumValue;
            switch (type)
            {
                // ALL maps to the label for "all", listed alongside the concrete order states.
                case TBOrderStatus.ALL:
                    { return "全部"; }
                case TBOrderStatus.NOT_PAID:
                    { return "等待买家付款"; }
                case TBOrderStatus.PAID:
                    { return "买家已付款"; }
                case TBOrderStatus.SEND:
                    { return "卖家已发货"; }
                case TBOrderStatus.SUCCESS:
                    { return "交易成功"; }
                case TBOrderStatus.DROP:
                    { return "交易关闭"; }
                // NOT_SEND is labelled as awaiting payment and awaiting shipment combined, so one
                // code covers two states.
                case TBOrderStatus.NOT_SEND:
                    { return "待付款和待发货订单"; }
                case TBOrderStatus.REFUNDING:
                    { return "退款中的订单"; }
            }
            return "";
        }
    }

    public class OrderStatusHelper : EnumNameHelper
    {
        public string GetName(int enumValue)
        {
            // OrderStatus is a separate enum from TBOrderStatus, so the same integer can give a
            // different label here. Callers must use the helper that matches the enum they stored.
            OrderStatus type = (OrderStatus)enumValue;
            switch (type)
            {
                case OrderStatus.AllPayed:
                    { return "买家都已付款"; }
                case OrderStatus.PayCod:
                    { return "买家都已确认(货到付款)"; }
                case OrderStatus.NotPayed:
                    { return "没付款"; }
                case OrderStatus.Payed:
                    { return "买家已付款"; }
                case OrderStatus.PayReadyAndDeliveryReady:
                    { return "待付款和待发货"; }
                case OrderStatus.Deliveried:
                    { return "已发货"; }
                case OrderStatus.TradeSuccess:
                    { return "交易成功"; }
                case OrderStatus.Cod:
                    { return "货到付款"; }
                case OrderStatus.Refunding:
                    { return "退款中的订单"; }
            }
            return "";
        }
    }
}
