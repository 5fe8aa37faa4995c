/*
 * Loads a print layout from an XML file into a KDPrintTemplate. Root attributes give the image,
 * its offset, the paper size and the margins, and each item element becomes a KDPrintTemplateItem.
 * LoadFromFile drives the read: helper methods turn absent nodes into empty text, and ParsePoint
 * and ParseRect decode colon-separated numbers. KDPrintTemplateFile wraps a path and shows it by
 * its bare name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using Garroren.Utility;

namespace LorbeTix
{
    /// <summary>
    /// One field on the layout. LoadFromFile copies every value from an item element, and position
    /// is the rounded rectangle produced by ParseRect.
    /// </summary>
    public class KDPrintTemplateItem
    {
        private string  _name;
        private string _ucode;
        private string _font;
        private int _fontsize;
        private int _fontspace;
        private int _border;
        private bool _italic;
        private bool _underline;
        private string _align;
        private Rectangle _position;

        public string name { get { return _name; } set { _name = value; } }
        public string ucode { get { return _ucode; } set { _ucode = value; } }
        public string font { get { return _font; } set { _font = value; } }
        public int fontsize { get { return _fontsize; } set { _fontsize = value; } }
        public int fontspace { get { return _fontspace; } set { _fontspace = value; } }
        public int border { get { return _border; } set { _border = value; } }
        public bool italic { get { return _italic; } set { _italic = value; } }
        public bool underline { get { return _underline; } set { _underline = value; } }
        public string align { get { return _align; } set { _align = value; } }
        public Rectangle position { get { return _position; } set { _position = value; } }
    }

    public class KDPrintTemplate
    {
        private List<KDPrintTemplateItem>  _items;
        private Point _picposition;
        private string _image;
        private float _paperWidth;
        private float _paperHeight;
        private string _templateName;

        public float LeftMargin { get; set; }
        public float TopMargin { get; set; }
        public string TemplateName { get { return _templateName; } set { _templateName = value; } }
        public string TemplateFileName { get; set; }

        public KDPrintTemplate()
        {
            this._items = new List<KDPrintTemplateItem>();
            this.LeftMargin = 0;
            this.TopMargin = 0;
        }

        public List<KDPrintTemplateItem> items { get { return _items; } }
        public Point picposition {
            get { return _picposition; }
            set { _picposition = value; } 
        }

        public string image
        {
            get { return this._image; }
            set { this._image = value; }
        }

        public float PaperWidth
        {
            get { return _paperWidth; }
            set { _paperWidth = value; }
        }

        public float PaperHeight
        {
            get { return _paperHeight; }
            set { _paperHeight = value; }
        }

        /// <summary>
        /// Returns null when the file does not exist. Otherwise any XML or number-format error from
        /// loading or parsing is not caught here and reaches the caller.
        /// </summary>
        public static KDPrintTemplate LoadFromFile(string templateFile)
        {
            KDPrintTemplate t = null;
            if (File.Exists(templateFile))
            {
                t = new KDPrintTemplate();
                XmlDocument doc = new XmlDocument();
                doc.Load(templateFile);
                // The name is the file name without folder or extension, so "templates/sf.xml"
                // gives "sf".
                t.TemplateName = Path.GetFileNameWithoutExtension(templateFile);
                // A missing picposition attribute yields empty text, which ParsePoint turns into
                // (0,0).
                t.picposition = ParsePoint(GetNodeAttributeValue(doc.DocumentElement.Attributes["picposition"]));
                t.image = GetNodeAttributeValue(doc.DocumentElement.Attributes["image"]);

                XmlNode pwidth = doc.DocumentElement.Attributes.GetNamedItem("PaperWidth");
                // Paper sizes are converted with the current culture, unlike ParseRect. An absent
                // or empty attribute leaves the value at 0.
                if (pwidth != null && pwidth.Value.Length > 0)
                {
                    t.PaperWidth = Convert.ToSingle(pwidth.Value);
                }

                XmlNode pheight = doc.DocumentElement.Attributes.GetNamedItem("PaperHeight");
                if (pheight != null && pheight.Value.Length > 0)
                {
                    t.PaperHeight = Convert.ToSingle(pheight.Value);
                }

                XmlNode margins = doc.DocumentElement.Attributes.GetNamedItem("Margins");
                if (margins != null && margins.Value.Length > 0)
                {
                    // Margins is "left:top", so "5:8" sets 5 and 8. A single value such as "5" has
                    // fewer than two parts and is ignored, and any parts beyond the second are
                    // unused.
                    string[] ms = margins.Value.Split(':');
                    if (ms.Length > 1)
                    {
                        t.LeftMargin = Convert.ToSingle(ms[0]);
                        t.TopMargin = Convert.ToSingle(ms[1]);
                    }

                }

                foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                {
                    // Names are compared in lower case, so "Item" also counts; comments and other
                    // elements are skipped.
                    if(n.Name.ToLower() == "item")
                    {
                        KDPrintTemplateItem item = new KDPrintTemplateItem();
                        item.name = GetChildNodeValue(n, "name");
                        item.ucode = GetChildNodeValue(n, "ucode");
                        item.font = GetChildNodeValue(n, "font");
                        // 12 is passed as the fallback for fontsize, and 0 for the other numeric
                        // settings.
                        item.fontsize = XmlHelper.GetInt(n.SelectSingleNode("fontsize"), 12);
                        item.fontspace = XmlHelper.GetInt(n.SelectSingleNode("fontspace"), 0);
                        item.border = XmlHelper.GetInt(n.SelectSingleNode("border"), 0);
                        // italic and underline are true only when the value is exactly 1; 2 or any
                        // other number means false.
                        item.italic = XmlHelper.GetInt(n.SelectSingleNode("italic"), 0) == 1;
                        item.underline = XmlHelper.GetInt(n.SelectSingleNode("underline"), 0) == 1;
                        item.align = GetChildNodeValue(n, "align");
                        item.position = ParseRect(GetChildNodeValue(n, "position"));
                        t.items.Add(item);
                    }

                }
                t.TemplateFileName = templateFile;
            }
            return t;
        }

        /// <summary>
        /// Returns the inner text of the first node that the XPath childNodeName matches, or empty
        /// text when nothing matches, so a missing element never gives null.
        /// </summary>
        public static string GetChildNodeValue(XmlNode n, string childNodeName)
        {
            XmlNode n2 = n.SelectSingleNode(childNodeName);
            if (n2 != null)
            {
                return n2.InnerText;
            }
            return "";
        }

        private static string GetNodeAttributeValue(XmlAttribute o)
        {
            if (o == null)
            {
                return "";
            }
            return o.Value;
        }

        /// <summary>
        /// Expects integers as "x:y", so "30:40" gives (30,40). Any other segment count or empty
        /// input gives (0,0), and a non-integer such as "1.5" makes int.Parse throw.
        /// </summary>
        public static Point ParsePoint(string str)
        {
            Point point = new Point();
            if (!string.IsNullOrEmpty(str))
            {
                string[] strs = str.Split(':');
                if (strs != null && strs.Length == 2)
                {
                    point = new Point(int.Parse(strs[0]), int.Parse(strs[1]));
                }
            }

            return point;
        }

        /// <summary>
        /// Expects "x:y:width:height", parsed with the invariant culture so the decimal mark is
        /// always a dot. Each value is then rounded on its own: "10.4:20.6:100.7:30" gives
        /// (10,21,101,30). Empty input, or any count other than four parts, gives an empty
        /// rectangle.
        /// </summary>
        public static Rectangle ParseRect(string str)
        {
            RectangleF r = new RectangleF();
            if (!string.IsNullOrEmpty(str))
            {
                string[] strs = str.Split(':');
                if (strs != null && strs.Length == 4)
                {
                    r = new System.Drawing.RectangleF(Convert.ToSingle(strs[0], CultureInfo.InvariantCulture), Convert.ToSingle(strs[1], CultureInfo.InvariantCulture), Convert.ToSingle(strs[2], CultureInfo.InvariantCulture), Convert.ToSingle(strs[3], CultureInfo.InvariantCulture));
                }
            }
            return Rectangle.Round(r);
        }
    }

    public class KDPrintTemplateFile
    {
        private string _filename;
        public string Filename { get { return _filename; } set { _filename = value; } }

        /// <summary>
        /// ToString and Name both return the file name without folder or extension, so the object
        /// shows that name wherever it is displayed through ToString.
        /// </summary>
        public override string ToString()
        {
            return Path.GetFileNameWithoutExtension(Filename);
        }

        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(_filename); }
        }
    }
}
