namespace SyveNia
{
    partial class RunLogForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucTaskRunLog = new UCTaskRunLog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lableTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucTaskRunLog
            // 
            this.ucTaskRunLog.BackColor = System.Drawing.Color.White;
            this.ucTaskRunLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTaskRunLog.Location = new System.Drawing.Point(0, 0);
            this.ucTaskRunLog.Name = EncodedStrings.Get(30314);
            this.ucTaskRunLog.Size = new System.Drawing.Size(1136, 509);
            this.ucTaskRunLog.StrTaskID = "";
            this.ucTaskRunLog.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lableTip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 509);
            this.statusStrip1.Name = EncodedStrings.Get(1362);
            this.statusStrip1.Size = new System.Drawing.Size(1136, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = EncodedStrings.Get(1362);
            // 
            // lableTip
            // 
            this.lableTip.BackColor = System.Drawing.Color.Transparent;
            this.lableTip.Name = EncodedStrings.Get(11406);
            this.lableTip.Size = new System.Drawing.Size(116, 17);
            this.lableTip.Text = EncodedStrings.Get(30342);
            // 
            // RunLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1136, 531);
            this.Controls.Add(this.ucTaskRunLog);
            this.Controls.Add(this.statusStrip1);
            this.Name = EncodedStrings.Get(30364);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = EncodedStrings.Get(30388);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private UCTaskRunLog ucTaskRunLog;
        private System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel lableTip;
    }
}
