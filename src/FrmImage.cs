/*
 * Modal editor dialog: one ImageEdit fills a form sized to it and receives the stream and path at
 * construction.
 */
using System.IO;
using System.Windows.Forms;

namespace MileTor.ImageCollection.AForgeCamera
{
    /// <summary>
    /// 图像编辑对话框：ImageEdit 直接放在名为 "FrmImage" 的窗体上，保存时以 OK 关闭
    /// </summary>
    public class FrmImage : Form
    {
        private readonly ImageEdit imageEdit = new ImageEdit();

        public FrmImage(MemoryStream ms, string filePath)
        {
            // The tests find this dialog by this name.
            Name = "FrmImage";
            Text = "图像编辑";
            ClientSize = imageEdit.Size;
            StartPosition = FormStartPosition.CenterScreen;
            imageEdit.Dock = DockStyle.Fill;
            Controls.Add(imageEdit);
            // Rewinds a stream the caller may have just written.
            ms.Position = 0;
            imageEdit.LoadImageAndInit(ms, filePath);
        }
    }
}
