/*
 * Writes one block of mapped rows into a target database table, choosing for each row whether to
 * insert it, update it or leave it alone, and adding each outcome to the thread's progress
 * counters and the table's run log. BeginExecute first drops an incremental flag column when
 * needed and builds or reuses cached per-column formatting info. It then takes one of three paths.
 * A buffer-backed path asks JugeDataRowInBuffer for each row's SQL. A SQL Server-only batched path
 * fetches target rows with IN lists, 200 block rows at a time. A row-by-row path queries each row
 * by its primary key. Inserts and updates are built as literal SQL from the cached FieldInfo
 * array, switch to parameterized statements when a binary column has data or a text value is
 * longer than 4000 characters, and get one fallback attempt through UpdateDateTable when a
 * statement fails. Error logging stops at the task's per-table limit, and row events and
 * incremental marks find the source row at the same index as the block row.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using LorlaLio.DBAccess;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 输出（插入或更新）和处理操作
    /// </summary>
    public class SqlUpdateDB
    {
        /// <summary>
        /// Target connection; the queries, statements, commit and fallback table updates in this
        /// class all go through it, and its curDBKind selects the dialect details used when SQL
        /// text is built.
        /// </summary>
        DBAccess dbAccessTarget;
        /// <summary>
        /// Task-wide state shared with the rest of the run: the ForceStop flag, the log writer, the
        /// per-table column info cache on curDBObject, the queue-wide smart-update disable list and
        /// the task configuration. The constructor replaces the instance created by this
        /// initializer.
        /// </summary>
        CTaskRunInfoStruct curTaskStruct = new CTaskRunInfoStruct();  

        string strErrMsg = "";
        /// <summary>
        /// The block being written: dtDataBlock holds the rows to write, dtSoureData the source
        /// rows matched to them by position, and targetTablePrimaryInfo the key fields used for
        /// every target lookup.
        /// </summary>
        CNeedSaveDataBlock curDataBlock;
        /// <summary>
        /// Per-column formatting rules in the order columns are emitted into SQL. InitColumnsInfo
        /// fills it, possibly from the cache, and the SQL builders set IsCLOB on these same objects
        /// when they meet a long text value.
        /// </summary>
        FieldInfo[] curFieldInfo;
        /// <summary>
        /// 在更新时如果值为null，则忽略该字段的更新
        /// </summary>
        public bool NullValueFiledIgnore;
        /// <summary>
        /// Failed-row count for this instance. A detailed log entry is written while it is below
        /// TableErrLogLimite, and one stop notice is written when it reaches the limit. For a limit
        /// of 3, errors 1 and 2 are logged in full, error 3 writes only the notice, and later
        /// errors are counted silently.
        /// </summary>
        int updateErrCounrt;
        /// <summary>
        /// Thread progress counters; each row outcome is added here and to
        /// curTableRunLogInfo.curUpdateTotal in the same step, except OpSucCount, which exists only
        /// here.
        /// </summary>
        TreadRunProgress treadRunProgress;
        /// <summary>
        /// 是否用缓冲区进行判断
        /// </summary>
        JugeDataRowInBuffer opJugeBuffer;
        /// <summary>
        /// 单表更新日志实例对象
        /// </summary>
        public TableRunLogInfo curTableRunLogInfo;
        /// <summary>
        /// 数据查询语句集合
        /// </summary>
        List<FixQuerySql> listSql = new List<FixQuerySql>();
        /// <summary>
        /// Rows per smart-update page. InitSqlClassObject starts a new FixQuerySql every 200 rows
        /// and batchOpTable uses the same number to find a page's row range, so both sides stay
        /// aligned only while they read this one field.
        /// </summary>
        int batchOpPageCount = 200;
        DataTable tableOp = new DataTable();
        /// <summary>
        /// 数据查询条件转换的操作对象
        /// </summary>
        DataQueryConditonOp opQueryConditionTransformation = null;

        /// <summary>
        /// Only stores its arguments; nothing touches the database until BeginExecute is called.
        /// </summary>
        public SqlUpdateDB(DBAccess dbAccessTarget, CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, TreadRunProgress treadRunProgress)
        {
            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessTarget = dbAccessTarget;

            this.treadRunProgress = treadRunProgress;
        }

        /// <summary>
        /// Entry point for one block. RemoveInnSynFlag runs before InitColumnsInfo so that column
        /// info built here leaves out a dropped flag column. InitColumnsInfo has to run before any
        /// write path, because the SQL builders and the buffer helper all read curFieldInfo.
        /// </summary>
        public void BeginExecute()
        {
            curTableRunLogInfo = new TableRunLogInfo();
            // The start time is stored as text, and the log record is named after the source table
            // rather than the target.
            curTableRunLogInfo.BeginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            curTableRunLogInfo.TableName = curDataBlock.strSourceTableName;

            RemoveInnSynFlag();
            InitColumnsInfo();
            // A preloaded target buffer takes priority, and smart update is tried only without
            // one. When SmartUpdate returns false, NormalUpdate handles the block from its first
            // row, including rows that earlier smart-update pages already wrote.
            if (curDataBlock.dtTargetDBBuffer != null)
            {
                BufferUpdate();                
            }
            else if (SmartUpdate())
            {
                // After smart update returns true, the work done so far on the target connection
                // is committed and a new transaction is opened for whatever follows. SmartUpdate
                // also returns true after a force stop, so a partly written block is committed
                // too; the other two paths do not commit here.
                dbAccessTarget.Commit();
                dbAccessTarget.BeginTransaction();
            }
            else
                this.NormalUpdate();
            
        }

        /// <summary>
        /// 删除增量同步状态标识
        /// </summary>
        void RemoveInnSynFlag()
        {
            // Applies only to RowMarkUpdate sync. When the flag field is not among the target
            // update fields, its column is removed from dtDataBlock so that column info built from
            // the block leaves it out of generated SQL. The mark itself is later written to the
            // matching dtSoureData row, not to this table.
            if ((curDataBlock.InncrementSyn != InncrementSynType.RowMarkUpdate) ||
                (curDataBlock.strTargetUpdateFieldList.Contains(curDataBlock.InncrementSynField)))
                return;
            curDataBlock.dtDataBlock.Columns.Remove(curDataBlock.InncrementSynField);
        }

        void InitColumnsInfo()
        {
            // Column info is cached per table ID on curDBObject. A non-empty cached array is
            // reused as it is, so the loop below runs only when nothing usable is cached for this
            // table ID.
            curFieldInfo = curTaskStruct.curDBObject.GetDataTableFieldInfo(curDataBlock.strTableID);
            if ((curFieldInfo != null) && (curFieldInfo.Length > 0))
                return;

            // The array is sized to the block's columns and filled in column order, and that order
            // decides the column order of generated insert and update statements.
            curFieldInfo = new FieldInfo[curDataBlock.dtDataBlock.Columns.Count];
            string strTypeName = "";
            string strColName = "";
            int index = 0;

            foreach (DataColumn col in curDataBlock.dtDataBlock.Columns)
            {
                FieldInfo colTemp = new FieldInfo();
                // Names are trimmed and upper-cased. Lookups such as curRow[curCol.Name] then rely
                // on DataTable's case-insensitive column lookup to find the block's original
                // column.
                strColName = col.ColumnName.Trim().ToUpper();
                colTemp.Name = strColName;
                // A column is marked as a key when any target primary field matches its name
                // without regard to case; key columns make up the WHERE clause of generated
                // updates.
                foreach (PrimaryFieldInfo primaryCol in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    if (primaryCol.FieldName.ToUpper() == strColName.ToUpper())
                    {
                        colTemp.PrimaryKey = true;
                        break;
                    }
                }

                if (dbAccessTarget.curDBKind == DBKind.Oracle)
                {
                    // On Oracle, a column name for which IsKeyStr is true is wrapped in double
                    // quotes wherever the name is written into SQL.
                    if (curTaskStruct.curDBObject.IsKeyStr(col.ColumnName))
                    {
                        colTemp.FieldHeadStr = "\"";
                        colTemp.FieldEndStr = "\"";
                    }
                }

                // The lower-cased .NET type name decides the literal wrappers below, and FiledType
                // keeps it so that the builders can single out "system.datetime" values for
                // re-formatting.
                strTypeName = col.DataType.ToString().ToLower().Trim();
                colTemp.FiledType = strTypeName;
                // HeadStr and EndStr are written around each value in literal SQL. A string
                // O'Brien becomes 'O''Brien' after EscapeSqlText, an Int32 42 stays 42 because its
                // wrappers are empty, and on MySQL a datetime becomes cast('...' as datetime).
                switch (strTypeName)
                {
                    case "system.decimal":
                    case "system.string":
                    case "system.single":
                        colTemp.HeadStr = "'";
                        colTemp.EndStr = "'";
                        break;

                    case "system.datetime":
                        // Every database kind except MySQL gets plain single quotes for datetimes;
                        // MySQL gets a cast wrapper so the text is read as a datetime.
                        if (dbAccessTarget.curDBKind == DBKind.SQLServer)
                        {
                            colTemp.HeadStr = "'";
                            colTemp.EndStr = "'";
                        }
                        else if (dbAccessTarget.curDBKind == DBKind.Oracle)
                        {
                            colTemp.HeadStr = "'";
                            colTemp.EndStr = "'";
                        }
                        else if (dbAccessTarget.curDBKind == DBKind.Access)
                        {
                            colTemp.HeadStr = "'";
                            colTemp.EndStr = "'";
                        }
                        else if (dbAccessTarget.curDBKind == DBKind.MySQL)
                        {
                            colTemp.HeadStr = "cast('";
                            colTemp.EndStr = "' as datetime)";
                        }
                        else
                        {
                            colTemp.HeadStr = "'";
                            colTemp.EndStr = "'";
                        }
                        break;

                    // No wrappers are assigned for binary columns. IsBLOB makes the insert and
                    // update builders return the "!BLOB!" sentinel, and so move to parameterized
                    // SQL, once the column holds data.
                    case "system.byte[]":
                        //Blob类型需要特别处理
                        colTemp.IsBLOB = true;
                        break;

                    default:
                        colTemp.HeadStr = "";
                        colTemp.EndStr = "";
                        break;
                }

                curFieldInfo[index++] = colTemp;
            }

            // Stores the new array so that later blocks with the same table ID pass the cache
            // check at the top and reuse it.
            curTaskStruct.curDBObject.AddDataTableFeildInfo(curDataBlock.strTableID, curFieldInfo);
        }

        /// <summary>
        /// Row-by-row path, also reached through BufferUpdate. For each row it raises the optional
        /// BeforeRowSave event, writes the row through OpDataRow or, when a buffer helper exists,
        /// through OpBufferDataRow, and counts the outcome. It then raises AfterRowSave or
        /// RowSaveFail. index pairs each block row with the dtSoureData row at the same position.
        /// </summary>
        void NormalUpdate()
        {
            int index = -1;
            foreach (DataRow curRow in curDataBlock.dtDataBlock.Rows)
            {
                // A force stop ends the block at once; rows after this one are neither written nor
                // counted.
                if (curTaskStruct.curRunState.ForceStop)
                    return;

                RowUpdateState curExecState;
                index++;
                //执行行事件          
                if (curDataBlock.BeforeRowSaveHaveEvent)
                {
                    DataRow dataRowSource = null;
                    // The source row is looked up by position only when dtSoureData has rows, so
                    // event handlers can receive a null source row.
                    if (curDataBlock.dtSoureData != null && curDataBlock.dtSoureData.Rows.Count > 0)
                        dataRowSource = curDataBlock.dtSoureData.Rows[index];

                    CTableEventOp RowEvenOP = new CTableEventOp(curTaskStruct,
                        this.GetTableMappingObject(curDataBlock.strTableID), 
                        dataRowSource, curRow);
                    RowEvenOP.RunTableEven(TableEvent.BeforeRowSave);
                }
                //行事件执行
                treadRunProgress.OpRowCount++;
                curTableRunLogInfo.curUpdateTotal.OpRowCount++;

                // NoNeedRun is the starting value. It counts as a success below but adds to no
                // insert, update or ignore counter.
                curExecState = RowUpdateState.NoNeedRun;
                if (opJugeBuffer == null)
                {
                    curExecState = OpDataRow(curRow);
                }
                else
                {
                    curExecState = OpBufferDataRow(curRow);
                }
                
                // OpIgnore and NoNeedRun change no specific counter, while OPIgnoreNotSave, which
                // means no compared column differed from the target, is counted as ignored.
                switch (curExecState)
                {
                    case RowUpdateState.Inserted:
                        treadRunProgress.OpInsertCount++;
                        curTableRunLogInfo.curUpdateTotal.OpInsertCount++;
                        break;

                    case RowUpdateState.Modify:
                        treadRunProgress.OpUpdateCount++;
                        curTableRunLogInfo.curUpdateTotal.OpUpdateCount++;
                        break;

                    case RowUpdateState.OpErr:
                        treadRunProgress.OpErrCount++;
                        curTableRunLogInfo.curUpdateTotal.OpErrCount++;
                        break;

                    case RowUpdateState.OpIgnore:
                        break;

                    case RowUpdateState.OPIgnoreNotSave:
                        treadRunProgress.OPIgnoreCount++;
                        curTableRunLogInfo.curUpdateTotal.OPIgnoreCount++;
                        break;

                    case RowUpdateState.NoNeedRun:
                        break;
                }

                // Every state other than OpErr, including the ignored ones, adds to OpSucCount and
                // gets the after-save event. Under RowMarkUpdate it also sets the flag field to 1
                // on the dtSoureData row at the same index, which requires dtSoureData to be
                // present and aligned with dtDataBlock.
                if (curExecState != RowUpdateState.OpErr)
                {
                    treadRunProgress.OpSucCount++;

                    //行事件执行
                    if (curDataBlock.AfterRowSaveHaveEvent)
                    {
                        DataRow dataRowSource = null;
                        if (curDataBlock.dtSoureData != null && curDataBlock.dtSoureData.Rows.Count > 0)
                            dataRowSource = curDataBlock.dtSoureData.Rows[index];

                        CTableEventOp RowEvenOP = new CTableEventOp(curTaskStruct,
                            this.GetTableMappingObject(curDataBlock.strTableID), 
                            dataRowSource, curRow);
                        RowEvenOP.RunTableEven(TableEvent.AfterRowSave); 
                    }
                    //行事件执行

                    if (curDataBlock.InncrementSyn == InncrementSynType.RowMarkUpdate)
                        curDataBlock.dtSoureData.Rows[index][curDataBlock.InncrementSynField] = 1;
                }
                else
                {
                    //行事件执行
                    if (curDataBlock.RowSaveFailHaveEvent)
                    {
                        DataRow dataRowSource = null;
                        if (curDataBlock.dtSoureData != null && curDataBlock.dtSoureData.Rows.Count > 0)
                            dataRowSource = curDataBlock.dtSoureData.Rows[index];

                        CTableEventOp RowEvenOP = new CTableEventOp(curTaskStruct,
                            this.GetTableMappingObject(curDataBlock.strTableID),
                            dataRowSource, curRow);
                        RowEvenOP.RunTableEven(TableEvent.RowSaveFail); 
                    }
                    //行事件执行
                }
            }
        }

        /// <summary>
        /// 获取表格映射的对象
        /// </summary>
        /// <param name="TableID"></param>
        /// <returns></returns>
        TableMapping GetTableMappingObject(string TableID)
        {
            // Linear search of the task's mapping list by TableID; returns null when no mapping
            // has that ID. It is called for each row event, so the search repeats for every row
            // that raises one.
            foreach (TableMapping curObject in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (curObject.TableID == TableID)
                    return curObject;
            }

            return null;
        }

        #region 非Blob数据类型操作
        /// <summary>
        /// Writes one row without a buffer. It selects the target row by primary key and inserts
        /// the block row when nothing comes back. Otherwise it copies the differing values onto the
        /// fetched row and sends an update built from that row's original and current versions. A
        /// failed insert or update gets one more attempt through OpErrUpdate before the row counts
        /// as OpErr.
        /// </summary>
        RowUpdateState OpDataRow(DataRow curRow)
        {
            bool reState = true;
            RowUpdateState curState = RowUpdateState.NoNeedRun;

            string strQueryCondition = "";
            // strQueryCondition receives the key condition on its own; it is kept only to build
            // the matching source-side query for the error log.
            string strQuerySql = GetQuerySqlStr(curRow, ref strQueryCondition);
            DataTable dtQuery = new DataTable();
            // A failed lookup counts as a row error and tries neither insert nor update; the log
            // message carries the target query and the connection's error text.
            if (!dbAccessTarget.GetDataTable(strQuerySql, ref dtQuery))
            { 
                this.updateErrCounrt++;
                if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError,
                        "目标表" + curDataBlock.strTargetTableName +
                        " 执行更新语句查询出错,Sql=\r\n" + strQuerySql + "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                }

                if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                }

                return RowUpdateState.OpErr;                
            }

            // The target query can return columns the block lacks. Those columns are dropped,
            // walking backwards so that RemoveAt does not shift indexes not yet visited, because
            // UpdateDataToRow and OpErrUpdate read each dtQuery column from curRow by name.
            if (dtQuery.Columns.Count > curRow.Table.Columns.Count)
            {
                for (int i = dtQuery.Columns.Count - 1; i >= 0; i--)
                {
                    if(!curRow.Table.Columns.Contains(dtQuery.Columns[i].ColumnName))
                        dtQuery.Columns.RemoveAt(i);
                }
                
            }

            #region 未找到行
            if (dtQuery.Rows.Count == 0)
            {
                // curState stays Inserted when either the insert itself or the OpErrUpdate
                // fallback succeeds; only when both fail does it become OpErr.
                curState = RowUpdateState.Inserted;
                string strInsertSql = GetInsertSQL(curRow);
                // GetInsertSQL returns the sentinel "!BLOB!" instead of SQL when a binary column
                // has data or a text value is longer than 4000 characters, and the row is then
                // inserted with parameters.
                if (strInsertSql == "!BLOB!")
                {
                    reState = InsertBlobSQL(curRow);
                }
                else 
                    reState = dbAccessTarget.ExecSql(strInsertSql);
                if (!reState)
                {
                    // The fallback gets the empty query result, so OpErrUpdate adds a new row
                    // carrying curRow's values to it before calling UpdateDateTable.
                    if (!OpErrUpdate(curRow, dtQuery, strQuerySql))
                    {
                        curState = RowUpdateState.OpErr;
                        this.updateErrCounrt++;
                        if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            string strSourceQuerySql = GetSourceQuerySQLCondtion(strQueryCondition);
                            curTaskStruct.logInfo.WriteLog(
                                 curDataBlock.strSourceTableName,
                                 strSourceQuerySql, 
                                 "目标表" + curDataBlock.strTargetTableName +
                                 " 执行插入语句出错,Sql=\r\n" + strInsertSql + "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                        }

                        if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                        }
                    }
                }
            }
            #endregion

            #region 找到行
            else
            {
                #region 加载原始数据到目标数据行对象
                // Writes the block's differing values onto dtQuery.Rows[0]. That row's original
                // version then holds the stored target values and its current version the new
                // ones, which is what GetUpdateSQL compares. When nothing differs, the method
                // returns without sending any SQL.
                curState = UpdateDataToRow(dtQuery, curRow);
                if (curState == RowUpdateState.OPIgnoreNotSave)
                    return curState;
                #endregion

                curState = RowUpdateState.Modify;
                // An empty result means none of the changed columns is listed in curFieldInfo, and
                // the row is counted as ignored. The sentinel means a binary value with data, or a
                // text value longer than 4000 characters, has changed.
                string strUpdateSql = GetUpdateSQL(dtQuery.Rows[0] );
                if (strUpdateSql == "")
                    return RowUpdateState.OPIgnoreNotSave;

                // For the sentinel, UpdateBlobRowEx rebuilds the statement from the same modified
                // row, with parameters for the binary and CLOB columns.
                if (strUpdateSql == "!BLOB!")
                {
                    reState = UpdateBlobRowEx(dtQuery.Rows[0]);
                }
                else 
                    reState = dbAccessTarget.ExecSql(strUpdateSql);
                if (!reState)
                {
                    // On failure the fetched table, which now holds the modified row, goes to
                    // OpErrUpdate for a second attempt.
                    if (!OpErrUpdate(curRow, dtQuery, strQuerySql))
                    {
                        curState = RowUpdateState.OpErr;
                        this.updateErrCounrt++;
                        if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            string strSourceQuerySql = GetSourceQuerySQLCondtion(strQueryCondition);
                            curTaskStruct.logInfo.WriteLog(
                                 curDataBlock.strSourceTableName,
                                 strSourceQuerySql, 
                                 "目标表" + curDataBlock.strTargetTableName +
                                 " 执行修改语句出错,Sql=\r\n" + strUpdateSql + "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                        }

                        if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                        }
                    }
                }
            }
            #endregion

            return curState;
        }

        /// <summary>
        /// 获取查询Sql字段
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="strQueryCondition"></param>
        /// <returns></returns>
        string GetQuerySqlStr(DataRow curRow, ref string strQueryCondition)
        {
            // Builds "select <target update field list> from <target table> where <key condition>"
            // with the condition from GetRowQueryCondition. When the condition comes back empty,
            // the query has no where clause. The same text serves as the lookup in OpDataRow and
            // as the query passed to UpdateDateTable by OpErrUpdate.
            string strQuerySql = "";
            GetRowQueryCondition objGetRowQueryCondition = new GetRowQueryCondition(curRow, this.curDataBlock.targetTablePrimaryInfo); 
            string _strQueryCondition = objGetRowQueryCondition.GetPrimaryQueryConditon();

            strQueryCondition = _strQueryCondition;

            strQuerySql = "select "
                                    + curDataBlock.strTargetUpdateFieldList
                                    + " from "
                                    + curDataBlock.strTargetTableName;
            if (!string.IsNullOrEmpty(_strQueryCondition))
            {
                strQuerySql += " where " + _strQueryCondition;
            }

            return strQuerySql; 
        }

        /// <summary>
        /// Makes text safe to place between single quotes by doubling each single quote; on MySQL
        /// each backslash is doubled first. O'Brien becomes O''Brien, and on MySQL a\b becomes
        /// a\\b. Null and empty strings come back unchanged.
        /// </summary>
        string EscapeSqlText(string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
                return strValue;
            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                strValue = strValue.Replace("\\", "\\\\");
            return strValue.Replace("'", "''");
        }

        /// <summary>
        /// Builds a literal insert that lists only columns whose text value is non-empty, so null
        /// and empty values are left out and the target's defaults apply to them. As soon as a
        /// binary column with data or a text value over 4000 characters is met, it returns the
        /// sentinel "!BLOB!" instead.
        /// </summary>
        string GetInsertSQL(DataRow curRow)
        {
            string strSql = "insert into " + curDataBlock.strTargetTableName + "(";
            string strValTempLeft = "";
            string strValTempRight = "";
            string strColValue = "";
            foreach (FieldInfo curCol in curFieldInfo)
            {
                if (curCol.IsBLOB)
                {
                    // DBNull.ToString() is empty, so a null binary column is left out of the
                    // statement, while any stored bytes switch the row to the parameterized
                    // insert.
                    if (!string.IsNullOrEmpty(curRow[curCol.Name].ToString()))
                        return "!BLOB!";

                    strColValue = "";              
                }
                else
                {
                    strColValue = curRow[curCol.Name].ToString();
                    // Text longer than 4000 characters marks the cached column as CLOB. This and
                    // every later block of the table then send that column as a parameter. For
                    // example, a 5000-character remark takes the blob insert path.
                    if (strColValue.Length > 4000)
                    {
                        curCol.IsCLOB = true;
                        return "!BLOB!";
                    }
                }

                if (strColValue == "")
                    continue;

                // Skipped columns leave no gap, because a comma is added only once something has
                // already been written to the column list.
                if (strValTempLeft != "")
                {
                    strValTempLeft += ",";
                    strValTempRight += ",";
                }
                strValTempLeft += curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr;

                // Datetime text is parsed and written back in a fixed yyyy-MM-dd HH:mm:ss form, so
                // the literal does not depend on the value's own text format.
                if (curCol.FiledType == "system.datetime")
                {    
                    if(dbAccessTarget.curDBKind == DBKind.MySQL)
                    {
                        // On MySQL a value longer than 10 characters is normalized first. When its
                        // time part is exactly 00:00:00, only the first 10 characters, the date,
                        // go inside cast('...' as datetime). A value of 10 characters or fewer is
                        // parsed and written as a date only, inside the column's wrappers.
                        if (strColValue.Length > 10)
                        {
                            strColValue = DateTime.Parse(strColValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                            if (strColValue.EndsWith("00:00:00"))
                            {
                                strColValue = strColValue.Substring(0, 10);
                                strValTempRight += "cast('" + strColValue + "' as datetime)";
                            }
                            else
                            {
                                strValTempRight += (curCol.HeadStr + strColValue + curCol.EndStr);
                            }
                        }
                        else
                        {
                            strValTempRight += (curCol.HeadStr + DateTime.Parse(strColValue).ToString("yyyy-MM-dd") + curCol.EndStr);
                        }
                    }
                    else
                    {
                        // Every other database kind gets the full yyyy-MM-dd HH:mm:ss form inside
                        // the column's wrappers.
                        strValTempRight += (curCol.HeadStr + DateTime.Parse(strColValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr);
                    }
                }
                else
                    strValTempRight += (curCol.HeadStr + EscapeSqlText(strColValue) + curCol.EndStr);
            }

            strSql += strValTempLeft+ ") values(" +strValTempRight+ ")";

            return strSql;
        }

        /// <summary>
        /// Runs the insert from GetInsertBlobSQL with one parameter for each binary or CLOB column
        /// that has data. Each parameter is named after its column and carries the row's value.
        /// Binary parameters come before CLOB ones and are typed Oracle_Blob and Oracle_Clob
        /// whatever the database kind. Returns ExecSql's result.
        /// </summary>
        bool InsertBlobSQL(DataRow curRow)
        {
            List<string> BolbFileds = new List<string>();
            List<string> ColbFileds = new List<string>();
            string strSQL = GetInsertBlobSQL(curRow, ref BolbFileds, ref ColbFileds);

            //查询语句
            DBParams[] dbParams = new DBParams[BolbFileds.Count + ColbFileds.Count];

            int index = -1;
            foreach (string curStr in BolbFileds)
            {
                DBParams  curParam=new DBParams();
                curParam.curType = ParamType.Oracle_Blob;
                curParam.ParamName = curStr;
                curParam.ParamValue = curRow[curStr];

                dbParams[++index] =curParam;
            }

            foreach (string curStr in ColbFileds)
            {
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Clob;
                curParam.ParamName = curStr;
                curParam.ParamValue = curRow[curStr];
                dbParams[++index] = curParam;
            }

            bool isOK = dbAccessTarget.ExecSql(strSQL, dbParams);

            return isOK;
        }

        /// <summary>
        /// Parameterized insert text. Like GetInsertSQL, it skips columns whose text is empty.
        /// Binary and CLOB columns become placeholders, and their names are collected into the two
        /// lists that InsertBlobSQL turns into parameters. All other values are inlined through
        /// EscapeSqlText.
        /// </summary>
        string GetInsertBlobSQL(DataRow curRow, ref List<string> BolbFileds, ref List<string> ColbFileds)
        {
            string strSql = "insert into " + curDataBlock.strTargetTableName + "(";
            string strValTempLeft = "";
            string strValTempRight = "";
            string strColValue = "";


            foreach (FieldInfo curCol in curFieldInfo)
            {
                strColValue = curRow[curCol.Name].ToString();
                if (strColValue == "")
                    continue;

                if (strValTempLeft != "")
                {
                    strValTempLeft += ",";
                    strValTempRight += ",";
                }

                if (curCol.IsBLOB || curCol.IsCLOB)
                {
                    strValTempLeft += curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr;

                    // The placeholder is ':' plus the column name for the SQLServer, ODBC, OLEDB
                    // and SQLAnyWhere kinds, and '?' plus the column name for every other kind.
                    if (dbAccessTarget.curDBKind == DBKind.SQLServer || dbAccessTarget.curDBKind == DBKind.ODBC
                        || dbAccessTarget.curDBKind == DBKind.OLEDB || dbAccessTarget.curDBKind == DBKind.SQLAnyWhere)
                        strValTempRight += ":" + curCol.Name;
                    else
                    {
                        //建议采用多值参数，而不要使用多值域join操作，并且要求参数名称的顺序与数据库中字段的顺序一致。
                        strValTempRight += "?" + curCol.Name;
                    }

                    if (curCol.IsBLOB)
                        BolbFileds.Add(curCol.Name);
                    else
                        ColbFileds.Add(curCol.Name);
                }
                else
                {
                    strValTempLeft += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr);
                    strValTempRight += (curCol.HeadStr + EscapeSqlText(strColValue) + curCol.EndStr);
                }
            }

            strSql += strValTempLeft + ") values(" + strValTempRight + ")";

            return strSql;
        }

        /// <summary>
        /// 将缓冲区的行数据更新到数据库的行
        /// </summary>
        /// <param name="curTable"></param>
        /// <param name="curRow"></param>
        /// <returns></returns>
        RowUpdateState UpdateDataToRow(DataTable curTable, DataRow curRow)
        {
            // Merge for the row-by-row path. For each column of the fetched table, a source value
            // that CompareObject finds different is written onto the fetched row. curRow must have
            // every column of curTable, which is what OpDataRow's column trimming is for. The
            // result is Modify when at least one column changed, otherwise OPIgnoreNotSave.
            RowUpdateState rowState = RowUpdateState.Modify;

            bool bHaveDiff = false;
            DataRow curRowTarg = curTable.Rows[0];
            foreach (DataColumn curCol in curTable.Columns)
            {
                if (!JugeDataRowInBuffer.CompareObject(curRowTarg[curCol.ColumnName], curRow[curCol.ColumnName]))
                {
                    curRowTarg[curCol.ColumnName] = curRow[curCol.ColumnName];
                    bHaveDiff = true;
                }
            }

            if (!bHaveDiff)
            {
                rowState = RowUpdateState.OPIgnoreNotSave;
            }

            return rowState;
        }

        /// <summary>
        /// Builds a literal update for a row that has an original version, as rows read from the
        /// target and then changed do. The WHERE clause matches key columns on their original
        /// values, and the SET list holds only the columns whose current value differs from the
        /// original. Returns "" when nothing is to be set, and "!BLOB!" when a changed binary value
        /// is not null or a changed text value is longer than 4000 characters.
        /// </summary>
        string GetUpdateSQL(DataRow curRow)
        {
            string strSql = "update " + curDataBlock.strTargetTableName + " Set ";
            string strRestrInfo = "";
            string strTemp = "";
            string strValue = "";
            string strDateValue = "";
            foreach (FieldInfo curCol in curFieldInfo)
            {
                #region 主键条件
                if (curCol.PrimaryKey)
                {
                    if (strRestrInfo != "")
                        strRestrInfo += " and ";
                    if (curCol.FiledType == "system.datetime")
                    {
                        // Key values come from the original version, so a key changed in memory
                        // still finds the stored row.
                        strDateValue = curRow[curCol.Name, DataRowVersion.Original].ToString();
                        if (dbAccessTarget.curDBKind == DBKind.MySQL)
                        {
                            // The MySQL datetime rule is the same as in GetInsertSQL: a time of
                            // exactly midnight reduces the value to its date inside a cast, and
                            // shorter text is written as a date only.
                            if (strDateValue.Length > 10)
                            {
                                strDateValue = DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                
                                if (strDateValue.EndsWith("00:00:00"))
                                {
                                    strDateValue = strDateValue.Substring(0, 10);
                                    strRestrInfo += (curCol.Name + "=cast('" + strDateValue + "' as datetime)");
                                }
                                else
                                {
                                    strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + strDateValue + curCol.EndStr);                                            
                                }
                            }
                            else
                            {
                                strRestrInfo += (curCol.Name + "=cast('" + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd") + "' as datetime)");
                            }
                        }
                        else
                        {
                            strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr);
                        }
                    }
                    else
                    {
                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name, DataRowVersion.Original].ToString()) + curCol.EndStr);
                    }
                }
                #endregion

                //判断对象类型
                if (curCol.IsBLOB)
                {
                    // A changed binary value that is now DBNull is cleared with =null in the
                    // literal SQL; any other change needs a parameter, so the whole statement is
                    // abandoned in favor of the sentinel.
                    object curValue = curRow[curCol.Name];
                    object OdatValue = curRow[curCol.Name, DataRowVersion.Original];
                    if (JugeDataRowInBuffer.CompareObject(curValue, OdatValue))
                        continue;

                    if (curValue == DBNull.Value)
                    {
                        if (strTemp != "")
                            strTemp += ",";
                        strTemp = strTemp + curCol.Name + "=null";
                        continue;
                    }

                    return "!BLOB!";
                }

                // Unchanged columns, keys included, are left out of the SET list.
                if (JugeDataRowInBuffer.CompareObject(curRow[curCol.Name], curRow[curCol.Name, DataRowVersion.Original]))
                    continue;

                //获取要修改或插入的数据
                strValue = Convert.ToString(curRow[curCol.Name]);
                // As on insert, a value longer than 4000 characters goes as a CLOB parameter.
                if (strValue.Length > 4000)
                {
                    curCol.IsCLOB = true;
                    return "!BLOB!";
                }

                if (strTemp != "")
                    strTemp += ",";
                // An empty or null new value becomes "column = null"; a non-empty one gets the
                // same datetime handling as inserts, or is escaped and wrapped.
                if (!string.IsNullOrEmpty(strValue))
                {
                    strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=";
                    if (curCol.FiledType == "system.datetime")
                    {
                        strDateValue = strValue;
                        if (dbAccessTarget.curDBKind == DBKind.MySQL)
                        {
                            if (strDateValue.Length > 10)
                            {
                                strDateValue = DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                if (strDateValue.EndsWith("00:00:00"))
                                {
                                    strDateValue = strDateValue.Substring(0, 10);
                                    strTemp = strTemp + "cast('" + strDateValue + "' as datetime)";
                                }
                                else
                                {
                                    strTemp = strTemp + curCol.HeadStr + strDateValue + curCol.EndStr;
                                }
                            }
                            else                           
                            {
                                strTemp = strTemp + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd") + curCol.EndStr;
                            }
                        }
                        else
                        {
                            strTemp = strTemp + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr;
                        }
                    }
                    else
                    {
                        strTemp = strTemp + curCol.HeadStr + EscapeSqlText(strValue) + curCol.EndStr;
                    }
                }
                else
                {
                    strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + " null"; //处理其为空字段的情况
                }
            }

            // With no SET entries nothing is sent, and the callers count the row as ignored.
            if (strTemp.Trim() == "")
                return "";
            else
            {
                strSql = strSql + strTemp + " where " + strRestrInfo;
                

                return strSql;
            }
        }

        string GetUpdateSQL_old(DataRow curRow)
        {
            string strSql = "update " + curDataBlock.strTargetTableName + " Set ";
            string strRestrInfo = "";
            string strTemp = "";
            string strValue = "";
            string strDateValue = "";
            foreach (FieldInfo curCol in curFieldInfo)
            {
                #region 主键条件
                if (curCol.PrimaryKey)
                {
                    if (strRestrInfo != "")
                        strRestrInfo += " and ";
                    if (curRow.RowState == DataRowState.Added)
                    {
                        if (curCol.FiledType == "system.datetime")
                        {                                              
                            strDateValue = curRow[curCol.Name].ToString();
                            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                            {
                                if (strDateValue.Length > 10)
                                {
                                    strDateValue = DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    
                                    if (strDateValue.EndsWith("00:00:00"))
                                    {
                                        strDateValue = strDateValue.Substring(0, 10);
                                        strRestrInfo += (curCol.Name + "=cast('" + strDateValue + "' as datetime)");
                                    }
                                    else
                                    {
                                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + strDateValue + curCol.EndStr);                                            
                                    }
                                }
                                else
                                {
                                    strRestrInfo += (curCol.Name + "=cast('" + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd") + "' as datetime)");
                                }
                            }
                            else
                            {
                                strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr);
                            }
                        }
                        else
                        {
                            strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name].ToString()) + curCol.EndStr);
                        }
                    }
                    else
                    {
                        if (curCol.FiledType == "system.datetime")
                        {
                            strDateValue = curRow[curCol.Name, DataRowVersion.Original].ToString();
                            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                            {
                                if (strDateValue.Length > 10)
                                {
                                    strDateValue = DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (strDateValue.EndsWith("00:00:00"))
                                    {
                                        strDateValue = strDateValue.Substring(0, 10);
                                        strRestrInfo += (curCol.Name + "=cast('" + strDateValue + "' as datetime)");
                                    }
                                    else
                                    {
                                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + strDateValue + curCol.EndStr);                                            
                                    }
                                }
                                else
                                {
                                    strRestrInfo += (curCol.Name + "=cast('" + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd") + "' as datetime)");
                                }
                            }
                            else
                            {
                                strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr);
                            }
                        }
                        else
                        {
                            strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name, DataRowVersion.Original].ToString()) + curCol.EndStr);
                        }
                    }
                }
                #endregion
                

                if (curRow.RowState == DataRowState.Added) 
                {
                    if (curRow[curCol.Name].ToString() == curRow[curCol.Name].ToString())
                        continue; 
                }
                else
                {
                    //判断对象类型
                    if (curCol.IsBLOB)
                    {
                        object curValue = curRow[curCol.Name];
                        object OdatValue = curRow[curCol.Name, DataRowVersion.Original];
                        if (JugeDataRowInBuffer.CompareObject(curValue, OdatValue))
                            continue;

                        if (curValue == DBNull.Value)
                        {
                            if (strTemp != "")
                                strTemp += ",";
                            strTemp = strTemp + curCol.Name + "=null";
                            continue;
                        }

                        return "!BLOB!";
                    }

                    if (JugeDataRowInBuffer.CompareObject(
                        curRow[curCol.Name], 
                        curRow[curCol.Name, DataRowVersion.Original]
                        ))
                        continue;
                }

                if (curCol.IsBLOB)
                {
                    if (!string.IsNullOrEmpty(curRow[curCol.Name].ToString()))
                        return "!BLOB!";

                    if (strTemp != "")
                    {
                        strTemp += ",";
                    }

                    strTemp = strTemp + curCol.Name + "=null";
                }
                else
                {
                    //获取要修改或插入的数据
                    strValue = Convert.ToString(curRow[curCol.Name]);
                    if (strValue.Length > 4000)
                    {
                        curCol.IsCLOB = true;
                        return "!BLOB!";
                    }
                    if (strTemp != "")
                        strTemp += ",";
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=";
                        if (curCol.FiledType == "system.datetime")
                        {
                            strDateValue = strValue;
                            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                            {
                                if (strDateValue.Length > 10)
                                {
                                    strDateValue = DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (strDateValue.EndsWith("00:00:00"))
                                    {
                                        strDateValue = strDateValue.Substring(0, 10);
                                        strTemp = strTemp + curCol.Name + "=cast('" + strDateValue + "' as datetime)";
                                    }
                                    else
                                    {
                                        strTemp = strTemp + curCol.HeadStr + strDateValue + curCol.EndStr;
                                    }
                                }
                                else                           
                                {
                                    strTemp = strTemp + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd") + curCol.EndStr;
                                }
                            }
                            else
                            {
                                strTemp = strTemp + curCol.HeadStr + DateTime.Parse(strDateValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr;
                            }
                        }
                        else
                        {
                            strTemp = strTemp + curCol.HeadStr + EscapeSqlText(strValue) + curCol.EndStr;
                        }
                    }
                    else
                    {
                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + " null"; //处理其为空字段的情况
                    }
                }

            }

            if (strTemp.Trim() == "")
                return "";
            else
            {
                strSql = strSql + strTemp + " where " + strRestrInfo;                

                return strSql;
            }
        }

        /// <summary>
        /// 只有明确批次同步时可采用该执行
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="DBRow"></param>
        /// <returns></returns>
        string GetUpdateSQL(DataRow curRow, DataRow DBRow)
        {
            string strSql = "update " + curDataBlock.strTargetTableName + " Set ";
            string strRestrInfo = "";
            string strTemp = "";
            string strValue = "";
            foreach (FieldInfo curCol in curFieldInfo)
            {
                if (curCol.Name.ToUpper().Trim() == "STYEAR")
                    continue;

                if (curCol.PrimaryKey)
                {
                    if (strRestrInfo != "")
                        strRestrInfo += " and ";
                    if (curRow.RowState == DataRowState.Added)
                    {
                        if (curCol.FiledType == "system.datetime")
                        {
                            strValue = curRow[curCol.Name].ToString();
                            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                            {
                                if (strValue.Length > 10)
                                {
                                    strValue = DateTime.Parse(strValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (strValue.EndsWith("00:00:00"))
                                    {
                                        strValue = strValue.Substring(0, 10);
                                        strRestrInfo += (curCol.Name + "=cast('" + strValue + "' as datetime)");
                                    }
                                    else
                                    {
                                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + strValue + curCol.EndStr);
                                    }
                                }
                                else
                                {
                                    strRestrInfo += (curCol.Name + "=cast('" + DateTime.Parse(strValue).ToString("yyyy-MM-dd") + "' as datetime)");
                                }
                            }
                            else
                                strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + DateTime.Parse(strValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr);
                        }
                        else
                        {
                            strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name].ToString()) + curCol.EndStr);
                        }
                    }
                    else
                    {
                        if (curCol.FiledType == "system.datetime")
                        {
                            strValue = curRow[curCol.Name, DataRowVersion.Original].ToString();
                            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                            {
                                if (strValue.Length > 10)
                                {
                                    strValue = DateTime.Parse(strValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (strValue.EndsWith("00:00:00"))
                                    {
                                        strValue = strValue.Substring(0, 10);
                                        strRestrInfo += (curCol.Name + "=cast('" + strValue + "' as datetime)");
                                    }
                                    else
                                    {
                                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + strValue + curCol.EndStr);
                                    }
                                }
                                else
                                {
                                    strRestrInfo += (curCol.Name + "=cast('" + DateTime.Parse(strValue).ToString("yyyy-MM-dd") + "' as datetime)");
                                }
                            }
                            else
                            {
                                strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + DateTime.Parse(strValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr);
                            }
                        }
                        else
                        {
                            strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name, DataRowVersion.Original].ToString()) + curCol.EndStr);
                        }
                    }
                }


                if (curRow.RowState == DataRowState.Added)
                {
                    if (curRow[curCol.Name].ToString() == DBRow[curCol.Name].ToString())
                        continue;
                }
                else
                {
                    //判断对象类型
                    if (curCol.IsBLOB)
                    {
                        object curValue = curRow[curCol.Name];
                        object OdatValue = DBRow[curCol.Name];
                        if (JugeDataRowInBuffer.CompareObject(curValue, OdatValue))
                            continue;

                        if (curValue == DBNull.Value)
                        {
                            if (strTemp != "")
                                strTemp += ",";
                            strTemp = strTemp + curCol.Name + "=null";
                            continue;
                        }

                        return "!BLOB!";
                    }

                    if (NullValueFiledIgnore)
                    {
                        if (string.IsNullOrEmpty(curRow[curCol.Name].ToString().Trim()))
                            continue;
                    }

                    if (curRow[curCol.Name].ToString().Trim() ==
                        DBRow[curCol.Name, DataRowVersion.Original].ToString().Trim())
                        continue;
                }

                if (curCol.IsBLOB)
                {
                    if (!string.IsNullOrEmpty(curRow[curCol.Name].ToString()))
                        return "!BLOB!";

                    if (strTemp != "")
                    {
                        strTemp += ",";
                    }

                    strTemp = strTemp + curCol.Name + "=null";
                }
                else
                {
                    //获取要修改或插入的数据
                    strValue = Convert.ToString(curRow[curCol.Name]);
                    if (strValue.Length > 4000)
                    {
                        curCol.IsCLOB = true;
                        return "!BLOB!";
                    }
                    if (strTemp != "")
                        strTemp += ",";
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=";
                        if (curCol.FiledType == "system.datetime")
                        {
                            if (dbAccessTarget.curDBKind == DBKind.MySQL)
                            {
                                if (strValue.Length > 10)
                                {
                                    strValue = DateTime.Parse(strValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (strValue.EndsWith("00:00:00"))
                                    {
                                        strValue = strValue.Substring(0, 10);
                                        strTemp = strTemp + curCol.Name + "=cast('" + strValue + "' as datetime)";
                                    }
                                    else
                                    {
                                        strTemp = strTemp + curCol.HeadStr + strValue + curCol.EndStr;
                                    }
                                }
                                else
                                {
                                    strTemp = strTemp + curCol.HeadStr + DateTime.Parse(strValue).ToString("yyyy-MM-dd") + curCol.EndStr;
                                }
                            }
                            else
                            {
                                strTemp = strTemp + curCol.HeadStr + DateTime.Parse(strValue).ToString("yyyy-MM-dd HH:mm:ss") + curCol.EndStr;
                            }
                        }
                        else
                        {
                            strTemp = strTemp + curCol.HeadStr + EscapeSqlText(strValue) + curCol.EndStr;
                        }
                    }
                    else
                    {
                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + " null"; //处理其为空字段的情况
                    }
                }

            }

            if (strTemp.Trim() == "")
                return "";
            else
            {
                strSql = strSql + strTemp + " where " + strRestrInfo;

                return strSql;
            }
        }
        #endregion

        #region Blob数据类型操作
        /// <summary>
        /// Compares two byte arrays element by element. Two nulls count as equal and a single null
        /// as different. {1,2} and {1,3} differ at the second element, and two empty arrays are
        /// equal. GetUpdateBlobRowSQL uses it to tell whether a binary value changed.
        /// </summary>
        bool PasswordEquals(byte[] b1, byte[] b2)
        {
            if (b1 == null && b2 == null)
            {
                return true;
            }
            else if (b1 == null || b2 == null)
                return false;
            else if (b1.Length != b2.Length)
                return false;
            else
                for (int i = 0; i < b1.Length; i++)
                    if (b1[i] != b2[i])
                        return false;
            return true;
        }

        /// <summary>
        /// Blob参数方式执行
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        bool UpdateBlobRowEx(DataRow curRow)
        {
            // Runs the parameterized update for a row whose binary or CLOB data changed. An empty
            // statement from GetUpdateBlobRowSQL means nothing changed and is reported as success
            // without touching the database. Parameters are built as in InsertBlobSQL: binary
            // columns first, then CLOB columns.
            List<string> BolbFileds = new List<string>();
            List<string> ColbFileds = new List<string>();
            string strSQL = GetUpdateBlobRowSQL(curRow, ref BolbFileds, ref ColbFileds);
            if (string.IsNullOrEmpty(strSQL))
                return true;

            DBParams[] dbParams = new DBParams[BolbFileds.Count + ColbFileds.Count];
            int index = -1;
            foreach (string curStr in BolbFileds)
            {
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Blob;
                curParam.ParamName = curStr;
                curParam.ParamValue = curRow[curStr];
                dbParams[++index] = curParam;
            }

            foreach (string curStr in ColbFileds)
            {
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Clob;
                curParam.ParamName = curStr;
                curParam.ParamValue = curRow[curStr];
                dbParams[++index] = curParam;
            }

            bool isOK = dbAccessTarget.ExecSql(strSQL, dbParams);
            return isOK;
        }

        /// <summary>
        /// Update builder for the parameterized path. WHERE values come from the current version of
        /// an Added row and from the original version otherwise; they are escaped but not given the
        /// datetime re-formatting that GetUpdateSQL applies. Changed binary and CLOB values with
        /// data become placeholders and are recorded in the two lists. When their new value is null
        /// or empty they are set to null in the literal text.
        /// </summary>
        string GetUpdateBlobRowSQL(DataRow curRow, ref List<string> BolbFileds, ref List<string> ColbFileds)
        {
            string strSql = "update " + curDataBlock.strTargetTableName + " Set ";
            string strRestrInfo = "";
            string strTemp = "";

            foreach (FieldInfo curCol in curFieldInfo)
            {
                #region 主键条件
                if (curCol.PrimaryKey)
                {
                    if (strRestrInfo != "")
                        strRestrInfo += " and ";
                    // An Added row has no original version, so its current key values are used.
                    if (curRow.RowState == DataRowState.Added)
                    {
                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name].ToString()) + curCol.EndStr);
                    }
                    else
                    {
                        strRestrInfo += (curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name, DataRowVersion.Original].ToString()) + curCol.EndStr);
                    }
                }
                #endregion

                if (curRow.RowState == DataRowState.Added)
                {
                    if (curRow[curCol.Name].ToString() == curRow[curCol.Name].ToString())
                        continue;
                }
                else
                {
                    // Binary change test: a new DBNull is written as =null right away. Otherwise
                    // both versions are cast to byte arrays and compared with PasswordEquals, and
                    // an equal pair is skipped.
                    if (curCol.IsBLOB)
                    {
                        byte[] srcData = null;
                        object val = curRow[curCol.Name];
                        if (val == System.DBNull.Value)
                        {
                            srcData = null;
                            if (strTemp != "")
                                strTemp += ",";
                            strTemp = strTemp + curCol.Name + "=null";
                            continue;
                        }
                        else
                        {
                            srcData = (byte[])val;
                        }

                        byte[] destData = null;
                        val = curRow[curCol.Name, DataRowVersion.Original];
                        if (val == System.DBNull.Value)
                        {
                            destData = null;
                        }
                        else
                        {
                            destData = (byte[])val;
                        }

                        if (PasswordEquals(srcData, destData))
                            continue;
                    }
                    else if (curCol.IsCLOB)
                    {
                        // CLOB columns are compared as strings, with DBNull on either side read as
                        // null; a new DBNull is written as =null at once.
                        string srcData = null;
                        object val = curRow[curCol.Name];
                        if (val == System.DBNull.Value)
                        {
                            srcData = null;
                            if (strTemp != "")
                                strTemp += ",";
                            strTemp = strTemp + curCol.Name + "=null";
                            continue;
                        }
                        else
                        {
                            srcData = Convert.ToString(val);
                        }

                        string destData = null;
                        val = curRow[curCol.Name, DataRowVersion.Original];
                        if (val == System.DBNull.Value)
                        {
                            destData = null;
                        }
                        else
                        {
                            destData = Convert.ToString(val);
                        }

                        if (srcData == destData)
                            continue;
                    }
                    else
                    {
                        // Every other column is compared by the ToString text of its current and
                        // original values.
                        if (curRow[curCol.Name].ToString() == curRow[curCol.Name, DataRowVersion.Original].ToString())
                            continue;
                    }
                }

                // Placeholders follow the same prefix rule for each database kind as
                // GetInsertBlobSQL, and each column is recorded in BolbFileds or ColbFileds so
                // that UpdateBlobRowEx can supply its value.
                if (curCol.IsBLOB || curCol.IsCLOB)
                {
                    if (!string.IsNullOrEmpty(curRow[curCol.Name].ToString()))
                    {
                        if (strTemp != "")
                        {
                            strTemp += ",";
                        }

                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=";
                        if (dbAccessTarget.curDBKind == DBKind.SQLServer || dbAccessTarget.curDBKind == DBKind.ODBC
                            || dbAccessTarget.curDBKind == DBKind.OLEDB || dbAccessTarget.curDBKind == DBKind.SQLAnyWhere)
                            strTemp = strTemp + ":" + curCol.Name;
                        else
                        {
                            //建议采用多值参数，而不要使用多值域join操作，并且要求参数名称的顺序与数据库中字段的顺序一致。
                            strTemp = strTemp + "?" + curCol.Name;
                        }

                        if (curCol.IsBLOB)
                            BolbFileds.Add(curCol.Name);
                        else
                            ColbFileds.Add(curCol.Name);
                    }
                    else
                    {
                        if (strTemp != "")
                        {
                            strTemp += ",";
                        }
                        strTemp = strTemp + curCol.Name + "=null";
                    }
                }
                else
                {
                    if (strTemp != "")
                        strTemp += ",";
                    // Other changed values are inlined escaped and wrapped, or set to null when
                    // their text is empty.
                    if (!string.IsNullOrEmpty(curRow[curCol.Name].ToString()))
                    {
                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=";
                        strTemp = strTemp + curCol.HeadStr + EscapeSqlText(curRow[curCol.Name].ToString()) + curCol.EndStr;
                    }
                    else
                    {
                        strTemp = strTemp + curCol.FieldHeadStr + curCol.Name + curCol.FieldEndStr + "=" + " null"; //处理其为空字段的情况
                    }
                }
            }

            if (strTemp.Trim() == "")
                return "";
            else
            {
                strSql = strSql + strTemp + " where " + strRestrInfo;
                return strSql;
            }
        }                                        
        #endregion


        #region SmartUpdate Code
        //智能更新技术，实习超大批量数据的批量交互
        //在启用该技术之前先查询是否已经有该表的执行记录，如果已经被停止使用智能技术则直接跳过
        /// <summary>
        /// 智能脚本生成技术
        /// </summary>
        /// <returns></returns>

        bool SmartUpdate()
        {
            // Batched path, for SQL Server targets only. It is skipped when this source table is
            // on the queue-wide disable list or the block does not ask for smart update. Otherwise
            // it builds a query pair for every 200 rows and runs the pages. A false result sends
            // the block to NormalUpdate.
            if (dbAccessTarget.curDBKind != DBKind.SQLServer)
                return false;

            if (curTaskStruct.dataBlockQueue.SmartParseSQLUpdateDisable.Contains(curDataBlock.strSourceTableName))
                return false;

            if (!curDataBlock.SmartParseSQLUpdate)
                return false;
            
            InitSqlClassObject();
            AssemblingSQL();
            if (!beginOpTableData())
                return false;
            return true;
        }

        /// <summary>
        /// 初始化语句集合对应的类对象
        /// </summary>
        void InitSqlClassObject()
        {
            // Splits the block into pages of batchOpPageCount rows and collects, for each page,
            // the distinct key values of each primary field into a comma-separated list. 450 rows
            // give three FixQuerySql objects, covering rows 0-199, 200-399 and 400-449. Both
            // per-field collections are indexed by the field's position in PrimaryFieldList.
            int curIndex = -1;
            int fildIndex = 0;
            string SourceVal = "";
            FixQuerySql curFixObjec = new FixQuerySql(curDataBlock);
            listSql.Add(curFixObjec);

            foreach (DataRow curRow in curDataBlock.dtDataBlock.Rows)
            {
                ++curIndex;

                // When a page is full, a new FixQuerySql starts and curIndex goes back to 0, so
                // the first row of each page adds its values without a leading comma.
                if (curIndex >= batchOpPageCount)
                {
                    curFixObjec = new FixQuerySql(curDataBlock);
                    listSql.Add(curFixObjec);
                    curIndex = 0;
                }

                fildIndex = -1;
                foreach (PrimaryFieldInfo curField in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    ++fildIndex;

                    SourceVal = curRow[curField.FieldName].ToString();

                    // A value already seen in this page for this field is listed only once, keyed
                    // by its text.
                    if (curFixObjec.listFiledInHashList[fildIndex].Contains(SourceVal))
                        continue;

                    curFixObjec.listFiledInHashList[fildIndex].Add(SourceVal, SourceVal);

                    if (curIndex > 0)
                        curFixObjec.listFiledInStrList[fildIndex].Append(",");

                    // An empty key text is listed as the SQL word null. Other values are quoted,
                    // and datetimes are re-formatted as yyyy-MM-dd HH:mm:ss so that they compare
                    // with the CONVERT form that AssemblingSQL puts on the column.
                    if (string.IsNullOrEmpty(SourceVal))
                    {
                        curFixObjec.listFiledInStrList[fildIndex].Append("null");
                    }
                    else
                    {
                        if (curField.TypeName.ToLower() == "system.datetime")
                        {
                            //更改原表数据库获取date字段方式为获取time日期时间
                            curFixObjec.listFiledInStrList[fildIndex].Append("'"
                                + DateTime.Parse(SourceVal).ToString("yyyy-MM-dd HH:mm:ss") + "'");
                        }
                        else
                            curFixObjec.listFiledInStrList[fildIndex].Append("'"
                                + EscapeSqlText(curRow[curField.FieldName].ToString()) + "'");
                    }
                }
            }
        }

        /// <summary>
        /// Turns each page's value lists into a count query and a data query on the target, with
        /// one IN condition per key field joined by and. With a composite key this matches every
        /// combination of the listed values. Keys (A,1) and (B,2) give x in('A','B') and y
        /// in('1','2'), which also matches a stored (A,2), so FindTargetDataRow later picks only
        /// exact key matches.
        /// </summary>
        void AssemblingSQL()
        {
            foreach (FixQuerySql curFixObjec in listSql)
            {
                curFixObjec.strQueryCountSql = "select count(*) from " + curDataBlock.strTargetTableName + " where ";
                curFixObjec.strQuerySql = "select " + curDataBlock.strTargetUpdateFieldList
                    + " from "
                    + curDataBlock.strTargetTableName + " where ";

                StringBuilder strBud = new StringBuilder();
                int fildIndex = -1;
                foreach (PrimaryFieldInfo curField in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    ++fildIndex;
                    if (fildIndex > 0)
                        strBud.Append(" and ");

                    // For the SQLServer, ODBC, SQLAnyWhere and OLEDB kinds, a datetime key is compared
                    // through CONVERT(VARCHAR(19),x,120), which gives the "yyyy-MM-dd HH:mm:ss"
                    // text that the IN list holds.
                    if (curField.TypeName.ToLower() == "system.datetime")
                    {
                        switch (dbAccessTarget.curDBKind)
                        {
                            case DBKind.SQLServer:
                            case DBKind.ODBC:
                            case DBKind.SQLAnyWhere:
                            case DBKind.OLEDB:
                                strBud.Append("CONVERT(VARCHAR(19),");
                                strBud.Append(curField.FieldName);
                                strBud.Append(",120)");
                                break;
                            default:
                                strBud.Append(curField.FieldName);
                                break;
                        }
                    }
                    else
                        strBud.Append(curField.FieldName);

                    // The list used here is the one InitSqlClassObject filled for the same field
                    // position, so AssemblingSQL must run after it.
                    strBud.Append(" in(");
                    strBud.Append(curFixObjec.listFiledInStrList[fildIndex].ToString());
                    strBud.Append(")");
                }

                curFixObjec.strQueryCountSql += strBud.ToString();
                curFixObjec.strQuerySql += strBud.ToString();
            }
        }

        /// <summary>
        /// Runs the pages in order. For each one it counts the matching target rows, fetches them,
        /// checks the size and time limits, trims extra columns and writes the page's rows. A
        /// failed count query, or a false result from batchOpTable, clears SmartParseSQLUpdate on
        /// the block and returns false; a failed fetch returns false without clearing it. A force
        /// stop returns true.
        /// </summary>
        bool beginOpTableData()
        {
            int index = -1;
            foreach (FixQuerySql curFixObjec in listSql)
            {
                if (curTaskStruct.curRunState.ForceStop)
                    return true;

                int OpRowCount = 0;
                DateTime beginTime = DateTime.Now;
                ++index;

                //1:判断表记录数
                if (!GetOpTableCount(curFixObjec, ref OpRowCount))
                {
                    // A failed count turns smart update off for this block only; the source table
                    // is not added to the queue-wide list.
                    curDataBlock.SmartParseSQLUpdate = false;
                    return false;
                }

                // When a batch query counts more than 50000 target rows, smart update is turned
                // off for this block, unless earlier batches of it are already written. The source
                // table is also added to the queue-wide disable list, so later blocks skip the
                // count query and go straight to the row-by-row path.
                if (OpRowCount > 50000)
                {
                    curDataBlock.SmartParseSQLUpdate = false;
                    if (!curTaskStruct.dataBlockQueue.SmartParseSQLUpdateDisable.Contains(curDataBlock.strSourceTableName))
                        curTaskStruct.dataBlockQueue.SmartParseSQLUpdateDisable.Add(curDataBlock.strSourceTableName, curDataBlock.strSourceTableName);
                    if (index == 0)
                        return false;
                }

                DataTable tableBatchGet = new DataTable();
                if (!GetBitchDataTable(curFixObjec, ref tableBatchGet))
                {
                    return false;
                }

                DateTime curTime = DateTime.Now;
                TimeSpan curSpan = curTime - beginTime;
                // The 10-second limit covers this page's count and fetch together. Going over it
                // disables smart update in the same way as the row-count limit: on the first page
                // the method returns false, and on a later page the current page is still written.
                if (curSpan.TotalSeconds > 10)
                {
                    curDataBlock.SmartParseSQLUpdate = false;
                    if (!curTaskStruct.dataBlockQueue.SmartParseSQLUpdateDisable.Contains(curDataBlock.strSourceTableName))
                        curTaskStruct.dataBlockQueue.SmartParseSQLUpdateDisable.Add(curDataBlock.strSourceTableName, curDataBlock.strSourceTableName);
                    if (index == 0)
                        return false;
                }

                // Extra target columns are dropped as in OpDataRow, because UpdateDataToRow reads
                // each remaining column from the block row by name.
                if (tableBatchGet.Columns.Count > curDataBlock.dtDataBlock.Columns.Count)
                {
                    for (int i = tableBatchGet.Columns.Count - 1; i >= 0; i--)
                    {
                        if (!curDataBlock.dtDataBlock.Columns.Contains(tableBatchGet.Columns[i].ColumnName))
                            tableBatchGet.Columns.RemoveAt(i);
                    } 
                }

                //2:标记数据行添加或修改
                if (!batchOpTable(index, tableBatchGet))
                {
                    curDataBlock.SmartParseSQLUpdate = false;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fetches the page's target rows and sets the table's PrimaryKey to the key fields in
        /// PrimaryFieldList order. That order lets FindTargetDataRow pass its values to Rows.Find
        /// in the same order. The fetched columns must include every key field for this lookup by
        /// name to work.
        /// </summary>
        bool GetBitchDataTable(FixQuerySql curFixObjec, ref DataTable tableFind)
        {
            if (!dbAccessTarget.GetDataTable(curFixObjec.strQuerySql, ref tableFind))
                return false;

            if (curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count > 0)
            {
                DataColumn[] colList = new DataColumn[curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count];

                int index = 0;
                foreach (PrimaryFieldInfo curField in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
                {
                    colList[index] = tableFind.Columns[curField.FieldName];
                    ++index;
                }

                tableFind.PrimaryKey = colList;
            }

            return true;
        }

        /// <summary>
        /// 处理集合
        /// </summary>
        /// <param name="index">第index批次</param>
        /// <param name="tableBatchGet"></param>
        /// <returns></returns>
        bool batchOpTable(int index, DataTable tableBatchGet)
        {
            // Row range of the page at this index. With 200 rows per page, page 2 starts at row
            // 400 and ends before 600, clamped to the block size, so a 450-row block gives rows
            // 400-449, matching InitSqlClassObject's paging.
            int iBatchRowBegin = index * batchOpPageCount;   //起始行
            int iBatchRowEnd = iBatchRowBegin + batchOpPageCount;  //结束行

            if (iBatchRowEnd > curDataBlock.dtDataBlock.Rows.Count)
                iBatchRowEnd = curDataBlock.dtDataBlock.Rows.Count;

            DataRow curRow = null;
            RowUpdateState curExecState = RowUpdateState.NoNeedRun;
            for (int i = iBatchRowBegin; i < iBatchRowEnd; i++)
            {
                if (curTaskStruct.curRunState.ForceStop)
                    return true;

                // Each row is counted before it is written, as in NormalUpdate.
                treadRunProgress.OpRowCount++;
                curTableRunLogInfo.curUpdateTotal.OpRowCount++;

                curRow = curDataBlock.dtDataBlock.Rows[i];


                DataRow rowFind = null;
                // Rows that the page's target data does not contain are inserted, and found rows
                // are merged and updated. No BeforeRowSave event is raised on this path.
                if (!FindTargetDataRow(curRow, tableBatchGet, ref rowFind))
                {
                    curExecState = BatchInsertRow(curRow, tableBatchGet);
                }
                else
                {
                    curExecState = BatchUpdateRow(curRow, rowFind);
                }

                switch (curExecState)
                {
                    case RowUpdateState.Inserted:
                        treadRunProgress.OpInsertCount++;
                        curTableRunLogInfo.curUpdateTotal.OpInsertCount++;
                        break;

                    case RowUpdateState.Modify:
                        treadRunProgress.OpUpdateCount++;
                        curTableRunLogInfo.curUpdateTotal.OpUpdateCount++;
                        break;

                    case RowUpdateState.OpErr:
                        treadRunProgress.OpErrCount++;
                        curTableRunLogInfo.curUpdateTotal.OpErrCount++;
                        break;

                    case RowUpdateState.OpIgnore:
                        break;

                    case RowUpdateState.OPIgnoreNotSave:
                        treadRunProgress.OPIgnoreCount++;
                        curTableRunLogInfo.curUpdateTotal.OPIgnoreCount++;
                        break;

                    case RowUpdateState.NoNeedRun:
                        break;
                }

                // Success counting, the after-save and failure events, and the RowMarkUpdate mark
                // follow NormalUpdate, with i as the index into dtSoureData.
                if (curExecState != RowUpdateState.OpErr)
                {
                    treadRunProgress.OpSucCount++;

                    //行事件执行
                    if (curDataBlock.AfterRowSaveHaveEvent)
                    {
                        DataRow dataRowSource = null;
                        if (curDataBlock.dtSoureData != null && curDataBlock.dtSoureData.Rows.Count > 0)
                            dataRowSource = curDataBlock.dtSoureData.Rows[i];

                        CTableEventOp RowEvenOP 

                            = new CTableEventOp(curTaskStruct, 
                            this.GetTableMappingObject(curDataBlock.strTableID), dataRowSource, curRow);
                        
 
                        RowEvenOP.RunTableEven(TableEvent.AfterRowSave); 
                    }
                    //行事件执行

                    if (curDataBlock.InncrementSyn == InncrementSynType.RowMarkUpdate)
                        curDataBlock.dtSoureData.Rows[i][curDataBlock.InncrementSynField] = 1;
                }
                else
                {
                    //行事件执行
                    if (curDataBlock.RowSaveFailHaveEvent)
                    {
                        DataRow dataRowSource = null;
                        if (curDataBlock.dtSoureData != null && curDataBlock.dtSoureData.Rows.Count > 0)
                            dataRowSource = curDataBlock.dtSoureData.Rows[i];

                        CTableEventOp RowEvenOP = new CTableEventOp(curTaskStruct,
                            GetTableMappingObject(curDataBlock.strTableID), dataRowSource, curRow);
                        RowEvenOP.RunTableEven(TableEvent.RowSaveFail);
                    }
                    //行事件执行
                }
            }

            return true;
        }

        /// <summary>
        /// 查找目标库对应的行
        /// </summary>
        /// <param name="rowCur"></param>
        /// <param name="tableBatchGet"></param>
        /// <param name="rowFind"></param>
        /// <returns></returns>
        bool FindTargetDataRow(DataRow rowCur, DataTable tableBatchGet, ref DataRow rowFind)
        {
            // Collects the row's key values as text in PrimaryFieldList order and looks them up
            // through the PrimaryKey that GetBitchDataTable set. Returns false, leaving rowFind
            // null, when no row matches.
            object[] findVal = new object[curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count];

            int fildIndex = 0;
            foreach (PrimaryFieldInfo curFiled in curDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
            {
                findVal[fildIndex] = rowCur[curFiled.FieldName].ToString();
                ++fildIndex;
            }

            rowFind = tableBatchGet.Rows.Find(findVal);
            if (rowFind == null)
                return false;

            return true;
        }

        /// <summary>
        /// Reads the first cell of the count query's result. A failed query or an empty value
        /// returns false, which turns smart update off for the block, and the text is otherwise
        /// parsed as an int.
        /// </summary>
        bool GetOpTableCount(FixQuerySql curFixObjec, ref int GetRowCount)
        {
            DataTable dtCount = new DataTable();
            if (!dbAccessTarget.GetDataTable(curFixObjec.strQueryCountSql, ref dtCount))
                return false;

            string strCount = dtCount.Rows[0][0].ToString();
            if (string.IsNullOrEmpty(strCount))
                return false;

            GetRowCount = int.Parse(strCount);

            return true;
        }

        DataRow FineDataRow(DataRow rowSource, string strCondtion, DataTable tableBatchGet)
        {
            DataRow rowCur = null;
            DataRow[] curRows = tableBatchGet.Select(strCondtion);
            if (curRows.Length == 0)
            {
                rowSource.SetAdded();
                tableOp.ImportRow(rowSource);
                return null;
            }
            else if (curRows.Length > 1)
            {
                tableOp.ImportRow(rowSource);
                return null;
            }

            rowCur = curRows[0];
            return rowCur;
        }

        /// <summary>
        /// 更新数据行
        /// </summary>
        /// <param name="rowSource"></param>
        /// <param name="rowSourceTarget"></param>
        /// <param name="rowTarget"></param>
        /// <returns></returns>
        RowUpdateState UpdateDataToRow(DataRow rowSource, DataRow rowSourceTarget, ref DataRow rowTarget)
        {
            // Merge for the batched path that leaves the fetched row untouched. At the first
            // differing column the fetched row is copied with ImportRow into a one-row clone of
            // its table, and all changes go onto that copy, which is returned in rowTarget.
            // ImportRow keeps the row's versions, so the copy's original values are still the
            // stored ones that GetUpdateSQL needs. With no difference rowTarget stays null.
            bool bHaveDiff = false;
            foreach (DataColumn curCol in rowSourceTarget.Table.Columns)
            {
                if (!JugeDataRowInBuffer.CompareObject(rowSource[curCol.ColumnName], rowSourceTarget[curCol.ColumnName]))
                {
                    if (!bHaveDiff)
                    {
                        DataTable curDataTable = new DataTable();
                        curDataTable = rowSourceTarget.Table.Clone();
                        curDataTable.ImportRow(rowSourceTarget);
                        rowTarget = curDataTable.Rows[0];
                    }
                    rowTarget[curCol.ColumnName] = rowSource[curCol.ColumnName];
                    bHaveDiff = true;
                }
            }

            if (!bHaveDiff)
                return RowUpdateState.OPIgnoreNotSave;

            return RowUpdateState.Modify;
        }

        /// <summary>
        /// Inserts a row that the page's target data did not contain. On failure an empty clone of
        /// the page table goes to OpErrUpdate, which adds the row to it and tries UpdateDateTable.
        /// Success there still counts as Inserted; otherwise the row is an error and is logged
        /// within the error limit.
        /// </summary>
        RowUpdateState BatchInsertRow(DataRow rowCur, DataTable tableBatchGet)
        {
            RowUpdateState curState = RowUpdateState.NoNeedRun;
            bool reState = true;

            string strInsertSql = GetInsertSQL(rowCur);
            if (strInsertSql == "!BLOB!")
            {
                reState = InsertBlobSQL(rowCur);
            }
            else
                reState = dbAccessTarget.ExecSql(strInsertSql);

            if (!reState)
            {
                DataTable curDataTable = tableBatchGet.Clone();

                string strSQL = "";
                string strQuerySql = GetQuerySqlStr(rowCur, ref strSQL);

                if (!OpErrUpdate(rowCur, curDataTable, strQuerySql))
                {
                    curState = RowUpdateState.OpErr;

                    this.updateErrCounrt++;
                    if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                    {
                        string strSourceQuerySql = GetSourceQuerySQLCondtion(strSQL);
                        curTaskStruct.logInfo.WriteLog(
                            curDataBlock.strSourceTableName,
                            strSourceQuerySql, "目标表" + curDataBlock.strTargetTableName +
                            " 执行插入语句出错,Sql=\r\n" + strInsertSql + "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                    }

                    if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                    {
                        curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                    }
                }
                else
                {
                    curState = RowUpdateState.Inserted;
                }
            }
            else
            {
                curState = RowUpdateState.Inserted;
            }

            return curState;
        }

        /// <summary>
        /// Updates a row found in the page. The row is merged into a detached copy, the update is
        /// built from that copy, and UpdateBlobRowEx runs instead when the sentinel comes back. On
        /// failure a second copy of the merged row, in its own cloned table, goes to OpErrUpdate,
        /// and success there still counts as Modify.
        /// </summary>
        RowUpdateState BatchUpdateRow(DataRow rowCur, DataRow rowSourceTarget)
        {
            DataRow rowTarget = null;            
            bool reState = true;

            //1:加载源
            RowUpdateState curState = RowUpdateState.NoNeedRun;
            curState = UpdateDataToRow(rowCur, rowSourceTarget, ref rowTarget);

            if (curState == RowUpdateState.OPIgnoreNotSave)
                return curState;

            curState = RowUpdateState.Modify;

            string strUpdateSql = GetUpdateSQL(rowTarget);
            if (strUpdateSql == "")
                return RowUpdateState.OPIgnoreNotSave;

            if (strUpdateSql == "!BLOB!")
            {
                reState = UpdateBlobRowEx(rowTarget);
            }
            else
                reState = dbAccessTarget.ExecSql(strUpdateSql);

            if (!reState)
            {
                DataTable curDataTable = rowTarget.Table.Clone();

                curDataTable.ImportRow(rowTarget);

                string strSQL = "";
                // The key condition is built here only to find the source-side query for the log;
                // the fallback builds its own lookup query from the same row.
                string strQuerySql = GetQuerySqlStr(rowCur, ref strSQL);

                if (!OpErrUpdate(rowCur, curDataTable, strQuerySql))
                {
                    curState = RowUpdateState.OpErr;

                    this.updateErrCounrt++;
                    if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                    {
                        string strSourceQuerySql = GetSourceQuerySQLCondtion(strSQL);
                            curTaskStruct.logInfo.WriteLog(
                            curDataBlock.strSourceTableName,
                            strSourceQuerySql, "目标表" + curDataBlock.strTargetTableName +
                            " 执行修改语句出错,Sql=\r\n" + strUpdateSql + "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                    }

                    if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                    {
                        curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                    }
                }
                else
                {
                    curState = RowUpdateState.Modify;
                }
            }
            else
            { 
                curState = RowUpdateState.Modify;
            }

            return curState;
        }

        /// <summary>
        /// Second attempt after a failed statement. It takes the first row of dtQuery, or a new row
        /// when the table is empty, and copies every dtQuery column into it from curRow. A new row
        /// is then added to the table. The table goes to UpdateDateTable together with a fresh key
        /// query for curRow, and the method returns that call's result. curRow must contain each
        /// dtQuery column.
        /// </summary>
        bool OpErrUpdate(DataRow curRow, DataTable dtQuery, string strSql)
        {
            DataRow newRow = null;
            if (dtQuery.Rows.Count == 0)
            {
                newRow = dtQuery.NewRow();
            }
            else
            {
                newRow = dtQuery.Rows[0];
            }

            foreach (DataColumn curCol in dtQuery.Columns)
            {
                newRow[curCol.ColumnName] = curRow[curCol.ColumnName];
            }
            if (dtQuery.Rows.Count == 0)
            {
                dtQuery.Rows.Add(newRow);
            }

            string strSQL = "";
            string strQuerySql = GetQuerySqlStr(curRow, ref strSQL);
            if (!dbAccessTarget.UpdateDateTable(dtQuery, strQuerySql))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region 缓冲区操作

        /// <summary>
        /// Buffer path: builds the buffer helper from the connection, the block and curFieldInfo,
        /// then runs NormalUpdate, which sends each row to OpBufferDataRow because opJugeBuffer is
        /// now set.
        /// </summary>
        void BufferUpdate()
        {
            opJugeBuffer = new JugeDataRowInBuffer(dbAccessTarget, curDataBlock, curFieldInfo);
            NormalUpdate();
        }


        /// <summary>
        /// Writes one row through the buffer helper. GetExecSQL returns the statement, and its out
        /// state says whether the row is an insert, an update or unchanged; unchanged rows return
        /// at once. Inserts and updates each get one OpErrUpdate attempt, using the table that
        /// GetNeedUpdateDataTable gives for the row. Any other state is returned without running
        /// SQL.
        /// </summary>
        RowUpdateState OpBufferDataRow(DataRow curRow)
        {
            bool reState = true;
            DataTable dtQuery = null;

            RowUpdateState curState = RowUpdateState.NoNeedRun;
            string strExecSql = opJugeBuffer.GetExecSQL(curRow, out curState);
            if (curState == RowUpdateState.OPIgnoreNotSave)
                return curState;

            if (curState == RowUpdateState.Inserted)
            {
                if (strExecSql == "!BLOB!")
                {
                    reState = InsertBlobSQL(curRow);
                }
                else
                    reState = dbAccessTarget.ExecSql(strExecSql);

                if (!reState)
                {
                    // After a failed insert, the helper supplies a table for the row, and
                    // OpErrUpdate fills it with the row's values and tries UpdateDateTable.
                    dtQuery = opJugeBuffer.GetNeedUpdateDataTable(curRow);

                    if (!OpErrUpdate(curRow, dtQuery, strExecSql))
                    {
                        curState = RowUpdateState.OpErr;

                        this.updateErrCounrt++;
                        if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            // The key condition, and from it the source-side query, is built only
                            // when a detailed log line is going to be written.
                            string strSQL = "";
                            string strQuerySql = GetQuerySqlStr(curRow, ref strSQL);
                            string strSourceQuerySql = GetSourceQuerySQLCondtion(strSQL);
                            curTaskStruct.logInfo.WriteLog(
                                curDataBlock.strSourceTableName,
                                strSourceQuerySql,
                                "目标表" + curDataBlock.strTargetTableName +
                                " 执行插入语句出错,Sql=\r\n" + strExecSql +
                                "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                        }

                        if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                        }
                    }
                }

                return curState;
            }

            if (curState == RowUpdateState.Modify)
            {
                if (strExecSql == "!BLOB!")
                {
                    // For the sentinel, the parameterized update runs on the first row of the
                    // table the helper gives for this row.
                    dtQuery = opJugeBuffer.GetNeedUpdateDataTable(curRow);

                    reState = UpdateBlobRowEx(dtQuery.Rows[0]);
                }
                else
                    reState = dbAccessTarget.ExecSql(strExecSql);


                if (!reState)
                {
                    dtQuery = opJugeBuffer.GetNeedUpdateDataTable(curRow);

                    if (!OpErrUpdate(curRow, dtQuery, strExecSql))
                    {
                        curState = RowUpdateState.OpErr;

                        this.updateErrCounrt++;
                        if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            string strSQL = "";
                            string strQuerySql = GetQuerySqlStr(curRow, ref strSQL);
                            string strSourceQuerySql = GetSourceQuerySQLCondtion(strSQL);
                            curTaskStruct.logInfo.WriteLog(
                            curDataBlock.strSourceTableName,
                            strSourceQuerySql,
                            "目标表" + curDataBlock.strTargetTableName +
                            " 执行修改语句出错,Sql=\r\n" + strExecSql +
                            "\r\n报错信息：\r\n" + dbAccessTarget.ErrMsg);
                        }

                        if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                        {
                            curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前表停止写入错误的操作信息");
                        }
                    }
                }

                return curState;
            }

            return curState;
        }

        #endregion

        #region 数据查询条件转换方法
        /// <summary>
        /// 获取原始数据库记录查询SQL
        /// </summary>
        /// <param name="strTargetQueryCondtion"></param>
        /// <returns></returns>
        string GetSourceQuerySQLCondtion(string strTargetQueryCondtion)
        {
            // The condition converter is created on first use and kept for the rest of this
            // instance. It turns a target key condition into a source-side query for error log
            // entries.
            if (opQueryConditionTransformation == null)
            {
                opQueryConditionTransformation = new DataQueryConditonOp(this.curTaskStruct, this.curDataBlock);
            }

            return opQueryConditionTransformation.GetSourceQuerySQL(strTargetQueryCondtion);
        }
        #endregion
    }

}
