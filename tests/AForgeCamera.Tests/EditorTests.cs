/*
 * Exercises the ImageEdit control inside an FrmImage opened on a generated JPEG. Each command is
 * pressed through Ui, and the source and result images are read from the private picture boxes by
 * reflection. xUnit builds a new instance for each test, so every test gets a fresh photo and
 * form, and Dispose closes the form. Most checks compare bitmaps with Ui.Mean, a channel
 * difference averaged over a sampled grid, so thresholds decide the outcome rather than exact
 * equality. Results and AssertEachDiffers check a group of commands: each must change the source,
 * and each must differ from the others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Customize.Controls;
using MileTor.ImageCollection.AForgeCamera;
using MileTor.ImageCollection.Common;
using Xunit;

namespace AForgeCamera.Tests
{
    /// <summary>The editor's commands, in the dialog the capture calls open, on a photo.</summary>
    public class EditorTests : IDisposable
    {
        readonly FrmImage form;
        readonly ImageEdit editor;

        public EditorTests()
        {
            // A new temp directory per test keeps each form's photo file apart from every other
            // test's.
            var path = Path.Combine(Ui.TempDir(), "photo.jpg");
            // Ui.Photo writes the JPEG at path and returns its bytes, so the form receives both
            // the image stream and its file path.
            form = new FrmImage(Ui.Photo(path), path);
            form.Show();
            // Lets queued window messages run before the editor is looked up and driven.
            Application.DoEvents();
            // Ui.Editor searches the form's control tree for the first ImageEdit.
            editor = Ui.Editor(form);
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Both properties re-read the picture box on every access, so they follow whatever image
        /// the editor shows at that moment.
        /// </summary>
        Bitmap Source => Ui.Source(editor);
        Bitmap Result => Ui.Result(editor);
        T Get<T>(string field) => Ui.Get<T>(editor, field);

        /// <summary>Clicks each item in turn and keeps a copy of each result.</summary>
        Dictionary<string, Bitmap> Results(params string[] items)
        {
            var results = new Dictionary<string, Bitmap>();
            foreach (var item in items)
            {
                Ui.Click(editor, item);
                // A copy is stored so the entry keeps this click's pixels rather than whatever the
                // result box shows after later clicks.
                results[item] = new Bitmap(Result);
            }
            return results;
        }

        /// <summary>
        /// Every result must keep the source size, differ from the unchanged source by a mean above
        /// 5, and differ from every other result by a mean above 1.
        /// </summary>
        void AssertEachDiffers(Dictionary<string, Bitmap> results)
        {
            // The source goes through one JPEG round trip first, so a command that only re-saved
            // the image still scores near zero and fails.
            var unchanged = Ui.Unchanged(Source);
            foreach (var r in results)
            {
                Assert.Equal(Source.Size, r.Value.Size);
                Assert.True(Ui.Mean(unchanged, r.Value) > 5, r.Key + " left the source as it was");
                // The ordinal key comparison visits each pair once: keys A, B and C give A-B, A-C
                // and B-C.
                foreach (var other in results.Where(o => string.CompareOrdinal(o.Key, r.Key) > 0))
                    Assert.True(Ui.Mean(r.Value, other.Value) > 1, r.Key + " gave what " + other.Key + " gave");
            }
        }

        [Fact]
        public void CropShowsTheDraggedRegionWhicheverWayItIsDragged()
        {
            var sourceBox = Get<PictureBox>("pictBoxSour");
            // The first btnCut click turns crop mode on, and drags on the source box then set the
            // result.
            Ui.Click(editor, "btnCut");
            // Both drag directions must give the same region. Its width is 70 - 10 = 60 and its
            // height is 60 - 20 = 40, with the top-left corner at (10, 20).
            foreach (var drag in new[] { (new Point(10, 20), new Point(70, 60)), (new Point(70, 60), new Point(10, 20)) })
            {
                Ui.Drag(sourceBox, drag.Item1, drag.Item2);

                Assert.Equal(new Size(60, 40), Result.Size);
                // Every seventh pixel of the result at (x, y) must equal source pixel (x + 10, y +
                // 20), so drag coordinates must map one to one onto source pixels.
                for (int y = 0; y < 40; y += 7)
                    for (int x = 0; x < 60; x += 7)
                        Assert.Equal(Source.GetPixel(x + 10, y + 20), Result.GetPixel(x, y));
            }

            // The second btnCut click leaves crop mode, so a later drag must not change the 60 x
            // 40 result.
            Ui.Click(editor, "btnCut");
            Ui.Drag(sourceBox, new Point(0, 0), new Point(30, 30));
            Assert.Equal(new Size(60, 40), Result.Size);
        }

        [Fact]
        public void TextTypedInADraggedBoxIsDrawnIntoTheResultAfterACrop()
        {
            var resultBox = Get<PictureBox>("pictureBoxShow");
            Ui.Click(editor, "btnCut");
            // Cropping to 220 x 200 first means the text is drawn onto a cropped result, not onto
            // the source.
            Ui.Drag(Get<PictureBox>("pictBoxSour"), new Point(0, 0), new Point(220, 200));
            int top = 20;
            // The first box is committed by pressing btnText again and the second by pressing
            // btnCut.
            foreach (var commit in new[] { "btnText", "btnCut" })
            {
                Ui.Click(editor, "btnText");
                // A 3 x 4 drag is too small to open a text panel.
                Ui.Drag(resultBox, new Point(20, top), new Point(23, top + 4));
                Assert.Empty(resultBox.Controls);
                // A 160 x 50 drag opens exactly one ExtendedTextPanel.
                Ui.Drag(resultBox, new Point(20, top), new Point(180, top + 50));
                var panel = resultBox.Controls.OfType<ExtendedTextPanel>().Single();
                Assert.True(panel.TransTextBox.Visible);
                panel.TransTextBox.Text = "WWW";
                var before = new Bitmap(Result);

                Ui.Click(editor, commit);

                Assert.Empty(resultBox.Controls);
                // Rows top to top + 50 must change. Rows from top + 60 down to row 200, the
                // cropped height, must stay exactly as they were: rows 80 to 200 on the first pass
                // and rows 140 to 200 on the second.
                Assert.True(Ui.Mean(Crop(before, top, 50), Crop(Result, top, 50)) > 0.5, "no text was drawn when " + commit + " was pressed");
                Assert.True(Ui.Mean(Crop(before, top + 60, 140 - top), Crop(Result, top + 60, 140 - top)) == 0, "text was drawn outside its box");
                // The second box starts at row 80, below the first box's band, so its change is
                // not mixed up with the first text.
                top += 60;
            }
        }

        [Fact]
        public void TextOnAFreshPhotoIsDrawnIntoACopyOfTheSourceAndSaved()
        {
            var resultBox = Get<PictureBox>("pictureBoxShow");
            // The source is copied before the text is added, so it serves as the reference
            // afterwards.
            var source = new Bitmap(Source);
            Ui.Click(editor, "btnText");
            Ui.Drag(resultBox, new Point(20, 20), new Point(180, 70));
            resultBox.Controls.OfType<ExtendedTextPanel>().Single().TransTextBox.Text = "WWW";

            // The second btnText click commits the text. btnSave then closes the dialog with OK
            // and exposes the image through ImageData.Image.
            Ui.Click(editor, "btnText");
            Ui.Click(editor, "btnSave");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(Ui.Mean(Crop(source, 20, 50), Crop(ImageData.Image, 20, 50)) > 0.5, "no text was drawn");
            // The band from row 80 to row 140 lies outside the 20 to 70 text box and must be
            // identical to the source.
            Assert.Equal(0, Ui.Mean(Crop(source, 80, 60), Crop(ImageData.Image, 80, 60)));
        }

        /// <summary>
        /// Returns a full-width band of rows from top to top + height, in the bitmap's own pixel
        /// format.
        /// </summary>
        static Bitmap Crop(Bitmap b, int top, int height) => b.Clone(new Rectangle(0, top, b.Width, height), b.PixelFormat);

        [Fact]
        public void TransformsResizeAndMirrorTheSource()
        {
            // With the default 400 x 300 photo, btnToBig gives 800 x 600. btnToSmall then gives
            // 200 x 150, measured from the source and not from the enlarged result.
            Ui.Click(editor, "btnToBig");
            Assert.Equal(new Size(Source.Width * 2, Source.Height * 2), Result.Size);
            Ui.Click(editor, "btnToSmall");
            Assert.Equal(new Size(Source.Width / 2, Source.Height / 2), Result.Size);

            Ui.Click(editor, "btnmirror");
            // The result must differ from the source as read directly (above 40) yet match it when
            // read mirrored (below 20), which rules out an unchanged image.
            Assert.True(Ui.Mean(Source, Result) > 40);
            Assert.True(Ui.Mean(Source, Result, flipX: true) < 20, "水平旋转 did not mirror the source");
            // The vertical flip is checked against the source, not the mirrored result, so it must
            // start from the source again.
            Ui.Click(editor, "btnvertical");
            Assert.True(Ui.Mean(Source, Result) > 40);
            Assert.True(Ui.Mean(Source, Result, flipY: true) < 20, "垂直旋转 did not flip the source");
        }

        [Fact]
        public void SliderAdjustmentsRedrawTheResultInAPanelThatDragsAndCloses()
        {
            var panel = Get<Panel>("pDialog");
            var slider = Get<TrackBar>("trackBar1");
            // Opens the adjustment panel, sets the slider, then closes the panel through picClose.
            Bitmap Slide(string item, int tenths)
            {
                Ui.Click(editor, item);
                Assert.True(panel.Visible);
                // For example, a Maximum of 100 and 5 tenths gives 50; integer division truncates
                // the value.
                slider.Value = slider.Maximum * tenths / 10;
                // Setting Value does not raise Scroll, so the protected OnScroll is invoked
                // through reflection.
                typeof(TrackBar).GetMethod("OnScroll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(slider, new object[] { EventArgs.Empty });
                // OnClick is protected, so picClose is clicked through reflection; afterwards the
                // panel must be hidden.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(Get<PictureBox>("picClose"), new object[] { EventArgs.Empty });
                Assert.False(panel.Visible);
                return new Bitmap(Result);
            }
            // Every adjustment is applied at half the slider range.
            var results = new[] { "tsmiHue", "tsmiBrightness", "tsmiSaturation", "tsmiEmergence", "tsmiSobelThresholding", "tsmiFixThresholding" }
                .ToDictionary(item => item, item => Slide(item, 5));
            AssertEachDiffers(results);
            // 羽化 at 0 brightens nothing: only the JPEG writes tell the result from the source.
            Assert.InRange(Ui.Mean(Ui.Unchanged(Source), Slide("tsmiEmergence", 0)), 0, 10);

            Ui.Click(editor, "tsmiHue");
            var title = Get<Panel>("pDialogTitle");
            var start = panel.Location;
            // Both the real cursor and the event coordinates move, so the drag works whether the
            // handler reads Cursor.Position or the event's X and Y.
            Cursor.Position = title.PointToScreen(new Point(5, 5));
            Ui.Mouse(title, "MouseDown", 5, 5);
            Cursor.Position = title.PointToScreen(new Point(45, 30));
            Ui.Mouse(title, "MouseMove", 45, 30);
            Ui.Mouse(title, "MouseUp", 45, 30);

            // The panel must move by (45 - 5, 30 - 5) = (40, 25), with 4 pixels of slack on each
            // axis.
            Assert.InRange(panel.Location.X - start.X, 40 - 4, 40 + 4);
            Assert.InRange(panel.Location.Y - start.Y, 25 - 4, 25 + 4);
        }

        [Fact]
        public void FiltersSmoothTheSource()
        {
            var results = Results("tsmiBoxFilter", "tsmiMeanFilter", "tsmiGaussianFilter", "tsmiMedianFilter", "tsmiBilateralFilter");
            // A normalised 5x5 box filter is the 5x5 mean filter.
            Assert.Equal(0, Ui.Mean(results["tsmiBoxFilter"], results["tsmiMeanFilter"]));
            // The box filter is removed because it equals the mean filter exactly and would fail
            // the pairwise check.
            results.Remove("tsmiBoxFilter");
            AssertEachDiffers(results);
        }

        /// <summary>
        /// Each InlineData row is one group passed as the params array. The single-item row gets
        /// only the size check and the changed-from-source check.
        /// </summary>
        [Theory]
        [InlineData("tsmiExpansion", "tsmiCorrosion", "tsmiOpenOperation", "tsmiCloseOperation", "tsmiMorphologicalGradient", "tsmiTopHat", "tsmiBlackHat")]
        [InlineData("tsmiNostalgia", "tsmiFrost", "tsmiCasting", "tsmiGrayscale", "tsmiComic")]
        [InlineData("tsmiSobelX", "tsmiSobelY", "tsmiSobelMode", "tsmiLaplace", "tsmiCanny", "tsmiScharrX", "tsmiScharrY", "tsmiMergeGradients")]
        [InlineData("tsmiSelfThresholding")]
        public void EachCommandOfAGroupGivesItsOwnResult(params string[] items)
        {
            AssertEachDiffers(Results(items));
        }

        [Theory]
        [InlineData("btnSave", true)]
        [InlineData("tsmiSave", false)]
        public void SaveHandsBackTheResultElseTheSource(string save, bool edited)
        {
            // Only the edited case mirrors first. btnSave then returns the result, and tsmiSave
            // with no edit returns the source.
            if (edited)
                Ui.Click(editor, "btnmirror");
            // The expected image is copied before saving and must match ImageData.Image exactly (a
            // mean of 0).
            var expected = new Bitmap(edited ? Result : Source);

            Ui.Click(editor, save);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(0, Ui.Mean(expected, ImageData.Image));
        }

        [Theory]
        [InlineData("btnClose")]
        [InlineData("tsmiClose")]
        public void CloseCancels(string close)
        {
            // Both close commands must end the dialog with Cancel.
            Ui.Click(editor, close);
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
    }
}
