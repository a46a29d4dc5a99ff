/*
 * Exports the enabled table mappings of a task to Excel on a BackgroundWorker. BeginExecute marks
 * the run state as executing with one read and one update thread and starts the worker. The worker
 * builds a C_ExportTableDefine for each enabled mapping from its source table name and the SQL
 * that CSqlOp produces, then passes the list to C_ExportExcel.Begin. The completion handler
 * records the end time, zeroes the thread counts, marks the task ended and saves the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ETLWebInterface;
using LorlaLio.DBAccess;

namespace SyveNia
{
    public class CDataUpdateToExcle
    {
        CTaskRunInfoStruct curTaskStruct;
        string strErrMsg;
        public CDataUpdateToExcle(CTaskRunInfoStruct curTaskStruct)
        {
            this.curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            this.curTaskStruct = curTaskStruct;
        }
        public void BeginExecute()
        {
           

            //注册后台线程

            curTaskStruct.curRunState.ReadThreadCount = 1;
            curTaskStruct.curRunState.UpdateThreadCount = 1;
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.Executing;

            BackgroundWorker newOpGetDataThread = new BackgroundWorker();
            newOpGetDataThread.WorkerSupportsCancellation = true;
            newOpGetDataThread.DoWork += new DoWorkEventHandler(newOpGetDataThread_DoWork);

            newOpGetDataThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(newOpGetDataThread_RunWorkerCompleted);

            // Returns at once; the export runs on a pool thread.
            newOpGetDataThread.RunWorkerAsync();
        }

        /// <summary>
        /// Runs whether DoWork finished or threw. The error in e is not read, so the state still
        /// becomes End and the log is saved.
        /// </summary>
        void newOpGetDataThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
            curTaskStruct.curRunState.ReadThreadCount = 0;
            curTaskStruct.curRunState.UpdateThreadCount = 0;
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.End;

            curTaskStruct.logInfo.SaveLogInfo(true);
        }

        void newOpGetDataThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BeginOp();
        }

        void BeginOp()
        {

            // A new DBAccess of the same kind and connection string, so the worker does not share
            // the caller's connection object.
            DBAccess dbAccess_Source = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);

            string curSourceTableName = "";


            TreadRunProgress curTreadRunProgress = new TreadRunProgress();
            // Registered before the export so that C_ExportExcel can report into a progress entry
            // that the run state already lists.
            curTaskStruct.curRunState.AddtreadRunPreogressList(curTreadRunProgress);

            List<C_ExportTableDefine> TableSqlList = new List<C_ExportTableDefine>();
            foreach (TableMapping curTableMapping in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (!curTableMapping.Enable) continue;
                // Ensures each mapping has a log object before the export writes to it.
                if (curTableMapping.CurTableUpdateLogInfo == null)
                {
                    curTableMapping.CurTableUpdateLogInfo = new TableRunLogInfo();
                }

                //这是要迁移来源表
                C_ExportTableDefine sql = new C_ExportTableDefine();
                curSourceTableName = curTableMapping.TaskSourceTableConfig.SourceTableName;

                CSqlOp curSqlOp = new CSqlOp(curTaskStruct);
                // The SQL is resolved for each mapping by a fresh CSqlOp built from the same task.
                string strRealSql = curSqlOp.GetTableRealSQL(curTableMapping);

                sql.TableName = curSourceTableName;
                sql.strRealSql = strRealSql;
                TableSqlList.Add(sql);
            }


            string selFileOrFolderPath = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath;
            //开始执行数据读取和上次操作
            C_ExportExcel curExportExcel = new C_ExportExcel(curTaskStruct, TableSqlList, curTreadRunProgress);
            // Once this call returns, BeginOp ends and the completion handler marks the task as
            // finished.
            curExportExcel.Begin();

        }

    }
}
