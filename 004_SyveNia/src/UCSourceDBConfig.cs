/*
 * A wizard step that lets the user pick where a task reads its data from: a database, a single
 * file, a folder or FTP. Four radio buttons choose the kind, and ShowCurConfig shows the matching
 * sub-panel and hides the others. The wizard's shared TaskConfigStructInfo.TaskDBSourceConfig is
 * read into the controls by InitUI, validated by Check and written back by UpdateData, so InitUI
 * should run before the user edits and Check before UpdateData. The database panel can also be
 * filled from a saved connection through a selection dialog that uses the DBAccess given via dbOp.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldeZa;
using ETLWebInterface;
using System.Runtime.CompilerServices;
namespace SyveNia
{
    /// <summary>
    /// 数据源配置
    /// </summary>
    public class UCSourceDBConfig : UCBaseGuideControl
    {
        /// <summary>
        /// 关联数据库指针
        /// </summary>
        LorlaLio.DBAccess.DBAccess opDB = null;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// All four radio buttons sit in groupBox1, so checking one unchecks the others, and every
        /// one of them routes its Click to radDB_Click.
        /// </summary>
        private System.Windows.Forms.RadioButton radFTP;
        private System.Windows.Forms.RadioButton radDB;
        private System.Windows.Forms.RadioButton radFile;
        private System.Windows.Forms.RadioButton radPath;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Embedded database panel. Its btnSelDBConfig is hooked up in the constructor and shown
        /// only once a non-null DBAccess is assigned through dbOp.
        /// </summary>
        private TeldeZa.UCDBConfig ucDBConfig;
        private UCFileSelConfig ucFileSelConfig;
        private UCFTPConfig ucFTPConfig;
        private UCOracleLogConfig ucOracleLogConfig;

        /// <summary>
        /// 设置数据库指针
        /// </summary>
        public LorlaLio.DBAccess.DBAccess dbOp { set { opDB = value; if (value != null) { ucDBConfig.btnSelDBConfig.Visible = true; } } }

        /// <summary>
        /// 设置只能选择数据化
        /// </summary>
        public bool OnlySelDB
        {
            set
            {
                // Setting Checked from code raises no Click, so the visible panel is not switched
                // here; it changes when ShowCurConfig next runs.
                if (value)
                {
                    radPath.Enabled = false;
                    radFile.Enabled = false;
                    radFTP.Enabled = false;

                    radDB.Checked = true;
                    
                }
                else
                {
                    radPath.Enabled = true;
                    radFile.Enabled = true;
                    radFTP.Enabled = true;

                    // InitUI reapplies the task's saved source type and task-type rules, so for
                    // OracleTask or ScreenDelData tasks the three radios end up disabled again
                    // despite the lines above.
                    InitUI();
                }
                
            }
        }

        /// <summary>
        /// 源类型
        /// </summary>
        public DataSourceType dstSourseType
        {
            get
            {
                // Precedence is DB, File, FTP; when nothing is checked the result is FileFolder.
                if (radDB.Checked == true)
                {
                    return DataSourceType.DB;
                }
                else if (radFile.Checked == true)
                {
                    return DataSourceType.File;
                }
                else if (radFTP.Checked == true)
                {
                    return DataSourceType.FTP;
                }
                else
                {
                    return DataSourceType.FileFolder;
                }
            } 
        }

        /// <summary>
        /// 初始化UCSourceDBConfig
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UCSourceDBConfig()
        {
            // The designer code creates the controls and checks radDB, so ShowCurConfig must come
            // after it, and the first panel shown is the database one.
            InitializeComponent();

            ShowCurConfig();

            // The button starts hidden because its handler hands opDB to the selection form; the
            // dbOp setter makes it visible once a DBAccess is supplied.
            ucDBConfig.btnSelDBConfig.Click += new EventHandler(BtnSelDBConfig_Click);
            ucDBConfig.btnSelDBConfig.Visible = false;
        }

        /// <summary>
        /// 选择数据配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void BtnSelDBConfig_Click(object sender, EventArgs e)
        {
            // The dialog lists saved connections from the given DBAccess, and its chosen row is
            // read only when the user confirms with OK.
            DBConfigSelForm DBS = new DBConfigSelForm(opDB);
            if (DBS.ShowDialog() == DialogResult.OK)
            {
                DataRow drWin = DBS.curRow;
                // Compares against the type names of the selection form's rows; any other value,
                // including an empty one, falls through to Oracle.
                if (drWin[DBLinkConfig.cDBLinkType].ToString() == DBLinkConfig.strDBKindSqlServer)
                {
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.CurDBKind = LorlaLio.DBAccess.DBKind.SQLServer;
                }
                else if (drWin[DBLinkConfig.cDBLinkType].ToString() == DBLinkConfig.strDBKindOracle)
                {
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.CurDBKind = LorlaLio.DBAccess.DBKind.Oracle;
                }
                else if (drWin[DBLinkConfig.cDBLinkType].ToString() == DBLinkConfig.strDBKindMysql)
                {
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.CurDBKind = LorlaLio.DBAccess.DBKind.MySQL;
                }
                else if (drWin[DBLinkConfig.cDBLinkType].ToString() == "ODBC")
                {
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.CurDBKind = LorlaLio.DBAccess.DBKind.ODBC;
                }
                else
                {
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.CurDBKind = LorlaLio.DBAccess.DBKind.Oracle;
                }

              
                // These columns are read by their Chinese header names; a row lacking any of them
                // throws before Port is set and the panel refreshed.
                TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.DBDataBaseName = drWin["数据库名称"].ToString();
                TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.DBUserName = drWin["用户名"].ToString();
                TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.DBUserPwd = drWin["用户密码"].ToString();
                TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.DBIPPath = drWin["IP地址"].ToString();
                // Only "1" selects SID; every other value, including empty, gives SERVICE_NAME.
                if(drWin["连接方式"].ToString()=="1")
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.LinkMode = DBLinkConfig.OracleDBLinkMode.SID;
                else
                    TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.LinkMode = DBLinkConfig.OracleDBLinkMode.SERVICE_NAME;
                // Convert.ToInt32 throws on an empty or non-numeric 端口, so the fields written
                // above stay changed and RefreshUI is skipped.
                TaskConfigStructInfo.TaskDBSourceConfig.DBConfig.Port = Convert.ToInt32(drWin["端口"].ToString());
                // Writes the shared DBConfig, just filled from the chosen row, back into the
                // panel's input fields so the user sees the selected connection.
                ucDBConfig.RefreshUI();
            }

            // Reached after both OK and Cancel; an exception thrown inside the OK branch skips it.
            DBS.Dispose();
        }

        /// <summary>
        /// 设置选中的数据源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowCurConfig()
        {
            // Exactly one sub-panel ends up visible for a checked radio; if none is checked
            // nothing changes. The Oracle log panel is not touched here, only in InitUI.
            if (radDB.Checked == true)
            {
                ucDBConfig.Visible = true;
                ucDBConfig.Top = 6;
                ucDBConfig.Left = 20;
                ucFTPConfig.Visible = false;
                ucFileSelConfig.Visible = false;
            }
            else
            {
                if (radFTP.Checked == true)
                {
                    ucFTPConfig.Visible = true;
                    ucFTPConfig.Dock = DockStyle.Left;
                    ucFileSelConfig.Visible = false;
                    ucDBConfig.Visible = false;
                    ucFTPConfig.Top = 37;
                    ucFTPConfig.Left = 26;
                }
                else
                {
                    if (radPath.Checked == true)
                    {
                        // The file panel reloads its path from the config only when its mode
                        // changes. For example, going from File to Folder replaces whatever path
                        // was typed with SelFileOrFolderPath, while clicking Folder again keeps
                        // it.
                        if (ucFileSelConfig.curType != DataSourceType.FileFolder)
                        {
                            ucFileSelConfig.curType = DataSourceType.FileFolder;
                            ucFileSelConfig.SelPath = TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;
                        }

                        ucFTPConfig.Visible = false;
                        ucFileSelConfig.Visible = true;
                        ucFileSelConfig.Dock = DockStyle.Left;
                        ucDBConfig.Visible = false;
                        ucFileSelConfig.Left = 26;
                        ucFileSelConfig.Top =38;
                    }
                    else if (radFile.Checked == true)
                    {
                        if (ucFileSelConfig.curType != DataSourceType.File)
                        {
                            ucFileSelConfig.curType = DataSourceType.File;
                            ucFileSelConfig.SelPath = TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;
                        }


                        ucFileSelConfig.curType = DataSourceType.File;
                        ucFTPConfig.Visible = false;
                        ucFileSelConfig.Visible = true;
                        ucFileSelConfig.Dock = DockStyle.Left;
                        ucDBConfig.Visible = false;
                        ucFileSelConfig.Left = 26;
                        ucFileSelConfig.Top = 38;
                    }
                }
            }
        }

        /// <summary>
        /// 设置选中的数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radDB_Click(object sender, EventArgs e)
        {
            // Shared Click handler for all four radios, so any user choice re-runs the panel
            // switch.
            ShowCurConfig();
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitUI()
        {
            // An unknown source type leaves the radios as they are, which after construction means
            // the database choice.
            switch (TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType)
            {
                case DataSourceType.DB:
                    radDB.Checked = true;
                    break;
                case DataSourceType.File:
                    radFile.Checked = true;
                    break;
                case DataSourceType.FileFolder:
                    radPath.Checked = true;
                    break;
                case DataSourceType.FTP:
                    radFTP.Checked = true;
                    break;
                default:
                    break;
            }

            // Needed because the Checked assignments above raise no Click and so never switch
            // panels by themselves.
            ShowCurConfig();
            // The panel is handed the config's DBConfig object, which is the same one
            // BtnSelDBConfig_Click fills in.
            ucDBConfig.DBConfigInfo = TaskConfigStructInfo.TaskDBSourceConfig.DBConfig;
            if (radFile.Checked)
            {
                ucFileSelConfig.SelPath = TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;
            }
            else
            {
                ucFileSelConfig.SelPath = TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;                
            }

            // The task type then overrides the source choice: OracleTask and ScreenDelData force
            // the database source and lock the others, and only OracleTask shows the Oracle log
            // panel and puts the database panel in Oracle mode.
            switch (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName)
            {
                case TaskType.OracleTask:
                    radDB.Checked = true;
                    radPath.Enabled = false;
                    radFile.Enabled = false;
                    radFTP.Enabled = false;
                    ucOracleLogConfig.Visible = true;
                    ucDBConfig.OracleModel = true;
                   
                    break;
                case TaskType.ScreenDelData:
                    radPath.Enabled = false;
                    radFile.Enabled = false;
                    radFTP.Enabled = false;
                    ucOracleLogConfig.Visible = false;
                    radDB.Checked = true;
                    break;
                default:
                    radPath.Enabled = true;
                    radFile.Enabled = true;
                    radFTP.Enabled = true;
                    ucOracleLogConfig.Visible = false;
                    ucDBConfig.OracleModel = false;
                    break;
            }

            // The log paths are loaded whatever the task type, so they are kept even when the
            // panel is hidden.
            ucOracleLogConfig.txtDicPath.Text = TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleDicPath;
            ucOracleLogConfig.txtLogPath.Text = TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleLogPath;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateData()
        {
            // Because the radios are mutually exclusive, only one branch below runs, and it sets
            // both the source type and that kind's settings.
            if (radDB.Checked)
            {
                TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType = DataSourceType.DB;
                // The database panel stores its own fields; for File and Folder only the chosen
                // path is copied.
                ucDBConfig.UpdateData();
            }
            if (radFile.Checked)
            {
                TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType = DataSourceType.File;
                TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath = ucFileSelConfig.SelPath;
            }
            if (radFTP.Checked)
            {
                TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType = DataSourceType.FTP;
                ucFTPConfig.UpdateData();
            }
            if (radPath.Checked)
            {
                TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType = DataSourceType.FileFolder;
                TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath = ucFileSelConfig.SelPath;
            }

           // Written for every source type, so a non-Oracle task round-trips the paths loaded by
           // InitUI unchanged.
           TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleDicPath= ucOracleLogConfig.txtDicPath.Text;
           TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleLogPath = ucOracleLogConfig.txtLogPath.Text;
        }
        
        /// <summary>
        /// 检查已填内容是否正确
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Check()
        {
            // Stays true for an enabled source that needs no check. For File and Folder, a path of
            // only spaces counts as empty. For FTP the sub-panel's own Check supplies the result,
            // and this method shows no message of its own.
            bool bOk = true;

            if (radDB.Checked)
            {
                bOk = ucDBConfig.JugeData();
                if (!(bOk))
                {
                    // The database panel reports why it failed in strErrMsg, which is shown with
                    // this control as the owner.
                    MyMethod.ShowMessage(this, ucDBConfig.strErrMsg);
                }
            }
            if (radFile.Checked)
            {
                if (string .IsNullOrEmpty(ucFileSelConfig.SelPath.Trim()))
                {
                    MyMethod.ShowMessage(this, "请选择文件！");
                    bOk = false;
                }
            }
            if (radFTP.Checked)
            {
                bOk = ucFTPConfig.Check();
            }
            if (radPath.Checked)
            {
                if (string.IsNullOrEmpty(ucFileSelConfig.SelPath.Trim()))
                {
                    MyMethod.ShowMessage(this, "请选择文件夹！");
                    bOk = false;
                }
            }
            return bOk;
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call; child controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSourceDBConfig));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radFTP = new System.Windows.Forms.RadioButton();
            this.radDB = new System.Windows.Forms.RadioButton();
            this.radFile = new System.Windows.Forms.RadioButton();
            this.radPath = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ucOracleLogConfig = new UCOracleLogConfig();
            this.ucFileSelConfig = new UCFileSelConfig();
            this.ucFTPConfig = new UCFTPConfig();
            this.ucDBConfig = new TeldeZa.UCDBConfig();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radFTP);
            this.groupBox1.Controls.Add(this.radDB);
            this.groupBox1.Controls.Add(this.radFile);
            this.groupBox1.Controls.Add(this.radPath);
            this.groupBox1.Location = new System.Drawing.Point(29, 21);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(1165, 79);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据源类型";
            // 
            // radFTP
            // 
            this.radFTP.AutoSize = true;
            this.radFTP.Location = new System.Drawing.Point(551, 36);
            this.radFTP.Margin = new System.Windows.Forms.Padding(4);
            this.radFTP.Name = "radFTP";
            this.radFTP.Size = new System.Drawing.Size(82, 19);
            this.radFTP.TabIndex = 1;
            this.radFTP.Text = "FTP";
            this.radFTP.UseVisualStyleBackColor = true;
            this.radFTP.Visible = false;
            this.radFTP.Click += new System.EventHandler(this.radDB_Click);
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
            this.radDB.Click += new System.EventHandler(this.radDB_Click);
            // 
            // radFile
            // 
            this.radFile.AutoSize = true;
            this.radFile.Location = new System.Drawing.Point(357, 36);
            this.radFile.Margin = new System.Windows.Forms.Padding(4);
            this.radFile.Name = "radFile";
            this.radFile.Size = new System.Drawing.Size(148, 19);
            this.radFile.TabIndex = 3;
            this.radFile.Text = "文件";
            this.radFile.UseVisualStyleBackColor = true;
            this.radFile.Click += new System.EventHandler(this.radDB_Click);
            // 
            // radPath
            // 
            this.radPath.AutoSize = true;
            this.radPath.Location = new System.Drawing.Point(180, 36);
            this.radPath.Margin = new System.Windows.Forms.Padding(4);
            this.radPath.Name = "radPath";
            this.radPath.Size = new System.Drawing.Size(133, 19);
            this.radPath.TabIndex = 3;
            this.radPath.Text = "文件夹";
            this.radPath.UseVisualStyleBackColor = true;
            this.radPath.Click += new System.EventHandler(this.radDB_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ucOracleLogConfig);
            this.groupBox2.Controls.Add(this.ucFileSelConfig);
            this.groupBox2.Controls.Add(this.ucFTPConfig);
            this.groupBox2.Controls.Add(this.ucDBConfig);
            this.groupBox2.Location = new System.Drawing.Point(29, 108);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(1165, 349);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据源配置";
            // 
            // ucOracleLogConfig
            // 
            this.ucOracleLogConfig.BackColor = System.Drawing.Color.White;
            this.ucOracleLogConfig.Location = new System.Drawing.Point(615, 42);
            this.ucOracleLogConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ucOracleLogConfig.Name = "ucOracleLogConfig";
            this.ucOracleLogConfig.Size = new System.Drawing.Size(502, 201);
            this.ucOracleLogConfig.TabIndex = 3;
            // 
            // ucFileSelConfig
            // 
            this.ucFileSelConfig.BackColor = System.Drawing.Color.White;
            this.ucFileSelConfig.Location = new System.Drawing.Point(677, 28);
            this.ucFileSelConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucFileSelConfig.Name = "ucFileSelConfig";
            this.ucFileSelConfig.SelPath = "";
            this.ucFileSelConfig.Size = new System.Drawing.Size(1148, 104);
            this.ucFileSelConfig.TabIndex = 2;
            // 
            // ucFTPConfig
            // 
            this.ucFTPConfig.BackColor = System.Drawing.Color.White;
            this.ucFTPConfig.CurFtpConfig = ((ETLWebInterface.FTPConfig)(resources.GetObject("ucFTPConfig.CurFtpConfig")));
            this.ucFTPConfig.Location = new System.Drawing.Point(677, 134);
            this.ucFTPConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucFTPConfig.Name = "ucFTPConfig";
            this.ucFTPConfig.Size = new System.Drawing.Size(551, 199);
            this.ucFTPConfig.TabIndex = 1;
            // 
            // ucDBConfig
            // 
            this.ucDBConfig.BackColor = System.Drawing.Color.White;
            this.ucDBConfig.CurRow = null;
            this.ucDBConfig.DBConfigInfo = ((TeldeZa.DBLinkConfig)(resources.GetObject("ucDBConfig.DBConfigInfo")));
            this.ucDBConfig.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucDBConfig.Location = new System.Drawing.Point(4, 22);
            this.ucDBConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucDBConfig.Name = "ucDBConfig";
            this.ucDBConfig.Size = new System.Drawing.Size(688, 323);
            this.ucDBConfig.TabIndex = 0;
            // 
            // UCSourceDBConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCSourceDBConfig";
            this.Size = new System.Drawing.Size(1231, 512);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
