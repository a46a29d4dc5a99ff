/*
 * Adapts a real-time industrial tag store to the ADBOperation interface by loading an
 * engine-specific IndustrialDbOperation from a DLL on first connect and forwarding execute, query
 * and save calls to it. Every public data method first calls OpenConnection, which clears ErrMsg,
 * creates the engine object once and opens it when it is not connected. Failures set ErrMsg and
 * then either rethrow or return a failure value, depending on needThrowException. When built with
 * change subscription on, queries that are plain comma-separated tag lists are answered from the
 * static SubscribeDataRecDic cache, which the engine's change callback keeps current; uncached
 * tags are read directly and then subscribed. ADO.NET-specific members either throw or, for commit
 * and rollback, do nothing.
 */
using System;
using System.Windows;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using LorlaLio.DBAccess;

namespace IndustrialAccess
{
    /// <summary>
    /// Industrial SQL server数据库访问方法类（工业数据库比较特殊，只做部分处理）
    /// </summary>
    class IndustrialOperation : ADBOperation
    {
        #region 私有变量

        /// <summary>
        /// 工业数据库操作对象
        /// </summary>
        IndustrialDbOperation industrialDbOperation = null;

        /// <summary>
        /// 订阅数据记录集合
        /// </summary>
        public static Dictionary<string, TagDataRecord> SubscribeDataRecDic = new Dictionary<string, TagDataRecord>();

        /// <summary>
        /// 是否订阅数据变化,如果需要订阅产生回调事件则需要回调方法IndustrialDataChange
        /// </summary>
        bool subscribeDataChange = false;

        #endregion
        #region 属性


        #endregion
        #region 构造方法

        /// <summary>
        /// 工业数据库访问方法类构造
        /// </summary>
        /// <param name="p_ConnStr"></param>
        public IndustrialOperation(string p_ConnStr,bool p_DataChange)
        {
           
            // The connection string is only stored here, and this class does not parse it until
            // the first OpenConnection, so a malformed string fails there and not at construction.
            ConnStr = p_ConnStr;
            // Fixed for the life of the object: it decides both whether the change handler is
            // attached at initialization and which branch GetDataTable takes.
            subscribeDataChange = p_DataChange;
        }

        /// <summary>
        /// 初始工业库接口
        /// </summary>
        private void InitIndustrialDbOperation()
        {
            // This guard makes initialization one-time per instance, so the assembly is loaded and
            // the change handler attached at most once per instance.
            if (industrialDbOperation == null)
            {
                // The string is expected as five '|'-separated parts: user, password, server IP,
                // port and engine name. Fewer than five parts throw IndexOutOfRangeException,
                // which OpenConnection catches and reports.
                string[] arr = connStr.Split('|');
                IndustrialDbConnInfo industrialDbConnInfo = new IndustrialDbConnInfo();
                industrialDbConnInfo.UserName = arr[0].ToString();
                industrialDbConnInfo.UserPwd = arr[1].ToString();
                industrialDbConnInfo.ServerIp = arr[2].ToString();
                industrialDbConnInfo.Port = arr[3].ToString();

                // The engine name picks both the DLL and the type. For an engine named Abc, the
                // file is AbcDBAccess.dll under the path from GetAssemblyPath, and the type is
                // AbcDBAccess.AbcDbOperation.
                string con_DBEngineName = arr[4];
                string assemblyPath = System.IO.Path.Combine(GetAssemblyPath(),
                con_DBEngineName + "DBAccess.dll");
                System.Reflection.Assembly asembly = System.Reflection.Assembly.LoadFile(assemblyPath);
                // If the type is not found, GetType returns null and the next line throws
                // NullReferenceException. If the type is found but is not an
                // IndustrialDbOperation, the cast throws InvalidCastException.
                Type newType = asembly.GetType(string.Format("{0}DBAccess.{0}DbOperation", con_DBEngineName));
                industrialDbOperation = (IndustrialDbOperation)asembly.CreateInstance(newType.FullName, true);
                // ConnInfo is set before OpenConnection calls the engine's OpenConnection, so the
                // engine has credentials and endpoint when it connects.
                industrialDbOperation.ConnInfo = industrialDbConnInfo;
                if (subscribeDataChange)
                {
                    // Attached only in subscription mode. Without it, SubscribeDataRecDic is never
                    // refreshed and GetDataTable keeps returning the first values it read for each
                    // tag.
                    industrialDbOperation.IndustrialOnDataChangeEvent += new IndustrialOnDataChange(industrialDbOperation_IndustrialOnDataChangeEvent);
                }
            }
        }

