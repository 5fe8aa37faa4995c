/*
 * Encodes a string as a QR code image and saves it as qrcode.png in the shop's user data folder,
 * replacing any earlier image; errors are shown to the user and reported by returning false
 * instead of throwing.
 */
using LorbeTix.Biz;
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

using ThoughtWorks.QRCode.Codec;
using Garroren.Model;

namespace LorbeTix.Helper
{
    /// <summary>
    /// 二维码生成类
    /// </summary>
    public class QRCodeHelper
    {
        #region 生成二维码图片
        /// <summary>
        /// 生成二维码图片
        /// </summary>
        /// <param name="content">二维码容纳的内容</param>
        /// <returns></returns>
        public static bool CreateQRCode(string content,ShopInfo shopinfo)
        {
            // Stays true when the encoder returns null and nothing is saved; only an exception
            // sets it false.
            bool rslt = true;
            try
            {
                QRCodeEncoder encoder = new QRCodeEncoder();
                encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                encoder.QRCodeScale = 4;
                encoder.QRCodeVersion = 7;
                encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                Image img;
                 string data = content;
                img = encoder.Encode(data);
                if (img != null)
                {
                    string picName = Path.Combine(UserService.GetUserDataDir(shopinfo), "qrcode.png");
                    // The old image is deleted first so the new one replaces it.
                    if (File.Exists(picName))
                    {
                        File.Delete(picName);
                    }
                    img.Save(picName, ImageFormat.Png);
                }
            }
            catch (Exception ex)
            {
                rslt = false;
                // The exception is not rethrown, so callers learn of failure only from the return
                // value.
                UIHelper.ShowMessage("二维码生成失败：" + ex.Message);
            }
            return rslt;
        }
        #endregion    
    }

}
