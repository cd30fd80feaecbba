/*
 * Lists the DirectShow video input devices and their frame sizes, and captures one still frame
 * from a chosen device into a numbered JPEG in a local folder. Each public method runs its work
 * through Task.Factory.StartNew and returns a DialogResponse. The code is 1 on success and -1 on a
 * validation or device failure; GetImage and GetImage2 return -100 when they catch an exception. A
 * capture validates the request and picks a file name. It then opens the device at the requested
 * resolution, runs a VideoSourcePlayer for the configured delay, grabs the current frame, stops
 * the player and saves the frame as a JPEG at the requested quality. GetImage crops the saved file
 * and in mode 2 offers it for editing in FrmImage; GetImage2 in mode 2 offers the frame in
 * FrmImageEdit before writing it. Both capture methods overwrite the three instance fields on each
 * call, so captures running at the same time on one instance share them.
 */
using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;
using MileTor.ImageCollection.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace MileTor.ImageCollection.AForgeCamera
{
    public class CameraGrah
    {
        /// <summary>
        /// Set by GetImage and GetImage2 on every call; the two listing methods build their own
        /// local device collections and never touch these fields.
        /// </summary>
        private VideoSourcePlayer videoSourcePlayer1;
        private FilterInfoCollection videoDevices;
        private VideoCaptureDevice videoSource;
        /// <summary>
        /// Each device gets DeviceItem.index equal to its position in a freshly built
        /// FilterInfoCollection. The capture methods index a new collection with req.VideoDevice in
        /// the same way, so the request must carry this index.
        /// </summary>
        public async Task<DialogResponse> GetDeviceVideoList()
        {
            var task = Task.Factory.StartNew(() => {
                var res = new DialogResponse() { code = -1 };
                // This local shadows the videoDevices field, which is left unchanged.
                FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                if (videoDevices.Count == 0)
                {
                    res.message = "无视频输入设备";
                    return res;
                }
                else
                {
                    var deviceName = "";
                    var list = new List<DeviceItem>();
                    for (int i = 0; i < videoDevices.Count; i++)
                    {
                        deviceName = videoDevices[i].Name;
                        var item = new DeviceItem() { index = i, text = deviceName };
                        list.Add(item);
                    }
                    res.code = 1;
                    res.data = list;
                    return res;
                }
            });
            var result = await task;
            return result;
        }
        /// <summary>
        /// Lists the frame sizes of one device, widest first. deviceIndex is used directly as an
        /// index and this method has no catch, so an index outside the device range throws, and the
        /// exception reaches the caller through the awaited task.
        /// </summary>
        public async Task<DialogResponse> GetPixelVideoList(int deviceIndex)
        {
            var task = Task.Factory.StartNew(() => {
                var res = new DialogResponse() { code = -1 };
                FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                if (videoDevices.Count == 0)
                {
                    res.message = "无视频输入设备";
                    return res;
                }
                else
                {
                    VideoCaptureDevice videoSource = new VideoCaptureDevice(videoDevices[deviceIndex].MonikerString);
                    if (videoSource.VideoCapabilities.Length == 0)
                    {
                        res.message = "视频设备无分辨率";
                        return res;
                    }
                    else
                    {
                        var pixelString = "";
                        List<VideoPixelItem> listOld = new List<VideoPixelItem>();
                        for (int j = 0; j < videoSource.VideoCapabilities.Length; j++)
                        {
                            pixelString =
                                string.Format("{0} x {1}",
                                videoSource.VideoCapabilities[j].FrameSize.Width,
                                videoSource.VideoCapabilities[j].FrameSize.Height);
                            // index keeps the capability's position j, not its place in the sorted
                            // list. For example, capabilities [640x480, 1920x1080, 1280x720] get
                            // indices 0, 1, 2 and are returned in the order 1, 2, 0. Callers must
                            // send back item.index as VideoPixel, not the position in the list.
                            var pixelItem = new VideoPixelItem() { index = j, text = pixelString };
                            pixelItem.width = videoSource.VideoCapabilities[j].FrameSize.Width;
                            listOld.Add(pixelItem);
                        }
                        // OrderByDescending is stable, so sizes of equal width (such as 1280x720
                        // and 1280x960) keep their capability order.
                        var list = listOld.OrderByDescending(p=>p.width).ToList();
                        res.code = 1;
                        res.data = list;
                        return res;
                    }
                }
            });
            var result = await task;
            return result;
        }
        /// <summary>
        /// Captures a frame, crops the saved JPEG, optionally lets an operator edit it in FrmImage
        /// (mode 2), and returns the final file as Base64.
        /// </summary>
        public async Task<DialogResponse> GetImage(RequestInterface req)
        {
            var task = Task.Factory.StartNew(() => {
                var res = new DialogResponse() { code = -1 };
                try
                {
                    // The checks run in order and the first failure returns with code -1. A value
                    // of -1 marks an unset device or resolution.
                    if (string.IsNullOrEmpty(req.ImagePath))
                    {
                        res.message = "本地图片目录未设置";
                        return res;
                    }

                    if (string.IsNullOrEmpty(req.BarCode))
                    {
                        res.message = "条形码不能为空";
                        return res;
                    }

                    if (req.VideoDevice == -1)
                    {
                        res.message = "请在客户端参数中设置视频设备";
                        return res;
                    }

                    if (req.VideoPixel == -1)
                    {
                        res.message = "请在客户端参数中设置视频分辨率";
                        return res;
                    }

                    var path = ImageHelper.GetLoaclPath(req.ImagePath, req.AsbitemName);

                    // Names start at BarCode_0001.jpg in the folder that ImageHelper.GetLoaclPath
                    // returns for ImagePath and AsbitemName.
                    string filePath = string.Format(@"{0}\{1}_{2}.{3}", path, req.BarCode, "0001", "jpg");

                    // When 0001 exists, the loop tries 0002, 0003 and so on, making at most
                    // Total-1 steps and stopping at the first free number. With Total=3 and only
                    // 0001 and 0002 present, the result is 0003. If 0001 to 0003 all exist, the
                    // loop ends on 0003, and that file is deleted and captured again. With Total
                    // of 1 or less, the loop does not run and 0001 is replaced.
                    if (File.Exists(filePath))
                    {
                        for (int i = 1; i < req.Total; i++)
                        {
                            // The number is always the last underscore-separated part of the path,
                            // so LastIndexOf finds the right underscore even when the folder or
                            // the barcode contains underscores.
                            int b = filePath.LastIndexOf("_");
                            var numString = filePath.Substring(b + 1, 4);
                            int num = Convert.ToInt32(numString);
                            num++;
                            var num2String = Convert.ToString(num).PadLeft(4, '0');
                            filePath = string.Format(@"{0}\{1}_{2}.{3}", path, req.BarCode, num2String, "jpg");
                            if (!File.Exists(filePath)) break;
                        }
                        if (File.Exists(filePath)) File.Delete(filePath);
                    }

                    videoSourcePlayer1 = new VideoSourcePlayer();
                    videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                    // The ApplicationException is caught by the outer catch below and returned as
                    // code -100 with its default message.
                    if (videoDevices.Count == 0)
                        throw new ApplicationException();

                    videoSource = new VideoCaptureDevice(videoDevices[req.VideoDevice].MonikerString);

                    try
                    {
                        // This rebuilds the same sorted list as GetPixelVideoList. The lookup
                        // matches on index, so the sort does not change which capability is
                        // chosen.
                        if (videoSource.VideoCapabilities.Length > 0)
                        {
                            var pixelString = string.Empty;
                            var arrListOld = new List<VideoPixelItem>();
                            for (int j = 0; j < videoSource.VideoCapabilities.Length; j++)
                            {
                                pixelString =
                                    string.Format("{0} x {1}",
                                    videoSource.VideoCapabilities[j].FrameSize.Width,
                                    videoSource.VideoCapabilities[j].FrameSize.Height);
                                var pixelItem = new VideoPixelItem() { index = j, text = pixelString };
                                pixelItem.width = videoSource.VideoCapabilities[j].FrameSize.Width;
                                arrListOld.Add(pixelItem);
                            }
                            var arrList = arrListOld.OrderByDescending(p => p.width).ToList();
                            var itemVideoPixel = arrList.Where(p => p.index == req.VideoPixel).FirstOrDefault();
                            // If no capability has index VideoPixel, itemVideoPixel is null and
                            // this line throws. The empty catch swallows that and any other
                            // failure here, and the device is left without an explicit resolution.
                            videoSource.VideoResolution = videoSource.VideoCapabilities[itemVideoPixel.index];
                        }
                    }
                    catch
                    {

                    }


                    // Starting the player starts the device, which delivers frames on the player's
                    // own thread.
                    videoSourcePlayer1.VideoSource = videoSource;
                    videoSourcePlayer1.Start();


                    // Delay is in seconds and may be fractional: 1.5 becomes 1500 ms. If no frame
                    // arrives within that time, GetCurrentVideoFrame returns null, which is
                    // handled below.
                    var delay = Convert.ToInt32(1000f * req.Delay);
                    Thread.Sleep(delay);

                    // The frame is taken before stopping. WaitForStop blocks until the capture
                    // thread ends, so the device is released before any file work begins.
                    System.Drawing.Bitmap img = videoSourcePlayer1.GetCurrentVideoFrame();
                    videoSourcePlayer1.SignalToStop();
                    videoSourcePlayer1.WaitForStop();
                    videoSourcePlayer1.Dispose();


                    var imageCodecInfo = ImageHelper.GetEncoder(ImageFormat.Jpeg);
                    // Create an Encoder object based on the GUID
                    // for the Quality parameter category.
                    var myEncoder = System.Drawing.Imaging.Encoder.Quality;
                    // Create an EncoderParameters object.
                    // An EncoderParameters object has an array of EncoderParameter
                    // objects. In this case, there is only one
                    // EncoderParameter object in the array.
                    var myEncoderParameters = new EncoderParameters(1);
                    // req.Quality becomes the JPEG encoder's quality parameter, which GDI+ reads
                    // on a 0 to 100 scale; the same parameters are reused for every save below.
                    var myEncoderParameter = new EncoderParameter(myEncoder, req.Quality);
                    myEncoderParameters.Param[0] = myEncoderParameter;
                    // At this point no file has been written, so a null frame returns code -1 and
                    // leaves only the numbered slot chosen above.
                    if (img == null)
                    {
                        res.message = "捕获图片失败，请延长采图延迟时间";
                        return res;
                    }
                    img.Save(filePath, imageCodecInfo, myEncoderParameters);
                    img.Dispose();

                    // The saved file and the two rectangle corners from the request go to
                    // ImageRectHelper.AutoCutImage before anything else reads the file.
                    ImageRectHelper.AutoCutImage(filePath, req.TopLeftX, req.TopLeftY, req.BottomRightX, req.BottomRightY);

                    if (req.mode == 2)
                    {
                        // The file is loaded, re-encoded into memory and disposed. A Bitmap opened
                        // from a file keeps that file locked until disposal, so disposing it
                        // allows later writes to filePath.
                        var quarterNumber = new Bitmap(filePath);
                        using (var ms = new MemoryStream())
                        {
                            quarterNumber.Save(ms, imageCodecInfo, myEncoderParameters);
                            quarterNumber.Dispose();
                            var frmImage = new FrmImage(ms,filePath);
                            // ShowDialog blocks this worker until the form closes.
                            frmImage.ShowDialog();
                            if (frmImage.DialogResult == DialogResult.OK)
                            {
                                // On OK the edited image is read from the static ImageData.Image,
                                // not from the form. It is cloned, the original is disposed, and
                                // the copy is redrawn onto a new Bitmap and saved over filePath.
                                var oldImage = ImageData.Image;
                                Bitmap bitmap = null;
                                bitmap = (Bitmap)oldImage.Clone();
                                oldImage.Dispose();

                                var extractionGuide = new Bitmap(bitmap);
                                var graph = Graphics.FromImage(extractionGuide);
                                graph.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
                                graph.Dispose();
                                bitmap.Dispose();
                                extractionGuide.Save(filePath, imageCodecInfo, myEncoderParameters);
                                extractionGuide.Dispose();
                            }
                            // Any result other than OK leaves the cropped file on disk as it was.
                            frmImage.Dispose();
                        }
                    }
                    

                    // The final file is read back, so the Base64 in the response matches what is
                    // on disk. The using block releases the file lock.
                    using (Image imag = Image.FromFile(filePath))
                    {
                        var imageResponse = new ImageResponse() { Image = ImageHelper.ConvertImageToBase64(imag), FilePath = filePath, ImageFormat = "jpg" };
                        var list = new List<ImageResponse>();
                        list.Add(imageResponse);
                        res.code = 1;
                        res.message = "Success";
                        res.data = list;
                    }
                    return res;
                }
                catch(Exception ex)
                {
                    // Any exception, including one raised by the dialog or by a file operation,
                    // ends with code -100 and the exception message after the prefix.
                    res.code = -100;
                    res.message = "采集异常："+ex.Message;
                    return res;
                }
            });
            var result = await task;
            return result;
        }

        /// <summary>
        /// Same validation, numbering and capture as GetImage, but without cropping. In mode 2 the
        /// frame is edited in FrmImageEdit before anything is written, so filePath receives only
        /// the final image.
        /// </summary>
        public async Task<DialogResponse> GetImage2(RequestInterface req)
        {
            var task = Task.Factory.StartNew(() => {
                var res = new DialogResponse() { code = -1 };
                try
                {
                    if (string.IsNullOrEmpty(req.ImagePath))
                    {
                        res.message = "本地图片目录未设置";
                        return res;
                    }

                    if (string.IsNullOrEmpty(req.BarCode))
                    {
                        res.message = "条形码不能为空";
                        return res;
                    }

                    if (req.VideoDevice == -1)
                    {
                        res.message = "请在客户端参数中设置视频设备";
                        return res;
                    }

                    if (req.VideoPixel == -1)
                    {
                        res.message = "请在客户端参数中设置视频分辨率";
                        return res;
                    }

                    var path = ImageHelper.GetLoaclPath(req.ImagePath, req.AsbitemName);

                    string filePath = string.Format(@"{0}\{1}_{2}.{3}", path, req.BarCode, "0001", "jpg");

                    // Same numbering walk as in GetImage: at most Total-1 steps, and the last
                    // candidate is deleted if every number is taken.
                    if (File.Exists(filePath))
                    {
                        for (int i = 1; i < req.Total; i++)
                        {
                            int b = filePath.LastIndexOf("_");
                            var numString = filePath.Substring(b + 1, 4);
                            int num = Convert.ToInt32(numString);
                            num++;
                            var num2String = Convert.ToString(num).PadLeft(4, '0');
                            filePath = string.Format(@"{0}\{1}_{2}.{3}", path, req.BarCode, num2String, "jpg");
                            if (!File.Exists(filePath)) break;
                        }
                        if (File.Exists(filePath)) File.Delete(filePath);
                    }

                    videoSourcePlayer1 = new VideoSourcePlayer();
                    videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                    if (videoDevices.Count == 0)
                        throw new ApplicationException();

                    videoSource = new VideoCaptureDevice(videoDevices[req.VideoDevice].MonikerString);

                    try
                    {
                        if (videoSource.VideoCapabilities.Length > 0)
                        {
                            var pixelString = string.Empty;
                            var arrListOld = new List<VideoPixelItem>();
                            for (int j = 0; j < videoSource.VideoCapabilities.Length; j++)
                            {
                                pixelString =
                                    string.Format("{0} x {1}",
                                    videoSource.VideoCapabilities[j].FrameSize.Width,
                                    videoSource.VideoCapabilities[j].FrameSize.Height);
                                var pixelItem = new VideoPixelItem() { index = j, text = pixelString };
                                pixelItem.width = videoSource.VideoCapabilities[j].FrameSize.Width;
                                arrListOld.Add(pixelItem);
                            }
                            // As in GetImage, the selection matches on capability index; a missing
                            // match throws inside the try and is swallowed, leaving the resolution
                            // unset.
                            var arrList = arrListOld.OrderByDescending(p => p.width).ToList();
                            var itemVideoPixel = arrList.Where(p => p.index == req.VideoPixel).FirstOrDefault();
                            videoSource.VideoResolution = videoSource.VideoCapabilities[itemVideoPixel.index];
                        }
                    }
                    catch
                    {

                    }


                    videoSourcePlayer1.VideoSource = videoSource;
                    videoSourcePlayer1.Start();


                    // Seconds are converted to milliseconds, so a Delay of 0.5 sleeps 500 ms
                    // before the frame is read.
                    var delay = Convert.ToInt32(1000f * req.Delay);
                    Thread.Sleep(delay);

                    System.Drawing.Bitmap img = videoSourcePlayer1.GetCurrentVideoFrame();
                    videoSourcePlayer1.SignalToStop();
                    videoSourcePlayer1.WaitForStop();
                    videoSourcePlayer1.Dispose();


                    var imageCodecInfo = ImageHelper.GetEncoder(ImageFormat.Jpeg);
                    // Create an Encoder object based on the GUID
                    // for the Quality parameter category.
                    var myEncoder = System.Drawing.Imaging.Encoder.Quality;
                    // Create an EncoderParameters object.
                    // An EncoderParameters object has an array of EncoderParameter
                    // objects. In this case, there is only one
                    // EncoderParameter object in the array.
                    var myEncoderParameters = new EncoderParameters(1);
                    var myEncoderParameter = new EncoderParameter(myEncoder, req.Quality);
                    myEncoderParameters.Param[0] = myEncoderParameter;
                    if (img == null)
                    {
                        res.message = "捕获图片失败，请延长采图延迟时间";
                        return res;
                    }
                    // In mode 2 the frame is encoded into memory and the original Bitmap is
                    // disposed before the dialog opens.
                    if (req.mode == 2)
                    {
                        Bitmap quarterNumber;
                        using (var ms = new MemoryStream())
                        {
                            img.Save(ms, imageCodecInfo, myEncoderParameters);
                            img.Dispose();
                            var frmImage = new FrmImageEdit(ms, filePath);
                            frmImage.ShowDialog();
                            if (frmImage.DialogResult == DialogResult.OK)
                            {
                                // On OK the result is read from the static ImageData.Image; the
                                // Dispose below then disposes that shared object.
                                quarterNumber = ImageData.Image;
                            }
                            else
                            {
                                // On cancel the unedited frame is decoded back from the same
                                // stream. The save stays inside the using block because a Bitmap
                                // decoded from a stream needs that stream to remain open.
                                quarterNumber   = (Bitmap)ImageHelper.GetImage(ms);
                            }
                            frmImage.Dispose();
                            quarterNumber.Save(filePath, imageCodecInfo, myEncoderParameters);
                        }
                        quarterNumber.Dispose();
                    }
                    else
                    {
                        // Modes other than 2 write the captured frame directly with the requested
                        // quality.
                        img.Save(filePath, imageCodecInfo, myEncoderParameters);
                        img.Dispose();
                    }

                    // The saved file is reloaded and returned as a single Base64 ImageResponse
                    // with code 1.
                    using (Image imag = Image.FromFile(filePath))
                    {
                        var imageResponse = new ImageResponse() { Image = ImageHelper.ConvertImageToBase64(imag), FilePath = filePath, ImageFormat = "jpg" };
                        var list = new List<ImageResponse>();
                        list.Add(imageResponse);
                        res.code = 1;
                        res.message = "Success";
                        res.data = list;
                    }
                    return res;
                }
                catch (Exception ex)
                {
                    // Exceptions from the dialog, decoding or saving all return code -100 with the
                    // message prefixed.
                    res.code = -100;
                    res.message = "采集异常："+ex.Message;
                    return res;
                }
            });
            var result = await task;
            return result;
        }
    }
}
