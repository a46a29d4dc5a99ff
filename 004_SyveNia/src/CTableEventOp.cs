/*
 * Runs the configured events of one table mapping when a table-level trigger fires. RunTableEven
 * filters the mapping's event list by trigger and dispatches each match: run custom SQL, set a
 * task variable from a query's first cell, or overwrite a column of the current source or target
 * row. SQL first passes through CSqlVarDisplace so task variables are substituted. The source and
 * target DBAccess objects are created on first use and reused by later events on the same
 * instance. Failures go to the task log instead of being thrown. SQLStruct is a plain holder of
 * three strings that all start empty.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using TeldeZa;
using ETLWebInterface;
using LorlaLio.DBAccess;

namespace SyveNia
{
    /// <summary>
    /// 事件操作的SQL命令结构
    /// </summary>
    public class SQLStruct
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName;
        /// <summary>
        /// 要更改的字段信息结构
        /// </summary>
        public string FieldInfo;
        /// <summary>
        /// 更改的条件
        /// </summary>
        public string Condition;

        /// <summary>
        /// Starts every field as an empty string rather than null, so string operations on a fresh
        /// instance do not meet null.
        /// </summary>
        public SQLStruct()
        {
            TableName = "";
            FieldInfo = "";
            Condition = "";
        }
    }

    /// <summary>
    /// 执行事件处理类
    /// </summary>
    public class CTableEventOp
    {
        CTaskRunInfoStruct curTaskStruct;
        string EventTableID;
        DataRow curOpRowSourceTable;
        DataRow curOpRowTargetTable;
        /// <summary>
        /// Created on the first Source-directed event and kept for the life of this object.
        /// NeedThrowException is turned off, so failures come back as false with the reason in
        /// ErrMsg.
        /// </summary>
        LorlaLio.DBAccess.DBAccess dbAccess_Source = null;
        LorlaLio.DBAccess.DBAccess dbAccess_Target = null;
        /// <summary>
        /// Mapping whose TaskTableEvenConfig list drives RunTableEven; when it is null,
        /// RunTableEven returns at once.
        /// </summary>
        TableMapping curTableConfig;

        /// <summary>
        /// Looks the mapping up by ID and leaves both rows null; only the four-argument constructor
        /// supplies the rows that ModifyFieldValue writes into.
        /// </summary>
        public CTableEventOp(CTaskRunInfoStruct curTaskStruct, string EventTableID)
        {
            this.curTaskStruct = curTaskStruct;
            this.EventTableID = EventTableID;
            curTableConfig = curTaskStruct.GetSpecTableMappingConfig(EventTableID);
        }

        /// <summary>
        /// Takes the mapping directly, together with the source and target rows being transferred,
        /// which ModifyFieldValue edits in place.
        /// </summary>
        public CTableEventOp(CTaskRunInfoStruct curTaskStruct, TableMapping curTableConfig, DataRow curOpRowSourceTable, DataRow curOpRowTargetTable)
        {
            this.curTaskStruct = curTaskStruct;
            this.curOpRowTargetTable = curOpRowTargetTable;
            this.curOpRowSourceTable = curOpRowSourceTable;
            this.curTableConfig = curTableConfig;
        }

        /// <summary>
        /// 执行数据传送的事件操作
        /// </summary>
        /// <param name="curTableEven">表事件</param>
        public void RunTableEven(TableEvent curTableEven)
        {
            // Events run in configured order, each only when its trigger matches. Each handler
            // catches and logs its own errors, so one failing event does not stop the rest.
            // Functions not listed below are ignored.
            // 文件夹数据源的任务不做分表设置，其数据块的表不在任务中，没有表事件
            if (curTableConfig == null) return;
            foreach (TableEvenConfig curTableEvenConfig in curTableConfig.TaskTableEvenConfig)
            {
                if (!(curTableEvenConfig.EventTigger == curTableEven))
                {
                    continue;
                }

                switch (curTableEvenConfig.EventFunction)
                {
                    case EventFunction.ExecSQL: //执行SQL语句
                        this.ExecSQLFunction(curTableEvenConfig);
                        break;
                    case EventFunction.SetVarBySQL: //根据查询语句为变量赋值
                        this.SetVarFromSql(curTableEvenConfig);
                        break;
                    case EventFunction.ModifyFieldValueBySource: //根据源库字段修改值
                        this.ModifyFieldValue(curTableEvenConfig);
                        break;
                }
            }
        }

        /// <summary>
        /// 根据自定义SQL语句执行
        /// </summary>
        /// <param name="curEvenConfig">执行事件配置</param>
        private void ExecSQLFunction(TableEvenConfig curEvenConfig)
        {
            // EventsTarget chooses which database the SQL runs on; a direction other than Source
            // or Target matches no case and nothing runs.
            DataDirectionType curDataDriection = curEvenConfig.EventsTarget;
            string curCustomSQL = curEvenConfig.CurstomSQL;

            string strRealSQL = "";
            try
            {
                switch (curDataDriection)
                {
                    case DataDirectionType.Source:
                        // The replacer gets no row, so only task variables are substituted, using
                        // the source database kind.
                        CSqlVarDisplace curSourceVarDisplace = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Source.curDBKind);
                        strRealSQL = curSourceVarDisplace.GetRealSQL(curCustomSQL);
                        // Built once per instance, so several events firing on the same trigger
                        // share one DBAccess.
                        if (dbAccess_Source == null)
                        {
                            dbAccess_Source = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);
                            dbAccess_Source.NeedThrowException = false;
                        }

                        // With exceptions off, a failed statement returns false; its ErrMsg is
                        // logged as a SQL execution error.
                        if (!dbAccess_Source.ExecSql(strRealSQL))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "执行自定义SQL语句【" + strRealSQL + "】有误,错误信息:" + dbAccess_Source.ErrMsg);
                        }
                        break;
                    // Mirrors the Source branch against the task's target connection settings and
                    // this object's own cached target DBAccess.
                    case DataDirectionType.Target:
                        CSqlVarDisplace curTargetVarDisplace = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind);
                        strRealSQL = curTargetVarDisplace.GetRealSQL(curCustomSQL);
                        if (dbAccess_Target == null)
                        {
                            dbAccess_Target = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
                            dbAccess_Target.NeedThrowException = false;
                        }

                        if (!dbAccess_Target.ExecSql(strRealSQL))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "执行自定义SQL语句【" + strRealSQL + "】有误,错误信息:" + dbAccess_Target.ErrMsg);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                //写日志程序
                curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行自定义SQL语句【" + strRealSQL + "】出错,出错原因:" + ex.Message);
            }
        }

        /// <summary>
        /// 根据查询语句为变量赋值
        /// </summary>
        /// <param name="curEvenConfig">赋值事件配置</param>
        private void SetVarFromSql(TableEvenConfig curEvenConfig)
        {
            // Runs a query on the chosen side and stores the first cell of its result in the
            // variable named by ModifyObject.
            DataDirectionType curDataDriection = curEvenConfig.EventsTarget;
            string curCustomSQL = curEvenConfig.CurstomSQL;
            string curModifyObject = curEvenConfig.ModifyObject;

            DataTable dt = new DataTable();
            string strRealSQL = "";
            try
            {
                switch (curDataDriection)
                {
                    case DataDirectionType.Source:
                        CSqlVarDisplace curSourceVarDisplace = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Source.curDBKind);
                        strRealSQL = curSourceVarDisplace.GetRealSQL(curCustomSQL);
                        if (dbAccess_Source == null)
                        {
                            dbAccess_Source = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);
                            dbAccess_Source.NeedThrowException = false;
                        }
                        // A failed query is only logged here; execution continues to the row check
                        // below.
                        if (!dbAccess_Source.GetDataTable(strRealSQL, ref dt))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "执行语句【" + strRealSQL + "】赋值有误,错误信息:" + dbAccess_Source.ErrMsg);
                        }
                        break;
                    case DataDirectionType.Target:
                        CSqlVarDisplace curTargetVarDisplace = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind);
                        strRealSQL = curTargetVarDisplace.GetRealSQL(curCustomSQL);
                        if (dbAccess_Target == null)
                        {
                            dbAccess_Target = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
                            dbAccess_Target.NeedThrowException = false;
                        }
                        if (!dbAccess_Target.GetDataTable(strRealSQL, ref dt))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, "执行语句【" + strRealSQL + "】赋值有误,错误信息:" + dbAccess_Target.ErrMsg);
                        }
                        break;
                }
                string strRealSqlValue = "";
                // Zero rows leaves the variable untouched and only logs a message.
                if (dt.Rows.Count == 0)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行语句的结果集中没有找到值，请检查SQL语句");
                }
                else
                {
                    // Only the first cell counts: a 3-row, 2-column result with [0][0] = 17 sets
                    // the variable to "17". A DBNull cell converts to an empty string.
                    strRealSqlValue = dt.Rows[0][0].ToString();
                    if (string.IsNullOrEmpty(strRealSqlValue))
                    {
                        // For an empty value, the task's variable configuration is searched for
                        // ModifyObject. If that variable's type name is the string label, the
                        // literal text Null is stored instead; variables of other types keep the
                        // empty value.
                        foreach (VariableConfig CurVarConfig in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList)
                        {
                            if (CurVarConfig.VarName == curModifyObject)
                            {
                                if (CurVarConfig.VarTypeName == "字符串")
                                {
                                    strRealSqlValue = "Null";
                                }
                            }
                        }
                    }
                    // The value is stored even when empty, overwriting whatever the variable held
                    // before.
                    curTaskStruct.varList.SetVarValue(curModifyObject, strRealSqlValue);
                }

            }
            catch (Exception ex)
            {
                //写日志程序
                curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, ex.Message);
            }
        }

       

        /// <summary>
        /// 行事件：修改列
        /// </summary>
        /// <param name="curEvenConfig">修改列事件配置</param>
        private void ModifyFieldValue(TableEvenConfig curEvenConfig)
        {
            // Overwrites one column of the current source or target row with the configured
            // ModifyValue.
            DataDirectionType curDataDirection = curEvenConfig.EventsTarget;
            string curCustomSQL = curEvenConfig.CurstomSQL;
            string curModifyObject = curEvenConfig.ModifyObject;
            string strRealValue = curEvenConfig.ModifyValue;

            // A leading @ marks a variable reference: "@BatchNo" is stripped to "BatchNo", and
            // that variable's current value is taken from the task list. Any other text is written
            // literally.
            if (strRealValue.StartsWith("@"))
            {
                strRealValue = strRealValue.Substring(1);
                strRealValue = curTaskStruct.varList.GetVarValue(strRealValue);
            }
            DataTable dt = new DataTable();
            try
            {
                switch (curDataDirection)
                {
                    case DataDirectionType.Source:
                        // A column missing from the row is skipped silently. The assignment goes
                        // through DataRow, so the string is converted to the column's type, and a
                        // conversion failure is caught and logged below.
                        if (curOpRowSourceTable.Table.Columns.Contains(curModifyObject))
                        {
                            curOpRowSourceTable[curModifyObject] = strRealValue;
                        }

                        break;
                    case DataDirectionType.Target:
                        if (curOpRowTargetTable.Table.Columns.Contains(curModifyObject))
                        {
                            curOpRowTargetTable[curModifyObject] = strRealValue;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                //写日志程序
                curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, ex.Message);
            }
        }
    }
}
