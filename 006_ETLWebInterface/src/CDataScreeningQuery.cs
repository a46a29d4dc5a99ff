/*
 * Builds SQL text that selects the rows of one table which fail a screening condition, plus a
 * matching row-count query. The constructor reads the table's primary key and column structure
 * through the DBAccess object, and it throws if that fails. The public getters build an inner
 * select of row identifiers filtered by the field and range conditions. That identifier is rowid
 * on Oracle and Informix and the primary key columns elsewhere. The getters then wrap the inner
 * select in a "not in" test. Column metadata is captured once, in the constructor, for the columns
 * the conditions name, so later lookups find only those columns.
 */
using System;
using System.Linq;
using System.Text;
using LorlaLio.DBAccess;
using System.Data;

namespace ETLWebInterface
{
    /// <summary>
    /// 数据屏蔽查询类
    /// </summary>
    public class CDataScreeningQuery
    {

        #region 私有变量
        /// <summary>
        /// 数据库连接对象
        /// </summary>
        private LorlaLio.DBAccess.DBAccess _dbOp;
        /// <summary>
        /// 当前屏蔽条件
        /// </summary>
        private TableScreenCondition _curTableScreenCondition;
        /// <summary>
        /// 表的列信息
        /// </summary>
        private FieldInfo[] _FieldInfoArray;
        /// <summary>
        /// 表字段信息
        /// </summary>
        private FieldInfo[] _FieldInfoArray1;
        /// <summary>
        /// 错误信息
        /// </summary>
        private string _exceptionMsg;
        /// <summary>
        /// 是否通过
        /// </summary>
        private bool _valid;
        /// <summary>
        /// 表结构信息
        /// </summary>
        private DataTable _curTableStructure;
        /// <summary>
        /// 主键信息
        /// </summary>
        private TablePrimaryInfo _curTablePrimaryInfo;
        /// <summary>
        /// 表是不是有主键
        /// </summary>
        private bool _havePrimaryInfo;
        #endregion 私有变量



        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="opDB"></param>
        /// <param name="curTableCondition"></param>
        public CDataScreeningQuery(LorlaLio.DBAccess.DBAccess opDB, TableScreenCondition curTableCondition)
        {
            // Every field is reset first so that InitSql starts from known values;
            // _havePrimaryInfo starts true and InitSql clears it on database kinds other than
            // Oracle and Informix.
            _dbOp = null;
            _curTableScreenCondition = null;
            _FieldInfoArray = null;
            _FieldInfoArray1 = null;
            _exceptionMsg = "";
            _valid = true;
            _curTableStructure = null;
            _curTablePrimaryInfo = null;
            _havePrimaryInfo = true;

            _curTableScreenCondition = curTableCondition;
            _dbOp = opDB;
            // InitSql writes the reason into _exceptionMsg and clears _valid before returning
            // false, so the thrown exception carries that message.
            if (InitSql() == false)
            {
                throw new Exception(_exceptionMsg);
            }
        }
        #endregion 构造函数


        #region 公有函数
        /// <summary>
        /// 获取反向屏蔽数据查询sql
        /// </summary>
        /// <returns></returns>
        public string GetReverseScreeningQuerySql()
        {
            if (_valid == false)
            {
                throw new Exception(_exceptionMsg);
            }
            // Example on Oracle: table T with one condition AGE > 18 on a numeric column and no
            // range conditions gives select * from T where rowid not in (select rowid from T where
            // AGE > 18).
            string sql = "select * from " + _curTableScreenCondition.TableName + " where ";
            string sReverseSql = _GetReverseSql();
            sql = sql + sReverseSql;
            return sql;
        }

        /// <summary>
        /// 获取反向屏蔽数据查询总数sql
        /// </summary>
        /// <returns></returns>
        public string GetReverseScreeningQueryCourntSql()
        {
            if (_valid == false)
            {
                throw new Exception(_exceptionMsg);
            }
            // Uses the same filter as GetReverseScreeningQuerySql, so the count equals the number
            // of rows that query returns; the count column is aliased RowCount.
            string sql = "select count(*) as RowCount from " + _curTableScreenCondition.TableName + " where ";
            string sReverseSql = _GetReverseSql();
            sql = sql + sReverseSql;
            return sql;
        }

        #endregion 公有函数


        #region 私有函数

