/*
 * Static helpers for the DevExpress/WinForms screens: filling and selecting combo items, showing
 * message boxes on a control's UI thread, mapping province names between a short form and a long
 * suffixed form, reading app settings, and building shipping-slip data. The slip path has three
 * steps. GeneratePrintNo gives every trade that shares a merge key the same print number.
 * GetKDOrderRows then folds trades that share a key into one row, adding their amounts together
 * and building a goods description from their order lines. GetUIDeliveryData turns the rows into
 * DeliveryDataSet bill, item and buyer rows. The business objects below are created once and
 * shared by every call.
 */
using System;
using System.Collections.Generic;
using Garroren.Model;
using Garroren.BLL;
using LorbeTix.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Collections;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Xml;
using System.IO;
using LorbeTix.Biz;
using Garroren.Utility;
using System.Reflection;

namespace LorbeTix.Helper
{
    /// <summary>
    /// UI界面辅助类（包括填充下拉选项、获取下拉选项等方法）
    /// </summary>
    class UIHelper
    {
        /// <summary>
        /// Business-layer objects created when the class is first used and shared by all static
        /// methods; region lookups, order-line queries, shipping settings and app config all go
        /// through these instances.
        /// </summary>
        static Garroren.BLL.Region bllRegion = new Garroren.BLL.Region();
        /// <summary>
        /// Used by GetKDOrderRows and GetUIDeliveryData to load the order lines of a trade by
        /// TradeId.
        /// </summary>
        static Garroren.BLL.Order orderBll = new Garroren.BLL.Order();
        static ShippingSetting shippingSettingBll = new ShippingSetting();
        /// <summary>
        /// Backs both the global, underscore-wrapped keys and the per-shop keys read and written
        /// below.
        /// </summary>
        static AppConfig appConfigBll = new AppConfig();

        /// <summary>
        /// 根据项的值，选中相应项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="id"></param>
        public static void SelectById(ImageComboBoxEdit cmb, int id)
        {
            // Linear scan for the first item whose Value is a boxed int equal to id; items whose
            // values are not ints are skipped rather than cast. If nothing matches, the current
            // selection is left as it was instead of being cleared.
            int I = 0;
            int SelectedIndex = -1;
            foreach (ImageComboBoxItem typeItem in cmb.Properties.Items)
            {
                if (typeItem.Value is int && (int)typeItem.Value == id)
                {
                    SelectedIndex = I;
                    break;
                }
                I++;
            }
            if (SelectedIndex != -1)
            {
                cmb.SelectedIndex = SelectedIndex;
            }
        }

        /// <summary>
        /// 根据项的描述，选中相应的项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="text"></param>
        public static void SelectByText(ImageComboBoxEdit cmb, string text)
        {
            // Matches on the item's Description with ordinal, case-sensitive string equality, and
            // the first match wins; a miss leaves the selection unchanged.
            int I = 0;
            int SelectedIndex = -1;
            foreach (ImageComboBoxItem typeItem in cmb.Properties.Items)
            {
                if (typeItem.Description == text)
                {
                    SelectedIndex = I;
                    break;
                }
                I++;
            }
            if (SelectedIndex != -1)
            {
                cmb.SelectedIndex = SelectedIndex;
            }
        }

        /// <summary>
        /// 根据项的文本，选中相应项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="text"></param>
        public static void SelectByText(ComboBoxEdit cmb, string text)
        {
            // Compares each item's ToString text, so for IdNameListItem or CodeNameListItem
            // entries it matches on Name. Unlike the ImageComboBoxEdit overload, a miss writes
            // text straight into the editor, so a value that is not in the list is still shown.
            int I = 0;
            int SelectedIndex = -1;
            foreach (object typeItem in cmb.Properties.Items)
            {
                if (typeItem.ToString() == text)
                {
                    SelectedIndex = I;
                    break;
                }
                I++;
            }
            if (SelectedIndex != -1)
            {
                cmb.SelectedIndex = SelectedIndex;
            }
            else
            {
                //没有对应的下拉列表项时，直接设置文本
                cmb.Text = text;
            }
        }

        /// <summary>
        /// 根据项的值，选中相应项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="id"></param>
        public static void SelectById(ComboBoxEdit cmb, int id)
        {
            // The foreach casts every item to IdNameListItem, so this overload suits lists filled
            // that way, such as by FillComboItems; an item of another type throws
            // InvalidCastException during the scan.
            int I = 0;
            int SelectedIndex = -1;
            foreach (IdNameListItem typeItem in cmb.Properties.Items)
            {
                if (typeItem.ID == id)
                {
                    SelectedIndex = I;
                    break;
                }
                I++;
            }
            if (SelectedIndex != -1)
            {
                cmb.SelectedIndex = SelectedIndex;
            }
        }

        /// <summary>
        /// 获取ID Name项的选中ID
        /// </summary>
        /// <returns></returns>
        public static int GetSelectedID(ComboBoxEdit cmb)
        {
            // Returned unchanged when no item is selected or when the selected item is not an
            // IdNameListItem.
            int id = 900;

            if (cmb.SelectedIndex != -1 && cmb.Properties.Items[cmb.SelectedIndex] is IdNameListItem)
            {
                id = ((IdNameListItem)(cmb.Properties.Items[cmb.SelectedIndex])).ID;
            }

            return id;
        }

        /// <summary>
        /// 获取ID Name项的选中ID
        /// </summary>
        /// <returns></returns>
        public static int GetSelectedID(ImageComboBoxEdit cmb)
        {
            // Three outcomes: 900 when nothing is selected, -1 when the selected item's Value
            // renders as an empty string, and otherwise the Value unboxed as int.
            int id = 900;
            if (cmb.SelectedIndex != -1)
            {
                //非常极端的情况，部分老的省份名称的值为空，此时返回id=-1
                if (!string.IsNullOrEmpty(((ImageComboBoxItem)(cmb.Properties.Items[cmb.SelectedIndex])).Value.ToString()))
                    id = (int)((ImageComboBoxItem)(cmb.Properties.Items[cmb.SelectedIndex])).Value;
                else
                    id = -1;
            }
            return id;
        }


        /// <summary>
        /// 为图像下拉列表框，填充项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="items"></param>
        public static void FillComboItems(ComboBoxEdit cmb, Array enumValues, EnumNameHelper nameHelper)
        {
            // Clears the list, then adds one IdNameListItem per value, named through nameHelper.
            // Each array element is unboxed as int, which works for int values and for enums
            // backed by int, such as the result of Enum.GetValues on such an enum.
            cmb.Properties.Items.Clear();
            foreach (int l in enumValues)
            {
                cmb.Properties.Items.Add(new IdNameListItem(l, nameHelper.GetName(l)));
            }
        }

