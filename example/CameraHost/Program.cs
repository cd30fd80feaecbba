/*
 * Maps the first command-line argument to one camera library call, blocks on its task's Result and
 * prints the answer's code, message and any device, resolution or image entries in its data. The
 * list command instead shows every .jpg of a folder, sorted by path, in the image list dialog. The
 * exit code is 0 after a command and 2 when the command is missing or unknown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using MileTor.ImageCollection.AForgeCamera;
using MileTor.ImageCollection.Common;

namespace CameraHost
{
    /// <summary>
    /// An example host: turns its command line into the library's calls and prints what they answer.
    ///   devices | pixels DEVICE | capture NAME=VALUE... | capture2 NAME=VALUE... | list FOLDER
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms dialogs such as the list window need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            var camera = new CameraGrah();
            // With no arguments FirstOrDefault gives null, which falls to the usage text.
            switch (args.FirstOrDefault())
            {
                case "devices":
                    // Result waits here because Main is not async.
                    Print(camera.GetDeviceVideoList().Result);
                    return 0;
                case "pixels":
                    Print(camera.GetPixelVideoList(int.Parse(args[1])).Result);
                    return 0;
                case "capture":
                    Print(camera.GetImage(Request(args)).Result);
                    return 0;
                case "capture2":
                    Print(camera.GetImage2(Request(args)).Result);
                    return 0;
                case "list":
                    var images = Directory.GetFiles(args[1], "*.jpg").OrderBy(f => f)
                        .Select(f => new SelectImageInfo { Image = new LocalImage { localPathName = f } }).ToList();
                    new FrmImageList(images).ShowDialog();
                    return 0;
                default:
                    Console.WriteLine("usage: devices | pixels DEVICE | capture NAME=VALUE... | capture2 NAME=VALUE... | list FOLDER");
                    return 2;
            }
        }

        /// <summary>The request's fields, given as NAME=VALUE.</summary>
        static RequestInterface Request(string[] args)
        {
            var req = new RequestInterface();
            foreach (var arg in args.Skip(1))
            {
                var at = arg.IndexOf('=');
                var field = typeof(RequestInterface).GetProperty(arg.Substring(0, at));
                // GetProperty matches the name exactly, so the lowercase field must be written as
                // mode; the invariant culture makes Delay=0.5 parse with a dot on any locale, and
                // Total=3 becomes the int 3.
                field.SetValue(req, Convert.ChangeType(arg.Substring(at + 1), field.PropertyType, CultureInfo.InvariantCulture));
            }
            return req;
        }

        static void Print(DialogResponse res)
        {
            Console.WriteLine("code: {0}  message: {1}", res.code, res.message);
            // data is typed object; anything that is not a list prints no entries.
            foreach (var item in res.data as IEnumerable ?? new object[0])
            {
                if (item is DeviceItem device)
                    Console.WriteLine("  {0}  {1}", device.index, device.text);
                if (item is VideoPixelItem pixel)
                    Console.WriteLine("  {0}  {1}", pixel.index, pixel.text);
                if (item is ImageResponse image)
                    using (var decoded = Image.FromStream(new MemoryStream(Convert.FromBase64String(image.Image))))
                        Console.WriteLine("  {0}  {1} x {2} {3}", image.FilePath, decoded.Width, decoded.Height, image.ImageFormat);
            }
        }
    }
}
