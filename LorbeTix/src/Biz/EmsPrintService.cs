/*
 * Sends label print data to a SOAP web service and offers UTF-8 Base64 helpers. PrintEmsDatas
 * turns the print info into JSON, converts that into an XML document, and passes the root
 * element's markup to the getPrintDatas proxy's printEMSDatas call. The reply string is then
 * handed to DecodeBase64.
 */
using System;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using LorbeTix.Data;
using LorbeTix.cn.com.ems.os;
using Newtonsoft.Json;


namespace LorbeTix.Biz
{
    class EmsPrintService
    {

        public static void PrintEmsDatas(EmsPrintInfo emsPrintInfo)
        {
            using (getPrintDatas gp = new getPrintDatas())
            {
                string param = JsonConvert.SerializeObject(emsPrintInfo);

                // JSON properties become child elements under one XMLInfo root element, because
                // XML needs a single root.
                System.Xml.XmlDocument doc = JsonConvert.DeserializeXmlNode(param, "XMLInfo");

                string xmlParam = doc.DocumentElement.OuterXml;

                string result = gp.printEMSDatas(xmlParam);

                DecodeBase64(result);

            }
        }

        public static string EncodeBase64(string code)
        {
            string encode = "";
            // For example, "ab" becomes the UTF-8 bytes 0x61 0x62 and then the Base64 text "YWI=".
            byte[] bytes = Encoding.UTF8.GetBytes(code);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = code;
            }
            return encode;
        }

        //解码
        public static string DecodeBase64(string code)
        {
            string decode = "";
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                decode = Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                decode = code;
            }
            return decode;
        }
    }
}
