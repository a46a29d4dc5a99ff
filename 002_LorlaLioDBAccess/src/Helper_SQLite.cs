/*
 * Adapts the shared database operations to SQLite files through System.Data.SQLite. The
 * constructor splits the given string into a file path and an optional password. OpenConnection
 * turns them into a real connection string, creates the file if needed and replaces comm with a
 * command bound to the opened connection. OpParames fills that comm's parameters and
 * GetDbDataAdapter wraps the same comm, so both must run after OpenConnection to act on the
 * connected command. The remaining overrides return SQLite commands and adapters on the shared
 * connection, and the Oracle-only reader is refused with an exception.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.IO;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQLite数据库访问对象。
    /// </summary>
    internal class Helper_SQLite : ADBOperation
    {
        /// <summary>
        /// Password taken from the part after '|'; when it stays empty the connection string gets
        /// no password.
        /// </summary>
        string pwd = "";
        public Helper_SQLite(string str)
        {
            // For "data\app.db|secret" the path is data\app.db and the password is secret; a
            // string without '|' is all path, and any parts after the second are ignored.
            string[] sArr = str.Split('|');
            if (sArr.Length == 1)
            {
                this.ConnStr=str;
            }
            else
            {
                this.ConnStr = sArr[0];
                pwd = sArr[1];
            }
            conn = new SQLiteConnection();
            comm = new SQLiteCommand();
        }

        /// <summary>
        /// 打开数据库连接。
        /// </summary>
        /// <returns>是否打开成功。</returns>
        public override bool OpenConnection()
        {
            // ErrMsg is cleared on every call, so a message found there afterwards belongs to this
            // attempt.
            this.ErrMsg="";
            // A null conn is recreated here, so opening still works after the field has been
            // cleared.
            if (conn == null)
                conn = new SQLiteConnection();
            // An already open connection counts as success at once, without rebuilding the
            // connection string, replacing comm or logging.
            if (conn.State == ConnectionState.Open)
                return true;
            else
            {
                if (conn.State == ConnectionState.Closed)
                {
                    // A missing file is created empty before opening, so the first open of a new
                    // path yields a new database rather than an error.
                    //路径中的“\”按本系统的目录分隔符处理
                    string dbFile = connStr.Replace('\\', Path.DirectorySeparatorChar);
                    if (!File.Exists(dbFile))
                        SQLiteConnection.CreateFile(dbFile);
                    SQLiteConnectionStringBuilder conBuilder = new SQLiteConnectionStringBuilder();
                    conBuilder.DataSource=dbFile;
                    //事务到写入时才锁库(BEGIN DEFERRED)，同一文件上只读的事务不互相阻塞
                    conBuilder.DefaultIsolationLevel=IsolationLevel.ReadCommitted;
                    // The password is set only when one was given, so a string without '|' opens
                    // with the path alone.
                    if (!string.IsNullOrEmpty(pwd))
                    {
                        conBuilder.Password=pwd;
                    }
                    conn.ConnectionString = conBuilder.ToString();
                    try
                    {
                        conn.Open();
                        // A fresh command replaces the one made in the constructor, so parameters
                        // added or adapters built before opening refer to a command that is no
                        // longer used.
                        comm = new SQLiteCommand();
                        comm.Connection = conn;
                    }
                    catch (Exception ex)
                    {
                        // The message is kept in ErrMsg either way; when rethrowing, only its text
                        // survives, not the original exception type or stack trace.
                        this.ErrMsg=ex.Message;
                        if (this.needThrowException)
                        {
                            throw new Exception(ex.Message);
                        }
                        else
                            return false;                        
                    }
                }
                this.AddDebugInfo("打开数据库连接......");
                return true;
            }
        }

        /// <summary>
        /// 查询参数字符串的组成
        /// </summary>
        /// <param name="paramsValue">参数数组[参数名，参数类型，参数值]</param>
        /// <returns>字符串</returns>
        protected override string OpParames(DBParams[] paramsValue)
        {
            // Clearing first makes each call replace the previous parameters; null or empty input
            // leaves comm without any, and every path returns an empty string.
            comm.Parameters.Clear();
            if (paramsValue != null && paramsValue.Length > 0)//参数不为空
            {
                foreach (DBParams DR in paramsValue)
                {
                    // The leading colon is stripped in the caller's own DBParams object, e.g.
                    // ":name" becomes "name" in the passed array too.
                    if (DR.ParamName.StartsWith(":"))
                    {
                        DR.ParamName=DR.ParamName.Substring(1);
                    }
                   
                    // A repeated name only overwrites the value of the parameter already added,
                    // keeping the type it was first created with.
                    if (comm.Parameters.Contains(DR.ParamName))
                    {
                        comm.Parameters[DR.ParamName].Value = DR.ParamValue;
                    }
                    else
                    {
                        SQLiteParameter PP = null;
                        // Each ParamType that is used needs a case here, since PP is dereferenced
                        // right after the switch.
                        switch (DR.curType)
                        {
                            case ParamType.Char://字符						
                                PP = new SQLiteParameter(DR.ParamName, DbType.String);
                                break;
                            case ParamType.VarChar://字符串
                                // A TypeSize above zero becomes the parameter's Size, e.g. 50;
                                // zero or a negative value leaves it unsized.
                                if (DR.TypeSize == -1 || DR.TypeSize <= 0)
                                {
                                    PP = new SQLiteParameter(DR.ParamName, DbType.String);
                                }
                                else
                                {
                                    PP = new SQLiteParameter(DR.ParamName, DbType.String, DR.TypeSize);
                                }
                                break;
                            case ParamType.Date:
                            case ParamType.DateTime://日期
                                PP = new SQLiteParameter(DR.ParamName, DbType.DateTime);
                                break;
                            // Double is passed as DbType.Decimal and Float as DbType.Double, the
                            // same split the SQL Server mapping makes between Decimal and Float.
                            case ParamType.Double://双精度
                                PP = new SQLiteParameter(DR.ParamName, DbType.Decimal);
                                break;
                            case ParamType.Float://单精度
                                PP = new SQLiteParameter(DR.ParamName, DbType.Double);
                                break;
                            case ParamType.Int16:
                            case ParamType.Int32://整数
                                PP = new SQLiteParameter(DR.ParamName, DbType.Int32);
                                break;
                            case ParamType.Sql_Image://图片												
                            case ParamType.Oracle_Blob://二进制
                                PP = new SQLiteParameter(DR.ParamName, DbType.Binary);
                                break;
                            // Unspecified and long-text parameters go as plain strings, and Char
                            // above loses any fixed length, because all of them map to
                            // DbType.String.
                            case ParamType.NoneDef:
                            case ParamType.Oracle_Clob://长文本
                                PP = new SQLiteParameter(DR.ParamName, DbType.String);
                                break;

                        }
                        PP.Value = DR.ParamValue;
                        comm.Parameters.Add(PP);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 获取数据源操作方式
        /// </summary>
        protected override DbCommandBuilder GetCommandBuilder(DbDataAdapter adapter)
        {
            // The builder derives insert, update and delete statements from the adapter's select
            // command; the cast needs a SQLiteDataAdapter such as the one GetDbDataAdapter
            // returns.
            SQLiteCommandBuilder s_commandBuilder = new SQLiteCommandBuilder();
            s_commandBuilder.DataAdapter = (SQLiteDataAdapter)adapter;
            return s_commandBuilder;
        }

        /// <summary>
        /// 获取数据源操作方式
        /// </summary>
        protected override DbDataAdapter GetDbDataAdapter()
        {
            //以共用的comm构造，释放数据适配器时不会一并释放comm
            SQLiteDataAdapter s_commandBuilder = new SQLiteDataAdapter((SQLiteCommand)comm);
            // The adapter's select command is comm itself, so a Fill uses whatever text and
            // parameters comm holds at that moment, including those set by OpParames.
            return s_commandBuilder;
        }

        public override System.Data.IDbCommand GetDbCommand(string cmdText, CommandType cmdType)
        {
            // Separate from comm, so parameters set by OpParames are not on it; only the
            // connection is shared.
            SQLiteCommand cmd = new SQLiteCommand(cmdText, (SQLiteConnection)conn);
            cmd.CommandType = cmdType;
            return cmd;
        }

        public override System.Data.IDataAdapter GetDataAdpter(string selectCommandText)
        {
            // Adapter on the shared connection; Fill opens it and closes it again itself when it
            // is closed.
            SQLiteDataAdapter da = new SQLiteDataAdapter(selectCommandText, (SQLiteConnection)conn);
            return da;
        }


        public override OracleDisUserClientRead GetOracleDisUserClientRead(string tableName)
        {
            // Always throws, since this provider has no such reader.
            throw new Exception("此功能为无客户端访问Oracle专用！");
           
        }
    }
}
