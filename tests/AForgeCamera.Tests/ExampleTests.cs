/*
 * Runs the CameraHost assembly's entry point in-process with command-line arguments and captures
 * what it writes to Console.Out. The original writer is restored in finally, even if the entry
 * point throws. The test sets one camera named Front with two sizes through VIRTUAL_CAMERAS, then
 * checks the printed lines.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace AForgeCamera.Tests
{
    /// <summary>The example host, run as from its command line.</summary>
    public class ExampleTests
    {
        static string Run(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The argument array is wrapped in an object array so Main receives it as its
                // single string[] parameter.
                Assembly.Load("CameraHost").EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void CommandsPrintWhatTheCallsAnswer()
        {
            Environment.SetEnvironmentVariable("VIRTUAL_CAMERAS", "Front=640x480,320x240");
            var dir = Ui.TempDir();

            Assert.Contains("  0  Front", Run("devices"));
            Assert.Contains("  1  320 x 240", Run("pixels", "0"));
            // The crop corners (10,10) and (60,40) give the expected 50 x 30 image, named after
            // the bar code with a four-digit counter.
            var capture = new[] { "capture", "ImagePath=" + dir, "BarCode=A1", "VideoDevice=0", "VideoPixel=1", "Total=2", "Delay=0.5", "Quality=90",
                "TopLeftX=10", "TopLeftY=10", "BottomRightX=60", "BottomRightY=40", "mode=1" };
            Assert.Contains("A1_0001.jpg  50 x 30 jpg", Run(capture));
            // Index 2 is the BarCode argument; an empty value must print code -1 with its message.
            capture[2] = "BarCode=";
            Assert.Contains("code: -1  message: 条形码不能为空", Run(capture));
        }
    }
}
