/*
 * Holds one task's run context, shared by callers on several threads. It carries the ETL, source
 * and target connections, the log, the variables, the queue of blocks waiting to be saved, the run
 * state and the task configuration. Callers claim tables one at a time through GetNeedOpDataTable.
 * That method moves an enabled mapping from OpNotBegin to OpIng under a lock on this object.
 * JugeAllTableReadComplete reports whether every enabled mapping has reached OpComplete.
 * GetSpecTableMappingConfig finds a mapping by TableID and makes sure it has a log object.
 */
using System;
using System.Collections.Generic;
using LorlaLio.DBAccess;
using ETLWebInterface;
using System.Windows.Forms;
using System.Threading;

namespace SyveNia
{
    public class CTaskRunInfoStruct
    {
        public String strTaskID;  //任务编号
        public DBAccess dbAccess_ETL; //ETL数据库
        public String strErrMsg;   //错误消息
        public CLogInfo logInfo;   //日志信息
        public CVariableList varList; //变量列表
        public DBAccess dbAccess_Source; //源数据文库
        public DBAccess dbAccess_Target;  //目标数据库
        public DataSourceType dstSource;  //源数据源配置
        public DataSourceType dstTarget;  //目标数据库配置
        public CNeedSaveDataBlockQueue dataBlockQueue;  //数据块队列
        public CTaskRunStateInfo curRunState; //当前任务运行状态信息
        public CDBObjectOp curDBObject; //数据库对象管理
        /// <summary>
        /// JugeAllTableReadComplete and GetNeedOpDataTable check this for null; GetCurSelTableList
        /// and GetSpecTableMappingConfig read it without a check.
        /// </summary>
        public TaskConfigInfo TaskConfigStructInfo = null;

        /// <summary>
        ///  判断当前是否所有的线程操作已经完成了
        /// </summary>
        /// <returns></returns>
        public bool JugeAllTableReadComplete()
        {
            // With no configuration there is nothing to wait for, so it reports complete. An empty
            // or fully disabled mapping list also yields true.
            if (TaskConfigStructInfo == null) return true;
            foreach (TableMapping cm in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                // Disabled tables are skipped, as they are never claimed and never reach
                // OpComplete.
                if (!cm.Enable) continue;
                // Any enabled table in a state other than OpComplete makes the result false at
                // once.
                if (cm.TaskThreadState != ThreadOpState.OpComplete) return false;
            }

            return true;
        }

        /// <summary>
        /// 获取当前需要进行处理的单个表信息
        /// 这里面是线程安全的，用来对任务中处理的表进行划分，
        /// </summary>
        /// <returns></returns>
        public TableMapping GetNeedOpDataTable()
        {
            // Locking on this object serialises claims, so two callers cannot both see the same
            // OpNotBegin table and take it. The lock stays held through the wait loop, so other
            // callers block until this one returns.
            lock (this)
            {
                if (TaskConfigStructInfo == null) return null;
                //如果中间出错了，主动退出
                bool currunComplete = true;
                // The scan repeats only while some enabled table is in Analysis and none is
                // OpNotBegin. ForceStop ends the loop with null.
                while (currunComplete)
                {
                    if (curRunState.ForceStop) { break; }
                    bool HaveNoComplete = false;
                    foreach (TableMapping cm in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
                    {
                        if(!cm.Enable){
                            continue;
                        }
                        
                        if (curRunState.ForceStop) { break; }
                        // The first OpNotBegin table in list order wins. It is switched to OpIng
                        // before it is returned, so later scans skip it. For example, with [A
                        // disabled, B OpComplete, C OpNotBegin], C is marked OpIng and returned.
                        if (cm.TaskThreadState == ThreadOpState.OpNotBegin)
                        {
                            currunComplete = false;
                            cm.TaskThreadState = ThreadOpState.OpIng;
                            return cm;
                        }
                        else if (cm.TaskThreadState == ThreadOpState.Analysis)
                        {
                            // A table in Analysis may still become available, so the scan is
                            // repeated rather than returning null.
                            HaveNoComplete = true;
                        }
                    }

                    // When no table is in Analysis, every enabled table is either claimed or in
                    // another non-waiting state, and null tells the caller there is no more work.
                    if (!HaveNoComplete)
                    {
                        currunComplete = false;
                    }
                    else
                    {
                        // DoEvents pumps Windows Forms messages during the wait. The 500 ms pause
                        // passes with the lock still held.
                        Application.DoEvents();
                        Thread.Sleep(500); //暂停500毫秒
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// Returns enabled tables' source names in list order, upper-cased and then trimmed;
        /// duplicates are kept.
        /// </summary>
        public List<string> GetCurSelTableList()
        {
            List<String> strLis = new List<string>();
            foreach (TableMapping cm in this.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (!cm.Enable)
                {
                    continue;
                }

                strLis.Add(cm.TaskSourceTableConfig.SourceTableName.ToUpper().Trim());
            }

            return strLis;
        }

        /// <summary>
        ///  获取某一个具体的数据集映射关系
        /// </summary>
        /// <param name="TableID"></param>
        /// <returns></returns>
        public TableMapping GetSpecTableMappingConfig(String TableID)
        {
            // A linear scan with ordinal string equality that returns the first mapping whose
            // TableID matches, or null when none does.
            foreach (TableMapping cm in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (cm.TableID == TableID)
                {
                    // The log object is created lazily, so callers can read and set
                    // CurTableUpdateLogInfo on any mapping found here.
                    if(cm.CurTableUpdateLogInfo==null) cm.CurTableUpdateLogInfo = new TableRunLogInfo();
                    return cm;
                }
            }

            return null;
        }

        public CTaskRunInfoStruct()
        {
            this.strTaskID = "";
            this.dbAccess_ETL = null;
            this.strErrMsg = "";
            this.logInfo = null;
            this.varList = null;
            this.dbAccess_Source = null;
            this.dbAccess_Target = null;
            // Both data source types start as OracleLog until the caller sets the public fields.
            this.dstSource = DataSourceType.OracleLog;
            this.dstTarget = DataSourceType.OracleLog;
            // The queue and the run state are created here, so a newly constructed struct always
            // has them, unlike the connections and the log.
            this.dataBlockQueue = new CNeedSaveDataBlockQueue();
            this.curRunState = new CTaskRunStateInfo();
            this.curDBObject = null;
            this.TaskConfigStructInfo = null;
        }
    }
}
