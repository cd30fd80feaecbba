/*
 * Opens FrmImageList on two generated JPEGs, 160 and 120 pixels wide, so a width shows which image
 * was loaded or rewritten. An ImageServer listens on a free local port, and IMAGE_SERVER_URL names
 * it before the form exists. The ListBox in Panel1 of the SplitContainer picks the image, and the
 * editor sits in Panel2. EditAndSaveTheSecond edits and saves the second image, and the tests then
 * check the server's received directory against the local dir. Dispose closes the form and stops
 * the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MileTor.ImageCollection.AForgeCamera;
using MileTor.ImageCollection.Common;
using Xunit;

namespace AForgeCamera.Tests
{
    /// <summary>FrmImageList as a host opens it, its uploads going to the image server stand-in.</summary>
    public class ImageListTests : IDisposable
    {
        readonly string dir = Ui.TempDir();
        readonly string received = Ui.TempDir();
        readonly ImageServer.ImageServer server;
        readonly FrmImageList form;
        readonly SplitContainer split;
        readonly ImageEdit editor;

        public ImageListTests()
        {
            // Port 0 asks the operating system for a free port. The listener is stopped again, so
            // the server can bind that port.
            var port = FreePort();
            server = new ImageServer.ImageServer(port, received);
            server.Start();
            Environment.SetEnvironmentVariable("IMAGE_SERVER_URL", "http://127.0.0.1:" + port + "/upload");
            var images = new List<SelectImageInfo>();
            foreach (var name in new[] { "first.jpg", "second.jpg" })
            {
                Ui.Photo(Path.Combine(dir, name), name == "first.jpg" ? 160 : 120, 90);
                // Each entry carries only the local path of its file.
                images.Add(new SelectImageInfo { Image = new LocalImage { localPathName = Path.Combine(dir, name) } });
            }
            form = new FrmImageList(images);
            form.Show();
            Application.DoEvents();
            split = form.Controls.OfType<SplitContainer>().Single();
            editor = Ui.Editor(split.Panel2);
        }

        public void Dispose()
        {
            form.Dispose();
            server.Stop();
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Picks the second image, mirrors it and saves; answers the edited image and the message shown, if any.</summary>
        (Bitmap edited, string message) EditAndSaveTheSecond()
        {
            split.Panel1.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
            // A width of 120 confirms that the list selection loaded the second image.
            Assert.Equal(120, Ui.Source(editor).Width);
            Ui.Click(editor, "btnmirror");
            var edited = new Bitmap(Ui.Result(editor));
            var save = Ui.Get<ToolStripItem>(editor, "btnSave");
            // Press pumps messages and posted continuations until btnSave is enabled, for at most
            // about ten seconds. It returns any message box text.
            var message = Ui.Press(editor, "btnSave", () => save.Enabled);
            // Fails if the wait timed out rather than btnSave being enabled again.
            Assert.True(save.Enabled);
            return (edited, message);
        }

        /// <summary>
        /// The file is loaded from in-memory bytes, so the bitmap holds no lock on it.
        /// </summary>
        static Bitmap Read(string path) => new Bitmap(new MemoryStream(File.ReadAllBytes(path)));

        [Fact]
        public void SavingThePickedImageUploadsTheEditAndRewritesItsFile()
        {
            var (edited, message) = EditAndSaveTheSecond();

            Assert.Null(message);
            // Exactly one file must arrive, named like the local file. The uploaded bytes must
            // equal the rewritten local file.
            Assert.Equal(new[] { "second.jpg" }, Directory.GetFiles(received).Select(Path.GetFileName));
            var uploaded = File.ReadAllBytes(Path.Combine(received, "second.jpg"));
            Assert.Equal(uploaded, File.ReadAllBytes(Path.Combine(dir, "second.jpg")));
            // The threshold of 15 allows for JPEG loss between the edited bitmap and the stored
            // file.
            Assert.True(Ui.Mean(edited, Read(Path.Combine(received, "second.jpg"))) < 15);
            Assert.Equal(160, Read(Path.Combine(dir, "first.jpg")).Width);
        }

        [Fact]
        public void AFailedUploadKeepsTheEditInTheFileAndSaveUsable()
        {
            // Stopping the server first makes the upload fail. A message must then appear, nothing
            // may arrive, and the local file must still hold the edit.
            server.Stop();

            var (edited, message) = EditAndSaveTheSecond();

            Assert.NotNull(message);
            Assert.Empty(Directory.GetFiles(received));
            Assert.True(Ui.Mean(edited, Read(Path.Combine(dir, "second.jpg"))) < 15);
        }

        [Fact]
        public void AnUnsavedEditNeitherRewritesItsImageNorFollowsToTheNext()
        {
            // The first image is enlarged but not saved before switching, and the result box must
            // then be empty.
            Ui.Click(editor, "btnToBig");
            split.Panel1.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
            Assert.Null(Ui.Result(editor));

            var save = Ui.Get<ToolStripItem>(editor, "btnSave");
            // Saving with nothing edited shows no message and leaves both files at their original
            // widths.
            Assert.Null(Ui.Press(editor, "btnSave", () => save.Enabled));
            Assert.Equal(120, Read(Path.Combine(dir, "second.jpg")).Width);
            Assert.Equal(160, Read(Path.Combine(dir, "first.jpg")).Width);
        }

        [Fact]
        public void OpensOnTheFirstImageListHidesAndShowsTheListAndCloseCancels()
        {
            // The form opens on the first image, which is 160 pixels wide.
            Assert.Equal(160, Ui.Source(editor).Width);
            Assert.True(Ui.Get<ToolStripItem>(editor, "btnList").Visible);
            Ui.Click(editor, "btnList");
            Assert.True(split.Panel1Collapsed);
            Ui.Click(editor, "btnList");
            Assert.False(split.Panel1Collapsed);

            Ui.Click(editor, "btnClose");
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
        }
    }
}
