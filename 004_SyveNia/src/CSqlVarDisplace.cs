/*
 * Turns SQL containing parameter placeholders into runnable SQL. SQLParameReplaceClass lists the
 * parameters, and each one is resolved from the task's variable list. A column of the same name in
 * the optional current row overrides that value, and the filled array goes back to OPSQL for
 * substitution. The SQL comes back unchanged when it has no parameters or the task has no variable
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using LorlaLio.DBAccess;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 进行参数替换
    /// </summary>
    public class CSqlVarDisplace
    {
        /// <summary>
        /// Supplies the variable list that parameter names are resolved against.
        /// </summary>
        private CTaskRunInfoStruct curTaskStruct;
        private DBKind curDBKind;
        /// <summary>
        /// Optional row: when set, its columns take precedence over task variables of the same
        /// name.
        /// </summary>
        private DataRow rowCur = null;
        /// <summary>
        /// 构造参数替换类
        /// </summary>
        /// <param name="curTaskStruct">任务运行信息</param>
        /// <param name="curDBKind">数据库类型</param>
        public CSqlVarDisplace(CTaskRunInfoStruct curTaskStruct, DBKind curDBKind)
        {
            this.curTaskStruct = curTaskStruct;
            this.curDBKind = curDBKind;
        }

        public CSqlVarDisplace(CTaskRunInfoStruct curTaskStruct, DBKind curDBKind, DataRow rowCur)
        {
            this.curTaskStruct = curTaskStruct;
            this.curDBKind = curDBKind;
            this.rowCur = rowCur;
        }

        /// <summary>
        /// 获取替换SourceDB变量后的真实SQL语句
        /// </summary>
        /// <param name="strSourceSQL">SourceDB数据源SQL</param>
        /// <returns>返回值</returns>
        public string GetRealSQL(string strSourceSQL)
        {
            //获取执行参数
            string strRealSQL = "";
            // One replacer, built for the current database kind, both finds the parameters and
            // later substitutes them.
            SQLParameReplaceClass OperaSql = new SQLParameReplaceClass("", curDBKind);
            List<string> lstParams = OperaSql.GetParamList(strSourceSQL);
            if (lstParams.Count == 0)
            {
                return strSourceSQL;
            }

            if (curTaskStruct.varList == null)
            {
                return strSourceSQL;
            }

            // Slots follow the order GetParamList returned, which is the order OPSQL receives them
            // in.
            SQLParams[] curSqlParams = new SQLParams[lstParams.Count];
            int i = 0;
            string strRealParamValue = "";  //真实参数值
            foreach (string strParam in lstParams)
            {
                //根据参数得到参数值
                SQLParams curSqlParam = new SQLParams();
                curSqlParam = curTaskStruct.varList.GetSqlParam(strParam);

                // The row value is written into ParamValue of the param returned for this name. So
                // a row with column ID = 42 makes parameter ID become 42, whatever the task
                // variable held.
                if (rowCur != null)
                {
                    if (rowCur.Table.Columns.Contains(strParam))
                    {
                        strRealParamValue = rowCur[strParam].ToString();
                        curSqlParam.ParamValue = strRealParamValue;
                    }
                }

                curSqlParams[i++] = curSqlParam;
            }
            //对参数赋值
            strRealSQL = OperaSql.OPSQL(strSourceSQL, curSqlParams, false);
            return strRealSQL;
        }
    }
}
