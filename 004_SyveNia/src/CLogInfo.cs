/*
 * Keeps one task run's log in memory and writes it back to the database on request. The
 * constructor opens its own connection, reads the empty shape of the run-log and error-list
 * tables, and adds a single header row for this run. The WriteLog overloads only append error rows
 * in memory. SaveLogInfo refreshes the header from the task's run state and pushes pending changes
 * of both tables, filtered by LogGuid. WriteTableLoge skips the in-memory tables and reads and
 * writes a per-table detail row directly. All public writers share one lock on the instance.
 */
#define DEBUG
using System;

using System.Data;
using LorlaLio.DBAccess;
using System.Windows.Forms;
using ETLWebInterface;
using TeldeZa;
using System.Timers;

namespace SyveNia
{
    /// <summary>
    /// 日志编写工具
    /// </summary>
    public class CLogInfo
    {
        public CTaskRunInfoStruct curTaskStruct;             //任务执行体信息
        DataTable ETL_TaskRunLog = new DataTable();          //任务执行日志表
        DataTable ETL_TaskRunLogErrList = new DataTable();   //任务执行错误日志信息
        LorlaLio.DBAccess.DBAccess dbAccess = null;
        /// <summary>
        /// Ties the header row, every error row and every detail row of this run together, and
        /// scopes the selects used when saving.
        /// </summary>
        public string LogGuid = "";            //日志串号

        /// <summary>
        /// 任务信息
        /// </summary>
        /// <param name="curTaskStruct"></param>
        public CLogInfo(CTaskRunInfoStruct curTaskStruct)
        {
            #region 基本信息初始化过程
            this.curTaskStruct = curTaskStruct;
            dbAccess = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_ETL.curDBKind, curTaskStruct.dbAccess_ETL.ConnStr);
            // Failures are reported through return values and ErrMsg, so callers here check the
            // bool results of GetDataTable and UpdateDateTable instead of catching.
            dbAccess.NeedThrowException = false;
            LogGuid = MyMethod.GetGUID();
            // Must come after LogGuid is assigned, because InitDataBase copies LogGuid into the
            // header row.
            InitDataBase();
            #endregion
        }

