using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// RTF文本编辑控件
    /// </summary>
    public class RTFEdit : UserControl
    {
        private RichTextBox richTextBox;

        public RTFEdit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox
            // 
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.TabIndex = 0;
            // 
            // RTFEdit
            // 
            this.Controls.Add(this.richTextBox);
            this.Name = "RTFEdit";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}
