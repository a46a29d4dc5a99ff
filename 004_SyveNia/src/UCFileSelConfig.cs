using System;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 数据文件或文件夹的选择
    /// </summary>
    public class UCFileSelConfig : UserControl
    {
        private System.Windows.Forms.Label labPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnBrowse;
        private DataSourceType _curType;
        private bool _IsDataSource = true;

        /// <summary>
        /// 选择的类型：FileFolder为文件夹，其它为文件
        /// </summary>
        public DataSourceType curType
        {
            get { return _curType; }
            set
            {
                _curType = value;
                labPath.Text = value == DataSourceType.FileFolder ? "文件夹：" : "文件：";
            }
        }

        /// <summary>
        /// 选择的路径
        /// </summary>
        public string SelPath
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }

        /// <summary>
        /// 是否为数据源（数据源选择已有文件，目标可指定新文件）
        /// </summary>
        public bool IsDataSource
        {
            set { _IsDataSource = value; }
        }

        public UCFileSelConfig()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (_curType == DataSourceType.FileFolder)
            {
                FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
                dlgFolder.SelectedPath = txtPath.Text;
                if (dlgFolder.ShowDialog(this) == DialogResult.OK) txtPath.Text = dlgFolder.SelectedPath;
                dlgFolder.Dispose();
                return;
            }
            FileDialog dlgFile = _IsDataSource ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            dlgFile.Filter = _curType == DataSourceType.Excel ? "Excel文件(*.xlsx)|*.xlsx" : "所有文件(*.*)|*.*";
            dlgFile.FileName = txtPath.Text;
            if (dlgFile.ShowDialog(this) == DialogResult.OK) txtPath.Text = dlgFile.FileName;
            dlgFile.Dispose();
        }

        private void InitializeComponent()
        {
            this.labPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labPath
            // 
            this.labPath.AutoSize = true;
            this.labPath.Location = new System.Drawing.Point(20, 40);
            this.labPath.Name = "labPath";
            this.labPath.Text = "文件：";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(90, 36);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(560, 25);
            this.txtPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(660, 34);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 29);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // UCFileSelConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labPath);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnBrowse);
            this.Name = "UCFileSelConfig";
            this.Size = new System.Drawing.Size(760, 104);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
