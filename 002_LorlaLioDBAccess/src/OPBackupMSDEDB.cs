/*
 * Manages backup, log trimming and restore for one local SQL Server database, driven by a settings
 * table kept in an XML file under the application's AppConfig folder. The constructor loads that
 * table, and every getter and setter goes through GetStartConfigFileItem and
 * SetStartConfigFileItem. Each setter rewrites the whole file. Getters that find a setting missing
 * store a default, so reading a setting can also write the file. BackupDB() and ClearLog() act
 * only when their setting is enabled and their day interval has passed since the stored timestamp,
 * and only a success updates that timestamp. Restores first run a stored procedure in master
 * against the target database, then hand the work to DataBaseControl.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using DBSql;

namespace LorlaLio.DBAccess
{
    public class OPBackupMSDEDB
    {
        /// <summary>
        /// Reset to empty at the start of the manual BackupDB and both ResumeDB overloads, and
        /// filled with the exception message when those calls throw. Callers of the void ResumeDB
        /// methods have only this field to detect failure.
        /// </summary>
        public string ErrMsg;

        /// <summary>
        /// The form whose checkboxes, numeric boxes and path box InitUI fills.
        /// </summary>
        private SQLServerDBBackupForm m_MsdeBackupForm;
        /// <summary>
        /// In-memory copy of the settings file, with one row per setting in ItemName/Value string
        /// columns. It must be loaded before any getter or setter runs.
        /// </summary>
        private DataTable m_BackupDBConfigTable;
        private string m_BackupDBConfigPath;
        private string DataBaseName;
        private string DBUserName;
        private string DBPassWord;
        /// <summary>
        /// Listing of .bak files in the backup folder. It stays null until CreateBackFileTable
        /// builds it.
        /// </summary>
        private DataTable m_BackupFileTable;

        public OPBackupMSDEDB(SQLServerDBBackupForm form_Parent, string DBName, string DBUser, string DBPsw)
        {
            m_MsdeBackupForm = form_Parent;
            m_BackupDBConfigTable = new DataTable();
            // The settings path is fixed relative to the executable, so every instance built in
            // the same process shares one file.
            m_BackupDBConfigPath = Application.StartupPath + "\\AppConfig\\MsdeBackupConfig.xml";
            DataBaseName = DBName;
            DBPassWord = DBPsw;
            DBUserName = DBUser;
            ErrMsg = "";
            // Loading here is what lets the Get/Set helpers work from the first call on.
            LoadBackupConfigTable();
        }
        #region "初始化参数"
        /// <summary>
        /// 初始化参数
        /// </summary>
        public bool InitUI()
        {
            // Each getter below may write a default into the settings file if its entry is absent,
            // so showing the form can create missing entries.
            m_MsdeBackupForm.check_EnableAutoBack.Checked = GetIsEnableAutoBackup();
            m_MsdeBackupForm.check_EnableClearLog.Checked = GetIsEnableClearLog();
            // The stored day counts must fall inside the NumericUpDown Minimum..Maximum range,
            // because setting Value outside it throws ArgumentOutOfRangeException.
            m_MsdeBackupForm.num_ClearLogDay.Value = GetClearLogDay();
            m_MsdeBackupForm.num_BackupDay.Value = GetBackupDay();
            m_MsdeBackupForm.rich_BackFileSavePath.Text = GetBackupDBPath();
            return true;
        }
        #endregion
        #region "业务处理函数"
        /// <summary>
        /// 备份数据库
        /// </summary>
        public bool BackupDB()
        {
            // Scheduled backup: it returns false when disabled, when the interval has not elapsed,
            // when an old file can't be deleted, or when the backup fails.
            bool IsEnable = GetIsEnableAutoBackup();
            if (!IsEnable) return false;
            string BackupPath = GetBackupDBPath();
            int BackDay = GetBackupDay();
            // On first use this stores today's date, which parses back as midnight. With BackDay =
            // 1 the check below then holds off until the next midnight, so the first scheduled
            // call on a fresh settings file does nothing.
            DateTime LastTime = GetLastBackupDBTime();
            // Example: a last backup at 10:00 on the 3rd with BackDay = 2 waits until 10:00 on the
            // 5th. A BackDay of 0 or less lets a backup run on every call.
            if (LastTime.AddDays(BackDay) > System.DateTime.Now) return false;
            // The weekday name depends on the current culture, and it gives at most seven rotating
            // files. For database Shop on a Monday under an English culture the file is
            // msde_Shop(Monday).bak, and it overwrites last Monday's file.
            string DayName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(System.DateTime.Now.DayOfWeek);
            string BackUpName =  "msde_" + DataBaseName + "(" + DayName 
                + ")" + ".bak";
            if (!System.IO.Directory.Exists(BackupPath))
            {
                System.IO.Directory.CreateDirectory(BackupPath);
            }
            // DataBaseControl receives folder and file name separately, so the folder needs its
            // trailing separator before they are joined.
            if (!BackupPath.EndsWith("\\"))
            {
                BackupPath = BackupPath + "\\";
            }
            // The earlier file for this weekday is removed first. If it is locked, the whole
            // backup is abandoned rather than writing beside it.
            if (System.IO.File.Exists(BackupPath + BackUpName))
            {
                try
                {
                    System.IO.File.Delete(BackupPath + BackUpName);
                }
                catch
                {
                    return false;
                }
            }
            DataBaseControl mDataBaseControl = new DataBaseControl();
            mDataBaseControl.ShowMsg = false;
            // Connects to master rather than the target database, and Connect Timeout=0 removes
            // the connection time limit.
            mDataBaseControl.ConnectionString = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog=master;Connect Timeout=0";
            mDataBaseControl.DataBaseName = DataBaseName;
            mDataBaseControl.DataBaseOfBackupName = BackUpName;
            mDataBaseControl.DataBaseOfBackupPath = BackupPath;
            try
            {
                if (mDataBaseControl.BackupDataBase())
                {
                    //write record time
                    SetLastBackupDBTime();
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// 清除处理日志
        /// </summary>
        public bool ClearLog()
        {
            // Same schedule as BackupDB but with its own switch, interval (default 7 days) and
            // timestamp. The timestamp moves only when ClearLogFile reports success.
            bool IsEnable = GetIsEnableClearLog();
            if (!IsEnable) return false;
            int BackDay = GetClearLogDay();
            DateTime LastTime = GetLastClearDBLogTime();
            if (LastTime.AddDays(BackDay) > System.DateTime.Now) return false;
            if (!ClearLogFile()) return false;
            else
            {
                SetLastClearLogTime();
                return true;
            }
        }
        /// <summary>
        /// Manual backup to a caller-chosen name and folder. It ignores the schedule and enable
        /// switch and leaves LastBackupTime unchanged. The folder is passed as given, so it is not
        /// created and no separator is added.
        /// </summary>
        public bool BackupDB(string BackUpName,string BackUpDBPath)
        {
            ErrMsg = "";
            DataBaseControl mDataBaseControl = new DataBaseControl();
            mDataBaseControl.ShowMsg = false;
            mDataBaseControl.ConnectionString = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog=master;Connect Timeout=0";
            mDataBaseControl.DataBaseName = DataBaseName;
            mDataBaseControl.DataBaseOfBackupName = BackUpName;
            mDataBaseControl.DataBaseOfBackupPath = BackUpDBPath;
            try
            {
                if (mDataBaseControl.BackupDataBase()) return true;
            }
            catch (Exception Err)
            {
                ErrMsg = Err.Message;
                return false;
            }
            return false;
        }
        #endregion
        #region "内部处理函数"
        /// <summary>
        /// 载入备份配置表
        /// </summary>
        private bool LoadBackupConfigTable()
        {
            // Recovery order: read the file; if it is unreadable, delete it and regenerate
            // defaults; if it is absent, generate defaults. Each regenerated file is read back so
            // the table gets the schema written with it.
            if (System.IO.File.Exists(m_BackupDBConfigPath))
            {
                try
                {
                    m_BackupDBConfigTable.ReadXml(m_BackupDBConfigPath);
                }
                catch
                {
                    System.IO.File.Delete(m_BackupDBConfigPath);
                    // This fails only when the AppConfig folder can't be created. The table is
                    // then left empty, with no columns.
                    if (!CreateBackupConfigTable())
                    {
                        return false;
                    }
                    m_BackupDBConfigTable.ReadXml(m_BackupDBConfigPath);
                }
            }
            else
            {
                if (!CreateBackupConfigTable())
                {
                    return false;
                }
                m_BackupDBConfigTable.ReadXml(m_BackupDBConfigPath);
            }
            return true;
        }
        /// <summary>
        /// 清除数据库日志
        /// </summary>
        private bool ClearLogFile()
        {
            // This connection targets the database itself, because the ClearLog procedure is
            // created in it and acts on db_name() of the calling connection.
            string BackupJS = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog="+DataBaseName+";Connect Timeout=0";
            if (!CreateLogClearJSInDataBase(BackupJS)) return false;
            DBSql.DBOperater mDBOp = new DBOperater(BackupJS);
            // The procedure backs up the log WITH TRUNCATE_ONLY and then shrinks the database. The
            // return value is what ExecutePorcedure reports.
            return mDBOp.ExecutePorcedure("ClearLog");
        }
        /// <summary>
        /// 获取备份文件信息
        /// </summary>
        public bool GetBackFileInfo(string FilePath, ref DataSet curSet)
        {
            // RESTORE FILELISTONLY returns the logical and physical files held in the backup.
            // Single quotes in the path are doubled to keep it one string literal, and a null path
            // becomes an empty one.
            string BackupJS = "restore   filelistonly   from   disk   =   '" + (FilePath ?? "").Replace("'", "''") + "'";
            string s = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog=" + DataBaseName;
            DBSql.DBOperater mDBOp = new DBOperater(s);
            return mDBOp.GetDataSet(BackupJS, ref curSet);
        }
        /// <summary>
        /// 创建数据库清除日志文件存储过程
        /// </summary>
        private bool CreateLogClearJSInDataBase(string ConnectionString)
        {
            // Type 'p' limits the lookup to stored procedures, so an existing ClearLog procedure
            // is reused and never created twice.
            string SqlStr = "SELECT NAME FROM sysobjects WHERE NAME = 'ClearLog' AND type = 'p'";
            DBSql.DBOperater mDBOp = new DBOperater(ConnectionString);
            DataSet curSet = new DataSet();
            if (!mDBOp.GetDataSet(SqlStr, ref curSet))
            {
                return false;
            }
            else
            {
                // The table count is read before Dispose, because curSet is not used after that.
                int DataCount = curSet.Tables[0].Rows.Count;
                curSet.Dispose();
                if (DataCount > 0) return true;
                else
                {
                    SqlStr = "CREATE PROC ClearLog AS begin   declare @dbname sysname   set @dbname = db_name()  declare @sql varchar(999)   select @sql = 'backup log '+@dbname+ ' with truncate_only'  exec( @sql )  dbcc shrinkdatabase(@dbname) end ";
                    return mDBOp.ExecSql(SqlStr);
                }
            }
        }
        #endregion
        #region "读取配置数据"
        /// <summary>
        /// 获取备份路径
        /// </summary>
        private string GetBackupDBPath()
        {
            string BackupDBPath = GetStartConfigFileItem("AutoBackupDBPath");
            // An empty or missing path is replaced by a folder under the startup path, and that
            // default is saved as a side effect.
            if (BackupDBPath == "")
            {
                SetStartConfigFileItem("AutoBackupDBPath", Application.StartupPath + "\\自动备份\\");
                BackupDBPath = Application.StartupPath + "\\自动备份\\";
            }
            return BackupDBPath;
        }
        /// <summary>
        /// 判断是否启用自动备份
        /// </summary>
        private bool GetIsEnableAutoBackup()
        {
            // Only the exact string "1" means enabled. A missing entry is stored as "1", while any
            // other stored text such as "0", "true" or "yes" disables the feature.
            string IsEnable = GetStartConfigFileItem("AutoBackupDB");
            bool BValue = true;
            if (IsEnable == "")
            {
                SetStartConfigFileItem("AutoBackupDB", "1");
                IsEnable = "1";
            }
            if (IsEnable == "1")
            {
                BValue = true;
            }
            else
            {
                BValue = false;
            }
            return BValue;
        }
        /// <summary>
        /// 判断是否启用自动清除日志
        /// </summary>
        private bool GetIsEnableClearLog()
        {
            // Same rule as the backup switch: "1" enables, anything else disables, and a missing
            // entry defaults to enabled.
            string IsEnable = GetStartConfigFileItem("AutoClearLog");
            bool BValue = true;
            if (IsEnable == "")
            {
                SetStartConfigFileItem("AutoClearLog", "1");
                IsEnable = "1";
            }
            if (IsEnable == "1")
            {
                BValue = true;
            }
            else
            {
                BValue = false;
            }
            return BValue;
        }
        /// <summary>
        /// Both time stamps are parsed with DateTime.Parse under the current culture, matching how
        /// they are written. Text that no longer parses, for example after a culture change, is
        /// reset to today's date and treated as now, which postpones the next run by a full
        /// interval.
        /// </summary>
        private DateTime GetLastBackupDBTime()
        {
            string CurTime = GetStartConfigFileItem("LastBackupTime");
            if (CurTime == "")
            {
                // Only the date is stored here, while a successful run stores date plus time.
                SetStartConfigFileItem("LastBackupTime", System.DateTime.Now.ToShortDateString());
                CurTime = System.DateTime.Now.ToShortDateString();
            }
            DateTime TmpTime;
            try
            {
                TmpTime = DateTime.Parse(CurTime);
            }
            catch
            {
                SetStartConfigFileItem("LastBackupTime", System.DateTime.Now.ToShortDateString());
                TmpTime = System.DateTime.Now;
            }
            return TmpTime;
        }
        private DateTime GetLastClearDBLogTime()
        {
            string CurTime = GetStartConfigFileItem("LastClearDBLogTime");
            if (CurTime == "")
            {
                SetStartConfigFileItem("LastClearDBLogTime", System.DateTime.Now.ToShortDateString());
                CurTime = System.DateTime.Now.ToShortDateString();
            }
            DateTime TmpTime;
            try
            {
                TmpTime = DateTime.Parse(CurTime);
            }
            catch
            {
                SetStartConfigFileItem("LastClearDBLogTime", System.DateTime.Now.ToShortDateString());
                TmpTime = System.DateTime.Now;
            }
            return TmpTime;
        }
        /// <summary>
        /// 获取备份天数
        /// </summary>
        private int GetBackupDay()
        {
            // An empty entry is stored as "1" and a non-integer is overwritten with "1". Zero or
            // negative integers pass through unchanged.
            string Time = GetStartConfigFileItem("DBBackupDay");
            int IntValue = 1;
            if (Time == "")
            {
                SetStartConfigFileItem("DBBackupDay", "1");
                Time = "1";
            }
            try
            {
                IntValue = int.Parse(Time);
            }
            catch
            {
                SetStartConfigFileItem("DBBackupDay", "1");
                IntValue = 1;
            }
            return IntValue;
        }
        /// <summary>
        /// 清除日志天数
        /// </summary>
        private int GetClearLogDay()
        {
            // Same pattern with a default of 7: an empty entry or non-numeric text is reset to
            // "7".
            string Time = GetStartConfigFileItem("LogClearDay");
            int IntValue = 7;
            if (Time == "")
            {
                SetStartConfigFileItem("LogClearDay", "7");
                Time = "7";
            }
            try
            {
                IntValue = int.Parse(Time);
            }
            catch
            {
                SetStartConfigFileItem("LogClearDay", "7");
                IntValue = 7;
            }
            return IntValue;
        }
        #endregion
        #region "设置参数"
        /// <summary>
        /// 设置备份路径
        /// </summary>
        /// <param name="Value"></param>
        public void SetBacupPath(string Value)
        {
            SetStartConfigFileItem("AutoBackupDBPath", Value);
        }
        /// <summary>
        /// 设置是否启用自动备份
        /// </summary>
        public void SetEnableAutoBackup(string Value)
        {
            SetStartConfigFileItem("AutoBackupDB", Value);
        }
        /// <summary>
        /// 设置备份时间
        /// </summary>
        public void SetBackupDay(string Value)
        {
            SetStartConfigFileItem("DBBackupDay", Value);
        }
        /// <summary>
        /// 设置是否启用日志
        /// </summary>
        public void SetEnableClearLog(string Value)
        {
            SetStartConfigFileItem("AutoClearLog", Value);
        }
        /// <summary>
        /// 设置日志时间
        /// </summary>
        public void SetClearLogDay(string Value)
        {
            SetStartConfigFileItem("LogClearDay", Value);
        }

        private void SetLastBackupDBTime()
        {
            // Date and time are stored together so the next interval counts from the exact moment
            // of success, not from midnight.
            SetStartConfigFileItem("LastBackupTime", System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString());
        }
        private void SetLastClearLogTime()
        {
            SetStartConfigFileItem("LastClearDBLogTime", System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString());
        }
        #endregion
        #region "备份配置信息"
        /// <summary>
        /// 写入启动配置文件
        /// </summary>
        private bool CreateBackupConfigTable()
        {
            // Builds a fresh file with five defaults. The two last-run timestamps are not
            // included; they are added by their getters on first read.
            DataTable curTable = new DataTable();
            curTable.Columns.Add(new DataColumn("ItemName", typeof(string)));
            curTable.Columns.Add(new DataColumn("Value", typeof(string)));
            // The table name and the schema written with it are what let ReadXml rebuild the
            // ItemName/Value columns into the empty table.
            curTable.TableName = "MsdeDBBack";
            if (!CheckDectoryExists(Application.StartupPath + "\\AppConfig\\"))
            {
                return false;
            }
            DataRow newItem1 = curTable.NewRow();
            newItem1["ItemName"] = "AutoBackupDB";
            newItem1["Value"] = "1";//是否启动自动备份
            curTable.Rows.Add(newItem1);
            DataRow newItem2 = curTable.NewRow();
            newItem2["ItemName"] = "AutoClearLog";
            newItem2["Value"] = "1";//是否启动自动清除日志
            curTable.Rows.Add(newItem2);
            DataRow newItem3 = curTable.NewRow();
            newItem3["ItemName"] = "AutoBackupDBPath";
            newItem3["Value"] = Application.StartupPath + "\\自动备份\\";
            curTable.Rows.Add(newItem3);
            DataRow newItem4 = curTable.NewRow();
            newItem4["ItemName"] = "DBBackupDay";
            newItem4["Value"] = "1";//备份间隔天数
            curTable.Rows.Add(newItem4);
            DataRow newItem5 = curTable.NewRow();
            newItem5["ItemName"] = "LogClearDay";
            newItem5["Value"] = "7";//清除日志间隔天数
            curTable.Rows.Add(newItem5);
            curTable.WriteXml(m_BackupDBConfigPath, XmlWriteMode.WriteSchema);
            return true;
        }
        /// <summary>
        /// Returns true if the folder exists or could be created, and false if creation threw.
        /// </summary>
        public bool CheckDectoryExists(string DectoryName)
        {
            if (Directory.Exists(DectoryName))
            {
                return true;
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(DectoryName);
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 设置配置文件项目值
        /// </summary>
        public bool SetStartConfigFileItem(string ItemName, string ItemValue)
        {
            // The name is put directly inside a quoted filter, so a name containing a single quote
            // would break the expression. When several rows share a name, only the first is
            // updated.
            string condition = "ItemName='" + ItemName + "'";
            DataRow[] rows = m_BackupDBConfigTable.Select(condition);
            if (rows.Length == 0)
            {
                DataRow newRow = m_BackupDBConfigTable.NewRow();
                newRow["ItemName"] = ItemName;
                newRow["Value"] = ItemValue;
                m_BackupDBConfigTable.Rows.Add(newRow);
            }
            else
            {
                rows[0]["Value"] = ItemValue;
            }
            // Every single change rewrites the whole file, so settings are saved right away.
            WriteInStartConfigFile();
            return true;
        }
        /// <summary>
        /// 获取配置文件项目值
        /// </summary>
        public string GetStartConfigFileItem(string ItemName)
        {
            // A missing item and an item stored as empty text both yield "". The getters above
            // treat both as "use the default".
            string condition = "ItemName='" + ItemName + "'";
            string ItemValue = "";
            DataRow[] rows = m_BackupDBConfigTable.Select(condition);
            if (rows.Length == 0)
            {
                return "";
            }
            else
            {
                ItemValue = rows[0]["Value"].ToString();
            }
            return ItemValue;
        }
        /// <summary>
        /// 写入配置文件
        /// </summary>
        private bool WriteInStartConfigFile()
        {
            // The old file is deleted and a new one written with schema, so the reload in
            // LoadBackupConfigTable restores typed columns. File.Delete does not throw when the
            // file is already gone.
            System.IO.File.Delete(m_BackupDBConfigPath);
            m_BackupDBConfigTable.WriteXml(m_BackupDBConfigPath, XmlWriteMode.WriteSchema);
            return true;
        }
        #endregion
        #region "备份恢复的实现"
        /// <summary>
        /// 创建备份表
        /// </summary>
        private void CreateBackFileTableCol()
        {
            m_BackupFileTable = new DataTable();
            m_BackupFileTable.Columns.Add(new DataColumn("文件名", typeof(string)));
            // CreationTime is stored as DateTime rather than text, so the descending sort in
            // InitListView is chronological and not alphabetical.
            m_BackupFileTable.Columns.Add(new DataColumn("创建时间", typeof(DateTime)));
            m_BackupFileTable.Columns.Add(new DataColumn("文件大小", typeof(string)));
            m_BackupFileTable.Columns.Add(new DataColumn("存储路径", typeof(string)));
        }
        /// <summary>
        /// 创建列表
        /// </summary>
        public bool CreateBackFileTable()
        {
            // When the backup folder is missing, it is created and false is returned, so
            // InitListView shows nothing and the file table is not rebuilt.
            string mPath = GetBackupDBPath();
            if (!System.IO.Directory.Exists(mPath))
            {
                System.IO.Directory.CreateDirectory(mPath);
                return false;
            }
            CreateBackFileTableCol();
            DirectoryInfo di = new DirectoryInfo(mPath);
            FileInfo[] curFil = di.GetFiles();
            string FileName = "";
            int kb;
            float mb;
            for (int i = 0; i < curFil.Length; i++)
            {
                // A row is created for every file but added only for .bak files. Skipped rows are
                // simply discarded.
                DataRow newRow = m_BackupFileTable.NewRow();
                FileName = curFil[i].Name;
                // The text after the last dot must equal lowercase "bak" exactly. A name without a
                // dot compares its whole name, and ".BAK" files are skipped.
                if (FileName.Substring(FileName.LastIndexOf(".") + 1) != "bak") continue;
                newRow["文件名"] = FileName;
                newRow["创建时间"] = curFil[i].CreationTime;
                // Size is shown in millions of bytes, truncated to two decimals. For example,
                // 123456789 bytes gives kb = 12345, then mb = 123.45, shown as "123.45M".
                kb = (int)(curFil[i].Length / 10000);
                mb = kb / 100.0f;
                newRow["文件大小"] = mb.ToString() + "M";
                newRow["存储路径"] = curFil[i].FullName;
                m_BackupFileTable.Rows.Add(newRow);
            }
            return true;
        }
        /// <summary>
        /// 初始化列表
        /// </summary>
        public void InitListView(ListView curListView)
        {
            if (!CreateBackFileTable()) return;
            // An empty filter selects every row, newest first.
            DataRow[] findRow = m_BackupFileTable.Select("", "创建时间 desc");
            int i = 0;
            // Items are numbered from 1 in display order and appended to whatever the ListView
            // already holds. The full file path goes into Tag rather than a visible column.
            foreach (DataRow Row in findRow)
            {
                i++;
                ListViewItem listItem = new ListViewItem();
                listItem.Text = i.ToString();
                listItem.SubItems.Add(Row["文件名"].ToString());
                listItem.SubItems.Add(Row["创建时间"].ToString());
                listItem.SubItems.Add(Row["文件大小"].ToString());
                listItem.Tag = Row["存储路径"].ToString();
                listItem.ForeColor = System.Drawing.Color.Blue;
                // Uses slot 2 of the ListView's image list.
                listItem.ImageIndex = 2;
                curListView.Items.Add(listItem);
            }
        }
        /// <summary>
        /// 恢复数据库
        /// </summary>
        public void ResumeDB(string FilePath)
        {
            ErrMsg = "";
            // Restore proceeds only after p_killspid has been ensured and run against the target
            // database. If that step fails, a message box appears and no restore is attempted.
            if (!CreateDBKillSpidJs())
            {
                System.Windows.Forms.MessageBox.Show("创建杀死所有连接用户存储过程失败，恢复不能进行！");
            }
            else
            {
                DataBaseControl mDataBaseControl = new DataBaseControl();
                mDataBaseControl.ShowMsg = false;
                mDataBaseControl.ConnectionString = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog=master;Connect Timeout=0";
                mDataBaseControl.DataBaseName = DataBaseName;
                try
                {
                    // The restore runs from master because the target database is the one being
                    // replaced.
                    mDataBaseControl.ReplaceDataBase(FilePath);
                }
                catch (Exception Err)
                {
                    ErrMsg = Err.Message;
                }
            }
        }
        /// <summary>
        /// 恢复数据库
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <param name="RestorePath">文件存储路径</param>
        /// <param name="DataName">DATA文件</param>
        /// <param name="LogName">LOG文件</param>
        public void ResumeDB(string FilePath, string RestorePath,string DataName,string LogName)
        {
            ErrMsg = "";
            if (!CreateDBKillSpidJs())
            {
                System.Windows.Forms.MessageBox.Show("创建杀死所有连接用户存储过程失败，恢复不能进行！");
            }
            else
            {
                DataBaseControl mDataBaseControl = new DataBaseControl();
                mDataBaseControl.ShowMsg = false;
                mDataBaseControl.ConnectionString = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog=master;Connect Timeout=0";
                mDataBaseControl.DataBaseName = DataBaseName;
                try
                {
                    mDataBaseControl.ReplaceDataBase(FilePath,RestorePath,DataName,LogName);
                }
                catch (Exception Err)
                {
                    ErrMsg = Err.Message;
                }
            }
        }
        private bool CreateDBKillSpidJs()
        {
            string SqlStr = "select name from dbo.sysobjects where id = object_id(N'[dbo].[p_killspid]') and OBJECTPROPERTY(id, N'IsProcedure') = 1";
            string connectionString = "Data Source=(local);User id=" + DBUserName + ";Password=" + DBPassWord + "; Initial Catalog=master";
            DBSql.DBOperater mDBOp = new DBOperater(connectionString);
            DataSet curSet = new DataSet();
            if (!mDBOp.GetDataSet(SqlStr, ref curSet)) return false;
            else
            {
                int DataCount = curSet.Tables[0].Rows.Count;
                curSet.Dispose();
                // Creation happens only when the lookup found nothing, so the procedure persists
                // in master across later restores.
                if (DataCount <= 0)
                {
                    SqlStr = "create proc p_killspid @dbname sysname\tas declare hCForEach cursor for select s='kill '+cast(spid as varchar) from master..sysprocesses where dbid=db_id(@dbname) exec sp_msforeach_worker '?'";
                    if (!mDBOp.ExecSql(SqlStr)) return false;
                }
                #region "杀死指定数据库所有连接"
                // A single VarChar parameter carries the database name that the procedure filters
                // sysprocesses by.
                DBParams[] DBParaArr = new DBParams[1];
                DBParams killData = new DBParams();
                killData.curType = ParamType.VarChar;
                killData.ParamName = "@dbname";
                killData.ParamValue = DataBaseName;
                DBParaArr[0] = killData;
                return mDBOp.ExecutePorcedure("p_killspid", ref DBParaArr);
                #endregion
            }
        }
        #endregion

    }
}
