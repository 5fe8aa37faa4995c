using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;



namespace LorbeTix.Helper
{
    /// <summary>
    /// 打印辅助类
    /// </summary>
    class PrintHelper
    {
        /// <summary>
        /// 返回英寸的百分之一
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static int MM2InchHundredth(int mm)
        {
            // Rounded to the nearest hundredth inch, for example 210 mm gives 21000 / 25.4 =
            // 826.77, so 827.
            return Convert.ToInt32((mm * 100d) / 25.4);
        }

        /// <summary>
        /// 返回英寸的百分之一 (浮点值)
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static int MM2InchHundredth(float mm)
        {
            // Same result as the int overload but with float precision, for example 297.0 mm gives
            // 1169.29, so 1169.
            return Convert.ToInt32((mm * 100f) / 25.4f);
        }

        /// <summary>
        /// 从像素转换为英寸
        /// </summary>
        /// <param name="dpi">每英寸点数 dpi</param>
        /// <param name="pixel">像素</param>
        /// <returns></returns>
        public static float Pixel2Inch(float dpi, int pixel)
        {
            // dpi must not be zero, because float division would then give Infinity or NaN. For
            // example, 192 px at 96 dpi gives 2 inches.
            return pixel / dpi;
        }

        /// <summary>
        /// 从像素转换为毫米
        /// </summary>
        /// <param name="dpi">每英寸点数 dpi</param>
        /// <param name="pixel">像素</param>
        /// <returns></returns>
        public static float Pixel2MM(float dpi, int pixel)
        {
            // For example, 96 px at 96 dpi gives 25.4 mm.
            return Pixel2Inch(dpi, pixel) * 25.4f;
        }

        /// <summary>
        /// 从像素转换为英寸的百分之一
        /// </summary>
        /// <param name="dpi">每英寸点数 dpi</param>
        /// <param name="pixel">像素</param>
        /// <returns></returns>
        public static float Pixel2InchHundredth(float dpi, int pixel)
        {
            // For example, 48 px at 96 dpi gives 50 hundredths of an inch.
            return Pixel2Inch(dpi, pixel) * 100;
        }

        /// <summary>
        /// 从毫米转换为像素
        /// </summary>
        /// <param name="dpi">每英寸点数 dpi</param>
        /// <param name="mm">毫米</param>
        /// <returns></returns>
        public static int MM2Pixel(float dpi, int mm)
        {
            // Rounded to whole pixels, for example 100 mm at 96 dpi gives 377.95, so 378.
            return Convert.ToInt32(((double)mm / 25.4) * dpi);
        }

        /// <summary>
        /// 以文字轮廓填充画出文字（layout 宽高为 0 时不换行）：libgdiplus 打印时文字不随页面单位与世界变换放置，轮廓则与线条一样
        /// </summary>
        /// <param name="font">字号为当前世界单位</param>
        public static void FillString(Graphics g, string s, Font font, Brush brush, RectangleF layout, StringFormat format)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (Matrix m = new Matrix())
            {
                // 竖排的轮廓 libgdiplus 画成颠倒的字形：先横排，再绕起点顺时针转 90°
                if (format != null && (format.FormatFlags & StringFormatFlags.DirectionVertical) != 0)
                {
                    format = new StringFormat(format);
                    format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
                    m.Translate(layout.X + font.Size, layout.Y);
                    m.Rotate(90);
                    layout = RectangleF.Empty;
                }
                path.AddString(s, font.FontFamily, (int)font.Style, font.Size, layout, format);
                path.Transform(m);
                g.FillPath(brush, path);
            }
        }
    }
}
