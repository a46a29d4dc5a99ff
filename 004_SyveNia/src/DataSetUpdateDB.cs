/*
 * Saves one data block to the target database row by row through DataTable round trips.
 * BeginExecute walks dtDataBlock and fires the optional before-save, after-save and save-failure
 * events. It counts each outcome in both the thread's TreadRunProgress and its own
 * TableRunLogInfo. For each row it calls OpDataRow, which skips rows found unchanged in the
 * optional target buffer. OpDataRow then selects the target row by primary key and copies values
 * into it, or into a new row when none exists. It saves the DataTable back with the same select
 * text. Failures increase updateErrCounrt, which caps how many are logged. With RowMarkUpdate,
 * each successful row also marks its source row, which CDataBlockUpdateToDB writes back
 * afterwards.
 */
using System;
using System.Linq;
using LorlaLio.DBAccess;
using ETLWebInterface;
using System.Data;

namespace SyveNia
{
    /// <summary>
    /// 通过数据集合方式保存到数据库中去，这种方式效率低
    /// </summary>
    public class DataSetUpdateDB
    {
        private DBAccess dbAccessTarget; //当前目标数据库对象
        private CTaskRunInfoStruct curTaskStruct;  //当前任务配置信息
        private String strErrMsg;  //执行的错误消息
        private CNeedSaveDataBlock curDataBlock;  //当前数据集合
        /// <summary>
        /// Counts both query and save failures for this block and is compared with
        /// TableErrLogLimite to cap logging.
        /// </summary>
        private int updateErrCounrt; //更新失败的计数
        private TreadRunProgress treadRunProgress;  //线程执行进度信息
        private JugeDataRowInBuffer opJugeBuffer; //对数据缓冲中进行判断的方法

        /// <summary>
        /// BeginExecute creates this anew; CDataBlockUpdateToDB reads it after BeginExecute
        /// returns.
        /// </summary>
        public TableRunLogInfo curTableRunLogInfo; //当前的日志信息
        /// <summary>
        /// Created on the first logged save failure and reused for later ones.
        /// </summary>
        private DataQueryConditonOp opQueryConditionTransformation; //源数据到目标数据的查询条件转换


        public DataSetUpdateDB(DBAccess dbAccessTarget, CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, TreadRunProgress treadRunProgress)
        {
            this.dbAccessTarget = null;
            this.curTaskStruct = new CTaskRunInfoStruct();
            this.strErrMsg = "";
            this.curDataBlock = null;
            this.updateErrCounrt = 0;
            this.treadRunProgress = null;
            this.opJugeBuffer = null;
            this.curTableRunLogInfo = null;
            this.opQueryConditionTransformation = null;

            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessTarget = dbAccessTarget;
            this.treadRunProgress = treadRunProgress;
            // Without a target buffer every row is processed; with one, rows found unchanged in the
            // buffer are skipped.
            if (curDataBlock.dtTargetDBBuffer != null)
            {
                opJugeBuffer = new JugeDataRowInBuffer(dbAccessTarget, curDataBlock, null);
            }
        }

