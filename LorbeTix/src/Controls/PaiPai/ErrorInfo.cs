/*
 * Holds the tip text and the icon index for one order-list cell. The constructor goes through
 * Update, so a later check can replace both values on the same object.
 */
namespace LorbeTix.Controls.PaiPai
{
    /// <summary>
    /// 订单列表单元格的提示信息：提示文字和提示图标序号（imgTipIcos 中的位置）
    /// </summary>
    public class ErrorInfo
    {
        public ErrorInfo(string errorMsg, int imgIndex)
        {
            Update(errorMsg, imgIndex);
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string ErrorMsg { get; private set; }

        /// <summary>
        /// 提示图标序号
        /// </summary>
        public int ImgIndex { get; private set; }

        /// <summary>
        /// 同一单元格再次检查时更新提示
        /// </summary>
        public void Update(string errorMsg, int imgIndex)
        {
            // Neither value is checked, so a null message or an out-of-range index is stored as
            // given.
            ErrorMsg = errorMsg;
            ImgIndex = imgIndex;
        }
    }
}
