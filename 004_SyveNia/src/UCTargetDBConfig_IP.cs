/*
 * Lets the user choose where a task's data is written (database, text file, Excel or FTP) and
 * moves that choice between the child panels and TaskConfigStructInfo.TaskDBTargetConfig. InitUI
 * loads the saved target into the radio buttons and panels, then narrows the allowed kinds by task
 * type and source type. ShowCurConfig shows the panel for the checked button. UpdateData writes
 * the checked kind and its panel's values back, and Check validates that same panel. Setting dbOp
 * exposes a button that fills the database settings from a stored connection row.
 */
using System;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    public partial class UCTargetDBConfig : UCBaseGuideControl
    {
        /// <summary>
        /// Passed to DBConfigSelForm; it stays null until dbOp is set.
        /// </summary>
        DBAccess opDB;
        public DBAccess dbOp
        {
            set
            {
                opDB = value;

                // A null value still overwrites opDB but leaves the button's visibility as it was.
                if (null != value)
                {
                    ucDBConfig.btnSelDBConfig.Visible = true;
                }
            }
        }

        public bool OnlySelDB
        {
            set
            {
                // True keeps only the database kind and checks radDB, which fires radDB_Click and
                // swaps panels; false re-enables all kinds and reloads through InitUI, which can
                // disable some of them again by task type.
                if (value)
                {
                    radFile.Enabled = false;
                    radExcel.Enabled = false;
                    radFTP.Enabled = false;

                    radDB.Checked = true;
                }
                else
                {
                    radFile.Enabled = true;
                    radExcel.Enabled = true;
                    radFTP.Enabled = true;

                    InitUI();
                }
            }
        }

        public UCTargetDBConfig()
        {
            opDB = null;
            InitializeComponent();
            // Must follow InitializeComponent because it reads the radio states; radDB starts
            // checked, so the database panel is shown first.
            ShowCurConfig();

            ucDBConfig.btnSelDBConfig.Click += new EventHandler(BtnSelDBConfig_Click);
            // Hidden until dbOp supplies the access object the selection dialog is built with.
            ucDBConfig.btnSelDBConfig.Visible = false;
        }

        private void BtnSelDBConfig_Click(object sender, EventArgs e)
        {
            DBConfigSelForm frmSelDBConfig = new DBConfigSelForm(opDB);
            // Only OK copies the chosen row into the config; any other result leaves it untouched.
            if (DialogResult.OK == frmSelDBConfig.ShowDialog())
            {
                System.Data.DataRow curRow = frmSelDBConfig.curRow;

                // Maps the row's link-type text to DBKind, and any unrecognized text falls back to
                // Oracle.
                string sDBOracleModel = curRow[DBLinkConfig.cDBLinkType].ToString();
                if (sDBOracleModel == DBLinkConfig.strDBKindOracle) TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.CurDBKind = DBKind.Oracle;
                else if (sDBOracleModel == DBLinkConfig.strDBKindSqlServer) TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.CurDBKind = DBKind.SQLServer;
                else if (sDBOracleModel == DBLinkConfig.strDBKindMysql) TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.CurDBKind = DBKind.MySQL;
                else if (sDBOracleModel == DBLinkConfig.strDBKindOleDB) TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.CurDBKind = DBKind.OLEDB;
                else if (sDBOracleModel == DBLinkConfig.strDBKindOpenGauss) TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.CurDBKind = DBKind.OpenGauss;
                else TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.CurDBKind = DBKind.Oracle;

                TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.DBDataBaseName = curRow["数据库名称"].ToString();
                TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.DBUserName = curRow["用户名"].ToString();
                TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.DBUserPwd = curRow["用户密码"].ToString();
                TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.DBIPPath = curRow["IP地址"].ToString();
                // Link mode value "1" means SID; every other value, including empty, means SERVICE_NAME.
                if (curRow["连接方式"].ToString() == "1") TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.LinkMode = DBLinkConfig.OracleDBLinkMode.SID;
                else TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.LinkMode = DBLinkConfig.OracleDBLinkMode.SERVICE_NAME;
                // The port text must parse as an integer, for example "1521" gives 1521.
                TaskConfigStructInfo.TaskDBTargetConfig.DBConfig.Port = Convert.ToInt32(curRow["端口"].ToString());

                // Redisplays the database panel from the config object that was just filled.
                ucDBConfig.RefreshUI();
            }
            // Reached on both the OK and the cancel path.
            frmSelDBConfig.Dispose();
        }

        /// <summary>
        /// 显示数据配置情况
        /// </summary>
        private void ShowCurConfig()
        {
            // Only one button can be checked inside the group box; if none is checked, no panel
            // visibility changes.
            if (radDB.Checked)
            {
                ucDBConfig.Visible = true;
                ucDBConfig.Top = 6;
                ucDBConfig.Left = 20;
                ucFTPConfig.Visible = false;
                ucFileSelConfig.Visible = false;
                // Once docked, the panel follows the group box's left edge rather than the Top and
                // Left values set above.
                ucDBConfig.Dock = DockStyle.Left;
            }
            else if (radFTP.Checked)
            {
                ucFTPConfig.Visible = true;
                ucFileSelConfig.Visible = false;
                ucDBConfig.Visible = false;
                ucFTPConfig.Top = 37;
                ucFTPConfig.Left = 26;
                ucFTPConfig.Dock = DockStyle.Left;
            }
            else if (radFile.Checked)
            {
                // curType is the only setting that differs between the File and Excel branches,
                // which share one panel.
                ucFileSelConfig.curType = DataSourceType.File;
                ucFTPConfig.Visible = false;
                ucFileSelConfig.Visible = true;
                ucDBConfig.Visible = false;
                ucFileSelConfig.Left = 26;
                ucFileSelConfig.Top = 38;
                ucFileSelConfig.Dock = DockStyle.Left;
            }
            else if (radExcel.Checked)
            {
                ucFileSelConfig.curType = DataSourceType.Excel;
                ucFTPConfig.Visible = false;
                ucFileSelConfig.Visible = true;
                ucDBConfig.Visible = false;
                ucFileSelConfig.Left = 26;
                ucFileSelConfig.Top = 38;
                ucFileSelConfig.Dock = DockStyle.Left;
            }
            else
            {
            }
        }

        /// <summary>
        /// Shared by all four buttons' CheckedChanged, so one switch can call it more than once;
        /// each call recomputes from the current states.
        /// </summary>
        private void radDB_Click(object sender, EventArgs e)
        {
            ShowCurConfig();
        }

        /// <summary>
        /// 从数据源初始化 
        /// </summary>
        public override void InitUI()
        {
            // Marks the file panel as a target rather than a data source.
            ucFileSelConfig.IsDataSource = false;

            // Checking a button here fires radDB_Click; an unlisted type keeps the current choice.
            switch (TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType)
            {
                case DataSourceType.DB: radDB.Checked = true; break;
                case DataSourceType.File: radFile.Checked = true; break;
                case DataSourceType.FTP: radFTP.Checked = true; break;
                case DataSourceType.Excel: radExcel.Checked = true; break;
                default: break;
            }
            ShowCurConfig();

            // The database and FTP panels always load, but the path loads only for File or Excel
            // targets.
            ucDBConfig.DBConfigInfo = TaskConfigStructInfo.TaskDBTargetConfig.DBConfig;

            if (radFile.Checked || radExcel.Checked)
            {
                ucFileSelConfig.SelPath = TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath;
            }

            ucFTPConfig.CurFtpConfig = TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig;

            // Task type then overrides the saved choice: Oracle tasks force the database kind and
            // disable both file kinds but leave FTP enabled; ScreenDelData tasks allow only the
            // database; all other tasks allow every kind only when the source is a database.
            if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName == TaskType.OracleTask)
            {
                radDB.Checked = true;
                radFile.Enabled = false;
                radExcel.Enabled = false;

                // Puts the database panel into its Oracle-specific mode for Oracle tasks.
                ucDBConfig.OracleModel = true;
            }
            else if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName == TaskType.ScreenDelData)
            {
                radFile.Enabled = false;
                radExcel.Enabled = false;
                radFTP.Enabled = false;

                radDB.Checked = true;
            }
            else
            {
                if (TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.DB)
                {
                    radFile.Enabled = true;
                    radFTP.Enabled = true;
                    radExcel.Enabled = true;
                }
                else
                {
                    radFile.Enabled = false;
                    radFTP.Enabled = false;
                    radExcel.Enabled = false;

                    radDB.Checked = true;
                }
            }
        }

        /// <summary>
        /// 更新数据源
        /// </summary>
        public override void UpdateData()
        {
            // These branches are separate ifs, but only one button can be checked, so exactly one
            // of them runs when a button is checked.
            if (radDB.Checked)
            {
                TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType = DataSourceType.DB;
                ucDBConfig.UpdateData();
            }

            if (radFile.Checked)
            {
                TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType = DataSourceType.File;
                // File and Excel targets store their path in the same SelFileOrFolderPath field.
                TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath = ucFileSelConfig.SelPath;
            }

            if (radFTP.Checked)
            {
                TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType = DataSourceType.FTP;
                ucFTPConfig.UpdateData();
            }

            if (radExcel.Checked)
            {
                TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType = DataSourceType.Excel;
                TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath = ucFileSelConfig.SelPath;
            }
        }

        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        public override bool Check()
        {
            // Starts true, so a state with no checked button passes.
            bool res = true;
            if (radDB.Checked)
            {
                res = ucDBConfig.JugeData();
                if (!res)
                {
                    MyMethod.ShowMessage(this, ucDBConfig.strErrMsg);
                }
            }
            if (radFile.Checked || radExcel.Checked)
            {
                // A blank or whitespace-only path, such as "  ", fails this check.
                if (String.IsNullOrEmpty(ucFileSelConfig.SelPath.Trim()))
                {
                    MyMethod.ShowMessage(this, "请选择对应的文件或文件夹！");
                    res = false;
                }
            }
            if (radFTP.Checked)
            {
                // The FTP panel's result becomes the return value, since no other branch runs
                // alongside it.
                res = ucFTPConfig.Check();
            }

            return res;
        }
    }
}