        /// <summary>
        /// 获取反向sql
        /// </summary>
        /// <returns></returns>
        private string _GetReverseSql()
        {
            string result = "";
            // The inner query already holds the range conditions; they are repeated outside so the
            // outer rows are limited to the same range, giving rows inside the range that fail the
            // field conditions.
            string cmdStr = _GetScreeningQuerySql();
            string limitStr = _GetRangeLimitConditionSql();


            if (string.IsNullOrEmpty(limitStr) == false)
            {
                result = result + "(" + limitStr + ") and ";
            }
                
            // With rowid the test is on a single value; otherwise the key columns form a tuple
            // such as (ID,SEQ). It lines up with the select list of _GetScreeningQuerySql because
            // both loop over the same PrimaryFieldList in the same order.
            if (_havePrimaryInfo)
            {
                result = result + "rowid";
            }
            else
            {
                result = result + "(";
                int iCount = 0;
                foreach (PrimaryFieldInfo fieldInfo1 in _curTablePrimaryInfo.PrimaryFieldList)
                {
                    if (iCount > 0) result = result + ",";
                    result = result + fieldInfo1.FieldName;
                    iCount++;
                }
                result = result + ")";
            }
            // Result shape: (range) and rowid not in (select rowid from T where ...), with the
            // range part present only when range conditions exist.
            result = result + " not in (";
            result = result + cmdStr;
            result = result + ")";
            return result;
        }

