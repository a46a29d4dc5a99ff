/*
 * Runs one data-migration task on a background worker, driving it through a sequence of
 * taskRunMoments states held in the shared curTaskStruct. The worker first checks whether the task
 * should run (the enable flag and run cycle, or a manual start). It then loads the task
 * configuration, builds source and target access objects from it, and hands curTaskStruct to the
 * engine that matches the task type and source kind. Errors go to strErrMsg, the run-state tip and
 * the log, and end the run early. Callers can follow progress only through curTaskStruct, because
 * BeginExecute returns as soon as the worker starts.
 */
using System;
using System.ComponentModel;
using System.Data;
using TeldeZa;
using LorlaLio.DBAccess;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 数据迁移任务主体对象
    /// </summary>
    public class CTaskExecuteEngine
    {
        /// <summary>
        /// Receives error text by ref from the configuration loader, or the exception message
        /// caught in InitBaseInfo, so a later log line can include it.
        /// </summary>
        private string strErrMsg;
        /// <summary>
        /// When true, the enable and schedule checks are skipped and problems are also shown in
        /// message boxes.
        /// </summary>
        private bool HandRunModel;
        /// <summary>
        /// Shared run context handed to every engine and event object created here; its fields are
        /// filled step by step, so each step depends on the ones before it.
        /// </summary>
        public CTaskRunInfoStruct curTaskStruct;

        /// <summary>
        /// 构造任务对象
        /// </summary>
        /// <param name="strTaskID">任务ID</param>
        /// <param name="dbAccess">数据库访问对象</param>
        public CTaskExecuteEngine(string strTaskID, DBAccess dbAccess)
        {
            curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            HandRunModel = false;
            this.curTaskStruct.strTaskID = strTaskID;
            this.curTaskStruct.dbAccess_ETL = dbAccess;
        }
        /// <summary>
        /// 启动任务，如果任务可以运行则开始任务流程
        /// </summary>
        /// <param name="HandRunModel">是否手动运行</param>
        public void BeginExecute(bool HandRunModel = false)
        {
            // Stored before the worker starts so that JugeNeedRun and InitBaseInfo, which run on
            // the worker thread, see the manual-run choice.
            this.HandRunModel = HandRunModel;
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskBeginRun;

            BackgroundWorker TaskRun = new BackgroundWorker();

            TaskRun.WorkerSupportsCancellation = true;
            TaskRun.DoWork += new DoWorkEventHandler(TaskRun_DoWork);
            // Starts DoWork on a thread-pool thread and returns at once; nothing here waits for
            // the task to finish.
            TaskRun.RunWorkerAsync();
        }

        /// <summary>
        /// Each stage sets taskRunMoments before its work starts, so a failed or skipped run leaves
        /// the state of the stage where it stopped. If the task type matches no case, the state
        /// stays at ExstractTaskConfig.
        /// </summary>
        private void TaskRun_DoWork(object sender, DoWorkEventArgs e)
        {
            //判断任务是否需要执行
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskStartJugeRun;
            // This runs before logInfo exists, so a task that does not need to run writes no log.
            if (!JugeNeedRun())
            {
                curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskNoNeedRun;
                return;
            }
            curTaskStruct.logInfo = new CLogInfo(curTaskStruct);

            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.ExstractTaskConfig;
            //获取任务的参数
            TaskSaveAndLoad tskSave;
            tskSave = new TaskSaveAndLoad(curTaskStruct.dbAccess_ETL.curDBKind, curTaskStruct.dbAccess_ETL.ConnStr);
            // The configuration must be loaded before InitBaseInfo, which reads the source and
            // target settings from TaskConfigStructInfo.
            curTaskStruct.TaskConfigStructInfo = tskSave.GetTaskConfigInfo(this.curTaskStruct.strTaskID, ref strErrMsg);
            // Failure to load settings sets taskRunMoments to TaskRunError.
            if (curTaskStruct.TaskConfigStructInfo == null)
            {
                curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskRunError;
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError, "提取任务参数错误:" + strErrMsg);
                return;
            }

            // With threading switched off, ThreadCount is forced to 1, so any later reader of
            // ThreadCount sees a single thread whatever value was stored.
            if (curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.EnThread == false)
            {
                curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount = 1;
            }

            // Builds the source and target access objects and the CDBObjectOp that wraps them. If
            // it fails, the error state set inside it is kept, and the prepare error is logged.
            bool bRet = InitBaseInfo();


            if (!bRet)
            {
                curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskRunError;
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError,
                    "初始化运行环境错误:原因:" + strErrMsg);
                return;
            }
            //初始化基础的任务运行信息
            curTaskStruct.varList = new CVariableList(curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig);


            // Only the three listed task types start an engine. Any other type ends the worker
            // with no further state change.
            switch (curTaskStruct.TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName)
            {
                case (TaskType.Normal):
                    {
                        NormalRun();
                        break;
                    }
                case TaskType.OracleTask:
                    {
                        OracleLogRun();
                        break;
                    }
                case TaskType.ScreenDelData:
                    {
                        ScreenDelDataRun();
                        break;
                    }
            }

        }

        /// <summary>
        /// 初始化运行的基本信息
        /// </summary>
        private bool InitBaseInfo()
        {
            ///创建任务运行的时候的变量
            try
            {
                // Must run first, because CDBObjectOp takes the access objects this call creates.
                // These can still be null for source or target kinds that get no access object.
                InitDBAccessObject();
                curTaskStruct.curDBObject = new CDBObjectOp(curTaskStruct.dbAccess_Source, curTaskStruct.dbAccess_Target);
            }
            catch (Exception err)
            {
                // Exceptions from InitDBAccessObject end up here, including the one thrown when
                // the target file cannot be deleted. Their message flows to strErrMsg, the info
                // tip and the caller's log line.
                this.strErrMsg = err.Message;
                if(HandRunModel)MyMethod.ShowMessage("任务参数配置错误:原因:" + err.Message);
                this.curTaskStruct.curRunState.strInfoTip = "任务参数配置错误:原因:" + err.Message;
                this.curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskRunError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否执行
        /// </summary>
        /// <returns></returns>
        private bool JugeNeedRun()
        {
            // A manual run skips the enable flag, the run cycle and the last-run lookup.
            if (HandRunModel) return true;
            // Uses a separate access object with exceptions turned off, so a query failure comes
            // back as a false result and the task is simply treated as not due.
            DBAccess dbTempAccess = new DBAccess(curTaskStruct.dbAccess_ETL.curDBKind,
                curTaskStruct.dbAccess_ETL.ConnStr);
            dbTempAccess.NeedThrowException = false;
            // Reads the task's whole configuration row. The first row is used both for the enable
            // flag and for building the run cycle.
            string strSql = "SELECT *" +
                 " FROM " + ETLTableName.Tab_TskBiTaskConfig + " WHERE " +
                 TaskConfigTableField.TaskID + "='" + curTaskStruct.strTaskID + "'";
            DataTable dtTemp = new DataTable();
            if (!dbTempAccess.GetDataTable(strSql, ref dtTemp)) return false;
            if (dtTemp == null || dtTemp.Rows.Count == 0) return false;
            // The column text must equal the numeric value of TaskEnStartFlag.Enable written as
            // digits; any other value, including an empty one, means the task is disabled.
            if (dtTemp.Rows[0][TaskConfigTableField.TaskEnRun].ToString() != ((int)TaskEnStartFlag.Enable).ToString()) return false;

            TaskSaveAndLoad tsk = new TaskSaveAndLoad();
            RunCycleConfig runCycleConfig = new RunCycleConfig();

            // A run cycle that cannot be built from the row counts as not due.
            if (!tsk.InitTaskRunCycleConfig(dtTemp, ref runCycleConfig)) return false;

            //获取上次运行的时间
            string strRunTime = GetTaskLastRunTime(dbTempAccess);

            // The last end time, or an empty string when none is found, is set against the run
            // cycle to decide whether the task is due now.
            JugeTaskEnRun tskRun = new JugeTaskEnRun(strRunTime, runCycleConfig);
            return tskRun.NeedRun();
        }

        /// <summary>
        /// 获取上次运行时间
        /// </summary>
        /// <returns></returns>
        private string GetTaskLastRunTime(DBAccess opDB)
        {
            // Sorting by end time in descending order puts the latest run in the first row. Only
            // that row is read.
            string sql = "SELECT " + OprLogTableField.TaskEndTime + " FROM  "
                + ETLTableName.Tab_SysOprLog + " WHERE "
                + OprLogTableField.TaskID + "='" + curTaskStruct.strTaskID + "'" +
                " ORDER BY "+OprLogTableField.TaskEndTime+" DESC";
            DataTable dttemp = new DataTable();
            // A failed query and a task with no log rows both give an empty string, so the caller
            // cannot tell them apart.
            if (!opDB.GetDataTable(sql, ref dttemp,0,1)) return "";//如果执行sql语句失败
            else if (dttemp.Rows.Count == 0) return "";
            else
                return dttemp.Rows[0]["TaskEndTime"].ToString();//获取最后一次执行时间
        }

        /// <summary>
        /// 初始化访问源端与目标库的访问对象与构建数据库操作对象
        /// </summary>
        private void InitDBAccessObject()
        {
            // Copies the configured source kind into dstSource. A kind not listed here leaves
            // dstSource at its earlier value.
            switch (this.curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType)
            {
                case (DataSourceType.DB):
                    {
                        this.curTaskStruct.dstSource = DataSourceType.DB;
                        break;
                    }
                case (DataSourceType.OtherTaskResult):
                    {
                        this.curTaskStruct.dstSource = DataSourceType.OtherTaskResult;
                        break;
                    }
                case (DataSourceType.File):
                    {
                        this.curTaskStruct.dstSource = DataSourceType.File;
                        break;
                    }
                case (DataSourceType.FileFolder):
                    {
                        this.curTaskStruct.dstSource = DataSourceType.FileFolder;
                        break;
                    }
                case (DataSourceType.OracleLog):
                    {
                        this.curTaskStruct.dstSource = DataSourceType.OracleLog;
                        break;
                    }
            }
            // Only DB and File sources get an access object here. For FileFolder,
            // OtherTaskResult and OracleLog, dbAccess_Source stays as it was, which matters for
            // code that opens the source unconditionally.
            if (this.curTaskStruct.dstSource == DataSourceType.DB)
            {
                // For a DB source, DBConnOp turns the link settings into a connection string and
                // sets eKind to the database kind that goes with it.
                DBKind eKind = DBKind.None;
                DBLinkConfig dbConfigInfo = this.curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.DBConfig;
                string connStr = "";
                DBConnOp dbConnOp=new DBConnOp(dbConfigInfo);
                connStr=dbConnOp.GetConnStr(ref eKind);
                this.curTaskStruct.dbAccess_Source = new DBAccess(eKind, connStr);
            }
            else if (this.curTaskStruct.dstSource == DataSourceType.File)
            {
                // A file source is opened as a FileDb whose connection string is the chosen path.
                DBKind eKind = DBKind.FileDb;
                string connStr = this.curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;
                // The C# literal adds two backslash characters, so a path C:\data becomes
                // C:\data\\.
                connStr += "\\\\";
                this.curTaskStruct.dbAccess_Source = new DBAccess(eKind, connStr);
                // A trial open. A failure is not reported here, because the result only decides
                // whether to close.
                if (this.curTaskStruct.dbAccess_Source.OpenConnection()) this.curTaskStruct.dbAccess_Source.CloseConnection();
            }

            //初始化目标
            switch (this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType)
            {
                case (DataSourceType.DB):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.DB;
                        break;
                    }
                case (DataSourceType.OtherTaskResult):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.OtherTaskResult;
                        break;
                    }
                case (DataSourceType.File):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.File;
                        break;
                    }
                case (DataSourceType.Excel):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.Excel;
                        break;
                    }
                case (DataSourceType.FTP):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.FTP;
                        break;
                    }
                case (DataSourceType.FileFolder):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.FileFolder;
                        break;
                    }
                case (DataSourceType.OracleLog):
                    {
                        this.curTaskStruct.dstTarget = DataSourceType.OracleLog;
                        break;
                    }
            }
            // Targets follow the same pattern. Only DB, File and Excel targets get an access
            // object, so dbAccess_Target stays unchanged for OtherTaskResult, FTP, FileFolder and
            // OracleLog.
            if (this.curTaskStruct.dstTarget == DataSourceType.DB)
            {
                DBKind eKind = DBKind.None;
                DBLinkConfig dbConfigInfo = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.DBConfig;
                string connStr = "";
                DBConnOp dbConnOp=new DBConnOp(dbConfigInfo);
                connStr = dbConnOp.GetConnStr(ref eKind);
                curTaskStruct.dbAccess_Target = new DBAccess(eKind, connStr);
            }
            else if (this.curTaskStruct.dstTarget == DataSourceType.File || this.curTaskStruct.dstTarget == DataSourceType.Excel)
            {
                // File and Excel targets are both written through a FileDb access object on the
                // target path.
                DBKind eKind = DBKind.FileDb;
                string connStr = this.curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath;
                string strDataFilePath = connStr;
                // The existing target file is deleted before the run. If deletion fails the method
                // throws, and InitBaseInfo turns this into a prepare error.
                if (!MyMethod.DelFile(connStr))
                {
                    throw new Exception("目标文件被占用，不能删除，请关闭后重试！");
                }
                // Takes the folder part of the path: for D:\out\a.xls the index is 6 and the
                // folder is D:\out. A path with no backslash (-1) or starting with one (0) skips
                // the folder check.
                int intIndex = connStr.LastIndexOf("\\");
                if(intIndex>0)
                {
                    string strFileFolder = connStr.Substring(0, intIndex);
                    if (!MyMethod.CheckDectoryExists(strFileFolder))
                    {
                        // A missing folder does not stop the run. It is only reported in manual
                        // mode, as a message box.
                        if (HandRunModel)
                        {
                            MyMethod.ShowMessage("写入目标文件夹错误，请检查文件夹是否存在：" + strFileFolder);
                        }
                    }
                }
                // The access object uses the full file path, not the folder.
                this.curTaskStruct.dbAccess_Target = new DBAccess(eKind, strDataFilePath);
                this.curTaskStruct.dbAccess_Target.OpenConnection();
                this.curTaskStruct.dbAccess_Target.CloseConnection();
            }
        }

        private void NormalRun()
        {
            // Sets the start state and fires the TaskBefore event before the source is tested, so
            // the event runs even when the connection test then fails.
            this.curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskStartRun;
            CTaskEventOp taskEvent = new CTaskEventOp(this.curTaskStruct);
            taskEvent.RunTaskEven(TaskEvent.TaskBefore);
            // DB and File sources share one path: both connections are tested, then
            // CDBSourceOpEngine runs. An OracleLog source does nothing here, and OtherTaskResult
            // has no case.
            switch (this.curTaskStruct.dstSource)
            {
                case (DataSourceType.DB):
                case DataSourceType.File:
                    {
                        //尝试连接数据库
                        if (!TestSourceAndTargetDB()) this.curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskRunError;
                        else
                        {
                            CDBSourceOpEngine taskOp = new CDBSourceOpEngine(curTaskStruct);
                            taskOp.BeginExecute();
                        }
                        break;
                    }
                case DataSourceType.FileFolder:
                    {
                        CFolderSourceOpEngine folderOp = new CFolderSourceOpEngine(curTaskStruct);
                        folderOp.BeginExecute();
                        break;
                    }
                case DataSourceType.OracleLog:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// 检查源库是否可以连接以及是否指定了目标表名
        /// </summary>
        /// <returns></returns>
        private bool PrepareDB()
        {
            // Opens and closes the source only as a reachability test.
            if (!curTaskStruct.dbAccess_Source.OpenConnection())
            {
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError,  "源数据库连接错误！");
                return false;
            }
            curTaskStruct.dbAccess_Source.CloseConnection();

            // The target table name is taken from SelFileOrFolderPath, the same field that holds
            // the path for file targets.
            string strTableName = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath;
            if (string.IsNullOrEmpty(strTableName)) 
            {
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "没有指定目标表名!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <returns></returns>
        private bool TestSourceAndTargetDB()
        {

            // Both access objects have exceptions turned off, so a connection failure shows up as
            // a false return with the reason in ErrMsg.
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.PrepareStartRun;
            curTaskStruct.dbAccess_Source.NeedThrowException = false;
            if (curTaskStruct.dbAccess_Target != null) curTaskStruct.dbAccess_Target.NeedThrowException = false;
            if (!curTaskStruct.dbAccess_Source.OpenConnection())
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError, "源数据库连接错误！" + curTaskStruct.dbAccess_Source.ErrMsg);

                curTaskStruct.strErrMsg = "源数据库连接错误！";
                curTaskStruct.logInfo.SaveLogInfo(false);

                return false;
            }
            curTaskStruct.dbAccess_Source.CloseConnection();

            // The target is tested only when an access object exists, which holds only for DB,
            // File and Excel targets.
            if (curTaskStruct.dbAccess_Target != null)
            {
                if (!curTaskStruct.dbAccess_Target.OpenConnection())
                {
                    // The log gets the detailed ErrMsg, while curTaskStruct.strErrMsg gets only
                    // the short text. SaveLogInfo(false) then stores the run log marked as failed.
                    curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError,
                        "目标数据库访问错误！" + curTaskStruct.dbAccess_Target.ErrMsg);
                    curTaskStruct.strErrMsg = "目标数据库访问错误！";
                    curTaskStruct.logInfo.SaveLogInfo(false);
                    return false;
                }
                curTaskStruct.dbAccess_Target.CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// Replaces the logInfo created in TaskRun_DoWork with a new one. The TaskBefore event runs
        /// before the source and log files are checked.
        /// </summary>
        public void OracleLogRun()
        {
            //先保存记录信息
            this.curTaskStruct.logInfo = new CLogInfo(curTaskStruct);
            CTaskEventOp taskEvent = new CTaskEventOp(curTaskStruct);
            taskEvent.RunTaskEven(TaskEvent.TaskBefore);
            // When the source cannot be reached or a required file is missing, the method returns
            // without starting the engine and without changing the run state.
            if (!JugeOracleLogExist()) return;//判断日志文件是否存在

            COracleLOGOpEngine oracleLogOp = new COracleLOGOpEngine(curTaskStruct);
            oracleLogOp.BeginExecute();
        }

        /// <summary>
        /// Returns true only when the source connection opens and both the dictionary file and the
        /// log file exist. A missing file returns false without writing a log line.
        /// </summary>
        private bool JugeOracleLogExist()
        {
            if (!curTaskStruct.dbAccess_Source.OpenConnection())
            {
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError, "源数据库连接错误！");
                return false;
            }
            curTaskStruct.dbAccess_Source.CloseConnection();

            string strDicPath = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleDicPath;

            string strLogPath = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleLogPath;
            if (!MyMethod.CheckFileExists(strDicPath))
            {
                return false;
            }
            if (!MyMethod.CheckFileExists(strLogPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a new logInfo and fires TaskBefore before the source-kind switch.
        /// </summary>
        private void ScreenDelDataRun()
        {
            //先保存记录信息
            this.curTaskStruct.logInfo = new CLogInfo(curTaskStruct);
            this.curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskStartRun;
            CTaskEventOp taskEvent = new CTaskEventOp(this.curTaskStruct);
            taskEvent.RunTaskEven(TaskEvent.TaskBefore);
            // Filtered delete runs only against a DB database source; every other source
            // kind ends silently after the TaskBefore event.
            switch (this.curTaskStruct.dstSource)
            {
                case DataSourceType.DB:
                    {
                        CScreenDelDataOp taskOp = new CScreenDelDataOp(this.curTaskStruct);
                        taskOp.BeginExecute();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }
}