        /// <summary>
        /// 开始同步数据
        /// </summary>
        public void BeginExecute()
        {
            // A new log on each call, so calling BeginExecute again restarts the per-table counts;
            // the thread counters keep accumulating.
            curTableRunLogInfo = new TableRunLogInfo();
            curTableRunLogInfo.BeginTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            curTableRunLogInfo.TableName = curDataBlock.strSourceTableName;
            // curRow is the position in dtDataBlock.Rows and also indexes dtSoureData below. The
            // two tables must stay row-aligned: row n of one is row n of the other.
            int curRow = -1;
            foreach (DataRow rowOP in curDataBlock.dtDataBlock.Rows)
            {
                if (curTaskStruct.curRunState.ForceStop)
                {
                    // On ForceStop the rows so far stay counted, and the partly filled log is
                    // still returned to the caller.
                    return;
                }
                curRow++;
                //开始一条行记录的操作
                //如果有指定的事件则执行一个事件
                RowUpdateState opRowType;
                if (curDataBlock.BeforeRowSaveHaveEvent)
                {
                    // A new CTableEventOp is built for each row and each event fired.
                    CTableEventOp opEvent = new CTableEventOp(curTaskStruct, curDataBlock.strTableID);
                    opEvent.RunTableEven(TableEvent.BeforeRowSave);
                }

                //对操作信息进行统计
                this.treadRunProgress.OpRowCount++;
                curTableRunLogInfo.curUpdateTotal.OpRowCount++;

                // Possible results here are Inserted, Modify, OPIgnoreNotSave (skipped through the
                // buffer or unchanged) or OpErr (query or save failed).
                opRowType = OpDataRow(rowOP);

                switch (opRowType)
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
                        curTableRunLogInfo.curUpdateTotal.OpErrCount++;
                        treadRunProgress.OpErrCount++;
                        break;
                    case RowUpdateState.OpIgnore:

                        break;
                    case RowUpdateState.OPIgnoreNotSave:
                        curTableRunLogInfo.curUpdateTotal.OPIgnoreCount++;
                        treadRunProgress.OPIgnoreCount++;
                        break;
                    case RowUpdateState.NoNeedRun:
                        break;
                }

                // Every non-error row counts as a success, including rows that were skipped and
                // not written.
                if (opRowType != RowUpdateState.OpErr)
                {
                    treadRunProgress.OpSucCount++;
                    if (curDataBlock.AfterRowSaveHaveEvent)
                    {
                        CTableEventOp opEvent = new CTableEventOp(curTaskStruct, curDataBlock.strTableID);
                        opEvent.RunTableEven(TableEvent.AfterRowSave);
                    }
                    //将这个值设置当为已经更新过的
                    if (curDataBlock.InncrementSyn == InncrementSynType.RowMarkUpdate)
                    {
                        // For example, with curRow 3, dtSoureData.Rows[3][InncrementSynField]
                        // becomes 1. That change makes GetChanges non-null, so
                        // CDataBlockUpdateToDB saves the marks to the source.
                        curDataBlock.dtSoureData.Rows[curRow][curDataBlock.InncrementSynField] = 1;// 1表示已经同步过
                    }
                }
                else
                {

                    if (curDataBlock.RowSaveFailHaveEvent)
                    {
                        CTableEventOp opEvent = new CTableEventOp(curTaskStruct, curDataBlock.strTableID);
                        opEvent.RunTableEven(TableEvent.RowSaveFail);
                    }
                }


            }
        }

        /// <summary>
        /// 开始一条数据
        /// </summary>
        /// <param name="curRow"></param>
        private RowUpdateState OpDataRow(DataRow curRow)
        {
            RowUpdateState opRowType = RowUpdateState.NoNeedRun;

            //如果是条件判断不成功，直接跳出操作
            if (!NeedConditionOp(curRow))
            {
                // The row already exists unchanged in the target buffer, so it is skipped without
                // a target query.
                return RowUpdateState.OPIgnoreNotSave;
            }

            //构造查询SQL
            String strQueryCondition = "";
            // strQueryCondition keeps the bare primary-key condition so that a save failure can be
            // logged with the equivalent source-side condition.
            string strSql = this.GetQuerySqlStr(curRow, out strQueryCondition);

            //查询得到记录
            DataTable dtQuery = new DataTable();
            if (!dbAccessTarget.GetDataTable(strSql, ref dtQuery))
            {
                this.updateErrCounrt++;
                // With a limit of 3, failures 1 and 2 are logged in full, failure 3 writes the
                // one-off notice instead, and later failures are only counted.
                if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "执行目标写数据时发生错误！数据库表:" + this.curDataBlock.strTargetTableName + " 执行的SQL:" + strSql + ",错误消息:" + dbAccessTarget.ErrMsg);
                }

