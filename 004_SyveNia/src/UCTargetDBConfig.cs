/*
 * Lays out the control as two group boxes. The upper box holds four radio buttons that choose the
 * target kind, and all four are wired to the same CheckedChanged handler. The lower box stacks the
 * database, FTP and file-selection panels, which that handler shows or hides.
 */
namespace SyveNia
{
    
    partial class UCTargetDBConfig
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not components was set, so the control's own handle
            // and child controls are still released.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器生成的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTargetDBConfig));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ucFileSelConfig = new UCFileSelConfig();
            this.ucFTPConfig = new SyveNia.UCFTPConfig();
            this.ucDBConfig = new TeldeZa.UCDBConfig();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radExcel = new System.Windows.Forms.RadioButton();
            this.radFTP = new System.Windows.Forms.RadioButton();
            this.radDB = new System.Windows.Forms.RadioButton();
            this.radFile = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ucFileSelConfig);
            this.groupBox2.Controls.Add(this.ucFTPConfig);
            this.groupBox2.Controls.Add(this.ucDBConfig);
            this.groupBox2.Location = new System.Drawing.Point(29, 108);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(1165, 349);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "目标库配置";
            // 
            // ucFileSelConfig
            // 
            this.ucFileSelConfig.BackColor = System.Drawing.Color.White;
            this.ucFileSelConfig.Location = new System.Drawing.Point(637, 25);
            this.ucFileSelConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucFileSelConfig.Name = "ucFileSelConfig";
            this.ucFileSelConfig.SelPath = "";
            this.ucFileSelConfig.Size = new System.Drawing.Size(1148, 104);
            this.ucFileSelConfig.TabIndex = 3;
            // 
            // ucFTPConfig
            // 
            this.ucFTPConfig.BackColor = System.Drawing.Color.White;
            this.ucFTPConfig.CurFtpConfig = ((ETLWebInterface.FTPConfig)(resources.GetObject("ucFTPConfig.CurFtpConfig")));
            this.ucFTPConfig.Location = new System.Drawing.Point(590, 112);
            this.ucFTPConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucFTPConfig.Name = "ucFTPConfig";
            this.ucFTPConfig.Size = new System.Drawing.Size(524, 182);
            this.ucFTPConfig.TabIndex = 1;
            // 
            // ucDBConfig
            // 
            this.ucDBConfig.BackColor = System.Drawing.Color.White;
            this.ucDBConfig.CurRow = null;
            this.ucDBConfig.DBConfigInfo = ((TeldeZa.DBLinkConfig)(resources.GetObject("ucDBConfig.DBConfigInfo")));
            this.ucDBConfig.Location = new System.Drawing.Point(8, 25);
            this.ucDBConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucDBConfig.Name = "ucDBConfig";
            this.ucDBConfig.Size = new System.Drawing.Size(597, 249);
            this.ucDBConfig.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radExcel);
            this.groupBox1.Controls.Add(this.radFTP);
            this.groupBox1.Controls.Add(this.radDB);
            this.groupBox1.Controls.Add(this.radFile);
            this.groupBox1.Location = new System.Drawing.Point(29, 21);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1165, 79);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "目标库类型";
            // 
            // radExcel
            // 
            this.radExcel.AutoSize = true;
            this.radExcel.Location = new System.Drawing.Point(360, 36);
            this.radExcel.Margin = new System.Windows.Forms.Padding(4);
            this.radExcel.Name = "radExcel";
            this.radExcel.Size = new System.Drawing.Size(128, 19);
            this.radExcel.TabIndex = 1;
            this.radExcel.Text = "Excel文件(.xlsx)";
            this.radExcel.UseVisualStyleBackColor = true;
            this.radExcel.CheckedChanged += new System.EventHandler(this.radDB_Click);
            // 
            // radFTP
            // 
            this.radFTP.AutoSize = true;
            this.radFTP.Location = new System.Drawing.Point(523, 36);
            this.radFTP.Margin = new System.Windows.Forms.Padding(4);
            this.radFTP.Name = "radFTP";
            this.radFTP.Size = new System.Drawing.Size(82, 19);
            this.radFTP.TabIndex = 1;
            this.radFTP.Text = "FTP";
            this.radFTP.UseVisualStyleBackColor = true;
            this.radFTP.CheckedChanged += new System.EventHandler(this.radDB_Click);
            // 
            // radDB
            // 
            this.radDB.AutoSize = true;
            this.radDB.Checked = true;
            this.radDB.Location = new System.Drawing.Point(35, 36);
            this.radDB.Margin = new System.Windows.Forms.Padding(4);
            this.radDB.Name = "radDB";
            this.radDB.Size = new System.Drawing.Size(103, 19);
            this.radDB.TabIndex = 2;
            this.radDB.TabStop = true;
            this.radDB.Text = "数据库";
            this.radDB.UseVisualStyleBackColor = true;
            this.radDB.CheckedChanged += new System.EventHandler(this.radDB_Click);
            // 
            // radFile
            // 
            this.radFile.AutoSize = true;
            this.radFile.Location = new System.Drawing.Point(173, 36);
            this.radFile.Margin = new System.Windows.Forms.Padding(4);
            this.radFile.Name = "radFile";
            this.radFile.Size = new System.Drawing.Size(148, 19);
            this.radFile.TabIndex = 3;
            this.radFile.Text = "文本文件";
            this.radFile.UseVisualStyleBackColor = true;
            this.radFile.CheckedChanged += new System.EventHandler(this.radDB_Click);
            // 
            // UCTargetDBConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCTargetDBConfig";
            this.Size = new System.Drawing.Size(1231, 512);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The radio buttons share groupBox1 as their parent, which is what makes them mutually
        /// exclusive.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private UCFTPConfig ucFTPConfig;
        private TeldeZa.UCDBConfig ucDBConfig;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radFTP;
        private System.Windows.Forms.RadioButton radDB;
        private System.Windows.Forms.RadioButton radFile;
        private UCFileSelConfig ucFileSelConfig;
        private System.Windows.Forms.RadioButton radExcel;
    }
}
