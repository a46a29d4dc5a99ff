/*
 * Provides the database-independent half of a data access layer. Subclasses supply the connection,
 * the command, the adapter, the command builder and parameter binding, and the methods here run
 * queries, statements, stored procedures and DataTable updates through that one shared connection
 * and command. Each operation opens the connection, attaches the current transaction or clears it,
 * executes, can add an entry to the operation record, and closes in a finally block when
 * AutoCloseConnection is set. Failures put their message in errMsg and are either rethrown as
 * plain exceptions or reported as false, -1 or null, depending on NeedThrowException. A
 * transaction begun with GetDbTransaction lasts until Commit, RollBack or any CloseConnection, so
 * it spans several calls only while AutoCloseConnection is false.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

using Oracle.ManagedDataAccess.Client;
using MySql.Data.MySqlClient;

using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 抽象类提供数据库无关操作，请参考IDBOperation接口
    /// 定义一系列被实现的抽象方法，并实现接口约定的公共功能
    /// </summary>
    public abstract class ADBOperation:IDBOperation
    {
        protected string errMsg;//错误提示
        protected bool needThrowException;//发生异常后是否抛出异常
        protected bool AtonceCloseConnection;//一次操作后是否关闭连接
        protected string connStr;//数据库连接字符串
        protected DBAccess opdb;//数据操作类的实例指针
        protected bool transactioning;//是否开始事物
        protected bool usePooling;//是否使用连接池
        protected ProgressForm curProgressForm;//进度表单对象
        protected UpdateTableType curUpdateType;//当前更新类型
        protected DataTable errTableInfo;//发生了更新异常的记录表（剥离式提交）
        protected Hashtable primaryInfo;//主键键值列表，由外部传来，根据此列表来操作指定记录
        protected bool nullValueFiledIgnore;//为空值的字段是否在sql语句中忽略
        protected string editLimitCondition;//编辑限制条件，比如"wzlb_id=1and wzlb_sumname="'三角铁'"
        /// <summary>
        /// When true, successful queries, statements, procedures and updates add an entry to
        /// lastOperationMsgInfo; while it is false nothing is recorded.
        /// </summary>
        protected bool isMarkOperation;
        protected RecentOperationInfo lastOperationMsgInfo;//最新一次操作的信息，当设定“记录操作”参数（IsMarkOperation）为true之后
                                                                         //执行操作时将记录最新操作的信息，通过LastOperationMsgInfo参数来访问最新操作记录

        protected DbConnection conn;
        /// <summary>
        /// The one command reused by all queries and executions. Each call overwrites its text,
        /// type and transaction, so two operations must not run through the same instance at the
        /// same time.
        /// </summary>
        protected DbCommand comm;
        /// <summary>
        /// Set by GetDbTransaction and attached to comm by each operation while transactioning is
        /// true. Commit and RollBack leave this field pointing at the finished transaction until
        /// the next GetDbTransaction replaces it.
        /// </summary>
        protected DbTransaction transaction;

        #region 扩展支持GetDataTable(string sqlstr, ref DataTable dt, int StartRecord, int MaxRecord)异常问题增加变量
        /// <summary>
        /// Kept between calls of GetDataTable_Test so that later pages reuse the adapter built for
        /// the first page instead of building a new one.
        /// </summary>
        private DbDataAdapter trsDataAdapter = null;
        #endregion

        /// <summary>
        /// Empty until the first AddDebugInfo call, which sets it to the path of the debug marker
        /// file beside the assembly.
        /// </summary>
        protected string DebugFilePath;//调试标记文件路径

        /// <summary>
        /// Used as the DES initialization vector by both EncryptDES and DecryptDES, so text can
        /// only be decrypted with the same vector it was encrypted with.
        /// </summary>
        protected static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ADBOperation()
        {
            // Defaults: failures throw, each operation closes the connection afterwards, pooling
            // is on and nothing is recorded. conn and comm stay null until the subclass creates
            // them, and that must happen before any operation is called.
            errMsg = "";
            needThrowException = true;
            AtonceCloseConnection = true;
            connStr = "";
            transactioning = false;
            usePooling = true;
            curUpdateType = UpdateTableType.Normal;
            errTableInfo = null;
            primaryInfo = new Hashtable();
            nullValueFiledIgnore = false;
            editLimitCondition = "";
            isMarkOperation = false;
            lastOperationMsgInfo = new RecentOperationInfo();
            conn = null;
            comm = null;
            transaction = null;
            trsDataAdapter = null;
            DebugFilePath = "";
        }

        /// <summary>
        /// 获取ORACLE专用DBDATAREADER
        /// </summary>
        /// <param name="StrSql">sql语句</param>
        /// <returns>OracleDisUserClientRead</returns>
        public abstract OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql);

        /// <summary>
        /// 获取当前连接的DB帮助类
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <param name="type">Sql语句类型（存储过程，语句，视图）</param>
        /// <returns>IDbCommand</returns>
        public abstract IDbCommand GetDbCommand(string sql, CommandType type);

        /// <summary>
        /// 根据当前连接的数据库类型，获取DataAdapter
        /// </summary>
        /// <param name="sql">查询语句</param>
        /// <returns>IDataAdapter</returns>
        public abstract IDataAdapter GetDataAdpter(string sql);

        /// <summary>
        /// 根据参数集合对象的格式，返回确切格式的参数表达式
        /// </summary>
        /// <param name="Params">参数描述</param>
        /// <returns>当只有一个参数时返回空串，格式为oracle::wheresql:field1=:field1;field2=:field2</returns>
        protected abstract string OpParames(DBParams[] Params);

        /// <summary>
        /// 返回当前连接数据库类型的dbDataAdapter
        /// </summary>
        /// <returns>IDataAdapter</returns>
        protected abstract DbDataAdapter GetDbDataAdapter();

        /// <summary>
        /// 根据参数集合对象的格式，返回确切格式的参数表达式
        /// </summary>
        /// <param name="DataAdapter">IDataAdapter对象</param>
        /// <returns>DbCommandBuilder</returns>
        protected abstract DbCommandBuilder GetCommandBuilder(DbDataAdapter dataAdapter);

        #region "属性的定义"
        /// <summary>
        /// 获取或者设置错误提示字符串
        /// </summary>
        public virtual string ErrMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return errMsg;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                errMsg = value;
            }
        }
        /// <summary>
        /// 获取或设置是否抛出异常
        /// </summary>
        public virtual bool NeedThrowException
        {
            // Read by the catch block of each operation. When false, failures are reported only
            // through errMsg and the false, -1 or null return value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return needThrowException;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                needThrowException = value;
            }
        }

        /// <summary>
        /// 获取或者设置打开连接后是否马上关闭
        /// </summary>
        public virtual bool AutoCloseConnection
        {
            // When false, the connection stays open between calls. This is what lets a transaction
            // from GetDbTransaction survive from one call to the next, because CloseConnection
            // clears transactioning.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return AtonceCloseConnection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                AtonceCloseConnection = value;
            }
        }

        /// <summary>
        /// 获取或者设置连接字符串
        /// </summary>
        public virtual string ConnStr
        {
            // Applied to conn only in OpenConnection, and only while the connection is closed, so
            // a change takes effect at the next open.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return connStr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                connStr = value;
            }
        }

        /// <summary>
        /// 获取或者设置数据库操作对象，设置时，数据库操作类型同时改变，如果对象发生改变，连接字符串也会更新
        /// </summary>
        public DBAccess opDB
        {
            // UpdateDateTable reads its curDBKind to decide on Access quoting, and passes the
            // object on to UserSqlUpdateTableOpClass.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return opdb;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                opdb = value;
            }
        }
        /// <summary>
        /// 获取当前是否开启事物
        /// </summary>
        public bool Transactioning
        {
            // Becomes true only in GetDbTransaction; Commit, RollBack and CloseConnection each set
            // it back to false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return transactioning;
            }
        }
        /// <summary>
        /// 获取或者设置是否使用连接池
        /// </summary>
        public bool UsePooling
        {
            // When false, CloseConnection disposes conn as well as closing it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return usePooling;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                usePooling = value;
            }
        }

        /// <summary>
        /// 获取或者设置进度表单对象（数据集能支持的更新情况下，指定进度表单能有效监视跟踪进度）
        /// </summary>
        public ProgressForm progressform
        {
            // Passed to UserSqlUpdateTableOpClass by UpdateDateTable; no other operation in this
            // class uses it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return curProgressForm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                curProgressForm = value;
            }
        }

        /// <summary>
        /// 获取或者设置使用的数据集更新类型
        /// </summary>
        public virtual UpdateTableType CurUpdateType
        {
            // Decides which path UpdateDateTable takes. The Force types and the ParseSql types
            // hand the table to UserSqlUpdateTableOpClass, and any other type uses the
            // command-builder update in _UpdateDateTabel.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return curUpdateType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                curUpdateType = value;
            }
        }

        /// <summary>
        /// 获取发生错误的行
        /// </summary>
        public virtual DataTable ErrTableInfo
        {
            // Set only by the Force path of UpdateDateTable when that update fails; other failures
            // leave the previous value in place.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return errTableInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                errTableInfo = value;
            }
        }

        /// <summary>
        /// 获取或者设置主键信息
        /// </summary>
        public virtual Hashtable PrimaryInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return primaryInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                primaryInfo = value;
            }
        }

        /// <summary>
        /// 获取或者设置空值字段更新时的sql语句中去掉此字段
        /// </summary>
        public bool NullValueFiledIgnore
        {
            // Passed on to UserSqlUpdateTableOpClass only for the Force update types.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nullValueFiledIgnore;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                nullValueFiledIgnore = value;
            }
        }

        /// <summary>
        /// 获取或者设置编辑限制信息，内容就是sql语句中的where 字样之后的内容
        /// </summary>
        public string EditLimitCondition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return editLimitCondition;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                editLimitCondition = value;
            }
        }
        /// <summary>
        /// 获取或者设置是否标记操作
        /// </summary>
        public virtual bool IsMarkOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isMarkOperation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isMarkOperation = value;
            }
        }
        /// <summary>
        /// 获取最新一次操作的信息
        /// </summary>
        public virtual RecentOperationInfo LastOperationMsgInfo
        {
            // Read-only. Each recorded operation is added to this same object, only while
            // IsMarkOperation is true, and nothing in this class clears it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return lastOperationMsgInfo;
            }
        }

        #endregion

        /// <summary>
        /// 打开连接，可以在使用TRANSACTION时使用此方法，
        /// 手动开启连接，避免隐式开启连接
        /// </summary>
        /// <returns>是否成功打开连接</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool OpenConnection()
        {
            // Cleared first, so the wrappers that test errMsg after a call see only that call's
            // open failure.
            errMsg = "";
            // The connection may already be open, as inside a transaction or with
            // AutoCloseConnection off; it is then reused without reapplying the connection string.
            if (conn.State == ConnectionState.Open)
                return true;
            if (conn.State == ConnectionState.Closed)
            {
                // The connection string is reapplied at every open, so ConnStr changes made while
                // the connection was closed take effect here. comm is bound again in case it was
                // replaced.
                conn.ConnectionString = connStr;
                comm.Connection = conn;
                try
                {
                    conn.Open();
                    AddDebugInfo("打开数据库连接......");
                    return true;
                }
                catch (System.Exception ex)
                {
                    errMsg = ex.Message;
                    AddDebugInfo("■■打开数据库连接失败！错误：" + errMsg);
                    // The caller receives a new Exception that carries only the message, not the
                    // provider's own exception type; this rethrow pattern repeats throughout the
                    // class.
                    if (needThrowException)
                        throw (new System.Exception(ex.Message));
                    return false;
                }
            }
            // Any other state, such as Connecting or Broken, falls through to here and is reported
            // as success without calling Open.
            AddDebugInfo("打开数据库连接......");
            return true;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CloseConnection()
        {
            // A connection that is already closed is not closed again.
            if (conn.State != ConnectionState.Closed)
                conn.Close();
            if (!usePooling)
                conn.Dispose();
            // Closing also ends the transaction flag, so later operations stop attaching the
            // transaction even though it was neither committed nor rolled back here.
            transactioning = false;
            AddDebugInfo("关闭数据库连接......");
        }

        /// <summary>
        /// 打开连接时检查是否启用了事物情况
        /// </summary>
        /// <param name="StrSql">执行的Sql语句</param>
        /// <param name="Params">传递的参数</param>
        /// <returns>被影响的记录数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int ExecSqlReturnCount(String StrSql, DBParams[] Params)
        {
            // -1 marks failure, including a failed open; otherwise the method returns the
            // affected-row count from ExecuteNonQuery.
            int flag = -1;
            if (!this.OpenConnection()) return flag;

            // If the shared command cannot be reconfigured, a fresh one for the same text is
            // obtained from GetDbCommand and replaces comm.
            try
            {
                this.comm.Connection = conn;
                this.comm.CommandType = CommandType.Text;
                this.comm.CommandText = StrSql;
            }
            catch (Exception)
            {
                this.comm = (DbCommand)GetDbCommand(StrSql, CommandType.Text);
            }

            // Outside a transaction the property is reset, so a transaction left on comm by an
            // earlier call is not reused.
            if (transactioning)
            {
                comm.Transaction = transaction;
            }
            else
                comm.Transaction = null;

            try
            {
                // Called before execution. The string it returns is used only in the operation
                // record.
                String infomation = this.OpParames(Params);
                flag = comm.ExecuteNonQuery();
                if (isMarkOperation)
                {
                    String Myinfo = "";
                    // With an empty parameter text the record reads, for 3 rows, "操作影响3条记录数据";
                    // otherwise the parameter text is put in front in brackets.
                    if (string.IsNullOrEmpty(infomation))
                        Myinfo = "操作影响" + flag + "条记录数据";
                    else
                        Myinfo = "参数(" + infomation + ")操作影响" + flag + "条记录数据";

                    this.LastOperationMsgInfo.Add(OperationType.ExecSql, Myinfo, StrSql);
                }
            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message;
                // Reset so that a row count is never returned together with an error.
                flag = -1;
                AddDebugInfo("■■执行SQL出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message));
            }
            finally
            {
                // Runs on success and on failure alike, and through CloseConnection also clears
                // any transaction flag.
                if (AutoCloseConnection) CloseConnection();
            }
            return flag;
        }
        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataSet(string sqlstr, ref DataSet ds, bool AddWithKey)
        {
            // A new adapter is made for each call. AddWithKey makes Fill also take primary keys
            // and column constraints from the source schema, which matters if the result is later
            // updated or looked up by key.
            DbDataAdapter da = GetDbDataAdapter();
            if (AddWithKey)
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            try
            {
                if (!OpenConnection()) return false;

                if (transactioning)
                    comm.Transaction = transaction;
                else
                    comm.Transaction = null;

                comm.CommandType = CommandType.Text;
                comm.CommandText = sqlstr;

                da.SelectCommand = comm;
                // Fill adds the query's result tables to whatever ds already holds.
                da.Fill(ds);
                if (isMarkOperation)
                {
                    // Only the first table's row count is recorded, even when the SQL returns
                    // several result sets.
                    string information = "查询出" + ds.Tables[0].Rows.Count + "条数据";
                    this.LastOperationMsgInfo.Add(OperationType.Select, information, sqlstr);
                }

            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message;
                AddDebugInfo("■■获取数据集出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message));
                // The finally block still closes the connection before false reaches the caller.
                return (false);
            }
            finally
            {
                if (AutoCloseConnection) CloseConnection();
            }
            return true;
        }
        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey)
        {
            DbDataAdapter da = GetDbDataAdapter();
            if (AddWithKey)
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            try
            {
                if (!OpenConnection()) return false;

                if (transactioning)
                    comm.Transaction = transaction;
                else
                    comm.Transaction = null;

                comm.CommandType = CommandType.Text;
                comm.CommandText = sqlstr;

                da.SelectCommand = comm;
                // Rows are added to dt, so rows already in a table passed in are kept and are
                // included in the recorded count.
                da.Fill(dt);
                if (isMarkOperation)
                {
                    string information = "查询出" + dt.Rows.Count + "条数据";
                    this.LastOperationMsgInfo.Add(OperationType.Select, information, sqlstr);
                }

            }
            catch (System.Exception ex)
            {
                // The failing SQL is appended to errMsg, so callers that don't throw can see which
                // statement failed.
                errMsg = ex.Message + "\n执行SQL：" + sqlstr;
                AddDebugInfo("■■获取数据集出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message + "\n异常原因：" + errMsg + "\n执行SQL：" + sqlstr));
                return (false);
            }
            finally
            {
                if (AutoCloseConnection) CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataTable_Test(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            try
            {
                if (!OpenConnection()) return false;

                if (transactioning)
                {
                    // Inside a transaction, a transaction already set on comm is kept rather than
                    // replaced.
                    if (comm.Transaction == null)
                        comm.Transaction = transaction;
                }
                else
                    comm.Transaction = null;

                // The adapter and command text are set up only when no adapter exists or
                // StartRecord is 0. For example, calls with StartRecord 0, 50 and 100 and
                // MaxRecord 50 build the adapter once; the later two reuse it with whatever text
                // comm holds at that moment, so their sqlstr is not applied.
                if (trsDataAdapter == null || StartRecord == 0)
                {
                    trsDataAdapter = GetDbDataAdapter();
                    if (AddWithKey)
                        trsDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                    comm.CommandType = CommandType.Text;
                    comm.CommandText = sqlstr;

                    trsDataAdapter.SelectCommand = comm;
                }
                // Fill reads past the first StartRecord rows of the result and adds up to
                // MaxRecord of the rows that follow to dt; a MaxRecord of 0 takes every remaining
                // row.
                trsDataAdapter.Fill(StartRecord, MaxRecord, dt);


                if (isMarkOperation)
                {
                    // The count includes rows that dt already held from earlier pages.
                    string information = "从位置" + StartRecord + "查询出" + dt.Rows.Count + "条数据";
                    this.LastOperationMsgInfo.Add(OperationType.Select, information, sqlstr);
                }
            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message + "\n执行SQL：" + sqlstr;
                AddDebugInfo("■■获取数据集出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message + "\n执行SQL：" + sqlstr));
                return (false);
            }
            finally
            {
                if (AutoCloseConnection) CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            // Same as the non-paged overload except for the range given to Fill. Each call builds
            // a new adapter and runs the whole query again, and the adapter reads past the first
            // StartRecord rows.
            DbDataAdapter da = GetDbDataAdapter();
            if (AddWithKey)
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            try
            {
                if (!OpenConnection()) return false;

                if (transactioning)
                    comm.Transaction = transaction;
                else
                    comm.Transaction = null;

                comm.CommandType = CommandType.Text;
                comm.CommandText = sqlstr;

                da.SelectCommand = comm;
                da.Fill(StartRecord, MaxRecord, dt);


                if (isMarkOperation)
                {
                    string information = "从位置" + StartRecord + "查询出" + dt.Rows.Count + "条数据";
                    this.LastOperationMsgInfo.Add(OperationType.Select, information, sqlstr);
                }

            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message + "\n执行SQL：" + sqlstr;
                AddDebugInfo("■■获取数据集出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message + "\n执行SQL：" + sqlstr));
                return (false);
            }
            finally
            {
                if (AutoCloseConnection) CloseConnection();
            }
            return true;
        }

        /// <summary>
        /// 直接更新单个数据集
        /// </summary>
        /// <param name="curTable"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpdateDateTable(DataTable curTable, string StrSql)
        {
            // The Force types run even when the table has no pending changes, because they are
            // handled before the GetChanges check below.
            if (CurUpdateType == UpdateTableType.ForceParseSqlUpdate ||
                CurUpdateType == UpdateTableType.ForceUpdate ||
                CurUpdateType == UpdateTableType.ForceUpdateDisTransaction ||
                CurUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
            {
                UserSqlUpdateTableOpClass temUserSqlUpdateTableOpClass = new UserSqlUpdateTableOpClass(curTable, this.opDB, progressform, this.CurUpdateType);
                // These settings are copied into the helper so that it throws, and treats null
                // fields, the same way this object does.
                temUserSqlUpdateTableOpClass.needThrowException = NeedThrowException;
                temUserSqlUpdateTableOpClass.NullValueFiledIgnore = NullValueFiledIgnore;

                // Only ForceParseSqlUpdate goes to ForceUpdateDBEx; the other three Force types
                // use ForceUpdateDB.
                bool blUseAdp = true;
                if (CurUpdateType == UpdateTableType.ForceParseSqlUpdate)
                    blUseAdp = false;
                bool flag = blUseAdp ? temUserSqlUpdateTableOpClass.ForceUpdateDB() : temUserSqlUpdateTableOpClass.ForceUpdateDBEx();
                if (!flag)
                {
                    errMsg = temUserSqlUpdateTableOpClass.ErrMsg;
                    AddDebugInfo("■■更新数据集出错：" + errMsg);
                    // Only this path fills ErrTableInfo, which is taken from the helper's error
                    // table.
                    this.ErrTableInfo = temUserSqlUpdateTableOpClass.ErrMsgTable;
                }
                else
                {
                    // The helper's records are copied into this object's record only when the
                    // update succeeded.
                    if (isMarkOperation)
                    { this.lastOperationMsgInfo.Add(temUserSqlUpdateTableOpClass.LastOperationMsgInfo.Records); }
                }

                return flag;
            }


            // With nothing changed, the update counts as successful without opening a connection.
            // ParseSqlForceInsertUpdate is the exception and goes on regardless.
            if (curTable.GetChanges() == null && CurUpdateType != UpdateTableType.ParseSqlForceInsertUpdate)
                return true;


            if (CurUpdateType == UpdateTableType.ParseSqlUpdate ||
                CurUpdateType == UpdateTableType.ParseSqlUpdateDisTransaction ||
                CurUpdateType == UpdateTableType.ParseSqlForceInsertUpdate)
            {
                UserSqlUpdateTableOpClass temUserSqlUpdateTableOpClass = new UserSqlUpdateTableOpClass(curTable, this.opDB, progressform, this.CurUpdateType);
                // Only NeedThrowException is copied into the helper for the ParseSql types.
                temUserSqlUpdateTableOpClass.needThrowException = NeedThrowException;
                bool flag = temUserSqlUpdateTableOpClass.BeginUpdate();
                if (!flag)
                {
                    errMsg = temUserSqlUpdateTableOpClass.ErrMsg;
                    AddDebugInfo("■■更新数据集出错：" + errMsg);
                }
                else
                {
                    if (isMarkOperation)
                    { this.lastOperationMsgInfo.Add(temUserSqlUpdateTableOpClass.LastOperationMsgInfo.Records); }
                }
                return flag;
            }

            // Any remaining type, including Normal (the constructor default), uses the adapter and
            // command builder, with quoting chosen by the current database kind.
            return _UpdateDateTabel(curTable, StrSql, opdb.curDBKind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _UpdateDateTabel(DataTable curTable, string StrSql, DBKind curDBKind)
        {
            // Opened outside the try block, so a failed open returns false without passing through
            // the finally close.
            if (!OpenConnection()) return false;

            DbDataAdapter da = GetDbDataAdapter();
            // The builder derives insert, update and delete commands from the select text in
            // StrSql. StrSql must therefore select from the single table being updated, including
            // its key columns.
            DbCommandBuilder bdr = GetCommandBuilder(da);
            // With OverwriteChanges, the generated update and delete commands match rows by
            // primary key columns only, so a row changed by someone else in the meantime is still
            // overwritten.
            bdr.ConflictOption = ConflictOption.OverwriteChanges;//这里设置覆盖更新时更新的项 

            if (transactioning)
                comm.Transaction = transaction;
            else
                comm.Transaction = null;

            if (curDBKind == DBKind.Access)
            {
                // Access identifiers are put in brackets in the generated commands; for example, a
                // column named Name becomes [Name].
                bdr.QuotePrefix = "[";
                bdr.QuoteSuffix = "]";
            }

            AddDebugInfo(StrSql);
            comm.CommandText = StrSql;
            comm.CommandType = CommandType.Text;
            da.SelectCommand = comm;
            // The select command, and with it the builder, uses this object's open connection.
            da.SelectCommand.Connection = conn;

            try
            {
                //更新会接受改动，操作记录取更新前的改动行
                DataTable changedTable = isMarkOperation ? curTable.GetChanges() : null;
                // Update sends each changed row and then accepts its changes; a failing row raises
                // an exception, which is caught below.
                da.Update(curTable);
                da.Dispose();

                // Only present when IsMarkOperation was true before the update.
                if (changedTable != null)
                {
                    //操作记录
                    this.OperationSaveDateTableRecord(changedTable);
                }
            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message;
                AddDebugInfo("■■更新数据集出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message));
                return false;
            }
            finally
            {
                if (AutoCloseConnection) CloseConnection();
            }

            return true;
        }
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程的名称</param>
        /// <param name="Params">提供给存储过程的参数</param>
        /// <returns>受影响的行数,如果行数大于零则是操作成功、否则失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int ExecutePorcedureReturnCount(string procName, ref DBParams[] Params)
        {
            int flag = 0;
            try
            {
                // A failed open returns -1 from inside the try block, so the finally block still
                // runs.
                if (!this.OpenConnection()) return -1;

                if (transactioning)
                    comm.Transaction = transaction;
                else
                    comm.Transaction = null;

                String infomation = this.OpParames(Params);
                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = procName;

                flag = comm.ExecuteNonQuery();

                //处理存储过程返回参数的情况
                int i = 0;
                // Output values are read back from comm.Parameters by the name of each DBParams
                // entry marked NeedReturn, then stored in the caller's array at the same index.
                // For example, an entry named total with NeedReturn set ends up holding the value
                // the procedure gave total. The name must match a parameter the subclass added.
                foreach (var param in Params)
                {
                    if (param.NeedReturn)
                    {
                        param.ParamValue = comm.Parameters[param.ParamName].Value;
                        Params[i] = param;
                    }
                    i++;
                }

                if (this.isMarkOperation)
                {
                    String Myinfo = "执行存储过程，影响记录数：" + flag;
                    this.LastOperationMsgInfo.Add(OperationType.ExecPorcedure, Myinfo, procName);
                }
            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message;
                AddDebugInfo("■■执行存储过程出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message));
                return -1;
            }
            finally
            {
                if (AutoCloseConnection) CloseConnection();
            }
            return flag;
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程的名称</param>
        /// <param name="Params">提供给存储过程的参数</param>
        /// <returns>受影响的行数,如果行数大于零则是操作成功、否则失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable ExePorcedure(string procName, ref DBParams[] Params)
        {
            // Returned filled on success; null means the open or the call failed without an
            // exception being thrown.
            DataTable returnDataTable = new DataTable();
            DbDataAdapter da = GetDbDataAdapter();
            // Schema keys are always added here; the caller has no way to turn this off.
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            int PCount = Params.Length;

            try
            {
                if (!this.OpenConnection())
                    return null;

                String infomation = this.OpParames(Params);

                if (transactioning)
                    comm.Transaction = transaction;
                else
                    comm.Transaction = null;

                comm.CommandType = CommandType.StoredProcedure;
                comm.CommandText = procName;

                da.SelectCommand = comm;
                // Fill runs the procedure, so its output parameters can be read only after this
                // line.
                da.Fill(returnDataTable);

                //处理存储过程返回参数的情况
                int i = 0;
                foreach (var param in Params)
                {
                    if (param.NeedReturn)
                    {
                        param.ParamValue = comm.Parameters[param.ParamName].Value;
                        Params[i] = param;
                    }
                    i++;
                }

                if (this.isMarkOperation)
                {
                    String Myinfo = "执行存储过程，获取表记录数：" + returnDataTable.Rows.Count;
                    // Here the record text also contains the parameter text, in brackets after the
                    // procedure name.
                    this.LastOperationMsgInfo.Add(OperationType.ExecPorcedure, Myinfo, procName + "(" + infomation + ")");
                }
            }
            catch (System.Exception ex)
            {
                errMsg = ex.Message;
                AddDebugInfo("■■执行存储过程出错：" + errMsg);
                if (needThrowException)
                    throw (new System.Exception(ex.Message));
                return null;
            }
            finally
            {
                // Parameters are cleared on every exit, after the output values have been read, so
                // the next command on comm does not carry them.
                comm.Parameters.Clear();
                if (AutoCloseConnection) CloseConnection();
            }
            return returnDataTable;
        }

        /// <summary>
        /// 打开连接时检查是否启用了事物情况
        /// </summary>
        /// <param name="StrSql">执行的Sql语句</param>
        /// <returns>true成功,否则失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ExecSql(string StrSql)
        {
            // Runs the statement with an empty parameter array.
            return ExecSql(StrSql, new DBParams[] { });
        }

        /// <summary>
        /// 执行Sql
        /// </summary>
        /// <param name="StrSql">Sql语句</param>
        /// <param name="Params">参数</param>
        /// <returns>执行成功标志（是True否False）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ExecSql(string StrSql, DBParams[] Params)
        {
            // Success means errMsg is still empty. This separates the outcomes only when
            // NeedThrowException is false, since otherwise a failure throws.
            this.errMsg = "";
            this.ExecSqlReturnCount(StrSql, Params);
            return string.IsNullOrEmpty(this.errMsg);
        }

        /// <summary>
        /// 执行Sql
        /// </summary>
        /// <param name="StrSql">Sql</param>
        /// <returns>受影响的行数,如果行数大于零则是操作成功、否则失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int ExecSqlReturnCount(string StrSql)
        {
            this.errMsg = "";
            return this.ExecSqlReturnCount(StrSql, new DBParams[] { });
        }

        /// <summary>
        /// 批量执行Sql
        /// </summary>
        /// <param name="StrSqlList"></param>
        /// <param name="Sep"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ExecSql(string StrSqlList, string Sep)
        {
            // Split breaks at every single character of Sep, not at Sep as a whole string. With
            // Sep ";", the text "a;b;;" gives "a", "b" and two blanks, and the blanks are skipped.
            string[] farr = StrSqlList.Split(Sep.ToCharArray());
            foreach (string item in farr)
            {
                if (item.Trim() == "")
                    continue;
                // Each statement runs separately with its own open and close. With exceptions off,
                // a failure does not stop the loop. Each OpenConnection clears errMsg, so
                // afterwards errMsg reflects only the last statement.
                ExecSql(item);
            }
        }


        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <returns>返回的数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet GetDataSet(string sqlstr)
        {
            // The bool result is dropped. After a failure without an exception, the DataSet is
            // empty or partial and errMsg holds the message.
            errMsg = "";
            DataSet ds = new DataSet();
            GetDataSet(sqlstr, ref ds, false);
            return (ds);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="AddWithKey">是否自动添加主键</param>
        /// <returns>返回的数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet GetDataSet(string sqlstr, bool AddWithKey)
        {
            errMsg = "";
            DataSet ds = new DataSet();
            GetDataSet(sqlstr, ref ds, AddWithKey);
            return (ds);
        }


        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="ds">数据集对象</param>
        /// <returns>返回的数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataSet(string sqlstr, ref DataSet ds)
        {
            errMsg = "";
            return GetDataSet(sqlstr, ref ds, false);
        }

        /// <summary>
        /// 根据一系列Sql T-SQL Statement检索数据到数据集
        /// </summary>
        /// <param name="StrSqlList">Sql语句所连接的字符串</param>
        /// <param name="SaveTableName">存储所返回表的名字所连接的字符串</param>
        /// <param name="Sep">分隔符</param>
        /// <returns>返回的数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep)
        {
            DataSet ds = new DataSet();
            GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, false);
            return (ds);
        }

        /// <summary>
        /// 根据一系列Sql T-SQL Statement检索数据到数据集
        /// </summary>
        /// <param name="StrSqlList">Sql语句所连接的字符串</param>
        /// <param name="SaveTableName">存储所返回表的名字所连接的字符串</param>
        /// <param name="Sep">分隔符</param>
        /// <param name="AddWithKey">是否自动添加主键</param>
        /// <returns>返回的数据集</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey)
        {
            DataSet ds = new DataSet();
            GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, AddWithKey);
            return (ds);
        }


        /// <summary>
        /// 根据一系列Sql T-SQL Statement检索数据到数据集
        /// </summary>
        /// <param name="StrSqlList">Sql语句所连接的字符串</param>
        /// <param name="SaveTableName">存储所返回表的名字所连接的字符串</param>
        /// <param name="Sep">分隔符</param>
        /// <param name="ds">检索数据到的数据集</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds)
        {
            return GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, false);
        }
        /// <summary>
        /// 根据一系列Sql T-SQL Statement检索数据到数据集
        /// </summary>
        /// <param name="StrSqlList">Sql语句所连接的字符串</param>
        /// <param name="SaveTableName">存储所返回表的名字所连接的字符串</param>
        /// <param name="Sep">分隔符</param>
        /// <param name="ds">检索数据到的数据集</param>
        /// <returns>是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds, bool AddWithKey)
        {
            errMsg = "";
            // The statement list and the name list are split on the same characters.
            string[] sqlarr = StrSqlList.Split(Sep.ToCharArray());
            string[] savetablearr = SaveTableName.Split(Sep.ToCharArray());
            int j = 0;
            foreach (string item in sqlarr)
            {
                // Empty entries are skipped, and j counts only the non-empty ones, so the n-th
                // name goes to the n-th non-empty statement. For example, "select a;;select b"
                // with names "T1;T2" gives tables T1 and T2. ds.Tables[j] only lines up if ds
                // began with no tables.
                if (!string.IsNullOrEmpty(item))
                {
                    // Each statement goes through GetDataTable, whose OpenConnection clears
                    // errMsg. The final result therefore reflects only the last statement, not the
                    // whole batch.
                    ds.Tables.Add(GetDataTable(item, AddWithKey));

                    // Names are applied only when SaveTableName is non-empty. It then needs one
                    // name for each non-empty statement, and extra names are ignored.
                    if (!string.IsNullOrEmpty(SaveTableName))
                        ds.Tables[j].TableName = savetablearr[j];
                    j++;
                }
            }
            return string.IsNullOrEmpty(errMsg);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <returns>检索返回的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable GetDataTable(string sqlstr)
        {
            return (GetDataTable(sqlstr, false));
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="AddWithKey">是否自动添加主键</param>
        /// <returns>检索返回的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable GetDataTable(string sqlstr, bool AddWithKey)
        {
            DataTable dt = new DataTable();
            GetDataTable(sqlstr, ref dt, AddWithKey);
            return (dt);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="StartRecord">起始记录</param>
        /// <param name="MaxRecord">最大记录数</param>
        /// <returns>检索返回的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable GetDataTable(string sqlstr, int StartRecord, int MaxRecord)
        {
            DataTable dt = new DataTable();
            GetDataTable(sqlstr, ref dt, StartRecord, MaxRecord);
            return (dt);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="AddWithKey">是否自动添加主键</param>
        /// <param name="StartRecord">起始记录</param>
        /// <param name="MaxRecord">最大记录数</param>
        /// <returns>检索返回的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable GetDataTable(string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            DataTable dt = new DataTable();
            GetDataTable(sqlstr, ref dt, AddWithKey, StartRecord, MaxRecord);
            return (dt);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <returns>检索返回的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable GetDataTable_Clob(string sqlstr)
        {

            // Virtual; here it behaves exactly like GetDataTable(sqlstr).
            return GetDataTable(sqlstr);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志和检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="dt">存储查询结果的表</param>
        /// <returns>true,false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataTable(string sqlstr, ref DataTable dt)
        {
            return GetDataTable(sqlstr, ref dt, false);
        }

        /// <summary>
        /// 根据Sql T-SQL Statement检索数据到数据集并返回是否成功标志和检索的记录
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="dt">存储查询结果的表</param>
        /// <param name="StartRecord">起始记录</param>
        /// <param name="MaxRecord">最大记录数</param>
        /// <returns>true,false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetDataTable(string sqlstr, ref DataTable dt, int StartRecord, int MaxRecord)
        {
            return GetDataTable(sqlstr, ref dt, false, StartRecord, MaxRecord);
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="curSet">数据集对象</param>
        /// <param name="StrSql">Sql语句</param>
        /// <returns>成功标志（是True,否False）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpdateDateSet(DataSet curSet, string StrSql)
        {
            // Only the first table of the set is updated.
            return UpdateDateTable(curSet.Tables[0], StrSql);
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="StrSql">Sql语句</param>
        /// <param name="TableIndex">数据集中表的索引</param>
        /// <returns>成功标志（是True否False）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpdateDateSet(DataSet curSet, string StrSql, int TableIndex)
        {
            return UpdateDateTable(curSet.Tables[TableIndex], StrSql);
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="curSet">数据集对象</param>
        /// <param name="StrSql">Sql语句</param>
        /// <param name="TableName">数据集中表的名称</param>
        /// <returns>成功标志（是True否False）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpdateDateSet(DataSet curSet, string StrSql, string TableName)
        {
            // A table name that is not in the set gives a null table, which is passed on to
            // UpdateDateTable.
            return UpdateDateTable(curSet.Tables[TableName], StrSql);
        }


        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="curTable">数据集中表的名称</param>
        /// <param name="StrSql">Sql语句</param>
        /// <returns>成功标志（是True否False）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UpdateDateTable(DataTable curTable, string StrSql, DataValidTimePeriod ValidPeriodInfo)
        {
            bool flag;

            flag = this.UpdateDateTable(curTable, StrSql);
            return flag;
        }


        #region 执行存储过程

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程的名称</param>
        /// <returns>受影响的行数,如果行数大于零则是操作成功、否则失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ExecutePorcedure(string procName)
        {
            this.errMsg = "";
            // The returned row count is discarded; success is judged by errMsg staying empty.
            this.ExecutePorcedureReturnCount(procName);
            return string.IsNullOrEmpty(this.errMsg);
        }
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程的名称</param>
        /// <returns>受影响的行数,如果行数大于零则是操作成功、否则失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int ExecutePorcedureReturnCount(string procName)
        {
            DBParams[] Params = new DBParams[] { };
            return this.ExecutePorcedureReturnCount(procName, ref Params);
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程的名称</param>
        /// <param name="Params">提供给存储过程的参数</param>
        /// <returns>操作是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool ExecutePorcedure(string procName, ref DBParams[] Params)
        {
            this.errMsg = "";
            this.ExecutePorcedureReturnCount(procName, ref Params);
            return string.IsNullOrEmpty(this.errMsg);
        }
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程的名称</param>
        /// <returns>表格类型对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable ExePorcedure(string procName)
        {
            DBParams[] Params = new DBParams[] { };
            return this.ExePorcedure(procName, ref Params);
        }

        #endregion

        #region about DataReader
        /// <summary>
        /// 获取数据读取器
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <param name="type">(CommandType = Type of query that is passed)</param>
        /// <returns>IDataReader</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IDataReader GetDataReader(string sqlstr, CommandType type)
        {
            IDataReader dr = null;

            try
            {
                // If the open fails with exceptions off, null is returned.
                if (!OpenConnection()) return dr;//打开连接

                comm.CommandText = sqlstr;
                comm.CommandType = type;

                if (transactioning)
                    comm.Transaction = transaction;
                else
                    comm.Transaction = null;

                // With CloseConnection, closing the reader also closes conn. AutoCloseConnection
                // is not applied here, so the connection stays open until the caller closes the
                // reader.
                dr = comm.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (System.Exception ex)
            {
                // Both branches throw, so a failure here always reaches the caller as an
                // exception, with errMsg also set.
                errMsg = ex.Message;
                if (needThrowException)
                    throw (new System.Exception(ex.Message));
                else throw (new System.Exception(ex.Message));
            }

            return dr;
        }

        /// <summary>
        /// 获取数据读取器
        /// </summary>
        /// <param name="sqlstr">Sql语句</param>
        /// <returns>IDataReader</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IDataReader GetDataReader(string sqlstr)
        {
            return GetDataReader(sqlstr, CommandType.Text);
        }
        #endregion

        /// <summary>
        /// 获取事物对象,如果调用此方法，在每次操作完毕后一定要调用CommitTransaction提交或RollBack回滚事物
        /// </summary>
        /// <returns>IDbTransaction</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IDbTransaction GetDbTransaction()
        {
            // A call made during a transaction returns the same transaction rather than starting a
            // new one.
            if (transactioning)
                return transaction;

            // With NeedThrowException true, OpenConnection throws before this line; otherwise its
            // message is wrapped here.
            if (!OpenConnection())
                throw new System.Exception("打开连接失败，无法启用事物，错误：\n" + errMsg);

            // Later operations attach this transaction to comm for as long as transactioning stays
            // true.
            transaction = conn.BeginTransaction();
            transactioning = true;

            return transaction;
        }

        /// <summary>
        /// 获取数据库连接对象IDbConnection
        /// </summary>
        /// <returns>IDbConnection</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IDbConnection GetDbConnection()
        {
            return conn;
        }
        /// <summary>
        /// 获取数据集对应的控制操作更新对象
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <returns>DbCommandBuilder</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DbCommandBuilder CommandBuilder(string sql)
        {
            // The result of the open is ignored. The select command comes from GetDbCommand, not
            // from the shared comm.
            OpenConnection();
            DbDataAdapter da = GetDbDataAdapter();
            da.SelectCommand = (DbCommand)GetDbCommand(sql, CommandType.Text);
            return GetCommandBuilder(da);
        }

        /// <summary>
        /// 提交事物
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Commit()
        {
            if (!transactioning) return;
            Commit(transaction);
        }

        /// <summary>
        /// 提交事物
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Commit(IDbTransaction trs)
        {
            // The flag is cleared before committing, so it is false even if Commit throws.
            transactioning = false;
            trs.Commit();
        }

        /// <summary>
        /// 回滚事物
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RollBack(IDbTransaction trs)
        {
            // As in Commit, the flag is cleared first, so it is false even if Rollback throws.
            transactioning = false;
            trs.Rollback();
        }
        /// <summary>
        /// 回滚事物
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RollBack()
        {
            if (!transactioning) return;
            RollBack(transaction);
        }

        /// <summary>
        /// 保存调试信息
        /// </summary>
        /// <param name="SQL">调试信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddDebugInfo(string SQL)
        {
            // Logging is off unless a file named debug.db exists in the assembly's folder; this
            // check runs on every call.
            if (string.IsNullOrEmpty(DebugFilePath))
                DebugFilePath = GetAssemblyPath() + "debug.db";

            if (!File.Exists(DebugFilePath))
                return;

            //初始化文件名
            string FileName = GetAssemblyPath() + "数据访问层调试\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\";
            if (!System.IO.Directory.Exists(FileName))
            {
                System.IO.Directory.CreateDirectory(FileName);
            }

            WirteLogEx(FileName, SQL);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WirteLogEx(string Path, string ex)
        {
            string FileName = "oracle.txt";
            FileName = Path + FileName;
            // If the file cannot be created, the message is dropped without any error.
            if (!CheckFile(FileName))
                return;
            // Append mode adds to the end of the file; each message becomes one line, with the
            // local time and a full-width colon in front.
            FileStream fs = new FileStream(FileName, FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            ex = System.DateTime.Now.ToString() + "：" + ex;
            sw.WriteLine(ex);

            sw.Close();
            fs.Close();

            sw.Dispose();
            fs.Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckFile(string Path)
        {
            // Returns true when the file exists or was just created, and false if creating it
            // throws.
            if (!System.IO.File.Exists(Path))
            {
                try
                {
                    FileStream fs = System.IO.File.Create(Path);
                    fs.Close();
                    fs.Dispose();
                }
                catch (Exception)
                {
                    return false;
                }

            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetAssemblyPath()
        {
            System.String FileUrl;
            FileUrl = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            FileUrl = FileUrl.Substring(8, FileUrl.Length - 8);
            string[] paths = FileUrl.Split(new char[] { '/' });
            string ss = "";
            for (int i = 0; i < paths.Length - 1; i++)
            {
                ss += paths[i] + "\\";
            }
            return ss;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetEncryptSql(string SourceSQL)
        {
            return GetEecryptStr(SourceSQL);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public string GetEecryptStr(string SouceStr)
        {
            // Always uses the same fixed key, so the output can only be read by DecryptDES with
            // that same key.
            return EncryptDES(SouceStr, "CHANGEME");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public string GetDecryptStr(string SouceStr)
        {
            return DecryptDES(SouceStr, "");
        }
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="encryptString">待加密的字符串</param>
        /// <param name="encryptKey">加密密钥,要求为8位</param>
        /// <returns>加密成功返回加密后的字符串，失败返回源串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptDES(string encryptString, string encryptKey)
        {
            try
            {
                // Only the first 8 characters of the key are used. A shorter key throws, and so do
                // non-ASCII characters that encode to more than 8 bytes, because DES needs an
                // 8-byte key; in both cases the input is returned unchanged.
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = Keys;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                // The result is the Base64 form of the ciphertext. DES pads to 8-byte blocks, so a
                // 5-byte input gives 8 bytes, which is 12 Base64 characters.
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                // Any failure returns the plaintext, so the result is not guaranteed to be
                // encrypted.
                return encryptString;
            }
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="decryptString">待解密的字符串</param>
        /// <param name="decryptKey">解密密钥,要求为8位,和加密密钥相同</param>
        /// <returns>解密成功返回解密后的字符串，失败返回源串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            try
            {
                // Here the whole key is used, so it must encode to exactly 8 bytes.
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey);
                byte[] rgbIV = Keys;
                // The input must be Base64. Malformed text or a wrong key throws, and the input
                // string is then returned as it is.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OperationSaveDateTableRecord(DataTable dt)
        {
            // Expects a table of pending changes taken before AcceptChanges, because it reads each
            // row's state and, for deleted and modified rows, its original version.
            foreach (DataRow dr in dt.Rows)
            {
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        string Mys = "";
                        foreach (DataColumn dc in dt.Columns)
                        {
                            string Str = "";
                            // Columns of type byte[] are recorded as a fixed note instead of their
                            // content.
                            if (dc.DataType == typeof(byte[]))
                            {
                                Str = "blob字段内容忽略";
                            }
                            else
                            {
                                Str = Convert.ToString(dr[dc]);
                                // Values longer than 103 characters are cut to 100 characters plus
                                // "...". A 103-character value stays whole; a 104-character value
                                // becomes 103 characters.
                                if (Str.Length > (100 + 3))
                                {
                                    Str = Str.Substring(0, 100) + "...";
                                }
                            }
                            // Each column adds "name=value;", giving for example "ID=5;NAME=abc;".
                            Mys = Mys + dc + "=" + Str;
                            Mys = Mys + ";";
                        }
                        this.LastOperationMsgInfo.Add(OperationType.Add, "添加数据", Mys);
                        break;
                    case DataRowState.Deleted:
                        string Mys2 = "";
                        foreach (DataColumn dc in dt.Columns)
                        {
                            string Str = "";
                            if (dc.DataType == typeof(byte[]))
                            {
                                Str = "blob字段内容忽略";
                            }
                            else
                            {
                                // A deleted row has only its original version, so the values are
                                // read from it.
                                Str = Convert.ToString(dr[dc, DataRowVersion.Original]);
                                if (Str.Length > (100 + 3))
                                {
                                    Str = Str.Substring(0, 100) + "...";
                                }
                            }
                            Mys2 = Mys2 + dc + "=" + Str;
                            Mys2 = Mys2 + ";";
                        }
                        this.LastOperationMsgInfo.Add(OperationType.Delete, "删除数据", Mys2);
                        break;
                    case DataRowState.Modified:
                        string Mys3 = "";
                        string Mys4 = "";
                        foreach (DataColumn dc in dt.Columns)
                        {
                            string NewStr = "";
                            string OldStr = "";
                            if (dc.DataType == typeof(byte[]))
                            {
                                NewStr = "blob字段内容忽略";
                                OldStr = "blob字段内容忽略";
                            }
                            else
                            {
                                OldStr = Convert.ToString(dr[dc, DataRowVersion.Original]);
                                if (OldStr.Length > (100 + 3))
                                {
                                    OldStr = OldStr.Substring(0, 100) + "...";
                                }
                                NewStr = Convert.ToString(dr[dc]);
                                if (NewStr.Length > (100 + 3))
                                {
                                    NewStr = NewStr.Substring(0, 100) + "...";
                                }
                            }
                            Mys3 = Mys3 + dc + "=" + NewStr;
                            Mys3 = Mys3 + ";";
                            Mys4 = Mys4 + dc + "=" + OldStr;
                            Mys4 = Mys4 + ";";
                        }
                        // The new values and the old values are recorded as two separate strings.
                        this.LastOperationMsgInfo.Add(OperationType.Modify, "修改数据", Mys3, Mys4);
                        break;
                    // Rows in any other state are not recorded.
                    default:
                        break;
                }
            }
        }
    }
}
