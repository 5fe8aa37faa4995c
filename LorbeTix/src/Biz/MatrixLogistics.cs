/*
 * Fetches reference data from a remote matrix API and writes each response to an XML file on drive
 * D:. Each public method follows the same path: it requires the shared GeneralHandler.TdAuthInfo
 * object, overwrites its LicId and Token, and checks that matrixUrl is reachable. It then builds a
 * signed, form-encoded parameter set, POSTs it and saves the body as XML. Three methods request
 * JSON and convert it with Json.NET under an "xml" root, while GetLogisticsArea requests XML and
 * loads it directly. Each returns false when the auth object is null, the link check fails or
 * anything inside the request try block throws, and true otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using Garroren.Utility;
using Garroren.Model;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using Newtonsoft.Json;
using LorbeTix.Helper;
using Newtonsoft.Json.Linq;
using HttpSimulation = Garroren.Utility.HttpSimulation;

namespace LorbeTix.Biz
{
    /// <summary>
    /// Static helpers only; the shared state is matrixUrl plus the GeneralHandler.TdAuthInfo object
    /// the methods write to.
    /// </summary>
    class MatrixLogistics
    {
        /// <summary>
        /// Used both for the reachability check and as the POST target, so changing it redirects
        /// all four calls at once.
        /// </summary>
        public static string matrixUrl = "http://sds.ex-sandbox.com/matrix_api/php/";

        /// <summary>
        /// Requests the method area.areaall_get and saves the converted result to a file; returns
        /// true only after the file has been saved.
        /// </summary>
        public static bool GetAllArea()
        {
            // Null auth info stops the method before any network work. The next two lines write
            // into this shared object, so other code that reads LicId or Token afterward sees
            // these values.
            if (GeneralHandler.TdAuthInfo == null) return false;
            GeneralHandler.TdAuthInfo.LicId = "YOUR_CERTI_ID";
            GeneralHandler.TdAuthInfo.Token = "YOUR_MATRIX_TOKEN";
            // If the reachability check fails, false is returned without sending the request.
            if (!HttpSimulation.IsLinkInernet(matrixUrl)) return false;
            // The date parameter is the seconds count returned by ConvertHelper, sent as its
            // decimal string.
            string time = (ConvertHelper.DateTimeToSeconds(DateTime.Now) ).ToString();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("method", "area.areaall_get");
            dic.Add("certi_id", GeneralHandler.TdAuthInfo.LicId);
            dic.Add("date", time);
            dic.Add("format", "json");
            // The sign is computed from the entries added so far and the token, then added last,
            // so a parameter added after this line would be sent but not covered by that sign.
            // This runs outside the try, so an exception here reaches the caller instead of
            // becoming false.
            dic.Add("sign", GarrorenHelper.MakeMatrixAc(dic, GeneralHandler.TdAuthInfo.Token, "sign"));
            string urlEncodeString = "";
            // Joins the pairs as key=value separated by &, in the dictionary's enumeration order,
            // URL-encoding only the values, e.g.
            // method=area.areaall_get&certi_id=…&date=…&format=json&sign=….
            foreach (string key in dic.Keys)
            {
                if (urlEncodeString.Length > 0)
                {
                    urlEncodeString += "&";
                }
                urlEncodeString += key + "=" + HttpSimulation.UrlEncode(dic[key]);
            }
            // From here on, any failure in the network call, the parsing or the file write becomes
            // a false return, and no detail about it is kept.
            try
            {
                HttpWebRequest httpWebRequest;
                byte[] bytes;
                Stream requestStream;
                HttpWebResponse httpWebResponse;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(matrixUrl);
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Method = "POST";
                httpWebRequest.UserAgent = HttpSimulation.UserAgent;
                bytes = Encoding.UTF8.GetBytes(urlEncodeString);
                // ContentLength is the UTF-8 byte count rather than the string length, which
                // differs once any value holds non-ASCII text.
                httpWebRequest.ContentLength = bytes.Length;
                // The body must be written and its stream closed before GetResponse is called.
                requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader responseStreamReader = new StreamReader(responseStream))
                    {
                        // now is taken just before the body is read, so the seconds put into the
                        // file name measure only how long ReadToEnd took; e.g. 0.25 is formatted
                        // into the {0} slot.
                        var now = DateTime.Now;
                        var json = responseStreamReader.ReadToEnd();
                        string path = string.Format(@"D:\省市区_用时{0}秒.xml", DateTime.Now.Subtract(now).TotalSeconds.ToString());

                        // Json.NET places the JSON's properties under a root element named xml;
                        // malformed JSON throws here and the method returns false.
                        var obj = JsonConvert.DeserializeXmlNode(json, "xml");
                        // Save writes over any existing file at the same path, so two runs that
                        // give the same elapsed time leave only the later file.
                        obj.Save(path);
                    }
                }
                httpWebResponse.Close();
            }
            catch { return false; }
            return true;
        }



        /// <summary>
        /// Same flow as GetAllArea, but with the method logistics_download.get_company and its own
        /// fixed output file name.
        /// </summary>
        public static bool GetLogisticsCompany()
        {
            if (GeneralHandler.TdAuthInfo == null) return false;
            // Overwrites the shared credentials exactly as GetAllArea does.
            GeneralHandler.TdAuthInfo.LicId = "YOUR_CERTI_ID";
            GeneralHandler.TdAuthInfo.Token = "YOUR_MATRIX_TOKEN";
            if (!HttpSimulation.IsLinkInernet(matrixUrl)) return false;
            string time = (ConvertHelper.DateTimeToSeconds(DateTime.Now)).ToString();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("method", "logistics_download.get_company");
            dic.Add("certi_id", GeneralHandler.TdAuthInfo.LicId);
            dic.Add("date", time);
            dic.Add("format", "json");
            dic.Add("sign", GarrorenHelper.MakeMatrixAc(dic, GeneralHandler.TdAuthInfo.Token, "sign"));
            string urlEncodeString = "";
            foreach (string key in dic.Keys)
            {
                if (urlEncodeString.Length > 0)
                {
                    urlEncodeString += "&";
                }
                urlEncodeString += key + "=" + HttpSimulation.UrlEncode(dic[key]);
            }
            try
            {
                HttpWebRequest httpWebRequest;
                byte[] bytes;
                Stream requestStream;
                HttpWebResponse httpWebResponse;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(matrixUrl);
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Method = "POST";
                httpWebRequest.UserAgent = HttpSimulation.UserAgent;
                bytes = Encoding.UTF8.GetBytes(urlEncodeString);
                httpWebRequest.ContentLength = bytes.Length;
                requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader responseStreamReader = new StreamReader(responseStream))
                    {
                        var now = DateTime.Now;
                        var json = responseStreamReader.ReadToEnd();
                        string path = string.Format(@"D:\物流公司_用时{0}秒.xml", DateTime.Now.Subtract(now).TotalSeconds.ToString());

                        var obj = JsonConvert.DeserializeXmlNode(json, "xml");
                        obj.Save(path);
                    }
                }
                httpWebResponse.Close();
            }
            catch { return false; }
            return true;
        }


        /// <summary>
        /// Same flow with the method logistics_download.get_version, again converting a JSON reply
        /// into an XML file.
        /// </summary>
        public static bool GetLogisticsVersion()
        {
            if (GeneralHandler.TdAuthInfo == null) return false;
            GeneralHandler.TdAuthInfo.LicId = "YOUR_CERTI_ID";
            GeneralHandler.TdAuthInfo.Token = "YOUR_MATRIX_TOKEN";
            if (!HttpSimulation.IsLinkInernet(matrixUrl)) return false;
            string time = (ConvertHelper.DateTimeToSeconds(DateTime.Now) ).ToString();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("method", "logistics_download.get_version");
            dic.Add("certi_id", GeneralHandler.TdAuthInfo.LicId);
            dic.Add("date", time);
            dic.Add("format", "json");
            dic.Add("sign", GarrorenHelper.MakeMatrixAc(dic, GeneralHandler.TdAuthInfo.Token, "sign"));
            string urlEncodeString = "";
            foreach (string key in dic.Keys)
            {
                if (urlEncodeString.Length > 0)
                {
                    urlEncodeString += "&";
                }
                urlEncodeString += key + "=" + HttpSimulation.UrlEncode(dic[key]);
            }
            try
            {
                HttpWebRequest httpWebRequest;
                byte[] bytes;
                Stream requestStream;
                HttpWebResponse httpWebResponse;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(matrixUrl);
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Method = "POST";
                httpWebRequest.UserAgent = HttpSimulation.UserAgent;
                bytes = Encoding.UTF8.GetBytes(urlEncodeString);
                httpWebRequest.ContentLength = bytes.Length;
                requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader responseStreamReader = new StreamReader(responseStream))
                    {
                        var now = DateTime.Now;
                        var json = responseStreamReader.ReadToEnd();
                        string path = string.Format(@"D:\物流配送地区版本号_用时{0}秒.xml", DateTime.Now.Subtract(now).TotalSeconds.ToString());

                        var obj = JsonConvert.DeserializeXmlNode(json, "xml");
                        obj.Save(path);
                    }
                }
                httpWebResponse.Close();
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Unlike the other three, this sends company_code and format=xml, and parses the body as
        /// XML rather than converting JSON.
        /// </summary>
        public static bool GetLogisticsArea(string company_code)
        {
            if (GeneralHandler.TdAuthInfo == null) return false;
            GeneralHandler.TdAuthInfo.LicId = "YOUR_CERTI_ID";
            GeneralHandler.TdAuthInfo.Token = "YOUR_MATRIX_TOKEN";
            if (!HttpSimulation.IsLinkInernet(matrixUrl)) return false;
            string time = (ConvertHelper.DateTimeToSeconds(DateTime.Now) ).ToString();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("method", "logistics_download.get_area");
            dic.Add("certi_id", GeneralHandler.TdAuthInfo.LicId);
            // company_code is added before the sign is computed, so it is covered by the sign and
            // sent in the body between certi_id and date.
            dic.Add("company_code", company_code);
            dic.Add("date", time);
            dic.Add("format", "xml");
            dic.Add("sign", GarrorenHelper.MakeMatrixAc(dic, GeneralHandler.TdAuthInfo.Token, "sign"));
            string urlEncodeString = "";
            foreach (string key in dic.Keys)
            {
                if (urlEncodeString.Length > 0)
                {
                    urlEncodeString += "&";
                }
                urlEncodeString += key + "=" + HttpSimulation.UrlEncode(dic[key]);
            }
            try
            {
                HttpWebRequest httpWebRequest;
                byte[] bytes;
                Stream requestStream;
                HttpWebResponse httpWebResponse;
                httpWebRequest = (HttpWebRequest)WebRequest.Create(matrixUrl);
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Method = "POST";
                httpWebRequest.UserAgent = HttpSimulation.UserAgent;
                bytes = Encoding.UTF8.GetBytes(urlEncodeString);
                httpWebRequest.ContentLength = bytes.Length;
                requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader responseStreamReader = new StreamReader(responseStream))
                    {
                        var now = DateTime.Now;
                        var xml = responseStreamReader.ReadToEnd();
                        // The arguments come as seconds, then company_code, so {1} takes the code
                        // and {0} the time; e.g. code SF and 0.1 seconds put SF after the fixed
                        // prefix and 0.1 before the seconds suffix.
                        string path = string.Format(@"D:\物流配送地区{1}_用时{0}秒.xml", DateTime.Now.Subtract(now).TotalSeconds.ToString(), company_code);

                        XmlDocument xmlDoc = new XmlDocument();
                        // LoadXml throws on a body that is not well-formed XML, which ends in
                        // false before any file is written.
                        xmlDoc.LoadXml(xml);
                        // The file is saved before the node lookup below.
                        xmlDoc.Save(path);
                        // The path "areas/cover_remark" is relative to the document element. The
                        // indexer reads the 101st match, which is null when there are fewer than
                        // 101 matches, so str is then null.
                        var node    = xmlDoc.DocumentElement.SelectNodes("areas/cover_remark")[100];
                        var str     = node != null ? node.InnerText : null;
                    }
                }
                // Reached only after the file was saved and the node lookup finished without
                // throwing.
                httpWebResponse.Close();
            }
            catch { return false; }
            // true means the request succeeded and the response was saved; the text read into str
            // does not change the returned value.
            return true;
        }

    }
}
