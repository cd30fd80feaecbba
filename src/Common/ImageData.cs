/*
 * Hands one edited bitmap between callers through a single static property.
 */
using System.Drawing;

namespace MileTor.ImageCollection.Common
{
    /// <summary>
    /// 图像编辑器保存时交回的图像
    /// </summary>
    public static class ImageData
    {
        public static Bitmap Image { get; set; }
    }
}
