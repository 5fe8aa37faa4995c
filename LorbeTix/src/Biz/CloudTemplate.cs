/*
 * Talks to a remote template service over HTTP to upload a zipped print template as multipart form
 * data, download a template to a temporary file, list a user's templates, check and start payment,
 * and delete a template. Every request carries the same Basic Authorization header built from
 * _UserPwd, and every URL starts with _SerURL. The GET calls all go to api/Template and differ
 * only in their query parameters. UploadTemplate is the entry point from the UI: it zips one
 * template into the temp folder, checks its size, then passes the archive path to HttpPostData.
 * Failures become an ApiResult built with true and the exception message, or a default value for
 * the methods that return bool or a list.
 */
using LorbeTix.Data;
using HtmlAgilityPack;
using log4net;
using Newtonsoft.Json;
using Garroren.Model;
using Garroren.BLL;
using Garroren.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using SoldaRia;

namespace LorbeTix.Biz
{
    class CloudTemplate
    {
        /// <summary>
        /// The logger is named after the declaring type, so entries from this class can be filtered
        /// together.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Endpoint paths are appended directly after this base address, so it has to end with "/".
        /// </summary>
        internal static string _SerURL = "http://cloud-templates.example/";
        /// <summary>
        /// The "user:password" pair is Base64-encoded into a Basic Authorization header on each
        /// request; _Pwd is a const, so it can be used here even though it is declared further
        /// down.
        /// </summary>
        internal static string _UserPwd = string.Format("{0}:{1}", "YOUR_API_USER", _Pwd);
        /// <summary>
        /// Sent as the User-Agent by the GET calls; PayTemplate sends HttpSimulation.UserAgent
        /// instead.
        /// </summary>
        internal static string _UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; WOW64; Trident/6.0)";
        const string _Pwd = "YOUR_API_PASSWORD";

