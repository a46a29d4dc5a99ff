/*
 * Reads the logs of one task run, keyed by the run ID given to the constructor, from the log
 * database passed in as opDB. Most methods run a single query on the ETL_TaskRunLog tables.
 * GetSourceDBErrData also reads the failed rows back from the task's source database, which
 * InitDBConnection opens on first use and which is kept for later calls on the same instance.
 */
using System;
using System.Linq;
using System.Data;
using LorlaLio.DBAccess;

namespace ETLWebInterface
{
    public class TaskRunLogQuery
    {
        DBAccess m_opDB;

        string m_strCurTask;
        string m_strTaskRunID;

        /// <summary>
        /// The source-data connection starts as null. It is created only when GetSourceDBErrData
        /// first finds error rows for the run.
        /// </summary>
        public TaskRunLogQuery(DBAccess opDB, string strTaskRunID)
        {
            //初始化
            m_opDB = null;
            m_strTaskRunID = "";
            m_strCurTask = "";
            m_DataOpDBACCess = null;
            
            m_opDB = opDB;
            m_strTaskRunID = strTaskRunID;

        }

        /// <summary>
        /// SQL字符串常量转义
        /// </summary>
        static string SqlText(string strValue)
        {
            // Doubles each single quote so a value fits inside a '...' literal, for example a'b
            // becomes a''b. A null value becomes an empty string.
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 获取一次任务运行的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecTaskRunTotalInfo()
        {
            DataTable dtTaskRunResult = new DataTable();
            string strSQL = "select * from ETL_TaskRunLog where Guid='" + SqlText(m_strTaskRunID) + "'";
            dtTaskRunResult = m_opDB.GetDataTable(strSQL);
            return dtTaskRunResult;
        }

        /// <summary>
        /// 获取指定一次任务期间，表的汇总信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecTaskRunTableLogInfo()
        {
            DataTable dtTaskTableResult = new DataTable();
            string strSQL = "select * from ETL_TaskRunLog_Detail where LogGuid='" + SqlText(m_strTaskRunID) + "'";
            dtTaskTableResult = m_opDB.GetDataTable(strSQL);
            return dtTaskTableResult;
        }

        /// <summary>
        /// 获取指定一次任务执行中，表的错误
        /// </summary>
        /// <returns></returns>
        public DataTable GetRunErrTableList()
        {
            DataTable dtTaskTableResult = new DataTable();
            // Returns whole error rows of every type except DBOpErr. GetRunExceptionTableList
            // covers DBOpErr rows, so the two calls split the run's errors between them.
            string strSQL = "select * from ETL_TaskRunLogErrList where LogGuid='" + SqlText(m_strTaskRunID) + "' and ExecErrType != " + ((int)ExecErrType.DBOpErr).ToString() + "";
            dtTaskTableResult = m_opDB.GetDataTable(strSQL);
            return dtTaskTableResult;
        }

        /// <summary>
        ///获取指定一次任务执行中，数据库操作的掉表信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetRunExceptionTableList()
        {
            DataTable dtTaskTableResult = new DataTable();
            // distinct leaves one row per OpTarget, however many DBOpErr errors that target
            // logged.
            string strSQL = "select distinct OpTarget from ETL_TaskRunLogErrList where LogGuid='" + SqlText(m_strTaskRunID) + "' and ExecErrType = " + ((int)ExecErrType.DBOpErr).ToString();
            dtTaskTableResult = m_opDB.GetDataTable(strSQL);
            return dtTaskTableResult;
        }

        /// <summary>
        /// 获取指定一次任务执行中，指定数据库异常的记录信息
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataTable GetSpecTableRunErrInfo(string TableName)
        {
            DataTable dtTaskTableResult = new DataTable();
            // The table name is upper-cased and trimmed before matching, so " orders " is looked
            // up as 'ORDERS'.
            string strSQL = "select distinct OpTarget from ETL_TaskRunLogErrList where LogGuid='" + SqlText(m_strTaskRunID) + "' and ExecErrType = " + ((int)ExecErrType.DBOpErr).ToString() + " and OpTarget='" + SqlText(TableName.ToUpper().Trim()) + "'";
            dtTaskTableResult = m_opDB.GetDataTable(strSQL);
            return dtTaskTableResult;
        }

        /// <summary>
        /// 获取指定数据库异常对应的源数据，每次获取前N条数据
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        public DataTable GetSourceDBErrData(string TableName, int PageIndex = 0, int PageCount = 100)
        {
            DataTable dtTaskTableResult = new DataTable();
            DataTable dtErrRecordList = new DataTable();

            string strSQL = "select * from ETL_TaskRunLogErrList where LogGuid='" + SqlText(m_strTaskRunID) + "' and ExecErrType = " + ((int)ExecErrType.DBOpErr).ToString() + " and OpTarget='" + SqlText(TableName.ToUpper().Trim()) + "'";
            // For example, PageIndex 2 with PageCount 100 gives offset 200. A negative PageIndex
            // is clamped to offset 0.
            int iFristIndex = PageIndex * PageCount;
            if (iFristIndex < 0) iFristIndex = 0;
            dtErrRecordList = m_opDB.GetDataTable(strSQL, iFristIndex, PageCount);
            if (dtErrRecordList.Rows.Count == 0)
                return dtTaskTableResult;

            // The TaskID is read only from the first error row. InitDBConnection uses it to find
            // which source database to open.
            m_strCurTask = dtErrRecordList.Rows[0]["TaskID"].ToString();

            // The connection is built only once, then reused by later calls on this instance.
            if (m_DataOpDBACCess == null)
            {
                InitDBConnection();
            }

            try
            {
                m_DataOpDBACCess.BeginTransaction();

                string strQuery = "";
                string strSourceQuerySQL = "";
                foreach (DataRow dr in dtErrRecordList.Rows)
                {
                    // QueryCondition holds a WHERE clause saved with the error. Rows without one
                    // are skipped.
                    strQuery = dr["QueryCondition"].ToString();
                    if (string.IsNullOrEmpty(strQuery))
                    {
                        continue;
                    }
                    strSourceQuerySQL = "select * from " + TableName + " where " + strQuery;

                    DataTable dtSourcetable = m_DataOpDBACCess.GetDataTable(strSourceQuerySQL);
                    if (dtTaskTableResult.Columns.Count == 0)
                    {
                        // The first result's schema is cloned, even when it has no rows, so the
                        // returned table has the source columns. If every row is skipped, an empty
                        // table with no columns is returned.
                        dtTaskTableResult = dtSourcetable.Clone();
                    }
                    if (dtSourcetable.Rows.Count == 0)
                    {
                        continue;
                    }
                    // Only the first matching source row is imported for each error record.
                    dtTaskTableResult.ImportRow(dtSourcetable.Rows[0]);
                }
            }
            catch (Exception eeeee)
            {
                throw new Exception(eeeee.Message);
            }
            finally
            {
                // Commit runs in finally, so it runs whether or not the loop threw.
                m_DataOpDBACCess.Commit();
            }

            return dtTaskTableResult;
        }

        DBAccess m_DataOpDBACCess;//数据来源的DBAccess,供DataTable读取使用

        /// <summary>
        /// 初始化数据源数据库连接
        /// </summary>
        void InitDBConnection()
        {
            // Reads the task's stored DBSourceConfig column. It throws if the task row is missing
            // or the value is empty.
            string strSQL = "select DBSourceConfig from BD_ETL_TaskListInfo where TaskID='" + SqlText(m_strCurTask) + "'";
            DataTable dtChk = m_opDB.GetDataTable(strSQL);
            if (dtChk.Rows.Count == 0)
            {
                throw new Exception("当前任务信息获取失败！任务ID：" + m_strCurTask);
            }
            string strTaskDBSourceConfig = dtChk.Rows[0]["DBSourceConfig"].ToString();
            if (string.IsNullOrEmpty(strTaskDBSourceConfig))
            {
                throw new Exception("当前任务数据来源信息获取失败！任务ID：" + m_strCurTask);
            }


            DBSourceConfig opTaskDBSourceConfig = new DBSourceConfig();
            TaskSaveAndLoad opLoad = new TaskSaveAndLoad();
            opLoad.InitTaskDBSourceConfig(dtChk, opTaskDBSourceConfig);

            // SourceDBKind starts as SQLServer and is passed by ref to GetConnStr. The kind and
            // connection string that result are used to open the source DBAccess.
            DBKind SourceDBKind = DBKind.SQLServer;
            string SourceConnStr = "";

            TeldeZa.DBConnOp opDBConn = new TeldeZa.DBConnOp(opTaskDBSourceConfig.DBConfig);
            SourceConnStr = opDBConn.GetConnStr(ref SourceDBKind);

            m_DataOpDBACCess = new DBAccess(SourceDBKind, SourceConnStr);

        }



    }
}
