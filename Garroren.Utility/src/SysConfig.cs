/*
 * Resolves the program's folders and configuration files, all under the application base
 * directory. Each property is recomputed on every access from RootPath, so nothing is cached.
 * Paths nest: TemplateFilePath is inside DataRootPath, which is inside RootPath, and the
 * configuration files sit directly in RootPath.
 */
using System;
using System.IO;

namespace Garroren.Utility
{
    /// <summary>
    /// 系统路径和配置文件位置
    /// </summary>
    public static class SysConfig
    {
        /// <summary>
        /// 获取系统的根路径（程序所在目录）
        /// </summary>
        public static string RootPath
        {
            // BaseDirectory usually ends with a separator. Trimming both separator kinds removes
            // it, e.g. "/opt/app/" becomes "/opt/app", and Path.Combine then joins the child names
            // onto a path with no trailing slash.
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
        }
        /// <summary>
        /// 获取数据目录
        /// </summary>
        public static string DataRootPath { get { return Path.Combine(RootPath, "Data"); } }
        /// <summary>
        /// 获取Web目录
        /// </summary>
        public static string WebRootPath { get { return Path.Combine(RootPath, "Web"); } }
        /// <summary>
        /// 获取模板文件存放目录
        /// </summary>
        public static string TemplateFilePath { get { return Path.Combine(DataRootPath, "template"); } }
        /// <summary>
        /// 获取临时文件目录
        /// </summary>
        public static string TmpFolderPath { get { return Path.Combine(RootPath, "tmp"); } }
        /// <summary>
        /// 获取文档目录名
        /// </summary>
        public static string DocPath { get { return Path.Combine(RootPath, "Doc"); } }
        /// <summary>
        /// 获取经销商信息配置文件名称
        /// </summary>
        public static string FXConfigFile { get { return Path.Combine(RootPath, "fx.dat"); } }
        /// <summary>
        /// 获取KQ店铺配置文件名称
        /// </summary>
        public static string KQConfigFile { get { return Path.Combine(RootPath, "kq.dat"); } }
        /// <summary>
        /// 获取系统升级配置文件名称
        /// </summary>
        public static string UpdaterSettingFile { get { return Path.Combine(RootPath, "settings.ini"); } }
        /// <summary>
        /// 获取服务地址配置文件名称
        /// </summary>
        public static string ServiceConfigFile { get { return Path.Combine(RootPath, "service.ini"); } }
    }
}