        /// <summary>
        /// 为图像下拉列表框，填充项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="items"></param>
        public static void FillImageComboItems(RepositoryItemImageComboBox cmb, ImageList images, Array enumValues, EnumNameHelper nameHelper, bool showText)
        {
            // Each item uses the image at the same position as its value in enumValues (0, 1, 2
            // …), so the ImageList must be ordered to match. With showText false the description
            // is empty and only the image shows. The item value stays the int, which SelectById
            // and GetSelectedID read back.
            cmb.Items.Clear();
            int Index = 0;
            foreach (int l in enumValues)
            {
                cmb.Items.Add(new ImageComboBoxItem(showText ? nameHelper.GetName(l) : "", l, Index++));
            }
            cmb.SmallImages = images;
        }

        /// <summary>
        /// 为图像下拉列表框，填充项
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="items"></param>
        public static void FillImageComboItems(ImageComboBoxEdit cmb, ImageList images, Array enumValues, EnumNameHelper nameHelper, bool showText, bool clearExists)
        {
            // Same as the repository overload, except that existing items can be kept. The image
            // index still restarts at 0, so appended items take their images from the start of the
            // list.
            if (clearExists)
            {
                cmb.Properties.Items.Clear();
            }
            int Index = 0;
            foreach (int l in enumValues)
            {
                cmb.Properties.Items.Add(new ImageComboBoxItem(showText ? nameHelper.GetName(l) : "", l, Index++));
            }
            cmb.Properties.SmallImages = images;
        }

        /// <summary>
        /// 显示消息框，线程安全
        /// </summary>
        /// <param name="message">消息文本</param>
        /// <returns></returns>
        public static DialogResult ShowMessage(Control control, string message)
        {
            // Uses the default title and defers to the overload that moves the call onto the
            // control's thread.
            return ShowMessage(control, message, "提示");
        }

        /// <summary>
        /// 显示消息框，线程安全
        /// </summary>
        /// <param name="message">消息文本</param>
        /// <returns></returns>
        public static DialogResult ShowMessage(Control control, string message, string title)
        {
            // Cancel is only an initial value; both branches overwrite it.
            DialogResult result = DialogResult.Cancel;

            //如果线程不安全
            if (control != null && control.InvokeRequired)
            {
                // Off the UI thread, this same method is called again through Control.Invoke on
                // the thread that owns control. There InvokeRequired is false, so the call falls
                // through to the plain XtraMessageBox overload. Invoke blocks until the box
                // closes, and its object result is cast back to DialogResult. A null control skips
                // this step and shows the box on the calling thread.
                ShowMessageDelegate decl = new ShowMessageDelegate(ShowMessage);
                result = (DialogResult)control.Invoke(decl, new object[] { control, message, title });
            }
            else//线程安全
            {
                result = ShowMessage(message, title);
            }
            return result;
        }

        /// <summary>
        /// 显示消息框，线程安全
        /// </summary>
        /// <param name="message">消息文本</param>
        /// <returns></returns>
        public static DialogResult ShowMessage(Control control, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result = DialogResult.Cancel;
            //如果线程不安全
            if (control != null && control.InvokeRequired)
            {
                // Same thread switch as the three-argument overload; buttons and icon travel in
                // the Invoke argument array in the delegate's parameter order.
                ShowMessageFullDelegate decl = new ShowMessageFullDelegate(ShowMessage);
                result = (DialogResult)control.Invoke(decl, new object[] { control, message, title, buttons, icon });
            }
            else//线程安全
            {
                result = ShowMessage(message, title, buttons, icon);
            }
            return result;
        }



        /// <summary>
        /// These overloads call XtraMessageBox directly and show the box on whichever thread calls
        /// them.
        /// </summary>
        public static DialogResult ShowMessage(string message)
        {
            return XtraMessageBox.Show(message);
        }
        public static DialogResult ShowMessageEx(IWin32Window owner, string message)
        {
            // Passes owner so the box is parented to that window.
            return XtraMessageBox.Show(owner, message);
        }
        public static DialogResult ShowMessage(string message, string caption)
        {
            return XtraMessageBox.Show(message, caption);
        }
        public static DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// Delegate shapes that match the two thread-switching overloads, so Control.Invoke can
        /// call them again by method group.
        /// </summary>
        delegate DialogResult ShowMessageDelegate(Control control, string message, string title);

        delegate DialogResult ShowMessageFullDelegate(Control control, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon);

