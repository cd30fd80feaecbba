/*
 * Hosts an image editor: the loaded photo appears on the left in pictBoxSour, and the output of
 * the latest operation appears on the right in pictureBoxShow. Each transform writes the left
 * preview to a JPEG scratch file in the temp folder. An OpenCV operation then overwrites that
 * file, and the result is read back into Bi, which becomes the right-hand image. Crop and text
 * modes are exclusive toggles that attach and detach mouse handlers on the two picture boxes.
 * Slider effects share one floating panel, and trackBarType tells trackBar1_Scroll which effect to
 * recompute. Saving either hands a copy to ImageData.Image when the host is a form, or rewrites
 * the local file and uploads it when the host is FrmImageList's split view.
 */
using System;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using OpenCvSharp;
using Customize.Controls;
using System.Drawing.Text;
using System.Diagnostics;
using MileTor.ImageCollection.Common;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
namespace MileTor.ImageCollection.AForgeCamera
{
    public partial class ImageEdit : UserControl
    {

        /// <summary>
        /// 鼠标拖动的方向

        /// </summary>
        public enum MouseDirection
        {
            Herizontal,//水平方向拖动，只改变图片的宽度
            Vertical,//垂直方向拖动，只改变图片的高度
            Declining,//斜方向拖动，等比例改变图片的高度
            None,//不做改变
        };
        /// <summary>
        /// The bitmap this control owns. Init decodes it from the caller's stream, and
        /// ImageModifyAfter replaces it with each transform's result; the old bitmap is disposed
        /// before each replacement.
        /// </summary>
        private System.Drawing.Bitmap Bi = null;
        /// <summary>
        /// Set in Init. Every transform handler reads and rewrites the file at this path between
        /// its ImageModifyBefore and ImageModifyAfter calls.
        /// </summary>
        private string filePath;
        private Pen p;       //画笔
        public Point mouseDownPoint = new Point();  //鼠标按下的点
        private Rectangle rect = Rectangle.Empty;   //定义一个矩形对象，初始变量为矩形左上角坐标（0,0）和宽度和高度都为0

        /// <summary>
        /// Holds the negated grab point inside pDialogTitle, so adding it to the cursor's screen
        /// position gives the place for the dialog's top-left corner.
        /// </summary>
        private Point mouseOff;       //鼠标的摁下位置
        private bool leftFlag;        //标签是否为左键
        private bool boolShow1 = false;
        private bool clipMode = false;//true为可裁剪，false为否
        private bool textMode = false;
        /// <summary>
        /// The text panel being drawn or edited. addTextInput sets it, importTextInput clears it
        /// when the drag was too small, and writeToImage renders its text into the result.
        /// </summary>
        private ExtendedTextPanel currentInputPanel = null;
        /// <summary>
        /// Selects the branch in trackBar1_Scroll: Emergence, SobelThresholding, FixThresholding,
        /// Hue, Brightness or Saturation, set by the menu item that opened the slider panel. Any
        /// other value, including empty, matches no branch.
        /// </summary>
        private string trackBarType = "";
        /// <summary>
        /// widthbox and heightbox are pictBoxSour's size captured in Init and reused by
        /// btnList_Click. x1 and y1 are the crop press point; width and heigth record the preview
        /// size when a drag ends.
        /// </summary>
        private int widthbox, heightbox, x1, y1, width, heigth;
        /// <summary>
        /// p1 is the drag start, p2 the latest mouse point and p3 the top-left corner of the
        /// outline that pictBoxSour_Paint draws.
        /// </summary>
        private Point p1, p2, p3;
        /// <summary>
        /// Crop rectangle from the last completed drag; it is kept from one drag to the next.
        /// </summary>
        ImageCut IC1;
        public bool isSelected=false;
        public bool isDrawing=false;
        /// <summary>
        /// Set only by the SelectImageInfo overload. btnSave_Click uses its local path and passes
        /// it to UploadImage in the list view.
        /// </summary>
        SelectImageInfo selectImage = null;
        ApiService apiService = new ApiService();
        bool isShowList = false; //是否显示图像列表；
        /// <summary>
        /// True when the last press in crop mode landed on a preview that holds an image; it gates
        /// both the outline drawing and the crop on release.
        /// </summary>
        bool HeadImageBool = false;
        public ImageEdit()
        {
            InitializeComponent();
            
        }
        public void LoadImageAndInit(MemoryStream mstr, string _filePath)
        {
             Init(mstr, _filePath); //加载图像
       
            isShowList = false;
        }
        /// <summary>
        /// isShowList is set before Init because Init shows or hides btnList from it; the image's
        /// local path supplies the file name for the scratch file.
        /// </summary>
        public void LoadImageAndInit(MemoryStream mstr, SelectImageInfo imageInfo)
        {
            this.selectImage = imageInfo;
            isShowList = true;
            Init(mstr, imageInfo.Image.localPathName);
      
        }

        /// <summary>
        /// Replaces the owned bitmap and rebuilds the left preview from it. GetSelectImage reduces
        /// an oversized non-square image to a centred square, and the result is passed to
        /// ImageCut.KiCut with a rectangle covering the whole box.
        /// </summary>
        public void Init(MemoryStream mstr, string _filePath)
        {
            if (Bi != null)
            {
                Bi.Dispose();

            }
            // A Bitmap built from a stream needs that stream for its whole lifetime, so the
            // caller's MemoryStream must stay open as long as Bi is in use.
            Bi = new System.Drawing.Bitmap(mstr);
            // The result pane may still show the old Bi or a result of the previous image, which
            // a save would write over the new one, so a new image starts with an empty pane.
            pictureBoxShow.Image = null;
            // Transforms overwrite filePath, so it names a scratch file in the temp folder and
            // the photo itself is written only by a save.
            filePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(_filePath));

            // pictBoxSour auto-sizes to its image, so on later loads this reads the size left by
            // the previous preview; on the first load it is the size from the designer layout.
            widthbox = pictBoxSour.Width;
            heightbox = pictBoxSour.Height;
            
            ImageCut IC = new ImageCut(0, 0, widthbox, heightbox);
            pictBoxSour.Image = IC.KiCut((Bitmap)GetSelectImage(widthbox,heightbox));
            // btnList's visibility follows isShowList as it stands when Init runs.
            btnList.Visible = isShowList;

        }

        /// <summary>
        /// Returns Bi itself when it fits inside Width by Height, and callers must not dispose it
        /// in that case. A larger square image is also returned as Bi. A larger non-square image is
        /// centre-cropped, not scaled, to a square of its shorter side in a new bitmap. Example:
        /// 1920×1080 in a 495×444 box copies columns 420 to 1499 into a 1080×1080 bitmap, which
        /// still exceeds the box.
        /// </summary>
        private Image GetSelectImage(int Width, int Height)
        {
            Image img = Bi;
            if (img.Width <= Width && img.Height <= Height)
                return img;

            int side_length = img.Width;
            int side_length2 = img.Height;
            if (side_length != side_length2)
            {
                Image newImg = null;
                Graphics draw = null;

                if (side_length > side_length2)
                {
                    newImg = new System.Drawing.Bitmap(side_length2, side_length2);
                    draw = Graphics.FromImage(newImg);
                    draw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;//magic word
                    draw.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//magic word
                    // (side_length - side_length2) / 2 is the left margin that centres the square:
                    // 420 for a 1920-wide, 1080-high image.
                    Rectangle origin = new Rectangle((side_length - side_length2) / 2, 0, side_length2, side_length2);
                    Rectangle fitted = new Rectangle(0, 0, side_length2, side_length2);
                    draw.DrawImage(img, fitted, origin, GraphicsUnit.Pixel);
                    side_length = side_length2;
                }
                else

                {
                    newImg = new System.Drawing.Bitmap(side_length, side_length);
                    draw = Graphics.FromImage(newImg);
                    draw.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;//magic word
                    draw.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//magic word
                    // Portrait case: the square is taken from the vertical middle, so a 1080×1920
                    // image starts at row 420.
                    Rectangle origin = new Rectangle(0, (side_length2 - side_length) / 2, side_length, side_length);
                    Rectangle fitted = new Rectangle(0, 0, side_length, side_length);
                    draw.DrawImage(img, fitted, origin, GraphicsUnit.Pixel);
                    side_length2 = side_length;
                }
                // The clone is what gets returned, so newImg and its Graphics can be disposed
                // straight after.
                img = (Image)newImg.Clone();

                draw.Dispose();
                newImg.Dispose();
            }
            return img;
            

        }
        #region 图像编辑

