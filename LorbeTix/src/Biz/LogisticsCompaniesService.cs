/*
 * Dumps the Taobao logistics company list into a text file in the application root by calling the
 * logistics companies API with five filter combinations. Each response becomes a titled section of
 * id|||code|||name|||reg_mail_no lines, and dashed lines separate the sections. A dictionary keyed
 * by company id keeps each company only in the first section that returned it. The file is
 * recreated on every run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using Top.Api.Domain;
using System.IO;
using Garroren.Utility;

namespace LorbeTix.Biz
{
    class LogisticsCompaniesService
    {
        /// <summary>
        /// Rows are written with "|||" between fields, while only the first header line uses
        /// commas.
        /// </summary>
        static string _filePath = Path.Combine(SysConfig.RootPath, "淘宝物流.csv");

        public static void GetTBLogisticsCompanies()
        {
            // Shared by all five requests, so section order decides where a company appears: one
            // returned by both the "all" and "offline" queries is listed only under the first
            // heading.
            Dictionary<long, LogisticsCompany> exists = new Dictionary<long, LogisticsCompany>();
            String split = "-------------------------------------------------------------\r\n";
            // FileMode.Create truncates any existing file, and FileShare.ReadWrite lets other
            // programs open it for reading or writing while it is being written.
            Stream stream = File.Open(_filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

            StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);
            //title
            sw.WriteLine("id,code,name,reg_mail_no");
            // The RENAME and DELETE lines and their dashed separators are fixed text, and this
            // method writes nothing under them.
            sw.WriteLine("RENAME");
            sw.WriteLine("-------------------------------------------------------------");
            sw.WriteLine("DELETE");
            sw.WriteLine("-------------------------------------------------------------");
            sw.WriteLine("推荐物流-all即电话联系又在线下单");

            LogisticsCompaniesGetRequest request = new LogisticsCompaniesGetRequest();
            request.Fields = "id,code,name,reg_mail_no";
            request.IsRecommended = true;//true 推荐物流公司，false 非推荐物流公司
            request.OrderMode = "all";//online|在线下单，offline|电话联系，all|都返回
            LogisticsCompaniesGetResponse response = TBApi.TopXmlClient.Execute(request);
            // A response with IsError writes no rows, but the heading and the trailing separator
            // are still written, so that section stays empty.
            if (!response.IsError)
            {
                List<LogisticsCompany> lcs = response.LogisticsCompanies;
                foreach (LogisticsCompany lc in lcs)
                {
                    if (!exists.ContainsKey(lc.Id))
                    {
                        exists.Add(lc.Id, lc);
                        sw.WriteLine(String.Format("{0}|||{1}|||{2}|||{3}"
                            , lc.Id, lc.Code, lc.Name, lc.RegMailNo));
                    }
                }
            }
            sw.Write(split);

            sw.WriteLine("推荐物流-offline(电话联系/自己联系)");
            // The same request object is reused for every call, so only the properties set here
            // change; Fields is reassigned each time with the same value.
            request.Fields = "id,code,name,reg_mail_no";
            request.IsRecommended = true;//true 推荐物流公司，false 非推荐物流公司
            request.OrderMode = "offline";//online|在线下单，offline|电话联系，all|都返回
            response = TBApi.TopXmlClient.Execute(request);
            if (!response.IsError)
            {
                List<LogisticsCompany> lcs = response.LogisticsCompanies;
                foreach (LogisticsCompany lc in lcs)
                {
                    if (!exists.ContainsKey(lc.Id))
                    {
                        exists.Add(lc.Id, lc);
                        sw.WriteLine(String.Format("{0}|||{1}|||{2}|||{3}"
                            , lc.Id, lc.Code, lc.Name, lc.RegMailNo));
                    }
                }
            }
            sw.Write(split);

            sw.WriteLine("推荐物流-online(在线下单)");
            request.Fields = "id,code,name,reg_mail_no";
            request.IsRecommended = true;//true 推荐物流公司，false 非推荐物流公司
            request.OrderMode = "online";//online|在线下单，offline|电话联系，all|都返回
            response = TBApi.TopXmlClient.Execute(request);
            if (!response.IsError)
            {
                List<LogisticsCompany> lcs = response.LogisticsCompanies;
                foreach (LogisticsCompany lc in lcs)
                {
                    if (!exists.ContainsKey(lc.Id))
                    {
                        exists.Add(lc.Id, lc);
                        sw.WriteLine(String.Format("{0}|||{1}|||{2}|||{3}"
                            , lc.Id, lc.Code, lc.Name, lc.RegMailNo));
                    }
                }
            }
            sw.Write(split);

            sw.WriteLine("非推荐物流公司");
            request.Fields = "id,code,name,reg_mail_no";
            // OrderMode is not reset, so this call still sends the "online" mode left over from
            // the previous section.
            request.IsRecommended = false;//true 推荐物流公司，false 非推荐物流公司
            response = TBApi.TopXmlClient.Execute(request);
            if (!response.IsError)
            {
                List<LogisticsCompany> lcs = response.LogisticsCompanies;
                foreach (LogisticsCompany lc in lcs)
                {
                    if (!exists.ContainsKey(lc.Id))
                    {
                        exists.Add(lc.Id, lc);
                        sw.WriteLine(String.Format("{0}|||{1}|||{2}|||{3}"
                            , lc.Id, lc.Code, lc.Name, lc.RegMailNo));
                    }
                }
            }
            sw.Write(split);

            sw.WriteLine("不带参数的。所有支持电话联系的物流公司？？？");
            // Nothing is cleared before this call, so it still carries IsRecommended = false and
            // OrderMode = "online" from the earlier sections.
            request.Fields = "id,code,name,reg_mail_no";
            response = TBApi.TopXmlClient.Execute(request);
            if (!response.IsError)
            {
                List<LogisticsCompany> lcs = response.LogisticsCompanies;
                foreach (LogisticsCompany lc in lcs)
                {
                    if (!exists.ContainsKey(lc.Id))
                    {
                        exists.Add(lc.Id, lc);
                        sw.WriteLine(String.Format("{0}|||{1}|||{2}|||{3}"
                            , lc.Id, lc.Code, lc.Name, lc.RegMailNo));
                    }
                }
            }

            // The writer is disposed first so its buffered text is flushed into the stream before
            // the stream itself is closed.
            sw.Dispose();
            stream.Dispose();
        }
    }
}