        /// <summary>
        /// POST模板
        /// </summary>
        /// <param name="timeOut"></param>
        /// <param name="fileKeyName"></param>
        /// <param name="filePath"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static ApiResult HttpPostData(int timeOut, string fileKeyName, string filePath,
            System.Collections.Specialized.NameValueCollection parms = null)
        {
            // Sends the upload to the api/PostTemplate endpoint; timeOut is in seconds and is
            // passed through unchanged.
            string url = string.Format("{0}api/PostTemplate", _SerURL);
            return HttpPostData(url, timeOut, fileKeyName, filePath, parms);
        }

        /// <summary>
        /// POST模板，单个或批量
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeOut"></param>
        /// <param name="fileKeyName"></param>
        /// <param name="filePath"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static ApiResult HttpPostData(string url, int timeOut, string fileKeyName, string filePath,
            System.Collections.Specialized.NameValueCollection parms = null)
        {
            // An exception from opening the file, sending the body or parsing the reply is logged
            // and turned into a failure result rather than rethrown.
            try
            {
                // The whole multipart body is built in this memory stream first, so its exact
                // length is known before anything is sent.
                using (System.IO.MemoryStream mem = new System.IO.MemoryStream())
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    //边界符  
                    string boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
                    //边界符  
                    byte[] beginBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");

                    // The file is opened read-only; a missing or locked file throws here and ends
                    // in the catch below.
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        byte[] endBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                        request.Method = "POST";
                        // Seconds are converted to milliseconds, so UploadTemplate's 120 becomes
                        // 120000.
                        request.Timeout = timeOut * 1000;
                        request.ContentType = "multipart/form-data; boundary=" + boundary;

                        request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));

                        //准备文件流
                        string formdataTemplate = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                            fileKeyName, filePath);
                        // The file part header names the field fileKeyName and puts the full
                        // filePath as given, not just the file name, into filename.
                        byte[] formitembytes = Encoding.UTF8.GetBytes(formdataTemplate);
                        // Body order is the opening boundary, the file part header, the raw file
                        // bytes, one part per parameter and finally the closing boundary.
                        mem.Write(beginBoundary, 0, beginBoundary.Length);
                        mem.Write(formitembytes, 0, formitembytes.Length);

                        byte[] buffer = new byte[4096];
                        int bytesRead = 0;
                        // The file is copied in 4 KB chunks until Read returns 0 at end of file.
                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            mem.Write(buffer, 0, bytesRead);
                        }

                        //表单数据
                        //写入字符串的Key 
                        string stringKeyHeader = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
                        // With no parameters, the body holds only the file part.
                        if (parms != null)
                        {
                            foreach (string key in parms.Keys)
                            {
                                // Each parameter part begins with CRLF and the boundary, which
                                // also ends the preceding file bytes; key UserIdent with value X
                                // yields "\r\n--boundary\r\nContent-Disposition: form-data;
                                // name=\"UserIdent\"\r\n\r\nX\r\n".
                                string formitem = string.Format(stringKeyHeader, key, parms[key]);
                                byte[] formitembytes2 = Encoding.UTF8.GetBytes(formitem);
                                mem.Write(formitembytes2, 0, formitembytes2.Length);
                            }
                        }
                        //结尾
                        mem.Write(endBoundary, 0, endBoundary.Length);
                        // HttpWebRequest needs ContentLength set before GetRequestStream is
                        // called, which is why the body was buffered in full first.
                        request.ContentLength = mem.Length;
                        //开始发送数据  
                        Stream stream = request.GetRequestStream();

                        // The stream is rewound because writing left its position at the end, and
                        // reading from there would copy nothing.
                        mem.Position = 0;
                        byte[] tempBuffer = new byte[mem.Length];
                        mem.Read(tempBuffer, 0, tempBuffer.Length);
                        mem.Close();
                        stream.Write(tempBuffer, 0, tempBuffer.Length);
                        stream.Close();

                        // A non-success HTTP status makes GetResponse throw a WebException, which
                        // ends in the catch.
                        using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                        {
                            using (StreamReader fs = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                            {
                                string resBody = fs.ReadToEnd();
                                fileStream.Close();
                                response.Close();
                                // The reply body is expected to be an ApiResult in JSON.
                                return JsonConvert.DeserializeObject<ApiResult>(resBody);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
                // A result built with true marks failure, and the exception message becomes its
                // text.
                return new ApiResult(true, ex.Message);
            }
        }

        /// <summary>
        /// 按模板ID获取模板文件，返回的Msg为下载的文件路径
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public static ApiResult DownloadTemplate(long userId, long templateId)
        {
            ApiResult res = null;
            // Sending userId and templateId together selects the download form of api/Template.
            string url = string.Format("{0}api/Template?userId={1}&templateId={2}", _SerURL, userId, templateId);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "Get";
            request.UserAgent = _UserAgent;
            // A two-minute timeout applies to this request.
            request.Timeout = 120000;//两分钟
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    //文件格式
                    if (response.Headers.Get("Content-Type").ToLower().Contains("application/octet-stream"))
                    {
                        // An octet-stream Content-Type means the body is the file itself, while
                        // any other type is parsed as ApiResult JSON; GetTempFileName creates an
                        // empty uniquely named file, which OpenOrCreate then opens for writing
                        // from the start.
                        string filePath = System.IO.Path.GetTempFileName();
                        using (System.IO.FileStream fs2 = new FileStream(filePath, FileMode.OpenOrCreate))
                        {
                            using (System.IO.Stream stream2 = response.GetResponseStream())
                            {
                                byte[] bytes = new byte[1024];
                                int len = 0;
                                // The response is copied in 1 KB chunks until Read returns 0.
                                while ((len = stream2.Read(bytes, 0, 1024)) > 0)
                                {
                                    fs2.Write(bytes, 0, len);
                                }
                            }
                            fs2.Close();
                        }
                        // On success the result is built with false and the temp file path;
                        // nothing in this method deletes that file afterwards.
                        res = new ApiResult(false, filePath);
                    }
                    else
                    {
                        using (StreamReader fs = new StreamReader(response.GetResponseStream()))
                        {
                            string resBody = fs.ReadToEnd();
                            res = JsonConvert.DeserializeObject<ApiResult>(resBody);
                        }
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised when the response has no Content-Type
                // header, becomes a failure result carrying its message.
                res = new ApiResult(true, ex.Message);
            }
            return res;
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <returns></returns>
        public static List<TemplateInfo> GetTemplates(string userIdent)
        {
            // The empty list is what the caller gets when the request or the parse throws, so a
            // failure looks the same as having no templates.
            List<TemplateInfo> res = new List<TemplateInfo>();
            // userIdent is URL-encoded because it is free text, unlike the numeric ids in the
            // other queries.
            string url = string.Format("{0}api/Template?userIdent={1}", _SerURL, HttpSimulation.UrlEncode(userIdent));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "Get";
            request.UserAgent = _UserAgent;
            request.Timeout = 120000;//两分钟
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
            try
            {


                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader fs = new StreamReader(response.GetResponseStream()))
                    {
                        string resBody = fs.ReadToEnd();
                        // The body is expected to be a JSON array of TemplateInfo.
                        res = JsonConvert.DeserializeObject<List<TemplateInfo>>(resBody);
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("GetTemplates:" + ex.ToString());
            }
            return res;
        }

        /// <summary>
        /// 获取指定模板的付费状态
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public static bool GetIsPaid(long templateId)
        {
            bool isPaid = false;
            // Sending templateId on its own selects the paid-status query of api/Template.
            string url = string.Format("{0}api/Template?templateId={1}", _SerURL, templateId);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json;charset=utf-8";
            request.Method = "Get";
            request.UserAgent = _UserAgent;
            request.Timeout = 60000;//1分钟
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader fs = new StreamReader(response.GetResponseStream()))
                    {
                        string resBody = fs.ReadToEnd();
                        // The body is plain text, and only "true" in any letter case counts as
                        // paid: "True" gives true, while "1" or "false" gives false.
                        if (string.IsNullOrEmpty(resBody))
                            isPaid = false;
                        else
                            isPaid = resBody.Equals("true", StringComparison.OrdinalIgnoreCase);
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and false is returned, so a failed call reads the same as an
                // unpaid template.
                Logger.Error("GetIsPaid:" + ex.ToString());
            }
            return isPaid;
        }

        /// <summary>
        /// 删除模板，如果是公共模板，则执行解绑，如果是个人模板执行真正的删除
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public static ApiResult DeleteTemplate(long userId, long templateId)
        {
            ApiResult res = null;
            // Deletion is a GET request, told apart from the other queries by the deleteTemplateId
            // parameter.
            string url = string.Format("{0}api/Template?userId={1}&deleteTemplateId={2}", _SerURL, userId, templateId);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json;charset=utf-8";
            request.Method = "GET";
            request.UserAgent = _UserAgent;
            request.Timeout = 60000;//1分钟
            request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
            try
            {
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader fs = new StreamReader(response.GetResponseStream()))
                    {
                        string resBody = fs.ReadToEnd();
                        res = JsonConvert.DeserializeObject<ApiResult>(resBody);
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Delete:" + ex.ToString());
                // A failure is logged and returned as a failure result built with the exception
                // message.
                return new ApiResult(true, ex.Message);
            }
            return res;
        }

        /// <summary>
        /// 发起模板付费操作
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public static ApiResult PayTemplate(long templateId)
        {
            ApiResult res;
            cs<long> pobj = new cs<long>(templateId);
            // The request body is the JSON serialization of pobj, which is built from templateId.
            string postData = JsonConvert.SerializeObject(pobj);
            string url = string.Format("{0}api/Template", _SerURL);
            // Request creation sits inside the try, so an invalid URL also ends as a failure
            // result.
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ContentType = "application/json;charset=utf-8";
                request.Method = "POST";
                request.UserAgent = HttpSimulation.UserAgent;
                request.Timeout = 60000;//1分钟
                request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_UserPwd)));
                byte[] buf = System.Text.UTF8Encoding.UTF8.GetBytes(postData);
                // ContentLength is the UTF-8 byte count, not the string length, and it is set
                // before the request stream is opened.
                request.ContentLength = buf.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(buf, 0, buf.Length);
                    reqStream.Close();
                }
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader fs = new StreamReader(response.GetResponseStream()))
                    {
                        string resBody = fs.ReadToEnd();
                        res = JsonConvert.DeserializeObject<ApiResult>(resBody);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("PayTemplate:" + ex.ToString());
                // The failure is logged and returned with the exception message.
                res = new ApiResult(true, ex.Message);
            }
            return res;
        }



        /// <summary>
        /// 上传个人模板
        /// </summary>
        /// <param name="templatePath"></param>
        /// <returns></returns>
        internal static ApiResult UploadTemplate(string templatePath)
        {
            // A passport is required because its PassportId is sent as the UserIdent form field.
            if (GeneralHandler.SMSPassportInfo == null)
                return new ApiResult(true, "您尚未注册短信账号，不可使用该功能，请开通短信服务后重试！");
            List<KDPrintTemplate> models = new List<KDPrintTemplate>();
            // A single template is loaded and packed with FrmMain.ZipFiles into the temp folder as
            // "<template name>.<FrmMain.EXT_BAK>".
            KDPrintTemplate model = KDPrintTemplate.LoadFromFile(templatePath);
            models.Add(model);
            string fileName = string.Format("{0}.{1}", Path.GetFileNameWithoutExtension(templatePath), FrmMain.EXT_BAK);
            string bakFilePath = Path.Combine(System.IO.Path.GetTempPath(), fileName);
            FrmMain.ZipFiles(models, bakFilePath);
            System.IO.FileInfo file = new System.IO.FileInfo(bakFilePath);
            // The limit compares megabytes: 3,145,728 bytes equals exactly 3.0 and passes, while
            // 3,145,729 bytes is rejected.
            if (file.Length / 1024.0d / 1024.0d > 3.0d)
                return new ApiResult(true, "模板文件大小不能大于3M，请修改您的背景图片品质，缩小模板文件大小。");
            System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
            nvc.Add("UserIdent", GeneralHandler.SMSPassportInfo.PassportId);
            ApiResult res = null;
            string text = string.Format("正在上传快递单模板 “{0}”...", Path.GetFileNameWithoutExtension(templatePath));
            // The wait dialog stays up for the duration of the upload and closes when the using
            // block ends.
            using (new DevExpress.Utils.WaitDialogForm(text, "请稍候"))
            {
                // Uses a 120-second timeout; fileName becomes the form field name and bakFilePath
                // goes into the filename header.
                res = CloudTemplate.HttpPostData(120, fileName, bakFilePath, nvc);
            }
            try
            {
                // The temporary archive is removed after the upload, and deletion errors are
                // swallowed so they cannot replace the upload result.
                if (System.IO.File.Exists(bakFilePath))
                    System.IO.File.Delete(bakFilePath);
            }
            catch { }
            return res;
        }
    }
}
