// Stand-in for AForge.NET's camera access: the player that runs a video source and keeps its
// latest frame.
using System.Drawing;
using AForge.Video;

namespace AForge.Controls
{
    /// <summary>
    /// A plain class that only keeps the latest frame, unlike AForge's VideoSourcePlayer, a Windows
    /// Forms control that also paints it.
    /// </summary>
    public class VideoSourcePlayer
    {
        private readonly object sync = new object();
        private Bitmap current;
        private IVideoSource videoSource;

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null) videoSource.NewFrame -= OnNewFrame;
                videoSource = value;
                if (videoSource != null) videoSource.NewFrame += OnNewFrame;
            }
        }

        public void Start() => videoSource?.Start();
        public void SignalToStop() => videoSource?.SignalToStop();
        public void WaitForStop() => videoSource?.WaitForStop();

        public void Dispose()
        {
            VideoSource = null;
            lock (sync)
            {
                current?.Dispose();
                current = null;
            }
        }

        public Bitmap GetCurrentVideoFrame()
        {
            lock (sync)
                return current == null ? null : (Bitmap)current.Clone();
        }

        private void OnNewFrame(Bitmap frame)
        {
            lock (sync)
            {
                current?.Dispose();
                current = frame;
            }
        }
    }
}
