/*
 * Copies one fixed rectangle of a bitmap into a new bitmap, clipped to the bitmap's bounds.
 */
using System.Drawing;

namespace MileTor.ImageCollection.AForgeCamera
{
    /// <summary>
    /// 图像裁剪：取位图中 (x, y, width, height) 区域，限于位图之内
    /// </summary>
    public class ImageCut
    {
        private readonly int x, y, width, height;

        public ImageCut(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// 返回裁剪后的新位图；区域与位图不相交时返回 null
        /// </summary>
        public Bitmap KiCut(Bitmap b)
        {
            // (300, 200, 100, 100) on a 320 x 240 bitmap becomes (300, 200, 20, 40); a negative
            // width or height gives an empty rectangle and so null.
            var rect = Rectangle.Intersect(new Rectangle(x, y, width, height), new Rectangle(0, 0, b.Width, b.Height));
            if (rect.Width <= 0 || rect.Height <= 0)
                return null;
            var cut = new Bitmap(rect.Width, rect.Height);
            using (var g = Graphics.FromImage(cut))
            {
                g.DrawImage(b, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            }
            // The caller owns the new bitmap; the source bitmap is left as it was.
            return cut;
        }
    }
}
