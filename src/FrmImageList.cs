/*
 * Shows image files by name in the left pane and loads the selected one into the editor on the
 * right. Names are added in the order of images, so the list's SelectedIndex is also the index
 * into images; loading happens only through selection changes, which OnLoad triggers for the first
 * entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MileTor.ImageCollection.Common;

namespace MileTor.ImageCollection.AForgeCamera
{
    /// <summary>
    /// 图像列表窗体：SplitContainer 的 Panel1 列出图像，Panel2 放 ImageEdit；选中一项即载入编辑
    /// </summary>
    public class FrmImageList : Form
    {
        private readonly SplitContainer splitContainer = new SplitContainer();
        private readonly ListBox listImages = new ListBox();
        private readonly ImageEdit imageEdit = new ImageEdit();
        private readonly List<SelectImageInfo> images;

        public FrmImageList(List<SelectImageInfo> images)
        {
            this.images = images;
            Name = "FrmImageList";
            Text = "图像列表";
            StartPosition = FormStartPosition.CenterScreen;
            // The width leaves room for the 180-pixel list pane beside the editor.
            ClientSize = new System.Drawing.Size(imageEdit.Width + 200, imageEdit.Height);
            splitContainer.Dock = DockStyle.Fill;
            listImages.Dock = DockStyle.Fill;
            imageEdit.Dock = DockStyle.Fill;
            foreach (var image in images)
                listImages.Items.Add(Path.GetFileName(image.Image.localPathName));
            listImages.SelectedIndexChanged += listImages_SelectedIndexChanged;
            splitContainer.Panel1.Controls.Add(listImages);
            splitContainer.Panel2.Controls.Add(imageEdit);
            Controls.Add(splitContainer);
            splitContainer.SplitterDistance = 180;
        }

        /// <summary>打开时选中并载入第一张图像，列表按钮从一开始就有图像可用</summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (images.Count > 0)
                listImages.SelectedIndex = 0;
        }

        private void listImages_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The index is -1 when the selection is cleared.
            if (listImages.SelectedIndex < 0)
                return;
            var info = images[listImages.SelectedIndex];
            // ReadAllBytes closes the file, so no handle stays open while the image is edited.
            var ms = new MemoryStream(File.ReadAllBytes(info.Image.localPathName));
            // The editor gets the SelectImageInfo here, not a path as in FrmImage.
            imageEdit.LoadImageAndInit(ms, info);
        }
    }
}