        #region 图像裁剪
        /// <summary>
        /// Attached only in crop mode by AddCutHandle. The cross cursor also serves as the flag
        /// that pictBoxSour_MouseMove checks before it tracks a drag.
        /// </summary>
        private void pictBoxSour_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Cross;
        }

        private void pictBoxSour_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Starts a crop drag. The press point is stored twice: as p1 for the live outline and as
        /// x1/y1 for the crop made on release.
        /// </summary>
        private void pictBoxSour_MouseDown(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Cross;
            p1 = new Point(e.X, e.Y);
            x1 = e.X;
            y1 = e.Y;
            // A press on an empty preview turns off both the outline and the crop for this drag.
            if (pictBoxSour.Image != null)
            {
                HeadImageBool = true;

            }
            else {
                HeadImageBool = false;
            }

        }

        /// <summary>
        /// Tracks the drag only while a button is held and the cursor is the cross. p3 becomes the
        /// top-left corner whichever way the mouse moved from p1, and Invalidate makes
        /// pictBoxSour_Paint redraw the outline.
        /// </summary>
        private void pictBoxSour_MouseMove(object sender, MouseEventArgs e)
        {

            if (this.Cursor == Cursors.Cross && e.Button != 0)
            {
                p2 = new Point(e.X, e.Y);

                // Example: from p1 (100,80) to p2 (40,200) the second case applies, so p3 is
                // (40,80). A point level with p1 on either axis matches none of the four cases and
                // leaves p3 as it was.
                if (p2.X - p1.X > 0 && p2.Y - p1.Y > 0)
                {
                    p3 = new Point(p1.X, p1.Y);

                }
                if (p2.X - p1.X < 0 && p2.Y - p1.Y > 0)
                {
                    p3 = new Point(p2.X, p1.Y);

                }
                if (p2.X - p1.X > 0 && p2.Y - p1.Y < 0)
                {
                    p3 = new Point(p1.X, p2.Y);

                }
                if (p2.X - p1.X < 0 && p2.Y - p1.Y < 0)
                {
                    p3 = new Point(p2.X, p2.Y);

                }
                pictBoxSour.Invalidate();

            }

        }
        /// <summary>
        /// Completes the crop. The same quadrant logic as the outline yields a rectangle in preview
        /// coordinates, the left preview is cut to it into pictureBoxShow, and then the drag points
        /// are reset.
        /// </summary>
        private void pictBoxSour_MouseUp(object sender, MouseEventArgs e)
        {

            if (HeadImageBool)
            {
                width = pictBoxSour.Image.Width;
                heigth = pictBoxSour.Image.Height;
                // Example: press at (100,80) and release at (40,200) gives ImageCut(40, 80, 60,
                // 120). A release level with the press on either axis matches no case; IC1 then
                // keeps the previous rectangle, or stays null on the first drag.
                if (e.X - x1 > 0 && e.Y - y1 > 0)
                {

                    IC1 = new ImageCut(x1,y1, Math.Abs(e.X - x1), Math.Abs(e.Y - y1));


                }
                if (e.X - x1 < 0 && e.Y - y1 > 0)
                {
                    IC1 = new ImageCut(e.X,y1, Math.Abs(e.X - x1), Math.Abs(e.Y - y1));

                }
                if (e.X - x1 > 0 && e.Y - y1 < 0)
                {

                    IC1 = new ImageCut(x1,e.Y, Math.Abs(e.X - x1), Math.Abs(e.Y - y1));
                }
                if (e.X - x1 < 0 && e.Y - y1 < 0)
                {
                    IC1 = new ImageCut(e.X,e.Y, Math.Abs(e.X - x1), Math.Abs(e.Y - y1));
                }
                // The crop replaces pictureBoxShow's image, so a later save or text stamp works on
                // the cropped picture.
                if (IC1 != null)
                {
                    pictureBoxShow.Image = IC1.KiCut((Bitmap)pictBoxSour.Image);
                }
                this.Cursor = Cursors.Cross;
            }
            else {
                this.Cursor = Cursors.Default;
            }
           

            // Zeroing the points makes the Refresh below paint a zero-size outline at the origin,
            // which removes the rectangle left by the drag.
            p1 = new Point(0, 0);
            p2 = new Point(0, 0);
            p3 = new Point(0, 0);
            pictBoxSour.Refresh();
        }

        /// <summary>
        /// Attached in the designer, so it runs on every repaint, but it draws only after a press
        /// on a loaded preview. The rectangle starts at p3 and has the absolute drag size; the pen
        /// is created and disposed on each paint.
        /// </summary>
        private void pictBoxSour_Paint(object sender, PaintEventArgs e)
        {

            if (HeadImageBool)
            {
                p = new Pen(Color.Black, 1);//建立黑色画笔	
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;//画笔虚线样式  
                rect = new Rectangle(p3, new Size(Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y)));//截取颜色区域
                e.Graphics.DrawRectangle(p, rect);// 画矩形
                p.Dispose();
            }

        }

        #endregion

        #region 文字输入
        /// <summary>
        /// Attached to pictureBoxShow only in text mode, by AddTextHandle. In text mode a left
        /// press starts a new text panel, and mouseDownPoint holds pictureBoxShow client
        /// coordinates. The other branch records the cursor's screen position instead and marks a
        /// selection.
        /// </summary>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (!clipMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (textMode)
                    {
                        mouseDownPoint.X = e.Location.X;
                        mouseDownPoint.Y = e.Location.Y;
                        Cursor.Current = Cursors.Cross;
                        isDrawing = true;
                        addTextInput(e);
                    }
                    else
                    {
                        mouseDownPoint.X = Cursor.Position.X;
                        mouseDownPoint.Y = Cursor.Position.Y;
                        Cursor.Current = Cursors.SizeAll;//定义鼠标指针形状
                        isSelected= true;
                    }


                }

            }
        }

        /// <summary>
        /// While drawing, mouseDownPoint moves to the latest point after each resize, so
        /// resizeTextInput always receives the step since the previous move.
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (!clipMode)
            {
                if (isDrawing)
                {
                    // 重新绘制输入框
                    resizeTextInput(e);
                    // 保存结束坐标
                    this.mouseDownPoint.X = e.Location.X;
                    this.mouseDownPoint.Y = e.Location.Y;
                }
                else if (isSelected)
                {
                    this.mouseDownPoint.X = Cursor.Position.X;
                    this.mouseDownPoint.Y = Cursor.Position.Y;
                }

            }


        }

        /// <summary>
        /// Ends either gesture. In text mode the new panel is kept and shows its text box, or
        /// dropped when it is too small.
        /// </summary>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (textMode)
            {
                importTextInput();

            }
            isSelected = false;
            isDrawing = false;

        }

        /// <summary>
        /// The panel is added as a child of pictureBoxShow, so its Location is in the result
        /// image's client coordinates; writeToImage later uses it as the text origin. The panel
        /// starts at zero size and grows with the drag.
        /// </summary>
        private void addTextInput(MouseEventArgs e)
        {
            Debug.WriteLine("addTextInput");

          
            ExtendedTextPanel inputPanel = new ExtendedTextPanel();
            currentInputPanel = inputPanel;
            currentInputPanel.Opacity = 0;
            currentInputPanel.Mode = "text";
            this.pictureBoxShow.Controls.Add(inputPanel);

            //输入框大小要根据拖拉来变化
            currentInputPanel.Size = new Size(0, 0);
            currentInputPanel.Location = new Point(e.Location.X, e.Location.Y);
        }

        /// <summary>
        /// Grows the panel by the step since the last move. Example: a press at (50,50) and a move
        /// to (60,55) give 10×5, a further move to (80,70) gives 30×20, and moving back shrinks the
        /// panel by the same steps.
        /// </summary>
        private void resizeTextInput(MouseEventArgs e)
        {
            if (currentInputPanel != null)
            {
                int offsetX = e.Location.X - mouseDownPoint.X;
                int offsetY = e.Location.Y - mouseDownPoint.Y;
                currentInputPanel.Width += offsetX;
                currentInputPanel.Height += offsetY;

            }

        }

        private void importTextInput()
        {

            // With no panel started there is nothing to keep or show.
            if (currentInputPanel == null)
            {
                return;
            }
            // A panel under 10 pixels on either side counts as a click rather than a drag and is
            // removed. Otherwise showTransTextBox is called on the ExtendedTextPanel so the user
            // can type.
            if (currentInputPanel.Width < 10 || currentInputPanel.Height < 10)
            {
                //删除
                this.pictureBoxShow.Controls.Remove(currentInputPanel);
                currentInputPanel = null;

                return;
            }
            Debug.WriteLine("importTextInput");

            currentInputPanel.showTransTextBox();
        }

        /// <summary>
        /// Stamps the current panel's text onto pictureBoxShow's bitmap at the panel's location,
        /// then removes the panel. pictureBoxShow auto-sizes to its image, so client coordinates
        /// equal image pixels. Only the font family and size are copied, so the text is drawn in
        /// the regular style. With no panel, or with empty text, nothing is drawn and the panel
        /// stays.
        /// </summary>
        private void writeToImage()
        {
            if (currentInputPanel == null)
                return;
            if (this.currentInputPanel.TransTextBox.Text.Length == 0)
            {
                return;               
            }
            // Before any crop or transform the result pane is empty, so the text is drawn into a
            // copy of the source preview, as btnSave_Click falls back to.
            if (pictureBoxShow.Image == null)
                pictureBoxShow.Image = (Bitmap)pictBoxSour.Image.Clone();
            Graphics g = Graphics.FromImage(pictureBoxShow.Image);
            SolidBrush drawBrush = new SolidBrush(this.currentInputPanel.TransTextBox.ForeColor);
            Font f = new Font(this.currentInputPanel.TransTextBox.Font.FontFamily, this.currentInputPanel.TransTextBox.Font.Size);

            g.DrawString(this.currentInputPanel.TransTextBox.Text, f, drawBrush, new PointF(this.currentInputPanel.Location.X, this.currentInputPanel.Location.Y));
            g.Dispose();
            drawBrush.Dispose();
            f.Dispose();

            pictureBoxShow.Controls.Remove(currentInputPanel);
        }

        #endregion
        #region 鼠标点击区域禁用方法
        /// <summary>
        /// Removing a handler that is not attached does nothing, so this can run whether or not
        /// text mode was on. Each AddTextHandle must be matched by one removal; adding twice would
        /// make every mouse event run the handler twice.
        /// </summary>
        private void RemoveTextHandle()
        {
            pictureBoxShow.MouseDown -= new MouseEventHandler(this.pictureBox_MouseDown);
            pictureBoxShow.MouseMove -= new MouseEventHandler(this.pictureBox_MouseMove);
            pictureBoxShow.MouseUp -= new MouseEventHandler(this.pictureBox_MouseUp);
        }

        private void AddTextHandle()
        {
            pictureBoxShow.MouseDown += new MouseEventHandler(this.pictureBox_MouseDown);
            pictureBoxShow.MouseMove += new MouseEventHandler(this.pictureBox_MouseMove);
            pictureBoxShow.MouseUp += new MouseEventHandler(this.pictureBox_MouseUp);
        }

        /// <summary>
        /// Follows the same pairing rule. The cut handlers are attached only while clipMode is
        /// true, while the Paint handler stays attached from the designer.
        /// </summary>
        private void RemoveCutHandle()
        {
            pictBoxSour.MouseDown -= new MouseEventHandler(pictBoxSour_MouseDown);
            pictBoxSour.MouseEnter -= new EventHandler(pictBoxSour_MouseEnter);
            pictBoxSour.MouseLeave -= new EventHandler(pictBoxSour_MouseLeave);
            pictBoxSour.MouseMove -= new MouseEventHandler(pictBoxSour_MouseMove);
            pictBoxSour.MouseUp -= new MouseEventHandler(pictBoxSour_MouseUp);
        }

        private void AddCutHandle()
        {
            pictBoxSour.MouseDown += new MouseEventHandler(pictBoxSour_MouseDown);
            pictBoxSour.MouseEnter += new EventHandler(pictBoxSour_MouseEnter);
            pictBoxSour.MouseLeave += new EventHandler(pictBoxSour_MouseLeave);
            pictBoxSour.MouseMove += new MouseEventHandler(pictBoxSour_MouseMove);
            pictBoxSour.MouseUp += new MouseEventHandler(pictBoxSour_MouseUp);
           
        }
        #endregion
        #endregion

        #region 按钮事件

        /// <summary>
        /// Disposes the left preview and closes the host by setting its DialogResult to Cancel;
        /// setting DialogResult on a form shown with ShowDialog closes it. The host is found by its
        /// structure: either a parent form named FrmImage, or, when this control sits in a
        /// SplitContainer panel, the container's form named FrmImageList. Any other host is left
        /// open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (pictBoxSour.Image != null)
            {
                pictBoxSour.Image.Dispose();

            }

            if (Parent is Form)
            {
                if (((Form)Parent).Name.Equals("FrmImage"))
                {
                    ((Form)Parent).DialogResult = DialogResult.Cancel;

                }

            }

            if (Parent is SplitterPanel)
            {
                if (Parent.Parent.Parent is Form)
                {
                    if (((Form)Parent.Parent.Parent).Name.Equals("FrmImageList"))
                    {

                        ((Form)Parent.Parent.Parent).DialogResult = DialogResult.Cancel;
                    }
                }

            }
        }

        /// <summary>
        /// Shows or hides Panel1 of the SplitContainer that holds this control. On hiding, the left
        /// preview is rebuilt from Bi at the size captured in Init. Once a transform has run, Bi
        /// holds that transform's result, so the rebuilt preview shows it.
        /// </summary>
        private void btnList_Click(object sender, EventArgs e)
        {
            if (Parent is SplitterPanel)
            {
                if (Parent.Parent is SplitContainer)
                {

                    ((SplitContainer)Parent.Parent).Panel1Collapsed = !((SplitContainer)Parent.Parent).Panel1Collapsed;

                    if (((SplitContainer)Parent.Parent).Panel1Collapsed)
                    {
                        //列表隐藏时，恢复原图像

                        ImageCut IC1 = new ImageCut(0, 0, widthbox, heightbox);
                        pictBoxSour.Image = IC1.KiCut((Bitmap)GetSelectImage(widthbox, heightbox));

                    }
                  
                }

            }
         
        }
        /// <summary>
        /// Closes any open mode first: crop mode is switched off, and in text mode the pending text
        /// is drawn into the result before the handlers are removed. The saved picture is
        /// pictureBoxShow's image, or a copy of the left preview when no operation has produced
        /// one.
        /// </summary>
        private async void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //退出裁剪模式
                if (clipMode)
                {
                    btnCut.BackColor = Color.Transparent;
                    btnCut.ForeColor = Color.Black;
                    RemoveCutHandle();
                    clipMode = false;
                }
                //文本模式下，需要将文字写入图像
                if (textMode)
                {

                    writeToImage();
                    textMode = false;
                    btnText.BackColor = Color.Transparent;
                    btnText.ForeColor = Color.Black;
                    RemoveTextHandle(); ;
                    textMode = false;
                }


                // Direct form host: the clone goes into ImageData.Image before pictureBoxShow's
                // bitmap is disposed, so the image handed over outlives that disposal.
                // DialogResult OK is set only for a form named FrmImage.
                if (Parent is Form)
                {
                    if (pictureBoxShow.Image == null)
                    {
                        ImageData.Image = (Bitmap)pictBoxSour.Image.Clone();
                    }
                    else
                    {
                        ImageData.Image = (Bitmap)pictureBoxShow.Image.Clone();
                    }
                    if (pictureBoxShow.Image != null)
                    {
                        pictureBoxShow.Image.Dispose();

                    }
                    if (((Form)Parent).Name.Equals("FrmImage"))
                    {
                        ((Form)Parent).DialogResult = DialogResult.OK;
                     
                    }
                 
                }
                if (Parent is SplitterPanel)
                {
                    // Parent.Parent.Parent is the form holding the SplitContainer; only a form
                    // named FrmImageList takes the rewrite-and-upload path.
                    if (Parent.Parent.Parent is Form)
                    {
                        if (((Form)Parent.Parent.Parent).Name.Equals("FrmImageList"))
                        {
                            // Saving is disabled until the local write and upload finish. The
                            // local file is rewritten before the upload, and the catch enables
                            // saving again, so a failed upload loses nothing.
                            btnSave.Enabled = false;
                            if (File.Exists(selectImage.Image.localPathName))
                            {

                                File.Delete(selectImage.Image.localPathName);
                                //关键信息是dispose，文件先删除，

                            }
                            

                            // The clone is redrawn onto a new Bitmap of the same size and then
                            // disposed, so the bitmap written below does not depend on the images
                            // held by either picture box.
                            Bitmap oldImg;
                            if (pictureBoxShow.Image == null)
                            {
                                oldImg = (Bitmap)pictBoxSour.Image.Clone();
                            }
                            else 
                            {
                                oldImg = (Bitmap)pictureBoxShow.Image.Clone();
                            }                         
                           //图片伪装转换，重绘画布，防止系统缓存，占用缓存，
                            Bitmap img = new Bitmap(oldImg);
                            Graphics draw = Graphics.FromImage(img);
                            draw.DrawImage(oldImg, 0, 0, oldImg.Width, oldImg.Height);
                            draw.Dispose();
                            oldImg.Dispose();
                            
                            #region 保存在数据库中
                            // Takes the text after the last backslash: for dir\a.jpg, iPos is 3
                            // and localFilename is a.jpg. A path with no backslash gives iPos -1
                            // and the whole path.
                            int iPos = selectImage.Image.localPathName.LastIndexOf("\\");
                            string localFilename = selectImage.Image.localPathName.Substring(iPos + 1);

                            // The local file is written before the JPEG bytes are uploaded.
                            img.Save(selectImage.Image.localPathName, ImageFormat.Jpeg);
                            // The same bitmap is encoded a second time, into memory. It is
                            // disposed once both encodings are done and before the await, while
                            // the stream stays open until UploadImage completes.
                            using (MemoryStream stream = new MemoryStream())//图片变为字节数组
                            {
                                img.Save(stream, ImageFormat.Jpeg);
                                img.Dispose();
                                await apiService.UploadImage(stream, selectImage);
                            }
                            #endregion

                            btnSave.Enabled = true;

                        }

                        }

                    }
                 
                    


                }
            
            catch (Exception exp) {
                // Any failure in either path lands here, including one from the upload; saving is
                // re-enabled and the full exception text is shown.
                btnSave.Enabled = true;
                MessageBox.Show(exp.ToString());
            }
        }
        /// <summary>
        /// Toggles crop mode. Text mode is closed first by stamping the pending text into the
        /// result, so the two modes never run together. The button turns blue while cropping is on,
        /// and the crop handlers are attached only then.
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            clipMode = !clipMode;
            if (textMode)
            {
                writeToImage();
                textMode = false;
                btnText.BackColor = Color.Transparent;
                btnText.ForeColor = Color.Black;
                RemoveTextHandle(); ;
            }
            if (clipMode)
            {
                btnCut.BackColor = Color.Blue;
                btnCut.ForeColor = Color.White;
                AddCutHandle();
            }
            else
            {
                btnCut.BackColor = Color.Transparent;
                btnCut.ForeColor = Color.Black;
                RemoveCutHandle();
            }
        }

        /// <summary>
        /// Toggles text mode and ends crop mode if it was on. Turning text mode off removes the
        /// mouse handlers before stamping the pending text, so no new panel can be started in
        /// between.
        /// </summary>
        private void btnText_Click(object sender, EventArgs e)
        {
            textMode = !textMode;
            if (clipMode)
            {
                btnCut.BackColor = Color.Transparent;
                btnCut.ForeColor = Color.Black;
                RemoveCutHandle();
                clipMode = false;
            }
            if (textMode)
            {
                btnText.BackColor = Color.Blue;
                btnText.ForeColor = Color.White;
                AddTextHandle();
            }
            else
            {
                btnText.BackColor = Color.Transparent;
                btnText.ForeColor = Color.Black;
                RemoveTextHandle();
                writeToImage();
            }
        }



        #region ......image变换
        /// <summary>
        /// Every transform starts from pictBoxSour's image, not from the previous result, so
        /// effects do not stack. The clone is redrawn into a new Bitmap and written as JPEG to
        /// the scratch file filePath, overwriting that file.
        /// </summary>
        private void ImageModifyBefore()
        {
            //重绘源图像并保存到文件，供变换使用
            Bitmap img = (Bitmap)pictBoxSour.Image.Clone();
            Bitmap destimg = new Bitmap(img);
            Graphics draw = Graphics.FromImage(destimg);
            draw.DrawImage(img, 0, 0, img.Width, img.Height);
            draw.Dispose();
            img.Dispose();
            // JPEG is lossy, so OpenCV reads a re-encoded copy of the preview rather than its
            // exact pixels.
            destimg.Save(filePath, ImageFormat.Jpeg);
            destimg.Dispose();

        }
        /// <summary>
        /// Loads the transformed scratch file into Bi and shows it on the right. The file is read
        /// into a byte array and the Bitmap is built from memory, so no GDI+ object keeps the
        /// scratch file open and the next transform can overwrite it.
        /// </summary>
        private void ImageModifyAfter()
        {

            //打开变换过的图像文件，以流的方式读取字节
            using (FileStream fileStream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, bytes.Length);
                using (MemoryStream stream = new MemoryStream(bytes))//字节数组变为图片
                {
                    // The previous Bi, which may still be shown in pictureBoxShow, is disposed
                    // before being replaced. Bi then becomes the displayed result, a copy that
                    // does not need the stream, which is closed right after.
                    Bi.Dispose();
                    using (Bitmap read = new System.Drawing.Bitmap(stream))
                    {
                        Bi = new System.Drawing.Bitmap(read);
                    }

                    pictureBoxShow.Image = Bi;
                }
            }
        }
      
        /// <summary>
        /// Doubles both dimensions with bilinear interpolation: a 495×444 preview becomes 990×888,
        /// and pictureBoxShow grows with it.
        /// </summary>
        private void btnToBig_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                Mat orgImg = new Mat();
                orgImg = img;

                Cv2.Resize(orgImg, dstImg, new OpenCvSharp.Size(orgImg.Cols * 2, orgImg.Rows * 2), interpolation: InterpolationFlags.Linear);
                dstImg.SaveImage(filePath);
                
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Halves both dimensions with integer division, so 495×444 becomes 247×222. A side of 1
        /// pixel gives 0, which Resize rejects, and the exception is shown in the message box.
        /// </summary>
        private void btnToSmall_Click(object sender, EventArgs e)
        {

            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                Mat orgImg = new Mat();
                orgImg = img;

                Cv2.Resize(orgImg, dstImg, new OpenCvSharp.Size(orgImg.Cols / 2, orgImg.Rows / 2), interpolation: InterpolationFlags.Linear);
                dstImg.SaveImage(filePath);
             
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// FlipMode.Y flips around the vertical axis, giving a left-right mirror image.
        /// </summary>
        private void btnmirror_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                Cv2.Flip(img, dstImg, FlipMode.Y);
                dstImg.SaveImage(filePath);
               
                ImageModifyAfter();
         
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// FlipMode.X flips around the horizontal axis, turning the image upside down.
        /// </summary>
        private void btnvertical_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                Cv2.Flip(img, dstImg, FlipMode.X);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
              
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        #endregion

        #region 滑块拖拽
  

        /// <summary>
        /// The panel is dragged by its title strip. Only a left press starts a drag, and it stores
        /// the grab offset inside pDialogTitle.
        /// </summary>
        private void pDialog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值   
                leftFlag = true;                  //点击左键按下时标注为true;  
            }
        }

        private void pDialog_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            { 
                leftFlag = false;//释放鼠标后标注为false;  
            }
        }

        private void pDialog_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                // Control.MousePosition is in screen coordinates, and pDialog.Location is in its
                // parent's client coordinates.
                Point mouseSet = Control.MousePosition;//,即是当前鼠标，当前窗口的位置
                // Example: grabbed at (40,10) with the cursor at screen (500,300), mouseSet
                // becomes (460,290). Converted into panel1's client coordinates, that point
                // becomes pDialog's new top-left, so the grab point follows the cursor.
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置  
                pDialog.Location = pDialog.Parent.PointToClient(mouseSet);
            }
        }

        #endregion
        #region 滤镜算法
        /// <summary>
        /// Hiding the panel is what lets the next slider menu item open it again.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            pDialog.Visible = false;
        }

        /// <summary>
        /// Recomputes the selected effect at the current slider value each time the user scrolls.
        /// Every branch starts again from the left preview through ImageModifyBefore, so moving the
        /// slider back undoes a stronger setting.
        /// </summary>
        private unsafe void trackBar1_Scroll(object sender, EventArgs e)
        {
            try
            {
                if (trackBarType.Equals("Emergence"))
                {
                    ImageModifyBefore();
                    // The slider runs from 0 to 9, so its value becomes a single decimal digit: 3
                    // gives "0.3", parsed as 0.3.
                    float offset = float.Parse("0." + trackBar1.Value.ToString());
                    Mat src = new Mat(filePath, ImreadModes.Color);

                    int width = src.Cols;
                    int hight = src.Rows;
                    int centerX = width >> 1;
                    int centerY = hight >> 1;
                    // Radius is the squared distance from the centre to a corner. Example 400×300:
                    // the centre is (200,150) and Radius is 62500; slider 5 gives space 31250 and
                    // clearRadius 31250.
                    int Radius = centerX * centerX + centerY * centerY;
                    int space = (int)(Radius * (1 - offset));
                    int clearRadius = (Radius - space);
                    // times (shorter side over longer side) shrinks distances along the longer
                    // axis, so equal brightening follows an ellipse with the image's aspect. For
                    // 400×300, an x offset of 200 counts as 150, the same as a y offset of 150.
                    float times = width > hight ? (float)hight / width : (float)width / hight;
                    Mat dst = new Mat();
                    src.CopyTo(dst);
                    Scalar average = Cv2.Mean(src);
                    Mat OutPut = new Mat(dst.Size(), MatType.CV_8UC3);
                    for (int row = 0; row < hight; ++row)
                    {
                        // 获取当前行数据地址
                        IntPtr curRow = src.Ptr(row);
                        // The pointer arithmetic assumes three bytes per pixel in B, G, R order,
                        // which ImreadModes.Color and the CV_8UC3 output provide; Ptr(row) gives
                        // the start of each row.
                        byte* curRowAdr = (byte*)curRow.ToPointer();
                        IntPtr outRow = OutPut.Ptr(row);
                        byte* outRowAdr = (byte*)outRow.ToPointer();
                        for (int col = 0; col < width; ++col)
                        {
                            int b = curRowAdr[3 * col];// 获取BGR颜色地址（b值地址）
                            int g = curRowAdr[3 * col + 1];
                            int r = curRowAdr[3 * col + 2];
                            float distance_x = centerX - col;
                            float distance_y = centerY - row;
                            if (width > hight)
                                distance_x *= times;
                            else
                                distance_y *= times;
                            // In the 400×300 example, a pixel at the middle of the left edge has
                            // distance 150² = 22500, so with clearRadius 31250 G is about 183.6;
                            // at the centre G is 0.
                            float distance = distance_x * distance_x + distance_y * distance_y;
                            // Brightening grows with squared distance from the centre. At
                            // distance² = clearRadius, 255 is added and the pixel saturates to
                            // white. The same amount goes to all three channels, so hue is not
                            // shifted. A slider at 0 gives clearRadius 0, and nothing is added.
                            float G = clearRadius == 0 ? 0 : (float)(distance / clearRadius) * 255;
                            r = (int)(r + G);
                            g = (int)(g + G);
                            b = (int)(b + G);
                            r = r > 255 ? 255 : r < 0 ? 0 : r;
                            g = g > 255 ? 255 : g < 0 ? 0 : g;
                            b = b > 255 ? 255 : b < 0 ? 0 : b;
                            outRowAdr[3 * col] = (byte)b;// 改变BGR颜色
                            outRowAdr[3 * col + 1] = (byte)g;
                            outRowAdr[3 * col + 2] = (byte)r;
                        }
                    }
                    OutPut.SaveImage(filePath);
                    ImageModifyAfter();
                }
                else if (trackBarType.Equals("SobelThresholding"))
                {
                    // Builds the same inverted edge map as tsmiSobelMode_Click, with edges dark on
                    // white, then binarises it at the slider value. Pixels above the value become
                    // 255 and the rest 0, so raising the threshold turns more of the image black,
                    // strongest edges first.
                    ImageModifyBefore();
                    Mat src = new Mat(filePath, ImreadModes.Grayscale);
                    Mat grad_X = new Mat();
                    Cv2.Sobel(src, grad_X, MatType.CV_8U, 1, 0, 3, 0.4, 128, BorderTypes.Default);
                    Mat grad_Y = new Mat();
                    Cv2.Sobel(src, grad_Y, MatType.CV_8U, 0, 1, 3, 0.4, 128, BorderTypes.Default);
                    Cv2.Sobel(src, grad_X, MatType.CV_16S, 1, 0, 3, 1, 0, BorderTypes.Default);
                    Cv2.Sobel(src, grad_Y, MatType.CV_16S, 0, 1, 3, 1, 0, BorderTypes.Default);
                    Mat dst = grad_X.Abs() + grad_Y.Abs();
                    OpenCvSharp.Point minLoc, maxLoc;
                    double min, max;
                    Cv2.MinMaxLoc(dst, out min, out max, out minLoc, out maxLoc);
                    Mat result = new Mat();
                    dst.ConvertTo(result, MatType.CV_8U, -255.0 / max, 255);
                    Mat o = new Mat();
                    double aspect = Double.Parse(trackBar1.Value.ToString());
                    Cv2.Threshold(result, o, aspect, 255, ThresholdTypes.Binary);
                    o.SaveImage(filePath);
                    ImageModifyAfter();
                }
                else if (trackBarType.Equals("FixThresholding"))
                {
                    ImageModifyBefore();
                    Mat img = new Mat(filePath, ImreadModes.Grayscale);
                    Mat dst = new Mat();
                    // Binary threshold on the grayscale image: a pixel above the slider value
                    // becomes 255, otherwise 0. At 0 every non-black pixel turns white, and at 255
                    // the result is all black.
                    Cv2.Threshold(img, dst, trackBar1.Value, 255, ThresholdTypes.Binary);
                    dst.SaveImage(filePath);
                    ImageModifyAfter();
                }
                else if (trackBarType.Equals("Hue"))
                {
                    ImageModifyBefore();
                    Mat img = new Mat(filePath, ImreadModes.Color);
                    Mat colorImg = new Mat();
                    // For 8-bit images OpenCV stores hue halved, 0 to 179 for 0° to 358°. Every
                    // pixel's hue is set to the slider value while saturation and value stay, so
                    // slider 60 tints the whole image green (120°).
                    Cv2.CvtColor(img, colorImg, ColorConversionCodes.BGR2HSV, 0);
                    Mat[] rgbChannels = Cv2.Split(colorImg);
                    for (int j = 0; j < rgbChannels[0].Rows; j++)
                    {
                        for (int w = 0; w < rgbChannels[0].Cols; w++)
                        {
                            rgbChannels[0].Set<byte>(j, w, (byte)trackBar1.Value);
                        }
                    }
                    Cv2.Merge(rgbChannels, colorImg);
                    var dstImg = new Mat();

                    Cv2.CvtColor(colorImg, dstImg, ColorConversionCodes.HSV2BGR, 0);
                    dstImg.SaveImage(filePath);

                    ImageModifyAfter();
                }
                else if (trackBarType.Equals("Brightness"))
                {
                    ImageModifyBefore();
                    Mat img = new Mat(filePath, ImreadModes.Color);
                    Mat colorImg = new Mat();
                    // Every pixel's V channel is set to the slider value, giving one uniform
                    // brightness: 0 makes the image black, and 255 shows each hue at full value.
                    Cv2.CvtColor(img, colorImg, ColorConversionCodes.BGR2HSV, 0);
                    Mat[] rgbChannels = Cv2.Split(colorImg);
                    for (int j = 0; j < rgbChannels[2].Rows; j++)
                    {
                        for (int w = 0; w < rgbChannels[2].Cols; w++)
                        {
                            rgbChannels[2].Set<byte>(j, w, (byte)trackBar1.Value);
                        }
                    }
                    Cv2.Merge(rgbChannels, colorImg);
                    Mat dstImg = new Mat();
                    Cv2.CvtColor(colorImg, dstImg, ColorConversionCodes.HSV2BGR, 0);
                    dstImg.SaveImage(filePath);
                    ImageModifyAfter();
                }
                else if (trackBarType.Equals("Saturation"))
                {
                    ImageModifyBefore();
                    Mat img = new Mat(filePath, ImreadModes.Color);
                    Mat colorImg = new Mat();
                    // Every pixel's S channel is set to the slider value: 0 gives a grey image
                    // with the original brightness, and 255 gives fully saturated colours.
                    Cv2.CvtColor(img, colorImg, ColorConversionCodes.BGR2HSV, 0);
                    Mat[] rgbChannels = Cv2.Split(colorImg);
                    for (int j = 0; j < rgbChannels[1].Rows; j++)
                    {
                        for (int w = 0; w < rgbChannels[1].Cols; w++)
                        {
                            rgbChannels[1].Set<byte>(j, w, (byte)trackBar1.Value);
                        }
                    }
                    Cv2.Merge(rgbChannels, colorImg);
                    Mat dstImg = new Mat();
                    Cv2.CvtColor(colorImg, dstImg, ColorConversionCodes.HSV2BGR, 0);
                    dstImg.SaveImage(filePath);
                    ImageModifyAfter();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Opens the shared slider panel for hue unless it is already open. trackBarType is emptied
        /// while the range and value are reset, because with it empty trackBar1_Scroll matches no
        /// branch; it is then set to the new effect.
        /// </summary>
        private void tsmiHue_Click(object sender, EventArgs e)
        {
            if (pDialog.Visible)
            {
                MessageBox.Show("滑块窗口已经打开，请先关闭滑块窗口");
                return;
            }
            pDialog.Visible = true;

            pDialog.BringToFront();

            trackBar1.Maximum = 255;
            trackBarType = "" ;
            trackBar1.Value = 0;
            trackBarType = "Hue";
        }

        private void tsmiBrightness_Click(object sender, EventArgs e)
        {
            if (pDialog.Visible)
            {
                MessageBox.Show("滑块窗口已经打开，请先关闭滑块窗口");
                return;
            }
            pDialog.Visible = true;
            pDialog.BringToFront();
            trackBar1.Maximum = 255;
            trackBarType = "";
            trackBar1.Value = 0;
            trackBarType = "Brightness";
        }

        private void tsmiSaturation_Click(object sender, EventArgs e)
        {
            if (pDialog.Visible)
            {
                MessageBox.Show("滑块窗口已经打开，请先关闭滑块窗口");
                return;
            }
            pDialog.Visible = true;
            pDialog.BringToFront();
            trackBar1.Maximum = 255;
            trackBarType = "";
            trackBar1.Value = 0;
            trackBarType = "Saturation";
        }

        #endregion
        #region 图像增强
        private void tsmiBoxFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // ddepth -1 keeps the 8-bit type. With its default normalisation, the 5×5 box
                // filter averages 25 neighbours, the same output as the mean filter below.
                Cv2.BoxFilter(img, dstImg, -1, new OpenCvSharp.Size(5, 5));
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiMeanFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // Blur is the normalised 5×5 box average of each channel.
                Cv2.Blur(img, dstImg, new OpenCvSharp.Size(5, 5));
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiGaussianFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // Sigma 0 on both axes tells OpenCV to derive sigma from the 5×5 kernel size.
                Cv2.GaussianBlur(img, dstImg, new OpenCvSharp.Size(5, 5), 0, 0);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiMedianFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // Each channel value becomes the median of its 5×5 neighbourhood; the aperture
                // must be odd and greater than 1.
                Cv2.MedianBlur(img, dstImg, 5);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        private void tsmiBilateralFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // Neighbourhood diameter 25, colour sigma 50 and space sigma 12: neighbours whose
                // colour differs by much more than 50 count little, so flat areas are smoothed
                // while edges stay. A diameter this large makes the filter slow on big images.
                Cv2.BilateralFilter(img, dstImg, 25, 50, 12);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        #endregion

        #region 形态学处理
        private void tsmiExpansion_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // An empty Mat as the kernel makes OpenCV use a 3×3 rectangle. Each channel value
                // becomes the maximum over that neighbourhood, so bright regions grow.
                Cv2.Dilate(img, dstImg, new Mat());
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiCorrosion_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat dstImg = new Mat();
                // Takes the minimum over the default 3×3 neighbourhood, so dark regions grow.
                Cv2.Erode(img, dstImg, new Mat());
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        private void tsmiOpenOperation_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                // 5×5 all-ones kernel. Opening is erosion followed by dilation, which removes
                // bright details smaller than the kernel.
                Mat kernel1 = new Mat(5, 5, MatType.CV_8UC1, new Scalar(1));
                Mat dstImg = new Mat();
                Cv2.MorphologyEx(img, dstImg, MorphTypes.Open, kernel1);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiCloseOperation_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Color);
                Mat kernel1 = new Mat(5, 5, MatType.CV_8UC1, new Scalar(1));
                Mat dstImg = new Mat();
                // Closing is dilation followed by erosion, which fills dark gaps smaller than the
                // 5×5 kernel.
                Cv2.MorphologyEx(img, dstImg, MorphTypes.Close, kernel1);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiMorphologicalGradient_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat kernel1 = new Mat(5, 5, MatType.CV_8UC1, new Scalar(1));
                Mat dstImg = new Mat();
                // The gradient is dilation minus erosion on the grayscale image, leaving bright
                // outlines where intensity changes within the kernel's reach.
                Cv2.MorphologyEx(img, dstImg, MorphTypes.Gradient, kernel1);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiTopHat_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat kernel1 = new Mat(5, 5, MatType.CV_8UC1, new Scalar(1));
                Mat dstImg = new Mat();
                // Top hat is the image minus its opening, which keeps bright details smaller than
                // the kernel.
                Cv2.MorphologyEx(img, dstImg, MorphTypes.TopHat, kernel1);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiBlackHat_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat kernel1 = new Mat(5, 5, MatType.CV_8UC1, new Scalar(1));
                Mat dstImg = new Mat();
                // Black hat is the closing minus the image, which keeps dark details smaller than
                // the kernel.
                Cv2.MorphologyEx(img, dstImg, MorphTypes.BlackHat, kernel1);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        #endregion
        #region 滤镜
        #region 调色
        private unsafe void tsmiNostalgia_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat src = new OpenCvSharp.Mat(filePath, ImreadModes.Color);
                Mat dst = new OpenCvSharp.Mat(src.Size(), MatType.CV_8UC3);
                int width = src.Cols;
                int height = src.Rows;
                for (int row = 0; row < height; ++row)
                {
                    // 获取当前行数据地址
                    IntPtr row1 = src.Ptr(row);
                    byte* current1 = (byte*)row1.ToPointer();
                    IntPtr row2 = dst.Ptr(row);
                    byte* current2 = (byte*)row2.ToPointer();
                    for (int col = 0; col < width; ++col)
                    {
                        float B = current1[3 * col];// 获取BGR颜色地址（b值地址）
                        float G = current1[3 * col + 1];
                        float R = current1[3 * col + 2];
                        // A fixed colour matrix is applied to each pixel. Example: grey 100 gives
                        // R 135.1, G 120.3 and B 93.7, stored as 135, 120 and 93 because the byte
                        // cast truncates, which is a warm brown tint; bright pixels clip at 255.
                        double newB = 0.272 * R + 0.534 * G + 0.131 * B;// 计算f(x)即B(x)
                        double newG = 0.349 * R + 0.686 * G + 0.168 * B;// 计算f(x)即G(x)
                        double newR = 0.393 * R + 0.769 * G + 0.189 * B;// 计算f(x)即R(x)
                        // 截断处理
                        if (newB < 0) newB = 0;
                        if (newB > 255) newB = 255;
                        if (newG < 0) newG = 0;
                        if (newG > 255) newG = 255;
                        if (newR < 0) newR = 0;
                        if (newR > 255) newR = 255;
                        current2[3 * col] = (byte)newB;// 改变BGR颜色
                        current2[3 * col + 1] = (byte)newG;
                        current2[3 * col + 2] = (byte)newR;
                    }
                }
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private unsafe void tsmiFrost_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat src = new OpenCvSharp.Mat(filePath, ImreadModes.Color);
                Mat dst = new OpenCvSharp.Mat(src.Size(), MatType.CV_8UC3);
                int width = src.Cols;
                int height = src.Rows;
                for (int row = 0; row < height; ++row)
                {
                    // 获取当前行数据地址
                    IntPtr row1 = src.Ptr(row);
                    byte* current1 = (byte*)row1.ToPointer();
                    IntPtr row2 = dst.Ptr(row);
                    byte* current2 = (byte*)row2.ToPointer();
                    for (int col = 0; col < width; ++col)
                    {
                        float B = current1[3 * col];// 获取BGR颜色地址（b值地址）
                        float G = current1[3 * col + 1];
                        float R = current1[3 * col + 2];
                        // Each channel minus the other two, times 1.5, computed in float. Negative
                        // results are mirrored to their absolute value, so grey 60 gives
                        // (60−120)·1.5 = −90, stored as 90, and grey 100 becomes 150.
                        float newR = (R - G - B) * 3 / 2;// 计算f(x)即R(x)
                        float newG = (G - R - B) * 3 / 2;// 计算f(x)即G(x)
                        float newB = (B - G - R) * 3 / 2;// 计算f(x)即B(x)
                        // 截断处理
                        newB = newB > 255 ? 255 : newB < 0 ? -newB : newB;
                        newG = newG > 255 ? 255 : newG < 0 ? -newG : newG;
                        newR = newR > 255 ? 255 : newR < 0 ? -newR : newR;
                        current2[3 * col] = (byte)newB;// 改变BGR颜色
                        current2[3 * col + 1] = (byte)newG;
                        current2[3 * col + 2] = (byte)newR;
                    }
                }
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private unsafe void tsmiCasting_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat src = new OpenCvSharp.Mat(filePath, ImreadModes.Color);
                Mat dst = new OpenCvSharp.Mat(src.Size(), MatType.CV_8UC3);
                int width = src.Cols;
                int height = src.Rows;
                for (int row = 0; row < height; ++row)
                {
                    // 获取当前行数据地址
                    IntPtr row1 = src.Ptr(row);
                    byte* current1 = (byte*)row1.ToPointer();
                    IntPtr row2 = dst.Ptr(row);
                    byte* current2 = (byte*)row2.ToPointer();
                    for (int col = 0; col < width; ++col)
                    {
                        float B = current1[3 * col];// 获取BGR颜色地址（b值地址）
                        float G = current1[3 * col + 1];
                        float R = current1[3 * col + 2];
                        // Each channel is scaled by 255 over the sum of the other two plus 1; the
                        // +1 keeps black pixels from dividing by zero. Grey 100 gives 25500/201 ≈
                        // 126.9, stored as 126, and a channel larger than the other two together
                        // clips to 255.
                        float newR = (R * 255) / (G + B + 1);// 计算f(x)即R(x)
                        float newG = (G * 255) / (R + B + 1);// 计算f(x)即G(x)
                        float newB = (B * 255) / (G + R + 1);// 计算f(x)即B(x)
                        // 截断处理
                        newB = (newB > 255) ? 255 : ((newB < 0) ? 0 : newB);
                        newG = (newG > 255) ? 255 : ((newG < 0) ? 0 : newG);
                        newR = (newR > 255) ? 255 : ((newR < 0) ? 0 : newR);
                        current2[3 * col] = (byte)newB;// 改变BGR颜色
                        current2[3 * col + 1] = (byte)newG;
                        current2[3 * col + 2] = (byte)newR;
                    }
                }
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiGrayscale_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                // Reading with ImreadModes.Grayscale performs the conversion, and the one-channel
                // image is written back and loaded as the result.
                Mat src = new OpenCvSharp.Mat(filePath, ImreadModes.Grayscale);
                src.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiEmergence_Click(object sender, EventArgs e)
        {
            try
            {
                if (pDialog.Visible)
                {
                    MessageBox.Show("滑块窗口已经打开，请先关闭滑块窗口");
                    return;
                }
                pDialog.Visible = true;
                pDialog.BringToFront();
                // The range is 0 to 9 because trackBar1_Scroll turns the value into one decimal
                // digit after "0.".
                trackBar1.Maximum = 9;
                trackBarType = "";

                trackBar1.Value = 0;
                trackBarType = "Emergence";
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }

        }
        #endregion

        #region 边缘检测
        private void tsmiSobelX_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dst = new Mat();
                // First x derivative written straight to 8 bits with scale 0.4 and offset 128, so
                // flat areas are mid-grey, rising intensity lighter and falling intensity darker.
                // A raw gradient of 100 gives 168, and −400 clips to 0.
                Cv2.Sobel(img, dst, MatType.CV_8U, 1, 0, 3, 0.4, 128, BorderTypes.Default);
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        private void tsmiSobelY_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dst = new Mat();
                // Same mapping for the y derivative: downward increases in intensity show lighter
                // than 128.
                Cv2.Sobel(img, dst, MatType.CV_8U, 0, 1, 3, 0.4, 128, BorderTypes.Default);
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        private void tsmiSobelMode_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat src = new Mat(filePath, ImreadModes.Grayscale);
                Mat grad_X = new Mat();
                Cv2.Sobel(src, grad_X, MatType.CV_8U, 1, 0, 3, 0.4, 128, BorderTypes.Default);
                Mat grad_Y = new Mat();
                Cv2.Sobel(src, grad_Y, MatType.CV_8U, 0, 1, 3, 0.4, 128, BorderTypes.Default);
                Cv2.Sobel(src, grad_X, MatType.CV_16S, 1, 0, 3, 1, 0, BorderTypes.Default);
                Cv2.Sobel(src, grad_Y, MatType.CV_16S, 0, 1, 3, 1, 0, BorderTypes.Default);
                // Edge strength is |gx| + |gy| taken from the 16-bit derivatives, so negative
                // slopes count as much as positive ones.
                Mat dst = grad_X.Abs() + grad_Y.Abs();
                OpenCvSharp.Point minLoc, maxLoc;
                double min, max;
                Cv2.MinMaxLoc(dst, out min, out max, out minLoc, out maxLoc);
                Mat result = new Mat();
                // ConvertTo computes 255 − value·255/max, which maps the strongest gradient to 0
                // and flat areas to 255. With max 1000, a gradient of 500 becomes about 128.
                dst.ConvertTo(result, MatType.CV_8U, -255.0 / max, 255);
                result.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        //阈值化
        private void tsmiSobelThresholding_Click(object sender, EventArgs e)
        {
            try
            {
                if (pDialog.Visible)
                {
                    MessageBox.Show("滑块窗口已经打开，请先关闭滑块窗口");
                    return;
                }
                pDialog.Visible = true;
                pDialog.BringToFront();
                // The range 0 to 255 matches the 8-bit edge map that the slider thresholds.
                trackBar1.Maximum = 255;
                trackBarType = "";
                trackBar1.Value = 0;
                trackBarType = "SobelThresholding";
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }

        }

        private void tsmiLaplace_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat src = new Mat(filePath, ImreadModes.Grayscale);
                Mat laplaceDst = new Mat();
                Mat dst = new Mat();
                // The Laplacian is computed in 16 bits to keep negative responses. ConvertScaleAbs
                // then takes the absolute value and saturates to 8 bits, so −300 becomes 255 and
                // −40 becomes 40.
                Cv2.Laplacian(src, laplaceDst, MatType.CV_16S, 3, 1, 0, BorderTypes.Default);
                Cv2.ConvertScaleAbs(laplaceDst, dst, 1, 0);
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiCanny_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dst = new Mat();
                // Hysteresis thresholds 30 and 90 with a 3×3 Sobel aperture: gradients above 90
                // start edges, those below 30 are dropped, and those in between are kept only when
                // connected to a strong edge.
                Cv2.Canny(img, dst, 30, 90, 3);
                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }

        }

        private void tsmiScharrX_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dstM = new Mat();
                Mat dstImg = new Mat();
                // Scharr x derivative into 16 bits with scale 1 and delta 0, then the absolute
                // value saturated to 8 bits; Scharr uses a fixed 3×3 kernel.
                Cv2.Scharr(img, dstM, MatType.CV_16S, 1, 0, 1, 0, BorderTypes.Default);
                Cv2.ConvertScaleAbs(dstM, dstImg, 1, 0);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }

        private void tsmiScharrY_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dstM = new Mat();
                Mat img1 = new Mat();
                Mat dstImg = new Mat();
                // Same as the x version, along y.
                Cv2.Scharr(img, dstM, MatType.CV_16S, 0, 1, 1, 0, BorderTypes.Default);
                Cv2.ConvertScaleAbs(dstM, dstImg, 1, 0);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        private void tsmiMergeGradients_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dstM = new Mat();
                Mat dstImg = new Mat();
                Cv2.Scharr(img, dstM, MatType.CV_16S, 1, 0, 1, 0, BorderTypes.Default);
                Cv2.ConvertScaleAbs(dstM, dstImg, 1, 0);
                Mat removeM = new Mat();
                Mat dstImg2 = new Mat();
                Cv2.Scharr(img, removeM, MatType.CV_16S, 0, 1, 1, 0, BorderTypes.Default);
                Cv2.ConvertScaleAbs(removeM, dstImg2, 1, 0);
                Mat dst = new Mat();
                // Each pixel is half its x magnitude plus half its y magnitude, so values of 200
                // and 100 give 150.
                Cv2.AddWeighted(dstImg, 0.5, dstImg2, 0.5, 0, dst);

                dst.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        #endregion

        #region 阈值分割
        private void tsmiFixThresholding_Click(object sender, EventArgs e)
        {
            if (pDialog.Visible)
            {
                MessageBox.Show("滑块窗口已经打开，请先关闭滑块窗口");
                return;
            }
            pDialog.Visible = true;
            pDialog.BringToFront();
            // The range 0 to 255 covers every 8-bit grey level.
            trackBar1.Maximum = 255;
            trackBarType = "";
            trackBar1.Value = 0;
            trackBarType = "FixThresholding";
        }

        private void tsmiSelfThresholding_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat img = new Mat(filePath, ImreadModes.Grayscale);
                Mat dstM = new Mat();
                Mat dstImg = new Mat();
                // Each pixel is compared with the mean of its 31×31 neighbourhood minus 10. With a
                // local mean of 120 the threshold is 110, so 115 becomes 255 and 105 becomes 0,
                // which follows uneven lighting where one fixed threshold would not.
                Cv2.AdaptiveThreshold(img, dstImg, 255, AdaptiveThresholdTypes.MeanC, ThresholdTypes.Binary, 31, 10);
                dstImg.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Cartoon effect: two bilateral passes flatten the colours, and a grayscale copy supplies
        /// edge maps. Those edges are normalised, blurred and inverse-thresholded into a mask that
        /// blacks out edge pixels of the smoothed colour image.
        /// </summary>
        private void tsmiComic_Click(object sender, EventArgs e)
        {
            try
            {
                ImageModifyBefore();
                Mat src = new Mat(filePath, ImreadModes.Color);
                Mat dst11 = new Mat();
                // Filtering from src into dst11 and then back into src applies the smoothing twice
                // and leaves the result in src, the colour base for the final mask.
                Cv2.BilateralFilter(src, dst11, 5, 150, 150);
                Cv2.BilateralFilter(dst11, src, 5, 150, 150);
                Mat edge = new Mat();
                Cv2.CvtColor(src, edge, ColorConversionCodes.BGR2GRAY);
                Mat canny = new Mat();
                Mat temp = new Mat();
                Cv2.Canny(edge, temp, 30, 90, 3);
                Mat s = new Mat();
                Mat gradX = new Mat();
                Mat gradY = new Mat();
                Mat tempSobel = new Mat();
                // ddepth -1 keeps 8-bit output, so negative derivatives saturate to 0 and only
                // increases in intensity register. The + below also saturates at 255.
                Cv2.Sobel(edge, gradY, -1, 0, 1, 3, 1, 0, BorderTypes.Default);
                Cv2.Sobel(edge, gradX, -1, 1, 0, 3, 1, 0, BorderTypes.Default);
                s = gradY + gradX;
                Cv2.Sobel(edge, tempSobel, -1, 1, 1, 3, 1, 0, BorderTypes.Default);
                Mat result = new Mat();
                result = temp + s + canny;
                // Min-max normalisation stretches the summed edges to 0..255 before the Gaussian
                // blur softens them.
                Cv2.Normalize(result, result, 255, 0, NormTypes.MinMax);
                Cv2.GaussianBlur(result, result, new OpenCvSharp.Size(3, 3), 3);
                // BinaryInv at 100 turns strong edges into 0 and everything else into 255. ANDed
                // as BGR with the colour image, edge pixels turn black and the rest keep their
                // colour.
                Cv2.Threshold(result, result, 100, 255, ThresholdTypes.BinaryInv);
                Mat binary = new Mat();
                Cv2.CvtColor(result, binary, ColorConversionCodes.GRAY2BGR);
                Cv2.BitwiseAnd(src, binary, src);
                src.SaveImage(filePath);
                ImageModifyAfter();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
        }
        
        #endregion
        #endregion
    }
}
