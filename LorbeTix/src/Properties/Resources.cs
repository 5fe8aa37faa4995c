/*
 * Supplies the program's images and icons by drawing each one from its name: a filled circle in a
 * colour derived from the name, with the name's first character in white at its centre. Bitmap
 * properties go through a lock-guarded cache, so every read of the same name returns the same
 * Bitmap instance. Icon properties draw afresh on each read. Each property fixes its own pixel
 * size, 16 or 32, and its name string is both the cache key and the source of the drawn character.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorbeTix.Properties
{
    /// <summary>
    /// 程序的图片资源。原图片没有随源码提供，这里按名称画出带首字的图标代替
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Keyed by name alone and never emptied; all threads share it through the lock in
        /// GetImage.
        /// </summary>
        private static readonly Dictionary<string, object> _cache = new Dictionary<string, object>();

        /// <summary>
        /// The size is used only when a name is first drawn; a later request with another size
        /// returns the cached bitmap of the first size. Callers share the returned instance, so if
        /// one caller disposes it, later readers get a disposed bitmap.
        /// </summary>
        private static Bitmap GetImage(string name, int size)
        {
            lock (_cache)
            {
                object image;
                if (!_cache.TryGetValue(name, out image))
                {
                    image = Draw(name, size);
                    _cache[name] = image;
                }
                return (Bitmap)image;
            }
        }

        /// <summary>
        /// Draws a fresh 32-pixel bitmap on every call and wraps its GDI icon handle; if drawing or
        /// handle creation throws, the standard application icon is returned instead.
        /// </summary>
        private static Icon GetIcon(string name)
        {
            try
            {
                return Icon.FromHandle(Draw(name, 32).GetHicon());
            }
            catch
            {
                return SystemIcons.Application;
            }
        }

        /// <summary>
        /// 圆角色块加名称首字，颜色由名称决定
        /// </summary>
        private static Bitmap Draw(string name, int size)
        {
            Bitmap bmp = new Bitmap(size, size);
            // Masking the sign bit keeps hash non-negative, so every modulo below lands in 0..139.
            int hash = name.GetHashCode() & 0x7fffffff;
            // Each channel is 60 plus one base-140 digit of hash (19600 is 140 squared), so each
            // channel falls in 60..199. Example: for hash 100000, 100000 % 140 = 40, (100000 /
            // 140) % 140 = 714 % 140 = 14, and 100000 / 19600 = 5, so the colour is (100, 74, 65).
            Color color = Color.FromArgb(255, 60 + hash % 140, 60 + (hash / 140) % 140, 60 + (hash / 19600) % 140);
            // The font height is half the side, so 8 pixels for 16 and 16 pixels for 32; the
            // format centres the character both ways within the full square.
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush back = new SolidBrush(color))
            using (Font font = new Font(FontFamily.GenericSansSerif, size * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The circle is inset one pixel on each side, for example a 14×14 disc at (1, 1)
                // in a 16-pixel bitmap, leaving a transparent one-pixel margin.
                g.FillEllipse(back, 1, 1, size - 2, size - 2);
                // Only the first UTF-16 character is drawn, so names that share a first character,
                // such as 快递单 and 快递单设置, are told apart only by colour; an empty name would make
                // Substring throw.
                g.DrawString(name.Substring(0, 1), font, Brushes.White, new RectangleF(0, 0, size, size), format);
            }
            return bmp;
        }

        /// <summary>
        /// Each read builds a new Icon from a new handle, since GetIcon keeps no cache.
        /// </summary>
        internal static Icon App { get { return GetIcon("App"); } }
        /// <summary>
        /// Image properties pass 32 for the larger variants, mostly names ending in 大 or 32, and 16
        /// otherwise; each property's size is fixed.
        /// </summary>
        internal static Bitmap CrmSmartAD { get { return GetImage("CrmSmartAD", 32); } }
        internal static Bitmap QQ { get { return GetImage("QQ", 16); } }
        internal static Bitmap SynchEmsNo { get { return GetImage("SynchEmsNo", 16); } }
        internal static Bitmap SynchEmsNo16 { get { return GetImage("SynchEmsNo16", 16); } }
        internal static Bitmap Warning { get { return GetImage("Warning", 16); } }
        internal static Bitmap YunShengYi { get { return GetImage("YunShengYi", 32); } }
        internal static Bitmap bold { get { return GetImage("bold", 16); } }
        internal static Icon ico_alpha { get { return GetIcon("ico_alpha"); } }
        internal static Icon ico_msg { get { return GetIcon("ico_msg"); } }
        internal static Bitmap italic { get { return GetImage("italic", 16); } }
        internal static Bitmap justifycenter { get { return GetImage("justifycenter", 16); } }
        internal static Bitmap justifyleft { get { return GetImage("justifyleft", 16); } }
        internal static Bitmap justifyright { get { return GetImage("justifyright", 16); } }
        internal static Bitmap lamp32 { get { return GetImage("lamp32", 32); } }
        internal static Bitmap lock_16 { get { return GetImage("lock_16", 16); } }
        internal static Bitmap money { get { return GetImage("money", 16); } }
        internal static Bitmap pencil { get { return GetImage("pencil", 16); } }
        internal static Bitmap sms_not_send { get { return GetImage("sms_not_send", 16); } }
        internal static Bitmap sms_sent { get { return GetImage("sms_sent", 16); } }
        internal static Bitmap underline { get { return GetImage("underline", 16); } }
        internal static Bitmap welcome { get { return GetImage("welcome", 32); } }
        internal static Bitmap 下载订单 { get { return GetImage("下载订单", 32); } }
        internal static Bitmap 删除 { get { return GetImage("删除", 16); } }
        internal static Bitmap 刷新 { get { return GetImage("刷新", 16); } }
        internal static Bitmap 刷新大 { get { return GetImage("刷新大", 32); } }
        internal static Bitmap 历史订单 { get { return GetImage("历史订单", 16); } }
        internal static Bitmap 历史订单大 { get { return GetImage("历史订单大", 32); } }
        internal static Bitmap 发货单 { get { return GetImage("发货单", 16); } }
        internal static Bitmap 发货单设置 { get { return GetImage("发货单设置", 16); } }
        internal static Bitmap 发送日志 { get { return GetImage("发送日志", 16); } }
        internal static Bitmap 商品简称 { get { return GetImage("商品简称", 16); } }
        internal static Bitmap 增宝贝 { get { return GetImage("增宝贝", 16); } }
        internal static Bitmap 备份快递单 { get { return GetImage("备份快递单", 16); } }
        internal static Bitmap 套打 { get { return GetImage("套打", 16); } }
        internal static Bitmap 帮助小 { get { return GetImage("帮助小", 16); } }
        internal static Bitmap 应用风格 { get { return GetImage("应用风格", 16); } }
        internal static Bitmap 店铺信息 { get { return GetImage("店铺信息", 16); } }
        internal static Bitmap 快递单 { get { return GetImage("快递单", 16); } }
        internal static Bitmap 快递单设置 { get { return GetImage("快递单设置", 16); } }
        internal static Bitmap 快递单设置大 { get { return GetImage("快递单设置大", 32); } }
        internal static Bitmap 快递单设计 { get { return GetImage("快递单设计", 16); } }
        internal static Bitmap 快递单设计大 { get { return GetImage("快递单设计大", 32); } }
        internal static Bitmap 打印机校准 { get { return GetImage("打印机校准", 16); } }
        internal static Bitmap 批量好评 { get { return GetImage("批量好评", 16); } }
        internal static Bitmap 批量好评大 { get { return GetImage("批量好评大", 32); } }
        internal static Bitmap 拉手 { get { return GetImage("拉手", 16); } }
        internal static Bitmap 改运单号 { get { return GetImage("改运单号", 16); } }
        internal static Bitmap 新增拍拍店 { get { return GetImage("新增拍拍店", 16); } }
        internal static Bitmap 新增拍拍店大 { get { return GetImage("新增拍拍店大", 32); } }
        internal static Bitmap 新增淘宝店 { get { return GetImage("新增淘宝店", 16); } }
        internal static Bitmap 新增淘宝店大 { get { return GetImage("新增淘宝店大", 32); } }
        internal static Bitmap 旺旺 { get { return GetImage("旺旺", 16); } }
        internal static Bitmap 标记发货 { get { return GetImage("标记发货", 16); } }
        internal static Bitmap 标记发货16 { get { return GetImage("标记发货16", 16); } }
        internal static Bitmap 模板管理32 { get { return GetImage("模板管理32", 32); } }
        internal static Bitmap 汇总表 { get { return GetImage("汇总表", 16); } }
        internal static Bitmap 汇总表大 { get { return GetImage("汇总表大", 32); } }
        internal static Bitmap 满座 { get { return GetImage("满座", 16); } }
        internal static Bitmap 物流检测 { get { return GetImage("物流检测", 16); } }
        internal static Bitmap 短信模版 { get { return GetImage("短信模版", 16); } }
        internal static Bitmap 编辑 { get { return GetImage("编辑", 16); } }
        internal static Bitmap 编辑大 { get { return GetImage("编辑大", 32); } }
        internal static Bitmap 营销中心 { get { return GetImage("营销中心", 16); } }
        internal static Bitmap 试用中心 { get { return GetImage("试用中心", 16); } }
        internal static Bitmap 配货单 { get { return GetImage("配货单", 16); } }
        internal static Bitmap 配货单大 { get { return GetImage("配货单大", 32); } }
        internal static Bitmap 配货单示意图 { get { return GetImage("配货单示意图", 32); } }
        internal static Bitmap 锁定打印机 { get { return GetImage("锁定打印机", 16); } }
        internal static Bitmap 锁定打印机大 { get { return GetImage("锁定打印机大", 32); } }
        internal static Bitmap 高级查询 { get { return GetImage("高级查询", 16); } }
        internal static Bitmap 高级查询大 { get { return GetImage("高级查询大", 32); } }
    }
}
