/*
 * Manages periodic file-copy backups of an Access .mdb database, the small XML settings table that
 * drives them, and the listing and restoring of backup copies. Both constructors set the settings
 * file path and the database path, then load or create the settings into curConfigDataTable. Every
 * getter reads that table, and every setter changes it and rewrites it to disk at once. BackupDB()
 * checks the enabled flag and the day interval against the last backup time. It then copies the
 * database on a BackgroundWorker while pumping UI messages until the completion handler clears
 * isRefresh, and records the new time only on success. CreateBackFileTable and InitListView scan
 * the backup folder for .mdb files and fill a ListView whose item tags hold full paths, which
 * ResumeDB can copy back over the database.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Access数据库操作
    /// </summary>
    public class OPBackupAccessDB
    {
        //备份界面
        private AccessDBBackupForm curParentForm;

        //配置文件DateTable
        private DataTable curConfigDataTable;

        //配置文件路径
        private string ConfigFilePath = "";

        //Access 数据库
        private string curFilePath = "";

        //备份文件默认存储路径
        private string curFileSavePath = "";

        //Access 数据库密码
        private string ConnectString = "";

        //错误信息
        public string ErrMsg = "";

        /// <summary>
        /// Owner for the progress window shown during BackupDB(). Only the second constructor sets
        /// it; when it is null, the window is shown without an owner.
        /// </summary>
        public Form parentForm = null;

        //备份数据库配置文件信息
        private DataTable curBackFileTable;
        //基础数据库的访问路径
        private string curBaseDBPath = "";
        //数据库备份文件路径
        private string curBackFilePath = "";
        //定时刷新界面的控制
        private bool isRefresh = false;
        //备份线程是否出错
        private bool isBackupFailed = false;

        #region 构造函数与析构函数

        /// <summary>
        /// Constructor for the backup settings form. InitUI writes into that form, and the settings
        /// file location comes from getBackupConfigPath rather than from a caller-given folder.
        /// </summary>
        public OPBackupAccessDB(AccessDBBackupForm form_Parent,string DBPath,string DBPsw)
        {
            curParentForm = form_Parent;
            curConfigDataTable = new DataTable();
            // ConfigFilePath must be set before LoadBackupConfigFile, which reads or creates the
            // file at that path.
            ConfigFilePath = getBackupConfigPath();
            curFilePath = DBPath;
            ConnectString = DBPsw;
            // Must run after curFilePath is set, because creating a new settings file calls
            // GetDefaultBackupPath, which reads curFilePath. The boolean result is ignored here.
            LoadBackupConfigFile();
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm">父界面</param>
        public OPBackupAccessDB(Form parentForm, string DBPath,string BackupPath)
        {
            this.parentForm = parentForm;
            curConfigDataTable = new DataTable();
            // The backup folder is created first so that the settings file can be written inside
            // it.
            if (!Directory.Exists(BackupPath))
            {
                Directory.CreateDirectory(BackupPath);
            }
            // In this variant the settings file lives beside the backups instead of under
            // AppConfig.
            ConfigFilePath = Path.Combine(BackupPath, "AccessBackupConfig.xml");
            curFilePath = DBPath;
            ConnectString = "";

            // As in the other constructor, this must come last because building default settings
            // reads curFilePath.
            LoadBackupConfigFile();
            
        }
      
        #endregion

        #region 私有成员
        /// <summary>
        /// 获取备份配置文件路径
        /// </summary>
        /// <returns></returns>
        private string getBackupConfigPath()
        {
            string ConfigPath = "";
            string tempStr = "";
            // Takes the parent of the startup folder: for a startup path of C:\App\bin this gives
            // C:\App, so the preferred file is C:\App\AppConfig\AccessBackupConfig.xml.
            string tempPath = Application.StartupPath;
            //在调试环境下备份文件保存到当前根目录，运行下生成到根目录的上一级目录
            int index = tempPath.LastIndexOf(@"\");
            tempPath = tempPath.Substring(0, index);

            tempStr = tempPath + @"\AppConfig\";
            // If that parent has no AppConfig folder, the path falls back to AppConfig under the
            // startup folder itself, without creating it here. CreateBackupConfigFile creates that
            // folder later.
            if (!Directory.Exists(tempStr))
            {
                tempStr = Application.StartupPath + @"\AppConfig\AccessBackupConfig.xml";
            }
            else
            {
                tempStr = tempStr + "AccessBackupConfig.xml";
            }
            ConfigPath = tempStr;
            return ConfigPath;
        }
        /// <summary>
        /// 初始化界面信息
        /// </summary>
        /// <returns></returns>
        public bool InitUI()
        {
            // Each getter may write a default into the settings file when its item is missing, so
            // just showing the form can change the file.
            curParentForm.check_EnableAutoBack.Checked = IsEnableAutoBackupDB();
            curParentForm.num_BackupDay.Value = GetBackupDay();

            // When no AutoBackupDBPath is stored, this shows the default folder next to the
            // database.
            curParentForm.rich_BackFileSavePath.Text = GetBackupDBPath();
            return true;
        }
        #endregion
        #region 数据备份

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <returns></returns>
        public bool BackupDB()
        {
            //判断是否允许自动备份
            bool IsNowExe = IsEnableAutoBackupDB();
            // When backup is disabled, the method returns before any date or file work is done.
            if (!IsNowExe)
            {
                return false;
            }

            string BackUpFilePath = GetBackupDBPath();
            int BackupDay = GetBackupDay();

            DateTime LastBackupTime = GetLastBackupTime();

            // The backup is skipped until the interval has passed. For example, with a last backup
            // on day 1 at 10:00 and a day count of 6, the next backup is due from day 7 at 10:00.
            // A missing LastBackupTime is stored as today, so a fresh setup waits a full interval.
            if (LastBackupTime.AddDays(BackupDay) > DateTime.Now)
            {
                return false;
            }
            //获取当前星期几导出一个数据库
            string curDayName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(
                DateTime.Now.DayOfWeek);
            // Strips the folder and then the last four characters, which assumes a three-letter
            // extension. For example, D:\Data\Shop.mdb gives Shop, and on a Monday under an
            // English culture the target is Shop(Monday).mdb. Each weekday name therefore reuses
            // one file, and it is overwritten a week later.
            string oldDataFileName = curFilePath.Substring(curFilePath.LastIndexOf(@"\") + 1);
            oldDataFileName = oldDataFileName.Substring(0, oldDataFileName.Length - 4);
            string newFileName = oldDataFileName + "(" + curDayName + ")" + ".mdb";

            if (!Directory.Exists(BackUpFilePath))
            {
                Directory.CreateDirectory(BackUpFilePath);
            }

            // The target path is built by plain string concatenation, so it needs a trailing
            // separator.
            if (BackUpFilePath.EndsWith(@"\") != true)
            {
                BackUpFilePath = BackUpFilePath + @"\";
            }

            // An existing copy for the same weekday is deleted first. If the delete throws, the
            // backup ends with false and ErrMsg is left unchanged.
            if (File.Exists(BackUpFilePath + newFileName) == true)
            {
                try
                {
                    File.Delete(BackUpFilePath + newFileName);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            try
            {
                //如果线程没有执行完成就会造成文件的访问冲突
                isRefresh = true;
                // The progress window is shown without blocking. The calling thread stays inside
                // this method until the copy finishes.
                ProgressForm pForm = new ProgressForm("正在定期备份数据库……");
                if (parentForm != null)
                    pForm.Show(parentForm);
                else
                    pForm.Show();

                System.ComponentModel.BackgroundWorker backgroundWorker1;

                //初始化BackgroundWorker类的新实例。
                backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
                backgroundWorker1.WorkerSupportsCancellation = true;

                #region 为 DoWork 添加事件处理程序。

                // 为 DoWork 添加事件处理程序。
                backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(UpdateDbVersionInfoStart);
                // The completion handler is what clears isRefresh and records any copy error. It
                // can run while this method waits because the loop below keeps pumping messages.
                backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(UpdateDbVersionInfoCompleted);

                // The worker reads these two fields, so they must be set before RunWorkerAsync.
                curBaseDBPath = curFilePath;
                curBackFilePath = BackUpFilePath + newFileName;
                // Reset here so that a failure from an earlier run does not fail this one.
                isBackupFailed = false;
                backgroundWorker1.RunWorkerAsync();

                // Pumps window messages until the completion handler sets isRefresh back to false.
                // This keeps the progress window responsive and lets the completion event be
                // delivered on this thread.
                while (isRefresh == true)
                {
                    Application.DoEvents();
                }
                pForm.Close();
                pForm.Dispose();
                #endregion
            }
            catch (Exception)
            {
                // Exceptions from creating the window or starting the worker return false without
                // setting ErrMsg.
                return false;
            }


            // A copy error from the worker is only seen here, after the wait loop, through the
            // flag set in the completion handler.
            if (isBackupFailed)
            {
                return false;
            }
            // Stores the date together with the long time, so the next interval is measured from
            // this moment. GetLastBackupTime parses the value back with DateTime.Parse under the
            // current culture.
            SetLastBackupTime();

            return true;
        }

        #region 线程有关函数


        /// <summary>
        /// 线程完成时响应的函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateDbVersionInfoCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The worker's exception arrives here as e.Error rather than being thrown. ErrMsg
            // keeps its message for the caller of BackupDB.
            if (e.Error != null)
            {
                isBackupFailed = true;
                ErrMsg = e.Error.Message;
            }
            // This must be cleared on both success and failure, or the wait loop in BackupDB does
            // not end.
            isRefresh = false;
        }


        /// <summary>
        /// DoWork是将要执行的线程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateDbVersionInfoStart(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread and overwrites any existing target. An exception here
            // surfaces as e.Error in UpdateDbVersionInfoCompleted.
            File.Copy(curBaseDBPath, curBackFilePath, true);
        }
        #endregion

        /// <summary>
        /// 清空Log文件
        /// </summary>
        /// <returns></returns>
        public bool ClearLog()
        {
            return false;
        }
 
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <returns></returns>
        public bool BackupDB(string BackUpDBPath)
        {
            // A manual copy to a caller-chosen path. It ignores the enabled flag and the interval
            // and does not update LastBackupTime. A copy failure throws to the caller rather than
            // returning false.
            ErrMsg = "";
            File.Copy(curFilePath, BackUpDBPath,true);

            return true;
        }
        #region Config配置文件操作
        /// <summary>
        /// 初始化备份配置文件
        /// </summary>
        /// <returns></returns>
        private bool LoadBackupConfigFile()
        {
            if (File.Exists(ConfigFilePath))
            {
                try
                {
                    // ReadXml relies on the schema that WriteXml embeds with
                    // XmlWriteMode.WriteSchema, which defines the ItemName and Value columns and
                    // the table name.
                    curConfigDataTable.ReadXml(ConfigFilePath);
                }
                catch (Exception )
                {
                    // A file that cannot be read is deleted and rebuilt with default values, so
                    // any settings it held are replaced.
                    File.Delete(ConfigFilePath);
                    bool isLoad = CreateBackupConfigFile();
                    if (!isLoad)
                    {
                        return false;
                    }
                    // This second read sits outside any try, so a failure here propagates to the
                    // constructor.
                    curConfigDataTable.ReadXml(ConfigFilePath);
                }
            }
            else
            {
                bool isLoad = CreateBackupConfigFile();
                if (!isLoad)
                {
                    return false;
                }
                curConfigDataTable.ReadXml(ConfigFilePath);
            }
            return true;
        }
        
        /// <summary>
        /// 获取备份文件路径
        /// </summary>
        /// <returns></returns>
        private string GetBackupDBPath()
        {
            // An empty or missing AutoBackupDBPath falls back to the default folder. That default
            // is returned but not written back into the settings.
            string BackPath = GetStartConfigFileItem("AutoBackupDBPath");
            if (BackPath == "")
            {
                BackPath = GetDefaultBackupPath();
            }
            return BackPath;
        }

        /// <summary>
        /// 获取默认备份文件路径
        /// </summary>
        /// <returns></returns>
        private string GetDefaultBackupPath()
        {
            // The default is a 自动备份 subfolder beside the database; for example, D:\Data\Shop.mdb
            // gives D:\Data\自动备份\. Asking for the path also creates the folder.
            FileInfo fileInfo=new FileInfo(curFilePath);//路径转化

            string path = fileInfo.Directory.ToString();

            path += @"\自动备份\";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// 获取是否允许自动备份数据库
        /// </summary>
        /// <returns></returns>
        private bool IsEnableAutoBackupDB()
        {
            // A missing item is saved as 1. Only the exact string 1 enables backup, so any other
            // text, such as true or 0, disables it.
            string IsNowExe = GetStartConfigFileItem("AutoBackupDB");
            bool tempValue=true;
            if (IsNowExe == "")
            {
                SetStartConfigFileItem("AutoBackupDB", "1");   
                IsNowExe ="1";
            }

            if (IsNowExe == "1")
            {
                tempValue = true;
            }
            else
            {
                tempValue = false;    
            }

            return tempValue;
        }

        /// <summary>
        /// 获取是否允许自动清空Log文件
        /// </summary>
        /// <returns></returns>
        private bool IsEnableAutoClearLog()
        {
             // Uses the same pattern as IsEnableAutoBackupDB, applied to the AutoClearLog item.
             string IsNowExe = GetStartConfigFileItem("AutoClearLog");
            bool tempValue=true;
            if (IsNowExe == "")
            {
                SetStartConfigFileItem("AutoClearLog", "1");   
                IsNowExe ="1";
            }

            if (IsNowExe == "1")
            {
                tempValue = true;
            }
            else
            {
                tempValue = false;    
            }

            return tempValue;
        }

        /// <summary>
        /// 获取最后备份时间
        /// </summary>
        /// <returns></returns>
        private DateTime GetLastBackupTime()
        {
            string LastDateTime = GetStartConfigFileItem("LastBackupTime");
            // A missing time is saved as today's short date, which parses to midnight, so the
            // first due check counts the interval from the start of today.
            if (LastDateTime == "")
            {
                SetStartConfigFileItem("LastBackupTime", DateTime.Now.ToShortDateString());   
                LastDateTime = DateTime.Now.ToShortDateString();
            }
            DateTime tempValue;
            try
            {
                // DateTime.Parse uses the current culture. If the text cannot be parsed, the catch
                // stores today's date and returns the current moment.
                tempValue = DateTime.Parse(LastDateTime);
            }
            catch
            {
                SetStartConfigFileItem("LastBackupTime", DateTime.Now.ToShortDateString());
                tempValue = DateTime.Now;
            }
            return tempValue;
        }
        /// <summary>
        /// 获取最后一次清空Log时间
        /// </summary>
        /// <returns></returns>
        private DateTime GetLastClearLogTime()
        {
            // Follows the same pattern as GetLastBackupTime, applied to the LastClearDBLogTime
            // item.
            string LastDateTime = GetStartConfigFileItem("LastClearDBLogTime");
            if (LastDateTime == "")
            {
                SetStartConfigFileItem("LastClearDBLogTime", DateTime.Now.ToShortDateString());   
                LastDateTime = DateTime.Now.ToShortDateString();
            }
            DateTime tempValue;
            try
            {
                tempValue = DateTime.Parse(LastDateTime);
            }
            catch
            {
                SetStartConfigFileItem("LastClearDBLogTime", DateTime.Now.ToShortDateString());
                tempValue = DateTime.Now;
            }
            return tempValue;
        }
        /// <summary>
        /// 获取备份日期数
        /// </summary>
        /// <returns></returns>
        private int GetBackupDay()
        {
            // There is no range check on the parsed count. With 0, a backup is due on every call,
            // because the last time plus zero days is never later than now.
            string BackupDayStr = GetStartConfigFileItem("DBBackupDay");
            int tempValue = 1;
            if (BackupDayStr == "")
            {
                SetStartConfigFileItem("DBBackupDay", "6");   
                BackupDayStr = "1";
            }
            try
            {
                tempValue = int.Parse(BackupDayStr);
            }
            catch
            {
                SetStartConfigFileItem("DBBackupDay", "6");   
                tempValue = 1;
            }
            return tempValue;
        }
        /// <summary>
        /// 获取清除Log日期数
        /// </summary>
        /// <returns></returns>
        private int GetClearLogDay()
        {
            // A missing LogClearDay item is saved and returned as 7.
            string BackupDayStr = GetStartConfigFileItem("LogClearDay");
            int tempValue = 7;
            if (BackupDayStr == "")
            {
                SetStartConfigFileItem("LogClearDay", "7");   
                BackupDayStr = "7";
            }
            try
            {
                tempValue = int.Parse(BackupDayStr);
            }
            catch
            {
                SetStartConfigFileItem("LogClearDay", "7");   
                tempValue = 1;
            }
            return tempValue;
        }

        /// <summary>
        /// Like the setters below, this stores the raw string and rewrites the settings file
        /// immediately. The enable flags are read as 1 or not-1, and the day counts are parsed as
        /// integers on their next read.
        /// </summary>
        public void SetBacupPath(string Value)
        {
            SetStartConfigFileItem("AutoBackupDBPath", Value);
        }

        public void SetEnableAutoBackup(string Value)
        {
            SetStartConfigFileItem("AutoBackupDB",Value);
        }

        public void SetBackupDay(string Value)
        {
            SetStartConfigFileItem("DBBackupDay", Value);
        }

        public void SetEnableClearLog(string Value)
        {
            SetStartConfigFileItem("AutoClearLog", Value);
        }

        public void SetClearLogDay(string Value)
        {
            SetStartConfigFileItem("LogClearDay", Value);
        }
        /// <summary>
        /// 设置最后备份时间
        /// </summary>
        private void SetLastBackupTime()
        {
            // Stores date and time together, in the form that GetLastBackupTime parses back.
            SetStartConfigFileItem("LastBackupTime", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
        }

        /// <summary>
        /// 设置最后清除数据库时间
        /// </summary>
        private void SetLastClearLogTime()
        {
            SetStartConfigFileItem("LastClearDBLogTime", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
        }
        /// <summary>
        /// 创建配置文件
        /// </summary>
        /// <returns></returns>
        private bool  CreateBackupConfigFile()
        {
            // Later ReadXml calls depend on this table name and the two string columns, through
            // the schema embedded by WriteSchema.
            DataTable tempTable = new DataTable();
            tempTable.Columns.Add(new DataColumn("ItemName", typeof(string)));
            tempTable.Columns.Add(new DataColumn("Value", typeof(string)));
            tempTable.TableName = "MsdeDBBack";


            // Creates AppConfig under the startup folder even when ConfigFilePath points somewhere
            // else. If that folder cannot be created, nothing is written and false is returned.
            if (!CheckDectoryExists(Application.StartupPath + @"\AppConfig\"))
            {
                return false;
            }
            DataRow tempRow = tempTable.NewRow();
            tempRow["ItemName"] = "AutoBackupDB";
            tempRow["Value"] = "1";
            tempTable.Rows.Add(tempRow);

            DataRow tempRow1 = tempTable.NewRow();
            tempRow1["ItemName"] = "AutoClearLog";
            tempRow1["Value"] = "1";
            tempTable.Rows.Add(tempRow1);

            DataRow tempRow2 = tempTable.NewRow();
            tempRow2["ItemName"] = "AutoBackupDBPath";
            // GetDefaultBackupPath reads curFilePath and creates the folder, so curFilePath must
            // already be set when defaults are built.
            tempRow2["Value"] = GetDefaultBackupPath();
            tempTable.Rows.Add(tempRow2);

            DataRow tempRow3 = tempTable.NewRow();
            tempRow3["ItemName"] = "DBBackupDay";
            tempRow3["Value"] = "6";
            tempTable.Rows.Add(tempRow3);

            DataRow tempRow4 = tempTable.NewRow();
            tempRow4["ItemName"] = "LogClearDay";
            tempRow4["Value"] = "7";
            tempTable.Rows.Add(tempRow4);

            // No LastBackupTime row is written here; GetLastBackupTime adds that row on first use.
            tempTable.WriteXml(ConfigFilePath, XmlWriteMode.WriteSchema);
            return true;
        }

        public bool CheckDectoryExists(string DectoryName)
        {
            // Returns false only when creating the directory throws.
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
        /// 在Config配置文件中写入项
        /// </summary>
        /// <param name="ItemName"></param>
        /// <param name="ItemValue"></param>
        /// <returns></returns>
        public bool SetStartConfigFileItem(string ItemName, string ItemValue)
        {
            // Single quotes are doubled so that a name containing one still forms a valid
            // DataTable.Select filter. A null name searches for an empty name.
            string SearchStr = "ItemName='" + (ItemName ?? "").Replace("'", "''") + "'";
            DataRow[] temp = curConfigDataTable.Select(SearchStr);

            // An unknown name gets a new row; otherwise only the first match is updated, so names
            // are expected to be unique.
            if (temp.Length == 0)
            {
                DataRow tempRow = curConfigDataTable.NewRow();
                tempRow["ItemName"] = ItemName;
                tempRow["Value"] = ItemValue;
                curConfigDataTable.Rows.Add(tempRow);
            }
            else
            {
                temp[0]["Value"] = ItemValue;
            }
            //创建结束后写入文件
            WriteConfigFile();
            // This is reached only when WriteConfigFile did not throw; an I/O error propagates to
            // the caller instead.
            return true;
        }


        /// <summary>
        /// 获取配置项
        /// </summary>
        /// <param name="ItemName"></param>
        /// <returns></returns>
        public string GetStartConfigFileItem(string ItemName)
        {
            string SearchStr = "ItemName='" + (ItemName ?? "").Replace("'", "''") + "'";
            string tempValue = "";
            DataRow[] temp = curConfigDataTable.Select(SearchStr);
            if (temp.Length == 0)
            {
                return "";
            }
            else
            {
                // Returns the first match's Value. A DBNull value becomes an empty string, which
                // every getter treats like a missing item.
                tempValue = temp[0]["Value"].ToString();
            }
            return tempValue;
        }
        /// <summary>
        /// 写文件
        /// </summary>
        private void WriteConfigFile()
        {
            // File.Delete does not throw for a missing file, so the first save also works. The
            // whole table is then written again with its schema.
            File.Delete(ConfigFilePath);
            curConfigDataTable.WriteXml(ConfigFilePath, XmlWriteMode.WriteSchema);
        }
        #endregion

        #endregion

        #region 数据还原
        /// <summary>
        /// 创建备份文件记录列表
        /// </summary>
        /// <returns>备份文件列表</returns>
        private void CreateBackFileInfo()
        {
            // The table is rebuilt on every refresh so that old rows are discarded. InitListView
            // reads these Chinese column names back.
            curBackFileTable = new DataTable();
            curBackFileTable.Columns.Add(new DataColumn("文件名", typeof(string)));
            curBackFileTable.Columns.Add(new DataColumn("创建时间", typeof(DateTime)));
            curBackFileTable.Columns.Add(new DataColumn("文件大小", typeof(string)));
            curBackFileTable.Columns.Add(new DataColumn("存储路径", typeof(string)));
        }

        /// <summary>
        /// 刷新备份文件列表
        /// </summary>
        /// <returns>备份文件列表</returns>
        public bool CreateBackFileTable()
        {
            // When the folder is missing, it is created and false is returned. In that case
            // curBackFileTable is not rebuilt, and InitListView adds nothing.
            string filePath = GetBackupDBPath();
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
                return false;
            }

            CreateBackFileInfo();
            DirectoryInfo TheFolder = new DirectoryInfo(filePath);
            FileInfo[] fileInfo=TheFolder.GetFiles();
            string tempDbVersion = string.Empty;
            string fileName = "";
            for (int i=0;i<fileInfo.Length;i++)
            {
                DataRow tempRow = curBackFileTable.NewRow();
                fileName = fileInfo[i].Name;
                // Keeps only names whose text after the last dot is exactly mdb, compared
                // case-sensitively, so Shop.MDB is skipped.
                if (fileName.Substring(fileName.LastIndexOf(".") + 1) != "mdb")
                {
                    continue;
                }
                tempRow["文件名"] = fileName;
                tempRow["创建时间"] = fileInfo[i].CreationTime;
                // Divides by 10,000 and then by 100 to show megabytes with two decimals: a
                // 2,345,678-byte file gives 234, then 2.34M.
                int fileSize = (int)fileInfo[i].Length / 10000;
                float fileKBSize = fileSize / 100f;
                tempRow["文件大小"] = fileKBSize.ToString()+"M";
                tempRow["存储路径"] = fileInfo[i].FullName;
                curBackFileTable.Rows.Add(tempRow);
            }
            return true;
        }


        /// <summary>
        /// 初始化显示列表
        /// </summary>
        /// <param name="curListView"></param>
        public void InitListView(ListView curListView)
        {
            if (!CreateBackFileTable())
            {
                return;
            }
            // An empty filter with the sort 创建时间 desc lists every row with the newest backup
            // first.
            DataRow[] rows = curBackFileTable.Select("", "创建时间 desc");

            int tempIndex = 0;
            foreach (DataRow temprow in rows)
            {
                ListViewItem listItem = new ListViewItem();
                // The first column is a 1-based running number in sorted order, not a value from
                // the table.
                listItem.Text = (++tempIndex).ToString();
                listItem.SubItems.Add(temprow["文件名"].ToString());
                listItem.SubItems.Add(temprow["创建时间"].ToString());
                listItem.SubItems.Add(temprow["文件大小"].ToString());
                // The full path is kept in Tag rather than shown as a column.
                listItem.Tag = temprow["存储路径"].ToString();
                listItem.ForeColor = Color.Blue;
                listItem.ImageIndex = 2;
                // Items are appended and the list is not cleared here, so a second call on the
                // same ListView adds the rows again.
                curListView.Items.Add(listItem);
            }
        }
        #region 备份还原

        public void ResumeDB(string FilePath)
        {
            ErrMsg = "";
            try
            {
                // Overwrites the live database with the chosen file. If the copy throws, the
                // exception text is shown in a message box and ErrMsg stays empty.
                File.Copy(FilePath, curFilePath, true);
                MessageBox.Show("数据库还原成功！", "提示");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return;
        }
        #endregion
        #endregion
    }
}
