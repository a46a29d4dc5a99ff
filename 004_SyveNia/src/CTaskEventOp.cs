/*
 * Runs task-wide events for a given trigger. RunTaskEven walks the task's event configuration in
 * order, and for each matching trigger either runs custom SQL or fills a task variable from a
 * query's first cell. SQL goes through CSqlVarDisplace without a row, so only task variables are
 * substituted. Each side's DBAccess is created on first use and reused for later events on this
 * instance. Handler errors are logged to the task log, not thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TeldeZa;
using ETLWebInterface;
using LorlaLio.DBAccess;

namespace SyveNia
{
    /// <summary>
    /// 执行事件处理类(执行任务整个阶段的事件)
    /// </summary>
    public class CTaskEventOp
    {
        /// <summary>
        /// This class runs events for the whole task. Only ExecSQL and SetVarBySQL are handled.
        /// There is no row here, so ModifyFieldValueBySource events are ignored.
        /// </summary>
        CTaskRunInfoStruct curTaskStruct;
        /// <summary>
        /// Cached connection for Source-directed events, built with NeedThrowException off so
        /// failures return false instead of throwing.
        /// </summary>
        private LorlaLio.DBAccess.DBAccess dbAccess_Source = null;
        private LorlaLio.DBAccess.DBAccess dbAccess_Target = null;
        public CTaskEventOp(CTaskRunInfoStruct curTaskStruct)
        {
            this.curTaskStruct = curTaskStruct;
        }

        /// <summary>
        /// 执行所有任务事件
        /// </summary>
        /// <param name="curTaskEven">任务事件</param>
        public void RunTaskEven(TaskEvent curTaskEven)
        {
            // Order comes from the configuration list. A SetVarBySQL event placed earlier can
            // therefore feed a variable into a later ExecSQL event on the same trigger, because
            // GetRealSQL reads the variable list each time it runs.
            foreach (TaskRunEvent curTaskRunEven in curTaskStruct.TaskConfigStructInfo.TaskEvenInfoConfig.TaskRunEvent)
            {
                if (!(curTaskRunEven.EventTigger == curTaskEven))
                {
                    continue;
                }

                switch (curTaskRunEven.EventFunction)
                {
                    case EventFunction.ExecSQL: //执行SQL语句
                        this.ExecSQLFunction(curTaskRunEven);
                        break;
                    case EventFunction.SetVarBySQL: //根据查询语句为变量赋值
                        this.SetVarFromSql(curTaskRunEven);
                        break;
                }
            }
        }

        /// <summary>
        /// 根据自定义SQL语句执行
        /// </summary>
        /// <param name="curEven">执行事件配置</param>
        private void ExecSQLFunction(TaskRunEvent curEven)
        {
            string curCustomSQL = curEven.CurstomSQL;

            string strRealSQL = "";
            try
            {
                // Directions other than Source and Target match no case and run nothing.
                switch (curEven.EventsTarget)
                {
                    case DataDirectionType.Source:
                        // The replacer is created per event, so it always sees the variable values
                        // current at this moment.
                        CSqlVarDisplace curVarDisplaceS = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Source.curDBKind);
                        strRealSQL = curVarDisplaceS.GetRealSQL(curCustomSQL);
                        if (dbAccess_Source == null)
                        {
                            dbAccess_Source = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);
                            dbAccess_Source.NeedThrowException = false;
                        }
                        // Unlike the table-level handler, a failed statement here is logged as
                        // ProgramError rather than as a SQL execution error.
                        if (!dbAccess_Source.ExecSql(strRealSQL))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行自定义SQL语句【" + strRealSQL + "】有误,错误信息:" + dbAccess_Source.ErrMsg);
                        }
                        break;
                    case DataDirectionType.Target:
                        // Target mirrors Source, using the task's target database kind and
                        // connection string and this object's cached target DBAccess.
                        CSqlVarDisplace curVarDisplaceT = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind);
                        strRealSQL = curVarDisplaceT.GetRealSQL(curCustomSQL);
                        if (dbAccess_Target == null)
                        {
                            dbAccess_Target = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
                            dbAccess_Target.NeedThrowException = false;
                        }
                        if (!dbAccess_Target.ExecSql(strRealSQL))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行自定义SQL语句【" + strRealSQL + "】有误,错误信息:" + dbAccess_Target.ErrMsg);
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
        /// <param name="curEven">赋值事件配置</param>
        private void SetVarFromSql(TaskRunEvent curEven)
        {
            // Runs a query on the chosen side and stores the first cell of its result in the
            // variable named by ModifyObject.
            string curCustomSQL = curEven.CurstomSQL;
            string curModifyObject = curEven.ModifyObject;

            DataTable dt = new DataTable();
            string strRealSQL = "";
            try
            {
                switch (curEven.EventsTarget)
                {
                    case DataDirectionType.Source:
                        CSqlVarDisplace curVarDisplaceS = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Source.curDBKind);
                        strRealSQL = curVarDisplaceS.GetRealSQL(curCustomSQL);
                        if (dbAccess_Source == null)
                        {
                            dbAccess_Source = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Source.curDBKind, curTaskStruct.dbAccess_Source.ConnStr);
                            dbAccess_Source.NeedThrowException = false;
                        }
                        // A failure is logged, and the method still goes on to the row check
                        // below.
                        if (!dbAccess_Source.GetDataTable(strRealSQL, ref dt))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行语句【" + strRealSQL + "】赋值有误,错误信息:" + dbAccess_Source.ErrMsg);
                        }
                        break;
                    case DataDirectionType.Target:
                        CSqlVarDisplace curVarDisplaceT = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind);
                        strRealSQL = curVarDisplaceT.GetRealSQL(curCustomSQL);
                        if (dbAccess_Target == null)
                        {
                            dbAccess_Target = new LorlaLio.DBAccess.DBAccess(curTaskStruct.dbAccess_Target.curDBKind, curTaskStruct.dbAccess_Target.ConnStr);
                            dbAccess_Target.NeedThrowException = false;
                        }
                        if (!dbAccess_Target.GetDataTable(strRealSQL, ref dt))
                        {
                            //写失败日志
                            curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行语句【" + strRealSQL + "】赋值有误,错误信息:" + dbAccess_Target.ErrMsg);
                        }
                        break;
                }
                string strRealSqlValue = "";
                // With no rows, the variable keeps its previous value and a message is logged.
                if (dt.Rows.Count == 0)
                {
                    curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "执行语句的结果集中没有找到值，请检查SQL语句");
                }
                else
                {
                    // Unlike the table-level version, an empty or DBNull first cell is stored as
                    // an empty string, with no Null substitution for string variables. A query
                    // returning 0 stores "0".
                    strRealSqlValue = dt.Rows[0][0].ToString();
                    curTaskStruct.varList.SetVarValue(curModifyObject, strRealSqlValue);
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
