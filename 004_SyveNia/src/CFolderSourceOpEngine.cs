/*
 * Moves serialized data blocks from a folder of .ods files into the task's target through a
 * producer and consumer pipeline. BeginExecute starts one reader worker and a configurable number
 * of saver workers, all sharing curTaskStruct. The reader decodes each file, oldest first, into a
 * CNeedSaveDataBlock, puts it on curTaskStruct.dataBlockQueue and moves the file into a dated
 * archive folder. Savers dequeue blocks and write them inside their own transactions until the
 * queue is empty and the reader count in curRunState has dropped to zero. The saver that finds
 * itself the last one running fires the task-end events and saves the log.
 */
using System;
using ETLWebInterface;
using LorlaLio.DBAccess;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using TeldeZa;
using LANBEREX.ETLDatabaseService;
using System.Threading;

namespace SyveNia
{
    /// <summary>
    /// 加速文本文件数据源操作引擎
    /// </summary>
    public class CFolderSourceOpEngine
    {
        /// <summary>
        /// Serializes the end-of-run check and decrement among this engine's saver threads, so two
        /// savers cannot both read UpdateThreadCount before either lowers it.
        /// </summary>
        private readonly object updateThreadLock = new object();
        private CTaskRunInfoStruct curTaskStruct;

        /// <summary>
        /// 出错信息
        /// </summary>
        private string strErrMsg;

        /// <summary>
        /// Source folder taken from the task configuration; BegionOP appends a trailing backslash
        /// before searching it.
        /// </summary>
        private string strFolder;

        /// <summary>
        /// Counts file failures in the reader: the first nine are logged with their message, the
        /// tenth logs a single notice, and later ones are not logged.
        /// </summary>
        private int updateErrCounrt;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CFolderSourceOpEngine(CTaskRunInfoStruct curTaskStruct)
        {
            this.curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            strFolder = "";
            updateErrCounrt = 0;
            this.curTaskStruct = curTaskStruct;
            // The task structure passed in is kept by reference and shared with every worker
            // started later; the queue, run state and log all live on it.
            strFolder = curTaskStruct.TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;
        }

