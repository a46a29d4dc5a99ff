using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Access数据库备份设置窗体（由OPBackupAccessDB.InitUI填充）
    /// </summary>
    public class AccessDBBackupForm : Form
    {
        public CheckBox check_EnableAutoBack;
        public NumericUpDown num_BackupDay;
        public RichTextBox rich_BackFileSavePath;

        public AccessDBBackupForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.check_EnableAutoBack = new CheckBox();
            this.num_BackupDay = new NumericUpDown();
            this.rich_BackFileSavePath = new RichTextBox();
            this.SuspendLayout();
            this.check_EnableAutoBack.Location = new Point(12, 12);
            this.check_EnableAutoBack.Size = new Size(160, 20);
            this.check_EnableAutoBack.Text = "启用自动备份";
            this.num_BackupDay.Location = new Point(12, 40);
            this.num_BackupDay.Maximum = 365;
            this.rich_BackFileSavePath.Location = new Point(12, 70);
            this.rich_BackFileSavePath.Size = new Size(360, 40);
            this.ClientSize = new Size(384, 122);
            this.Controls.Add(this.check_EnableAutoBack);
            this.Controls.Add(this.num_BackupDay);
            this.Controls.Add(this.rich_BackFileSavePath);
            this.Text = "数据库备份";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// SQL Server数据库备份设置窗体（由OPBackupMSDEDB.InitUI填充）
    /// </summary>
    public class SQLServerDBBackupForm : AccessDBBackupForm
    {
        public CheckBox check_EnableClearLog;
        public NumericUpDown num_ClearLogDay;

        public SQLServerDBBackupForm()
        {
            this.check_EnableClearLog = new CheckBox();
            this.num_ClearLogDay = new NumericUpDown();
            this.check_EnableClearLog.Location = new Point(12, 122);
            this.check_EnableClearLog.Size = new Size(160, 20);
            this.check_EnableClearLog.Text = "启用日志清除";
            this.num_ClearLogDay.Location = new Point(12, 150);
            this.num_ClearLogDay.Maximum = 365;
            this.ClientSize = new Size(384, 182);
            this.Controls.Add(this.check_EnableClearLog);
            this.Controls.Add(this.num_ClearLogDay);
        }
    }
}
