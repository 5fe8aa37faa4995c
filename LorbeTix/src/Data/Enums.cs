/*
 * Enumerations for marks, statuses and selection modes used across the application. Several use
 * separate numeric ranges, so their values stay distinct when stored as plain integers: flag
 * colours 100–104 besides Gray 0, colour marks 200–206, and selection types 900–906.
 */
namespace LorbeTix.Data
{
    public enum ActionType
    {
        None = 0,
        Add = 1,
        Edit = 2,
        Delete = 3,
        Initialize = 4,
        View = 5
    }

    public enum ColorMarks
    {
        White = 200,
        Red = 201,
        Yellow = 202,
        Orange = 203,
        Blue = 204,
        Green = 205,
        Purple = 206
    }

    public enum DeliveryMarks
    {
        NeedDelivery = 0,
        HasDelivery = 1,
        NotDelivery = 2,
        DeliveryError = 3,
        MaybeError = 4
    }

    /// <summary>
    /// Backed by a byte, so any added value must stay within 0–255.
    /// </summary>
    public enum DeliveryType : byte
    {
        Template = 0,
        Assign = 1,
        NoDelivery = 2,
        None = 3
    }

    public enum FlagMarks
    {
        Gray = 0,
        Red = 100,
        Yellow = 101,
        Green = 102,
        Blue = 103,
        Purple = 104
    }

    public enum LoginType
    {
        Original = 0,
        TaoBaoXiang = 1
    }

    public enum OrderStatus
    {
        AllPayed = 0,
        PayCod = 1,
        NotPayed = 2,
        Payed = 3,
        PayReadyAndDeliveryReady = 4,
        Deliveried = 5,
        TradeSuccess = 6,
        Cod = 7,
        Refunding = 8
    }

    public enum OverrideOption
    {
        Skip = 0,
        SkipAll = 1,
        Override = 2,
        OverrideAll = 3
    }

    /// <summary>
    /// Shares numbers with ColorMarks but not names: 203 is GREEN here and Orange there, and
    /// UN_LABEL is 206. Converting between the two by value therefore changes the colour.
    /// </summary>
    public enum PaiPaiFlags
    {
        UN_LABEL = 206,
        RED = 201,
        YELLOW = 202,
        GREEN = 203,
        BLUE = 204,
        PINK = 205
    }

    public enum PrintMarks
    {
        NeedPrint = 0,
        HasPrint = 1,
        NotPrint = 2,
        PrintError = 3,
        MaybeError = 4
    }

    public enum SelSameType
    {
        SameNone = 0,
        SameFlag = 1,
        SameCarrier = 2,
        SameDelivery = 3,
        SameKDBillStatus = 4,
        SameDeliveryStatus = 5,
        SameDeliveryBillStatus = 6,
        /// <summary>
        /// CancelAll is 7 here but 902 in SelectTypes, so the two enums cannot be converted into
        /// each other by value.
        /// </summary>
        CancelAll = 7,
        SameMD = 8
    }

    public enum SelectTypes
    {
        SelNone = 900,
        SelAll = 901,
        CancelAll = 902,
        UnSelAll = 903,
        Sel = 904,
        Cancel = 905,
        UnSel = 906
    }

    public enum TBDeliveryType
    {
        PlainPost = 0,
        KD = 1,
        EMS = 2,
        SellerPayPost = 3,
        NoPost = 4
    }

    public enum TBOrderStatus
    {
        ALL = 0,
        NOT_PAID = 1,
        PAID = 2,
        SEND = 3,
        SUCCESS = 4,
        DROP = 5,
        NOT_SEND = 6,
        REFUNDING = 7
    }
}