        /// <summary>
        /// Upserts each incoming record into the shared cache, keyed by TagName, so a later record
        /// for the same tag replaces the earlier one, and within one list the last record wins. The
        /// dictionary is static, so records from every IndustrialOperation instance land in the
        /// same cache, and this lock pairs with the locks in GetDataTable.
        /// </summary>
        void industrialDbOperation_IndustrialOnDataChangeEvent(List<TagDataRecord> p_IndustrialOnDataRec)
        {
            lock (SubscribeDataRecDic)
            {
                foreach (TagDataRecord item in p_IndustrialOnDataRec)
                {
                    if (SubscribeDataRecDic.ContainsKey(item.TagName))
                    {
                        SubscribeDataRecDic[item.TagName] = item;
                    }
                    else
                    {
                        SubscribeDataRecDic.Add(item.TagName, item);
                    }
                }
            }
        }
        #endregion
        #region 公有方法

        /// <summary>
        /// 打开连接
        /// </summary>
        /// <returns></returns> 
        public override bool OpenConnection()
        {
            // Cleared on every call, and every data method starts with this call, so ErrMsg
            // afterwards describes only the current operation. GetDataSet and the ref GetDataTable
            // rely on this when they inspect ErrMsg.
            ErrMsg = "";
            try
            {
                if (industrialDbOperation == null)
                {
                    InitIndustrialDbOperation();
                }
                
                // Opening only when not connected lets every data method call this cheaply before
                // each operation.
                if (!industrialDbOperation.Connected)
                {
                    industrialDbOperation.OpenConnection();
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    // A new Exception carrying only the message is thrown, so callers see the text
                    // but not the original exception type.
                    throw new Exception(ex.Message);
                }
                else
                    return false;
            }
            AddDebugInfo("打开数据库连接......");
            return true;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public override void CloseConnection()
        {
            // Both checks allow calling this before any OpenConnection, or twice in a row, without
            // touching the engine.
            if (industrialDbOperation != null && industrialDbOperation.Connected)
            {
                industrialDbOperation.CloseConnection();
            }
            // Reset even when nothing was closed.
            transactioning = false;
            AddDebugInfo("关闭数据库连接......");
        }

        /// <summary>
        /// 执行Sql语句不返回数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="p_Params"></param>
        /// <returns>n成功执行的SQL语句数
        /// </returns>
        public override int ExecSqlReturnCount(string sql, DBParams[] p_Params)
        {
            // Split only to count pieces for the return value; the whole unsplit string is passed
            // to ExecSql, so with "a|b|c" the engine receives all of it at once and the result is
            // 3.
            string[] sqls = sql.Split('|');
            if (!OpenConnection())
                return -1;
            try
            {
                industrialDbOperation.ExecSql(sql);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    throw new Exception(ex.Message);
                }
                else
                    return -1;
            }
            // On success, this is the count of '|'-separated pieces, including empty ones, so "x|"
            // gives 2. It is not a count reported by the engine, and -1 means failure.
            return sqls.Length;
        }

