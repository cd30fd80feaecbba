using System.IO;

namespace MileTor.ImageCollection.AForgeCamera
{
    /// <summary>
    /// 采图后编辑的对话框，与 FrmImage 相同（ImageEdit 只对名为 "FrmImage" 的窗体以 OK 关闭）
    /// </summary>
    public class FrmImageEdit : FrmImage
    {
        public FrmImageEdit(MemoryStream ms, string filePath) : base(ms, filePath)
        {
        }
    }
}
