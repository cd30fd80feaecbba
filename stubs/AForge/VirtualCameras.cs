// Stand-in for AForge.NET's camera access: the virtual cameras, read from settings.
// VIRTUAL_CAMERAS names each camera and its frame sizes, e.g. "Front=1280x720,640x480;Back=320x240";
// unset or empty means no camera. VIRTUAL_CAMERA_PICTURE names a picture file the frames are drawn from.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AForge
{
    public static class VirtualCameras
    {
        public static List<KeyValuePair<string, Size[]>> Read()
        {
            var cameras = new List<KeyValuePair<string, Size[]>>();
            var setting = Environment.GetEnvironmentVariable("VIRTUAL_CAMERAS") ?? "";
            foreach (var camera in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = camera.Split('=');
                var sizes = new List<Size>();
                foreach (var size in (parts.Length > 1 ? parts[1] : "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var wh = size.Trim().ToLowerInvariant().Split('x');
                    sizes.Add(new Size(int.Parse(wh[0]), int.Parse(wh[1])));
                }
                cameras.Add(new KeyValuePair<string, Size[]>(parts[0].Trim(), sizes.ToArray()));
            }
            return cameras;
        }

        public static string Picture => Environment.GetEnvironmentVariable("VIRTUAL_CAMERA_PICTURE");
    }
}
