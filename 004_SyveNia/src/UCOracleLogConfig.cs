using System.Windows.Forms;

namespace SyveNia
{
    /// <summary>
    /// Oracle归档日志的路径配置
    /// </summary>
    public class UCOracleLogConfig : UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtDicPath;
        public System.Windows.Forms.TextBox txtLogPath;

        public UCOracleLogConfig()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDicPath = new System.Windows.Forms.TextBox();
            this.txtLogPath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 30);
            this.label1.Name = "label1";
            this.label1.Text = "Oracle字典文件路径：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 100);
            this.label2.Name = "label2";
            this.label2.Text = "Oracle归档日志路径：";
            // 
            // txtDicPath
            // 
            this.txtDicPath.Location = new System.Drawing.Point(16, 54);
            this.txtDicPath.Name = "txtDicPath";
            this.txtDicPath.Size = new System.Drawing.Size(460, 25);
            this.txtDicPath.TabIndex = 0;
            // 
            // txtLogPath
            // 
            this.txtLogPath.Location = new System.Drawing.Point(16, 124);
            this.txtLogPath.Name = "txtLogPath";
            this.txtLogPath.Size = new System.Drawing.Size(460, 25);
            this.txtLogPath.TabIndex = 1;
            // 
            // UCOracleLogConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDicPath);
            this.Controls.Add(this.txtLogPath);
            this.Name = "UCOracleLogConfig";
            this.Size = new System.Drawing.Size(502, 201);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
