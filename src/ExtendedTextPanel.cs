/*
 * A bordered panel with a translucent white background and a hidden text box filling it, shown and
 * focused on request.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Customize.Controls
{
    /// <summary>
    /// 文字输入面板：背景按 Opacity（0-100）透明，拖出后显示 TransTextBox 供输入
    /// </summary>
    public class ExtendedTextPanel : Panel
    {
        private int opacity = 100;

        public ExtendedTextPanel()
        {
            // Without this style, setting a BackColor with alpha below 255 throws.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BorderStyle = BorderStyle.FixedSingle;
            TransTextBox = new TextBox { Multiline = true, BorderStyle = BorderStyle.None, Dock = DockStyle.Fill, Visible = false };
            Controls.Add(TransTextBox);
        }

        public int Opacity
        {
            get { return opacity; }
            set
            {
                opacity = value;
                // Opacity 50 gives alpha 127 by integer division; values outside 0 to 100 make
                // FromArgb throw.
                BackColor = Color.FromArgb(opacity * 255 / 100, Color.White);
            }
        }

        public string Mode { get; set; }

        public TextBox TransTextBox { get; }

        public void showTransTextBox()
        {
            TransTextBox.Visible = true;
            TransTextBox.Focus();
        }
    }
}
