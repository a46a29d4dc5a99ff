/*
 * Replays Oracle redo log contents into a target by paging through LogMiner output on one reader
 * worker and applying each page on saver workers. BeginExecute first checks the dictionary path,
 * log path and source connection with JugeEnRun, and only when all pass does it mark the run as
 * executing and start the workers. The reader prepares the paged log table in the source database,
 * then queues one block per page of REDO_SQL and TABLE_NAME rows on curTaskStruct.dataBlockQueue
 * until a short page arrives. Savers dequeue blocks and apply them to a database or FTP target,
 * committing in batches, and the last saver to finish fires the task events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using LorlaLio.DBAccess;
using ETLWebInterface;
using System.Threading;
using System.Collections;
using LANBEREX.ETLDatabaseService;

namespace SyveNia
{
    /// <summary>
    /// 日志文件操作类
    /// </summary>
    public class COracleLOGOpEngine
    {
        /// <summary>
        /// Makes each saver's end-of-run check and decrement happen without another saver's check
        /// in between.
        /// </summary>
        private readonly object updateThreadLock = new object();
        private CTaskRunInfoStruct curTaskStruct;

        /// <summary>
        /// 出错信息
        /// </summary>
        private string strErrMsg;

        /// <summary>
        /// 需要为其插入数据的表
        /// </summary>
        private Hashtable hsNeedOPTable;

        /// <summary>
        /// 构造函数
        /// </summary>
        public COracleLOGOpEngine(CTaskRunInfoStruct curTaskStruct)
        {
            this.curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            hsNeedOPTable = new Hashtable();
            this.curTaskStruct = curTaskStruct;
        }

        /// <summary>
        /// 开始执行操作,当创建好之后 直接启用此接口 就可以了
        /// </summary>
        public void BeginExecute()
        {
            curTaskStruct.curRunState.TaskBeginTime = DateTime.Now;

            //这里启动第一个线程  用于从ora文件读取数据 然后向队列中添加数据
            curTaskStruct.curRunState.ReadThreadCount = 1;

            // ReadThreadCount is already 1 at this point; when the check fails no workers start,
            // and the run only gets an end time and a saved log.
            if (!JugeEnRun())
            {
                //如果是不运行状态
                curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
                curTaskStruct.logInfo.SaveLogInfo(true);
                return;
            }
            // From here the reader starts first, then the savers.
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.Executing;

            BackgroundWorker newOpGetDataThread = new BackgroundWorker();
            newOpGetDataThread.WorkerSupportsCancellation = true;
            newOpGetDataThread.DoWork += new DoWorkEventHandler(newOpGetDataThread_DoWork);
            newOpGetDataThread.RunWorkerAsync();

            // For a database target only one saver is started, by overwriting ThreadCount in the
            // task configuration itself; other targets use the configured count.
            if (curTaskStruct.dstTarget == DataSourceType.DB)
            {
                curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount = 1;
            }

            for (int i = 0; i < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount; i++)
            {
                BackgroundWorker newOpDataSaveThread = new BackgroundWorker();
                newOpDataSaveThread.WorkerSupportsCancellation = true;
                newOpDataSaveThread.DoWork += new DoWorkEventHandler(newOpDataSaveThread_DoWork);
                newOpDataSaveThread.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 读取线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newOpGetDataThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BeginParseLogFile();
        }

        /// <summary>
        /// 初始化 需要操作的表 哈希表 不要操作的表就不添加就行了
        /// </summary>
        private void InitNeedOpTalbe()
        {
            string strSourceTableName = "";
            foreach (TableMapping curTable in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (curTable.Enable == false)
                { continue; }
                strSourceTableName = curTable.TaskSourceTableConfig.SourceTableName;
                // Hashtable.Add throws on a repeated key, so two enabled mappings whose names
                // match after trimming and upper-casing end this method with an exception.
                hsNeedOPTable.Add(strSourceTableName.Trim().ToUpper(), strSourceTableName);
            }
        }

        /// <summary>
        /// 开始解析文件 将数据添加到 数据块队列
        /// </summary>
        /// <returns></returns>
        private void BeginParseLogFile()
        {
            string dicPath = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleDicPath;
            string logPath = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleLogPath;

            // Splits the dictionary path at its last backslash into folder and file name, so
            // a\b\dict.ora gives a\b and dict.ora. JugeEnRun has already rejected paths without a
            // backslash, for which Substring would fail.
            int laseSlashIndex = dicPath.LastIndexOf("\\");
            string strTempDicBackUp = dicPath.Substring(0, laseSlashIndex);
            string strDicFileName = dicPath.Substring(laseSlashIndex + 1);

            List<string> selTableList = curTaskStruct.GetCurSelTableList();
            DBAccess dbAccessSource = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);

            bool isRun = true;
            int curPageNumber = 0;
            try
            {
                // The paged log table has to exist before any page is read; if creating it fails,
                // the reader count drops at once so savers end on the empty queue.
                LogMiner.PageTableCreate(dbAccessSource, strDicFileName, strTempDicBackUp, logPath);
            }
            catch (Exception ex)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "在 数据库中 创建日志分页表 出错:" + ex.Message);
                curTaskStruct.curRunState.SubtractReadThreadCount();
                return;
            }

            while (isRun)
            {
                try
                {
                    CNeedSaveDataBlock curLogInfo = new CNeedSaveDataBlock();
                    curLogInfo.curTaskType = TaskType.OracleTask;

                    DataTable dtLogTableInfoPage = new DataTable();
                    // Requests PageCount rows starting at curPageNumber times PageCount: with
                    // PageCount 1000, page 2 reads 1000 rows from offset 2000.
                    dtLogTableInfoPage = LogMiner.GetLogInfoPage(dbAccessSource, strTempDicBackUp, selTableList, curPageNumber * curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount, curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount);
                    // The copy keeps one row per log row, so its count can be compared with
                    // PageCount below.
                    DataTable needDataTable = GetRealNeedDataInfo(dtLogTableInfoPage);
                    curLogInfo.dtDataBlock = needDataTable;
                    curLogInfo.DataBlockCreateTime = DateTime.Now;

                    //无论怎么样  都将这段数据 加入队列
                    curTaskStruct.dataBlockQueue.Enqueue(curLogInfo);

                    // A page shorter than PageCount ends the reading. Because that short, possibly
                    // empty, page has already been queued, the savers always get the block that
                    // fires the table-end event.
                    if (needDataTable.Rows.Count < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount)
                    {
                        isRun = false;
                    }
                    else
                    {
                        curPageNumber++;
                    }
                }
                catch (Exception ex)
                {
                    // An error while reading a page also ends the reading; pages already queued
                    // are still saved.
                    this.curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "在 数据库中 创建日志分页表 出错:" + ex.Message);
                    isRun = false;
                }

            }

            // Lowering the reader count lets savers treat an empty queue as finished.
            curTaskStruct.curRunState.SubtractReadThreadCount();
        }

        /// <summary>
        /// 获取真正需要的日志 
        /// </summary>
        /// <param name="dtLogInfo"></param>
        /// <returns></returns>
        private DataTable GetRealNeedDataInfo(DataTable dtLogInfo)
        {
            // Copies every row, renaming SQL to REDO_SQL and TABLENAME to TABLE_NAME; no row is
            // dropped, so row counts still match the page-size tests in the reader and savers.
            DataTable dt = new DataTable();
            dt.Columns.Add("REDO_SQL");
            dt.Columns.Add("TABLE_NAME");

            string strSQL = "";
            string strTableName = "";

            foreach (DataRow dr in dtLogInfo.Rows)
            {
                strSQL = dr["SQL"].ToString();
                strTableName = dr["TABLENAME"].ToString();


                DataRow NewRow = dt.NewRow();
                NewRow["REDO_SQL"] = strSQL;
                NewRow["TABLE_NAME"] = strTableName;
                dt.Rows.Add(NewRow);
            }

            return dt;
        }

        /// <summary>
        /// 数据保存线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newOpDataSaveThread_DoWork(object sender, DoWorkEventArgs e)
        {
            //得到数据库连接
            DBAccess dbAccessTarget = null;
            TreadRunProgress curTreadRunProgress = new TreadRunProgress();
            curTaskStruct.curRunState.AddtreadRunPreogressList(curTreadRunProgress);

            // For a database target each saver opens its own connection and transaction; for FTP
            // targets dbAccessTarget stays null and no commits happen.
            if (curTaskStruct.dstTarget == DataSourceType.DB)
            {
                dbAccessTarget = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
                dbAccessTarget.NeedThrowException = false;
                dbAccessTarget.BeginTransaction();
            }

            bool isRun = true;
            int n = 0;
            while (isRun)
            {
                if (curTaskStruct.curRunState.ForceStop)
                {
                    isRun = false;
                    break;
                }

                // An empty queue ends the saver only once the reader has finished; until then it
                // polls every second.
                if (curTaskStruct.dataBlockQueue.Count == 0)
                {
                    if (curTaskStruct.curRunState.ReadThreadCount == 0)
                    {
                        isRun = false;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    CNeedSaveDataBlock curDataBlockInfo = curTaskStruct.dataBlockQueue.Dequeue();
                    if (curDataBlockInfo == null)
                    {
                        // Null entries are skipped and do not count toward the commit batch.
                        continue;
                    }
                    UpdateDataBlock(curDataBlockInfo, dbAccessTarget, curTreadRunProgress);
                    n++;
                    if (dbAccessTarget != null)
                    {
                        // Commits and opens a new transaction once more than TransComitCount
                        // blocks have been saved, so TransComitCount 5 commits after the sixth
                        // block; zero or less leaves everything to the final commit.
                        if (n > curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount && curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount > 0)
                        {
                            dbAccessTarget.Commit();
                            dbAccessTarget.BeginTransaction();
                            n = 0;
                        }
                    }

                    //判断此数据块是否是最后一个数据块
                    if (curDataBlockInfo.dtDataBlock.Rows.Count < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount)
                    {
                        // The block had fewer rows than PageCount, the same test that stopped the
                        // reader, so the table-end event runs for the block's strTableID.
                        CTableEventOp curTableEvenOp = new CTableEventOp(curTaskStruct, curDataBlockInfo.strTableID);
                        curTableEvenOp.RunTableEven(TableEvent.TableRunEnd);
                    }
                }
            }
            //提交事物
            if (dbAccessTarget != null)
            {
                // Commits whatever is left after the loop, including after a forced stop.
                dbAccessTarget.Commit();
            }

            //这里批量中 第一个执行完毕的 执行此代码
            //如果当前执行操作的线程为一个 则认为当前为最后一个线程 则运行任务事件
            lock (updateThreadLock)
            {
                // The saver that still sees a count of 1 is the last one alive: it runs the task
                // events, stamps the end time, saves the log and marks the run ended before
                // lowering the count itself.
                if (curTaskStruct.curRunState.UpdateThreadCount == 1)
                {
                    RunTaskEvent();
                    curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
                    curTaskStruct.logInfo.SaveLogInfo(true);
                    curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.End;
                }

                curTaskStruct.curRunState.SubtractUpdateThreadCount();
            }
        }

        /// <summary>
        /// 更新数据块 根据不同的目的源
        /// </summary>
        /// <param name="curDataBlock">当前数据块</param>
        /// <param name="dbAccessTarget">数据库操作引擎</param>
        private void UpdateDataBlock(CNeedSaveDataBlock curDataBlock, DBAccess dbAccessTarget, TreadRunProgress treadRunProgress)
        {
            // Database targets replay the block's SQL through the Oracle log updater, FTP targets
            // hand it to the FTP writer, and any other target leaves it unwritten.
            switch (curTaskStruct.dstTarget)
            {
                case DataSourceType.DB:
                    COracleLogDataBlockUpdateToDB updateToDB = new COracleLogDataBlockUpdateToDB(curTaskStruct, curDataBlock, dbAccessTarget, treadRunProgress);
                    updateToDB.BeginExecute();
                    break;
                case DataSourceType.FTP:
                    //将外部传过来的表信息  传递给所建的 写SQL 记录到FTP的对象 然后 写入FTP 文件
                    CDataBlockUpdateToFTP dataBlockUpdateToFTP = new CDataBlockUpdateToFTP(curTaskStruct, curDataBlock, treadRunProgress);
                    dataBlockUpdateToFTP.BeginExecute();
                    break;
            }
        }


        /// <summary>
        /// 运行任务事件
        /// </summary>
        private void RunTaskEvent()
        {
            // TaskRunEnd always fires first; then success or failure follows, depending on whether
            // the run state counted any operation error.
            CTaskEventOp curTaskEventOP = new CTaskEventOp(curTaskStruct);
            curTaskEventOP.RunTaskEven(TaskEvent.TaskRunEnd);
            if (curTaskStruct.curRunState.OpErrCount == 0)
            {
                curTaskEventOP.RunTaskEven(TaskEvent.TaskRunSuccess);
            }
            else
            {
                curTaskEventOP.RunTaskEven(TaskEvent.TaskRunFaile);
            }
        }

        /// <summary>
        /// 判断是否满足开始解析条件
        /// </summary>
        /// <returns>true表示满足 false表示不满足</returns>
        public bool JugeEnRun()
        {
            // Both paths must be configured, and the dictionary path must contain a backslash
            // because BeginParseLogFile splits it there.
            string dicPath = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleDicPath;
            string logPath = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.TaskOracleLogConfig.OracleLogPath;

            //判断必要条件 ==》
            //1.字典路径是否存在
            //2.日志路径是否存在
            #region 条件1
            if (string.IsNullOrEmpty(dicPath) || dicPath.LastIndexOf("\\") < 0)
            {
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError, @"未配置oracle字典路径 【文件 -> 包 ->数据库配置】检查包是否被移动过 或者数据库中的一致性");
                return false;
            }
            #endregion

            #region 条件2
            if (string.IsNullOrEmpty(logPath))
            {
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError, @"未配置日志路径 【文件 -> 包 ->数据库配置】检查包是否被移动过 或者数据库中的一致性");
                return false;
            }
            #endregion

            // The source connection is opened only as a test and closed again; the reader later
            // builds its own DBAccess from the same kind and connection string.
            if (!this.curTaskStruct.dbAccess_Source.OpenConnection())
            {
                this.curTaskStruct.logInfo.WriteLog(ExecErrType.PrepareError, "连接数据库失败");
                return false;
            }
            this.curTaskStruct.dbAccess_Source.CloseConnection();

            return true;
        }
    }
}
