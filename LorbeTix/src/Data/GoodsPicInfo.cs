namespace LorbeTix.Data
{
    /// <summary>
    /// 商品图片类：网上图片地址与本地保存位置的对应
    /// </summary>
    public class GoodsPicInfo
    {
        private string goodsPicUrl;
        /// <summary>
        /// Get 商品图片网址
        /// </summary>
        public string GoodsPicUrl
        {
            get { return goodsPicUrl; }
            set { goodsPicUrl = value; }
        }

        private string folder;
        /// <summary>
        /// Get 本地保存的文件夹
        /// </summary>
        public string Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        private string fileName;
        /// <summary>
        /// Get 本地保存的文件名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
