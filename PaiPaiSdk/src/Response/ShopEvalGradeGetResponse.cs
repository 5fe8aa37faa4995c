/*
 * Reply type for shop evaluation grades, whose shopEvalGrade property returns this object typed as
 * ShopEvalGrade.
 */
using System.Xml.Serialization;
using PaiPaiSdk.Domain;

namespace PaiPaiSdk.Response
{
    public class ShopEvalGradeGetResponse : ShopEvalGrade
    {
        public ShopEvalGrade shopEvalGrade
        {
            get
            {
                return this;
            }
        }


    }
}
