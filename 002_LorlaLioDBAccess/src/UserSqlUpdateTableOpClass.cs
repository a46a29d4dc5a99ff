/*
 * Writes the rows of an in-memory DataTable back to one database table by building SQL text row by
 * row. Key columns come first from the key cache on DBAccess, then from the schema of the database
 * kind, and last from a dictionary table. InitFieldInfo then records, for each column, the quoting
 * and date wrapping that every SQL builder reads from fieldArray, so it must run after the keys
 * are known and before any builder. BeginUpdate picks insert, update or delete from each row's
 * RowState. ForceUpdateDB and ForceUpdateDBEx look each row up by its key and either insert or
 * update it, through the DBAccess table adapter or through a built statement, and can gather
 * failing rows in ErrMsgTable. Binary values and long text leave the plain-text path for
 * statements with parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using System.Data.OracleClient;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using Oracle.ManagedDataAccess.Client;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 更新数据库表
    /// </summary>
    public class UserSqlUpdateTableOpClass
    {
        #region 定义变量

        /// <summary>
        /// 进度窗体
        /// </summary>
        private ProgressForm m_ProgressForm = null;

        /// <summary>
        /// Starts at the local clock when the object is built. InitDbServerDateTime replaces it
        /// with the server clock for Oracle, SQL Server and MySQL and leaves it unchanged for other
        /// kinds.
        /// </summary>
        private DateTime m_dbServerTime = DateTime.Now;
        /// <summary>
        /// 操作数据的表
        /// </summary>
        private DataTable m_OPTable = null;
        /// <summary>
        /// 当前数据库状态
        /// </summary>
        private DBKind m_CurDBKind;
        /// <summary>
        /// 连接字符串
        /// </summary>
        private string m_ConnStr = "";
        /// <summary>
        /// 操作数据库使用的类
        /// </summary>
        private DBAccess m_OPDB = null;
        /// <summary>
        /// 操作数据表的主键
        /// </summary>
        public string[] PrimaryList = null;
        /// <summary>
        /// 表名
        /// </summary>
        private string m_TableName = "";

        /// <summary>
        /// 最近一次操作信息
        /// </summary>
        public string ErrMsg = "";

        /// <summary>
        /// 存储对操作表的字段信息
        /// </summary>
        private FieldInfo[] fieldArray = null;

        /// <summary>
        /// 运行过程中出现异常是否抛出
        /// </summary>
        public bool needThrowException = true;

        /// <summary>
        /// 当前更新库方式
        /// </summary>
        public UpdateTableType curUpdateType = UpdateTableType.Normal;

        /// <summary>
        /// 当UpdateType为ForceUpdateRetunErrTableInfo是返回结构  
        /// </summary>
        public DataTable ErrMsgTable = null;
        /// <summary>
        /// 更新时，忽略源为NULL或空值的字段
        /// </summary>
        public bool NullValueFiledIgnore = false;

        /// <summary>
        /// When true, the insert, update and delete paths append the SQL text of each statement
        /// that succeeds to LastOperationMsgInfo. It defaults to false, and then nothing is logged.
        /// </summary>
        public bool IsMarkOperation = false;

        /// <summary>
        /// 最近一次操作的SQL语句记录
        /// </summary>
        public RecentOperationInfo LastOperationMsgInfo = new RecentOperationInfo();

        /// <summary>
        /// Holds the progress form's title, captured by the first ShowProgress call made while this
        /// is still empty. BeginUpdate sends it back as the title just before the row loop.
        /// </summary>
        private string m_OrgTitle = "";

        /// <summary>
        /// Comma list of the column names that are not auto-increment, built by InitAllFieldStr and
        /// used as the select list of the force-update lookups. For example, columns ID
        /// (auto-increment), NAME and AGE give "NAME,AGE".
        /// </summary>
        private string m_AllFieldStr = "";

        /// <summary>
        /// 主键是否取自系统设置表
        /// </summary>
        private bool m_IsDictPrimary = false;

        /// <summary>
        /// Receives the zero-row result of "select * ... where 1&lt;&gt;1" in GetTablePrimaryInfo.
        /// Its columns supply the key types, and for several kinds its PrimaryKey supplies the key
        /// columns themselves.
        /// </summary>
        DataTable m_SchemaTale = new DataTable();

        /// <summary>
        /// Keyword set read by InAccessKeyWords and filled once by initOracleKeyWord. A default
        /// Hashtable compares keys by exact case, so "Year" is found and "YEAR" is not.
        /// </summary>
        Hashtable m_OracleKeyWordCT = new Hashtable();

        #endregion

        /// <summary>
        /// 带显示进度条窗体
        /// </summary>
        /// <param name="curTable">要操作的数据表</param>
        /// <param name="opDB">操作数据库的DBAccess对象</param>
        /// <param name="curProgressForm">进度窗体</param>
        /// <param name="curUpdateType">更新操作方式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSqlUpdateTableOpClass(DataTable curTable, DBAccess opDB, ProgressForm curProgressForm, UpdateTableType curUpdateType)
        {
            // Shares the caller's DBAccess, so the key cache, the transaction and the
            // NeedThrowException setting changed later in this class all act on the caller's
            // object.
            m_OPTable = curTable;
            m_OPDB = opDB;
            m_CurDBKind = opDB.curDBKind;
            m_ConnStr = opDB.ConnStr;
            // Copied from opDB here. BeginUpdate and the force methods later push this value back
            // onto the shared DBAccess.
            needThrowException = opDB.NeedThrowException;
            // Reset so that BeginUpdate and the force methods look the keys up again through
            // InitPrimaryList rather than reuse an earlier list.
            PrimaryList = null;
            m_TableName = curTable.TableName;
            m_ProgressForm = curProgressForm;
            this.curUpdateType = curUpdateType;
        }

        /// <summary>
        /// 带显示进度条窗体
        /// </summary>
        /// <param name="curTable">要操作的数据表</param>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">数据库连接字符串</param>
        /// <param name="needThrowException">运行期间出现异常是否抛出</param>
        /// <param name="curProgressForm">进度窗体</param>
        /// <param name="curUpdateType">更新操作方式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSqlUpdateTableOpClass(DataTable curTable, DBKind curDBKind, string ConnStr, bool needThrowException, ProgressForm curProgressForm, UpdateTableType curUpdateType)
        {
            m_OPTable = curTable;
            m_CurDBKind = curDBKind;
            m_ConnStr = ConnStr;
            this.needThrowException = needThrowException;
            // Builds a private DBAccess from the kind and connection string, so its key cache and
            // any transaction begun here are not shared with other objects.
            m_OPDB = new DBAccess(curDBKind, ConnStr);
            PrimaryList = null;
            m_TableName = curTable.TableName;
            m_ProgressForm = curProgressForm;
            this.curUpdateType = curUpdateType;
        }

        /// <summary>
        /// 不带显示进度条窗体
        /// </summary>
        /// <param name="curTable">要操作的数据表</param>
        /// <param name="opDB">操作数据库的DBAccess对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSqlUpdateTableOpClass(DataTable curTable, DBAccess opDB)
        {
            // No progress form is passed in, so m_ProgressForm stays null and each ShowProgress
            // call returns at once. curUpdateType keeps its field default, Normal.
            m_OPTable = curTable;
            m_OPDB = opDB;
            needThrowException = opDB.NeedThrowException;
            m_CurDBKind = opDB.curDBKind;
            m_ConnStr = opDB.ConnStr;
            PrimaryList = null;
            m_TableName = curTable.TableName;
        }

        /// <summary>
        /// 不带显示进度条窗体
        /// </summary>
        /// <param name="curTable">要操作的数据表</param>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">数据库连接字符串</param>
        /// <param name="needThrowException">运行期间出现异常是否抛出</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSqlUpdateTableOpClass(DataTable curTable, DBKind curDBKind, string ConnStr, bool needThrowException)
        {
            // Like the constructor above, but with its own DBAccess. There is no progress form and
            // the update type stays Normal.
            m_OPTable = curTable;
            m_CurDBKind = curDBKind;
            m_ConnStr = ConnStr;
            this.needThrowException = needThrowException;
            m_OPDB = new DBAccess(curDBKind, ConnStr);
            PrimaryList = null;
            m_TableName = curTable.TableName;
        }

        /// <summary>
        /// 不带数据表初始化更新类，为特殊目的使用
        /// </summary>
        /// <param name="opDB">操作数据库的DBAccess对象</param>
        /// <param name="TableName">操作数据表名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSqlUpdateTableOpClass(DBAccess opDB, string TableName)
        {
            // No DataTable is attached here, so m_OPTable stays null. Only members that do not
            // touch the table can be used, such as GetTablePrimaryInfo and the primary lookups
            // keyed by table name.
            m_OPDB = opDB;
            m_CurDBKind = opDB.curDBKind;
            m_ConnStr = opDB.ConnStr;
            PrimaryList = null;
            // GetTablePrimaryInfo and the key lookups in InitPrimaryList build their queries from
            // this name.
            m_TableName = TableName;
        }

        /// <summary>
        /// 开始批量更新数据库
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool BeginUpdate()
        {
            // An empty table succeeds before any key lookup or database call is made.
            if (m_OPTable.Rows.Count == 0)
            {
                return true;
            }
            //解析语句更新需要设置成添加状态
            if (curUpdateType == UpdateTableType.ParseSqlForceInsertUpdate)
            {
                // Turns every row into an insert. Because SetDataTableAddStatu calls AcceptChanges
                // first, Deleted rows vanish from the table and Modified rows become inserts of
                // their current values.
                SetDataTableAddStatu();
            }
            //检测主键
            if (String.IsNullOrEmpty(m_OPTable.TableName))
            {
                if (needThrowException)
                {
                    throw new Exception("表TableName属性未设置，无法更新！");
                }
                else
                {
                    ErrMsg = "表TableName属性未设置，无法更新！";
                    return false;
                }
            }

            //将外部设定的参数传递
            m_OPDB.NeedThrowException = needThrowException;

            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "正在初始化主键信息...");
            // InitPrimaryList tries the cache and then the schema. The dictionary lookup below
            // only runs when both of these leave PrimaryList null or empty.
            InitPrimaryList();

            //如果无法获取主键通过系统设置表来进行
            if (PrimaryList == null || PrimaryList.Length == 0)
            {
                InitDICTPrimary(m_OPTable.TableName);
            }

            if (PrimaryList == null || PrimaryList.Length == 0)
            {
                if (needThrowException)
                {
                    throw new Exception("表：" + m_TableName + " 获取主键信息失败，无法更新！");
                }
                else
                {
                    ErrMsg = "表：" + m_TableName + "获取主键信息失败，无法更新！";
                    return false;
                }
            }
            //检测操作表是否有主键存在，不存在则不操作更新表
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "检测主键信息...");

            // Every key name must be a column of the table, because each builder reads key values
            // from the row by that name.
            if (!CheckParimary())
            {
                if (needThrowException)
                {
                    throw new Exception(ErrMsg);
                }
                return false;
            }
            //构建字段类型,为赋值时确定样式做准备
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "初始化列信息...");

            // InitFieldInfo marks key fields by comparing against PrimaryList, so it has to follow
            // the key lookup.
            InitFieldInfo(m_OPTable);

            // Only ParseSqlUpdate wraps all rows in one transaction here. In the other modes each
            // statement runs on its own.
            if (curUpdateType == UpdateTableType.ParseSqlUpdate)
            {
                m_OPDB.BeginTransaction();
            }

            bool isAllSuccess = true;

            // Starts at -1 so that the first row reports position 0 to the progress form.
            int curIndex = -1;
            //总记录数
            int totNum = m_OPTable.Rows.Count;
            //进度条窗体信息赋值
            ShowProgress(ProgressForm.OPProgressKind.SetTotalNum, totNum);
            ShowProgress(ProgressForm.OPProgressKind.ModifyMaxValue, totNum);
            ShowProgress(ProgressForm.OPProgressKind.SetProgress, 1);
            //如果是强制更新方式则不返回错误
            if (curUpdateType == UpdateTableType.ParseSqlForceInsertUpdate)
            {
                // In forced-insert mode, DBAccess errors come back as false instead of being
                // thrown. InsertOpRow then turns that false into success, so the loop keeps going.
                m_OPDB.NeedThrowException = false;
            }
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, m_OrgTitle);
            // Rows are visited in table order, Deleted ones included. OPDataRowFromDB sends those
            // to DelOpRow, which reads their Original values.
            foreach (DataRow curRow in m_OPTable.Rows)
            {
                curIndex = curIndex + 1;

                ShowProgress(ProgressForm.OPProgressKind.SetCurValue, curIndex);

                // The first failing row ends the loop in every mode. In ParseSqlUpdate the
                // transaction is rolled back and the log is cleared, since none of the logged
                // statements remain. For example, if the second of three rows fails, the first is
                // undone and the third is never tried.
                if (!OPDataRowFromDB(curRow))
                {
                    isAllSuccess = false;
                    if (curUpdateType == UpdateTableType.ParseSqlUpdate)
                    {
                        m_OPDB.RollBack();
                        LastOperationMsgInfo.Clear();
                    }
                    break;
                }
                else
                {
                    // The success count sent is the zero-based row position, so after the first
                    // row succeeds the form receives 0.
                    ShowProgress(ProgressForm.OPProgressKind.SetSucNum, curIndex);
                }
            }
            ShowProgress(ProgressForm.OPProgressKind.SetMarquee, 1);
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "正在更新事务...");

            // Commits only when no row failed, and only in ParseSqlUpdate, the one mode that began
            // a transaction.
            if (isAllSuccess)
            {
                if (curUpdateType == UpdateTableType.ParseSqlUpdate)
                {
                    m_OPDB.Commit();
                }
            }
            return isAllSuccess;
        }

        /// <summary>
        /// 设置数据表为添加状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDataTableAddStatu()
        {
            // DataRow.SetAdded only works on Unchanged rows, so AcceptChanges runs first. It also
            // removes rows marked Deleted and settles Modified rows as Unchanged.
            m_OPTable.AcceptChanges();
            foreach (DataRow curRow in m_OPTable.Rows)
            {
                curRow.SetAdded();
            }
        }

        /// <summary>
        /// 检测操作表是否操作主键
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckParimary()
        {
            // Stops at the first key that has no matching column and names it in ErrMsg. For
            // example, with keys ID and CODE and no CODE column, it returns false with CODE in the
            // message. PrimaryList must not be null, and both callers check this first.
            foreach (string curPrimary in PrimaryList)
            {
                if (!m_OPTable.Columns.Contains(curPrimary))
                {
                    ErrMsg = "当前表" + m_TableName + "不包含主键" + curPrimary + " 信息，无法更新数据！";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 初始化字段信息
        /// </summary>
        /// <param name="curTable"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitFieldInfo(DataTable curTable)
        {
            // One FieldInfo per column in column order. Each builder walks this array rather than
            // the table's columns.
            fieldArray = new FieldInfo[curTable.Columns.Count];
            int curIndex = 0;
            string lower4Type = "";
            string lowerColName = "";

            foreach (DataColumn curColumn in curTable.Columns)
            {
                FieldInfo curFieldInfo = new FieldInfo();
                // The name is trimmed and upper-cased. The builders use this form both to index
                // row values and as the column name in the SQL text.
                lowerColName = curColumn.ColumnName.Trim().ToUpper();
                curFieldInfo.Name = lowerColName;

                // Compares each key upper-cased, without trimming, against the column name. A
                // match sets PrimaryKey, which places the column in WHERE clauses.
                foreach (string curField in PrimaryList)
                {
                    if (curField.ToUpper() == lowerColName)
                    {
                        curFieldInfo.PrimaryKey = true;
                        break;
                    }
                }
                //Access数据库字段名为关键字时需加中括号进行处理
                if (InAccessKeyWords(curColumn.ColumnName))
                {
                    curFieldInfo.FieldHeadStr = "[";
                    curFieldInfo.FieldEndStr = "]";
                }

                // The type text is the CLR full name, lowered, for example "system.string" or
                // "system.int32". Every builder compares FiledType against "system.datetime".
                lower4Type = curColumn.DataType.ToString().ToLower().Trim();
                curFieldInfo.FiledType = lower4Type;

                // String, char and Guid columns get single quotes. For example, with the quotes
                // doubled by EscapeSqlValue, the value O'Hara is written as 'O''Hara'.
                switch (lower4Type)
                {
                    case "varchar2":
                    case "char":
                    case "system.char":
                    case "system.guid":
                    case "system.string":
                        curFieldInfo.HeadStr = "'";
                        curFieldInfo.EndStr = "'";
                        break;
                    case "system.datetime":
                        // For Oracle, dates are wrapped as to_date('<value>','yyyy-mm-dd
                        // HH24:MI:SS'), so the builders must format the value as yyyy-MM-dd
                        // HH:mm:ss. The break leaves the switch before the checks for other kinds.
                        if (m_CurDBKind == DBKind.Oracle)
                        {
                            curFieldInfo.HeadStr = "to_date('";
                            curFieldInfo.EndStr = "','yyyy-mm-dd HH24:MI:SS')";
                            break;
                        }
                        // Access and OLEDB take #...# date literals, and SQLite wraps dates in
                        // dateTime('...'). Every other kind, such as SQL Server or MySQL, gets a
                        // plain quoted string.
                        if (m_CurDBKind == DBKind.Access)
                        {
                            curFieldInfo.HeadStr = "#";
                            curFieldInfo.EndStr = "#";
                        }
                        else if (m_CurDBKind == DBKind.OLEDB)
                        {
                            curFieldInfo.HeadStr = "#";
                            curFieldInfo.EndStr = "#";
                        }
                        else if (m_CurDBKind == DBKind.SQLite)
                        {
                            curFieldInfo.HeadStr = "dateTime('";
                            curFieldInfo.EndStr = "')";
                        }
                        else
                        {
                            curFieldInfo.HeadStr = "'";
                            curFieldInfo.EndStr = "'";
                        }
                        break;
                    // Byte arrays get no quotes, because the builders never put their content into
                    // SQL text. A changed or non-empty binary value sends the row down the
                    // parameter path instead.
                    case "system.byte[]":
                        curFieldInfo.IsBLOB = true;
                        break;
                    // Numbers, booleans and other types are written bare, so their ToString text
                    // goes straight into the SQL. For example, decimal 12.5 becomes 12.5 with no
                    // quotes.
                    default:
                        curFieldInfo.HeadStr = "";
                        curFieldInfo.EndStr = "";
                        break;
                }
                fieldArray[curIndex] = curFieldInfo;
                curIndex = curIndex + 1;
            }
        }

        /// <summary>
        /// 转义值中的单引号
        /// </summary>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        private string EscapeSqlValue(string value)
        {
            // Returns null unchanged. Otherwise it doubles each single quote so the value stays
            // inside a '...' wrapper, for example it's becoming it''s. No other character is
            // altered.
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 更新单行数据
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool OPDataRowFromDB(DataRow curRow)
        {
            bool ret = true;
            // Added rows are inserted, Deleted rows deleted and Modified rows updated. Unchanged
            // or Detached rows fall through with ret still true, so they count as successes
            // without touching the database.
            switch (curRow.RowState)
            {
                case DataRowState.Added:
                    ret = InsertOpRow(curRow);
                    break;
                case DataRowState.Deleted:
                    ret = DelOpRow(curRow);
                    break;
                case DataRowState.Modified:
                    ret = ModifyRow(curRow);
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 拼接删除语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDelRowSql(DataRow curRow)
        {
            // The WHERE clause joins every key column with " and ". Values come from the Original
            // version, because reading the Current version of a Deleted row throws
            // DeletedRowInaccessibleException.
            string strDelSql = "delete from " + m_TableName + " where ";
            string primaryStr = "";
            string curDateTimeStr = "";
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (!curFieldInfo.PrimaryKey)
                {
                    continue;
                }
                if (primaryStr != "")
                    primaryStr = primaryStr + " and ";

                // Date keys are parsed and rewritten in a fixed format rather than quoted as raw
                // text, so the comparison does not depend on how the row printed the date.
                if (curFieldInfo.FiledType == "system.datetime")
                {
                    curDateTimeStr = curRow[curFieldInfo.Name, DataRowVersion.Original].ToString();
                    if (m_CurDBKind == DBKind.SQLite)
                    {
                        // For SQLite, text longer than 10 characters is taken as date plus time
                        // and parsed with DateTime.Parse under the current culture. If the
                        // formatted value ends in 00:00:00, only the first 10 characters,
                        // yyyy-MM-dd, are kept and compared with date('...'). Otherwise
                        // dateTime('yyyy-MM-dd HH:mm:ss') is used. Shorter text always goes to
                        // date('...').
                        if (curDateTimeStr.Length > 10)
                        {
                            curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                            if (curDateTimeStr.EndsWith("00:00:00"))
                            {
                                curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                primaryStr += curFieldInfo.Name + "= date('" + curDateTimeStr + "')";
                            }
                            else
                            {
                                primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "= dateTime('" + curDateTimeStr + "')";
                            }
                        }
                        else
                        {
                            primaryStr += curFieldInfo.Name + "= date('" + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + "')";
                        }
                    }
                    else
                    {
                        // Other kinds put the yyyy-MM-dd HH:mm:ss text inside the HeadStr/EndStr
                        // that InitFieldInfo chose: to_date(...) on Oracle, #...# on Access and
                        // OLEDB, and plain quotes elsewhere.
                        primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                + curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                    }
                }
                else
                {
                    // A key that is not a date uses its Original text, escaped and wrapped. A
                    // DBNull key yields empty text between the wrappers.
                    primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                            + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name, DataRowVersion.Original].ToString()) + curFieldInfo.EndStr;
                }

            }
            // BeginUpdate checks that every key column is present before this runs, so at least
            // one key is marked and the WHERE clause is never empty.
            strDelSql += primaryStr;
            return strDelSql;
        }

        /// <summary>
        /// 删除单行
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DelOpRow(DataRow curRow)
        {
            // Runs the built delete. On failure ErrMsg takes the DBAccess message. On success the
            // statement is logged only when IsMarkOperation is set.
            string strDelSql = GetDelRowSql(curRow);
            bool ret = m_OPDB.ExecSql(strDelSql);
            if (!ret)
            {
                ErrMsg = m_OPDB.ErrMsg;
            }
            else
            {
                if (IsMarkOperation)
                {
                    LastOperationMsgInfo.Add(OperationType.Delete, "删除数据", strDelSql);
                }
            }
            return ret;
        }

        /// <summary>
        /// 拼接更新语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetModifyRowSql(DataRow curRow)
        {
            // Returns "" when no column needs writing, "blob" when a binary change or text over
            // 4000 characters needs parameters, and otherwise the full update. ModifyRow switches
            // on these two marker values.
            string strUpdateSql = "update " + m_TableName + " set ";
            string fieldStr = "";
            string primaryStr = "";
            string curFieldValue = "";
            string curDateTimeStr = "";

            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                //特殊字段 PY_QUERY 数据库自动设置 无需管理
                if (curFieldInfo.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }
                // Key columns are added to WHERE and then go through the same change check as
                // every other column. A changed key therefore also appears in SET.
                if (curFieldInfo.PrimaryKey)
                {
                    if (primaryStr != "")
                        primaryStr = primaryStr + " and ";

                    // Added rows have no Original version, so their current value is used. Other
                    // rows use the Original value so that a changed key still finds the old
                    // record. For example, ID edited from 5 to 7 gives "... set ID=7 where ID=5".
                    if (curRow.RowState == DataRowState.Added)
                    {
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            curDateTimeStr = curRow[curFieldInfo.Name].ToString();
                            if (m_CurDBKind == DBKind.SQLite)
                            {
                                if (curDateTimeStr.Length > 10)
                                {
                                    curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (curDateTimeStr.EndsWith("00:00:00"))
                                    {
                                        curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                        primaryStr += curFieldInfo.Name + "= date('" + curDateTimeStr + "')";
                                    }
                                    else
                                    {
                                        primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "= dateTime('" + curDateTimeStr + "')";
                                    }
                                }
                                else
                                {
                                    primaryStr += curFieldInfo.Name + "= date('" + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + "')";
                                }
                            }
                            else
                            {
                                primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                        + curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                                
                            }
                        }
                        else
                        {
                            primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                    + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name].ToString()) + curFieldInfo.EndStr;
                        }
                    }
                    else
                    {
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            curDateTimeStr = curRow[curFieldInfo.Name, DataRowVersion.Original].ToString();
                            if (m_CurDBKind == DBKind.SQLite)
                            {
                                if (curDateTimeStr.Length > 10)
                                {
                                    curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (curDateTimeStr.EndsWith("00:00:00"))
                                    {
                                        curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                        primaryStr += curFieldInfo.Name + "= date('" + curDateTimeStr + "')";
                                    }
                                    else
                                    {
                                        primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "= dateTime('" + curDateTimeStr + "')";
                                    }
                                }
                                else
                                {
                                    primaryStr += curFieldInfo.Name + "= date('" + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + "')";
                                }
                            }
                            else
                            {
                                primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                        + curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                                
                            }
                        }
                        else
                        {
                            primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                    + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name, DataRowVersion.Original].ToString()) + curFieldInfo.EndStr;
                        }
                    }
                }

                #region 判断是否主键或不需设置值的字段
                if (curRow.RowState == DataRowState.Added)//目标库中的数据，直接设置值
                {
                    if (curRow[curFieldInfo.Name].ToString() == curRow[curFieldInfo.Name].ToString())
                    {
                        continue;
                    }
                }
                else //目标库中的数据，需要判断是否有值
                {
                    // A binary value that is now DBNull is written as "= null" at once. Otherwise
                    // the current and original arrays are compared byte by byte. Any difference
                    // returns "blob" so that ModifyBlobRow rebuilds the whole update with
                    // parameters, and equal arrays leave the column out.
                    if (curFieldInfo.IsBLOB)
                    {
                        byte[] srcBlob = null;
                        object curFieldValueObj = curRow[curFieldInfo.Name];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            if (fieldStr != "")
                            {
                                fieldStr += ",";
                            }
                            //因数据表设置可为空.所以将空值直接赋值
                            fieldStr += curFieldInfo.Name + "= null";
                            continue;
                        }
                        else
                        {
                            srcBlob = (byte[])curFieldValueObj;
                        }

                        byte[] tmpBlob = null;
                        curFieldValueObj = curRow[curFieldInfo.Name, DataRowVersion.Original];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            tmpBlob = null;
                        }
                        else
                        {
                            tmpBlob = (byte[])curFieldValueObj;
                        }

                        if (!BytesIsEqual(srcBlob, tmpBlob))//值是不是相同
                        {
                            return "blob";
                        }
                        continue;
                    }
                    else
                    {
                        // Text columns are compared after trimming, so a change from "abc " to
                        // "abc" counts as unchanged and is not written.
                        if (curRow[curFieldInfo.Name].ToString().Trim() == curRow[curFieldInfo.Name, DataRowVersion.Original].ToString().Trim())//值是不是相同
                        {
                            continue;
                        }
                    }
                }
                #endregion

                if (curFieldInfo.IsBLOB)
                {
                    if (!String.IsNullOrEmpty(curRow[curFieldInfo.Name].ToString()))
                    {
                        return "blob";
                    }
                    else
                    {
                        if (fieldStr != "")
                        {
                            fieldStr += ",";
                        }
                        //因数据表设置可为空.所以将空值直接赋值
                        fieldStr += curFieldInfo.Name + "= null";
                    }
                }
                else
                {
                    // Convert.ToString turns DBNull into "". Text over 4000 characters sets IsCLOB
                    // on the shared FieldInfo, a reference type, so the flag stays on in
                    // fieldArray for later rows and GetUpdateRowSql binds that column as a CLOB.
                    curFieldValue = Convert.ToString(curRow[curFieldInfo.Name]);
                    if (curFieldValue.Length > 4000)
                    {
                        curFieldInfo.IsCLOB = true;
                        return "blob";
                    }
                    if (fieldStr != "")
                        fieldStr = fieldStr + ",";

                    // An empty value is written as column=null rather than as an empty string
                    // literal.
                    if (!String.IsNullOrEmpty(curFieldValue))
                    {
                        fieldStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=";
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            curDateTimeStr = curFieldValue;
                            // SQLite dates follow the rule used for keys, giving
                            // date('yyyy-MM-dd') for midnight values. Other times use the
                            // dateTime(...) wrapper from HeadStr, and text of 10 characters or
                            // fewer becomes dateTime('yyyy-MM-dd').
                            if (m_CurDBKind == DBKind.SQLite)
                            {
                                if (curDateTimeStr.Length > 10)
                                {
                                    curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (curDateTimeStr.EndsWith("00:00:00"))
                                    {
                                        curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                        fieldStr += "date('" + curDateTimeStr + "')";
                                    }
                                    else
                                    {
                                        fieldStr += curFieldInfo.HeadStr + curDateTimeStr + curFieldInfo.EndStr;
                                    }
                                }
                                else
                                {
                                    fieldStr += curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + curFieldInfo.EndStr;
                                }
                            }
                            else
                            {
                                // Non-SQLite dates are always reformatted to yyyy-MM-dd HH:mm:ss
                                // before being wrapped, which matches the Oracle to_date mask set
                                // in InitFieldInfo.
                                fieldStr += curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                            }
                        }
                        else
                        {
                            fieldStr += curFieldInfo.HeadStr + EscapeSqlValue(curFieldValue) + curFieldInfo.EndStr;
                        }
                    }
                    else
                    {
                        fieldStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=null";
                        continue;
                    }
                }
            }

            // No changed column returns "", which ModifyRow treats as success without sending any
            // SQL.
            if (fieldStr.Trim() == "")
            {
                return "";
            }
            // For example, table T with key ID=5 and NAME changed to Bob gives "update T set
            // NAME='Bob' where ID=5".
            strUpdateSql += fieldStr + " where " + primaryStr;
            return strUpdateSql;
        }

        /// <summary>
        /// 与数据库中查询出的行比较后拼接更新语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="selectRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetModifyRowSqlV2(DataRow curRow, DataRow selectRow)
        {
            // Same contract as GetModifyRowSql, but text columns are compared with selectRow, the
            // record just read from the database by key. A column is only written when it differs
            // from what is stored. ForceUpdateRowBySql runs the result, and ForceUpdateRowByTable
            // uses it only for the log.
            string strUpdateSql = "update " + m_TableName + " set ";
            string fieldStr = "";
            string primaryStr = "";
            string curFieldValue = "";
            string curDateTimeStr = "";

            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (curFieldInfo.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }
                if (curFieldInfo.PrimaryKey)
                {
                    if (primaryStr != "")
                        primaryStr = primaryStr + " and ";

                    // In the force flows rows may be Added, Modified or Unchanged. Rows that are
                    // not Added, Unchanged ones included, take the key from their Original
                    // version.
                    if (curRow.RowState == DataRowState.Added)
                    {
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            curDateTimeStr = curRow[curFieldInfo.Name].ToString();
                            if (m_CurDBKind == DBKind.SQLite)
                            {
                                if (curDateTimeStr.Length > 10)
                                {
                                    curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (curDateTimeStr.EndsWith("00:00:00"))
                                    {
                                        curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                        primaryStr += curFieldInfo.Name + "= date('" + curDateTimeStr + "')";
                                    }
                                    else
                                    {
                                        // The SQLite wrappers are spelled DateTime(...) and
                                        // Date(...) here. SQLite function names ignore case, so
                                        // this matches the other builders.
                                        primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=DateTime('" + curDateTimeStr + "')";
                                    }
                                }
                                else
                                {
                                    primaryStr += curFieldInfo.Name + "=Date('" + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + "')";
                                }
                            }
                            else
                            {
                                primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                        + curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                                
                            }
                        }
                        else
                        {
                            primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                    + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name].ToString()) + curFieldInfo.EndStr;
                        }
                    }
                    else
                    {
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            curDateTimeStr = curRow[curFieldInfo.Name, DataRowVersion.Original].ToString();
                            if (m_CurDBKind == DBKind.SQLite)
                            {
                                if (curDateTimeStr.Length > 10)
                                {
                                    curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (curDateTimeStr.EndsWith("00:00:00"))
                                    {
                                        curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                        primaryStr += curFieldInfo.Name + "= date('" + curDateTimeStr + "')";
                                    }
                                    else
                                    {
                                        primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=DateTime('" + curDateTimeStr + "')";
                                    }
                                }
                                else
                                {
                                    primaryStr += curFieldInfo.Name + "=Date('" + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + "')";
                                }
                            }
                            else
                            {
                                primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                        + curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                                
                            }
                        }
                        else
                        {
                            primaryStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "="
                                    + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name, DataRowVersion.Original].ToString()) + curFieldInfo.EndStr;
                        }
                    }
                }
                #region 只有要与数据库指定表中的数据都比较为相同时才不更新字段
                //目标库中的数据，直接设置值
                if (curRow.RowState == DataRowState.Added)
                {
                    // For Added rows the raw text is compared with the stored value, without
                    // trimming. Equal columns are left out.
                    if (curRow[curFieldInfo.Name].ToString() == selectRow[curFieldInfo.Name].ToString())
                    {
                        continue;
                    }
                }
                else //目标库中的数据，需要判断是否有值
                {
                    // Binary columns compare the row's current value with its own Original
                    // version, not with the stored record. Any difference returns "blob".
                    if (curFieldInfo.IsBLOB)
                    {
                        byte[] srcBlob = null;
                        object curFieldValueObj = curRow[curFieldInfo.Name];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            if (fieldStr != "")
                            {
                                fieldStr += ",";
                            }
                            fieldStr += curFieldInfo.Name + "= null";
                            continue;
                        }
                        else
                        {
                            srcBlob = (byte[])curFieldValueObj;
                        }

                        byte[] tmpBlob = null;
                        curFieldValueObj = curRow[curFieldInfo.Name, DataRowVersion.Original];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            tmpBlob = null;
                        }
                        else
                        {
                            tmpBlob = (byte[])curFieldValueObj;
                        }

                        if (!BytesIsEqual(srcBlob, tmpBlob))//值是不是相同
                        {
                            return "blob";
                        }
                        continue;
                    }
                    else
                    {
                        //NullValueFieldIgnore;忽略为NULL或空值字段
                        if (NullValueFiledIgnore)
                        {
                            //当源为NULL或空值时不进行更新
                            if (String.IsNullOrEmpty(curRow[curFieldInfo.Name].ToString().Trim()))
                            {
                                continue;
                            }
                        }

                        // The remaining text columns are compared, trimmed, with selectRow's
                        // Original version. Only a real difference from the stored record reaches
                        // the SET list.
                        if (curRow[curFieldInfo.Name].ToString().Trim() == selectRow[curFieldInfo.Name, DataRowVersion.Original].ToString().Trim())//值是不是相同
                        {
                            continue;
                        }
                    }
                }
                #endregion

                if (curFieldInfo.IsBLOB)
                {
                    if (!String.IsNullOrEmpty(curRow[curFieldInfo.Name].ToString()))
                    {
                        return "blob";
                    }
                    else
                    {
                        if (fieldStr != "")
                        {
                            fieldStr += ",";
                        }
                        fieldStr += curFieldInfo.Name + "= null";
                    }
                }
                else
                {
                    curFieldValue = Convert.ToString(curRow[curFieldInfo.Name]);
                    // Unlike the insert builder, which allows up to 14000 characters outside
                    // Oracle, updates move any text over 4000 characters to the parameter path for
                    // every kind.
                    if (curFieldValue.Length > 4000)
                    {
                        curFieldInfo.IsCLOB = true;
                        return "blob";
                    }
                    if (fieldStr != "")
                        fieldStr = fieldStr + ",";
                    //处理窗口传来不为空字段
                    if (!String.IsNullOrEmpty(curFieldValue))
                    {
                        fieldStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=";
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            curDateTimeStr = curFieldValue;
                            if (m_CurDBKind == DBKind.SQLite)
                            {
                                if (curDateTimeStr.Length > 10)
                                {
                                    curDateTimeStr = DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                    if (curDateTimeStr.EndsWith("00:00:00"))
                                    {
                                        curDateTimeStr = curDateTimeStr.Substring(0, 10);
                                        fieldStr += "date('" + curDateTimeStr + "')";
                                    }
                                    else
                                    {
                                        fieldStr += curFieldInfo.HeadStr + curDateTimeStr + curFieldInfo.EndStr;
                                    }
                                }
                                else
                                {
                                    fieldStr += curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd") + curFieldInfo.EndStr;
                                }
                            }
                            else
                            {
                                fieldStr += curFieldInfo.HeadStr + DateTime.Parse(curDateTimeStr).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                            }
                        }
                        else
                        {
                            fieldStr += curFieldInfo.HeadStr + EscapeSqlValue(curFieldValue) + curFieldInfo.EndStr;
                        }
                    }
                    else
                    {
                        fieldStr += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=null";
                        continue;
                    }
                }
            }

            if (fieldStr.Trim() == "")
            {
                return "";
            }
            // Same shape as in GetModifyRowSql. For example, a stored AGE of 30 and a row AGE of
            // 31 with key ID=5 give "update T set AGE=31 where ID=5".
            strUpdateSql += fieldStr + " where " + primaryStr;

            return strUpdateSql;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as different. Otherwise the lengths must
        /// match and then each byte. For example, {1,2} against {1,3} returns false at the second
        /// byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BytesIsEqual(byte[] srcBlob, byte[] tarBlob)
        {
            if (srcBlob == null && tarBlob == null)
            {
                return true;
            }
            if (srcBlob == null || tarBlob == null)
            {
                return false;
            }

            if (srcBlob.Length != tarBlob.Length)
            {
                return false;
            }

            for (int i = 0; i < srcBlob.Length; i++)
            {
                if (srcBlob[i] != tarBlob[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 更新某条记录
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ModifyRow(DataRow curRow)
        {
            // "" means nothing changed and is a success with no SQL. "blob" sends the row to
            // ModifyBlobRow. Any other string runs as is. On failure, by either route, ErrMsg
            // takes the DBAccess message.
            string strUpdateSql = GetModifyRowSql(curRow);
            bool ret = true;

            if (strUpdateSql == "")
            {
                return true;
            }
            else if (strUpdateSql == "blob")
            {
                ret = ModifyBlobRow(curRow);
            }
            else
            {
                ret = m_OPDB.ExecSql(strUpdateSql);
                if (ret && IsMarkOperation)
                {
                    LastOperationMsgInfo.Add(OperationType.Modify, "修改数据", strUpdateSql);
                }
            }
            if (!ret)
            {
                ErrMsg = m_OPDB.ErrMsg;
            }
            return ret;
        }

        /// <summary>
        /// 检测是否有Blob数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckIsBlobData()
        {
            // True as soon as any column in fieldArray is binary, so InitFieldInfo must have run
            // first.
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (curFieldInfo.IsBLOB)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 拼接更新内容为增加语句
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetInsertRowSql(DataRow curRow)
        {
            // Returns "blob" when a non-empty binary value or text over 14000 characters (4000 on
            // Oracle) needs parameters. Empty values are left out of the column list, so the database default or
            // null applies.
            string strInsertSql = "insert into " + m_TableName + " (";
            string strField = "";
            string strValue = "";
            string curRowValue = "";
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                //特殊字段 PY_QUERY 数据库自动设置 无需管理
                if (curFieldInfo.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }

                // A non-empty binary value returns "blob". An empty one becomes the bare word
                // null, since binary columns have empty HeadStr and EndStr, so the column is still
                // listed with a null value.
                if (curFieldInfo.IsBLOB)
                {
                    if (!String.IsNullOrEmpty(curRow[curFieldInfo.Name].ToString()))
                    {
                        return "blob";
                    }
                    else
                    {
                        curRowValue = "null";
                    }
                }
                else
                {
                    // DBNull prints as "", so that column is left out of both lists below.
                    curRowValue = curRow[curFieldInfo.Name].ToString();
                    if (curRowValue.Length > 14000 || (m_CurDBKind == DBKind.Oracle && curRowValue.Length > 4000))
                    {
                        curFieldInfo.IsCLOB = true;
                        return "blob";
                    }
                }

                // Column and value lists grow in step, with a comma only before entries after the
                // first. For example, ID=1, NAME=O'Hara and an empty NOTE give "insert into T
                // (ID,NAME) values(1,'O''Hara')".
                if (curRowValue != "")
                {
                    if (strField != "")
                    {
                        strField += ",";
                        strValue += ",";
                    }
                    strField = strField + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr;
                    // Dates use the same SQLite rule as the update builders: date('yyyy-MM-dd')
                    // for midnight, the dateTime wrapper otherwise. Other kinds are reformatted to
                    // yyyy-MM-dd HH:mm:ss inside HeadStr/EndStr.
                    if (curFieldInfo.FiledType == "system.datetime")
                    {
                        if (m_CurDBKind == DBKind.SQLite)
                        {
                            if (curRowValue.Length > 10)
                            {
                                curRowValue = DateTime.Parse(curRowValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                                if (curRowValue.EndsWith("00:00:00"))
                                {
                                    curRowValue = curRowValue.Substring(0, 10);
                                    strValue += "date('" + curRowValue + "')";
                                }
                                else
                                {
                                    strValue += curFieldInfo.HeadStr + curRowValue + curFieldInfo.EndStr;
                                }
                            }
                            else
                            {
                                strValue += curFieldInfo.HeadStr + DateTime.Parse(curRowValue).ToString("yyyy-MM-dd") + curFieldInfo.EndStr;
                            }
                        }
                        else
                        {
                            strValue += curFieldInfo.HeadStr + DateTime.Parse(curRowValue).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                        }
                    }
                    else
                    {
                        strValue = strValue + curFieldInfo.HeadStr + EscapeSqlValue(curRowValue) + curFieldInfo.EndStr;
                    }
                }
            }

            strInsertSql = strInsertSql + strField + ") values(" + strValue + ")";
            return strInsertSql;
        }

        /// <summary>
        /// 追加一条记录
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InsertOpRow(DataRow curRow)
        {
            // "blob" moves the row to InsertBlobRow. In ParseSqlForceInsertUpdate a failed insert,
            // by either route, is reported as success and ErrMsg keeps its old value. Other modes
            // copy the DBAccess message.
            string strInsertSql = GetInsertRowSql(curRow);
            bool ret = true;

            if (strInsertSql == "blob")
            {
                ret = InsertBlobRow(curRow);
            }
            else
            {
                ret = m_OPDB.ExecSql(strInsertSql);
                if (ret && IsMarkOperation)
                {
                    LastOperationMsgInfo.Add(OperationType.Add, "插入数据", strInsertSql);
                }
            }
            if (!ret)
            {
                if (this.curUpdateType == UpdateTableType.ParseSqlForceInsertUpdate)
                {
                    ret = true;
                }
                else
                {
                    ErrMsg = m_OPDB.ErrMsg;
                }
            }
            return ret;
        }

        /// <summary>
        /// 查询当前行并通过数据表更新
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetCurRow(DataRow curRow)
        {
            // Reads the stored record for this row by key, fills a one-row table with the row's
            // values, and saves it through DBAccess.UpdateDateTable.
            string strPrimaryValue = "";
            string fieldString = "";
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (fieldString != "")
                    fieldString = fieldString + ",";

                fieldString = fieldString + curFieldInfo.Name;

                if (!curFieldInfo.PrimaryKey)
                {
                    continue;
                }

                if (strPrimaryValue != "")
                    strPrimaryValue = strPrimaryValue + " and ";

                // Added rows use their current key value, and other rows their Original one. The
                // value is escaped and wrapped but gets no date reformatting and no bracket
                // wrapping.
                if (curRow.RowState == DataRowState.Added)
                {
                    strPrimaryValue = strPrimaryValue + curFieldInfo.Name + "=" + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name].ToString()) + curFieldInfo.EndStr;
                }
                else
                {
                    strPrimaryValue = strPrimaryValue + curFieldInfo.Name + "=" + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name, DataRowVersion.Original].ToString()) + curFieldInfo.EndStr;
                }
            }

            string strSql = "select " + fieldString + " from " + m_TableName + " where " + strPrimaryValue;

            DataTable selectTable = new DataTable();
            if (!m_OPDB.GetDataTable(strSql, ref selectTable))
            {
                ErrMsg = m_OPDB.ErrMsg;
                return false;
            }

            // With no stored record, a new row copying every field is added, so the adapter saves
            // it as an insert.
            if (!(selectTable.Rows.Count > 0))
            {
                DataRow newRow = selectTable.NewRow();
                foreach (FieldInfo curFieldInfo in fieldArray)
                {
                    newRow[curFieldInfo.Name] = curRow[curFieldInfo.Name];
                }
                selectTable.Rows.Add(newRow);
            }
            else
            {
                foreach (FieldInfo curFieldInfo in fieldArray)
                {
                    // With a stored record, binary columns are skipped when current and Original
                    // bytes match. Other columns are skipped when the trimmed stored and current
                    // texts match. Everything else is copied over, so only real differences become
                    // adapter changes.
                    if (curFieldInfo.IsBLOB)
                    {
                        byte[] srcBlob = null;
                        object curFieldValueObj = curRow[curFieldInfo.Name];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            srcBlob = null;
                        }
                        else
                        {
                            srcBlob = (byte[])curFieldValueObj;
                        }

                        byte[] tmpBlob = null;
                        curFieldValueObj = curRow[curFieldInfo.Name, DataRowVersion.Original];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            tmpBlob = null;
                        }
                        else
                        {
                            tmpBlob = (byte[])curFieldValueObj;
                        }

                        if (BytesIsEqual(srcBlob, tmpBlob))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (selectTable.Rows[0][curFieldInfo.Name].ToString().Trim() == curRow[curFieldInfo.Name].ToString().Trim())
                        {
                            continue;
                        }
                    }

                    selectTable.Rows[0][curFieldInfo.Name] = curRow[curFieldInfo.Name];
                }
            }
            // The DBAccess update mode is set to Normal only for this call and then restored, so
            // later calls see the caller's mode.
            UpdateTableType curType = m_OPDB.CurUpdateType;
            m_OPDB.CurUpdateType = UpdateTableType.Normal;
            bool ret = m_OPDB.UpdateDateTable(selectTable, strSql);
            m_OPDB.CurUpdateType = curType;

            if (!ret)
            {
                ErrMsg = m_OPDB.ErrMsg;
            }
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ModifyBlobRow(DataRow curRow)
        {
            // Binary parameters come first and text parameters second, each named after its
            // column. These names match the :NAME or @NAME markers that GetUpdateRowSql puts in
            // the statement.
            List<string> blobFields = new List<string>();
            List<string> clobFields = new List<string>();

            string strSql = GetUpdateRowSql(curRow, ref blobFields, ref clobFields);
            // An empty statement means no column differs, so the row counts as saved.
            if (String.IsNullOrEmpty(strSql))
            {
                return true;
            }

            // The array has exactly one slot per marker. For example, a changed PHOTO (binary) and
            // REMARK (long text) give [PHOTO as Oracle_Blob, REMARK as Oracle_Clob].
            DBParams[] paramList = new DBParams[blobFields.Count + clobFields.Count];
            int curIndex = -1;
            foreach (string curField in blobFields)
            {
                curIndex += 1;
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Blob;
                curParam.ParamName = curField;
                curParam.ParamValue = curRow[curField];
                paramList[curIndex] = curParam;
            }

            foreach (string curField in clobFields)
            {
                curIndex += 1;
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Clob;
                curParam.ParamName = curField;
                curParam.ParamValue = curRow[curField];
                paramList[curIndex] = curParam;
            }

            // No ErrMsg is set here. ModifyRow copies the DBAccess message when this returns
            // false.
            bool ret = m_OPDB.ExecSql(strSql, paramList);
            if (ret && IsMarkOperation)
            {
                LastOperationMsgInfo.Add(OperationType.Modify, "修改数据(大字段)", strSql);
            }
            return ret;
        }

        /// <summary>
        /// 拼接更新命令
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="blobFields"></param>
        /// <param name="clobFields"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetUpdateRowSql(DataRow curRow, ref List<string> blobFields, ref List<string> clobFields)
        {
            // Builds the update used when large values are involved: binary and long-text columns
            // become parameter markers and other changed columns are written as literals. Changes
            // are judged against the row's own Original version.
            string strUpdateSql = "update " + m_TableName + " set ";
            string fieldStr = "";
            string primaryStr = "";
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (curFieldInfo.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }
                if (curFieldInfo.PrimaryKey)
                {
                    if (primaryStr != "")
                        primaryStr = primaryStr + " and ";

                    // Key values are escaped and wrapped, with the column in brackets where
                    // InitFieldInfo set them. Date keys keep their ToString text here, without
                    // reformatting.
                    if (curRow.RowState == DataRowState.Added)
                    {
                        primaryStr = primaryStr + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=" + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name].ToString()) + curFieldInfo.EndStr;
                    }
                    else
                    {
                        primaryStr = primaryStr + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=" + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name, DataRowVersion.Original].ToString()) + curFieldInfo.EndStr;
                    }
                }

                if (curRow.RowState == DataRowState.Added)
                {
                    if (curRow[curFieldInfo.Name].ToString() == curRow[curFieldInfo.Name].ToString())
                    {
                        continue;
                    }
                }
                else
                {
                    // A binary value that is now DBNull is written as "= null". Otherwise it is
                    // compared byte by byte with the Original, and equal values are skipped.
                    if (curFieldInfo.IsBLOB)
                    {
                        byte[] srcBlob = null;
                        object curFieldValueObj = curRow[curFieldInfo.Name];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            srcBlob = null;
                            //修改之后为空则赋值为null
                            if (fieldStr != "")
                            {
                                fieldStr += ",";
                            }
                            fieldStr += curFieldInfo.Name + "= null";
                            continue;
                        }
                        else
                        {
                            srcBlob = (byte[])curFieldValueObj;
                        }

                        byte[] tmpBlob = null;
                        curFieldValueObj = curRow[curFieldInfo.Name, DataRowVersion.Original];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            tmpBlob = null;
                        }
                        else
                        {
                            tmpBlob = (byte[])curFieldValueObj;
                        }

                        if (BytesIsEqual(srcBlob, tmpBlob))
                        {
                            continue;
                        }
                    }
                    else if (curFieldInfo.IsCLOB)
                    {
                        string srcStr = null;
                        object curFieldValueObj = curRow[curFieldInfo.Name];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            srcStr = null;
                            //修改之后为空则赋值为null
                            if (fieldStr != "")
                            {
                                fieldStr += ",";
                            }
                            fieldStr += curFieldInfo.Name + "= null";
                            continue;
                        }
                        else
                        {
                            srcStr = Convert.ToString(curFieldValueObj);
                        }

                        string tarStr = null;
                        curFieldValueObj = curRow[curFieldInfo.Name, DataRowVersion.Original];
                        if (curFieldValueObj == System.DBNull.Value)
                        {
                            tarStr = null;
                        }
                        else
                        {
                            tarStr = Convert.ToString(curFieldValueObj);
                        }
                        if (srcStr == tarStr)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Other columns compare untrimmed text, so unlike GetModifyRowSql a change
                        // in trailing spaces is written here.
                        if (curRow[curFieldInfo.Name].ToString() == curRow[curFieldInfo.Name, DataRowVersion.Original].ToString())
                        {
                            continue;
                        }
                    }
                }

                // Every binary or long-text column that reaches this point has changed. A
                // non-empty value becomes a marker and is added to its list; an empty one is
                // written as null.
                if (curFieldInfo.IsBLOB || curFieldInfo.IsCLOB)
                {
                    if (!String.IsNullOrEmpty(curRow[curFieldInfo.Name].ToString()))
                    {
                        if (fieldStr != "")
                        {
                            fieldStr += ",";
                        }
                        fieldStr = fieldStr + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=";
                        //处理不同数据库类型的参数标记符不同
                        if (m_CurDBKind == DBKind.Oracle || m_CurDBKind == DBKind.OracleDisUserClient || m_CurDBKind == DBKind.RemotingService || m_CurDBKind == DBKind.WebService)
                        {
                            fieldStr = fieldStr + ":" + curFieldInfo.Name;
                        }
                        else
                        {
                            fieldStr = fieldStr + "@" + curFieldInfo.Name;
                        }
                        if (curFieldInfo.IsBLOB)
                        {
                            blobFields.Add(curFieldInfo.Name);
                        }
                        else
                        {
                            clobFields.Add(curFieldInfo.Name);
                        }
                    }
                    else
                    {
                        if (fieldStr != "")
                        {
                            fieldStr += ",";
                        }
                        fieldStr = fieldStr + curFieldInfo.Name + "= null";
                    }
                }
                else
                {
                    if (fieldStr != "")
                    {
                        fieldStr += ",";
                    }
                    // Plain columns are written with the quoting from FieldInfo. Dates are
                    // formatted as yyyy-MM-dd HH:mm:ss to match that quoting.
                    if (!String.IsNullOrEmpty(curRow[curFieldInfo.Name].ToString()))
                    {
                        fieldStr = fieldStr + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=";
                        // Dates go through Convert.ToDateTime and are written as yyyy-MM-dd
                        // HH:mm:ss inside HeadStr/EndStr for every kind, SQLite included. There is
                        // no date() form here.
                        if (curFieldInfo.FiledType == "system.datetime")
                        {
                            fieldStr = fieldStr + curFieldInfo.HeadStr + Convert.ToDateTime(curRow[curFieldInfo.Name]).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                        }
                        else
                        {
                            fieldStr = fieldStr + curFieldInfo.HeadStr + EscapeSqlValue(curRow[curFieldInfo.Name].ToString()) + curFieldInfo.EndStr;
                        }
                    }
                    else
                    {
                        fieldStr = fieldStr + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=null";
                    }
                }
            }

            // When nothing differs the result is "", which ModifyBlobRow treats as success.
            if (fieldStr.Trim() == "")
            {
                return "";
            }
            strUpdateSql += fieldStr + " where " + primaryStr;
            return strUpdateSql;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InsertBlobRow(DataRow curRow)
        {
            // Uses the overload with lists to learn which columns became markers, then binds
            // binary values first and text second, in marker order.
            List<string> blobFields = new List<string>();
            List<string> clobFields = new List<string>();
            string strSql = GetInsertRowSql(curRow, ref blobFields, ref clobFields);
            DBParams[] paramList = new DBParams[blobFields.Count + clobFields.Count];
            int curIndex = -1;
            foreach (string curField in blobFields)
            {
                curIndex += 1;
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Blob;
                curParam.ParamName = curField;
                curParam.ParamValue = curRow[curField];
                paramList[curIndex] = curParam;
            }

            foreach (string curField in clobFields)
            {
                curIndex += 1;
                DBParams curParam = new DBParams();
                curParam.curType = ParamType.Oracle_Clob;
                curParam.ParamName = curField;
                curParam.ParamValue = curRow[curField];
                paramList[curIndex] = curParam;
            }

            // In ParseSqlForceInsertUpdate a failure is turned into success, and a statement that
            // failed is then logged too when IsMarkOperation is on.
            bool ret = m_OPDB.ExecSql(strSql, paramList);
            if (!ret)
            {
                if (this.curUpdateType == UpdateTableType.ParseSqlForceInsertUpdate)
                {
                    ret = true;
                }
            }
            if (ret && IsMarkOperation)
            {
                LastOperationMsgInfo.Add(OperationType.Add, "插入数据(有大字段)", strSql);
            }
            return ret;
        }

        /// <summary>
        /// 拼接插入命令
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="blobFields"></param>
        /// <param name="clobFields"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetInsertRowSql(DataRow curRow, ref List<string> blobFields, ref List<string> clobFields)
        {
            // Empty values of any type, binary included, are left out entirely. Binary and
            // long-text columns become markers, and the rest are literals.
            string strInsertSql = "insert into " + m_TableName + " (";
            string strField = "";
            string strValue = "";
            string curRowValue = "";

            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                //特殊字段 PY_QUERY 数据库自动设置 无需管理
                if (curFieldInfo.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }

                curRowValue = curRow[curFieldInfo.Name].ToString();
                if (curRowValue == "")
                {
                    continue;
                }

                if (strField != "")
                {
                    strField += ",";
                    strValue += ",";
                }

                // Large columns get ':' markers on Oracle-type kinds and '@' elsewhere, and their
                // names are added to the matching list for InsertBlobRow to bind.
                if (curFieldInfo.IsBLOB || curFieldInfo.IsCLOB)
                {
                    strField = strField + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr;
                    if (m_CurDBKind == DBKind.Oracle || m_CurDBKind == DBKind.OracleDisUserClient || m_CurDBKind == DBKind.RemotingService || m_CurDBKind == DBKind.WebService)
                    {
                        strValue = strValue + ":" + curFieldInfo.Name;
                    }
                    else
                    {
                        strValue = strValue + "@" + curFieldInfo.Name;
                    }
                    if (curFieldInfo.IsBLOB)
                    {
                        blobFields.Add(curFieldInfo.Name);
                    }
                    else
                    {
                        clobFields.Add(curFieldInfo.Name);
                    }
                }
                else
                {
                    strField = strField + curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr;
                    // Dates are written as yyyy-MM-dd HH:mm:ss inside HeadStr/EndStr for every
                    // kind. This overload has no SQLite date() form.
                    if (curFieldInfo.FiledType == "system.datetime")
                    {
                        strValue = strValue + curFieldInfo.HeadStr + Convert.ToDateTime(curRow[curFieldInfo.Name]).ToString("yyyy-MM-dd HH:mm:ss") + curFieldInfo.EndStr;
                    }
                    else
                    {
                        strValue = strValue + curFieldInfo.HeadStr + EscapeSqlValue(curRowValue) + curFieldInfo.EndStr;
                    }
                }
            }

            strInsertSql = strInsertSql + strField + ") values(" + strValue + ")";

            return strInsertSql;
        }

        /// <summary>
        /// Looks in DBAccess.PrimaryInfo, keyed by the upper-cased, trimmed table name, and returns
        /// when a non-empty list is cached. Otherwise it reads the keys in a way that depends on
        /// the database kind. A non-empty result replaces the whole cache, so afterwards the cache
        /// holds only this table. For example, table "orders" is cached under "ORDERS".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitPrimaryList()
        {
            if (m_OPDB.PrimaryInfo == null)
            {
                m_OPDB.PrimaryInfo = new Hashtable();
            }
            if (m_OPDB.PrimaryInfo.Count > 0)
            {
                if (m_OPDB.PrimaryInfo.Contains(m_TableName.ToUpper().Trim()))
                {
                    PrimaryList = (string[])m_OPDB.PrimaryInfo[m_TableName.ToUpper().Trim()];
                    if (PrimaryList.Length != 0)
                    {
                        return;
                    }
                }
            }

            // SQLServer, OLEDB, Access and any unlisted kind other than MySQL read keys through an
            // OleDbConnection with m_ConnStr. So the connection string must also be valid for OLE
            // DB.
            switch (m_OPDB.curDBKind)
            {
                case DBKind.Oracle:
                    InitOracleTablePrimary();
                    break;
                case DBKind.SQLServer:
                case DBKind.OLEDB:
                case DBKind.Access:
                    InitOleDBTablePrimary();
                    break;
                case DBKind.SQLite:
                    InitSQLiteTablePrimary();
                    break;
                case DBKind.MySQL:
                    // MySQL keys come from GetTablePrimaryInfo, which reads them from the
                    // PrimaryKey of the zero-row schema table.
                    PrimaryList = GetTablePrimaryInfo().PrimaryFieldList.ConvertAll(curField => curField.FieldName).ToArray();
                    break;
                default:
                    InitOleDBTablePrimary();
                    break;
            }

            if (PrimaryList != null && PrimaryList.Length != 0)
            {
                // The cache is cleared before the new entry is added, so a list cached earlier for
                // another table on the same DBAccess is dropped.
                m_OPDB.PrimaryInfo.Clear();
                m_OPDB.PrimaryInfo.Add(m_TableName.ToUpper().Trim(), PrimaryList);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitDbServerDateTime()
        {
            // Only Oracle, SQL Server and MySQL have a clock query here. For other kinds strSql
            // stays empty and no call is made.
            string strSql = "";
            switch (m_OPDB.curDBKind)
            {
                case DBKind.Oracle:
                    strSql = "select sysdate from dual";
                    break;
                case DBKind.SQLServer:
                    strSql = "select getdate()";
                    break;
                case DBKind.MySQL:
                    strSql = "select now()";
                    break;
                default:
                    break;
            }

            if (!String.IsNullOrEmpty(strSql))
            {
                object curValue = m_OPDB.ExecuteScalar(strSql);
                m_dbServerTime = Convert.ToDateTime(curValue);
            }
        }

        /// <summary>
        /// A table named havweitable, in any case, throws at once whatever needThrowException says.
        /// Otherwise, when the lookup finds no rows, PrimaryList is left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOracleTablePrimary()
        {
            if (m_TableName.ToLower() == "havweitable")
            {
                throw new Exception("复合表不支持直接更新。");
            }
            DataTable allPrimaryTable = GetOracleTablePrimarys(m_TableName);
            if (allPrimaryTable.Rows.Count == 0)
            {
                return;
            }
            PrimaryList = new string[allPrimaryTable.Rows.Count];
            int i = 0;
            foreach (DataRow curPrimaryRow in allPrimaryTable.Rows)
            {
                PrimaryList[i] = curPrimaryRow[0].ToString();
                i = i + 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable GetOracleTablePrimarys(string tableName)
        {
            // Reads primary-key columns from Oracle's USER_ views, which list only objects owned
            // by the connected user, for the upper-cased table name.
            string tarSQL = "SELECT D.COLUMN_NAME AS COLNAME  FROM USER_CONS_COLUMNS D, USER_CONSTRAINTS M ";
            tarSQL += " WHERE M.CONSTRAINT_NAME = D.CONSTRAINT_NAME   AND M.CONSTRAINT_TYPE = 'P' AND M.TABLE_NAME = '";
            tarSQL += EscapeSqlValue(tableName.ToUpper().Trim());
            tarSQL += "'";
            DataTable allPrimaryTable = m_OPDB.GetDataTable(tarSQL, false);
            if (allPrimaryTable.Rows.Count == 0)
            {
                //通过系统设置表确定主键
                tarSQL = "select ZDDM as COLNAME from " + DBAccess.DicFieldName + " where ZM = 'Y' and  BM= '" + EscapeSqlValue(tableName) + "'";
                try
                {
                    allPrimaryTable = m_OPDB.GetDataTable(tarSQL, false);
                }
                catch (Exception)
                { }
            }
            return allPrimaryTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOleDBTablePrimary()
        {
            // Opens a separate OleDbConnection from m_ConnStr and reads the Primary_Keys schema
            // for all tables. Select then keeps the rows of this table. Quotes in the name are
            // doubled, which DataTable filter expressions also require.
            OleDbConnection conn = new OleDbConnection(m_ConnStr);
            conn.Open();
            DataTable tableSchemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, null);
            tableSchemaTable.TableName = "Primary_Keys";
            DataRow[] curPrimaryRows = tableSchemaTable.Select("Table_Name='" + EscapeSqlValue(m_TableName) + "'");
            // No matching rows give a zero-length array, which callers treat the same as no keys.
            PrimaryList = new string[curPrimaryRows.Length];
            for (int i = 0; i < curPrimaryRows.Length; i++)
            {
                PrimaryList[i] = curPrimaryRows[i]["COLUMN_NAME"].ToString();
            }
            conn.Close();
        }
        /// <summary>
        /// 获取SQLite数据库表主键
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSQLiteTablePrimary()
        {
            string tableName = m_OPTable.TableName;
            string sql = "";
            DataTable curTable = new DataTable();
            sql = "pragma table_info ('" + EscapeSqlValue(tableName) + "')";
            curTable = m_OPDB.GetDataTable(sql);
            DataRow[] pkRow = curTable.Select("pk>0");
            PrimaryList = new string[pkRow.Length];
            for (int i = 0; i < pkRow.Length; i++)
            {
                PrimaryList[i] = pkRow[i]["name"].ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitDICTPrimary(string TableName)
        {
            // The table name is upper-cased for the dictionary query, while GetOracleTablePrimarys
            // passes it unchanged.
            string queryStr = "select zddm from " + DBAccess.DicFieldName + " where BM = '" + EscapeSqlValue(TableName.ToUpper().Trim()) + "' and ZM='Y'";
            DataTable dicTable = new DataTable();
            bool oldNeedThrowException = m_OPDB.NeedThrowException;
            // Errors are turned off on the DBAccess for this query so a missing dictionary table
            // cannot throw. The old setting is restored on both exits.
            m_OPDB.NeedThrowException = false;
            if (!m_OPDB.GetDataTable(queryStr, ref dicTable))
            {
                m_OPDB.NeedThrowException = oldNeedThrowException;
                return;
            }
            m_OPDB.NeedThrowException = oldNeedThrowException;
            int rowNum = dicTable.Rows.Count;
            // A failed query or no flagged rows leaves PrimaryList unchanged. A non-empty list
            // replaces the cache as in InitPrimaryList, which both callers run first, so
            // PrimaryInfo is not null here.
            if (rowNum == 0)
            {
                return;
            }
            PrimaryList = new string[rowNum];
            int i = 0;
            foreach (DataRow curRow in dicTable.Rows)
            {
                PrimaryList[i] = curRow[0].ToString();
                i = i + 1;
            }
            if (PrimaryList != null && PrimaryList.Length != 0)
            {
                m_OPDB.PrimaryInfo.Clear();
                m_OPDB.PrimaryInfo.Add(TableName.ToUpper().Trim(), PrimaryList);
            }
        }

        /// <summary>
        /// 强制更新表,当出错时记录过去继续执行
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ForceUpdateDB()
        {
            // Processes rows marked Deleted as deletes.
            return ForceUpdateDB(true);
        }

        /// <summary>
        /// Sets up keys and field info, then handles each row: Deleted rows become direct deletes
        /// when IsOperationDelete is set, and other rows are saved by key lookup. ForceUpdate and
        /// ForceParseSqlUpdate use one transaction and stop at the first failure.
        /// ForceUpdateRetunErrTableInfo keeps going and gathers failed rows. Other modes stop at
        /// the first failure without a transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ForceUpdateDB(bool IsOperationDelete)
        {
            m_OPDB.NeedThrowException = needThrowException;
            // Clone copies the columns without rows. BD_ErrMsg is then added to carry the DBAccess
            // message of each failed row.
            if (curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
            {
                ErrMsgTable = new DataTable();
                ErrMsgTable = m_OPTable.Clone();
                ErrMsgTable.Columns.Add("BD_ErrMsg", Type.GetType("System.String"));
            }
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "正在初始化主键信息...");
            InitPrimaryList();
            // The select list is built before the loop because both row lookups use it.
            InitAllFieldStr();
            if (PrimaryList == null || PrimaryList.Length == 0)
            {
                // The dictionary fallback is tried only for Oracle, OracleDisUserClient and
                // WebService. When it supplies keys, m_IsDictPrimary sends rows through
                // ForceUpdateRowBySql instead of the table adapter.
                if (m_OPDB.curDBKind == DBKind.Oracle || m_OPDB.curDBKind == DBKind.OracleDisUserClient || m_OPDB.curDBKind == DBKind.WebService)
                {
                    InitDICTPrimary(m_OPTable.TableName);
                    if (PrimaryList != null && PrimaryList.Length != 0)
                    {
                        m_IsDictPrimary = true;
                    }
                }
            }
            else
            {
                // Keys from the cache or schema choose the adapter path. A dictionary key cached
                // by an earlier run also comes back from the cache, so it lands here too and
                // m_IsDictPrimary becomes false.
                m_IsDictPrimary = false;
            }

            if (PrimaryList == null || PrimaryList.Length == 0)
            {
                if (needThrowException)
                {
                    throw new Exception("表：" + m_TableName + " 获取主键信息失败，无法更新！");
                }
                else
                {
                    ErrMsg = "表：" + m_TableName + "获取主键信息失败，无法更新！";
                    return false;
                }
            }
            //检测操作表是否有主键存在，不存在则不操作更新表
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "检测主键信息...");

            if (!CheckParimary())
            {
                if (needThrowException)
                {
                    throw new Exception(ErrMsg);
                }
                return false;
            }
            //构建字段类型,为赋值时确定样式做准备
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "初始化列信息...");
            InitFieldInfo(m_OPTable);
            if (curUpdateType == UpdateTableType.ForceUpdate || curUpdateType == UpdateTableType.ForceParseSqlUpdate)
            {
                m_OPDB.BeginTransaction();
            }
            bool isAllSuccess = true;
            int curIndex = -1;
            int totNum = m_OPTable.Rows.Count;
            //成功记录数
            int sucessNum = 0;
            //失败记录数
            int errNum = 0;
            ShowProgress(ProgressForm.OPProgressKind.SetTotalNum, totNum);

            ShowProgress(ProgressForm.OPProgressKind.ModifyMaxValue, totNum);

            ShowProgress(ProgressForm.OPProgressKind.SetProgress, 1);
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "更新数据中...");
            foreach (DataRow curRow in m_OPTable.Rows)
            {
                if ((IsOperationDelete) && (curRow.RowState == DataRowState.Deleted))
                {
                    // The condition uses Original key values. A row whose key is empty in every
                    // version is skipped without error.
                    string strDelSQL = GetUpdateRowCondition(curRow);
                    if (String.IsNullOrEmpty(strDelSQL))
                    {
                        continue;
                    }
                    string strTmpSql = "delete from " + m_TableName + " where " + strDelSQL;
                    // When the delete reports more than one affected row, RollBack is called and
                    // the update fails; outside the error-table mode the loop stops there.
                    if (m_OPDB.ExecSqlReturnCount(strTmpSql) > 1)
                    {
                        m_OPDB.RollBack();
                        isAllSuccess = false;
                        ErrMsg = "更新表一条记录对应更新库多条记录，出现这种错误应该是主码定义出现问题，当前主码条件为\n" + strDelSQL;
                        if (curUpdateType != UpdateTableType.ForceUpdateRetunErrTableInfo)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (IsMarkOperation)
                        {
                            LastOperationMsgInfo.Add(OperationType.Delete, "删除数据", strTmpSql);
                        }
                    }
                    continue;
                }
                else
                {
                    // With IsOperationDelete false, Deleted rows are skipped. curIndex counts only
                    // the rows that are saved.
                    if (curRow.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    curIndex = curIndex + 1;
                    ShowProgress(ProgressForm.OPProgressKind.SetCurValue, curIndex);
                    if (m_IsDictPrimary)
                    {
                        if (!ForceUpdateRowBySql(curRow))
                        {
                            isAllSuccess = false;
                            if (curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
                            {
                                errNum = errNum + 1;
                                // The error count goes through ShowProgress, which does nothing
                                // without a progress form.
                                ShowProgress(ProgressForm.OPProgressKind.SetErrNum, errNum);
                                // ImportRow copies the row's values and state into ErrMsgTable,
                                // and the new last row then gets the message. For example, two
                                // failures leave two rows, each with its own BD_ErrMsg.
                                ErrMsgTable.ImportRow(curRow);
                                ErrMsgTable.Rows[ErrMsgTable.Rows.Count - 1]["BD_ErrMsg"] = m_OPDB.ErrMsg;
                            }
                            else
                            {
                                // ForceUpdate and ForceParseSqlUpdate roll back here, and the
                                // commit below is skipped because isAllSuccess is false.
                                if (curUpdateType == UpdateTableType.ForceUpdate || curUpdateType == UpdateTableType.ForceParseSqlUpdate)
                                {
                                    m_OPDB.RollBack();
                                }
                                break;
                            }
                        }
                        else
                        {
                            sucessNum = sucessNum + 1;
                            ShowProgress(ProgressForm.OPProgressKind.SetSucNum, sucessNum);
                        }
                    }
                    else
                    {
                        // The adapter path fails in the same way as the statement path: the row is
                        // gathered in error-table mode, and otherwise there is a rollback (in the
                        // transaction modes) and the loop stops.
                        if (!ForceUpdateRowByTable(curRow))
                        {
                            isAllSuccess = false;
                            if (curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
                            {
                                errNum = errNum + 1;
                                ShowProgress(ProgressForm.OPProgressKind.SetErrNum, errNum);
                                ErrMsgTable.ImportRow(curRow);
                                ErrMsgTable.Rows[ErrMsgTable.Rows.Count - 1]["BD_ErrMsg"] = m_OPDB.ErrMsg;
                            }
                            else
                            {
                                if (curUpdateType == UpdateTableType.ForceUpdate || curUpdateType == UpdateTableType.ForceParseSqlUpdate)
                                {
                                    m_OPDB.RollBack();
                                }
                                break;
                            }
                        }
                        else
                        {
                            sucessNum = sucessNum + 1;
                            ShowProgress(ProgressForm.OPProgressKind.SetSucNum, sucessNum);
                        }
                    }
                }
            }
            ShowProgress(ProgressForm.OPProgressKind.SetMarquee, 1);
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "正在更新事务...");
            // Commits only when every row succeeded and a transaction was begun. In error-table
            // mode any failure leaves isAllSuccess false, but no transaction was started there.
            if (isAllSuccess)
            {
                if (curUpdateType == UpdateTableType.ForceUpdate || curUpdateType == UpdateTableType.ForceParseSqlUpdate)
                {
                    m_OPDB.Commit();
                }
            }
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "处理完成...");
            ShowProgress(ProgressForm.OPProgressKind.SetMarquee, "1");
            return isAllSuccess;
        }

        /// <summary>
        /// 以强制更新方式执行
        /// </summary>
        /// <returns>执行是否成功(只要有一条失败则返回失败)</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ForceUpdateDBEx()
        {
            // Same setup as ForceUpdateDB. This version never deletes, starts a transaction only
            // for ForceUpdate, and writes a row number into ErrMsg on the statement path.
            m_OPDB.NeedThrowException = needThrowException;
            if (curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
            {
                ErrMsgTable = new DataTable();
                ErrMsgTable = m_OPTable.Clone();
                ErrMsgTable.Columns.Add("BD_ErrMsg", Type.GetType("System.String"));
            }

            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "正在初始化主键信息...");

            InitPrimaryList();
            InitAllFieldStr();
            if (PrimaryList == null || PrimaryList.Length == 0)
            {
                if (m_OPDB.curDBKind == DBKind.Oracle || m_OPDB.curDBKind == DBKind.OracleDisUserClient || m_OPDB.curDBKind == DBKind.WebService)
                {
                    InitDICTPrimary(m_OPTable.TableName);
                    if (PrimaryList != null && PrimaryList.Length != 0)
                    {
                        m_IsDictPrimary = true;
                    }
                }
            }
            else
            {
                m_IsDictPrimary = false;
            }

            if (PrimaryList == null || PrimaryList.Length == 0)
            {
                if (needThrowException)
                {
                    throw new Exception("表：" + m_TableName + " 获取主键信息失败，无法更新！");
                }
                else
                {
                    ErrMsg = "表：" + m_TableName + "获取主键信息失败，无法更新！";
                    return false;
                }
            }
            //检测操作表是否有主键存在，不存在则不操作更新表
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "检测主键信息...");
            if (!CheckParimary())
            {
                if (needThrowException)
                {
                    throw new Exception(ErrMsg);
                }
                return false;
            }
            //构建字段类型,为赋值时确定样式做准备
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "初始化列信息...");
            InitFieldInfo(m_OPTable);
            // ForceParseSqlUpdate runs without a transaction here, unlike in ForceUpdateDB.
            if (curUpdateType == UpdateTableType.ForceUpdate)
            {
                m_OPDB.BeginTransaction();
            }
            bool isAllSuccess = true;
            int curIndex = -1;
            int totNum = m_OPTable.Rows.Count;
            int sucessNum = 0;
            int errNum = 0;
            ShowProgress(ProgressForm.OPProgressKind.SetTotalNum, totNum);

            ShowProgress(ProgressForm.OPProgressKind.ModifyMaxValue, totNum);

            ShowProgress(ProgressForm.OPProgressKind.SetProgress, 1);
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "更新数据中...");
            foreach (DataRow curRow in m_OPTable.Rows)
            {
                // Deleted rows are always skipped, and curIndex counts only the rows that are
                // saved.
                if (curRow.RowState == DataRowState.Deleted)
                {
                    continue;//不处理删除记录
                }
                curIndex = curIndex + 1;
                ShowProgress(ProgressForm.OPProgressKind.SetCurValue, curIndex);
                if (m_IsDictPrimary)
                {
                    if (!ForceUpdateRowBySql(curRow))
                    {
                        isAllSuccess = false;
                        // The row number is one-based among the saved rows. For example, a failure
                        // on the third non-deleted row reports 第3行.
                        ErrMsg = "保存第" + (curIndex + 1) + "行出现错误：\n" + m_OPDB.ErrMsg;
                        if (curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
                        {
                            errNum = errNum + 1;
                            ShowProgress(ProgressForm.OPProgressKind.SetErrNum, errNum);
                            ErrMsgTable.ImportRow(curRow);
                            ErrMsgTable.Rows[ErrMsgTable.Rows.Count - 1]["BD_ErrMsg"] = m_OPDB.ErrMsg;
                        }
                        else
                        {
                            if (curUpdateType == UpdateTableType.ForceUpdate)
                            {
                                m_OPDB.RollBack();
                            }
                            break;
                        }
                    }
                    else
                    {
                        sucessNum = sucessNum + 1;
                        ShowProgress(ProgressForm.OPProgressKind.SetSucNum, sucessNum);
                    }
                }
                else
                {
                    // On the adapter path ErrMsg is set by ForceUpdateRowByTable itself, without
                    // the row number.
                    if (!ForceUpdateRowByTable(curRow))
                    {
                        isAllSuccess = false;
                        if (curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
                        {
                            errNum = errNum + 1;
                            ShowProgress(ProgressForm.OPProgressKind.SetErrNum, errNum);
                            ErrMsgTable.ImportRow(curRow);
                            ErrMsgTable.Rows[ErrMsgTable.Rows.Count - 1]["BD_ErrMsg"] = m_OPDB.ErrMsg;
                        }
                        else
                        {
                            if (curUpdateType == UpdateTableType.ForceUpdate)
                            {
                                m_OPDB.RollBack();
                            }
                            break;
                        }
                    }
                    else
                    {
                        sucessNum = sucessNum + 1;
                        ShowProgress(ProgressForm.OPProgressKind.SetSucNum, sucessNum);
                    }
                }
            }
            ShowProgress(ProgressForm.OPProgressKind.SetMarquee, 1);
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "正在更新事务...");
            if (isAllSuccess)
            {
                // Commits only for ForceUpdate, the one mode that began a transaction here, and
                // only when no row failed.
                if (curUpdateType == UpdateTableType.ForceUpdate)
                {
                    m_OPDB.Commit();
                }
            }
            ShowProgress(ProgressForm.OPProgressKind.SetTitle, "处理完成...");
            ShowProgress(ProgressForm.OPProgressKind.SetMarquee, "1");
            return isAllSuccess;
        }

        /// <summary>
        /// 通过查询结果表强制修改数据库数据
        /// </summary>
        /// <param name="curData">更新的行</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ForceUpdateRowByTable(DataRow curData)
        {
            // An empty key condition counts as success and nothing is written. The stored record
            // is read with the non-auto-increment columns so that the adapter can insert or update
            // it.
            bool ret = true;
            string strSql = GetUpdateRowCondition(curData);
            if (String.IsNullOrEmpty(strSql))
            {
                return true;
            }
            // The select runs against m_OPTable.TableName. The fetched table is then given
            // m_TableName before it is saved.
            string strSqlSlect = "select " + m_AllFieldStr + " from " + m_OPTable.TableName + " where " + strSql;

            DataTable selectTable = new DataTable();
            if (!m_OPDB.GetDataTable(strSqlSlect, ref selectTable))
            {
                ErrMsg = m_OPDB.ErrMsg;
                return false;
            }
            selectTable.TableName = m_TableName;

            bool isChanged = false;
            bool isInsert = false;
            string curValue = "";
            // No stored record means an insert. Each fetched column is copied from the row, and
            // blank or "N/A" values become DBNull. Auto-increment columns are not in the list, so
            // the database fills them.
            if (selectTable.Rows.Count == 0)
            {
                isChanged = true;
                isInsert = true;
                DataRow newRow = selectTable.NewRow();
                foreach (DataColumn curColumn in selectTable.Columns)
                {
                    curValue = curData[curColumn.ColumnName].ToString().Trim();
                    if (String.IsNullOrEmpty(curValue) || curValue == "N/A")
                    {
                        newRow[curColumn.ColumnName] = DBNull.Value;
                    }
                    else
                    {
                        newRow[curColumn.ColumnName] = curData[curColumn.ColumnName];
                    }
                }
                selectTable.Rows.Add(newRow);
            }
            else if (selectTable.Rows.Count == 1)
            {
                isInsert = false;
                foreach (DataColumn curColumn in selectTable.Columns)
                {
                    if (curData[curColumn.ColumnName].ToString() != selectTable.Rows[0][curColumn.ColumnName].ToString())
                    {
                        isChanged = true;
                        curValue = curData[curColumn.ColumnName].ToString().Trim();
                        if (String.IsNullOrEmpty(curValue))
                        {
                            selectTable.Rows[0][curColumn.ColumnName] = DBNull.Value;
                        }
                        else
                        {
                            selectTable.Rows[0][curColumn.ColumnName] = curData[curColumn.ColumnName];
                        }
                    }
                }
            }
            else
            {
                ErrMsg = "更新表一条记录对应更新库多条记录，出现这种错误应该是主码定义出现问题，当前主码条件为\n" + strSql;
                selectTable.Dispose();
                return false;
            }

            if (!isChanged)
            {
                return true;
            }

            UpdateTableType oldType = m_OPDB.CurUpdateType;
            // SQLite is saved in ParseSqlUpdateDisTransaction mode and the other kinds in Normal
            // mode. The caller's DBAccess mode is restored right after.
            if (m_CurDBKind == DBKind.SQLite)
            {
                m_OPDB.CurUpdateType = UpdateTableType.ParseSqlUpdateDisTransaction;
            }
            else
            {
                m_OPDB.CurUpdateType = UpdateTableType.Normal;
            }
            ret = m_OPDB.UpdateDateTable(selectTable, strSqlSlect);
            m_OPDB.CurUpdateType = oldType;
            if (!ret)
            {
                ErrMsg = m_OPDB.ErrMsg;
            }
            else if (IsMarkOperation)
            {
                // The log text is rebuilt with the statement builders from the same row. It is not
                // a statement that the adapter reports.
                if (isInsert)
                {
                    string insertSql = GetInsertRowSql(curData);
                    if (insertSql == "blob")
                    {
                        List<string> blobFields = new List<string>();
                        List<string> clobFields = new List<string>();
                        insertSql = GetInsertRowSql(curData, ref blobFields, ref clobFields);
                    }
                    LastOperationMsgInfo.Add(OperationType.Add, "添加数据", insertSql);
                }
                else
                {
                    string updateSql = GetModifyRowSqlV2(curData, selectTable.Rows[0]);
                    if (updateSql == "blob")
                    {
                        List<string> blobFields = new List<string>();
                        List<string> clobFields = new List<string>();
                        updateSql = GetUpdateRowSql(curData, ref blobFields, ref clobFields);
                    }
                    LastOperationMsgInfo.Add(OperationType.Modify, "修改数据", updateSql);
                }
            }
            return ret;
        }

        /// <summary>
        /// 通过执行语句强制修改数据库数据
        /// </summary>
        /// <param name="curData">更新的行</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ForceUpdateRowBySql(DataRow curData)
        {
            // Performs the same lookup as ForceUpdateRowByTable but builds the statement itself:
            // GetInsertRowSql when nothing is stored, GetModifyRowSqlV2 against the stored record
            // when one row matches.
            bool ret = true;

            string strSql = GetUpdateRowCondition(curData);
            if (String.IsNullOrEmpty(strSql))
            {
                return true;
            }
            string strSqlSlect = "select " + m_AllFieldStr + " from " + m_OPTable.TableName + " where " + strSql;

            DataTable selectTable = new DataTable();
            if (!m_OPDB.GetDataTable(strSqlSlect, ref selectTable))
            {
                ErrMsg = m_OPDB.ErrMsg;
                return false;
            }
            selectTable.TableName = m_TableName;

            bool isInsert = false;
            //执行更新动作
            string curExecSql = "";
            if (selectTable.Rows.Count == 0)
            {
                curExecSql = GetInsertRowSql(curData);
                isInsert = true;
            }
            else if (selectTable.Rows.Count == 1)
            {
                curExecSql = GetModifyRowSqlV2(curData, selectTable.Rows[0]);
                isInsert = false;
            }
            else
            {
                ErrMsg = "更新表一条记录对应更新库多条记录，出现这种错误应该是主码定义出现问题，当前主码条件为\n" + strSql;
                selectTable.Dispose();
                return false;
            }
            // "" means the stored record already matches, so the row counts as saved.
            if (String.IsNullOrEmpty(curExecSql))
            {
                return true;
            }
            // This path has no parameter binding, so a row that needs large-value parameters fails
            // here with a message instead.
            if (curExecSql == "blob")
            {
                ErrMsg = "抱歉，视图更新暂不支持BLOB字段，当前主码条件为\n" + strSql;
                return false;
            }
            ret = m_OPDB.ExecSql(curExecSql);
            if (ret && IsMarkOperation)
            {
                if (isInsert)
                {
                    LastOperationMsgInfo.Add(OperationType.Add, "添加数据", curExecSql);
                }
                else
                {
                    LastOperationMsgInfo.Add(OperationType.Modify, "修改数据", curExecSql);
                }
            }
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetUpdateRowCondition(DataRow curRow)
        {
            // Builds "key=value and ..." for the key columns, skipping PY_QUERY. For example, keys
            // ID=5 and CODE=A give "ID=5 and CODE='A'". Columns are not bracketed, even where
            // InitFieldInfo set brackets.
            string strPrimaryValue = "";
            string curFieldValue = "";
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (curFieldInfo.Name.ToUpper().Trim() == "PY_QUERY")
                {
                    continue;
                }

                if (!curFieldInfo.PrimaryKey)
                {
                    continue;
                }

                if (strPrimaryValue != "")
                    strPrimaryValue = strPrimaryValue + " and ";

                if (curRow.RowState == DataRowState.Added)
                    curFieldValue = curRow[curFieldInfo.Name].ToString();
                else
                    curFieldValue = curRow[curFieldInfo.Name, DataRowVersion.Original].ToString();
                // If the chosen version is empty, the current value is tried. The try/catch covers
                // Deleted rows, whose current version throws. A key that is still empty returns
                // "", which callers read as "skip this row".
                if (String.IsNullOrEmpty(curFieldValue))
                {
                    try
                    {
                        curFieldValue = curRow[curFieldInfo.Name].ToString();
                    }
                    catch { }
                    if (String.IsNullOrEmpty(curFieldValue))
                    {
                        return "";
                    }
                }
                // SQLite date keys use the date()/DateTime() rule of the other builders. Other
                // kinds reformat to yyyy-MM-dd HH:mm:ss inside HeadStr/EndStr.
                if (curFieldInfo.FiledType == "system.datetime")
                {
                    if (m_CurDBKind == DBKind.SQLite)
                    {
                        if (curFieldValue.Length > 10)
                        {
                            curFieldValue = DateTime.Parse(curFieldValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                            if (curFieldValue.EndsWith("00:00:00"))
                            {
                                curFieldValue = curFieldValue.Substring(0, 10);
                                strPrimaryValue += curFieldInfo.Name + "= date('" + curFieldValue + "')";
                            }
                            else
                            {
                                strPrimaryValue += curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=DateTime('" + curFieldValue + "')";
                            }
                        }
                        else
                        {
                            strPrimaryValue += curFieldInfo.Name + "=Date('" + DateTime.Parse(curFieldValue).ToString("yyyy-MM-dd") + "')";
                        }
                    }
                    else
                    {
                        // 根据当前数据库格式定义转成相同格式
                        curFieldValue = DateTime.Parse(curFieldValue).ToString("yyyy-MM-dd HH:mm:ss");
                        strPrimaryValue = strPrimaryValue + curFieldInfo.Name + "=" + curFieldInfo.HeadStr + curFieldValue + curFieldInfo.EndStr;
                    }
                }
                else
                {
                    strPrimaryValue = strPrimaryValue + curFieldInfo.Name + "=" + curFieldInfo.HeadStr + EscapeSqlValue(curFieldValue) + curFieldInfo.EndStr;
                }
            }
            return strPrimaryValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FieldInfo GetFieldInfo(string curfield)
        {
            // Matches by name, ignoring case under the current culture, and returns null when no
            // column matches.
            foreach (FieldInfo curFieldInfo in fieldArray)
            {
                if (curFieldInfo.Name.Equals(curfield, StringComparison.CurrentCultureIgnoreCase))
                {
                    return curFieldInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取日期字段Where语句
        /// </summary>
        /// <param name="curFieldInfo">字段信息</param>
        /// <param name="curFieldValue">字段值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMSSQLPKWhere(FieldInfo curFieldInfo, string curFieldValue)
        {
            // Applies the same date-key rule to a single field. For example, text ending in
            // 00:00:00 on SQLite becomes NAME= date('yyyy-MM-dd'), and on other kinds the value is
            // wrapped in HeadStr/EndStr.
            string strPrimaryValue = "";

            string dateValue = curFieldValue;
            if (m_CurDBKind == DBKind.SQLite)
            {
                if (dateValue.Length > 10)
                {
                    dateValue = DateTime.Parse(dateValue).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                    if (dateValue.EndsWith("00:00:00"))
                    {
                        dateValue = dateValue.Substring(0, 10);
                        strPrimaryValue = curFieldInfo.Name + "= date('" + dateValue + "')";
                    }
                    else
                    {
                        strPrimaryValue = curFieldInfo.FieldHeadStr + curFieldInfo.Name + curFieldInfo.FieldEndStr + "=DateTime('" + dateValue + "')";
                    }
                }
                else
                {
                    strPrimaryValue = curFieldInfo.Name + "=Date('" + DateTime.Parse(dateValue).ToString("yyyy-MM-dd") + "')";
                }
            }
            else
            {
                dateValue = DateTime.Parse(dateValue).ToString("yyyy-MM-dd HH:mm:ss");
                strPrimaryValue = curFieldInfo.Name + "=" + curFieldInfo.HeadStr + dateValue + curFieldInfo.EndStr;
            }

            return strPrimaryValue;
        }

        /// <summary>
        /// 拼接非自增的全部字段名
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitAllFieldStr()
        {
            // Starts empty on each call, so calling it again rebuilds the list rather than
            // appending to it.
            m_AllFieldStr = "";
            foreach (DataColumn curCol in m_OPTable.Columns)
            {
                if (curCol.AutoIncrement)
                {
                    continue;
                }
                if (m_AllFieldStr != "")
                    m_AllFieldStr += ",";
                m_AllFieldStr += curCol.ColumnName;
            }
        }

        /// <summary>
        /// 修改进度窗体的显示
        /// </summary>
        /// <param name="curKind">进度操作类型</param>
        /// <param name="curValue">值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowProgress(ProgressForm.OPProgressKind curKind, object curValue)
        {
            // Does nothing when no progress form was given, so every progress call in this class
            // can run without one.
            if (m_ProgressForm == null)
            {
                return;
            }
            // Records the form's title once, before the first change, so that BeginUpdate can
            // restore it.
            if (String.IsNullOrEmpty(m_OrgTitle))
            {
                m_OrgTitle = m_ProgressForm.Title.Text;
            }
            m_ProgressForm.ModifyProgress(curKind, curValue);
        }

        /// <summary>
        /// 根据数据判断日期字段格式
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDateFormatStr(string fieldName)
        {
            // The format is chosen from the first non-empty value in the column. Text longer than
            // 10 characters gives the date-and-time mask, and 10 characters or fewer (for example
            // a bare yyyy-MM-dd) gives the date-only mask. An empty table, or a column with only
            // empty values, falls back to date and time.
            if (!(m_OPTable.Rows.Count > 0))
            {
                return "'YYYY-MM-dd HH24:mi:ss'";
            }
            string curValue = "";
            foreach (DataRow curRow in m_OPTable.Rows)
            {
                curValue = curRow[fieldName].ToString();
                if (!String.IsNullOrEmpty(curValue))
                {
                    if (curValue.Length > 10)
                    {
                        return "'YYYY-MM-dd HH24:mi:ss'";
                    }
                    return "'YYYY-MM-dd'";
                }
            }
            return "'YYYY-MM-dd HH24:mi:ss'";
        }

        /// <summary>
        /// 获取表的主键信息
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TablePrimaryInfo GetTablePrimaryInfo()
        {
            // Fills m_SchemaTale from a query that returns no rows, to get column types. A failure
            // throws whatever needThrowException says. Kinds not listed return an info object with
            // an empty key list.
            TablePrimaryInfo primaryInfo = new TablePrimaryInfo();
            primaryInfo.TableName = m_TableName;
            string strSql = "select * from " + m_TableName + " where 1<>1";
            if (!m_OPDB.GetDataTable(strSql, ref m_SchemaTale, true))
            {
                throw new Exception(m_OPDB.ErrMsg);
            }
            DataTable primaryTable = new DataTable();
            switch (m_OPDB.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                case DBKind.RemotingService:
                    primaryTable = GetOracleTablePrimarys(m_TableName);
                    InitOraclePrimaryFieldInfo(ref primaryInfo, primaryTable);
                    break;
                case DBKind.SQLServer:
                case DBKind.MySQL:
                    InitSQLServerPrimaryFieldInfo(ref primaryInfo);
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    InitOleDBPrimaryFieldInfo(ref primaryInfo);
                    break;
                case DBKind.SQLite:
                    InitSQLitePrimaryFieldInfo(ref primaryInfo);
                    break;
                default:
                    break;
            }
            return primaryInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOraclePrimaryFieldInfo(ref TablePrimaryInfo primaryInfo, DataTable primaryTable)
        {
            // Each key's type name comes from the schema column of the same name, for example
            // "String" or "DateTime". Strings get quotes and dates a To_Date wrapper; other types
            // keep the defaults of PrimaryFieldInfo.
            foreach (DataRow curRow in primaryTable.Rows)
            {
                PrimaryFieldInfo curField = new PrimaryFieldInfo();
                curField.FieldName = curRow[0].ToString();
                curField.TypeName = m_SchemaTale.Columns[curField.FieldName].DataType.Name;
                switch (curField.TypeName.ToLower())
                {
                    case "char":
                    case "string":
                        curField.HeadStr = "'";
                        curField.EndStr = "'";
                        break;
                    case "datetime":
                        curField.HeadStr = "To_Date('";
                        curField.EndStr = "','YYYY-MM-dd HH24:mi:ss')";
                        break;
                }
                primaryInfo.PrimaryFieldList.Add(curField);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSQLServerPrimaryFieldInfo(ref TablePrimaryInfo primaryInfo)
        {
            // Uses the PrimaryKey columns set on the schema table. If there are none, the key list
            // stays empty. Dates are quoted like strings.
            if (m_SchemaTale.PrimaryKey.Length == 0)
            {
                return;
            }
            foreach (DataColumn curColumn in m_SchemaTale.PrimaryKey)
            {
                PrimaryFieldInfo curField = new PrimaryFieldInfo();
                curField.FieldName = curColumn.ColumnName;
                curField.TypeName = m_SchemaTale.Columns[curField.FieldName].DataType.Name;
                switch (curField.TypeName.ToLower())
                {
                    case "char":
                    case "string":
                    case "datetime":
                        curField.HeadStr = "'";
                        curField.EndStr = "'";
                        break;
                }
                primaryInfo.PrimaryFieldList.Add(curField);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitOleDBPrimaryFieldInfo(ref TablePrimaryInfo primaryInfo)
        {
            // Same as the SQL Server form except that dates get # delimiters, as the Access and
            // OLEDB field quoting does.
            if (m_SchemaTale.PrimaryKey.Length == 0)
            {
                return;
            }
            foreach (DataColumn curColumn in m_SchemaTale.PrimaryKey)
            {
                PrimaryFieldInfo curField = new PrimaryFieldInfo();
                curField.FieldName = curColumn.ColumnName;
                curField.TypeName = m_SchemaTale.Columns[curField.FieldName].DataType.Name;
                switch (curField.TypeName.ToLower())
                {
                    case "char":
                    case "string":
                        curField.HeadStr = "'";
                        curField.EndStr = "'";
                        break;
                    case "datetime":
                        curField.HeadStr = "#";
                        curField.EndStr = "#";
                        break;
                }
                primaryInfo.PrimaryFieldList.Add(curField);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSQLitePrimaryFieldInfo(ref TablePrimaryInfo primaryInfo)
        {
            string tableName = m_TableName;
            string sql = "";
            DataTable curTable = new DataTable();
            sql = "pragma table_info ('" + EscapeSqlValue(tableName) + "')";
            curTable = m_OPDB.GetDataTable(sql);
            DataRow[] pkRow = curTable.Select("pk>0");
            for (int i = 0; i < pkRow.Length; i++)
            {
                PrimaryFieldInfo curField = new PrimaryFieldInfo();
                curField.FieldName = pkRow[i]["name"].ToString();
                curField.TypeName = m_SchemaTale.Columns[curField.FieldName].DataType.Name;
                switch (curField.TypeName.ToLower())
                {
                    case "char":
                    case "string":
                        curField.HeadStr = "'";
                        curField.EndStr = "'";
                        break;
                    case "datetime":
                        curField.HeadStr = "DateTime('";
                        curField.EndStr = "')";
                        break;
                }
                primaryInfo.PrimaryFieldList.Add(curField);
            }
            if (primaryInfo.PrimaryFieldList.Count == 0)
            {
                if (m_SchemaTale.PrimaryKey.Length != 0)
                {
                    foreach (DataColumn curColumn in m_SchemaTale.PrimaryKey)
                    {
                        PrimaryFieldInfo curField = new PrimaryFieldInfo();
                        curField.FieldName = curColumn.ColumnName;
                        curField.TypeName = m_SchemaTale.Columns[curField.FieldName].DataType.Name;
                        switch (curField.TypeName.ToLower())
                        {
                            case "char":
                            case "string":
                                curField.HeadStr = "'";
                                curField.EndStr = "'";
                                break;
                            case "datetime":
                                curField.HeadStr = "DateTime('";
                                curField.EndStr = "')";
                                break;
                        }
                        primaryInfo.PrimaryFieldList.Add(curField);
                    }
                }
            }
        }

        /// <summary>
        /// 判断字段名称知否在Access数据库关键字中，如果在‘[]’号括起来
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InAccessKeyWords(string fieldName)
        {
            // Only Access and OLEDB column names are checked. The lookup is exact-case, so "Year"
            // matches and "YEAR" does not.
            if ((m_CurDBKind != DBKind.Access) && (m_CurDBKind != DBKind.OLEDB))
            {
                return false;
            }
            initOracleKeyWord();
            if (this.m_OracleKeyWordCT.Contains(fieldName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 初始化Access关键字列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initOracleKeyWord()
        {
            // A non-empty set means the words are already loaded, so the set is filled once per
            // object. Hashtable.Add throws on a repeated key; the lists repeat some words only in
            // a different case, such as IN and In, which a default Hashtable stores as separate
            // keys.
            if (this.m_OracleKeyWordCT.Count > 0)
            {
            }
            else
            {
                //插入数据库的字段名不能为数据库关键字，
                string sKeyWord = "ADD,Alphanumeric,ALTER,AND,Application,AS,ASC,Assistant,AUTOINCREMENT,Avg,BETWEEN,BINARY,BIT,BOOLEAN,BY,BYTE,CHAR,CHARACTER,COLUMN,CONSTRAINT,Count,CREATE,CURRENCY,DATETIME";
                string[] sArray = sKeyWord.Split(',');
                foreach (string s in sArray)
                {
                    this.m_OracleKeyWordCT.Add(s, s);
                }
                sKeyWord = "DELETE,DESC,Description,DISALLOW,DISTINCT,DISTINCTROW,DROP,Else,End,Eqv,Error,Exit,FALSE,FLOAT,FLOAT4,FLOAT8,Form,Forms,FROM,FUNCTION";
                sArray = sKeyWord.Split(',');
                foreach (string s in sArray)
                {
                    this.m_OracleKeyWordCT.Add(s, s);
                }
                sKeyWord = "GENERAL,GotoPage,HAVING,IEEEDOUBLE,IEEESINGLE,Imp,IN,In,INDEX,INNER,INSERT,INTERVAL,INT,INTEGER,INTEGER1,INTEGER2,INTEGER4,INTO,IS,Is,JOIN,LEFT,Level,Like,LOGICAL,LOGICAL1,LONG,LONGBINARY,LONGTEXT";
                sArray = sKeyWord.Split(',');
                foreach (string s in sArray)
                {
                    this.m_OracleKeyWordCT.Add(s, s);
                }

                sKeyWord = "Macro,Max,Min,Mod,MEMO,Module,MONEY,NO,Not,NULL,NUMBER,NUMERIC,OFF,ON,OPTION,OR,Or,ORDER,OWNERACCESS,PARAMETERS,PIVOT,PRIMARY,PROCEDURE,Queries,Query";
                sArray = sKeyWord.Split(',');
                foreach (string s in sArray)
                {
                    this.m_OracleKeyWordCT.Add(s, s);
                }

                sKeyWord = "REAL,REFERENCES,Refresh,Report,Reports,Requery,RIGHT,SCREEN,SECTION,SET,SHORT,SQL,StDev,StDevP,STRING,Sum,TABLE,TableID,TEXT,TRANSFORM,TRUE,Type,UNION,UNIQUE,UPDATE";
                sArray = sKeyWord.Split(',');
                foreach (string s in sArray)
                {
                    this.m_OracleKeyWordCT.Add(s, s);
                }

                sKeyWord = "VALUE,Var,VarP,WHERE,WITH,Xor,Year,YES";
                sArray = sKeyWord.Split(',');
                foreach (string s in sArray)
                {
                    this.m_OracleKeyWordCT.Add(s, s);
                }
            }
        }
    }
}
