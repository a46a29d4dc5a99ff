using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// 屏幕右下角的提示层，点击信息关闭
    /// </summary>
    public class InfoHint : Form
    {
        public Label label_Title;
        public LinkLabel UpdateLinkBtn;

        public InfoHint()
        {
            InitializeComponent();
        }

        private void InfoHint_Load(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
        }

        private void UpdateLinkBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.UpdateLinkBtn = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(280, 28);
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpdateLinkBtn
            // 
            this.UpdateLinkBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UpdateLinkBtn.Name = "UpdateLinkBtn";
            this.UpdateLinkBtn.Padding = new System.Windows.Forms.Padding(8);
            this.UpdateLinkBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UpdateLinkBtn_LinkClicked);
            // 
            // InfoHint
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(280, 130);
            this.Controls.Add(this.UpdateLinkBtn);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InfoHint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.InfoHint_Load);
            this.ResumeLayout(false);
        }
    }
}
