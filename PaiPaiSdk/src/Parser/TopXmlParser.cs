/*
 * Turns a raw XML response body into a typed response object. The root tag name is read from the
 * text, and an XmlSerializer with its root overridden to that name is built once and cached under
 * that name, so any root tag deserializes into T. The cache is a static field of a generic class,
 * so each T gets its own table.
 */
using System;
using PaiPaiSdk;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Top.Api;

namespace PaiPaiSdk.Parser
{
    public class TopXmlParser<T> : ITopParser<T> where T : TopResponse
    {
        /// <summary>
        /// Matches the first tag whose name is followed by a space or '&gt;'. Because '&lt;?xml'
        /// fails \w, for &lt;?xml ...?&gt;&lt;getItem&gt; the root found is getItem.
        /// </summary>
        private static Regex regex = new Regex("<(\\w+?)[ >]", RegexOptions.Compiled);
        private static Hashtable parsers = Hashtable.Synchronized(new Hashtable());

        public T Parse(string body)
        {
            string root = GetRootElement(body);

            XmlSerializer serializer = parsers[root] as XmlSerializer;
            if (serializer == null)
            {
                XmlAttributes attrs = new XmlAttributes();
                attrs.XmlRoot = new XmlRootAttribute(root);
                XmlAttributeOverrides xOver = new XmlAttributeOverrides();
                xOver.Add(typeof(T), attrs);
                serializer = new XmlSerializer(typeof(T), xOver);
                // Two threads can build the same serializer at once; setting by key lets the
                // second one replace the first instead of throwing on a duplicate key.
                parsers[root] = serializer;
            }

            Object o = null;
            using (Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(body)))
            {
                o = serializer.Deserialize(stream);
            }

            T t = (T)o;
            if (t != null)
            {
                // The raw text stays on the result so callers can inspect the full response.
                t.Body = body;
            }

            return t;
        }

        private string GetRootElement(string body)
        {
            Match match = regex.Match(body);
            if (match.Success)
            {
                return match.Groups[1].ToString();
            }
            else
            {
                throw new TopException("Invalid XML response format!");
            }
        }
    }
}
