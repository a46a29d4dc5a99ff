/*
 * Holds two types: a settings record that describes one table to export to an Excel sheet, and a
 * class that replays a block of stored SQL statements against a target database. The replay class
 * takes the task info, the data block, the database access object and a progress object in its
 * constructor. BeginExecute then walks the block's rows, runs each row's OpSql text, and records
 * successes by statement kind and failures in the shared progress object. The counters are never
 * reset here, so callers sharing one progress object see totals accumulate.
 */
using System;
using System.ServiceProcess;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Runtime.Remoting;
using System.Management;
using System.Windows.Forms;
using System.Configuration.Install;
using LANBEREX.ETLDatabaseService;
using ETLWebInterface;
using NPOI;
using NPOI.XSSF;
using NPOI.XSSF.UserModel;
using NPOI.HSSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.POIFS;
using NPOI.Util;
using LorlaLio.DBAccess;
namespace SyveNia
{
    public class C_ExportTableDefine
    {//导出数据表定义
        public string TableName;//要导出的数据表名称
        public string SheetTitle;//保存数据的Excel工作表名称
        public string QueryCondition;//被导出数据的查询条件
        public string FieldList;//要导出的数据表字段列表
        public bool NeedCodeConvert;//是否需要码表转换
        public bool NeedColumnNameConvert;//是否需要字段名转换
        public string strRealSql;//被导出数据的更具体的sql语句
        /// <summary>
        /// TableName is left null, while both conversion flags default to true, so a new definition
        /// asks for code and column-name conversion unless the caller turns them off.
        /// </summary>
        public C_ExportTableDefine()
        {
            SheetTitle = "";
            QueryCondition = "";
            FieldList = "";
            NeedCodeConvert = true;
            NeedColumnNameConvert = true;
            strRealSql = "";
        }
    }
}
namespace SyveNia
{
    using ETLWebInterface;
    using LorlaLio.DBAccess;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using System.Runtime.Remoting;
    using System.Management;
    using System.ServiceProcess;
    using NPOI.Util;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using NPOI.POIFS;
    using NPOI.SS.Util;
    using System.Configuration.Install;
    using System.Data;
    using NPOI.HSSF.Util;
    using NPOI.HSSF.UserModel;
    using NPOI.HSSF;

    public class COracleLogDataBlockUpdateToDB
    {
        private CTaskRunInfoStruct curTaskStruct;
        string strErrMsg;
        CNeedSaveDataBlock curDataBlock;
        DBAccess dbAccessTarget;//目标数据库访问层        
        private TreadRunProgress treadRunProgress;//执行任务过程中的状态信息，包括返回是否有错误        

        public COracleLogDataBlockUpdateToDB(CTaskRunInfoStruct curTaskStruct, CNeedSaveDataBlock curDataBlock, DBAccess dbAccessTarget, TreadRunProgress treadRunProgress)
        {
            this.curTaskStruct = new CTaskRunInfoStruct();

            this.strErrMsg = "";
            this.curDataBlock = null;
            this.dbAccessTarget = null;
            this.treadRunProgress = null;

            // References are stored as given with no null checks; BeginExecute dereferences the
            // data block, the database access object and the progress object, so all three must be
            // non-null before it runs.
            this.curTaskStruct = curTaskStruct;
            this.curDataBlock = curDataBlock;
            this.dbAccessTarget = dbAccessTarget;
            this.treadRunProgress = treadRunProgress;
        }
        public void BeginExecute()
        {
            string strRID = "";
            string strSql = "";
            foreach (DataRow dr in curDataBlock.dtDataBlock.Rows)
            {
                // Every row is counted here, including rows skipped below, so OpRowCount can
                // exceed the insert, delete, update and error counts added together.
                treadRunProgress.OpRowCount++;
                strRID = dr["RID"].ToString();
                strSql = dr["OpSql"].ToString();

                // A null or DBNull OpSql becomes an empty string, so such rows are skipped without
                // touching any other counter.
                if (string.IsNullOrEmpty(strSql) == true) continue;
                if (dbAccessTarget.ExecSql(strSql) == true)
                {
                    // Matching is on the leading keyword plus a space, ignoring case, so "insert
                    // into T ..." counts as an insert, while a statement that succeeds but starts
                    // with whitespace or another keyword moves no kind counter.
                    if (strSql.StartsWith("Insert ", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        treadRunProgress.OpInsertCount++;
                    }
                    else if (strSql.StartsWith("Delete ", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        treadRunProgress.OpDeleteCount++;
                    }
                    else if (strSql.StartsWith("Update ", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        treadRunProgress.OpUpdateCount++;
                    }
                    else
                    {//非法语句	
                    }
                }
                else
                {
                    // A false result from ExecSql is counted as one error and the loop goes on to
                    // the next row instead of stopping.
                    treadRunProgress.OpErrCount++;
                }
            }
        }
    }
}
