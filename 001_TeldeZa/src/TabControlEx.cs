using System.Drawing;
using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// 自绘标签页：标签底色BaseColor，边框BorderColor，选中标签为白底
    /// </summary>
    public class TabControlEx : TabControl
    {
        private Color arrowColor = Color.FromArgb(0, 79, 125);
        private Color baseColor = Color.FromArgb(166, 222, 255);
        private Color borderColor = Color.FromArgb(23, 169, 254);

        public TabControlEx()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// 标签文字（及滚动箭头）的颜色
        /// </summary>
        public Color ArrowColor
        {
            get { return arrowColor; }
            set { arrowColor = value; Invalidate(); }
        }

        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle r = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            using (SolidBrush brush = new SolidBrush(selected ? Color.White : baseColor))
                e.Graphics.FillRectangle(brush, r);
            using (Pen pen = new Pen(borderColor))
                e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, r, arrowColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }
    }
}
