/*
 * Finds target rows to screen out and delete. For each enabled table mapping it reads the target
 * table's primary-key values page by page, has them compared with the source database, then backs
 * up, logs and optionally deletes the rows the comparison leaves. BeginExecute runs the
 * preparation on the caller's thread, building one CNeedSaveDataBlock per usable table into
 * basSaveDataBlockList, and starts the background threads only after that. Reader threads take
 * tables from the task, page the target rows and push per-page block copies onto the shared
 * dataBlockQueue, waiting while it is full. Update threads drain that queue, run the comparison on
 * their own source connection, write an XML backup and ETL_DELLOG rows, and issue deletes when the
 * task is set to DelFromDB. Readers and updaters coordinate through the queue and the
 * ReadThreadCount and UpdateThreadCount counters, and the last update thread to finish fires the
 * task events and closes the shared connections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using ETLWebInterface;
using System.ComponentModel;
using System.Data;
using TeldeZa;


namespace SyveNia
{
    public class CScreenDelDataOp
    {
        /// <summary>
        /// Guards the end-of-thread check and decrement of UpdateThreadCount in the update threads,
        /// so two threads finishing together cannot both read the same count.
        /// </summary>
        private readonly object updateThreadLock = new object();
        /// <summary>
        /// Keeps the task's run information, which carries the configuration, run state, shared
        /// connections and block queue used by every thread; the preparation fields stay empty
        /// until BeginExecute fills them.
        /// </summary>
        public CScreenDelDataOp(CTaskRunInfoStruct curTaskStruct)
        {
            this.curTaskStruct = new CTaskRunInfoStruct();
            strErrMsg = "";
            sourceDBGetPrimary = null;
            targetDBGetPrimary = null;
            basSaveDataBlockList = new Hashtable();
            dtSourtTableStruct = null;
            this.curTaskStruct = curTaskStruct;
        }

        #region 类variable
        private CTaskRunInfoStruct curTaskStruct;
        /// <summary>
        /// 执行中的错误信息
        /// </summary>
        private string strErrMsg;

        /// <summary>
        /// 源库中查询主键
        /// </summary>
        private CGetTablePrimary sourceDBGetPrimary;
        /// <summary>
        /// 目标库中查询主键
        /// </summary>
        private CGetTablePrimary targetDBGetPrimary;
        /// <summary>
        /// 保存需要处理数据块
        /// </summary>
        private Hashtable basSaveDataBlockList;
        /// <summary>
        /// 每次建立数据结构时，都保存数据结构
        /// </summary>
        private DataTable dtSourtTableStruct;
        #endregion

        /// <summary>
        /// 开始启动对象比较方式
        /// </summary>
        public void BeginExecute()
        {
            // Preparation must finish before any worker starts, because readers look up each
            // table's block in basSaveDataBlockList by TableID.
            curTaskStruct.curRunState.TaskBeginTime = DateTime.Now;
            //检测需要同步表列表
            CheckDataListAndPrepare();
            //设置运行状态成同步数据
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.Executing;
            // Preparation can mark every table OpComplete (missing, keyless or unmappable tables);
            // in that case no thread is started and the task is closed here with its end time,
            // saved log and End state.
            if (curTaskStruct.JugeAllTableReadComplete())
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "没有需要筛选删除的数据！");
                curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
                curTaskStruct.logInfo.SaveLogInfo(true);
                curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.End;
                return;
            }
            // ReadThreadCount is set before any reader starts, because update threads treat an
            // empty queue with a zero reader count as the end of work; an updater that found the
            // queue empty early would otherwise quit before readers produced anything.
            curTaskStruct.curRunState.ReadThreadCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount;
            // Each reader runs NewOpThread_DoWork on its own BackgroundWorker and pulls tables
            // until none are left; ThreadCount 4 starts four readers.
            for (int i = 0; i < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount; i++)
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(NewOpThread_DoWork);
                bw.RunWorkerAsync();
            }

            //通用模式只能启用一个线程
            curTaskStruct.curRunState.UpdateThreadCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount;            
            // An OLEDB target gets a single update thread; every other target gets as many update
            // threads as readers, so ThreadCount 4 gives four updaters.
            if (curTaskStruct.dbAccess_Target != null && (curTaskStruct.dbAccess_Target.curDBKind == DBKind.OLEDB))
            {
                curTaskStruct.curRunState.UpdateThreadCount = 1;
            }
            // The count drops as each thread ends, so the threads to start are counted first.
            int updateThreadCount = curTaskStruct.curRunState.UpdateThreadCount;
            for (int i = 0; i < updateThreadCount; i++)
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(newOpDataContrastThread_DoWork);
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 检测需要同步表列表，并设置相关变量值
        /// </summary>
        private void CheckDataListAndPrepare()
        {
            //设置运行状态成同步数据
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.BeginPrepare;
            // Priorities are adjusted first because GetBaseSaveDataBlockInfo copies each table's
            // TaskTablePriority into its block, and that copy is passed with every page to the
            // queue.
            ModifyTablePriority();
            OpDataCheck();
        }

        /// <summary>
        /// 检测需要同步表列表，并添加需要同步表列表及相关处理信息
        /// </summary>
        private void OpDataCheck()
        {
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.BeginPrepare;
            int i = 0;

            // Both shared connections hold a transaction for the whole scan of table mappings and
            // are committed together at the end; the per-table key and schema lookups run inside
            // it.
            curTaskStruct.dbAccess_Source.BeginTransaction();
            curTaskStruct.dbAccess_Target.BeginTransaction();

            sourceDBGetPrimary = new CGetTablePrimary(curTaskStruct.dbAccess_Source);
            targetDBGetPrimary = new CGetTablePrimary(curTaskStruct.dbAccess_Target);

            string strCount = curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Count.ToString();
            foreach (TableMapping curTable in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                // A forced stop ends the scan; tables not yet reached keep the thread state they
                // had, and the connections are still committed below.
                if (curTaskStruct.curRunState.ForceStop == true)
                {
                    break;
                }
                // The counter advances before the Enable check, so the progress tip shows the
                // table's position in the whole list, disabled ones included, for example 3/10 for
                // the third mapping.
                i++;
                if (curTable.Enable == false)
                {
                    continue;
                }
                curTaskStruct.curRunState.strInfoTip = "正在检测表：" + curTable.TaskSourceTableConfig.SourceTableName + " (" + i.ToString() + "/" + strCount + ")";
                //检测源库及目标库中是否存在该表
                if (JugeTableExist(curTable) == false)
                {
                    // Every rejected table is set OpComplete and counted in IgnoreTableCount
                    // instead of getting a block in basSaveDataBlockList.
                    curTable.TaskThreadState = ThreadOpState.OpComplete;
                    curTaskStruct.curRunState.IgnoreTableCount++;
                    continue;
                }
                //添加目标库的主键及相关信息
                CNeedSaveDataBlock newDataBlock = GetBaseSaveDataBlockInfo(curTaskStruct.dbAccess_Source, curTaskStruct.dbAccess_Target, curTable);
                newDataBlock.strTableID = curTable.TableID;

                // An empty target key list is how GetBaseSaveDataBlockInfo reports that the target
                // table has no primary key; such a table cannot be matched row by row and is
                // skipped.
                if (newDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count == 0)
                {
                    if (string.IsNullOrEmpty(newDataBlock.strTargetTableName))
                    {
                        curTaskStruct.logInfo.WriteLog(ExecErrType.NoPrimaryKey, "表" + newDataBlock.strSourceTableName + "没有检测到主键，已忽略");
                    }
                    else
                    {
                        curTaskStruct.logInfo.WriteLog(ExecErrType.NoPrimaryKey, "表" + newDataBlock.strTargetTableName + "没有检测到主键，已忽略");
                    }
                    curTable.TaskThreadState = ThreadOpState.OpComplete;        
                    curTaskStruct.curRunState.IgnoreTableCount++;
                    continue;
                }
                // An empty source field list means at least one target key could not be mapped to
                // a source field or expression.
                if (string.IsNullOrEmpty(newDataBlock.strSouceGetFieldList))
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "表" + newDataBlock.strTargetTableName + "指定查询字段全部无效，已忽略");
                    curTable.TaskThreadState = ThreadOpState.OpComplete;    
                    curTaskStruct.curRunState.IgnoreTableCount++;
                    continue;
                }
                // This marker text is written by GetBaseSaveDataBlockInfo when the configured
                // query condition could not be mapped to a field.
                if (newDataBlock.strTargetGetSqlCondition == "发生错误")
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "表" + newDataBlock.strTargetTableName + "指定查询时映射关系中没有相关图表，已忽略");
                    curTable.TaskThreadState = ThreadOpState.OpComplete;    
                    curTaskStruct.curRunState.IgnoreTableCount++;
                    continue;
                }
                // Hashtable.Add throws ArgumentException on a duplicate key, so TableID must be
                // unique among the accepted mappings.
                basSaveDataBlockList.Add(newDataBlock.strTableID, newDataBlock);
                // OpNotBegin marks the table as ready for the reader threads; BegionOpTable sets
                // it to OpComplete once its pages are queued.
                curTable.TaskThreadState = ThreadOpState.OpNotBegin;
            }
            curTaskStruct.dbAccess_Source.Commit();
            curTaskStruct.dbAccess_Target.Commit();

        }

        /// <summary>
        /// 得到设定的同步表中，源数据库及目标数据库的相关信息
        /// </summary>
        /// <param name="dbAccessSouce"></param>
        /// <param name="dbAccessTarget"></param>
        /// <param name="curTableConfig"></param>
        /// <returns></returns>
        private CNeedSaveDataBlock GetBaseSaveDataBlockInfo(DBAccess dbAccessSouce, DBAccess dbAccessTarget, TableMapping curTableConfig)
        {
            // Builds the block in stages and returns as soon as a stage fails, leaving the failure
            // for OpDataCheck to see: an empty target key list, an empty source field list, or the
            // error marker in strTargetGetSqlCondition.
            CNeedSaveDataBlock newDataBlock = new CNeedSaveDataBlock();
            //得到主键
            newDataBlock.strTargetTableName = curTableConfig.TaskTargetTableConfig.TargetTableName;
            newDataBlock.strSourceTableName = curTableConfig.TaskSourceTableConfig.SourceTableName;

            // A blank target name means the target table has the source table's name, the same
            // rule JugeTableExist applies.
            if (String.IsNullOrEmpty(newDataBlock.strTargetTableName))
            {
                newDataBlock.strTargetTableName = newDataBlock.strSourceTableName;
            }

            newDataBlock.sourceTablePrimaryInfo = sourceDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strSourceTableName);
            newDataBlock.targetTablePrimaryInfo = targetDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strTargetTableName);

            // A null or keyless lookup result is replaced by an empty TablePrimaryInfo, so later
            // code can read PrimaryFieldList.Count without a null check.
            if (newDataBlock.sourceTablePrimaryInfo == null || newDataBlock.sourceTablePrimaryInfo.PrimaryFieldList.Count == 0)
            {
                newDataBlock.sourceTablePrimaryInfo = new TablePrimaryInfo();
            }
            // Without target keys nothing further is built; OpDataCheck sees Count 0 and ignores
            // the table.
            if (newDataBlock.targetTablePrimaryInfo == null || newDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count == 0)
            {
                newDataBlock.targetTablePrimaryInfo = new TablePrimaryInfo();
                return newDataBlock;
            }

            // The field list must be built before the condition, because OpUpdateOrGetFieldList
            // resets the dtSourtTableStruct cache and GetMapField may fill it, and
            // GetConditionMapField then reads it for the same table.
            if (this.OpUpdateOrGetFieldList(newDataBlock, curTableConfig) == false)
            {
                return newDataBlock;
            }
            if (this.OpTargetDBQueryCondition(newDataBlock, curTableConfig) == false)
            {
                newDataBlock.strTargetGetSqlCondition = "发生错误";
                return newDataBlock;
            }
            // Priority is copied only when every stage succeeded; it is passed with each page of
            // this table to dataBlockQueue.Enqueue.
            newDataBlock.curPriority = curTableConfig.TaskTablePriority;
            return newDataBlock;
        }

        /// <summary>
        /// 修改表的优先级别
        /// </summary>
        private void ModifyTablePriority()
        { 
            // Priorities are only worked out for a SQL Server target, or for a SQL Server source
            // when there is no target connection; file and Excel targets return at once.
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.BeginPrepare;
            
            //文本方式，循环中不需要判断每个表是否存在
            if ((curTaskStruct.dstTarget == DataSourceType.File) || (curTaskStruct.dstTarget == DataSourceType.Excel))
            {
                return;
            }
            //只有SQLSERVER数据库时，才需要设置优先级，
            if (curTaskStruct.dbAccess_Target != null)
            {
                if (curTaskStruct.dbAccess_Target.curDBKind != DBKind.SQLServer)
                {
                    return;
                }
            }
            else 
            {
                if (curTaskStruct.dbAccess_Source.curDBKind != DBKind.SQLServer)
                {
                    return;
                }
            }
            // A failure here is logged as an info tip and swallowed, so the task carries on with
            // the configured priorities.
            try
            {
                curTaskStruct.curDBObject.OpTablePriority(curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig);

            }
            catch (Exception oepr)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "取优先级出错 ：" + oepr.Message);
            }
        }

        /// <summary>
        /// 检测源数据库及目标数据库中是否有相关表
        /// </summary>
        /// <param name="curTable"></param>
        /// <returns></returns>
        private bool JugeTableExist(TableMapping curTable)
        {
            string strTargetTableName = curTable.TaskTargetTableConfig.TargetTableName;
            string strSourceTable = curTable.TaskSourceTableConfig.SourceTableName;
            // The source is checked first, and a missing source table stops the check without
            // looking at the target; each kind of missing table is logged with its own error type.
            if (curTaskStruct.curDBObject.JugeSourceDBTableExist(strSourceTable) == false)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.SourceTableNotExist, "数据表 " + strSourceTable + " 在源数据库中不存在，已忽略该表的同步");
                return false;
            }

            if (String.IsNullOrEmpty(strTargetTableName))
            {
                strTargetTableName = strSourceTable;
            }
            if (curTaskStruct.curDBObject.JugeTargetDBTableExist(strTargetTableName) == false)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.TargetTableNotExist, "数据表 " + strTargetTableName + " 在目标数据库中不存在，已忽略该表的同步");
                return false;
            }
            return true;

        }

        /// <summary>
        /// 生成目标数据源中的相关查询用到的字段，如果查询字段为空则不存在
        /// </summary>
        /// <param name="newDataBlock"></param>
        /// <param name="curTableConfig"></param>
        /// <returns></returns>
        private bool OpUpdateOrGetFieldList(CNeedSaveDataBlock newDataBlock, TableMapping curTableConfig)
        {
            #region 更新目标库中的相关字段列表
            // The first pass joins the target key names with commas and stores them as
            // strTargetUpdateFieldList; keys ID and CODE give "ID,CODE".
            string strFields = "";

            foreach (PrimaryFieldInfo cPrimaryFieldInfo in newDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
            {
                if (String.IsNullOrEmpty(strFields) == false)
                {
                    strFields = strFields + ",";
                }
                strFields = strFields + cPrimaryFieldInfo.FieldName;
            }
            newDataBlock.strTargetUpdateFieldList = strFields;
            #endregion

            #region 生成源数据库中的相关字段列表
            // The second pass maps each target key to its source column or expression in the same
            // order, so position N in both lists refers to the same key; ID mapped from SRC_ID
            // gives "SRC_ID as ID".
            strFields = "";
            string strMapTargetField = "";
            // Clearing the schema cache here makes GetMapField load the current table's source
            // columns instead of reusing the previous table's.
            dtSourtTableStruct = null;
            foreach (PrimaryFieldInfo cPrimaryFieldInfo in newDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
            {
                if (String.IsNullOrEmpty(strFields) == false)
                {
                    strFields = strFields + ",";
                }

                #region 得到目标库中查询字段
                strMapTargetField = GetMapField(newDataBlock, curTableConfig, cPrimaryFieldInfo.FieldName);
                if (String.IsNullOrEmpty(strMapTargetField))
                {
                    // A single unmapped key fails the whole table and returns before
                    // strSouceGetFieldList is assigned.
                    return false;
                }
                #endregion
                strFields = strFields + strMapTargetField;
            }
            newDataBlock.strSouceGetFieldList = strFields;
            #endregion

            return true;
        }

        /// <summary>
        /// 得到目标表中的字段在源库中映射到的字段
        /// </summary>
        /// <param name="newDataBlock"></param>
        /// <param name="curTableConfig"></param>
        /// <returns></returns>
        private string GetMapField(CNeedSaveDataBlock newDataBlock, TableMapping curTableConfig, string strFieldName)
        {
            // Returns the source-side select expression for one target key and records in
            // TargetSourceFieldMap, under the upper-cased target name, which source column
            // supplies it; an empty string means no usable mapping.
            string strMapFieldStr = "";
            #region   目标表的字段与源表中字段一致，使用源表中字段名
            // With no field mappings configured, target and source columns are taken to share
            // names, so the key only needs to exist in the source table.
            if (curTableConfig.TaskTableFieldMappingConfig.Count == 0)
            {
                if (dtSourtTableStruct == null)
                {
                    string strTableName = newDataBlock.strSourceTableName;
                    // The always-false condition returns the column schema with no rows; the
                    // result is cached for the remaining keys of the same table.
                    string strQurey = "select * from " + strTableName + " where 1=2";
                    dtSourtTableStruct = curTaskStruct.dbAccess_Source.GetDataTable(strQurey);
                }
                if (dtSourtTableStruct.Columns.Contains(strFieldName) == true)
                {
                    newDataBlock.TargetSourceFieldMap.Add(strFieldName.ToUpper(), strFieldName);
                    return strFieldName;
                }
                else
                {
                    return "";
                }
            }
            #endregion

            TableFieldMapping FieldMapInfo = null;
            // Only enabled mappings count, names compare case-insensitively and the first match
            // wins, so a target field "Id" matches key "ID".
            foreach (TableFieldMapping tempInfo in curTableConfig.TaskTableFieldMappingConfig)
            {
                if (tempInfo.Enable == false)
                {
                    continue;
                }
                if (tempInfo.TagetFiledName.ToLower() == strFieldName.ToLower())
                {
                    FieldMapInfo = tempInfo;
                    break;
                }
            }
            if (FieldMapInfo == null)
            {
                return "";
            }

            string sourceFieldValue = FieldMapInfo.SourceValue;
            #region 分析时操作库中的字段映射类型
            switch (FieldMapInfo.FiledMappingType)
            {
                // A constant or expression is wrapped and aliased to the target name, so source
                // value 0 for key FLAG gives "(0) as FLAG"; no TargetSourceFieldMap entry is added
                // for it.
                case FiledMapType.FixFieldValue:    //表达式或常量方式
                    strMapFieldStr = "(" + sourceFieldValue + ") as " + strFieldName;
                    break;
                // When source and target names are equal ignoring case, the column is selected as
                // is; otherwise it is aliased: SRC_ID for key ID gives "SRC_ID as ID" with map
                // entry ID -> SRC_ID, so result columns carry target key names.
                case FiledMapType.TableField:    //源表与目标之间的字段映射方法
                    if (strFieldName.ToUpper() == sourceFieldValue.ToUpper())
                    {
                        strMapFieldStr = sourceFieldValue;
                        newDataBlock.TargetSourceFieldMap.Add(strFieldName.ToUpper(), strFieldName);

                    }
                    else
                    {
                        strMapFieldStr = sourceFieldValue + " as " + strFieldName;

                        newDataBlock.TargetSourceFieldMap.Add(strFieldName.ToUpper(), sourceFieldValue);
                    }

                    break;
                // Any other mapping type yields an empty string, which OpUpdateOrGetFieldList
                // treats as a failed table.
                default:
                    strMapFieldStr = "";
                    break;
            }
            #endregion
            return strMapFieldStr;
        }

        /// <summary>
        /// 生成目标表的查询条件
        /// </summary>
        /// <param name="newDataBlock"></param>
        /// <param name="curTableConfig"></param>
        /// <returns></returns>
        private bool OpTargetDBQueryCondition(CNeedSaveDataBlock newDataBlock, TableMapping curTableConfig)
        {
            // An empty QueryCondtion needs no condition and succeeds with strTargetGetSqlCondition
            // left untouched.
            string strQueryCondition = curTableConfig.TaskSourceTableConfig.QueryCondtion;
            if (string.IsNullOrEmpty(strQueryCondition))
            {
                return true;
            }
            string strFieldName = "";
            string strMapFieldStr = "";

            string strReturnSQl = "";
            // The condition is a ';'-separated list of 'field,operator,value' entries; each entry
            // needs at least three comma parts, or strTemp[1] or strTemp[2] throws
            // IndexOutOfRangeException.
            string[] strQ = strQueryCondition.Split(';');

            foreach (string tempQuery in strQ)
            {
                string[] strTemp = tempQuery.Split(',');
                strFieldName = strTemp[0];

                strMapFieldStr = GetConditionMapField(newDataBlock, curTableConfig, strFieldName);
                if (String.IsNullOrEmpty(strMapFieldStr))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(strReturnSQl))
                {
                    strReturnSQl = strReturnSQl + " and ";
                }
                // Entries keep their comma form and are joined with " and ", so "A,>,5;B,=,1" with
                // no field mappings gives "A,>,5 and B,=,1"; any unmapped field fails the whole
                // table.
                strReturnSQl = strReturnSQl + strMapFieldStr + ",";
                strReturnSQl = strReturnSQl + strTemp[1] + ",";
                strReturnSQl = strReturnSQl + strTemp[2];
            }
            newDataBlock.strTargetGetSqlCondition = strReturnSQl;
            return true;
        }

        /// <summary>
        /// Resolves a condition field name; with no field mappings configured, the name is returned
        /// unchanged if the source table has that column, using the schema GetMapField cached for
        /// this table or loading it.
        /// </summary>
        private string GetConditionMapField(CNeedSaveDataBlock newDataBlock, TableMapping curTableConfig, string strFieldName)
        {
            string strMapFieldStr = "";
            #region 目标表的字段与源表中字段一致，使用源表中字段名
            if (curTableConfig.TaskTableFieldMappingConfig.Count == 0)
            {
                if (dtSourtTableStruct == null)
                {
                    string strTableName = newDataBlock.strSourceTableName;
                    string strQurey = "select * from " + strTableName + " where 1=2";
                    dtSourtTableStruct = curTaskStruct.dbAccess_Source.GetDataTable(strQurey);
                }
                if (dtSourtTableStruct.Columns.Contains(strFieldName) == true)
                {
                    return strFieldName;
                }
                else
                {
                    return "";
                }
            }
            #endregion

            TableFieldMapping FieldMapInfo = null;
            foreach (TableFieldMapping tempInfo in curTableConfig.TaskTableFieldMappingConfig)
            {
                if (tempInfo.Enable == false)
                {
                    continue;
                }
                if (tempInfo.TagetFiledName.ToLower() == strFieldName.ToLower())
                {
                    FieldMapInfo = tempInfo;
                    break;
                }
            }
            if (FieldMapInfo == null)
            {
                return "";
            }

            string sourceFieldValue = FieldMapInfo.SourceValue;
            #region 分析时操作库中的字段映射类型
            switch (FieldMapInfo.FiledMappingType)
            {
                case FiledMapType.TableField:    //源表与目标之间的字段映射方法
                    break;
                default:
                    strMapFieldStr = "";
                    break;
            }
            #endregion
            return strMapFieldStr;
        }

        #region 按顺序读取表的后的操作方法
        /// <summary>
        /// 新的方法：按数据表的每个同步列表，按顺序读取目标库的相关数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewOpThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each reader opens its own target connection from the shared connection string and
            // starts a transaction before the first table; BegionOpTable commits after each table,
            // and any transaction still open is committed when the loop ends.
            DBAccess dbAccessTarget = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
            dbAccessTarget.BeginTransaction();
            bool boolRun = true;
            while (boolRun)
            {
                if (curTaskStruct.curRunState.ForceStop == true)
                {
                    break;
                }
                // Tables come from the shared task until it returns null, which ends this reader.
                TableMapping curTableConfig = curTaskStruct.GetNeedOpDataTable();
                if (curTableConfig == null)
                {
                    boolRun = false;
                    continue;
                }
                curTaskStruct.curRunState.AddTableCount();
                //开始操作
                BegionOpTable(dbAccessTarget, curTableConfig);
            }
            if (dbAccessTarget.IsTransactioning)
            {
                dbAccessTarget.Commit();
            }

            dbAccessTarget.CloseConnection();

            // The reader count drops only after the connection is closed; update threads stop once
            // the queue is empty and this count has reached zero.
            curTaskStruct.curRunState.SubtractReadThreadCount();
        }

        /// <summary>
        /// 每个同步列表中数据的操作
        /// </summary>
        /// <param name="dbAccessTarget"></param>
        /// <param name="curTableConfig"></param>
        private void BegionOpTable(DBAccess dbAccessTarget, TableMapping curTableConfig)
        {
            // Pages through the target query for one table and queues each page as a separate
            // block for the update threads.
            bool boolRun = true;
            int UpdatePage = 0;
            int threadCount = 10;
            DataTable dt = null;

            // A missing block means preparation did not accept this table; it is logged and its
            // thread state is left as it was.
            CNeedSaveDataBlock dataBlock = (CNeedSaveDataBlock)basSaveDataBlockList[curTableConfig.TableID];
            if (dataBlock == null)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "表" + curTableConfig.TaskSourceTableConfig.SourceTableName + "的同步相关处理信息为空");
                return;
            }
            int PageCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount;
            CSqlOp sqlOp = new CSqlOp(curTaskStruct);
            // The paged SQL comes from CSqlOp for the prepared block and is stored on it, so every
            // copied page carries the statement it came from.
            string strSql = sqlOp.GetTargetDBGetRealSQL(dataBlock);
            dataBlock.strSql = strSql;

            // The queue limit is twice the thread count with a floor of 15: ThreadCount 4 gives 8,
            // raised to 15, and ThreadCount 10 gives 20.
            threadCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount * 2;
            if (threadCount < 15)
            {
                threadCount = 15;
            }

            int start = 0;
            int end = 0;
            while (boolRun)
            {
                if (curTaskStruct.curRunState.ForceStop == true)
                {
                    break;
                }
                dt = new DataTable();
                if (dbAccessTarget.curDBKind == DBKind.SQLServer)
                {
                    // SQL Server pages are cut on the ROWNUM column the generated SQL exposes:
                    // with PageCount 1000 and UpdatePage 2 the filter is ROWNUM > 2000 and ROWNUM
                    // <= 3000, and the column is removed afterwards so the page holds only table
                    // fields.
                    start = UpdatePage * PageCount;
                    end = UpdatePage * PageCount + PageCount;
                    string tempSql = "select * from (" + strSql + ") t where t.ROWNUM <=" + end.ToString() + " and t.ROWNUM >" + (start).ToString();
                    if (dbAccessTarget.GetDataTable(tempSql, ref dt) == false)
                    {
                        // A read error is stored in strErrMsg, logged, and ends this table's
                        // paging; the table is still committed and marked OpComplete below.
                        strErrMsg = dbAccessTarget.ErrMsg;
                        curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "表" + dataBlock.strSourceTableName + "分页读数出错退出该线程");
                        boolRun = false;
                        break;
                    }
                    else
                    {
                        dt.Columns.Remove("ROWNUM");
                    }
                }
                else
                {
                    // Other databases page through the DBAccess overload that takes a start row
                    // and a page size, for example start 2000 and size 1000 for the third page.
                    if (dbAccessTarget.GetDataTable(strSql, ref dt, UpdatePage * PageCount, PageCount) == false)
                    {
                        strErrMsg = dbAccessTarget.ErrMsg;
                        curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "表" + dataBlock.strSourceTableName + "分页读数出错退出该线程");
                        boolRun = false;
                        break;
                    }
                }
                // The page rows are set on a Copy of the prepared block rather than on the stored
                // block, which serves as the template for the next page.
                CNeedSaveDataBlock newDataBlock = dataBlock.Copy();
                newDataBlock.dtDataBlock = dt;
                //添加到队列中
                curTaskStruct.dataBlockQueue.Enqueue(newDataBlock, newDataBlock.curPriority);
                // A short page marks the last one; when the row total is an exact multiple of
                // PageCount, such as 2000 rows with PageCount 1000, a third, empty page is read
                // and queued before the loop stops.
                if (dt.Rows.Count < PageCount)
                {
                    boolRun = false;
                }

                UpdatePage++;
                #region 分页多时防止线程短，造成读数比较据多，内存不足造成程序崩溃问题
                // The reader waits in 500 ms steps while the queue holds threadCount or more
                // blocks, which caps how many pages sit in memory; a forced stop ends the wait.
                while (curTaskStruct.dataBlockQueue.Count >= threadCount)
                {
                    if (curTaskStruct.curRunState.ForceStop == true)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(500);
                }
                #endregion
            }
            dbAccessTarget.Commit();
            // OpComplete is set whether paging finished, failed or was stopped.
            curTableConfig.TaskThreadState = ThreadOpState.OpComplete;

        }


        #endregion

        /// <summary>
        /// 对获队列中数据进行相关操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newOpDataContrastThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each update thread opens its own source connection, with NeedThrowException turned
            // off, and keeps one transaction on it until the thread ends.
            DBAccess dbAccessSource = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);
            dbAccessSource.NeedThrowException = false;
            dbAccessSource.BeginTransaction();
            DBAccess dbAccessTarget = null;
            // A target connection is opened only when deletes go to the database; otherwise it
            // stays null, and UpdateDataBlock uses it only under the same DelFromDB test.
            if (curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TaskScreenDelDataOP == ScreenDelDataOp.DelFromDB)
            {
                dbAccessTarget = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
                dbAccessTarget.NeedThrowException = false;
                dbAccessTarget.BeginTransaction();
            }

            #region 加入运行状态
            TreadRunProgress curTreadRun = new TreadRunProgress();
            curTaskStruct.curRunState.AddtreadRunPreogressList(curTreadRun);

            #endregion
            bool boolRun = true;
            while (boolRun)
            {
                if (curTaskStruct.curRunState.ForceStop == true)
                {
                    boolRun = false;
                    break;
                }
                // An empty queue ends the thread only when no reader is left; while readers are
                // still running, the thread sleeps one second and checks again.
                if (curTaskStruct.dataBlockQueue.Count == 0)
                {
                    if (curTaskStruct.curRunState.ReadThreadCount == 0)
                    {
                        boolRun = false;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    continue;
                }
                // Count and Dequeue are separate calls, so another update thread can take the last
                // block in between; a null block is skipped and the loop checks again.
                CNeedSaveDataBlock curDataBlock = curTaskStruct.dataBlockQueue.Dequeue();
                if (curDataBlock == null)
                {
                    continue;
                }

                //处理数据
                UpdateDataBlock(curDataBlock, dbAccessSource, dbAccessTarget, curTreadRun);
            }
            // The thread's source and target work is committed only here, after the loop ends.
            if (dbAccessSource != null)
            {
                dbAccessSource.Commit();
                dbAccessSource.CloseConnection();
            }

            if (dbAccessTarget != null)
            {
                dbAccessTarget.Commit();
                dbAccessTarget.CloseConnection();
            }


            lock (updateThreadLock)
            {
                // Under the lock, the thread that still sees a count of 1 is the last one running,
                // so it alone fires the task events, saves the log and closes the shared
                // connections before the count drops to zero.
                if (curTaskStruct.curRunState.UpdateThreadCount == 1)
                {

                    RunTaskEvent();

                    curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
                    curTaskStruct.logInfo.SaveLogInfo(true);

                    curTaskStruct.dbAccess_Source.CloseConnection();
                    curTaskStruct.dbAccess_Target.CloseConnection();

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                curTaskStruct.curRunState.SubtractUpdateThreadCount();
            }
            curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.End;

        }

        #region 更新对比后更新的字段操作方法
        /// <summary>
        /// 操作数据块的数据
        /// </summary>
        /// <param name="curDataBlock"></param>
        /// <param name="dbAccessSource"></param>
        /// <param name="dbAccessTarget"></param>
        private void UpdateDataBlock(CNeedSaveDataBlock curDataBlock, DBAccess dbAccessSource, DBAccess dbAccessTarget, TreadRunProgress treadRunProgress)
        {
            //对数据库进行对比
            CComparisonDataTable comparisonDataTable = new CComparisonDataTable(curTaskStruct, curDataBlock, dbAccessSource, treadRunProgress);
            //记录需要更新的数据
            comparisonDataTable.BeginExecute();

            //如果需要删除的大于0，则处理，没有需要处理的数据
            if (curDataBlock.dtSoureData.Rows.Count > 0)
            {
                // Rows left in dtSoureData by the comparison are handled in a fixed order: XML
                // backup first, then ETL_DELLOG rows, then deletes; if logging fails, the block's
                // rows are not deleted, though the backup file already exists.
                SaveDelDataTable(curDataBlock);
                DataTable dtDelLog = new DataTable();
                //写入日志表中
                if (DelDataWriteLog(curDataBlock, ref dtDelLog) == false)
                {
                    return;
                }
                //执行删除操作
                if (curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TaskScreenDelDataOP == ScreenDelDataOp.DelFromDB)
                {
                    // The delete statements are rebuilt from the log rows just written, so the
                    // database removes what was logged.
                    DelDataToDB(dtDelLog, dbAccessTarget);
                }

            }//完成一批次的更新
        }
        #endregion
      
        /// <summary>
        /// 运行相关任务事件
        /// </summary>
        private void RunTaskEvent()
        {
            // TaskRunEnd is raised first in every case, then TaskRunSuccess when OpErrCount is 0,
            // or TaskRunFaile otherwise.
            CTaskEventOp TaskEventOp = new CTaskEventOp(curTaskStruct);
            //开始相关任务事件
            TaskEventOp.RunTaskEven(TaskEvent.TaskRunEnd);
            if (curTaskStruct.curRunState.OpErrCount == 0)
            {
                TaskEventOp.RunTaskEven(TaskEvent.TaskRunSuccess);
            }
            else
            {
                TaskEventOp.RunTaskEven(TaskEvent.TaskRunFaile);
            }
        }


        #region 操作删除表的方法
        /// <summary>
        /// 将删除的数据保存到表中
        /// </summary>
        /// <param name="curDataBlock"></param>
        private void SaveDelDataTable(CNeedSaveDataBlock curDataBlock)
        {
            // Backups go under the program folder in ScreenDelDataTable\year\month\day, with month
            // and day not zero-padded; the folder is checked with MyMethod.CheckDectoryExists
            // before writing.
            string path = Application.StartupPath + @"\ScreenDelDataTable\" + DateTime.Now.Year.ToString() + @"\" + DateTime.Now.Month.ToString() + @"\" + DateTime.Now.Day.ToString() + @"\";
            MyMethod.CheckDectoryExists(path);
            // DataTable.WriteXml needs a table name, so the table is named after the source table
            // first; the file name adds MyMethod.GetGUID() after that name.
            curDataBlock.dtSoureData.TableName = curDataBlock.strSourceTableName;
            path = path + curDataBlock.strSourceTableName + "-" + MyMethod.GetGUID() + ".xml";
            curDataBlock.dtSoureData.WriteXml(path);

        }
        
        /// <summary>
        /// 删除表的数据写入相应的日志文件中
        /// </summary>
        /// <param name="curDataBlock"></param>
        private bool DelDataWriteLog(CNeedSaveDataBlock curDataBlock, ref DataTable dtDelLog)
        {
            // Each call opens a new ETL connection from the shared ETL connection string, and the
            // 1<>1 query loads the log table's empty schema into dtDelLog.
            DBAccess dbOper = new DBAccess(curTaskStruct.dbAccess_ETL.curDBKind, curTaskStruct.dbAccess_ETL.ConnStr);
            dbOper.NeedThrowException = false;
            string tableName = "select * from ETL_DELLOG where 1<>1";
            if (dbOper.GetDataTable(tableName,ref dtDelLog) == false)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.ErrEtlTask_TableRunLogTableErr, "取日志表出错：" + dbOper.ErrMsg);
                return false;
            }

            string strValue = "";
            string strField = "";
            string strFieldvalue = "";
            // Each data row yields one log row whose WHERE text joins the target primary keys with
            // AND; with quote HeadStr and EndStr, key ID and value O'Brien give ID='O''Brien',
            // because single quotes are doubled.
            foreach (DataRow dr in curDataBlock.dtSoureData.Rows)
            {
                strValue = "";
                foreach (PrimaryFieldInfo field in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    if (String.IsNullOrEmpty(strValue) == false)
                    {
                        strValue = strValue + " AND ";
                    }
                    strField = field.FieldName;

                    // Rows are read by target key name, so dtSoureData must have columns under
                    // those names; a DBNull value becomes an empty string here and, like a real
                    // empty string, is written as "is null".
                    strFieldvalue = dr[strField].ToString();
                    if (String.IsNullOrEmpty(strFieldvalue))
                    {
                        strValue = strValue + strField + " is null";
                    }
                    else
                    {
                        strValue = strValue + strField + "=" + field.HeadStr + strFieldvalue.Replace("'", "''") + field.EndStr;
                    }
                }


                DataRow drDelLog = dtDelLog.NewRow();
                drDelLog["DELLOG_GUID"] = MyMethod.GetGUID();
                // The time is stored as formatted text, and DELLOG_LOGGUID ties each entry to this
                // run's log.
                drDelLog["DELLOG_TIME"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                drDelLog["DELLOG_TABLENAME"] = curDataBlock.strTargetTableName;
                drDelLog["DELLOG_DELVALUE"] = strValue;
                drDelLog["DELLOG_TASKID"] = curTaskStruct.TaskConfigStructInfo.TaskBaseInfoConfig.TaskID;
                drDelLog["DELLOG_LOGGUID"] = curTaskStruct.logInfo.LogGuid;

                dtDelLog.Rows.Add(drDelLog);
            }

            // The new rows (the table is loaded empty) are saved to the log table in one call.
            if (dbOper.UpdateDateTable(dtDelLog, tableName)==false)
            {
                curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "记日志时出错：" + dbOper.ErrMsg);
                return false;
            }
            return true;
        }

        #region 对删除表操作
        /// <summary>
        /// 删除数据库中相关表的数据
        /// </summary>
        /// <param name="dtDelLog"></param>
        /// <param name="dbAccessTarget"></param>
        private void DelDataToDB(DataTable dtDelLog, DBAccess dbAccessTarget)
        {
            // Each log row becomes one statement, such as delete from ORDERS where ID='5' AND CODE
            // is null; a failing statement is logged and the loop moves on, and nothing is
            // committed here, only at the end of the update thread.
            string strSql = "";
            foreach (DataRow dr in dtDelLog.Rows)
            {
                strSql = "delete from " + dr["DELLOG_TABLENAME"].ToString() +  " where ";
                strSql = strSql + dr["DELLOG_DELVALUE"].ToString();

                if (dbAccessTarget.ExecSql(strSql) == false)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "删除：" + strSql + "\r\n执行时出错：" + dbAccessTarget.ErrMsg);
                }
            }
        }
        #endregion

        #endregion
    }
}