        /// <summary>
        /// 获取屏蔽数据查询sql
        /// </summary>
        /// <returns></returns>
        private string _GetScreeningQuerySql()
        {
            StringBuilder sb = new StringBuilder();
            // Only the row identifier, rowid or the key columns, is selected, because the outer
            // query only tests membership.
            sb.Append("select ");
            if (_havePrimaryInfo)
            {
                sb.Append("rowid");
            }
            else
            {
                int iCount = 0;
                foreach (PrimaryFieldInfo fieldInfo1 in _curTablePrimaryInfo.PrimaryFieldList)
                {
                    if (iCount > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(fieldInfo1.FieldName);
                    iCount++;
                }
            }
            sb.Append(" from ");
            sb.Append(_curTableScreenCondition.TableName);
            string sWhere = _GetFieldConditionSql();
            // The where clause is left out when no condition produces text; the inner query then
            // returns every row identifier, so the reverse query returns no rows.
            if (string.IsNullOrEmpty(sWhere) == false)
            {
                sb.Append(" where ");
                sb.Append(sWhere);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取屏蔽条件内容
        /// </summary>
        /// <returns></returns>
        private string _GetFieldConditionSql()
        {
            string result = "";
            int iCount = 0;
            // Conditions are joined in list order, and each LJYS is written only before the second
            // and later conditions, so the first condition's LJYS is ignored. ZKH and YKH add
            // brackets around one condition or open and close a group spanning several, and the
            // list has to balance them.
            foreach (FieldCondition fieldCondition in _curTableScreenCondition.FieldConditionList)
            {
                if (string.IsNullOrEmpty(result) == false)
                {
                    result = result + " " + fieldCondition.LJYS + " ";  //逻辑运算符
                }
                if (fieldCondition.ZKH == true)
                {
                    result = result + "(";
                }

                result = result + fieldCondition.ZDDM;  //字段代码

                //null值比较内容特殊处理
                if (fieldCondition.CSZ.ToLower().Trim() == "null")
                {
                    if (string.IsNullOrEmpty(fieldCondition.YSF))
                        result += " is null";
                    else
                        result = result + " " + fieldCondition.YSF + " " + fieldCondition.CSZ;
                }
                else
                {
                    // The lookup key is lowered and trimmed to match the comparison in
                    // _GetFieldInfo1; only columns named by a condition at construction are in
                    // _FieldInfoArray.
                    FieldInfo curFiledInfo = _GetFieldInfo1(fieldCondition.ZDDM.ToLower().Trim());
                    result = result + " " + fieldCondition.YSF + " " + _GetConditionValue(curFiledInfo, fieldCondition.CSZ);  //运算符 + 参数头 + 参数值 + 参数尾
                }

                if (fieldCondition.YKH == true)
                {
                    result = result + ")";
                }
                iCount++;
            }
            // When range conditions exist the field conditions are put in brackets before the and,
            // so an or inside them stays grouped, e.g. (A = 1 or B = 2) and (C > 0).
            string s = _GetRangeLimitConditionSql();
            if (string.IsNullOrEmpty(s) == false)
                result = "(" + result + ") and (" + s + ")";
            return result;
        }

        /// <summary>
        /// 参数头 + 参数值 + 参数尾，值中的单引号双写；不带参数头的值不是数字时按字符串加引号
        /// </summary>
        private static string _GetConditionValue(FieldInfo curFiledInfo, string value)
        {
            double number = 0;
            // Example: a column with empty HeadStr and value 12.5 is written bare as 12.5, but
            // value abc becomes 'abc'. A string column turns it's into 'it''s'. An Oracle date
            // column wraps the value as to_date('...','yyyy-mm-dd HH24:MI:SS'), so the value must
            // be written in that format.
            if (curFiledInfo.HeadStr == "" && !double.TryParse(value, out number))
            {
                return "'" + value.Replace("'", "''") + "'";
            }
            return curFiledInfo.HeadStr + value.Replace("'", "''") + curFiledInfo.EndStr;
        }

        /// <summary>
        /// 获取区间条件内容
        /// </summary>
        /// <returns></returns>
        private string _GetRangeLimitConditionSql()
        {
            // A missing or empty list gives an empty string, which callers treat as no range
            // limit.
            if (_curTableScreenCondition.RangeLimitConditionList == null || _curTableScreenCondition.RangeLimitConditionList.Count == 0)
            {
                return "";
            }

            string result = "";
            int iCount = 0;
            foreach (FieldCondition fieldCondition in _curTableScreenCondition.RangeLimitConditionList)
            {
                // Built with the same rules as _GetFieldConditionSql: LJYS before every condition
                // but the first, ZKH and YKH as brackets, and the unquoted handling of a null
                // constant.
                if (string.IsNullOrEmpty(result) == false)
                {
                    result = result + " " + fieldCondition.LJYS + " ";  //逻辑运算符
                }
                if (fieldCondition.ZKH == true)
                {
                    result = result + "(";
                }

                result = result + fieldCondition.ZDDM;  //字段代码

                //null值比较内容特殊处理
                if (fieldCondition.CSZ.ToLower().Trim() == "null")
                {
                    if (string.IsNullOrEmpty(fieldCondition.YSF))
                        result += " is null";
                    else
                        result = result + " " + fieldCondition.YSF + " " + fieldCondition.CSZ;
                }
                else
                {
                    FieldInfo curFiledInfo = _GetFieldInfo1(fieldCondition.ZDDM.ToLower().Trim());
                    result = result + " " + fieldCondition.YSF + " " + _GetConditionValue(curFiledInfo, fieldCondition.CSZ);  //运算符 + 参数头 + 参数值 + 参数尾
                }

                if (fieldCondition.YKH == true)
                {
                    result = result + ")";
                }
                iCount++;
            }
            return result;
        }

        /// <summary>
        /// 初始化主键及列信息
        /// </summary>
        /// <returns></returns>
        private bool InitSql()
        {
            try
            {
                // A failure to read the primary key does not end initialisation here; an empty
                // TablePrimaryInfo is used instead, and the checks below decide whether that
                // matters.
                _curTablePrimaryInfo = _dbOp.GetSpecTablePrimaryInfo(_curTableScreenCondition.TableName);
            }
            catch (Exception)
            {
                _curTablePrimaryInfo = new TablePrimaryInfo();
            }

            try
            {
                // Only Oracle and Informix keep _havePrimaryInfo true, meaning rows are identified
                // by rowid; every other database kind must supply primary key columns.
                if (_dbOp.curDBKind != DBKind.Oracle && _dbOp.curDBKind != DBKind.Informix)
                {
                    _havePrimaryInfo = false;
                }
                // An empty key list fails initialisation only when rowid is unavailable; on Oracle
                // or Informix an empty list is accepted.
                if (_curTablePrimaryInfo.PrimaryFieldList.Count == 0)
                {
                    if (_havePrimaryInfo == false)
                    {
                        _valid = false;
                        _exceptionMsg = "主键信息获取失败，无法继续！";
                        return false;
                    }
                }
                // The structure must be read before _InitFieldInfo, because field names and types
                // come from its columns.
                _curTableStructure = _GetTableStructure();
                if (_curTableStructure == null)
                {
                    _valid = false;
                    _exceptionMsg = "获取表结构失败，无法继续！";
                    return false;
                }
                _InitFieldInfo();
            }
            catch (Exception e)
            {
                _valid = false;
                _exceptionMsg = "初始化主键及列信息失败！错误：" + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <returns></returns>
        private DataTable _GetTableStructure()
        {
            // The always-false 1=2 predicate returns no rows but still yields column names and
            // .NET data types, which is all _GetFieldInfo needs.
            string sql = "select * from " + _curTableScreenCondition.TableName + " where 1=2";
            DataTable tableData = new DataTable();
            tableData = _dbOp.GetDataTable(sql);
            return tableData;
        }

        /// <summary>
        /// 初始化表的字段信息
        /// </summary>
        private void _InitFieldInfo()
        {
            // One entry per condition, field conditions first and then range conditions. A column
            // used in several conditions appears several times, and _GetFieldInfo1 returns the
            // first.
            _FieldInfoArray = new FieldInfo[_curTableScreenCondition.FieldConditionList.Count + _curTableScreenCondition.RangeLimitConditionList.Count];
            int iCount = 0;
            foreach (FieldCondition fieldCondition in _curTableScreenCondition.FieldConditionList)
            {
                FieldInfo info = _GetFieldInfo(fieldCondition.ZDDM);
                _FieldInfoArray[iCount] = info;
                iCount++;
            }
            foreach (FieldCondition fieldCondition in _curTableScreenCondition.RangeLimitConditionList)
            {
                FieldInfo info = _GetFieldInfo(fieldCondition.ZDDM);
                _FieldInfoArray[iCount] = info;
                iCount++;
            }
        }

        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="sFieldName"></param>
        /// <returns></returns>
        private FieldInfo _GetFieldInfo(string sFieldName)
        {
            string sType = "";
            string columnName = "";
            // The column is looked up by name in the structure read from the database.
            DataColumn info = _curTableStructure.Columns[sFieldName];
            FieldInfo result = new FieldInfo();
            columnName = info.ColumnName.Trim().ToUpper();
            result.Name = columnName;
            // Key membership is compared in upper case, so a key name and a column name that
            // differ only in case still set the PrimaryKey flag.
            foreach (PrimaryFieldInfo fieldInfo1 in _curTablePrimaryInfo.PrimaryFieldList)
            {
                if (fieldInfo1.FieldName.ToUpper() == columnName.ToUpper())
                {
                    result.PrimaryKey = true;
                    break;
                }
            }
            // The type is the lower-cased .NET type name, e.g. system.string or system.datetime,
            // which the switch below matches.
            sType = info.DataType.ToString().ToLower().Trim();
            result.FiledType = sType;

            //根据列的类型获取列的首尾表达式
            switch (sType)
            {
                case "varchar2":
                case "char":
                case "system.string":
                    result.HeadStr = "'";
                    result.EndStr = "'";
                    break;
                case "system.datetime":
                    // Date literals depend on the database kind: Oracle gets to_date with a fixed
                    // format, OLEDB and ODBC use #...#, SQLite uses dateTime('...'), and all
                    // others a plain quoted string.
                    if (_dbOp.curDBKind == DBKind.Oracle)
                    {
                        result.HeadStr = "to_date('";
                        result.EndStr = "','yyyy-mm-dd HH24:MI:SS')";
                    }
                    else
                    {
                        if (_dbOp.curDBKind == DBKind.OLEDB)
                        {
                            result.HeadStr = "#";
                            result.EndStr = "#";
                        }
                        else if (_dbOp.curDBKind == DBKind.ODBC)
                        {
                            result.HeadStr = "#";
                            result.EndStr = "#";
                        }
                        else if (_dbOp.curDBKind == DBKind.SQLite)
                        {
                            result.HeadStr = "dateTime('";
                            result.EndStr = "')";
                        }
                        else
                        {
                            result.HeadStr = "'";
                            result.EndStr = "'";
                        }
                    }
                    break;
                case "system.byte[]":
                    // Binary columns are only flagged; no HeadStr or EndStr is set for them here.
                    result.IsBLOB = true;
                    break;
                default:
                    // Numeric and other types get no delimiters, so _GetConditionValue writes
                    // parseable numbers bare and quotes anything else.
                    result.HeadStr = "";
                    result.EndStr = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="sFieldName"></param>
        /// <returns></returns>
        private FieldInfo _GetFieldInfo1(string sFieldName)
        {
            // Linear search, first match wins. sFieldName must already be lowered and trimmed, as
            // both callers do; null is returned when no condition named the column.
            int iCount = 0;
            while (iCount < _FieldInfoArray.Length)
            {
                if (_FieldInfoArray[iCount].Name.ToLower().Trim() == sFieldName)
                {
                    return _FieldInfoArray[iCount];
                }
                ++iCount;
            }
            return null;
        }
        #endregion 私有函数

    }
}
