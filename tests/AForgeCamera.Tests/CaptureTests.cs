/*
 * xUnit tests that call CameraGrah as a host does, on two virtual cameras set through the process
 * environment with no picture, so the frames are drawn patterns. xUnit builds the class anew for
 * each test, so the constructor resets the environment that a test may change. The tests cover the
 * device and resolution lists, file numbering and its limit, cropping, request checks, failure
 * codes, and mode 2, where items are pressed in the dialog that opens before the answer and the
 * file are checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MileTor.ImageCollection.AForgeCamera;
using MileTor.ImageCollection.Common;
using Xunit;

namespace AForgeCamera.Tests
{
    /// <summary>The capture calls as a host makes them, on the virtual cameras of the camera stand-in.</summary>
    public class CaptureTests
    {
        readonly CameraGrah camera = new CameraGrah();
        readonly string dir = Ui.TempDir();

        public CaptureTests()
        {
            // Front's sizes are not in width order, which the resolution test relies on; Back has
            // a single size.
            Environment.SetEnvironmentVariable("VIRTUAL_CAMERAS", "Front=320x240,1280x720,640x480;Back=160x120");
            Environment.SetEnvironmentVariable("VIRTUAL_CAMERA_PICTURE", null);
        }

        /// <summary>
        /// Corners (10, 20) and (110, 80) give a 100 x 60 crop, VideoPixel 2 is 640 x 480 in
        /// Front's list, and Total 3 caps the numbering.
        /// </summary>
        internal static RequestInterface Request(string dir, int mode = 1) => new RequestInterface
        {
            ImagePath = dir, BarCode = "BC7", AsbitemName = "chest", VideoDevice = 0, VideoPixel = 2, Total = 3,
            Delay = 0.5, Quality = 90, TopLeftX = 10, TopLeftY = 20, BottomRightX = 110, BottomRightY = 80, mode = mode
        };

        internal static Bitmap Decoded(DialogResponse res)
        {
            Assert.True(res.code == 1, res.message);
            var image = ((List<ImageResponse>)res.data).Single();
            Assert.Equal("jpg", image.ImageFormat);
            return new Bitmap(new MemoryStream(Convert.FromBase64String(image.Image)));
        }

        static string FilePath(DialogResponse res) => ((List<ImageResponse>)res.data).Single().FilePath;

        [Fact]
        public async Task ListsDevicesAndSaysWhenThereIsNone()
        {
            var res = await camera.GetDeviceVideoList();
            Assert.Equal(1, res.code);
            Assert.Equal(new[] { "0 Front", "1 Back" }, ((List<DeviceItem>)res.data).Select(d => d.index + " " + d.text));

            // With no cameras the answer is -1 with a message instead of an empty list.
            Environment.SetEnvironmentVariable("VIRTUAL_CAMERAS", null);
            res = await camera.GetDeviceVideoList();
            Assert.Equal(-1, res.code);
            Assert.Equal("无视频输入设备", res.message);
        }

        [Fact]
        public async Task ListsResolutionsWidestFirstWithTheirOwnIndex()
        {
            var res = await camera.GetPixelVideoList(0);
            Assert.Equal(1, res.code);
            // Widest first, each with its place in the original list: 1280 x 720 was second, 640 x
            // 480 third and 320 x 240 first.
            Assert.Equal(new[] { "1 1280 x 720", "2 640 x 480", "0 320 x 240" },
                ((List<VideoPixelItem>)res.data).Select(p => p.index + " " + p.text));
        }

        [Fact]
        public async Task CaptureNumbersPhotosAndCropsThemToTheRectangle()
        {
            var first = await camera.GetImage(Request(dir));
            var second = await camera.GetImage(Request(dir));

            Assert.Equal("Success", first.message);
            Assert.EndsWith("BC7_0001.jpg", FilePath(first));
            Assert.EndsWith("BC7_0002.jpg", FilePath(second));
            Assert.StartsWith(ImageHelper.GetLoaclPath(dir, "chest"), FilePath(first));
            // Both the saved file and the returned image are the 100 x 60 crop.
            using (var file = new Bitmap(FilePath(second)))
                Assert.Equal(new Size(100, 60), file.Size);
            Assert.Equal(new Size(100, 60), Decoded(second).Size);
        }

        [Fact]
        public async Task CapturePastTotalReplacesTheLastPhoto()
        {
            var paths = new List<string>();
            for (int i = 0; i < 4; i++)
                paths.Add(FilePath(await camera.GetImage(Request(dir))));

            Assert.EndsWith("BC7_0003.jpg", paths[2]);
            // With Total 3 the fourth capture reuses number 3 and overwrites that file.
            Assert.Equal(paths[2], paths[3]);
            Assert.False(File.Exists(paths[2].Replace("_0003", "_0004")));
        }

        [Fact]
        public async Task CaptureChecksItsRequest()
        {
            var cases = new Dictionary<string, Action<RequestInterface>>
            {
                ["本地图片目录未设置"] = r => r.ImagePath = "",
                ["条形码不能为空"] = r => r.BarCode = "",
                ["请在客户端参数中设置视频设备"] = r => r.VideoDevice = -1,
                ["请在客户端参数中设置视频分辨率"] = r => r.VideoPixel = -1,
            };
            foreach (var c in cases)
            {
                var req = Request(dir);
                c.Value(req);
                // Both capture calls check the request the same way; the two awaits run one after
                // the other.
                foreach (var res in new[] { await camera.GetImage(req), await camera.GetImage2(req) })
                {
                    Assert.Equal(-1, res.code);
                    Assert.Equal(c.Key, res.message);
                }
            }
            Assert.Empty(Directory.GetFiles(dir, "*.jpg", SearchOption.AllDirectories));
        }

        [Fact]
        public async Task CaptureWithoutAFrameOrADeviceSaysWhy()
        {
            var req = Request(dir);
            // With no delay no frame has arrived yet; the stub delivers its first frame after 100
            // ms.
            req.Delay = 0;
            var res = await camera.GetImage(req);
            Assert.Equal(-1, res.code);
            Assert.Equal("捕获图片失败，请延长采图延迟时间", res.message);

            req = Request(dir);
            // Only two cameras exist, so device 5 fails inside the call and comes back as code
            // -100.
            req.VideoDevice = 5;
            res = await camera.GetImage2(req);
            Assert.Equal(-100, res.code);
            Assert.StartsWith("采集异常：", res.message);
        }

        [Fact]
        public async Task Capture2SavesTheWholeFrameAtTheChosenResolution()
        {
            // GetImage2 does not crop: it saves the whole frame at resolution index 2.
            var res = await camera.GetImage2(Request(dir));

            Assert.EndsWith("BC7_0001.jpg", FilePath(res));
            using (var file = new Bitmap(FilePath(res)))
                Assert.Equal(new Size(640, 480), file.Size);
            Assert.Equal(new Size(640, 480), Decoded(res).Size);
        }

        /// <summary>
        /// Captures with mode 2 and, in the dialog that opens, presses the given items. Gives the
        /// answer, the photo file while the dialog was open and after, and the source preview's size.
        /// </summary>
        async Task<(DialogResponse answer, byte[] before, Bitmap after, Size source)> CaptureAndEdit(bool whole, params string[] items)
        {
            // The capture is started but not awaited, so it can open its dialog while the test
            // looks for it.
            var task = whole ? camera.GetImage2(Request(dir, 2)) : camera.GetImage(Request(dir, 2));
            var form = Ui.WaitForForm("FrmImage");
            // The expected file is number 1; each call deletes it before returning, so a second
            // call in the same test expects number 1 again.
            var path = ImageHelper.GetLoaclPath(dir, "chest") + "\\BC7_0001.jpg";
            byte[] before = null;
            var source = Size.Empty;
            // Invoke runs the block on the dialog's thread, where its controls may be touched.
            form.Invoke((Action)(() =>
            {
                // GetImage has already saved the crop while the dialog is open; GetImage2 has not
                // yet saved the frame, as the first whole-frame test checks.
                before = File.Exists(path) ? File.ReadAllBytes(path) : null;
                var editor = Ui.Editor(form);
                source = Ui.Source(editor).Size;
                foreach (var item in items)
                    Ui.Click(editor, item);
            }));
            var answer = await task;
            Assert.Equal(path, FilePath(answer));
            // Reading through memory leaves the file unlocked for the delete below.
            var after = new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
            if (before != null)
                Assert.Equal(before.SequenceEqual(File.ReadAllBytes(path)), items.Last() == "btnClose");
            File.Delete(path);
            return (answer, before, after, source);
        }

        [Fact]
        public async Task CaptureInMode2SavesTheEditedPhotoOrKeepsIt()
        {
            var saved = await CaptureAndEdit(false, "btnToSmall", "btnSave");
            Assert.Equal(new Size(100, 60), saved.source);
            // Halving 100 x 60 gives 50 x 30, which is saved to the file and returned.
            Assert.Equal(new Size(50, 30), saved.after.Size);
            Assert.Equal(new Size(50, 30), Decoded(saved.answer).Size);

            var closed = await CaptureAndEdit(false, "btnToSmall", "btnClose");
            Assert.NotNull(closed.before);
            // Closing keeps and returns the crop as captured.
            Assert.Equal(new Size(100, 60), Decoded(closed.answer).Size);
        }

        [Fact]
        public async Task Capture2InMode2SavesTheEditedFrameOrTheFrameAsTaken()
        {
            var saved = await CaptureAndEdit(true, "btnToSmall", "btnSave");
            Assert.Null(saved.before);
            // The edited frame is half the size of the image shown in the dialog.
            Assert.Equal(new Size(saved.source.Width / 2, saved.source.Height / 2), saved.after.Size);
            Assert.Equal(saved.after.Size, Decoded(saved.answer).Size);

            var closed = await CaptureAndEdit(true, "btnToSmall", "btnClose");
            // Closing saves the frame as taken, at 640 x 480.
            Assert.Equal(new Size(640, 480), closed.after.Size);
            Assert.Equal(new Size(640, 480), Decoded(closed.answer).Size);
        }
    }
}
