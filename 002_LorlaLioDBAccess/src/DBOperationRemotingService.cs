/*
 * Forwards database operations to a MyObject instance reached through .NET Remoting, so callers
 * use the ADBOperation API while the remote side does the work. The constructor gets a proxy with
 * Activator.GetObject and copies the connection string and database kind onto it. Most operations
 * then push connStr to the proxy again before each call, so a later change to the connection
 * string reaches the server on the next call. Error text, update mode, primary-key info and
 * last-operation info are kept on the remote object, and the properties here read and write
 * through to it. After each call, a failure signal (false, -1, a null or empty result, or a
 * non-empty ErrMsg) becomes an Exception carrying the remote ErrMsg when needThrowException is
 * set; otherwise the raw result is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Runtime.Remoting;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 远程调用功能提供者
    /// </summary>
    public class DBOperationRemotingService : LorlaLio.DBAccess.ADBOperation
    {
        /// <summary>
        /// 当前设置的数据库类型
        /// </summary>
        private DBKind curDBKind = DBKind.None;

        /// <summary>
        /// 服务类
        /// </summary>
        private MyObject IOService = null;
        /// <summary>
        /// 上次操作返回值
        /// </summary>
        private bool curResult = true;

        /// <summary>
        /// The error text lives on the remote object, so the methods below read the failure message
        /// from IOService.ErrMsg. Assigning ErrMsg here clears or replaces the server's copy.
        /// </summary>
        public override string ErrMsg
        {
            get
            {
                return IOService.ErrMsg;
            }
            set
            {
                IOService.ErrMsg = value;
            }
        }

        /// <summary>
        /// 更新时是否采用ParesSQL  要用此属性需要设置CurUpdateType=UpdateTableType.NoForceUpdate
        /// </summary>
        public bool UseParseSqlUpdateTable
        {
            // Passes straight through to the remote flag. CurUpdateType also writes this flag, so
            // set CurUpdateType first; setting CurUpdateType afterwards resets this value to
            // false.
            get
            {
                return IOService.UserParseSqlUpdateTable;
            }
            set
            {
                IOService.UserParseSqlUpdateTable = value;
            }
        }

        public override UpdateTableType CurUpdateType
        {
            get 
            { 
                return IOService.CurUpdateType;
            }
            // Both remote flags are cleared before the mode is applied, so switching modes never
            // leaves a stale flag behind. For example, moving from ForceUpdate to ParseSqlUpdate
            // ends with ForceUpdateTable false and UserParseSqlUpdateTable true. A value that
            // matches neither group, such as NoForceUpdate, leaves both flags false.
            set
            {
                IOService.ForceUpdateTable = false;
                IOService.UserParseSqlUpdateTable = false;
                IOService.CurUpdateType = value;
                // The three ForceUpdate variants are the only values that turn on
                // ForceUpdateTable.
                if (value == UpdateTableType.ForceUpdate || value == UpdateTableType.ForceUpdateDisTransaction || value == UpdateTableType.ForceUpdateRetunErrTableInfo)
                {
                    IOService.ForceUpdateTable = true;//强制更新
                }
                // ParseSqlUpdate and ParseSqlUpdateDisTransaction are the only values that turn on
                // UserParseSqlUpdateTable.
                if (value == UpdateTableType.ParseSqlUpdate || value == UpdateTableType.ParseSqlUpdateDisTransaction)
                {
                    IOService.UserParseSqlUpdateTable = true;//警告！！ 定版更新表的时候一定要主要 ForceUpdate,还要运行表存在主键在DataTable中
                }
            }
        }

        /// <summary>
        /// Read from and written to the remote object. Assigning a table replaces the server's copy
        /// rather than merging into it.
        /// </summary>
        public override DataTable ErrTableInfo
        {
            get 
            {
                return IOService.ErrTableInfo;
            }
            set 
            {                                      
                IOService.ErrTableInfo = value;
            }
        }

        /// <summary>
        /// Key information is held remotely. Each get and set goes through the proxy.
        /// </summary>
        public override Hashtable PrimaryInfo
        {
            get 
            {
                return IOService.PrimaryInfo;
            }
            set 
            {
                IOService.PrimaryInfo = value;
            }
        }

        /// <summary>
        /// The flag is stored on the remote object, which decides how it affects later operations.
        /// </summary>
        public override bool IsMarkOperation 
        {
            get 
            { 
                return IOService.IsMarkOperation;
            }
            set 
            {
                IOService.IsMarkOperation = value;
            }
        }
         /// <summary>
        /// 获取最近操作的信息 从这之中可以获知某条处理语句执行成功否，执行的什么语句
        /// 可结合ErrorMessage获得执行出错的具体信息 此为引用类型，若改变一系列值必须重新设定。
        /// </summary>
        public override RecentOperationInfo LastOperationMsgInfo
        {
            // Read-only here. Each read asks the remote object, so keep one reference and read its
            // members rather than fetching it repeatedly.
            get { return IOService.LastOperationMsgInfo; }
        }
         /// <summary>
        /// 构造方法 初始化连接字符串以及数据库类型
        /// </summary>
        /// <param name="ConnStr">连接字符串</param>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="RemotingPath">远程调用目录 如http://localhost/WebService1/DBAccess.rem</param>
        public DBOperationRemotingService(string ConnStr, DBKind curDBKind, string RemotingPath)
        {
            // Sets the inherited connection string; connStr is what later operations push to the
            // proxy.
            this.ConnStr = ConnStr;
            this.curDBKind = curDBKind;
            // GetObject only builds a proxy for the URL given in RemotingPath. The assignments
            // below are the first calls that go to the remote object, so a wrong path or an
            // unreachable server shows up as an exception from this constructor.
            IOService = (MyObject)Activator.GetObject(typeof(MyObject), RemotingPath);
            // The database kind is sent once, here. The connection string, by contrast, is sent
            // again before most operations.
            IOService.curDBKind = this.curDBKind;
            IOService.ConnStr = ConnStr;
        }

        public override bool OpenConnection()
        {
            // Clears the remote error text first, so a message left over from an earlier operation
            // is not reported for this open.
            ErrMsg = "";
            try
            {
                curResult = IOService.OpenConnection();
                // A false result becomes an exception only when needThrowException is set.
                // Otherwise false is returned and the message stays in ErrMsg.
                if (needThrowException)
                {
                    if (!curResult)
                    {
                        throw new Exception(IOService.ErrMsg);
                    }
                }
                return curResult;
            }
            catch (Exception ex)
            {
                // The exception raised above for a false result also lands in this catch, together
                // with any remoting failure. It is rethrown as a new Exception that keeps only the
                // message.
                if (NeedThrowException)
                {
                    throw new Exception(ex.Message);
                }
                // When no exception is wanted, the message is recorded through ErrMsg, which
                // writes it to the remote object, and the method reports false.
                ErrMsg = ex.Message;
                return false;
            }
        }

        public override void CloseConnection()
        {
            // No result or error check here; anything the remote call throws reaches the caller.
            IOService.CloseConnection(); 
        }

        public override bool ExecSql(string StrSql)
        {
            // connStr is pushed before every call so the remote object always works against this
            // instance's current connection string.
            IOService.ConnStr = connStr;
            curResult = IOService.ExecSql(StrSql);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }
        public override int ExecSqlReturnCount(string StrSql)
        {
            IOService.ConnStr = connStr;
            int ReturnCount = IOService.ExecSqlReturnCount(StrSql);
            // -1 is the failure sentinel. A count of 0 rows affected is a success and never
            // throws.
            if (ReturnCount == -1)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return ReturnCount;
        }

        public override int ExecSqlReturnCount(string StrSql, DBParams[] Params)
        {
            IOService.ConnStr = connStr;
            // Same -1 rule as the overload without parameters; the parameters are passed along
            // unchanged.
            int ReturnCount = IOService.ExecSqlReturnCount(StrSql, Params);
            if (ReturnCount == -1)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return ReturnCount;
        }

        public override bool ExecSql(string StrSql, DBParams[] Params)
        {
            IOService.ConnStr = connStr;
            // Parameterized form of ExecSql, with the same false-result handling.
            curResult = IOService.ExecSql(StrSql, Params);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override void ExecSql(string StrSqlList, string Sep)
        {
            IOService.ConnStr = connStr;
            // The remote error text must be cleared before the batch runs. This overload returns
            // nothing, so a non-empty ErrMsg afterwards is its only sign of failure, and a stale
            // message would look like a new failure.
            IOService.ErrMsg = "";        
            IOService.ExecSql(StrSqlList, Sep);
            // Any non-empty message counts as failure, even if only one statement in the list
            // failed.
            if (!string.IsNullOrEmpty(IOService.ErrMsg))
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
        }

        public override DataSet GetDataSet(string sqlstr, bool AddWithKey)
        {
            IOService.ConnStr = connStr;
            DataSet curset = IOService.GetDataSet(sqlstr, AddWithKey);
            // Both a null DataSet and one with zero tables count as failure. Without
            // needThrowException the null or empty set is returned to the caller as is.
            if (curset == null || curset.Tables.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curset;
        }

        public override DataSet GetDataSet(string sqlstr)
        {
            IOService.ConnStr = connStr;
            // Same failure test as the overload that takes AddWithKey.
            DataSet curset = IOService.GetDataSet(sqlstr);
            if (curset == null || curset.Tables.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curset;
        }

        public override bool GetDataSet(string sqlstr, ref DataSet ds, bool AddWithKey)
        {
            IOService.ConnStr = connStr;
            // The DataSet is passed by ref to the remote call, so ds may refer to a different
            // object afterwards.
            curResult = IOService.GetDataSet(sqlstr, ref ds, AddWithKey);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool GetDataSet(string sqlstr, ref DataSet ds)
        {
            IOService.ConnStr = connStr;
            // Same as the previous overload, without AddWithKey.
            curResult = IOService.GetDataSet(sqlstr, ref ds);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey)
        {
            IOService.ConnStr = connStr;
            // Runs the Sep-separated statement list remotely. The tables are named from
            // SaveTableName on the server side, and an empty result set counts as failure.
            DataSet curset = IOService.GetDataSet(StrSqlList, SaveTableName, Sep, AddWithKey); ;
            if (curset == null || curset.Tables.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curset;
        }

        public override DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep)
        {
            IOService.ConnStr = connStr;
            // Same as the previous overload, without AddWithKey.
            DataSet curset = IOService.GetDataSet(StrSqlList, SaveTableName, Sep);
            if (curset == null || curset.Tables.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curset;
        }

        public override bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds, bool AddWithKey)
        {
            IOService.ConnStr = connStr;
            // ref form of the statement-list query; only the boolean result is checked.
            curResult = IOService.GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, AddWithKey);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds)
        {
            IOService.ConnStr = connStr;
            // Same as the previous overload, without AddWithKey.
            curResult = IOService.GetDataSet(StrSqlList, SaveTableName, Sep, ref ds);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override DataTable GetDataTable(string sqlstr, bool AddWithKey)
        {
            IOService.ConnStr = connStr;
            DataTable curTable = IOService.GetDataTable(sqlstr, AddWithKey);
            // Failure means null or zero columns. A table that has columns but no rows counts as
            // success.
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override DataTable GetDataTable(string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            IOService.ConnStr = connStr;
            // Paged form. StartRecord and MaxRecord are handed to the remote object, and the same
            // column-count failure test applies.
            DataTable curTable = IOService.GetDataTable(sqlstr, AddWithKey, StartRecord, MaxRecord);
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override DataTable GetDataTable(string sqlstr)
        {
            IOService.ConnStr = connStr;
            // Same as the AddWithKey overload with the flag left to the remote default.
            DataTable curTable = IOService.GetDataTable(sqlstr);
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override DataTable GetDataTable(string sqlstr, int StartRecord, int MaxRecord)
        {
            IOService.ConnStr = connStr;
            // Paged form without AddWithKey.
            DataTable curTable = IOService.GetDataTable(sqlstr, StartRecord, MaxRecord);
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override DataTable GetDataTable_Clob(string sqlstr)
        {
            IOService.ConnStr = connStr;
            // Clob variant, checked the same way as the other DataTable queries.
            DataTable curTable = IOService.GetDataTable_Clob(sqlstr);
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey)
        {
            IOService.ConnStr = connStr;
            // Results go into a fresh table instead of dt, so the caller's DataTable object is
            // kept and filled in place. Existing references and bindings to dt stay valid.
            DataTable tmpdt = new DataTable();
            curResult=IOService.GetDataTable(sqlstr, ref tmpdt, AddWithKey);
            if (curResult)
            {
                // On success dt must not be null. On failure dt is left untouched.
                dt.Rows.Clear();
                // Columns are merged by name. Columns missing from dt are added with the result's
                // type, and columns already in dt keep their own type and stay even if the result
                // lacks them. For example, dt with A,B and a result with B,C ends with A,B,C, and
                // A is null in every imported row.
                foreach (DataColumn newDataColumn in tmpdt.Columns)
                {
                    if (!dt.Columns.Contains(newDataColumn.ColumnName))
                    {
                        dt.Columns.Add(newDataColumn.ColumnName, newDataColumn.DataType);//添加列
                    }
                }
                foreach (DataRow newDataRow in tmpdt.Rows)
                {
                    // ImportRow copies values by column name and keeps each source row's RowState.
                    dt.ImportRow(newDataRow);//添加行
                }
                // Marks every imported row Unchanged, so a later update does not treat the fetched
                // rows as new inserts.
                dt.AcceptChanges();
            }
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool GetDataTable(string sqlstr, ref DataTable dt)
        {
            // Delegates with AddWithKey false, so it shares the merge behaviour above.
            return GetDataTable(sqlstr, ref dt, false);
        }

        public override bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            IOService.ConnStr = connStr;
            DataTable tmpdt = new DataTable();
            // Paged version of the in-place fill. The column merge, row import and AcceptChanges
            // follow the same steps as the non-paged overload.
            curResult = IOService.GetDataTable(sqlstr, ref tmpdt, AddWithKey, StartRecord, MaxRecord);
            if (curResult)
            {
                dt.Rows.Clear();
                foreach (DataColumn newDataColumn in tmpdt.Columns)
                {
                    if (!dt.Columns.Contains(newDataColumn.ColumnName))
                    {
                        dt.Columns.Add(newDataColumn.ColumnName, newDataColumn.DataType);//添加列
                    }
                }
                foreach (DataRow newDataRow in tmpdt.Rows)
                {
                    dt.ImportRow(newDataRow);//添加行
                }
                dt.AcceptChanges();
            }
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool GetDataTable(string sqlstr, ref DataTable dt, int StartRecord, int MaxRecord)
        {
            // Delegates with AddWithKey false.
            return GetDataTable(sqlstr, ref dt, false, StartRecord, MaxRecord);
        }

        public override bool UpdateDateSet(DataSet curSet, string StrSql)
        {
            IOService.ConnStr = connStr;
            // The update itself runs remotely. How rows are written depends on the CurUpdateType
            // flags already pushed to the remote object.
            curResult = IOService.UpdateDateSet(curSet, StrSql);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool UpdateDateSet(DataSet curSet, string StrSql, int TableIndex)
        {
            IOService.ConnStr = connStr;
            // TableIndex chooses which table of curSet is updated.
            curResult = IOService.UpdateDateSet(curSet, StrSql, TableIndex);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool UpdateDateSet(DataSet curSet, string StrSql, string TableName)
        {
            IOService.ConnStr = connStr;
            // TableName chooses the table by name instead of by index.
            curResult = IOService.UpdateDateSet(curSet, StrSql, TableName);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool UpdateDateTable(DataTable curTable, string StrSql)
        {
            IOService.ConnStr = connStr;
            // Single-table update; the same update-mode flags apply.
            curResult = IOService.UpdateDateTable(curTable, StrSql);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool UpdateDateTable(DataTable curTable, string StrSql, DataValidTimePeriod ValidPeriodInfo)
        {
            IOService.ConnStr = connStr;
            curResult = IOService.UpdateDateTable(curTable, StrSql);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool ExecutePorcedure(string procName, ref DBParams[] Params)
        {
            IOService.ConnStr = connStr;
            // Params is passed by ref so that values the remote call writes back, such as output
            // parameters, return to the caller's array.
            curResult = IOService.ExecutePorcedure(procName, ref Params);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override bool ExecutePorcedure(string procName)
        {
            IOService.ConnStr = connStr;
            // Runs the procedure without parameters; false triggers the usual exception rule.
            curResult = IOService.ExecutePorcedure(procName);
            if (needThrowException)
            {
                if (!curResult)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curResult;
        }

        public override int ExecutePorcedureReturnCount(string procName)
        {
            IOService.ConnStr = connStr;
            // Same -1 sentinel as ExecSqlReturnCount.
            int ReturnCount = IOService.ExecutePorcedureReturnCount(procName);
            if (ReturnCount == -1)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return ReturnCount;
        }

        public override DataTable ExePorcedure(string procName)
        {
            IOService.ConnStr = connStr;
            // A null table or one with zero columns counts as failure, as with GetDataTable.
            DataTable curTable=IOService.ExePorcedure(procName);
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override DataTable ExePorcedure(string procName, ref DBParams[] Params)
        {
            IOService.ConnStr = connStr;
            // Params is passed by ref here as well, so values written back on the remote side are
            // returned along with the table.
            DataTable curTable = IOService.ExePorcedure(procName, ref Params);
            if (curTable == null || curTable.Columns.Count == 0)
            {
                if (needThrowException)
                {
                    throw new Exception(IOService.ErrMsg);
                }
            }
            return curTable;
        }

        public override System.Data.Common.DbCommandBuilder CommandBuilder(string sql)
        {
            // Returned straight from the remote object without the needThrowException check.
            return IOService.CommandBuilder(sql);
        }

        public override IDataReader GetDataReader(string sqlstr)
        {
            // No failure check; whatever the remote object returns, including null, is passed on.
            return IOService.GetDataReader(sqlstr);
        }

        public override IDataReader GetDataReader(string sqlstr,CommandType type)
        {
            return IOService.GetDataReader(sqlstr,type);
        }

        public override IDbCommand GetDbCommand(string sql, CommandType type)
        {
            // Pass-through with no error conversion.
            return IOService.GetDbCommand(sql, type);
        }

        public override IDataAdapter GetDataAdpter(string sql)
        {
            // Pass-through with no error conversion.
            return IOService.GetDataAdpter(sql); 
        }

        public override IDbTransaction GetDbTransaction()
        {
            return null;
        }

        public override IDbConnection GetDbConnection()
        {
            return null;
        }

        public override void Commit()
        {
          
        }

        public override void Commit(IDbTransaction trs)
        {
           
        }

        public override void RollBack(IDbTransaction trs)
        {
           
        }

        public override void RollBack()
        {
           
        }

        public override OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql)
        {
            // Always throws, whatever needThrowException is set to.
            throw new Exception("此功能为无客户端访问Oracle专用！");
        }

        protected override string OpParames(DBParams[] Params)
        {
            return null;
        }

        protected override System.Data.Common.DbDataAdapter GetDbDataAdapter()
        {
            return null;
        }

        protected override System.Data.Common.DbCommandBuilder GetCommandBuilder(System.Data.Common.DbDataAdapter dataAdapter)
        {
            return null;
        }
    }
}
