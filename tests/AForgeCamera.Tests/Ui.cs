/*
 * Helpers shared by the editor, list and example tests. They read the editor's private fields by
 * reflection, press its toolbar and menu items, raise protected mouse handlers, generate a test
 * photo and compare bitmaps. Press installs its own SynchronizationContext for one click, so
 * continuations from async handlers queue up and run as the test pumps. During the click, a timer
 * closes any message box and keeps its text. The assembly attribute makes tests run one at a time,
 * since they share open forms, the cursor, ImageData and environment variables.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MileTor.ImageCollection.AForgeCamera;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AForgeCamera.Tests
{
    /// <summary>Drives the editor as a user would: its own buttons, menu items and mouse handlers.</summary>
    static class Ui
    {
        /// <summary>
        /// Covers public and non-public instance members alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, Any).GetValue(owner);

        /// <summary>
        /// Checks direct children first, then searches each child in turn, and returns null when no
        /// ImageEdit exists.
        /// </summary>
        public static ImageEdit Editor(Control host) =>
            host.Controls.OfType<ImageEdit>().FirstOrDefault()
            ?? host.Controls.Cast<Control>().Select(Editor).FirstOrDefault(e => e != null);

        /// <summary>Clicks a toolbar button or menu item; a message box (the editor's error path) fails the test.</summary>
        public static void Click(ImageEdit editor, string item)
        {
            // Click is Press with no completion condition, plus a failure when any message box
            // appeared.
            var shown = Press(editor, item);
            Assert.True(shown == null, item + " showed a message: " + shown);
        }

        /// <summary>
        /// Clicks the item, pumps messages until done (when given) and answers the message box it
        /// showed, if any. Awaits in the handler continue on this thread, as on a UI thread.
        /// </summary>
        public static string Press(ImageEdit editor, string item, Func<bool> done = null)
        {
            string shown = null;
            var previous = SynchronizationContext.Current;
            // Async handlers started by the click post their continuations here instead of to
            // another thread.
            var ui = new UiContext();
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                // The Windows Forms timer only ticks while messages are pumped, including inside
                // MessageBox.Show's modal loop, so it can close a box that blocks the click.
                using (var watch = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    watch.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        {
                            // The reported text joins every string field of the box form with
                            // spaces.
                            shown = string.Join(" ", box.GetType().GetFields(Any).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                            box.Close();
                        }
                    };
                    watch.Start();
                    Get<ToolStripItem>(editor, item).PerformClick();
                    // Without done the loop does not run. With done it runs at most 400 rounds of
                    // 25 ms, and a timeout is not reported here, so callers assert afterwards.
                    for (int i = 0; i < 400 && done != null && !done(); i++)
                    {
                        Application.DoEvents();
                        ui.RunPosted();
                        Thread.Sleep(25);
                    }
                    // A last pump lets pending messages settle before the timer is disposed.
                    Application.DoEvents();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            return shown;
        }

        /// <summary>
        /// Post only queues work, which runs when RunPosted is called. Work posted while draining
        /// also runs before RunPosted returns.
        /// </summary>
        class UiContext : SynchronizationContext
        {
            readonly System.Collections.Concurrent.ConcurrentQueue<Action> posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));

            public void RunPosted()
            {
                while (posted.TryDequeue(out var action))
                    action();
            }
        }

        public static void Mouse(Control control, string name, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // The protected On handler is invoked with one click and no wheel delta.
            typeof(Control).GetMethod("On" + name, Any).Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        public static void Drag(Control control, Point from, Point to)
        {
            Mouse(control, "MouseDown", from.X, from.Y);
            // Also moves through the midpoint, for example (40, 40) when dragging from (10, 20) to
            // (70, 60).
            Mouse(control, "MouseMove", (from.X + to.X) / 2, (from.Y + to.Y) / 2);
            Mouse(control, "MouseMove", to.X, to.Y);
            Mouse(control, "MouseUp", to.X, to.Y);
        }

        public static Bitmap Source(ImageEdit editor) => (Bitmap)Get<PictureBox>(editor, "pictBoxSour").Image;
        public static Bitmap Result(ImageEdit editor) => (Bitmap)Get<PictureBox>(editor, "pictureBoxShow").Image;

        /// <summary>A photo with edges, gradients and colour, saved as JPEG; its bytes are returned.</summary>
        public static MemoryStream Photo(string path, int width = 400, int height = 300)
        {
            // Draws a gradient, an ellipse, two bars and 4000 random 2 x 2 dots. The fixed seed of
            // 7 draws the same photo every run.
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, width, height), Color.OrangeRed, Color.SteelBlue, 45f))
                {
                    g.FillRectangle(brush, 0, 0, width, height);
                    g.FillEllipse(Brushes.Yellow, 40, 40, 120, 90);
                    g.FillRectangle(Brushes.Black, 200, 60, 60, 150);
                    g.FillRectangle(Brushes.White, 60, 180, 100, 40);
                    var random = new Random(7);
                    for (int i = 0; i < 4000; i++)
                        using (var dot = new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))))
                            g.FillRectangle(dot, random.Next(width), random.Next(height), 2, 2);
                }
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            // The returned stream is independent of the file, since it reads the saved bytes into
            // memory.
            return new MemoryStream(File.ReadAllBytes(path));
        }

        /// <summary>The mean difference of the two images' channels, b read mirrored where asked.</summary>
        public static double Mean(Bitmap a, Bitmap b, bool flipX = false, bool flipY = false)
        {
            // Samples every third pixel on each axis. n grows by 3 per sample, one for each
            // channel, so the result is a per-channel mean from 0 to 255. For example, every
            // channel off by 6 gives 18 / 3 = 6.
            Assert.Equal(a.Size, b.Size);
            double sum = 0;
            int n = 0;
            for (int y = 0; y < a.Height; y += 3)
                for (int x = 0; x < a.Width; x += 3, n += 3)
                {
                    Color p = a.GetPixel(x, y), q = b.GetPixel(flipX ? b.Width - 1 - x : x, flipY ? b.Height - 1 - y : y);
                    sum += Math.Abs(p.R - q.R) + Math.Abs(p.G - q.G) + Math.Abs(p.B - q.B);
                }
            return sum / n;
        }

        /// <summary>The source as every command writes it before its work (a JPEG): a command that did nothing shows just this.</summary>
        public static Bitmap Unchanged(Bitmap source)
        {
            // One JPEG encode and decode of the source.
            var ms = new MemoryStream();
            source.Save(ms, ImageFormat.Jpeg);
            return new Bitmap(ms);
        }

        public static string TempDir()
        {
            // A fresh directory under the temp path for each call; nothing here deletes it.
            var dir = Path.Combine(Path.GetTempPath(), "aforgecamera-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Waits for the open form with that name, as the capture calls open it on their own thread.</summary>
        public static Form WaitForForm(string name)
        {
            // Polls up to 200 times at 50 ms, about ten seconds. The form must be visible and have
            // a window handle, otherwise a TimeoutException is thrown.
            for (int i = 0; i < 200; i++)
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible);
                if (form != null && form.IsHandleCreated) return form;
                Thread.Sleep(50);
            }
            throw new TimeoutException(name + " did not open");
        }
    }
}
