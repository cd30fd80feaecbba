// Stand-in for AForge.NET's camera access: a source of video frames.
using System;
using System.Drawing;

namespace AForge.Video
{
    public interface IVideoSource
    {
        event Action<Bitmap> NewFrame;
        void Start();
        void SignalToStop();
        void WaitForStop();
    }
}