        /// <summary>
        /// 方法执行sql返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dsResult">DataSet</param>
        /// <param name="p_FillSchema">是否获取架构</param>
        /// <returns>bool执行成功标识</returns>
        public override bool GetDataSet(string sql, ref DataSet dsResult, bool p_FillSchema)
        {
            try
            {
                if (!OpenConnection())
                    return false;
                DataTable dt = GetDataTable(sql, p_FillSchema);
                // GetDataTable does not throw when needThrowException is false; it records the
                // error in ErrMsg and returns a partly filled table, so ErrMsg is the only failure
                // signal here.
                if (!string.IsNullOrEmpty(ErrMsg))
                    return false;
                // dsResult must already exist; the new table is appended to whatever tables it
                // already holds.
                dsResult.Tables.Add(dt);

            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    throw new Exception(ex.Message);
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="p_FillSchema">指示是否仅仅填充架构</param>
        public override DataTable GetDataTable(string sql, bool p_FillSchema)
        {
            // The table always has these seven columns, even on failure, so it is never null and
            // callers can bind to it directly.
            DataTable result = new DataTable();
            result.Columns.Add("tagName", typeof(string));
            result.Columns.Add("tagID", typeof(string));
            result.Columns.Add("TimeStamp", typeof(string));
            result.Columns.Add("Value", typeof(string));
            result.Columns.Add("Quality", typeof(int));
            result.Columns.Add("Version", typeof(int));
            result.Columns.Add("DataType", typeof(string));
            try
            {
                if (!OpenConnection())
                    return result;

                // Without subscription, the whole text goes to the engine, which fills result
                // itself.
                if (!subscribeDataChange)
                {
                    industrialDbOperation.GetDataTable(sql, ref result);
                }
                else
                {
                    // In subscription mode, text containing ';' is treated as an engine query, and
                    // anything else is taken as a comma-separated list of tag names.
                    if (sql.Contains(";"))
                    {
                        industrialDbOperation.GetDataTable(sql, ref result);
                    }
                    else
                    {
                        List<SubscribeDataItem> lstSubscribeDataItem = new List<SubscribeDataItem>();
                        // Names are used exactly as split, with no trimming, so "T1, T2" looks up
                        // " T2" with a leading space. A duplicate such as "A,A" reads and
                        // subscribes A once, because the first pass caches it and the second hits
                        // the cache, but it still yields two rows.
                        string[] arrTag = sql.Split(',');
                        foreach (string tagName in arrTag)
                        {
                            DataRow dr = result.NewRow();
                            TagDataRecord record;
                            // This read takes the lock the change handler uses.
                            bool cached;
                            lock (SubscribeDataRecDic)
                            {
                                cached = SubscribeDataRecDic.TryGetValue(tagName, out record);
                            }
                            // Only cache misses cost a direct read and a new subscription; cached
                            // tags are served without contacting the engine.
                            if (!cached)
                            {
                                try
                                {
                                    record = industrialDbOperation.ReadTagDataRecord(tagName);
                                    //订阅相关变量
                                    SubscribeDataItem subscribeDataItem = new SubscribeDataItem();
                                    subscribeDataItem.TagName = tagName;
                                    subscribeDataItem.Subscribe = true;
                                    // Every newly read tag is subscribed with the same minimum
                                    // elapsed time of 1000, passed to the engine unchanged.
                                    subscribeDataItem.MinimumElapsedTime = 1000;
                                    lstSubscribeDataItem.Add(subscribeDataItem);

                                    // A record already inserted by a callback is kept.
                                    lock (SubscribeDataRecDic)
                                    {
                                        // The row built below still uses the value just read, even
                                        // when an existing cached record is kept.
                                        if (!SubscribeDataRecDic.ContainsKey(tagName))
                                            SubscribeDataRecDic.Add(tagName, record);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any read failure aborts the whole list. The outer catch
                                    // records the message, rows already added stay in result, and
                                    // SubscribeDataChange is not called, so tags read earlier in
                                    // this call are cached but not subscribed.
                                    throw new Exception("获取变量" + tagName + "出错:" + ex.Message);
                                }
                            }

                            // In this path, tagID and DataType are never set and stay DBNull.
                            dr["tagName"] = tagName;
                            dr["TimeStamp"] = record.TimeStamp;
                            dr["Value"] = record.Value;
                            dr["Quality"] = record.Quality;
                            dr["Version"] = record.Version;

                            result.Rows.Add(dr);

                        }

                        // Called once per query with the misses collected above, even when that
                        // list is empty because every tag was cached.
                        industrialDbOperation.SubscribeDataChange(lstSubscribeDataItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Without a rethrow, the partly filled table is returned with ErrMsg set, so
                // callers must check ErrMsg to tell an error from an empty result.
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    throw new Exception(ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// 填充datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dtTable">DataTable</param>
        /// <param name="p_FillSchema">指示是否仅仅填充架构</param>
        /// <returns>bool执行成功标识</returns>
        public override bool GetDataTable(string sql, ref DataTable dtTable, bool p_FillSchema)
        {
            try
            {
                if (!OpenConnection())
                    return false;
                // dtTable is replaced by a new table rather than filled; the caller's original
                // table is left untouched, and the ref variable now points to the new one.
                dtTable = GetDataTable(sql, p_FillSchema);
                if (!string.IsNullOrEmpty(ErrMsg))
                    return false;
                
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    throw new Exception(ex.Message);
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 填充datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dtTable">DataTable</param>
        /// <param name="p_FillSchema">指示是否仅仅填充架构</param>
        /// <param name="startRecord">开始记录</param>
        /// <param name="maxRecords">最大记录数 </param>
        /// <returns>bool执行成功标识</returns>
        public override bool GetDataTable(string sql, ref DataTable dtTable, bool p_FillSchema, int startRecord, int maxRecords)
        {
            try
            {
                if (!OpenConnection())
                    return false;
                // Delegates to the three-argument overload, which calls OpenConnection again
                // (cheap when already connected) and checks ErrMsg.
                if (!GetDataTable(sql, ref dtTable, p_FillSchema))
                    return false;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    throw new Exception(ex.Message);
                }
                else
                    return false;

            }
            return true;
        }

        /// <summary>
        /// 更新DataTable到数据库
        /// </summary>
        /// <param name="dtTable">DataTable</param>
        /// <param name="TableName"></param>
        public override bool UpdateDateTable(DataTable dtTable, string TableName)
        {
            // A table with no pending changes counts as success without opening a connection.
            if (dtTable.GetChanges() == null)
                return true;

            if (!OpenConnection())
                return false;
            try
            {
               // The whole table, with its row states, is handed to the engine under TableName.
               industrialDbOperation.SaveDateTable(dtTable, TableName);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                if (needThrowException)
                {
                    throw new Exception(ex.Message);
                }
                else
                    return false;
            }
            return true;
        }


        /// <summary>
        /// 执行存储过程返回参数
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="p_Params"></param>
        /// <returns>成功执行的返回参数数量</returns>
        public override int ExecutePorcedureReturnCount(string pName, ref DBParams[] p_Params)
        {
            // The real-time store offers no procedures, command builders, readers, commands or
            // adapters, so these members throw rather than return a usable object.
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取命令生成器
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <returns></returns>
        public override DbCommandBuilder CommandBuilder(string p_Sql)
        {
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取数据读取对象
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <returns></returns>
        public override IDataReader GetDataReader(string p_Sql)
        {
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取数据读取对象
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <param name="p_CommandType"></param>
        /// <returns></returns>
        public override IDataReader GetDataReader(string p_Sql, CommandType p_CommandType)
        {
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取命令对象
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <param name="p_CommandType"></param>
        /// <returns></returns>
        public override IDbCommand GetDbCommand(string p_Sql, CommandType p_CommandType)
        {
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取数据适配器
        /// </summary>
        /// <param name="p_Sql"></param>
        /// <returns></returns>
        public override IDataAdapter GetDataAdpter(string p_Sql)
        {
            throw new Exception("实时库不支持此方法！");
        }

        #region 事务操作
        /// <summary>
        /// 获取事务对象
        /// </summary>
        /// <returns></returns>
        public override IDbTransaction GetDbTransaction()
        {
            // Transaction and connection objects are not available, but Commit and RollBack below
            // are empty, so callers that always commit or roll back still run, and nothing is
            // saved or undone by them.
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取连接对象
        /// </summary>
        public override IDbConnection GetDbConnection()
        {
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 事务提交
        /// </summary>
        public override void Commit()
        {

        }
        /// <summary>
        /// 事务提交
        /// </summary>
        /// <param name="p_Transaction"></param>
        public override void Commit(IDbTransaction p_Transaction)
        {

        }

        /// <summary>
        /// 事物回滚
        /// </summary>
        /// <param name="p_Transaction"></param>
        public override void RollBack(IDbTransaction p_Transaction)
        {

        }

        /// <summary>
        /// 事务回滚
        /// </summary>
        public override void RollBack()
        {

        }

        /// <summary>
        /// 获取无客户端访问对象
        /// </summary>
        /// <param name="p_ConnStr"></param>
        /// <returns></returns>
        public override OracleDisUserClientRead GetOracleDisUserClientRead(string p_ConnStr)
        {
            throw new Exception("实时库不支持此方法！");

        }
        #endregion

        #endregion
        #region 私有方法

        /// <summary>
        /// 参数处理
        /// </summary>
        /// <param name="p_Params"></param>
        /// <returns></returns>
        protected override string OpParames(DBParams[] p_Params)
        {
            // The parameter and adapter hooks of ADBOperation have no counterpart for this store,
            // so these protected overrides throw whenever they are called.
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取数据适配器
        /// </summary>
        /// <returns></returns>
        protected override DbDataAdapter GetDbDataAdapter()
        {
            throw new Exception("实时库不支持此方法！");
        }

        /// <summary>
        /// 获取命令生成器
        /// </summary>
        /// <param name="p_DataAdapter"></param>
        /// <returns></returns>
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter p_DataAdapter)
        {
            throw new Exception("实时库不支持此方法！");
        }

        #endregion
    }
}