                if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前发生的错误次数较多，将忽略大部分的错误显示。");
                }

                // A failed lookup skips the save; nothing is written for this row.
                opRowType = RowUpdateState.OpErr; //操作异常
                return opRowType;
            }

            //查询结果进行修改判断
            opRowType = UpdateDataToRow(dtQuery, curRow);
            // An existing target row with no differing column needs no write, so the save is
            // skipped.
            if (opRowType == RowUpdateState.OPIgnoreNotSave)
            {
                return opRowType;
            }

            //保存修改后的数据集合到数据表中去
            if (!SaveDataTable(dtQuery, strSql))
            {
                // The same counter and cap apply as for query failures, so both kinds together use
                // up the logging limit.
                opRowType = RowUpdateState.OpErr;
                this.updateErrCounrt++;
                if (updateErrCounrt < curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                {
                    // The target-side key condition is translated into a source-side one, so the
                    // log names the source table and the row's condition there.
                    string strSourceQueryCondition = this.GetSourceQuerySQLCondtion(strQueryCondition);
                    curTaskStruct.logInfo.WriteLog(curDataBlock.strSourceTableName, strSourceQueryCondition, "执行目标写数据时发生错误！数据库表:" + this.curDataBlock.strTargetTableName + " 执行的SQL:" + strSql + ",错误消息:" + dbAccessTarget.ErrMsg);
                }

                if (updateErrCounrt == curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.InfoTip, "当前发生的错误次数较多，将忽略大部分的错误显示。");
                }

            }

            return opRowType;
        }

        /// <summary>
        /// 获取数据目标表的操作语句，先获取目标数据库中根据源数据行得到的查询语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private String GetQuerySqlStr(DataRow curRow, out string strQueryCondition)
        {
            //获取主键查询条件
            String strSql = "";
            // The key condition uses values from the source row but the target table's primary key
            // definition.
            GetRowQueryCondition rowQuery = new GetRowQueryCondition(curRow, this.curDataBlock.targetTablePrimaryInfo);
            string strPrimaryCondition = rowQuery.GetPrimaryQueryConditon();
            strQueryCondition = strPrimaryCondition;
            // With no target table name set, the source table name is queried in the target
            // database.
            if (String.IsNullOrEmpty(curDataBlock.strTargetTableName))
            {
                // For example, field list "A,B" and table T give "select A,B  from T where "
                // followed by the key condition.
                strSql = "select " + curDataBlock.strTargetUpdateFieldList + "  from " + curDataBlock.strSourceTableName + " where " + strPrimaryCondition;
            }
            else
            {
                strSql = "select " + curDataBlock.strTargetUpdateFieldList + "  from " + curDataBlock.strTargetTableName + " where " + strPrimaryCondition;
            }

            return strSql;
        }


        /// <summary>
        /// 将数据行更新到数据集中去
        /// </summary>
        /// <param name="curTable"></param>
        /// <param name="curRow"></param>
        /// <returns></returns>
        private RowUpdateState UpdateDataToRow(DataTable curTable, DataRow curRow)
        {
            RowUpdateState opRowType = RowUpdateState.NoNeedRun;
            //先进行插入判断
            DataRow updateRow = null;
            // No target row matches the key, so the row is inserted.
            if (curTable.Rows.Count == 0)
            {
                opRowType = RowUpdateState.Inserted;
                updateRow = curTable.NewRow();
                foreach (DataColumn dcol in curTable.Columns)
                {
                    // Each target column is read from the source row by the same name. A column in
                    // the target field list that the source row lacks makes the DataRow indexer
                    // throw ArgumentException.
                    updateRow[dcol.ColumnName] = curRow[dcol.ColumnName];
                }
                curTable.Rows.Add(updateRow);
            }
            else
            {
                bool hasModify = false;
                opRowType = RowUpdateState.Modify;
                // When the key matches several target rows, only the first is updated.
                updateRow = curTable.Rows[0];
                //执行修改
                foreach (DataColumn dcol in curTable.Columns)
                {
                    // Only columns that CompareObject reports as different are overwritten, and
                    // each one sets hasModify.
                    if (!JugeDataRowInBuffer.CompareObject(updateRow[dcol.ColumnName], curRow[dcol.ColumnName]))
                    {
                        updateRow[dcol.ColumnName] = curRow[dcol.ColumnName];
                        hasModify = true;
                    }
                }

                //如果没有修改
                if (!hasModify)
                {
                    // No column differed, so the caller skips the save and counts the row as
                    // ignored.
                    opRowType = RowUpdateState.OPIgnoreNotSave;
                }
            }

            return opRowType;
        }

        /// <summary>
        /// 将数据保存到数据表中去
        /// </summary>
        /// <param name="curTable"></param>
        /// <param name="strSql"></param>
        private bool SaveDataTable(DataTable curTable, string strSql)
        {
            // Writes the changed DataTable through the target connection, using the select that
            // loaded it. A false result makes OpDataRow report OpErr.
            return this.dbAccessTarget.UpdateDateTable(curTable, strSql);
        }


        /// <summary>
        /// 判断源记录目标库中是否记录存在
        /// </summary>
        /// <param name="rowJuge"></param>
        /// <returns></returns>
        private bool NeedConditionOp(DataRow rowJuge)
        {
            // With no buffer every row is processed; with one, a row found unchanged is skipped.
            if (opJugeBuffer == null) return true;

            // A match means the target buffer already holds this row unchanged, so OpDataRow skips
            // it without querying the target.
            bool ismatch = opJugeBuffer.JugeDataRowIsExsit(rowJuge, true);
            if (ismatch)
            {
                return false;
            }

            return true;
        }

        //获取源数据库中查询数据行 的SQL语句条件
        private string GetSourceQuerySQLCondtion(string strTargetQueryCondtion)
        {
            // The converter is built lazily on the first logged save failure and kept for the rest
            // of the block.
            if (opQueryConditionTransformation == null)
            {
                opQueryConditionTransformation = new DataQueryConditonOp(this.curTaskStruct, curDataBlock);
            }

            return opQueryConditionTransformation.GetSourceQuerySQL(strTargetQueryCondtion);
        }

    }
}
