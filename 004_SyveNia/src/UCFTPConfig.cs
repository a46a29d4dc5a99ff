using System.Windows.Forms;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// FTP服务器的配置
    /// </summary>
    public class UCFTPConfig : UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtUserPwd;
        private FTPConfig _CurFtpConfig;

        /// <summary>
        /// 当前编辑的FTP配置，设置后显示其内容
        /// </summary>
        public FTPConfig CurFtpConfig
        {
            get { return _CurFtpConfig; }
            set
            {
                _CurFtpConfig = value;
                txtIP.Text = value.IP;
                numPort.Value = value.Port;
                txtPath.Text = value.Path;
                txtUserName.Text = value.UserName;
                txtUserPwd.Text = value.UserPwd;
            }
        }

        public UCFTPConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 将界面内容写回CurFtpConfig
        /// </summary>
        public void UpdateData()
        {
            _CurFtpConfig.IP = txtIP.Text.Trim();
            _CurFtpConfig.Port = (int)numPort.Value;
            _CurFtpConfig.Path = txtPath.Text.Trim();
            _CurFtpConfig.UserName = txtUserName.Text.Trim();
            _CurFtpConfig.UserPwd = txtUserPwd.Text;
        }

        /// <summary>
        /// 检查FTP地址与用户名
        /// </summary>
        public bool Check()
        {
            if (string.IsNullOrEmpty(txtIP.Text.Trim()))
            {
                MyMethod.ShowMessage(this, "请输入FTP服务器地址！");
                return false;
            }
            if (string.IsNullOrEmpty(txtUserName.Text.Trim()))
            {
                MyMethod.ShowMessage(this, "请输入FTP用户名！");
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtUserPwd = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "FTP地址：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Text = "端口：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 96);
            this.label3.Name = "label3";
            this.label3.Text = "路径：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 132);
            this.label4.Name = "label4";
            this.label4.Text = "用户名：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 168);
            this.label5.Name = "label5";
            this.label5.Text = "密码：";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(110, 20);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(300, 25);
            this.txtIP.TabIndex = 0;
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(110, 56);
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(100, 25);
            this.numPort.TabIndex = 1;
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(110, 92);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(300, 25);
            this.txtPath.TabIndex = 2;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(110, 128);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(200, 25);
            this.txtUserName.TabIndex = 3;
            // 
            // txtUserPwd
            // 
            this.txtUserPwd.Location = new System.Drawing.Point(110, 164);
            this.txtUserPwd.Name = "txtUserPwd";
            this.txtUserPwd.PasswordChar = '*';
            this.txtUserPwd.Size = new System.Drawing.Size(200, 25);
            this.txtUserPwd.TabIndex = 4;
            // 
            // UCFTPConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtUserPwd);
            this.Name = "UCFTPConfig";
            this.Size = new System.Drawing.Size(524, 200);
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
