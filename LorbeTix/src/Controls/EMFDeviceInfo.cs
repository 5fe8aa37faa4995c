namespace LorbeTix.Controls
{
    /// <summary>
    /// 报表按 "Image" 格式输出时的设备信息：每页输出为一个 EMF 图元文件，
    /// 纸张和边距由打印时的 PageSettings 决定，故设备信息中不写页面大小。
    /// </summary>
    public class EMFDeviceInfo
    {
        private string _outputFormat = "EMF";

        /// <summary>
        /// 输出格式
        /// </summary>
        public string OutputFormat
        {
            get { return _outputFormat; }
        }

        /// <summary>
        /// LocalReport.Render 使用的 DeviceInfo XML
        /// </summary>
        public string DeviceInfoString
        {
            get { return string.Format("<DeviceInfo><OutputFormat>{0}</OutputFormat></DeviceInfo>", _outputFormat); }
        }
    }
}