        /// <summary>
        /// 开始执行操作,当创建好之后 直接启用此接口 就可以了
        /// </summary>
        public void BeginExecute()
        {
            curTaskStruct.curRunState.TaskBeginTime = DateTime.Now;

            //这里启动第一个线程  用于从临时文夹读取数据 然后向队列中添加数据
            curTaskStruct.curRunState.ReadThreadCount = 1;
            // ReadThreadCount was set to 1 before this worker starts, so savers that begin while
            // the folder is still being scanned wait on an empty queue instead of ending.
            BackgroundWorker newOpGetDataThread = new BackgroundWorker();
            newOpGetDataThread.WorkerSupportsCancellation = true;
            newOpGetDataThread.DoWork += new DoWorkEventHandler(newOpGetDataThread_DoWork);
            newOpGetDataThread.RunWorkerAsync();

            // UpdateThreadCount also serves as the live-saver counter checked at shutdown, so it
            // has to hold its final value before any saver starts.
            curTaskStruct.curRunState.UpdateThreadCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount;
            if (curTaskStruct.dbAccess_Target.curDBKind == DBKind.MySQL)
            {
                //mysql 多线程存在死琐  只好设置单线程了
                curTaskStruct.curRunState.UpdateThreadCount = 1;
            }

            // The count drops as each thread ends, so the threads to start are counted first.
            int updateThreadCount = curTaskStruct.curRunState.UpdateThreadCount;
            for (int i = 0; i < updateThreadCount; i++)
            {
                BackgroundWorker newOpDataSaveThread = new BackgroundWorker();
                newOpDataSaveThread.WorkerSupportsCancellation = true;
                newOpDataSaveThread.DoWork += new DoWorkEventHandler(newOpDataSaveThread_DoWork);
                newOpDataSaveThread.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 读取文件信息线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newOpGetDataThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BegionOP();
        }

        /// <summary>
        /// 开始读取操作
        /// </summary>
        private void BegionOP()
        {
            // Back-pressure limit for the queue: twice the thread count, but never below 15.
            // ThreadCount 4 gives 8, which is raised to 15; ThreadCount 10 gives 20.
            int flushCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount * 2;
            if (flushCount < 15)
            {
                flushCount = 15;
            }

            if (!strFolder.EndsWith("\\"))
            { strFolder = strFolder + "\\"; }

            // Picks up .ods files in the folder and all of its subfolders.
            string[] fileList = System.IO.Directory.GetFiles(strFolder, "*.ods", System.IO.SearchOption.AllDirectories);
            // With no files, lowering the reader count right away lets the savers treat the empty
            // queue as the end of work.
            if (fileList.Length == 0)
            {
                //没文件 自杀
                curTaskStruct.curRunState.SubtractReadThreadCount();
                return;
            }

            DataTable infoTable = OpFileInfo(fileList);

            string curFilePath = "";
            // Sorting on FileCreateTime queues older files before newer ones.
            foreach (DataRow dr in infoTable.Select("", "FileCreateTime"))
            {
                curFilePath = dr["FilePath"].ToString();
                try
                {
                    if (curTaskStruct.curRunState.ForceStop)
                    {
                        break;
                    }

                    // The file is read whole, decompressed and deserialized back into a data
                    // block; a failure in any of these steps goes to the catch and the file stays
                    // where it is.
                    byte[] datablock = MyMethod.FileToByte(curFilePath);
                    byte[] uncompressData = MyMethod.DecompressBytes(datablock);
                    CNeedSaveDataBlock needSaveDatablock = (CNeedSaveDataBlock)SerializeDataBlock.DeSerializeBinary(uncompressData);

                    // The block is queued before the file is archived, so if the move fails the
                    // block remains queued while the file stays in the source folder.
                    curTaskStruct.dataBlockQueue.Enqueue(needSaveDatablock);
                    MoveFile(curFilePath);

                    // Waits in one-second steps while the queue holds flushCount or more blocks,
                    // keeping the reader from running far ahead of the savers; a forced stop ends
                    // the wait and the outer check stops at the next file.
                    while (true)
                    {
                        if (curTaskStruct.curRunState.ForceStop)
                        {
                            break;
                        }
                        if (curTaskStruct.dataBlockQueue.Count >= flushCount)
                        {
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception ee)
                {
                    updateErrCounrt++;
                    if (updateErrCounrt < 10)
                    {
                        curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "处理文件 " + curFilePath + "出错:" + ee.Message);
                    }
                    if (updateErrCounrt == 10)
                    {
                        curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "处理文件错误超过十次,以后不显示记录异常信息");
                    }
                    continue;
                }

            }

            // Lowering the reader count is what lets savers treat an empty queue as finished.
            curTaskStruct.curRunState.SubtractReadThreadCount();
        }

        /// <summary>
        /// 获取当前文件信息
        /// </summary>
        /// <param name="FileList"></param>
        /// <returns></returns>
        private DataTable OpFileInfo(string[] FileList)
        {
            // Builds a table of path and creation time so the files can be sorted on the DateTime
            // column; the time is written to whole seconds.
            DataTable dtInfo = new DataTable();

            dtInfo.Columns.Add("FilePath");
            dtInfo.Columns.Add("FileCreateTime", typeof(DateTime));
            foreach (string filePath in FileList)
            {
                DataRow dr = dtInfo.NewRow();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
                dr["FilePath"] = filePath;
                dr["FileCreateTime"] = fileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
                dtInfo.Rows.Add(dr);
            }

            return dtInfo;
        }

        /// <summary>
        /// 移动文件到指定文件夹下
        /// </summary>
        /// <param name="strFilePath"></param>
        private void MoveFile(string strFilePath)
        {
            // Archive path is StartupPath\OPFile\year\month\day\ with unpadded numbers, so month 3
            // and day 7 give ...\3\7\ under the year folder.
            string strNewPath = Application.StartupPath + "\\OPFile\\";
            strNewPath += DateTime.Now.Year.ToString();
            strNewPath = strNewPath + "\\" + DateTime.Now.Month.ToString();
            strNewPath = strNewPath + "\\" + DateTime.Now.Day.ToString() + "\\";

            MyMethod.CheckDectoryExists(strNewPath);

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(strFilePath);
            strNewPath += fileInfo.Name;

            // File.Move throws when the destination exists, so an archived file with the same name
            // is deleted first and the new one takes its place.
            if (MyMethod.CheckFileExists(strNewPath))
            {
                MyMethod.DelFile(strNewPath);
            }
            System.IO.File.Move(strFilePath, strNewPath);
        }

        /// <summary>
        /// 数据保存线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newOpDataSaveThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each saver registers its own progress object with the run state and hands it to the
            // updater for every block.
            TreadRunProgress curTreadRunProgress = new TreadRunProgress();
            curTaskStruct.curRunState.AddtreadRunPreogressList(curTreadRunProgress);

            DBAccess dbAccessTarget = null;

            #region 组合目的连接
            // For a database target each saver opens its own connection and transaction; for other
            // targets dbAccessTarget stays null and no commits happen.
            if (this.curTaskStruct.dstTarget == DataSourceType.DB)
            {
                dbAccessTarget = new DBAccess(this.curTaskStruct.dbAccess_Target.curDBKind, this.curTaskStruct.dbAccess_Target.ConnStr);
                dbAccessTarget.NeedThrowException = false;
                //目的库每个线程对应一个连接
                dbAccessTarget.BeginTransaction();
            }
            #endregion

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
                    // Null entries are skipped and do not count toward the commit batch.
                    if (curDataBlockInfo == null)
                    {
                        continue;
                    }
                    UpdateDataBlock(curDataBlockInfo, dbAccessTarget, curTreadRunProgress);
                    n++;
                    if (dbAccessTarget != null)
                    {
                        // Commits and opens a new transaction once more than TransComitCount
                        // blocks have been saved: with TransComitCount 5 the commit follows the
                        // sixth block. A value of zero or less leaves everything to the final
                        // commit.
                        if (n > curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount && curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount > 0)
                        {
                            dbAccessTarget.Commit();
                            dbAccessTarget.BeginTransaction();
                            n = 0;
                        }
                    }

                    #region 判断此数据块是否是最后一个数据块
                    // A block with fewer rows than the page size for its kind is taken as its
                    // table's last page. With PageCount 500, a 120-row block fires the table-end
                    // event; blocks with a blob field are measured against BlobPageCount instead.
                    int pagecount = 0;
                    if (curDataBlockInfo.HaveBlobFiled)
                    {
                        pagecount = this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.BlobPageCount;
                    }
                    else
                    {
                        pagecount = this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount;
                    }

                    if (curDataBlockInfo.dtDataBlock.Rows.Count < pagecount)
                    {
                        CTableEventOp curTableEvenOp = new CTableEventOp(curTaskStruct, curDataBlockInfo.strTableID);
                        curTableEvenOp.RunTableEven(TableEvent.TableRunEnd);
                    }
                    #endregion
                }
            }

