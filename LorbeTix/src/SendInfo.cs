/*
 * Carries three freely settable values with no validation; unset strings stay null and TradeId
 * stays 0.
 */
namespace LorbeTix
{
   public class SendInfo
   {
       public long TradeId
       {
           get;
           set;
       }

       public string DlyCorp
       {
           get;
           set;
       }

       public string DlyNO
       {
           get;
           set;
       }
   }
}
