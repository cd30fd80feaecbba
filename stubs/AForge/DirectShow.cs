// Stand-in for AForge.NET's camera access: the video input devices, here the virtual cameras of
// AForge.VirtualCameras, each delivering frames on its own thread once started.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public string Name { get; set; }
        public string MonikerString { get; set; }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        public FilterInfoCollection(Guid category)
        {
            // Devices come from VIRTUAL_CAMERAS and other categories give an empty list, where
            // AForge enumerates the DirectShow devices of the category.
            if (category != FilterCategory.VideoInputDevice) return;
            var cameras = VirtualCameras.Read();
            for (int i = 0; i < cameras.Count; i++)
                Add(new FilterInfo { Name = cameras[i].Key, MonikerString = "virtual:" + i });
        }
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
    }

    public class VideoCaptureDevice : IVideoSource
    {
        private const int FrameInterval = 100;
        private readonly string name;
        private Thread thread;
        private volatile bool stopping;

        public VideoCaptureDevice(string monikerString)
        {
            // Only this stub's virtual:N monikers work here; a DirectShow moniker makes int.Parse
            // throw, unlike AForge, which opens that device.
            var camera = VirtualCameras.Read()[int.Parse(monikerString.Substring("virtual:".Length))];
            name = camera.Key;
            VideoCapabilities = Array.ConvertAll(camera.Value, size => new VideoCapabilities { FrameSize = size });
        }

        public VideoCapabilities[] VideoCapabilities { get; }
        public VideoCapabilities VideoResolution { get; set; }
        /// <summary>
        /// Handlers get the bitmap itself and it is never disposed here, unlike AForge, whose
        /// NewFrame passes NewFrameEventArgs and disposes the frame once the handlers return.
        /// </summary>
        public event Action<Bitmap> NewFrame;

        public void Start()
        {
            var resolution = VideoResolution ?? (VideoCapabilities.Length > 0 ? VideoCapabilities[0] : null);
            if (resolution == null || thread != null) return;
            stopping = false;
            thread = new Thread(() => Run(resolution.FrameSize)) { IsBackground = true };
            thread.Start();
        }

        public void SignalToStop() => stopping = true;

        public void WaitForStop()
        {
            thread?.Join();
            thread = null;
        }

        private void Run(Size size)
        {
            var path = VirtualCameras.Picture;
            using (var picture = string.IsNullOrEmpty(path) ? null : Image.FromFile(path))
            {
                for (int frame = 0; ; frame++)
                {
                    Thread.Sleep(FrameInterval);
                    if (stopping) return;
                    var bitmap = new Bitmap(size.Width, size.Height);
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        if (picture != null)
                            g.DrawImage(picture, 0, 0, size.Width, size.Height);
                        else
                            DrawPattern(g, size, frame);
                    }
                    NewFrame?.Invoke(bitmap);
                }
            }
        }

        private void DrawPattern(Graphics g, Size size, int frame)
        {
            var area = new Rectangle(Point.Empty, size);
            using (var gradient = new LinearGradientBrush(area, Color.OrangeRed, Color.SteelBlue, LinearGradientMode.ForwardDiagonal))
                g.FillRectangle(gradient, area);
            int step = Math.Max(1, size.Width / 8);
            for (int x = 0; x < size.Width; x += 2 * step)
                g.FillRectangle(Brushes.White, x, size.Height / 2, step, size.Height / 8);
            g.FillEllipse(Brushes.Yellow, (frame * 7) % size.Width, size.Height / 5, size.Height / 4, size.Height / 4);
            g.DrawString(name, SystemFonts.DefaultFont, Brushes.Black, 4, 4);
        }
    }
}
