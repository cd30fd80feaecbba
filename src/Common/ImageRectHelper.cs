/*
 * Crops a JPEG file in place to the rectangle between two corners given in either order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace MileTor.ImageCollection.Common
{
    public static class ImageRectHelper
    {
        /// <summary>
        /// 把 JPEG 文件裁剪为两个角点之间的矩形（限于图像之内）；矩形为空时文件不变
        /// </summary>
        public static void AutoCutImage(string filePath, int topLeftX, int topLeftY, int bottomRightX, int bottomRightY)
        {
            // Loading through a MemoryStream leaves the file unlocked, so Save below can overwrite
            // the same path.
            using (var source = new Bitmap(new MemoryStream(File.ReadAllBytes(filePath))))
            {
                // Corners (110, 80) and (10, 20) give x 10 to 110 and y 20 to 80: a 100 x 60
                // rectangle.
                var rect = Rectangle.FromLTRB(Math.Min(topLeftX, bottomRightX), Math.Min(topLeftY, bottomRightY),
                    Math.Max(topLeftX, bottomRightX), Math.Max(topLeftY, bottomRightY));
                rect.Intersect(new Rectangle(Point.Empty, source.Size));
                if (rect.Width <= 0 || rect.Height <= 0)
                    return;
                using (var cut = source.Clone(rect, source.PixelFormat))
                {
                    cut.Save(filePath, ImageFormat.Jpeg);
                }
            }
        }
    }
}
