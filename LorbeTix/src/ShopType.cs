/*
 * Shop selection scope: All is 0, and each platform then has an odd Single value followed by an
 * even Multi value.
 */
namespace LorbeTix
{
    public enum ShopType
    {
        All = 0,
        SinglePaiPai = 1,
        MultiPaiPai = 2,
        SingleTaoBao = 3,
        MultiTaoBao = 4,
        SingleQQBuy = 5,
        MultiQQBuy = 6,
        SingleCustomize = 7,
        MultiCustomize = 8
    }
}
