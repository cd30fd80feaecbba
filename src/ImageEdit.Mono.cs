using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace MileTor.ImageCollection.AForgeCamera
{
    public partial class ImageEdit
    {
        private const int RTLD_NOW = 2, RTLD_DEEPBIND = 8;

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        /// <summary>
        /// Under Mono on Linux, libgdiplus puts the system's libjpeg into the global symbol scope,
        /// and libOpenCvSharpExtern, which carries its own libjpeg, would bind to it and then fail
        /// to read or write JPEG files. Loading it here, after libgdiplus and bound to its own
        /// symbols, keeps the two apart.
        /// </summary>
        static ImageEdit()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
                return;
            using (new Bitmap(1, 1)) { }
            var library = Path.Combine(Path.GetDirectoryName(typeof(ImageEdit).Assembly.Location), "libOpenCvSharpExtern.so");
            if (File.Exists(library))
                dlopen(library, RTLD_NOW | RTLD_DEEPBIND);
        }
    }
}