        ~CLogInfo()
        {
            // 终结时连接可能已先被自身的终结器释放(SQLite此后访问即抛出)，异常不能抛出终结线程
            try
            {
                if (dbAccess != null)
                    dbAccess.CloseConnection();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Handler for a System.Timers.Timer Elapsed event. It saves progress with TaskIsOver
        /// false, so TaskEndTime is written only when UpdateTaskStateInfo finds no running threads.
        /// </summary>
        void timeAutoSaveLog_Elapsed(object sender, ElapsedEventArgs e)
        {
            SaveLogInfo(false);
        }


        /// <summary>
        /// 初始化理具有存储过程需要的各种数据信息（主要是日志）
        /// </summary>
        public void InitDataBase()
        {
            #region 检查是否有执行日志表存储数据表有存储日志信息表
            {
                // The condition 1<>1 is never true, so the query returns no rows but gives a table
                // with the database columns. NewRow then yields rows of the right schema.
                string SQLStr = "select * from ETL_TaskRunLog" + " where 1<>1";
                ETL_TaskRunLog = dbAccess.GetDataTable(SQLStr);
            }
            #endregion

            #region 检查是否有执行日志错误信息表存储数据表有存储日志信息表
            {
                string SQLStr = "select * from ETL_TaskRunLogErrList" + " where 1<>1";
                ETL_TaskRunLogErrList = dbAccess.GetDataTable(SQLStr);
            }
            #endregion

            #region 添加任务执行日志表的任务信息（便于后续存储）
            {
                // This is the only row of ETL_TaskRunLog, and later code reads it as Rows[0]. It
                // starts in the Added state, so the first Save inserts it and later saves update
                // it.
                DataRow curRow = ETL_TaskRunLog.NewRow();
                curRow["Guid"] = LogGuid;
                curRow["TaskID"] = curTaskStruct.strTaskID;
                curRow["LogYear"] = DateTime.Now.Year;
                curRow["LogMonth"] = DateTime.Now.Month;
                ETL_TaskRunLog.Rows.Add(curRow);
            }
            #endregion

        }

        /// <summary>
        /// 写错误日志
        /// 无对象，无SQL脚本名称
        /// </summary>
        /// <param name="curErrType"></param>
        /// <param name="ErrInfo"></param>
        public void WriteLog(ExecErrType curErrType, string ErrInfo)
        {
            // The same lock is taken by SaveLogInfo, so no row is appended while the tables are
            // being pushed to the database.
            lock (this)
            {
                DataRow curRow = ETL_TaskRunLogErrList.NewRow();
                curRow["Guid"] = MyMethod.GetGUID();
                curRow["TaskID"] = curTaskStruct.strTaskID;
                curRow["LogGuid"] = LogGuid;
                // Time is stored as text with milliseconds, for example 2 ms past noon becomes
                // ...12:00:00.002.
                curRow["LogTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                curRow["ExecErrType"] = (int)curErrType;
                curRow["ErrContent"] = ErrInfo;
                ETL_TaskRunLogErrList.Rows.Add(curRow);
            }
        }

        /// <summary>
        /// 写错误日志
        /// 有执行对象，无SQL脚本名称
        /// </summary>
        /// <param name="curErrType"></param>
        /// <param name="OpTarget"></param>
        /// <param name="ErrInfo"></param>
        public void WriteLog(ExecErrType curErrType, string OpTarget, string ErrInfo)
        {
            // Same as the two-argument overload, except that OpTarget is also filled.
            lock (this)
            {
                DataRow curRow = ETL_TaskRunLogErrList.NewRow();
                curRow["Guid"] = MyMethod.GetGUID();
                curRow["TaskID"] = curTaskStruct.strTaskID;
                curRow["LogGuid"] = LogGuid;
                curRow["OpTarget"] = OpTarget;
                curRow["LogTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                curRow["ExecErrType"] = (int)curErrType;
                curRow["ErrContent"] = ErrInfo;
                ETL_TaskRunLogErrList.Rows.Add(curRow);
            }
        }

        /// <summary>
        /// 写错误日志
        /// 有执行对象，有查询条件
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="QueryCondition"></param>
        /// <param name="ErrInfo"></param>
        public void WriteLog(string TableName, string QueryCondition, string ErrInfo)
        {
            //避免两个同时写错误日志，从而报错
            lock (this)
            {
                DataRow curRow = ETL_TaskRunLogErrList.NewRow();
                curRow["Guid"] = MyMethod.GetGUID();
                curRow["TaskID"] = curTaskStruct.strTaskID;
                curRow["LogGuid"] = LogGuid;
                curRow["LogTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // Entries from this overload always carry the table-run error type, plus the table
                // name (upper-cased, as TaskRunLogQuery matches it) and the query condition that failed.
                curRow["ExecErrType"] = (int)ExecErrType.DBOpErr;
                curRow["OpTarget"] = TableName.ToUpper().Trim();
                curRow["QueryCondition"] = QueryCondition;
                curRow["ErrContent"] = ErrInfo;
                ETL_TaskRunLogErrList.Rows.Add(curRow);
            }
        }

        /// <summary>
        /// 保存日志信息
        /// </summary>
        void Save()
        {
            //1、更新任务执行信息
            UpdateTaskStateInfo();

            //2、保存任务执行日志信息
            if (ETL_TaskRunLog.GetChanges() != null)
            {
                // GetChanges returns null when no row was added or changed, so the database round
                // trip is skipped. AcceptChanges runs only after a successful update, so rows that
                // failed stay pending and are sent again on the next Save.
                string SQLStr = "select * from ETL_TaskRunLog where Guid='" + LogGuid + "'";
                if (dbAccess.UpdateDateTable(ETL_TaskRunLog, SQLStr))
                    ETL_TaskRunLog.AcceptChanges();
            }

            //3、保存错误日志
            if (ETL_TaskRunLogErrList.GetChanges() != null)
            {
                string SQLStr = "select * from ETL_TaskRunLogErrList where LogGuid='" + LogGuid + "'";
                if (dbAccess.UpdateDateTable(ETL_TaskRunLogErrList, SQLStr))
                    ETL_TaskRunLogErrList.AcceptChanges();
            }

        }

        /// <summary>
        /// 更新日志表的数据（每次更新执行状态时，均自动添加执行日志信息）
        /// </summary>
        void UpdateTaskStateInfo()
        {
            // TaskBeginTime is rewritten on every save. TaskEndTime is set only when both the read
            // and update thread counts are 0. For example, with 0 read threads and 2 update
            // threads, the end time keeps its earlier value.
            ETL_TaskRunLog.Rows[0]["TaskBeginTime"] = curTaskStruct.curRunState.TaskBeginTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            if ((curTaskStruct.curRunState.ReadThreadCount == 0) && (curTaskStruct.curRunState.UpdateThreadCount == 0))
                ETL_TaskRunLog.Rows[0]["TaskEndTime"] = curTaskStruct.curRunState.TaskEndTime.ToString("yyyy-MM-dd HH:mm:ss.fff");

            ETL_TaskRunLog.Rows[0]["OPTotalCount"] = curTaskStruct.curRunState.OpRowCount;      //操作数据量
            ETL_TaskRunLog.Rows[0]["OpInsertCount"] = curTaskStruct.curRunState.OpInsertCount;      //操作插入数据量
            ETL_TaskRunLog.Rows[0]["OpUpdateCount"] = curTaskStruct.curRunState.OpUpdateCount;      //操作更新数据量
            ETL_TaskRunLog.Rows[0]["OpDeleteCount"] = curTaskStruct.curRunState.OpDeleteCount;      //删除数据量
            ETL_TaskRunLog.Rows[0]["OpErrCount"] = curTaskStruct.curRunState.OpErrCount;      //出错数据量
            ETL_TaskRunLog.Rows[0]["OPIgnoreCount"] = curTaskStruct.curRunState.OPIgnoreCount;      //忽略数据量

            // Counts only enabled mappings that already have run info. A result other than Success
            // or Faile adds to the total only. For example, 5 enabled mappings of which 4 have
            // info, 3 Success and 1 other, give total 4, success 3 and error 0.
            int tableTotal = 0;
            int tableSuccess = 0;
            int tableErr = 0;
            foreach (TableMapping curTableMapping in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (!curTableMapping.Enable)
                    continue;
                if (curTableMapping.CurTableUpdateLogInfo != null)
                {
                    tableTotal++;
                    switch (curTableMapping.CurTableUpdateLogInfo.CurTableRunResult)
                    {
                        case TableRunResult.Success:
                            tableSuccess++;
                            break;
                        case TableRunResult.Faile:
                            tableErr++;
                            break;
                    }
                }
            }

            ETL_TaskRunLog.Rows[0]["TableTotalCount"] = tableTotal;      //总表数量
            ETL_TaskRunLog.Rows[0]["TableSuccessCount"] = tableSuccess;      //成功表数量
            ETL_TaskRunLog.Rows[0]["TableErrCount"] = tableErr;      //出错表数量
        }

        #region 保存日志信息
        /// <summary>
        /// 保存日志信息
        /// 1、更新日志表数据和日志错误信息表的数据
        /// 2、更新数据迁移任务表的日志信息，便于一段实现监控程序
        /// </summary>
        public void SaveLogInfo(bool TaskIsOver = false)
        {
            // When TaskIsOver is true, the end time is written whatever the thread counts are.
            // Save then refreshes the counters and flushes both tables.
            lock (this)
            {
                //更新参数
                if (TaskIsOver)
                    ETL_TaskRunLog.Rows[0]["TaskEndTime"] = curTaskStruct.curRunState.TaskEndTime.ToString("yyyy-MM-dd HH:mm:ss.fff");

                //保存日志表数据
                Save();
            }
        }
        #endregion

        #region 更新日志表数据
        /// <summary>
        /// 更新日志表数据
        /// </summary>
        /// <param name="curTableRunLogInfo"></param>
        public void WriteTableLoge(TableRunLogInfo curTableRunLogInfo)
        {
            lock (this)
            {
                // The detail row is keyed by LogGuid and the upper-cased, trimmed table name.
                // Single quotes in the name are doubled inside the filter.
                string strSql = "Select * from ETL_TaskRunLog_Detail" + " where LogGuid='" + LogGuid
                    + "' and TableName='" + curTableRunLogInfo.TableName.ToUpper().Trim().Replace("'", "''") + "'";

                DataTable curTableRunDataTable = new DataTable();
                // If the read fails, nothing is written and no error is logged.
                if (!dbAccess.GetDataTable(strSql, ref curTableRunDataTable))
                    return;

                DataRow WriteRow = null;
                // The first report for a table inserts a row carrying this report's counts as they
                // are.
                if (curTableRunDataTable.Rows.Count == 0)       //插入
                {
                    WriteRow = curTableRunDataTable.NewRow();
                    WriteRow["Guid"] = MyMethod.GetGUID();
                    WriteRow["TaskID"] = curTaskStruct.strTaskID;
                    WriteRow["LogGuid"] = LogGuid;
                    WriteRow["TableName"] = curTableRunLogInfo.TableName.ToUpper().Trim();
                    WriteRow["TaskBeginTime"] = curTableRunLogInfo.EndTime;
                    WriteRow["OPTotalCount"] = curTableRunLogInfo.curUpdateTotal.OpRowCount;      //操作数据量
                    WriteRow["OpInsertCount"] = curTableRunLogInfo.curUpdateTotal.OpInsertCount;      //操作插入数据量
                    WriteRow["OpUpdateCount"] = curTableRunLogInfo.curUpdateTotal.OpUpdateCount;      //操作更新数据量
                    WriteRow["OpDeleteCount"] = curTableRunLogInfo.curUpdateTotal.OpDeleteCount;      //删除数据量
                    WriteRow["OPIgnoreCount"] = curTableRunLogInfo.curUpdateTotal.OPIgnoreCount;        //忽略数据量
                    WriteRow["OpErrCount"] = curTableRunLogInfo.curUpdateTotal.OpErrCount;      //出错数据量
                    curTableRunDataTable.Rows.Add(WriteRow);

                }
                else
                {
                    // Later reports add to the stored counts, so the totals build up across calls.
                    // For example, a stored OpInsertCount of "100" plus 25 gives 125.
                    WriteRow = curTableRunDataTable.Rows[0];        //更新

                    WriteRow["OPTotalCount"] = GetNewTotal(WriteRow["OPTotalCount"].ToString(), curTableRunLogInfo.curUpdateTotal.OpRowCount);      //操作数据量
                    WriteRow["OpInsertCount"] = GetNewTotal(WriteRow["OpInsertCount"].ToString(), curTableRunLogInfo.curUpdateTotal.OpInsertCount);      //操作插入数据量
                    WriteRow["OpUpdateCount"] = GetNewTotal(WriteRow["OpUpdateCount"].ToString(), curTableRunLogInfo.curUpdateTotal.OpUpdateCount);      //操作更新数据量
                    WriteRow["OpDeleteCount"] = GetNewTotal(WriteRow["OpDeleteCount"].ToString(), curTableRunLogInfo.curUpdateTotal.OpDeleteCount);      //删除数据量
                    WriteRow["OPIgnoreCount"] = GetNewTotal(WriteRow["OPIgnoreCount"].ToString(), curTableRunLogInfo.curUpdateTotal.OPIgnoreCount);     //忽略数据量
                    WriteRow["OpErrCount"] = GetNewTotal(WriteRow["OpErrCount"].ToString(), curTableRunLogInfo.curUpdateTotal.OpErrCount);      //出错数据量
                }
                // Set on both the insert and the update path, so it always reflects the latest
                // report.
                WriteRow["TaskEndTime"] = curTableRunLogInfo.EndTime;

                // The lock is reentrant, so if logInfo is this same instance the nested WriteLog
                // does not block. The error row reaches the database only on a later Save.
                if (!dbAccess.UpdateDateTable(curTableRunDataTable, strSql))
                    curTaskStruct.logInfo.WriteLog(ExecErrType.ErrEtlTask_TableRunLogTableErr, "更新数据迁移日志信息表时出错！" + dbAccess.ErrMsg);

            }
        }

        /// <summary>
        /// Adds AddValue to a stored count held as text. An empty SourceValue, which is what DBNull
        /// gives through ToString, counts as 0. Text that cannot be parsed, including a value too
        /// large for int, gives 0 rather than AddValue. For example, ("",5) gives 5, ("7",5) gives
        /// 12 and ("abc",5) gives 0.
        /// </summary>
        int GetNewTotal(string SourceValue, int AddValue)
        {
            int TotalRow = 0;
            try
            {
                if (!string.IsNullOrEmpty(SourceValue))
                    TotalRow = int.Parse(SourceValue);
                TotalRow += AddValue;
            }
            catch (Exception)
            {
                TotalRow = 0;
            }
            return TotalRow;
        }

        #endregion
    }
}
