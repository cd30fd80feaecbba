/*
 * Small image utilities: preparing an item folder, finding a GDI+ encoder, encoding an image to
 * base64 JPEG and decoding an image from a stream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace MileTor.ImageCollection.Common
{
    public static class ImageHelper
    {
        /// <summary>
        /// 图像目录下该项目的目录，不存在时创建
        /// </summary>
        public static string GetLoaclPath(string imagePath, string asbitemName)
        {
            // A null item name gives the image folder itself; CreateDirectory does nothing when
            // the folder exists.
            var path = Path.Combine(imagePath, asbitemName ?? "");
            Directory.CreateDirectory(path);
            return path;
        }

        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            // Gives null when no installed encoder matches the format.
            return ImageCodecInfo.GetImageEncoders().FirstOrDefault(codec => codec.FormatID == format.Guid);
        }

        public static string ConvertImageToBase64(Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Jpeg);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static Image GetImage(Stream stream)
        {
            // Rewinds a stream that was just written; the stream must stay open while the returned
            // image is in use.
            stream.Position = 0;
            return Image.FromStream(stream);
        }
    }
}
