/*
 * Downloads product pictures through the current shop's HTTP client, stores them under a per-user
 * GoodsPic folder and records each url's folder and file name through the GoodsPic data-access
 * object. Lookups by url use an in-memory list loaded from that object on first use or reloaded on
 * a pool thread; a found record maps to the file SelfGoodsPicFolder\Folder\FileName. New pictures
 * go into the folder named in the user's setting.ini, and a fresh timestamp folder is started once
 * the current one holds 200 records. Inside each folder a config.ini counter numbers the files.
 * DownLoadPic writes records without touching the cached list, so GetGoodsPicInfo sees them only
 * after the first load or a ReloadGoodsPicList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorbeTix.Data;
using Garroren.Utility;
using LorbeTix.DAL;
using System.Threading;
using System.IO;
using System.Drawing;

namespace LorbeTix.Biz
{
    class GoodsPicService
    {
        /// <summary>
        /// Both paths are computed once, when the class is first used, from the user logged in at
        /// that moment.
        /// </summary>
        private static string _selfSettingFile = System.IO.Path.Combine(UserService.GetUserDataDir(UserService.LoginUser), "setting.ini");
        /// <summary>
        /// 保存设置的路径
        /// </summary>
        public static string SelfSettingFile { get { return _selfSettingFile; } }

        private static string _selfGoodsPicFolder = System.IO.Path.Combine(UserService.GetUserDataDir(UserService.LoginUser), "GoodsPic");
        /// <summary>
        /// Creates the folder whenever it is missing, so callers can combine paths under it without
        /// checking.
        /// </summary>
        public static string SelfGoodsPicFolder
        {
            get {
                if (!Directory.Exists(_selfGoodsPicFolder))
                    Directory.CreateDirectory(_selfGoodsPicFolder);
                return _selfGoodsPicFolder;
            }
        }

        /// <summary>
        /// Name of the folder that new downloads go into, kept in section Download_Order of
        /// setting.ini.
        /// </summary>
        public static string CurrentFolder
        {
            get
            {
                String folder = IniAccess.GetString(SelfSettingFile, "Download_Order", "GoodsPicCurrentFolder", "");
                // When nothing is stored yet, a 14-digit year-to-second timestamp becomes the name
                // and is written back, so later reads return the same folder.
                if (folder.Length == 0)
                {
                    folder = DateTime.Now.ToString("yyyyMMddHHmmss");
                    IniAccess.WriteString(SelfSettingFile, "Download_Order", "GoodsPicCurrentFolder", folder);
                }
                return folder;
            }
            // Only persists the name; the directory is created by DownLoadPic when it is first
            // used.
            set
            {
                IniAccess.WriteString(SelfSettingFile, "Download_Order", "GoodsPicCurrentFolder", value);
            }
        }
        private static LorbeTix.DAL.GoodsPic _dal = new LorbeTix.DAL.GoodsPic();
        private static List<GoodsPicInfo> _goodsPicList = null;
        public static List<GoodsPicInfo> GoodsPicList {
            get {
                if (_goodsPicList == null) {
                    _goodsPicList = _dal.GetAll();
                }
                return _goodsPicList;
            }
        }
        /// <summary>
        /// 后台线程 重新加载数据
        /// </summary>
        public static void ReloadGoodsPicList() {
            // Returns before loading finishes; readers keep the old list until the new one is
            // assigned.
            ThreadPool.QueueUserWorkItem((o)=>{
                _goodsPicList = _dal.GetAll();             
            });
        }

        /// <summary>
        /// 根据url获取GoodsPicInfo
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static GoodsPicInfo GetGoodsPicInfo(string url) {
            GoodsPicInfo picInfo = null;
            if (GoodsPicList.Count > 0)
            {
                // Match is ordinal and case-insensitive; the first match wins and null means the
                // url has no record.
                picInfo = GoodsPicList.Find(o => o.GoodsPicUrl.Equals(url, StringComparison.OrdinalIgnoreCase));
                
            }
            return picInfo;
        }

        /// <summary>
        /// Fetches the picture from the web, not from disk; any failure, including a non-image
        /// response, yields null.
        /// </summary>
        public static Image GetPicByUrl(string url)
        {
            try
            {
                using(Stream stream = UserService.CurrentShop.http.GetStream(url)){
                    using (var img = Image.FromStream(stream, true, true))
                    {
                        // The copy no longer depends on the stream and decoded image, which are
                        // disposed on return.
                        return new Bitmap(img);
                    }
                }
                
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Null when the url is not in the cached list or its file cannot be loaded.
        /// </summary>
        public static Image GetLocPicByUrl(string url)
        {
            return GetLocPicByPicInfo(GetGoodsPicInfo(url));
        }

        /// <summary>
        /// Null when the file does not exist or cannot be read as an image.
        /// </summary>
        public static Image GetLocPicByPath(string localPath)
        {
            try
            {
                if (File.Exists(localPath))
                {
                    return Image.FromFile (localPath, true);
                }                
                else { return null; }
            }
            catch
            {
                return null;
            }
        }

        public static Image GetLocPicByPicInfo(GoodsPicInfo picInfo)
        {
            if (picInfo == null) { return null; }
            try
            {
                // A null or invalid Folder or FileName makes Combine throw, which is turned into
                // null.
                string p = System.IO.Path.Combine(SelfGoodsPicFolder, picInfo.Folder);
                p = System.IO.Path.Combine(p, picInfo.FileName);
                return GetLocPicByPath(p);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// True only after the picture is saved; false for a null or empty url and for any
        /// exception.
        /// </summary>
        public static bool DownLoadPic(string url) {
            if (string.IsNullOrEmpty(url)) {return false;}
            try
            {
                using (Stream stream = UserService.CurrentShop.http.GetStream(url))
                {
                    // Decoding comes first, so a failed download or undecodable data returns false
                    // before any record or counter changes.
                    var img = Image.FromStream(stream, true, true);

                    String folder = "";
                    String filepath = "";
                    // Query and fragment are cut off before taking the extension, e.g.
                    // "pics/a.jpg?w=100" gives ".jpg"; a url without one gives "".
                    string ext = System.IO.Path.GetExtension(url.Split('?', '#')[0]);
                    // Queries the stored records directly rather than the cached list, so a url
                    // downloaded earlier in this run is still found.
                    GoodsPicInfo info = _dal.GetByGoodsPicUrl(url);
                    if (info == null)
                    {
                        info = new GoodsPicInfo();
                        info.GoodsPicUrl = url;

                        folder = CurrentFolder;
                        // At 200 or more records the folder is full and a new timestamp name
                        // replaces it in setting.ini.
                        if (_dal.GetByFolder(folder).Count >= 200) //每个文件夹保存200张图片
                        {
                            folder = DateTime.Now.ToString("yyyyMMddHHmmss");
                            CurrentFolder = folder;
                        }
                        info.Folder = folder;
                        folder = System.IO.Path.Combine(SelfGoodsPicFolder, folder);
                        if (!Directory.Exists(folder))
                        { Directory.CreateDirectory(folder); }

                        // The counter starts at 0 in each new folder, so its first file is "1"
                        // plus the extension, the next "2" and so on.
                        int genId = IniAccess.GetInt(System.IO.Path.Combine(folder,"config.ini"), "default", "current", 0);
                        genId++;
                        info.FileName = genId + ext;
                        IniAccess.WriteInt(System.IO.Path.Combine(folder, "config.ini"), "default", "current", genId);

                        filepath = System.IO.Path.Combine(folder, info.FileName);

                        _dal.Insert(info);

                    }
                    else {
                        // An existing record keeps its folder and base name, so the picture
                        // overwrites the same file number.
                        folder = System.IO.Path.Combine(SelfGoodsPicFolder, info.Folder);
                        if (!Directory.Exists(folder))
                        { Directory.CreateDirectory(folder); }
                        // Only the extension follows the url, e.g. "7.jpg" downloaded from a
                        // ".png" url becomes "7.png".
                        if (System.IO.Path.GetExtension(info.FileName) != ext) {
                            info.FileName = System.IO.Path.GetFileNameWithoutExtension(info.FileName) + ext;
                        }
                        filepath = System.IO.Path.Combine(folder, info.FileName);

                        _dal.Update(info);
                    }

                    // Saves in the decoded image's own format; the extension in the name does not
                    // choose it.
                    img.Save(filepath);

                    return true;
                }                
            }
            catch
            {
                return false;
            }
        }
    }
}
