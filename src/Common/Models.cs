/*
 * Data shapes shared by the host and the camera library: one answer wrapper whose data holds a
 * list of devices, resolutions or images depending on the call, the capture request, and the file
 * entries used by the image list and the upload.
 */
namespace MileTor.ImageCollection.Common
{
    /// <summary>
    /// 接口应答：code 为 1 表示成功，message 为提示，data 为结果列表。
    /// </summary>
    public class DialogResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Callers cast it to the list type of the call, such as List&lt;DeviceItem&gt;.
        /// </summary>
        public object data { get; set; }
    }

    /// <summary>
    /// 视频输入设备
    /// </summary>
    public class DeviceItem
    {
        public int index { get; set; }
        public string text { get; set; }
    }

    /// <summary>
    /// 视频分辨率，index 为设备分辨率列表中的位置
    /// </summary>
    public class VideoPixelItem
    {
        /// <summary>
        /// The tests see the list widest first while index keeps the original position, so 1280 x
        /// 720 comes first with index 1.
        /// </summary>
        public int index { get; set; }
        public string text { get; set; }
        public int width { get; set; }
    }

    /// <summary>
    /// 采图请求
    /// </summary>
    public class RequestInterface
    {
        public string ImagePath { get; set; }
        public string BarCode { get; set; }
        public string AsbitemName { get; set; }
        public int VideoDevice { get; set; }
        /// <summary>
        /// Index into the device's resolutions in their original order: in the tests 2 picks 640 x
        /// 480 from 320x240, 1280x720, 640x480.
        /// </summary>
        public int VideoPixel { get; set; }
        public int Total { get; set; }
        public double Delay { get; set; }
        public int Quality { get; set; }
        public int TopLeftX { get; set; }
        public int TopLeftY { get; set; }
        public int BottomRightX { get; set; }
        public int BottomRightY { get; set; }
        public int mode { get; set; }
    }

    /// <summary>
    /// 采集到的图像：Image 为 base64
    /// </summary>
    public class ImageResponse
    {
        public string Image { get; set; }
        public string FilePath { get; set; }
        public string ImageFormat { get; set; }
    }

    /// <summary>
    /// 图像列表中的一项
    /// </summary>
    public class SelectImageInfo
    {
        public LocalImage Image { get; set; }
    }

    public class LocalImage
    {
        public string localPathName { get; set; }
    }
}
