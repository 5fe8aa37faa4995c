/*
 * Describes a print template for selection lists. The constructor loads the template XML, takes
 * the name from the file name and the picture path from the root's "image" attribute, and builds a
 * 100-pixel-high thumbnail that keeps the picture's aspect ratio. A blank 100×100 bitmap is used
 * when the picture file is absent. CreateBlankItem gives an item with no template file.
 */
using System.Xml;
using System.IO;
using Garroren.Utility;
using System;
using System.Drawing;

namespace LorbeTix.Data
{
    /// <summary>
    /// 模板类
    /// </summary>
    public class TemplateListItem
    {
        public TemplateListItem() { }
        public TemplateListItem(string templateFile) 
        {
            TemplateFile = templateFile;

            XmlDocument doc = new XmlDocument();
            doc.Load(templateFile);

            TemplateName = Path.GetFileNameWithoutExtension(templateFile);
            ImageFile = XmlHelper.GetString(doc.DocumentElement.Attributes["image"]);

            // A leading backslash is removed because Path.Combine would treat a rooted second path
            // as the whole result and drop WebRootPath.
            string newImageFile = ImageFile.Replace("/", "\\");
            if (newImageFile.StartsWith("\\"))
            {
                newImageFile = newImageFile.Substring(1);
            }
            string imageFile = Path.Combine(SysConfig.WebRootPath, newImageFile);
            if (File.Exists(imageFile))
            {
                Bitmap bit = new Bitmap(imageFile);
                int height = 100;
                // The width keeps the aspect ratio; a 400×200 picture becomes 200×100.
                int width = (bit.Width * height) / bit.Height;
                ThumbnailImage thumbnail = new ThumbnailImage();
                TemplateImage = thumbnail.ResizePic(bit, width, height);
            }
            else
            {
                Bitmap bit = new Bitmap(100, 100);
                TemplateImage = bit;
            }

        }

        public string TemplateName { get; set; }
        public string ImageFile { get; set; }
        public string TemplateFile { get; set; }
        public Image TemplateImage { get; set; }

        private static string GetNodeAttributeValue(XmlAttribute o)
        {
            if (o == null) return "";
            return  o.Value;
        }

        public static TemplateListItem CreateBlankItem(string templateName)
        {
            TemplateListItem item = new TemplateListItem()
            {
                ImageFile = "",
                TemplateName = templateName,
                TemplateImage = new Bitmap(100, 100)
            };
            return item;
        }

    }


    /// <summary>
    /// 缩略图
    /// </summary>
    public class ThumbnailImage
    {

        /// <summary>
        /// Abort callback for GetThumbnailImage; returning false lets the thumbnail finish.
        /// </summary>
        private static bool CallBack()
        {
            return false;
        }

        /// <summary>
        /// 按比例缩放图片,图片不变形
        /// </summary>
        /// <param name="oldImg">原图片对象</param>
        /// <param name="ThumbnailImageWidth">缩放宽度</param>
        /// <param name="ThumbnailImageHeight">缩放高度</param>
        /// <returns>返回一个缩放后的image类型对象</returns>
        public System.Drawing.Image ResizePic(System.Drawing.Image oldImg, int ThumbnailImageWidth, int ThumbnailImageHeight)
        {
            // Scales to exactly the given size; any aspect ratio has to be worked out by the
            // caller.
            return oldImg.GetThumbnailImage(ThumbnailImageWidth, ThumbnailImageHeight, new System.Drawing.Image.GetThumbnailImageAbort(CallBack), IntPtr.Zero);
        }
    }
}