            //提交事物
            if (dbAccessTarget != null)
            {
                // Commits whatever is left after the loop, including after a forced stop.
                dbAccessTarget.Commit();
            }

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
            // Blocks without a target table name are written to a table named like the source
            // table.
            if (string.IsNullOrEmpty(curDataBlock.strTargetTableName))
            {
                curDataBlock.strTargetTableName = curDataBlock.strSourceTableName;
            }
            switch (curTaskStruct.dstTarget)
            {
                case DataSourceType.DB:
                    // Normal blocks go through the row-based updater; any other task type is
                    // applied as Oracle log SQL.
                    if (curDataBlock.curTaskType == TaskType.Normal)
                    {
                        CDataBlockUpdateToDB updateToDB = new CDataBlockUpdateToDB(curTaskStruct, curDataBlock, dbAccessTarget, treadRunProgress);
                        updateToDB.BeginExecute();
                    }
                    else
                    {
                        COracleLogDataBlockUpdateToDB updateToDB = new COracleLogDataBlockUpdateToDB(curTaskStruct, curDataBlock, dbAccessTarget, treadRunProgress);
                        updateToDB.BeginExecute();
                    }
                    break;
                // File and FTP targets leave the block unwritten here.
                case DataSourceType.File:
                case DataSourceType.FTP:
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
    }
}