        /// <summary>
        /// 根据传入的地区简写，返回中文地区全名
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public static string GetProvinceName(string shortName)
        {
            // Maps a one-character short form to the bare region name. Several keys share a
            // result: both 苏 and 江 give 江苏, and both 陇 and 甘 give 甘肃. Unknown input, including
            // null, falls to default and returns an empty string rather than the input.
            string retVal = string.Empty;
            switch (shortName)
            {
                case "京":
                    retVal = "北京";
                    break;
                case "津":
                    retVal = "天津";
                    break;
                case "沪":
                    retVal = "上海";
                    break;
                case "渝":
                    retVal = "重庆";
                    break;
                case "蒙":
                    retVal = "内蒙古";
                    break;
                case "新":
                    retVal = "新疆";
                    break;
                case "藏":
                    retVal = "西藏";
                    break;
                case "宁":
                    retVal = "宁夏";
                    break;
                case "桂":
                    retVal = "广西";
                    break;
                case "港":
                    retVal = "香港";
                    break;
                case "澳":
                    retVal = "澳门";
                    break;
                case "黑":
                    retVal = "黑龙江";
                    break;
                case "吉":
                    retVal = "吉林";
                    break;
                case "辽":
                    retVal = "辽宁";
                    break;
                case "冀":
                    retVal = "河北";
                    break;
                case "晋":
                    retVal = "山西";
                    break;
                case "青":
                    retVal = "青海";
                    break;
                case "鲁":
                    retVal = "山东";
                    break;
                case "豫":
                    retVal = "河南";
                    break;
                case "苏":
                    retVal = "江苏";
                    break;
                case "江":
                    retVal = "江苏";
                    break;
                case "皖":
                    retVal = "安徽";
                    break;
                case "浙":
                    retVal = "浙江";
                    break;
                case "闽":
                    retVal = "福建";
                    break;
                case "赣":
                    retVal = "江西";
                    break;
                case "湘":
                    retVal = "湖南";
                    break;
                case "鄂":
                    retVal = "湖北";
                    break;
                case "粤":
                    retVal = "广东";
                    break;
                case "台":
                    retVal = "台湾";
                    break;
                case "琼":
                    retVal = "海南";
                    break;
                case "甘":
                    retVal = "甘肃";
                    break;
                case "陇":
                    retVal = "甘肃";
                    break;
                case "陕":
                    retVal = "陕西";
                    break;
                case "秦":
                    retVal = "陕西";
                    break;
                case "川":
                    retVal = "四川";
                    break;
                case "蜀":
                    retVal = "四川";
                    break;
                case "贵":
                    retVal = "贵州";
                    break;
                case "黔":
                    retVal = "贵州";
                    break;
                case "云":
                    retVal = "云南";
                    break;
                case "滇":
                    retVal = "云南";
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// 将拍拍省份转为淘宝省份，以适应地区缓存，以及选中省份
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public static string ConvertPPStateToTaoBao(string state)
        {
            // Starts from the input, so unknown names and null pass through unchanged. Provinces
            // gain 省 (河北 → 河北省). The four municipalities and 海外 stay as they are. Autonomous
            // regions and special administrative regions get their full suffixes, for example 广西 →
            // 广西壮族自治区 and 香港 → 香港特别行政区.
            string result = state;
            switch (state)
            {
                case "河北":
                case "山西":
                case "辽宁":
                case "吉林":
                case "江苏":
                case "浙江":
                case "安徽":
                case "福建":
                case "江西":
                case "山东":
                case "河南":
                case "湖北":
                case "湖南":
                case "广东":
                case "海南":
                case "四川":
                case "贵州":
                case "云南":
                case "陕西":
                case "甘肃":
                case "青海":
                case "黑龙江":
                case "台湾":
                    result = state + "省";
                    break;
                case "北京":
                case "上海":
                case "重庆":
                case "天津":
                    result = state;
                    break;
                case "内蒙古":
                case "西藏":
                    result = state + "自治区";
                    break;
                case "新疆":
                    result = "新疆维吾尔自治区";
                    break;
                case "广西":
                    result = "广西壮族自治区";
                    break;
                case "宁夏":
                    result = "宁夏回族自治区";
                    break;
                case "香港":
                case "澳门":
                    result = state + "特别行政区";
                    break;
                case "海外":
                    result = state;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 将淘宝省份转为拍拍省份，以便通过接口获取正确的地区Id
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public static string ConvertTaoBaoStateToPP(string state)
        {
            // Inverse of ConvertPPStateToTaoBao for the same names: suffixes are stripped (河北省 →
            // 河北, 新疆维吾尔自治区 → 新疆). Unlisted input, including names already in short form, comes
            // back unchanged, so converting a listed short name forth and back returns the same
            // name.
            string result = state;
            switch (state)
            {
                case "河北省":
                case "山西省":
                case "辽宁省":
                case "吉林省":
                case "江苏省":
                case "浙江省":
                case "安徽省":
                case "福建省":
                case "江西省":
                case "山东省":
                case "河南省":
                case "湖北省":
                case "湖南省":
                case "广东省":
                case "海南省":
                case "四川省":
                case "贵州省":
                case "云南省":
                case "陕西省":
                case "甘肃省":
                case "青海省":
                case "黑龙江省":
                case "台湾省":
                    result = state.Replace("省", "");
                    break;
                case "北京":
                case "上海":
                case "重庆":
                case "天津":
                    result = state;
                    break;
                case "内蒙古自治区":
                case "西藏自治区":
                    result = state.Replace("自治区", "");
                    break;
                case "新疆维吾尔自治区":
                    result = "新疆";
                    break;
                case "广西壮族自治区":
                    result = "广西";
                    break;
                case "宁夏回族自治区":
                    result = "宁夏";
                    break;
                case "香港特别行政区":
                case "澳门特别行政区":
                    result = state.Replace("特别行政区", "");
                    break;
                case "海外":
                    result = state;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 装载省份地区信息
        /// </summary>
        public static void LoadStates(ComboBoxEdit control)
        {
            // Loads regions of type 2 and lists the RegionInfo objects themselves, replacing
            // whatever the list held before.
            List<RegionInfo> state = bllRegion.GetByType(2);
            control.Properties.Items.Clear();
            foreach (RegionInfo item in state)
            {
                control.Properties.Items.Add(item);
            }
            // Selects the first item when the list is not empty; otherwise the selection is
            // cleared.
            if (control.Properties.Items.Count > 0)
            {
                control.SelectedIndex = 0;
            }
            else
            {
                control.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 装载城市，或区/县地区信息
        /// </summary>
        /// <param name="control">下拉列表控件</param>
        /// <param name="parentRegionId">父地区Id</param>
        public static void LoadCityOrDistricts(ComboBoxEdit control, long parentRegionId)
        {
            // Unlike LoadStates, the list is not cleared here. The children of parentRegionId are
            // appended after any items already present, and the first item overall is then
            // selected.
            List<RegionInfo> city = bllRegion.GetByParentId(parentRegionId);
            foreach (RegionInfo item in city)
            {
                control.Properties.Items.Add(item);
            }
            if (control.Properties.Items.Count > 0)
            {
                control.SelectedIndex = 0;
            }
            else
            {
                control.SelectedIndex = -1;
            }
        }


        /// <summary>
        /// 得到快递单显示偏好设置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool GetKDPreferences(List<AppConfigInfo> appConfigList, string key, string shopType, string shopIndent)
        {
            // Takes the first config entry, in list order, that matches shop ident, shop type and
            // key. The flag is on only when that entry's CValue is exactly "Y"; a missing entry,
            // "N", "y" or any other value gives false.
            AppConfigInfo appConfig = appConfigList.Find(turn => { return turn.ShopIdent.Equals(shopIndent) && turn.ShopType.Equals(shopType) && turn.CKey.Equals(key); });
            if (appConfig != null && appConfig.CValue.Equals("Y"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到快递单显示偏好 - 规格过滤
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string[] GetFilterPreferences(List<AppConfigInfo> appConfigList, string key, string shopType, string shopIndent)
        {
            AppConfigInfo appConfig = appConfigList.Find(turn => { return turn.ShopIdent.Equals(shopIndent) && turn.ShopType.Equals(shopType) && turn.CKey.Equals(key); });
            if (appConfig != null)
            {
                // Filter rules are separated by spaces. Split with None keeps the empty strings
                // that doubled spaces produce, and GetKDOrderRows skips them. With no entry an
                // empty array is returned rather than null, so callers can test Length.
                return appConfig.CValue.Split(new string[] { " " }, StringSplitOptions.None);
            }
            return new string[] { };
        }

        /// <summary>
        /// 得到快递单显示偏好 - 分隔标识符
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetFHPreferences(List<AppConfigInfo> appConfigList, string key, string shopType, string shopIndent)
        {
            AppConfigInfo appConfig = appConfigList.Find(turn => { return turn.ShopIdent.Equals(shopIndent) && turn.ShopType.Equals(shopType) && turn.CKey.Equals(key); });
            if (appConfig != null)
            {
                // Returns the raw stored value; a missing entry gives an empty string.
                return appConfig.CValue;
            }
            return "";
        }


        /// <summary>
        /// 拷贝实体
        /// </summary>
        /// <param name="tradeInfo"></param>
        /// <returns></returns>
        public static TradeInfo CopyTradeInfo(TradeInfo tradeInfo)
        {
            // Shallow copy by reflection: each public TradeInfo property that the source can write
            // is read from tradeInfo and set on the new object. Reference-type values end up
            // shared by both objects rather than cloned. Read-only properties keep whatever the
            // parameterless constructor gives them.
            TradeInfo NewTradeInfo = new TradeInfo();
            PropertyInfo[] pInfo = NewTradeInfo.GetType().GetProperties();
            for (int i = 0; i < pInfo.Length; i++)
            {
                PropertyInfo property = tradeInfo.GetType().GetProperty(pInfo[i].Name);
                if (property.CanWrite)
                {
                    pInfo[i].SetValue(NewTradeInfo, tradeInfo.GetType().GetProperty(pInfo[i].Name).GetValue(tradeInfo, null), null);
                }
            }
            return NewTradeInfo;
        }

        /// <summary>
        /// 得到快递单中的订单明细列表
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="genPrintNo"></param>
        /// <param name="type"></param>
        /// <param name="appConfigList"></param>
        /// <param name="isHD"></param>
        /// <returns></returns>
        public static List<TradeInfo> GetKDOrderRows(List<TradeInfo> rows, bool genPrintNo, int type, List<AppConfigInfo> appConfigList, bool isHD)
        {
            // Convenience overload that discards the per-trade grouping output.
            Dictionary<int, List<TradeInfo>> dictGroupResults = null;
            return GetKDOrderRows(rows, genPrintNo, type, appConfigList, isHD, out dictGroupResults);
        }

        /// <summary>
        /// 得到快递单中的订单明细列表
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="genPrintNo"></param>
        /// <param name="type"></param>
        /// <param name="appConfigList"></param>
        /// <param name="isHD"></param>
        /// <returns></returns>
        public static List<TradeInfo> GetKDOrderRows(List<TradeInfo> rows, bool genPrintNo, int type, List<AppConfigInfo> appConfigList, bool isHD, out Dictionary<int, List<TradeInfo>> dictGroupResults)
        {
            // When genPrintNo is set, trades get print numbers first, and those numbers become the
            // grouping key below. isHD is passed as GeneratePrintNo's force flag: when true every
            // trade gets a fresh number, otherwise only trades without a number get one.
            if (genPrintNo)
            {
                GeneratePrintNo(rows, isHD);
            }
            // Global setting (stored as __KDS.AutoNewline__). When it is "Y", each goods entry
            // after the first in OrderGoodsDesc starts on a new line.
            bool enterone = UIHelper.GetConfigByKey("KDS.AutoNewline") == "Y" ? true : false;

            List<TradeInfo> kdRows = new List<TradeInfo>();
            // dictGroup records which keys have been seen; merge holds the combined row built for
            // each key, and its values form the returned list.
            Dictionary<string, string> dictGroup = new Dictionary<string, string>();
            Dictionary<string, TradeInfo> merge = new Dictionary<string, TradeInfo>();

            //商品简称水拍拍 代拍编号 规格属性
            bool isGPBn = false;
            bool isGPName = false;
            bool isGPProps = false;
            bool isGPNums = false;
            bool isGPMemo = false;
            string[] isGPFilter = null;

            // Maps the TradeId of the first trade seen for a key to every source trade folded into
            // that row, the first one included.
            dictGroupResults = new Dictionary<int, List<TradeInfo>>();

            //订单记录
            List<OrderInfo> orderList = null;
            foreach (TradeInfo trade in rows)
            {
                // Grouping key. When genPrintNo is false and type is 0, the merge key from
                // TBOrderService is used, so trades that service would merge combine even without
                // print numbers. In every other case the print number is the key. Example: two
                // trades with print number P1 fold into one row, and a third with P2 gets a row of
                // its own.
                string key = null;
                //HD 传过来的记录状态为 准备发货  生成快递单状态变为已发货
                if (!genPrintNo)
                {
                    //分析合并订单，一定要使用合并的订单号
                    if (type == 0)
                    {
                        key = TBOrderService.MakeMergeOrderKey(trade);
                    }
                    else
                    {
                        key = trade.PrintNo;
                    }

                }
                else
                {
                    key = trade.PrintNo;
                }

                //快递单显示偏好
                isGPBn = UIHelper.GetKDPreferences(appConfigList, "KDS.GPBn", trade.ShopType, trade.ShopIdent);
                isGPName = UIHelper.GetKDPreferences(appConfigList, "KDS.GPName", trade.ShopType, trade.ShopIdent);
                isGPProps = UIHelper.GetKDPreferences(appConfigList, "KDS.GPProps", trade.ShopType, trade.ShopIdent);
                isGPNums = UIHelper.GetKDPreferences(appConfigList, "KDS.GPNums", trade.ShopType, trade.ShopIdent);
                isGPMemo = UIHelper.GetKDPreferences(appConfigList, "KDS.GPMemo", trade.ShopType, trade.ShopIdent);

                isGPFilter = UIHelper.GetFilterPreferences(appConfigList, "KDS.Filter", trade.ShopType, trade.ShopIdent);

                // First trade for this key. The row is a copy, so the edits below and any later
                // merges change only the copy, while trade stays as loaded in rows and
                // dictGroupResults.
                if (!dictGroup.ContainsKey(key))
                {
                    TradeInfo newTrade = CopyTradeInfo(trade);

                    dictGroup.Add(key, trade.TradeNo);
                    List<TradeInfo> gtrade = new List<TradeInfo>();
                    gtrade.Add(trade);
                    dictGroupResults.Add(trade.TradeId, gtrade);
                    // GoodsTitle becomes "title：amount件#"; with amount 2 that ends in "：2件#".
                    // Later trades on the same key append "；title：amount件#".
                    newTrade.GoodsTitle = newTrade.GoodsTitle + "：" + newTrade.GoodsAmount + "件#";
                    // For type 0, OrderGoodsDesc is rebuilt from the trade's order lines; for
                    // other types the copied value is kept.
                    if (type == 0)
                    {
                        newTrade.OrderGoodsDesc = "";
                        // Order lines are queried only when at least one goods field is switched
                        // on; otherwise OrderGoodsDesc stays empty.
                        if (isGPBn || isGPName || isGPProps || isGPNums || isGPMemo)
                        {
                            orderList = orderBll.GetModelList("TradeId = " + newTrade.TradeId);

                            if (orderList != null && orderList.Count > 0)
                            {
                                // Each order line becomes one 〖…〗 entry of dash-joined parts, in
                                // the order code, name, attributes, count, followed by three
                                // spaces. Example: code A1, name Cup, attribute Red and count 2
                                // give "〖A1-Cup-Red-2件〗   ". With counts off, the trailing dash is
                                // trimmed, giving "〖A1-Cup-Red〗   ".
                                foreach (OrderInfo order in orderList)
                                {
                                    if (enterone && newTrade.OrderGoodsDesc.Length > 0)
                                    {
                                        newTrade.OrderGoodsDesc += "\r\n";
                                    }
                                    newTrade.OrderGoodsDesc += "〖";
                                    if (isGPBn)
                                    {
                                        newTrade.OrderGoodsDesc += (string.IsNullOrEmpty(order.SellCode) ? "" : order.SellCode + "-");
                                    }
                                    if (isGPName)
                                    {
                                        newTrade.OrderGoodsDesc += order.ItemName + "-";
                                    }
                                    if (isGPProps)
                                    {
                                        string itemAttr = order.StockAttr;
                                        if (string.IsNullOrEmpty(order.StockAttr))
                                        {
                                            itemAttr = "";//商品无属性
                                        }
                                        else if (isGPFilter.Length > 0)
                                        {
                                            // Each non-empty filter rule is removed wherever it
                                            // occurs in the attribute text. For example, the rule
                                            // "Color:" turns "Color:Red" into "Red". If nothing
                                            // remains, the attribute part is left out of the
                                            // entry.
                                            foreach (string filterRule in isGPFilter)
                                            {
                                                if (!string.IsNullOrEmpty(filterRule))
                                                    itemAttr = itemAttr.Replace(filterRule, "");
                                            }
                                        }
                                        newTrade.OrderGoodsDesc += (string.IsNullOrEmpty(itemAttr) ? "" : itemAttr + "-");
                                    }
                                    if (isGPNums)
                                    {
                                        newTrade.OrderGoodsDesc += order.DealCount + "件";
                                    }
                                    // TrimEnd removes every trailing dash before the closing
                                    // bracket; an entry with no fields switched on becomes just
                                    // 〖〗.
                                    newTrade.OrderGoodsDesc = newTrade.OrderGoodsDesc.TrimEnd('-') + "〗";
                                    newTrade.OrderGoodsDesc += "   ";
                                }

                                // For the first trade on a key, the buyer remark is added once,
                                // after all of its entries.
                                if (isGPMemo)
                                {
                                    newTrade.OrderGoodsDesc += (newTrade.BuyerRemark ?? "");
                                }
                            }
                        }
                    }
                    // Registered under the key so that later trades with the same key are folded
                    // into this copy.
                    merge.Add(key, newTrade);
                }
                else
                {
                    //本订单中，不同序列形成的相同key的记录
                    dictGroupResults[merge[key].TradeId].Add(trade);

                    // Later trade on an existing key. Its title, amount, remarks and money fields
                    // are added into the combined row, so the totals on the slip cover every
                    // folded trade. Remarks are joined with "；" only when they are non-empty.
                    TradeInfo info = merge[key];
                    info.GoodsTitle += "；" + trade.GoodsTitle + "：" + trade.GoodsAmount + "件#";
                    info.GoodsAmount += trade.GoodsAmount;
                    info.SellerRemark += (string.IsNullOrEmpty(trade.SellerRemark) ? "" : "；" + trade.SellerRemark);
                    info.BuyerRemark += (string.IsNullOrEmpty(trade.BuyerRemark) ? "" : "；" + trade.BuyerRemark);
                    info.PayFeePoint += trade.PayFeePoint;
                    info.PostFee += trade.PostFee;
                    info.DiscountFee += trade.DiscountFee;
                    info.TotalCash += trade.TotalCash;

                    info.SellerRecvRefund += trade.SellerRecvRefund;
                    info.PayFeeTotal += trade.PayFeeTotal;
                    info.PayFeeTicket += trade.PayFeeTicket;
                    info.GoodsMoney += trade.GoodsMoney;
                    info.BuyerRecvRefund += trade.BuyerRecvRefund;

                    //合并订单，那么订单中的规格也要合并进来
                    if (type == 0)
                    {
                        // Trade numbers are chained with "#": T1 followed by T2 gives "T1#T2".
                        info.TradeNo = info.TradeNo + "#" + trade.TradeNo;
                        if (isGPBn || isGPName || isGPProps || isGPNums || isGPMemo)
                        {
                            orderList = orderBll.GetModelList("TradeId = " + trade.TradeId);
                            if (orderList != null && orderList.Count > 0)
                            {
                                // Entries for a later trade use the same layout as above, except
                                // that its non-empty buyer remark goes inside each of its entries,
                                // before the count, instead of once at the end.
                                foreach (OrderInfo order in orderList)
                                {
                                    if (enterone && info.OrderGoodsDesc.Length > 0)
                                    {
                                        info.OrderGoodsDesc += "\r\n";
                                    }
                                    info.OrderGoodsDesc += "〖";
                                    if (isGPBn)
                                    {
                                        info.OrderGoodsDesc += (string.IsNullOrEmpty(order.SellCode) ? "" : order.SellCode + "-");
                                    }
                                    if (isGPName)
                                    {
                                        info.OrderGoodsDesc += order.ItemName + "-";
                                    }
                                    if (isGPProps)
                                    {
                                        string itemAttr = order.StockAttr;

                                        if (string.IsNullOrEmpty(order.StockAttr))
                                        {
                                            itemAttr = "";//商品无属性
                                        }
                                        else if (isGPFilter.Length > 0)
                                        {
                                            foreach (string filterRule in isGPFilter)
                                            {
                                                if (!string.IsNullOrEmpty(filterRule))
                                                    itemAttr = itemAttr.Replace(filterRule, "");
                                            }
                                        }
                                        info.OrderGoodsDesc += (string.IsNullOrEmpty(itemAttr) ? "" : itemAttr + "-");
                                    }
                                    if (isGPMemo)
                                    {
                                        info.OrderGoodsDesc += (string.IsNullOrEmpty(trade.BuyerRemark) ? "" : trade.BuyerRemark + "-");
                                    }
                                    if (isGPNums)
                                    {
                                        info.OrderGoodsDesc += order.DealCount + "件";
                                    }
                                    info.OrderGoodsDesc = info.OrderGoodsDesc.TrimEnd('-') + "〗";
                                    info.OrderGoodsDesc += "   ";
                                }
                            }
                        }
                    }
                }

            }

            // One combined row per distinct key.
            foreach (string key in merge.Keys)
            {
                kdRows.Add(merge[key]);
            }
            return kdRows;
        }

        /// <summary>
        /// 为快递单提供数据
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static DeliveryDataSet GetUIDeliveryData(List<TradeInfo> rows, ShopInfo shopInfo)
        {
            // Builds one DeliveryBill row per trade and one DeliveryItems row per order line of
            // that trade, then derives DeliveryBuyers rows from the bill rows. Shipping and bill
            // settings are read once for shopInfo and apply to every row.
            DeliveryDataSet ds = new DeliveryDataSet();

            //订单计数
            int ItemSN = 1;
            List<string> ReceiverNoCache = new List<string>();
            string BuyerTel;
            ShippingSettingInfo shippingSet = shippingSettingBll.GetModel(shopInfo.ShopType, shopInfo.ShopIdent);
            // A missing setting falls back to a new default object, so the code below always has a
            // settings instance to read.
            if (shippingSet == null)
            {
                shippingSet = new ShippingSettingInfo();
            }
            DeliveryBillSettingInfo model = new Garroren.BLL.DeliveryBillSetting().GetModel(shopInfo.ShopType, shopInfo.ShopIdent);
            if (model == null)
            {
                model = new DeliveryBillSettingInfo();
            }
            // When the paper type is "4", a per-shop Customize_{type}_{ident}.xml under
            // Data\Report, if present, supplies the attribute and buyer-message switches, and the
            // phone rules below ignore the phone settings.
            string onlyType = model.PaperType;
            if (onlyType.Equals("4"))
            {
                string fpath = Path.Combine(Path.Combine(Application.StartupPath, "Data\\Report"), string.Format("Customize_{0}_{1}.xml",
                    shopInfo.ShopType,
                    shopInfo.ShopIdent));
                if (File.Exists(fpath))
                {
                    List<string> lres = GetAttAndBuyerMemoByCustomer(fpath);
                    if (lres.Count > 0)
                    {
                        // Only the exact text "true" turns each switch on; any other text turns it
                        // off.
                        shippingSet.MerchandiseAtt = lres[0].Equals("true") ? true : false;
                        shippingSet.BuyerMessage = lres[1].Equals("true") ? true : false;
                    }
                }
            }

            foreach (TradeInfo trade in rows)
            {
                ReceiverNoCache.Add(trade.TradeNo);

                #region 订单主信息

                DeliveryDataSet.DeliveryBillRow deliveryBillRow = ds.DeliveryBill.NewDeliveryBillRow();

                deliveryBillRow.DeliveryNO = string.IsNullOrEmpty(trade.PrintNo) ? "" : trade.PrintNo;

                deliveryBillRow.BuyerId = "买家会员名：" + (string.IsNullOrEmpty(trade.BuyerIdent) ? "" : trade.BuyerIdent);
                // The address text comes from TBOrderService.JoinAddress, behind a fixed label.
                deliveryBillRow.ShipAddr = "收货人地址：" + TBOrderService.JoinAddress(trade, "");
                deliveryBillRow.ShipName = "收货人姓名：" + (string.IsNullOrEmpty(trade.ReceiverName) ? "" : trade.ReceiverName);
                deliveryBillRow.OrderNo = string.IsNullOrEmpty(trade.TradeNo) ? "" : trade.TradeNo;
                deliveryBillRow.SellerMemo = string.IsNullOrEmpty(trade.SellerRemark) ? "" : trade.SellerRemark;
                // The buyer remark is printed only when the buyer-message switch is on.
                deliveryBillRow.BuyerMemo = !shippingSet.BuyerMessage ? "" : (string.IsNullOrEmpty(trade.BuyerRemark) ? "" : trade.BuyerRemark);

                deliveryBillRow.SellerId = "会员名：" + (string.IsNullOrEmpty(shopInfo.ShopIdent) ? "" : shopInfo.ShopIdent);
                deliveryBillRow.ShopName = string.IsNullOrEmpty(shopInfo.ShopName) ? "" : shopInfo.ShopName;

                deliveryBillRow.TotalFreightFee = (decimal)trade.PostFee;
                // Starts at zero and is raised by each order line's discount in the item loop
                // below.
                deliveryBillRow.TotalDiscount = 0;//优惠券，不再反映为优惠
                //买家应收金额=实际收到的金额  实际收到的金额一般为正，但是如果有退款就不一样了（买家应收金额
                //=实际上收到的金额－退款金额）  例如：买家买了两件100块钱的东西，付了200，但是有一件退款了，那么就只实际收到100块钱
                //买家应收金额=实际收到的金额也是不完整的，
                //还有另一种情况：如果交易关闭了的话退款的总金额为正，此时买家应收金额=实际收到的金额就成了错误的数据
                deliveryBillRow.TotalPrice = (decimal)(trade.SellerRecvRefund == 0 ? trade.PayFeeTotal : trade.SellerRecvRefund);

                deliveryBillRow.SellerPost = string.IsNullOrEmpty(shopInfo.SenderZip) ? "" : shopInfo.SenderZip;
                deliveryBillRow.BuyerPost = string.IsNullOrEmpty(trade.ReceiverZip) ? "" : trade.ReceiverZip;

                // Phone text outside paper type 4: BuyerPhone controls the mobile number and
                // BuyerTelephone the landline. With both numbers present and both switches on,
                // they print as "tel，mobile". With both present but BuyerPhone off, the landline
                // prints. A lone number prints only when its own switch is on. Example: tel T and
                // mobile M with only BuyerPhone on gives M. Paper type 4 prints whatever numbers
                // exist.
                BuyerTel = "";
                string tel = string.IsNullOrEmpty(trade.ReceiverPhone) ? "" : trade.ReceiverPhone;
                string mobile = string.IsNullOrEmpty(trade.ReceiverMobile) ? "" : trade.ReceiverMobile;
                if (tel.Length > 0 && mobile.Length > 0)
                {
                    if (!onlyType.Equals("4"))
                    {
                        if (shippingSet.BuyerPhone && shippingSet.BuyerTelephone)
                        {
                            BuyerTel = string.Format("{0}，{1}", tel, mobile);
                        }
                        else if (shippingSet.BuyerPhone)
                        {
                            BuyerTel = mobile;
                        }
                        else
                        {
                            BuyerTel = tel;
                        }
                    }
                    else
                    {
                        BuyerTel = string.Format("{0}，{1}", tel, mobile);
                    }
                }
                else if (mobile.Length > 0)
                {
                    if (!onlyType.Equals("4"))
                    {
                        if (shippingSet.BuyerPhone)
                        {
                            BuyerTel = mobile;
                        }
                    }
                    else
                    {
                        BuyerTel = mobile;
                    }
                }
                else if (tel.Length > 0)
                {
                    if (!onlyType.Equals("4"))
                    {
                        if (shippingSet.BuyerTelephone)
                        {
                            BuyerTel = tel;
                        }
                    }
                    else
                    {
                        BuyerTel = tel;
                    }
                }
                // The label is added only when a number was chosen; otherwise the field stays
                // blank.
                deliveryBillRow.BuyerTel = string.IsNullOrEmpty(BuyerTel) ? "" : "买家电话：" + BuyerTel;
                deliveryBillRow.Destination = string.IsNullOrEmpty(trade.ReceiverCity) ? "" : trade.ReceiverCity;
                deliveryBillRow.DlyCompany = "物流公司：" + (string.IsNullOrEmpty(trade.DlyCorp) ? "" : trade.DlyCorp);
                deliveryBillRow.DlyNum = "物流单号：" + (string.IsNullOrEmpty(trade.DlyBillNo) ? "" : trade.DlyBillNo);
                deliveryBillRow.CodFee = trade.CodFee;

                deliveryBillRow.InvoiceTitle = "发票抬头：" + trade.InvoiceTitle ?? "";
                #endregion

                #region 订单明细
                // Order lines are loaded per trade from the order business object.
                List<Garroren.Model.OrderInfo> orderList = orderBll.GetModelList("TradeId = " + trade.TradeId);

                int OrderIndex = 0;
                foreach (Garroren.Model.OrderInfo order in orderList)
                {
                    DeliveryDataSet.DeliveryItemsRow deliveryItemRow = null;
                    deliveryItemRow = ds.DeliveryItems.NewDeliveryItemsRow();

                    deliveryItemRow.ItemSN = ItemSN++;
                    deliveryItemRow.OrderNo = deliveryBillRow.OrderNo;
                    // A null seller code prints as empty.
                    deliveryItemRow.ProductBn = order.SellCode ?? "";
                    deliveryItemRow.ProductName = order.ItemName;
                    // A null StockAttr is treated as empty when MerchandiseAtt is on.
                    deliveryItemRow.ProductProps = !shippingSet.MerchandiseAtt ? "" : ((string.IsNullOrEmpty((order.StockAttr ?? "").Trim()) ? "" : ("〖" + (order.StockAttr ?? "").Trim() + "〗")));
                    deliveryItemRow.BuyNum = order.DealCount;
                    deliveryItemRow.ProductPrice = (decimal)order.DealPrice;
                    // The buyer remark goes only on the first item of each trade (OrderIndex 0),
                    // so it is printed once per slip. A null BuyerRemark is treated as empty.
                    deliveryItemRow.BuyerMemo = !shippingSet.BuyerMessage ? "" : ((OrderIndex == 0) ? (string.IsNullOrEmpty((trade.BuyerRemark ?? "").Trim()) ? "" : "\r\n□" + (trade.BuyerRemark ?? "").Trim()) : "");

                    //邮费
                    deliveryItemRow.FreightFee = trade.PostFee == 0 ? 0 : (decimal)(trade.PostFee);//整笔交易的，每条子订单都取整笔交易的邮费
                    // Discount = DiscountFee − AdjustPrice, and TotalPrice = DealPrice × DealCount
                    // − DiscountFee + AdjustPrice. Example: price 50, count 2, discount 10 and
                    // adjust 5 give a discount of 5 and a total of 95. Each line's discount is
                    // then added to the bill's TotalDiscount.
                    deliveryItemRow.Discount = (decimal)(-1 * order.AdjustPrice + order.DiscountFee);
                    deliveryItemRow.TotalPrice = (decimal)((order.DealPrice * order.DealCount) - order.DiscountFee + order.AdjustPrice);//每条订单子订单的价格             
                    ds.DeliveryItems.AddDeliveryItemsRow(deliveryItemRow);

                    //每条子订单都累加起来
                    deliveryBillRow.TotalDiscount += deliveryItemRow.Discount;

                    OrderIndex++;
                }

                #endregion

                // The bill row is added after its items, once TotalDiscount holds the sum over all
                // of its lines.
                ds.DeliveryBill.AddDeliveryBillRow(deliveryBillRow);
            }


            // DeliveryBuyers rows. Bills with no print number, or with "0", each get their own
            // row, with the name suffixed by "_00000000" plus a running index. Bills with a print
            // number get one row per distinct number, taken from the first bill that carries it,
            // so merged trades that share a number produce a single buyer row. Example: numbers
            // P1, P1, empty, P2 give three rows.
            Hashtable HashReceivers = new Hashtable();
            int Index = 0;
            foreach (DeliveryDataSet.DeliveryBillRow deliveryBillRow in ds.DeliveryBill)
            {
                if (string.IsNullOrEmpty(deliveryBillRow.DeliveryNO) || deliveryBillRow.DeliveryNO.Equals("0"))
                {
                    ds.DeliveryBuyers.AddDeliveryBuyersRow(deliveryBillRow.BuyerId + "_" + deliveryBillRow.OrderNo, deliveryBillRow.ShipAddr, deliveryBillRow.ShipName + "_00000000" + Index.ToString());
                    Index++;
                }
                else
                {
                    if (!HashReceivers.ContainsKey(deliveryBillRow.DeliveryNO))
                    {
                        HashReceivers.Add(deliveryBillRow.DeliveryNO, deliveryBillRow);
                        ds.DeliveryBuyers.AddDeliveryBuyersRow(deliveryBillRow.BuyerId + "_" + deliveryBillRow.OrderNo, deliveryBillRow.ShipAddr, deliveryBillRow.ShipName + "_" + deliveryBillRow.DeliveryNO);
                    }
                }
            }

            return ds;
        }


        private static List<string> GetAttAndBuyerMemoByCustomer(string xmlpath)
        {
            // Reads the inner text of two fixed positions: children 9 and 10 (zero-based) of the
            // document's second top-level node. Errors are swallowed, and whatever was collected
            // before the error is returned.
            List<string> ll = new List<string>();
            try
            {
                XmlDocument doc1 = new XmlDocument();
                // With no resolver, loading does not fetch external resources such as DTDs.
                doc1.XmlResolver = null;
                doc1.Load(xmlpath);
                ll.Add(doc1.ChildNodes[1].ChildNodes[9].InnerText);
                ll.Add(doc1.ChildNodes[1].ChildNodes[10].InnerText);
            }
            catch (Exception) { }
            return ll;
        }
        /// <summary>
        /// 向实体集合中，附加快递单ID
        /// </summary>
        /// <param name="tradelist">订单列表</param>
        /// <param name="isgenPrintNo">是否生成新单号</param>
        public static void GeneratePrintNo(List<TradeInfo> tradelist, bool isgenPrintNo)
        {
            //人工生成快递单的方式进行单号合并：A 同客户昵称  B 同收货人姓名 C 同收获人电话 D 同收货人手机 E 同收货人地址
            Dictionary<string, List<TradeInfo>> merge = new Dictionary<string, List<TradeInfo>>();
            // Trades that share a merge key from TBOrderService get the print number generated for
            // the first of them; lcache maps each key to that number. A trade skipped because it
            // already has a number (with isgenPrintNo false) is not recorded, so a later trade
            // with the same key and no number gets a fresh number.
            Dictionary<string, string> lcache = new Dictionary<string, string>();//单号缓存
            string printno = string.Empty; //打印单号
            foreach (TradeInfo trade in tradelist)
            {
                if (isgenPrintNo || string.IsNullOrEmpty(trade.PrintNo))
                {
                    string mergekey = TBOrderService.MakeMergeOrderKey(trade);
                    if (merge.ContainsKey(mergekey))
                    {
                        trade.PrintNo = lcache[mergekey];
                        merge[mergekey].Add(trade);
                    }
                    else
                    {
                        // FHPrintService.GenPrintNo is called once per new key, not once per
                        // trade.
                        printno = FHPrintService.GenPrintNo(true);
                        trade.PrintNo = printno;
                        lcache.Add(mergekey, printno);

                        List<TradeInfo> linfo = new List<TradeInfo>();
                        linfo.Add(trade);
                        merge.Add(mergekey, linfo);
                    }
                }
            }
        }

        /// <summary>
        /// 分析快递订单记录中店铺数，店铺类型数
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static Dictionary<string, List<TradeInfo>> AnalyzeFHTradeInfo(List<TradeInfo> rows)
        {

            // Groups trades by shop under the key "ShopType|||ShopIdent"; HasManyPaperType splits
            // keys on the same separator. Null or empty input returns null rather than an empty
            // dictionary.
            Dictionary<string, List<TradeInfo>> oResult = new Dictionary<string, List<TradeInfo>>();
            List<TradeInfo> lst = null;
            //P001|||username
            string key = string.Empty;
            if (rows != null && rows.Count > 0)
            {
                foreach (TradeInfo tInfo in rows)
                {
                    key = tInfo.ShopType + "|||" + tInfo.ShopIdent;
                    if (!oResult.ContainsKey(key))
                    {
                        lst = new List<TradeInfo>();
                        lst.Add(tInfo);
                        oResult.Add(key, lst);
                    }
                    else
                    {
                        oResult[key].Add(tInfo);
                    }
                }
                return oResult;
            }
            else
            {
                return null;
            }
        }



        public static bool HasManyPaperType(Dictionary<string, List<TradeInfo>> list, List<DeliveryBillSettingInfo> deliverylist)
        {
            // Collects the distinct page sizes of the shops in list, each taken from the first
            // DeliveryBillSettingInfo that matches the shop's type and ident; shops without a
            // setting are ignored. The result is true only when more than one size occurs, so one
            // shop, or several on the same size, gives false.
            List<string> l = new List<string>();
            string[] data = null;
            string size = string.Empty;
            DeliveryBillSettingInfo model = null;

            foreach (KeyValuePair<string, List<TradeInfo>> kvp in list)
            {
                data = kvp.Key.Split(new string[] { "|||" }, StringSplitOptions.None);
                model = deliverylist.Find(o => { return o.ShopType.Equals(data[0]) && o.ShopIdent.Equals(data[1]); });
                if (model != null)
                {
                    // Width and height are combined into one comparison value per shop.
                    size = model.PageWidth + model.PageHeight;
                    if (!l.Contains(size))
                    {
                        l.Add(size);
                    }
                }
            }
            return l.Count > 1;
        }


        /// <summary>
        /// 1.3 取得系统配置文件的某项值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConfigByKey(string key)
        {
            // Global keys are stored wrapped in double underscores, so "ComputerIdent" is stored
            // as "__ComputerIdent__", a different key from the same name used with GetConfig. A
            // missing key reads as an empty string.
            string tk = string.Format("__{0}__", key);
            AppConfigInfo model = appConfigBll.GetByKey(tk);
            if (model != null)
            {
                return model.CValue;
            }
            return "";
        }
        /// <summary>
        /// 1.3 保存系统配置文件的某项值
        /// </summary>
        /// <param name="key"></param>
        public static void SetConfigByKey(string key, string value)
        {
            string tk = string.Format("__{0}__", key);
            AppConfigInfo model = appConfigBll.GetByKey(tk);
            // Adds or updates: a missing key is added with empty ShopType and ShopIdent, and an
            // existing one has only its value changed.
            if (model == null)
            {
                model = new AppConfigInfo();
                model.CKey = tk;
                model.CValue = value;
                model.ShopType = "";
                model.ShopIdent = "";
                appConfigBll.Add(model);
            }
            else
            {
                model.CValue = value;
                appConfigBll.Update(model);
            }
        }

        /// <summary>
        /// 1.3 取得软件配置中的应用配置（与平台、店铺有关）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="shopInfo"></param>
        /// <returns></returns>
        public static string GetConfig(string key, ShopInfo shopInfo)
        {
            // Per-shop lookup by key, shop type and ident, without the underscore wrapping; a
            // missing entry gives an empty string.
            AppConfigInfo model = appConfigBll.GetByKey(key, shopInfo.ShopType, shopInfo.ShopIdent);
            if (model != null)
            {
                return model.CValue;
            }
            return "";
        }

        /// <summary>
        /// 1.3 保存软件配置中的应用配置（与平台、店铺有关）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="shopInfo"></param>
        public static void SetConfig(string key, string value, ShopInfo shopInfo)
        {
            appConfigBll.SetConfig(key, value, shopInfo.ShopType, shopInfo.ShopIdent);
        }

        /// <summary>
        /// 取得程序界面皮肤的名称，若有则返回，否则返回默认
        /// </summary>
        /// <returns></returns>
        public static string GetAppUISkinName()
        {
            // Read from the default section of the app ini file; an absent or empty value gives
            // "Blue".
            string v = IniAccess.GetString(SysConfig.FXConfigFile, "default", "AppUI_SkinName", "");
            if (v == "")
            {
                return "Blue";
            }
            else
            {
                return v;
            }
        }

        /// <summary>
        /// 保存程序界面皮肤的名称
        /// </summary>
        /// <param name="skin"></param>
        public static void SetAppUISkinName(string skin)
        {
            IniAccess.WriteString(SysConfig.FXConfigFile, "default", "AppUI_SkinName", skin);
        }

        /// <summary>
        /// 从订单列表中，提取出涉及到的店铺号（用于取得相应店铺的应用设置）
        /// </summary>
        /// <param name="tradelist"></param>
        /// <returns></returns>
        public static List<ShopInfo> GetShopFromList(List<TradeInfo> tradelist)
        {
            // Distinct shops, keyed by ShopIdent followed by ShopType. Each result is a new
            // ShopInfo with only those two fields set. Null or empty input gives an empty list.
            List<ShopInfo> lst = new List<ShopInfo>();
            Dictionary<string, ShopInfo> dict = new Dictionary<string, ShopInfo>();
            ShopInfo sinfo = null;
            string key = string.Empty;
            if (tradelist != null && tradelist.Count > 0)
            {
                foreach (TradeInfo tinfo in tradelist)
                {
                    key = tinfo.ShopIdent + tinfo.ShopType;
                    if (!dict.ContainsKey(key))
                    {
                        sinfo = new ShopInfo();
                        sinfo.ShopIdent = tinfo.ShopIdent;
                        sinfo.ShopType = tinfo.ShopType;
                        dict.Add(key, sinfo);
                    }
                }
            }
            if (dict.Count > 0)
            {
                foreach (KeyValuePair<string, ShopInfo> kv in dict)
                {
                    lst.Add(kv.Value);
                }
            }
            return lst;
        }

        /// <summary>
        /// 收集订单号 手机号 姓名
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static Dictionary<string, List<TradeInfo>> GetSMSCollection(List<TradeInfo> list)
        {

            // Trades with a non-null mobile number have it trimmed in place, so the caller's
            // objects change. Numbers that pass TextHelper.ValidateMobile are grouped by
            // TBOrderService.MakeMergeTradeKeyForSMS. Trades with no mobile or an invalid one are
            // left out, and null input gives an empty dictionary.
            Dictionary<string, List<TradeInfo>> dict = new Dictionary<string, List<TradeInfo>>();
            if (list != null && list.Count > 0)
            {
                string mergekey = string.Empty;
                foreach (TradeInfo trade in list)
                {
                    if (trade.ReceiverMobile != null)
                    {
                        //去空格
                        trade.ReceiverMobile = trade.ReceiverMobile.Trim();
                        //验证手机号码合法性
                        if (TextHelper.ValidateMobile(trade.ReceiverMobile))
                        {
                            mergekey = TBOrderService.MakeMergeTradeKeyForSMS(trade);
                            if (dict.ContainsKey(mergekey))
                            {
                                dict[mergekey].Add(trade);
                            }
                            else
                            {
                                List<TradeInfo> l = new List<TradeInfo>();
                                l.Add(trade);
                                dict.Add(mergekey, l);
                            }
                        }
                    }
                }
            }
            return dict;
        }
    }
}
