/*
 * Implements the ADBOperation data-access contract by sending work to a web service proxy instead
 * of opening a database connection locally. Each call passes the integer database kind held in
 * tpCurFactorylType and the stored connStr field. SQL first passes through GetEncryptSql. Result
 * sets come back as byte arrays that OpCompressClass turns into DataSet or DataTable objects, and
 * updates go the other way as compressed tables. On failure, most methods either throw a new
 * Exception carrying only the original message or, when needThrowException is false, put the
 * message in ErrMsg and return false or null. Members that need a local connection, reader,
 * command or adapter throw, and the transaction members do nothing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web.Services;
using LorlaLio.SysInfoClass;
using LorlaLio.EntityCommon;
using LorlaLio.SecureCommon;

namespace LorlaLio.DBAccess
{
    //Web服务获取数据包类
    public class DBOperationWebService : ADBOperation
    {
        //调用的数据库类型
        private DBKind tpCurFactorylType = DBKind.None;
        //调用的WebServer路径
        private string strCurWebPath = "";

        /// <summary>
        /// Set only by the CurUpdateType setter, and true exactly for the two ParseSqlUpdate kinds.
        /// It is sent as the last argument of the parse-SQL UpdateDateTable service call.
        /// </summary>
        private bool isParseSqlUpdate = false;

        //Web服务客户端
        private LorlaLio.DBAccess.WebDBAccessOp.WebDBAccess wsWebClass;

        #region 属性
        //连接字符串（非调试状态下加密保存）
        public override string ConnStr
        {
            // A stored value that contains "Data Source" (in any case) is taken as plain text and
            // returned unchanged. Anything else is treated as encrypted and passed through
            // GetDecryptStr, so this getter and the connStr field can hold different strings.
            get
            {
                if (connStr.IndexOf("Data Source", StringComparison.CurrentCultureIgnoreCase) == -1)
                {
                    return ADBOperation.GetDecryptStr(connStr);
                }
                else
                {
                    return connStr;
                }
            }
            // Whether the value is stored encrypted depends on a marker file. If DebugFilePath
            // exists, the value is kept as given; otherwise it is stored through GetEecryptStr.
            set
            {
                // An empty DebugFilePath is filled in first with debug.db beside the assembly, so
                // the existence check below always has a path to test.
                if (string.IsNullOrEmpty(DebugFilePath))
                {
                    DebugFilePath = GetAssemblyPath() + "debug.db";
                }
                if (System.IO.File.Exists(DebugFilePath))
                {
                    connStr = value;
                }
                else
                {
                    connStr = ADBOperation.GetEecryptStr(value);
                }
            }
        }

        //更新方式
        public override UpdateTableType CurUpdateType
        {
            get
            {
                return curUpdateType;
            }
            // The flag is reset before the comparison, so switching from a ParseSqlUpdate kind to
            // any other kind clears it.
            set
            {
                isParseSqlUpdate = false;
                curUpdateType = value;
                if (value == UpdateTableType.ParseSqlUpdate || value == UpdateTableType.ParseSqlUpdateDisTransaction)
                {
                    isParseSqlUpdate = true;
                }
            }
        }

        public override bool IsMarkOperation
        {
            get
            {
                return isMarkOperation;
            }
            set
            {
                isMarkOperation = value;
            }
        }

        //上次操作信息
        public override RecentOperationInfo LastOperationMsgInfo
        {
            // Returns the lastOperationMsgInfo field as it is; isMarkOperation does not change the
            // result.
            get { if (isMarkOperation == true) { }; return lastOperationMsgInfo; }
        }
        #endregion


        #region 构造
        /// <summary>
        /// The connection string goes through the ConnStr setter, so it is encrypted or kept plain
        /// as described there. The kind sent to the service is set to Oracle and curDBKind is not
        /// read.
        /// </summary>
        public DBOperationWebService(string ConnStr,DBKind curDBKind, string WebPath)
        {

            //加载工厂类1
            this.ConnStr = ConnStr;
            //加载工厂类2
            tpCurFactorylType = DBKind.Oracle;

            //Web服务路径

            strCurWebPath = WebPath;
            wsWebClass = new LorlaLio.DBAccess.WebDBAccessOp.WebDBAccess();
            // Every later service call on wsWebClass is sent to this URL.
            wsWebClass.Url = WebPath;
            
        }
        #endregion

        #region 通用连接函数
        /// <summary>
        /// Opens nothing locally: it asks the service to open a connection with the stored kind and
        /// connStr and returns the service's answer. ErrMsg is cleared first, so after a false
        /// return it holds only this call's exception message.
        /// </summary>
        public override bool OpenConnection()
        {
            //--判断连接对象---
            ErrMsg = "";
            try
            {
                return wsWebClass.OpenConnection((int)tpCurFactorylType, connStr);
            }
            catch (Exception ex)
            {
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    ErrMsg = ex.Message;
                    return false;
                }
            }
         
        }

        /// <summary>
        /// No service call is made; only the transactioning flag is cleared.
        /// </summary>
        public override void CloseConnection()
        {
            //--判断是否有事务存在---
            this.transactioning = false;
        }
        #endregion

        #region 执行SQL返回影响行数

        /// <summary>
        /// 执行SqlList语句并返回受影响行数
        /// </summary>
        public override int ExecSqlReturnCount(string StrSql, DBParams[] Params)
        {
            
            // The raw connStr field is sent, not the ConnStr property, so the service receives the
            // stored form, which is encrypted unless the debug marker file existed when the value
            // was set.
            StrSql = GetEncryptSql(StrSql);
            // There is no catch here, nor in ExecSql, so service exceptions reach the caller
            // whatever needThrowException says, and ErrMsg is not set.
            return wsWebClass.ExecSqlReturnCount((int)tpCurFactorylType, connStr, StrSql, Params);
        }
        #endregion

        #region 执行指定的Sql语句

        /// <summary>
        /// 执行Sql语句表
        /// </summary>
        public override void ExecSql(string StrSqlList, string Sep)
        {
            StrSqlList = GetEncryptSql(StrSqlList);
            //普通执行SQL语句

            wsWebClass.ExecSql((int)tpCurFactorylType, connStr,StrSqlList, Sep);

        }
        #endregion

        #region 执行Sql获取数据集
        /// <summary>
        /// On success the caller's ds is replaced by a new DataSet built from the service reply. On
        /// failure with needThrowException false, ds keeps whatever it held before and the method
        /// returns false.
        /// </summary>
        public override bool GetDataSet(string sqlstr, ref DataSet ds, bool AddWithKey)
        {

            //Web服务器获取数据
            sqlstr = GetEncryptSql(sqlstr);
            try
            {
                byte[] BufferData;
                BufferData = wsWebClass.GetDataSet((int)tpCurFactorylType, connStr,sqlstr, AddWithKey);
                ds = OpCompressClass.DecompressDataSet(BufferData);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    // Only the message is carried into the new exception; the original exception
                    // type and stack trace are not kept.
                    throw new Exception(ex.Message);
                }
                else
                {

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends the SQL list, split by Sep on the service side, together with SaveTableName, and
        /// gets one compressed DataSet back. Returns null instead of throwing when
        /// needThrowException is false.
        /// </summary>
        public override DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey)
        {
            //Web服务器获取数据
            StrSqlList = GetEncryptSql(StrSqlList);

            //--初始化需要返回的DataSet---
            DataSet ds = new DataSet();
            try
            {
                //获取返回的数据
                byte[] BufferData;
                BufferData = wsWebClass.GetDataSet((int)tpCurFactorylType, connStr, StrSqlList, SaveTableName, Sep, AddWithKey);
                ds = OpCompressClass.DecompressDataSet(BufferData);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    
                    return null;
                }
            }

            //--获取数据完成---
            return ds;
        }

        /// <summary>
        /// Same as the overload above, with AddWithKey fixed to false.
        /// </summary>
        public override DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep)
        {
            //Web服务器获取数据
            StrSqlList = GetEncryptSql(StrSqlList);
            //--初始化需要返回的DataSet---
            DataSet ds = new DataSet();
            try
            {
                byte[] BufferData;
                BufferData = wsWebClass.GetDataSet((int)tpCurFactorylType, connStr,StrSqlList, SaveTableName,Sep,false);
                ds = OpCompressClass.DecompressDataSet(BufferData);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    
                    return null;
                }
            }


            return ds;
        }

        /// <summary>
        /// The ref form of the four-argument overload reports success as a bool and leaves ds
        /// untouched when the call fails.
        /// </summary>
        public override bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds, bool AddWithKey)
        {
            //Web服务器获取数据
            StrSqlList = GetEncryptSql(StrSqlList);

            try
            {
                byte[] BufferData;
                BufferData = wsWebClass.GetDataSet((int)tpCurFactorylType, connStr,StrSqlList, SaveTableName,Sep ,AddWithKey);
                ds = OpCompressClass.DecompressDataSet(BufferData);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same as the ref overload above, with AddWithKey fixed to false.
        /// </summary>
        public override bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds)
        {
            //Web服务器获取数据
            StrSqlList = GetEncryptSql(StrSqlList);

            try
            {
                byte[] BufferData;
                BufferData = wsWebClass.GetDataSet((int)tpCurFactorylType, connStr,StrSqlList, SaveTableName, Sep, false);
                ds = OpCompressClass.DecompressDataSet(BufferData);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region 执行Sql获取数据表
        /// <summary>
        /// Merges the service result into the caller's existing dt rather than replacing it.
        /// Columns missing from dt by name are added with the source type, then every source row is
        /// imported, so earlier rows stay and new ones are appended. dt must be non-null; a null dt
        /// ends in the catch and gives a false return.
        /// </summary>
        public override bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey)
        {
            //Web服务器获取数据
            sqlstr = GetEncryptSql(sqlstr);
            //--初始化需要返回的DataTable---
            DataTable dtTemp = new DataTable();
            try
            {
                byte[] BufferData;
                BufferData = wsWebClass.GetDataTable((int)tpCurFactorylType, connStr,sqlstr ,AddWithKey);
                dtTemp = OpCompressClass.DecompressDataTable(BufferData);

                //--装载数据---
                dt.BeginLoadData();
                // Only the column name is checked, so a column already in dt keeps its own data
                // type even when the source column has another type.
                foreach (DataColumn objColumn in dtTemp.Columns)
                {
                    if (!dt.Columns.Contains(objColumn.ColumnName))
                    {
                        dt.Columns.Add(new DataColumn(objColumn.ColumnName, objColumn.DataType));
                    }
                }
                // ImportRow copies each row's values and RowState, so imported rows keep the state
                // they had in the decompressed table instead of becoming Added.
                foreach (DataRow curDataRow in dtTemp.Rows)
                {
                    //--载入一行数据---
                    dt.ImportRow(curDataRow);
                }
                //--装载数据完毕---
                dt.EndLoadData();
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    return false;
                }
            }
            //--获取数据完成---
     
            return true;
        }

        /// <summary>
        /// Paged form of the overload above. StartRecord and MaxRecord are sent to the service
        /// unchanged, and the merge into dt works the same way.
        /// </summary>
        public override bool GetDataTable(string sqlstr, ref DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            //Web服务器获取数据
            sqlstr = GetEncryptSql(sqlstr);
            //--初始化需要返回的DataTable---
            DataTable dtTemp = new DataTable();
            try
            {
                byte[] BufferData;
                BufferData = wsWebClass.GetDataTable((int)tpCurFactorylType, connStr,sqlstr, AddWithKey, StartRecord, MaxRecord);
                dtTemp = OpCompressClass.DecompressDataTable(BufferData);

                //--装载数据---
                dt.BeginLoadData();
                foreach (DataColumn objColumn in dtTemp.Columns)
                {
                    if (!dt.Columns.Contains(objColumn.ColumnName))
                    {
                        dt.Columns.Add(new DataColumn(objColumn.ColumnName, objColumn.DataType));
                    }
                }
                foreach (DataRow curDataRow in dtTemp.Rows)
                {
                    //--载入一行数据---
                    dt.ImportRow(curDataRow);
                }
                //--装载数据完毕---
                dt.EndLoadData();
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException == true)
                {
                    throw new Exception(ex.Message);
                }
                else
                {
                    return false;
                }
            }
            //--获取数据完成---

            return true;
        }
        #endregion

        #region 通用更新函数
        /// <summary>
        /// Picks a path from curUpdateType in a fixed order. First come the two kinds handed to
        /// UserSqlUpdateTableOpClass, then the force-update kinds sent to ForceUpdateDateTable, and
        /// only then the unchanged-table shortcut, so force updates are sent even when curTable has
        /// no changes. The remaining kinds open the connection through the service, compress the
        /// table and call UpdateDateTable.
        /// </summary>
        public override bool UpdateDateTable(DataTable curTable, string StrSql)
        {

            //--绑定变量时返回错误表信息
            if (this.curUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
            {
                // This branch does not use wsWebClass. It hands the table, Oracle, the decrypted
                // ConnStr property value and the progress form to UserSqlUpdateTableOpClass.
                UserSqlUpdateTableOpClass curOP = new UserSqlUpdateTableOpClass(curTable, DBKind.Oracle, this.ConnStr, this.needThrowException, this.progressform, this.curUpdateType);
                curOP.needThrowException = needThrowException;
                curOP.NullValueFiledIgnore = this.nullValueFiledIgnore;
                bool ret = curOP.ForceUpdateDB();
                if (ret == false)
                {
                    // On failure both the message and the error table are copied onto this object,
                    // so callers read them here rather than from curOP.
                    this.ErrMsg = curOP.ErrMsg;
                    this.errTableInfo = curOP.ErrMsgTable;
                }
                return ret;
            }//--动态解析绑定变量SQL语句
            else if (this.curUpdateType == UpdateTableType.ForceParseSqlUpdate)
            {
                // Built from this.opdb instead of a connection string; like the branch above, it
                // bypasses the web service proxy.
                UserSqlUpdateTableOpClass curOP = new UserSqlUpdateTableOpClass(curTable, this.opdb, this.progressform, this.curUpdateType);
                curOP.needThrowException = needThrowException;
                curOP.NullValueFiledIgnore = this.nullValueFiledIgnore;
                bool ret = curOP.ForceUpdateDBEx();
                if (ret == false)
                {
                    this.ErrMsg = curOP.ErrMsg;
                    this.errTableInfo = curOP.ErrMsgTable;
                }
                return ret;
            }  //--普通强制更新
            else if (this.curUpdateType == UpdateTableType.ForceUpdate || this.curUpdateType == UpdateTableType.ForceUpdateDisTransaction)
            {
                //Web服务器获取数据
                byte[] BufferData;
                // The table is compressed before the try, so an exception from CompressDataTable
                // is not caught by this branch.
                BufferData = OpCompressClass.CompressDataTable(curTable);

                try
                {

                    StrSql = GetEncryptSql(StrSql);
                    return wsWebClass.ForceUpdateDateTable((int)tpCurFactorylType, connStr,BufferData, StrSql);
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    if (needThrowException == true)
                    {
                        throw new Exception(ex.Message);
                    }
                    else
                    {
                        return false;
                    }
                }
            }//--更新的DataTable为空包括Schema
            else if (curTable.GetChanges() == null)
            {
                // GetChanges returns null when no row is added, modified or deleted, so nothing is
                // sent and the update counts as a success.
                return true;
            }//--开始更新
            else
            {
                // A failed open returns false with ErrMsg already set by OpenConnection, or throws
                // if needThrowException is true.
                if (this.OpenConnection() == false) { return false;};
                //Web服务器获取数据
                byte[] BufferData;
                // curTable itself is passed to the compressor, not its GetChanges() result.
                BufferData = OpCompressClass.CompressDataTable(curTable);

                if (curUpdateType == UpdateTableType.ParseSqlUpdate || curUpdateType == UpdateTableType.ParseSqlUpdateDisTransaction)
                {

                    try
                    {
                        StrSql = GetEncryptSql(StrSql);
                        // isParseSqlUpdate is true here as long as curUpdateType was set through
                        // the CurUpdateType property.
                        return wsWebClass.UpdateDateTable((int)tpCurFactorylType, connStr,BufferData, StrSql, isParseSqlUpdate);
                    }
                    catch (Exception ex)
                    {
                        ErrMsg = ex.Message;
                        if (needThrowException == true)
                        {
                            throw new Exception(ex.Message);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }//--普通更新
                else
                {

                    try
                    {
                        StrSql = GetEncryptSql(StrSql);
                        // Plain update: this service overload takes no parse flag.
                        return wsWebClass.UpdateDateTable((int)tpCurFactorylType, connStr,BufferData, StrSql);
                    }
                    catch (Exception ex)
                    {
                        ErrMsg = ex.Message;
                        if (needThrowException == true)
                        {
                            throw new Exception(ex.Message);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 执行存储过程

        /// <summary>
        /// 执行指定的存储过程（无返回值）
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        public override bool ExecutePorcedure(string procName, ref DBParams[] Params)
        {
            // Returns true without contacting the service, and Params is left unchanged.
            return true;

        }

        /// <summary>
        /// 执行指定的存储过程（无返回值）
        /// </summary>
        /// <param name="procName">存储过程名</param>
        /// <returns></returns>
        public override bool ExecutePorcedure(string procName)
        {
            // No catch: service errors reach the caller whatever needThrowException says, and
            // ErrMsg is not set.
            return wsWebClass.ExecutePorcedure((int)tpCurFactorylType, connStr,procName);
        }
        #endregion

        #region 执行存储过程返回影响行数
        /// <summary>
        /// 执行指定的存储过程（有返回值）
        /// </summary>
        /// <param name="procName">存储过程名</param>
        /// <returns>返回值</returns>
        public override int ExecutePorcedureReturnCount(string procName)
        {
            // Returns the service's count directly; as with the method above, exceptions are not
            // caught.
            return wsWebClass.ExecutePorcedureReturnCount((int)tpCurFactorylType, connStr,procName);
        }
        #endregion

        #region 执行存储过程返回数据表（无参数）

        /// <summary>
        /// 执行存储过程（无参数）
        /// </summary>
        /// <param name="procName">存储过程名</param>
        /// <returns>存储函数返回的数据表</returns>
        public override DataTable ExePorcedure(string procName)
        {
            //定义要返回的数据
            DataTable MyReturn = new DataTable();

            //--执行存储过程获取数据---
            byte[] BufferData;
            // Errors from the service call or from DecompressDataTable reach the caller directly.
            BufferData = wsWebClass.ExePorcedure((int)tpCurFactorylType, connStr,procName);
            MyReturn = OpCompressClass.DecompressDataTable(BufferData);

            //--返回---
            return MyReturn;
        }
        #endregion

        #region 执行存储过程返回数据表（有参数）

        /// <summary>
        /// 执行存储过程（有参数）
        /// </summary>
        /// <param name="procName">存储过程名</param>
        /// <param name="Params">存储参数</param>
        /// <returns>存储函数返回的数据表</returns>
        public override DataTable ExePorcedure(string procName, ref DBParams[] Params)
        {
            //定义要返回的数据
            DataTable MyReturn = new DataTable();

            // Returns a new empty table without contacting the service, and Params is left
            // unchanged.
            return MyReturn;
        }
        #endregion

        #region CommandBuilder
        /// <summary>
        /// 配置DbCommandBuilder
        /// </summary>
        /// <param name="sql">获得CommandBuild用来获取信息的SQl</param>
        /// <returns></returns>
        public override System.Data.Common.DbCommandBuilder CommandBuilder(string sql)
        {
            // Throws an Exception saying the method is not supported when data comes from the web
            // service; no local command builder exists to hand out.
            throw new Exception("Web服务获取数据，不支持此方法！");
        }
        #endregion

        #region 获取DataReader
        /// <summary>
        /// 获取IDataReader
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public override IDataReader GetDataReader(string sqlstr)
        {
            // Data readers would need a local connection, which this class does not hold, so both
            // overloads throw the same unsupported-method exception.
            throw new Exception("Web服务获取数据，不支持此方法！");
        }

        #endregion

        #region 获取IDataReader
        /// <summary>
        /// 获取IDataReader
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public override System.Data.IDataReader GetDataReader(string sqlstr, CommandType type)
        {
            throw new Exception("Web服务获取数据，不支持此方法！");
        }
        #endregion

        #region 获取IDbCommand
        /// <summary>
        /// 获取IDbCommand
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public override System.Data.IDbCommand GetDbCommand(string sql, CommandType type)
        {
            // Commands and adapters are refused in the same way, because all SQL is run on the
            // service side.
            throw new Exception("Web服务获取数据，不支持此方法！");
        }
        #endregion

        #region 获取IDataAdpter
        /// <summary>
        /// 获取IDataAdpter
        /// </summary>
        /// <param name="sqlstr"></param>
        /// <returns></returns>
        public override System.Data.IDataAdapter GetDataAdpter(string sql)
        {
            throw new Exception("Web服务获取数据，不支持此方法！");
        }
        #endregion

        #region-----获取数据库对象-----
        /// <summary>
        /// Returns null rather than throwing, so callers asking for a transaction object get none.
        /// </summary>
        public override System.Data.IDbTransaction GetDbTransaction()
        {

            return null;
        }
        public override System.Data.IDbConnection GetDbConnection()
        {
            // Unlike GetDbTransaction, asking for the connection object throws.
            throw new Exception("Web服务获取数据，不支持此方法！");
        }
        #endregion

        #region-----执行事务-----
        /// <summary>
        /// Commit and the RollBack members do nothing. No transaction is begun in this class, so
        /// there is nothing to commit or undo from this side.
        /// </summary>
        public override void Commit()
        {

        }
        #region-----Web Service客户端序列化时无法对基类进行序列化,子类重写三方法---

        public override void Commit(System.Data.IDbTransaction trs)
        {

        }
        public override void RollBack(System.Data.IDbTransaction trs)
        {

        }

        public override void RollBack()
        {

        }

        #endregion
        #endregion

       

        /// <summary>
        /// Oracle client reads are refused like the other local-connection members.
        /// </summary>
        public override OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql)
        {
            throw new Exception("Web服务获取数据，不支持此方法！");

        }


        protected override string OpParames(DBParams[] Params)
        {
            throw new Exception("Web服务获取数据，不支持此方法！");
        }

        /// <summary>
        /// The protected adapter and command-builder hooks throw too, so base-class code that
        /// depends on them cannot run for this class.
        /// </summary>
        protected override DbDataAdapter GetDbDataAdapter()
        {

            throw new Exception("Web服务获取数据，不支持此方法！");
        }

        protected override System.Data.Common.DbCommandBuilder GetCommandBuilder(System.Data.Common.DbDataAdapter dataAdapter)
        {
            throw new Exception("Web服务获取数据，不支持此方法！");
        }
    }
}
