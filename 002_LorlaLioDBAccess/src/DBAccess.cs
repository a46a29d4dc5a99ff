/*
 * Builds one database backend object from a database kind, a connection string and optional files
 * beside the assembly, then forwards queries, updates, stored procedures and transactions to it
 * through a single facade. The files are: a timeout file, a forced-routing file, the managed
 * Oracle driver DLL and a debug switch. A constructor or Init must run before any other member,
 * since most members dereference _dbObject, which the parameterless constructor leaves null.
 * CreateOPObject chooses the backend; for Oracle it probes a client connection, forced settings,
 * Remoting, a web service or the managed driver, in that order. Most query methods strip trailing
 * semicolons and write a debug line before delegating. Row reads go through a retrying timeout
 * wrapper when the timeout file allows it.
 */
#pragma warning disable 1587

//--------------------------------------------------数据访问层---------------------------------------------------

#region 使用命名空间
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Data.OracleClient;
using System.Net.NetworkInformation;
using Microsoft.Win32;
#endregion

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Holds the selected backend in _dbObject and hands itself to that backend through opDB, so
    /// the backend can call back into this facade.
    /// </summary>
    [Serializable]
    public class DBAccess
    {

        #region 声明变量常量
        //执行对象声明
        private IDBOperation _dbObject = null;

        /// <summary>
        /// These names are static, so assigning any of them changes the value seen by every
        /// DBAccess instance in the process.
        /// </summary>
        public static string DicTableName = "BD_DICT_TABLE";
        public static string DicFieldName = "BD_DICT_FIELD";
        public static string DicCateGoryName = "BD_DICT_CATEGORY";

        //超时次数限制，由超时配置文件读取
        private int MaxTimeOutCount = -1;
        //超时时间，由超时配置文件读取
        private int TimeOutMillSec = 30;
        //调试开关文件路径
        private string DebugInfoPath = "";
        #endregion


        #region 属性
        /// <summary>
        /// Set by the constructors, Init and ReSetDBConn. It selects the case in CreateOPObject and
        /// also names the per-kind debug log file, for example Oracle.txt.
        /// </summary>
        public DBKind curDBKind = DBKind.None;
        /// <summary>
        /// Can differ from the caller's string: the no-pooling paths append ";Pooling=false" for
        /// Oracle and SQL Server, and the web-service Oracle path removes "Pooling=false" from it.
        /// </summary>
        public string ConnStr = "";
        /// <summary>
        /// Like the other forwarding properties below, this reads through _dbObject, so it throws
        /// NullReferenceException on an instance built with the parameterless constructor and never
        /// initialised.
        /// </summary>
        public string ErrMsg
        {
            get
            {
                return _dbObject.ErrMsg;
            }
            set
            {
                _dbObject.ErrMsg = value;
            }
        }
        /// <summary>
        /// 每次查询前清空DataTable或者DataSet
        /// </summary>
        public bool AutoClearDataSet = true;
        /// <summary>
        /// 是否自动关闭数据库连接
        /// </summary>
        public bool AutoCloseConnection
        {
            get
            {
                return _dbObject.AutoCloseConnection;
            }
            set
            {
                _dbObject.AutoCloseConnection = value;
            }
        }
        public ProgressForm curProgressForm
        {
            get
            {
                return _dbObject.progressform;
            }
            set
            {
                _dbObject.progressform = value;
            }
        }
        /// <summary>
        /// 是否需要抛出异常
        /// </summary>
        public bool NeedThrowException
        {
            get
            {
                return _dbObject.NeedThrowException;
            }
            set
            {
                _dbObject.NeedThrowException = value;
            }
        }
        //OracleClient客户端管理相关//////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 是否使用无Oracle客户端连接Oracle数据库
        /// </summary>
        public bool IsDisUserOracleClient = false;
        /// <summary>
        /// 超时访问次数
        /// </summary>
        public int TimeOutCount = 0;
        /// <summary>
        /// 是否自动适配无客户端方式访问Oracle
        /// </summary>
        public bool OracleAutoAdapt = true;
        /// <summary>
        /// Web服务地址
        /// </summary>
        public string WebDBAccessPath = "";
        /// <summary>
        /// Remoting服务地址
        /// </summary>
        public string RemotingSeverPath = "";
        /// <summary>
        /// 是否使用直接SQL作为解析sqlinsert和sqlupdate表名的方式
        /// </summary>
        public bool UserParseSqlUpdateTable
        {
            // Two update modes count as true here. The setter only writes ParseSqlUpdate or
            // Normal, so setting false also clears a force mode; for example, ForceUpdate becomes
            // Normal and ForceUpdateTable then reads false.
            get
            {
                if (_dbObject.CurUpdateType == UpdateTableType.ParseSqlUpdate || _dbObject.CurUpdateType == UpdateTableType.ParseSqlUpdateDisTransaction)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    _dbObject.CurUpdateType = UpdateTableType.ParseSqlUpdate;
                }
                else
                {
                    _dbObject.CurUpdateType = UpdateTableType.Normal;
                }
            }
        }
        /// <summary>
        /// 强制执行，无限制的执行
        /// </summary>
        public bool ForceUpdateTable
        {
            get
            {
                // Any of the three force modes reads as true. The setter writes either ForceUpdate
                // or Normal, so it overwrites a ParseSqlUpdate mode set through
                // UserParseSqlUpdateTable.
                if (_dbObject.CurUpdateType == UpdateTableType.ForceUpdate || _dbObject.CurUpdateType == UpdateTableType.ForceUpdateDisTransaction || _dbObject.CurUpdateType == UpdateTableType.ForceUpdateRetunErrTableInfo)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    _dbObject.CurUpdateType = UpdateTableType.ForceUpdate;
                }
                else
                {
                    _dbObject.CurUpdateType = UpdateTableType.Normal;
                }
            }
        }
        //ISqlOperation管理相关//////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 空值字段是否忽略
        /// </summary>
        public bool NullValueFiledIgnore
        {
            get
            {
                return _dbObject.NullValueFiledIgnore;
            }
            set
            {
                _dbObject.NullValueFiledIgnore = value;
            }
        }
        /// <summary>
        /// 当前是否处于事务状态
        /// </summary>
        public bool IsTransactioning
        {
            get
            {
                // Unlike the other forwarding members, this one is null-guarded. BeginTransaction,
                // Commit and RollBack use it as their gate, so it must stay usable before a
                // backend exists.
                if (_dbObject == null)
                    return false;
                return _dbObject.Transactioning;
            }
        }
        /// <summary>
        /// Disposes the connection object the backend returns but keeps the backend itself. No
        /// transaction or auto-close flag is reset here.
        /// </summary>
        public void DisposeConn()
        {
            if (_dbObject == null)
                return;
            _dbObject.GetDbConnection().Dispose();
        }
        /// <summary>
        /// 返回当前事务执行类型
        /// </summary>
        public UpdateTableType CurUpdateType
        {
            get
            {
                return _dbObject.CurUpdateType;
            }
            set
            {
                _dbObject.CurUpdateType = value;
            }
        }
        /// <summary>
        /// 返回当前事务执行出错信息
        /// </summary>
        public DataTable ErrTableInfo
        {
            get
            {
                return _dbObject.ErrTableInfo;
            }
            set
            {
                _dbObject.ErrTableInfo = value;
            }
        }
        /// <summary>
        /// 当前表的主键信息
        /// </summary>
        public Hashtable PrimaryInfo
        {
            get
            {
                return _dbObject.PrimaryInfo;
            }
            set
            {
                _dbObject.PrimaryInfo = value;
            }
        }
        /// <summary>
        /// 最近操作的参数信息
        /// </summary>
        public RecentOperationInfo LastOperationMsgInfo
        {
            get
            {
                return _dbObject.LastOperationMsgInfo;
            }
        }
        /// <summary>
        /// 是否记录每一次操作为操作日志
        /// </summary>
        public bool IsMarkOperation
        {
            set
            {
                _dbObject.IsMarkOperation = value;
            }
            get
            {
                return _dbObject.IsMarkOperation;
            }
        }
        /// <summary>
        /// 表示是否用网络服务作为数据连接方式
        /// </summary>
        public bool IsUserWebService = false;
        /// <summary>
        /// 是否使用Remoting连接
        /// </summary>
        public bool IsRemotingSevice = false;
        #endregion

        #region 构造函数

        /// <summary>
        /// The kind is checked before any field is assigned, so an invalid call leaves the object
        /// untouched. When Oracle.ManagedDataAccess.dll is absent from the assembly folder,
        /// OracleAutoAdapt is cleared and CreateOPObject cannot pick the driver-less Oracle
        /// backend.
        /// </summary>
        public DBAccess(DBKind curDBKind, string ConnStr)
        {
            if (curDBKind == DBKind.None)
                throw new Exception("数据类型指定错误，调用失败！");

            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;

            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
            {
                curPath += "\\";
            }
            curPath += "Oracle.ManagedDataAccess.dll";
            if (!File.Exists(curPath))
            {
                OracleAutoAdapt = false;
            }

            CreateOPObject();
            WriteDebugInfo("数据访问层构建...");
        }

        //指定Web服务地址
        public DBAccess(DBKind curDBKind, string ConnStr, string WebDBAccessPath)
        {
            if (curDBKind == DBKind.None)
                throw new Exception("数据类型指定错误，调用失败！");

            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;
            this.WebDBAccessPath = WebDBAccessPath;

            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
            {
                curPath += "\\";
            }
            curPath += "Oracle.ManagedDataAccess.dll";
            // OracleAutoAdapt is cleared only when the managed driver is missing and no web path
            // was given, so a web path keeps auto-adapt on even without the DLL.
            if (!File.Exists(curPath) && string.IsNullOrEmpty(WebDBAccessPath))
            {
                OracleAutoAdapt = false;
            }

            CreateOPObject();
            WriteDebugInfo("数据访问层构建...");
        }

        public DBAccess(DBKind curDBKind, string ConnStr, bool UsePooling)
        {
            if (curDBKind == DBKind.None)
                throw new Exception("数据类型指定错误，调用失败！");

            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;

            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
            {
                curPath += "\\";
            }
            curPath += "Oracle.ManagedDataAccess.dll";
            if (!File.Exists(curPath))
            {
                OracleAutoAdapt = false;
            }

            // Only Oracle and SQL Server strings are changed. For example, "User Id=u;Password=p"
            // becomes "User Id=u;Password=p;Pooling=false", and "...;" gets "Pooling=false"
            // appended with no extra semicolon. The ";" test trims whitespace but the append does
            // not, so "...; " becomes "...; Pooling=false".
            if (!UsePooling)
            {
                if (curDBKind == DBKind.Oracle || curDBKind == DBKind.SQLServer)
                {
                    if (!this.ConnStr.EndsWith("Pooling=false"))
                    {
                        if (!this.ConnStr.Trim().EndsWith(";"))
                        {
                            this.ConnStr += ";";
                        }
                        this.ConnStr += "Pooling=false";
                    }
                }
            }
            CreateOPObject();

            // These settings must follow CreateOPObject because it replaces _dbObject; setting
            // them earlier would apply them to an object that is then discarded.
            if (!UsePooling)
            {
                _dbObject.UsePooling = false;
                _dbObject.AutoCloseConnection = true;
            }
            WriteDebugInfo("数据访问层构建...");
        }

        //异常处理时需要此类
        public DBAccess()
        {
        }
        //超时处理配置信息
        private void GetTimeOutConfigInfo()
        {
            // GetCurPath returns a folder ending in a backslash, so the name is appended directly.
            // The expected content is "count,milliseconds", for example "3,5000", which gives
            // MaxTimeOutCount 3 and TimeOutMillSec 5000.
            string curPath = GetCurPath() + "TimeOutConfig.db";
            if (!File.Exists(curPath))
                return;
            string ExInfo = GetFileContent(curPath);
            string[] arrTmp = ExInfo.Split(',');
            // A missing file, an unreadable file (GetFileContent returns "") or a single value
            // leaves the defaults -1 and 30. Those fail the gate in GetDataTable, so reads skip
            // the timeout wrapper.
            if (arrTmp.Length < 2)
                return;
            try
            {
                MaxTimeOutCount = int.Parse(arrTmp[0]);
                TimeOutMillSec = int.Parse(arrTmp[1]);
            }
            catch (Exception ex)
            {
                // A non-numeric part such as "3,abc" stops construction with an exception quoting
                // the raw file content.
                throw new Exception("超时设置存在异常，设置格式为：" + ExInfo + "\n错误：" + ex.Message);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DBConfigPath">系统加密后的配置文件</param>
        public DBAccess(string DBConfigPath)
        {
            // The file must exist before ManageDBConfig is asked for the connection string; that
            // class supplies both the string and the database kind through the out parameter.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            ManageDBConfig curMyConfig = new ManageDBConfig(DBConfigPath);
            ConnStr = curMyConfig.GetCurDBConn(out curDBKind);
            // Init repeats the driver check and the None-kind validation, and builds the backend
            // with the kind read from the config file.
            Init(curDBKind, ConnStr);
            WriteDebugInfo("配置文件方式数据访问层构建...");
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DBConfigPath">配置文件路径</param>
        /// <param name="ID">配置文件标识符</param>
        public DBAccess(string DBConfigPath, string ID)
        {
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            ManageDBConfig curMyConfig = new ManageDBConfig(DBConfigPath);
            // The ID picks one connection entry in the config file. The resulting kind is
            // validated by Init just as in the single-entry constructor.
            ConnStr = curMyConfig.GetCurDBConn(ID, out curDBKind);
            Init(curDBKind, ConnStr);
            WriteDebugInfo("配置文件方式数据访问层构建，标识(" + ID + ")...");
        }
        /// <summary>
        /// 初始化数据访问层
        /// </summary>
        /// <param name="curDBKind"></param>
        /// <param name="ConnStr"></param>
        public void Init(DBKind curDBKind, string ConnStr)
        {
            // Unlike the constructors, the fields are assigned before the None check. A None kind
            // therefore throws with ConnStr and curDBKind already overwritten, while _dbObject
            // still holds the previous backend.
            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;
            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
            {
                curPath += "\\";
            }
            curPath += "Oracle.ManagedDataAccess.dll";
            if (!File.Exists(curPath))
            {
                OracleAutoAdapt = false;
            }
            if (curDBKind == DBKind.None)
            {
                throw new Exception("数据库类型指定错误，不能为空，调用失败！");
            }
            CreateOPObject();
            WriteDebugInfo("数据访问层构建...");
        }
        /// <summary>
        /// 构造数据访问层，启动服务
        /// </summary>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">连接字符</param>
        /// <param name="WebDBAccessPath">Web服务地址</param>
        public void Init(DBKind curDBKind, string ConnStr, string WebDBAccessPath)
        {
            // Unlike the matching constructor, OracleAutoAdapt is cleared whenever the DLL is
            // missing, even when a web path is supplied. This overload writes no debug line.
            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;
            this.WebDBAccessPath = WebDBAccessPath;
            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
            {
                curPath += "\\";
            }
            curPath += "Oracle.ManagedDataAccess.dll";
            if (!File.Exists(curPath))
            {
                OracleAutoAdapt = false;
            }
            if (curDBKind == DBKind.None)
            {
                throw new Exception("数据库类型指定错误，不能为空，调用失败！");
            }
            CreateOPObject();
        }
        /// <summary>
        /// Same connection-string rewrite and post-creation pooling settings as the pooling
        /// constructor, but the fields are assigned before the kind is validated.
        /// </summary>
        public void Init(DBKind curDBKind, string ConnStr, bool UsePooling)
        {
            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;

            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
            {
                curPath += "\\";
            }
            curPath += "Oracle.ManagedDataAccess.dll";
            if (!File.Exists(curPath))
            {
                OracleAutoAdapt = false;
            }

            if (curDBKind == DBKind.None)
            {
                throw new Exception("数据库类型指定错误，不能为空，调用失败！");
            }
            if (!UsePooling)
            {
                if (curDBKind == DBKind.Oracle || curDBKind == DBKind.SQLServer)
                {
                    if (!this.ConnStr.EndsWith("Pooling=false"))
                    {
                        if (!this.ConnStr.Trim().EndsWith(";"))
                        {
                            this.ConnStr += ";";
                        }
                        this.ConnStr += "Pooling=false";
                    }
                }
            }
            CreateOPObject();
            if (!UsePooling)
            {
                _dbObject.UsePooling = false;
                _dbObject.AutoCloseConnection = true;
            }
        }
        /// <summary>
        /// Combines the web path and the pooling rewrite. WebDBAccessPath must be set before
        /// CreateOPObject, because the Oracle fallback reads it there.
        /// </summary>
        public void Init(DBKind curDBKind, string ConnStr, bool UsePooling, string WebDBAccessPath)
        {
            this.curDBKind = curDBKind;
            this.ConnStr = ConnStr;
            this.WebDBAccessPath = WebDBAccessPath;
            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
                curPath += "\\";
            curPath += "Oracle.ManagedDataAccess.dll";
            if (!File.Exists(curPath))
            {
                OracleAutoAdapt = false;
            }
            if (curDBKind == DBKind.None)
            {
                throw new Exception("数据库类型指定错误，不能为空，调用失败！");
            }
            if (!UsePooling)
            {
                if (curDBKind == DBKind.Oracle || curDBKind == DBKind.SQLServer)
                {
                    if (!this.ConnStr.EndsWith("Pooling=false"))
                    {
                        if (!this.ConnStr.Trim().EndsWith(";"))
                        {
                            this.ConnStr += ";";
                        }
                        this.ConnStr += "Pooling=false";
                    }
                }
            }
            CreateOPObject();
            if (!UsePooling)
            {
                _dbObject.UsePooling = false;
                _dbObject.AutoCloseConnection = true;
            }
        }
        //检测程序路径是否含有右括号，含有右括号的路径访问Oracle可能出现异常
        private void CheckOracleConn()
        {
            // Runs just before a DBOperationOracle is created. Any ')' in the assembly folder path
            // aborts backend creation with an exception rather than a false result.
            string curPath = GetCurPath();
            if (curPath.IndexOf(")") != -1)
                throw new Exception("路径中含有右括号')'等字符，因Oracle公司限制，访问Oracle数据库可能出现不应有异常，建议您将文件路径改名。");
        }
        /// <summary>
        /// 创建IDBOperation操作对象，根据数据库类型创建具体的对象，不同的数据库所支持的方法都不一样
        /// </summary>
        /// <returns>返回数据库操作对象</returns>
        private IDBOperation CreateOPObject()
        {
            // The timeout file is re-read on every backend creation, including ReSetDBConn. Values
            // from an earlier read remain when the file is later missing.
            GetTimeOutConfigInfo();
            switch (curDBKind)
            {
                case DBKind.Oracle:
                    //是否有强制配置
                    if (CheckForceConfig())
                    {
                        break;
                    }
                    // The first choice is a System.Data.OracleClient connection that actually
                    // opens. This opens and closes a real connection on every Oracle construction,
                    // so construction waits for that attempt.
                    if (CheckOracleDisUserClient())
                    {
                        CheckOracleConn();
                        _dbObject = new DBOperationOracle(ConnStr);
                    }
                    else
                    {
                        // Remoting is tried only when a path was set, usually by the forced
                        // config. If its connection does not open, selection continues and
                        // _dbObject is replaced by a web or Oracle backend below.
                        if (!string.IsNullOrEmpty(RemotingSeverPath))
                        {
                            _dbObject = new DBOperationRemotingService(ConnStr, DBKind.Oracle, RemotingSeverPath);
                            if (_dbObject.OpenConnection())
                            {
                                IsRemotingSevice = true;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(WebDBAccessPath))
                        {
                            // The pooling suffix is removed from the stored ConnStr itself, so
                            // "a=1;Pooling=false" becomes "a=1;" for the web backend and for every
                            // later read of ConnStr.
                            ConnStr = ConnStr.Replace("Pooling=false", "");
                            _dbObject = new DBOperationWebService(ConnStr, curDBKind, WebDBAccessPath);
                            IsUserWebService = true;
                        }
                        else
                        {
                            // The driver-less backend is used only when the managed DLL was found;
                            // otherwise control falls back to the client-based Oracle backend
                            // after the path check.
                            if (OracleAutoAdapt)
                            {
                                _dbObject = new DBOperationOracleDisUserClient(ConnStr);
                                IsDisUserOracleClient = true;
                            }
                            else
                            {
                                CheckOracleConn();
                                _dbObject = new DBOperationOracle(ConnStr);
                            }
                        }
                    }
                    break;
                case DBKind.SQLServer:
                    _dbObject = new Helper_SQLServer(ConnStr);
                    break;
                case DBKind.MySQL:
                    _dbObject = new ADOForMysql(ConnStr);
                    break;
                // Access, OLEDB and SQLAnyWhere all map to the same OleDb backend; only the
                // connection string distinguishes them.
                case DBKind.Access:
                    _dbObject = new OleDbAccess.OleDbOperation(ConnStr);
                    break;
                case DBKind.OLEDB:
                    _dbObject = new OleDbAccess.OleDbOperation(ConnStr);
                    break;
                case DBKind.OracleDisUserClient:
                    _dbObject = new DBOperationOracleDisUserClient(ConnStr);
                    break;
                case DBKind.SQLAnyWhere:
                    _dbObject = new OleDbAccess.OleDbOperation(ConnStr);
                    break;
                case DBKind.WebService:
                    _dbObject = new DBOperationWebService(ConnStr, curDBKind, WebDBAccessPath);
                    IsUserWebService = true;
                    break;
                case DBKind.RemotingService:
                    _dbObject = new DBOperationRemotingService(ConnStr, curDBKind, RemotingSeverPath);
                    IsRemotingSevice = true;
                    break;
                case DBKind.SQLite:
                    _dbObject = new Helper_SQLite(ConnStr);
                    break;
                case DBKind.FileDb:
                    _dbObject = new FileDbOperation(ConnStr);
                    break;
                case DBKind.Industrial:
                    string RemotingServerURL = "";
                    string[] arrTmpIsolator = ConnStr.Split('|');
                    if (arrTmpIsolator.Length > 5)
                    {
                        RemotingServerURL = ConnStr.Split('|')[5];
                    }
                    if (!string.IsNullOrEmpty(RemotingServerURL) && RemotingServerURL != "MonitorChnage")
                    {
                        string IndRemotingSeverPath = "tcp://" + RemotingServerURL + "/LorlaLio.DBAccess.MyObject";
                        // LastIndexOf replaces only the final '|' segment. With more than six
                        // fields, the server stays in the string and the last field is swapped
                        // instead.
                        string RemotingConnStr = ConnStr.Substring(0, ConnStr.LastIndexOf("|"));
                        RemotingConnStr += "|MonitorChnage";
                        _dbObject = new DBOperationRemotingService(RemotingConnStr, curDBKind, IndRemotingSeverPath);
                    }
                    else
                    {
                        // With fewer than six fields, or an empty sixth field, the flag is false;
                        // it is true only when the sixth field is exactly "MonitorChnage".
                        _dbObject = new IndustrialAccess.IndustrialOperation(ConnStr, RemotingServerURL.Equals("MonitorChnage"));
                    }
                    break;
            }
            // Every backend leaves creation with auto-close on and a back reference to this
            // facade. A kind that matches no case keeps the previous _dbObject, and these lines
            // throw NullReferenceException if that is null.
            _dbObject.AutoCloseConnection = true;
            _dbObject.opDB = this;
            return _dbObject;
        }

        //检查强制配置
        private bool CheckForceConfig()
        {
            // Reads ForceConfig.bd from the assembly folder and returns true only when it has
            // installed a working backend in _dbObject. A missing or unreadable file returns false
            // with no side effects.
            bool isPingSuccess = false;
            string curPath = GetCurPath();
            if (!curPath.EndsWith("\\"))
                curPath += "\\";
            curPath += "ForceConfig.bd";
            if (!File.Exists(curPath))
                return false;
            string ExInfo = GetFileContent(curPath).Trim();
            //WebService路径
            if (ExInfo.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
            {
                // Web format: "<url>,<flag>". An empty URL returns false. A URL with no comma part
                // throws. Flag "1" installs the web backend and returns true. Any other flag only
                // stores the URL, which CreateOPObject's fallback can use if the client connection
                // fails.
                string[] arrBuff = ExInfo.Split(',');
                string WebSeverPath = arrBuff[0];
                if (WebSeverPath == "")
                    return false;
                if (arrBuff.Length < 2)
                    throw new Exception("无效的数据访问层强制配置文件！");
                if (arrBuff[1] == "1")
                {
                    WebDBAccessPath = WebSeverPath;
                    _dbObject = new DBOperationWebService(ConnStr, curDBKind, WebDBAccessPath);
                    IsUserWebService = true;
                    isPingSuccess = true;
                }
                else
                {
                    WebDBAccessPath = WebSeverPath;
                }
                return isPingSuccess;
            }
            // Line format: the first line is the mode and later lines carry paths. A single-line
            // file that does not start with "http" returns false without reading any path.
            string[] arrTmp = ExInfo.Split('\n');
            if (arrTmp.Length < 2)
                return false;
            //解析强制配置信息
            for (int i = 1; i < arrTmp.Length; i++)
            {

                if (arrTmp[i].StartsWith("RemotingSever", StringComparison.CurrentCultureIgnoreCase))
                {
                    // "RemotingSever" has 13 characters, so Substring(14) also skips one
                    // separator. "RemotingSever=host:8080\r" yields "host:8080", and removing \r
                    // handles CRLF files.
                    RemotingSeverPath = arrTmp[i].Substring(14).Replace("\r", "").Trim();
                }
                else if (arrTmp[i].StartsWith("WebSevice", StringComparison.CurrentCultureIgnoreCase))
                {
                    // "WebSevice" has 9 characters, so Substring(10) skips the name and one
                    // separator, as in "WebSevice=<url>".
                    WebDBAccessPath = arrTmp[i].Substring(10).Replace("\r", "").Trim();
                }
            }
            // Mode "0", unknown modes and a "1" without a Remoting path all return false. Mode "2"
            // also returns false, leaving any parsed WebDBAccessPath for CreateOPObject to use
            // after the client-connection test.
            switch (arrTmp[0].Trim())
            {
                case "0":
                    isPingSuccess = false;
                    break;
                case "1":
                    if (string.IsNullOrEmpty(RemotingSeverPath))
                    {
                        isPingSuccess = false;
                        break;

                    }
                    // Mode "1" assigns a Remoting object and flags IsRemotingSevice. isPingSuccess
                    // becomes true only when its connection opens; otherwise CreateOPObject continues
                    // its normal Oracle selection and may replace _dbObject.
                    try
                    {
                        _dbObject = new DBOperationRemotingService(ConnStr, DBKind.Oracle, RemotingSeverPath);
                        isPingSuccess = _dbObject.OpenConnection();
                        IsRemotingSevice = true;
                    }
                    catch (Exception)
                    {
                        isPingSuccess = false;
                    }
                    break;
                case "2":
                    if (string.IsNullOrEmpty(WebDBAccessPath))
                        isPingSuccess = false;
                    break;
                default:
                    isPingSuccess = false;
                    break;
            }
            return isPingSuccess;
        }
        /// <summary>
        /// 获取当前程序的目录路径
        /// </summary>
        /// <returns>程序目录路径</returns>
        private string GetCurPath()
        {
            string curPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            curPath = curPath.Substring(8, curPath.Length - 8);
            string[] arrTmp = curPath.Split('/');
            string curAPPPath = "";
            for (int i = 0; i < arrTmp.Length - 1; i++)
            {
                curAPPPath += arrTmp[i] + "\\";
            }
            return curAPPPath;
        }
        /// <summary>
        /// 取文件内容
        /// </summary>
        /// <param name="Path">文件的完整路径</param>
        /// <returns>返回文件内容</returns>
        private string GetFileContent(string Path)
        {
            // Any read failure returns "", which callers treat as absent: the timeout parser sees
            // one field and keeps its defaults, and the force parser returns false.
            string ExInfo = "";
            try
            {
                FileStream fs = new FileStream(Path, FileMode.Open);
                StreamReader sr = new StreamReader(fs);
                ExInfo = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();
            }
            catch (Exception)
            {
                return "";
            }
            return ExInfo;
        }
        #endregion


        #region 数据访问层对外接口

        #region 基类方法封装
        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <returns>成功返回true,失败返回false</returns>
        public bool OpenConnection()
        {
            // Both connection calls only delegate. With AutoCloseConnection on, the backend
            // manages opening and closing around each operation.
            WriteDebugInfo("打开连接....");
            return _dbObject.OpenConnection();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void CloseConnection()
        {
            _dbObject.CloseConnection();
            WriteDebugInfo("连接关闭");
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="StrSql">要执行的SQL语句</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool ExecSql(string StrSql)
        {
            WriteDebugInfo(StrSql);
            // Statements starting with "create" keep their trailing semicolons, for example a body
            // ending "end;". "delete from t;;" becomes "delete from t". Because only Trim is used
            // for the test, "delete from t; " keeps its semicolon, since a space follows it.
            if (!StrSql.Trim().StartsWith("create", StringComparison.CurrentCultureIgnoreCase))
            {
                StrSql = StrSql.TrimEnd(';');
            }
            return _dbObject.ExecSql(StrSql);
        }
        /// <summary>
        /// The parameterised overload passes the SQL unchanged, semicolons included.
        /// </summary>
        public bool ExecSql(string StrSql, DBParams[] Params)
        {
            WriteDebugInfo(StrSql);
            return _dbObject.ExecSql(StrSql,Params);

        }
        /// <summary>
        /// 统计执行影响记录数
        /// </summary>
        /// <param name="StrSql">SQL</param>
        /// <returns>返回影响记录数</returns>
        public int ExecSqlReturnCount(string StrSql)
        {
            // Trailing semicolons are stripped, but no debug line is written. The parameterised
            // overload below passes the SQL untouched.
            return _dbObject.ExecSqlReturnCount(StrSql.TrimEnd(';'));
        }
        public int ExecSqlReturnCount(string StrSql, DBParams[] Params)
        {
            return _dbObject.ExecSqlReturnCount(StrSql, Params);
        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="StrSqlList">要执行的SQLList，用分割符号分割(多条SQL)</param>
        /// <param name="Sep">SQL语句分割符号，一般使用';'作为分割符</param>
        public void ExecSql(string StrSqlList, string Sep)
        {
            // The list and separator go to the backend unchanged, so a trailing separator is not
            // stripped here.
            _dbObject.ExecSql(StrSqlList, Sep);
        }

        /// <summary>
        /// 执行SQL，返回一个DataSet结果集
        /// </summary>
        /// <param name="sqlstr">要执行的SQL语句</param>
        /// <returns>返回一个DataSet</returns>
        public DataSet GetDataSet(string sqlstr)
        {
            WriteDebugInfo(sqlstr);
            // TrimEnd removes every trailing semicolon before the backend runs the query.
            return (_dbObject.GetDataSet(sqlstr.TrimEnd(';')));
        }
        public DataSet GetDataSet(string sqlstr, bool AddWithKey)
        {
            WriteDebugInfo(sqlstr);
            return (_dbObject.GetDataSet(sqlstr.TrimEnd(';'), AddWithKey));
        }
        public DataTable GetDataTable_Clob(string sqlStr)
        {
            WriteDebugInfo(sqlStr);
            return (_dbObject.GetDataTable_Clob(sqlStr.TrimEnd(';')));
        }
        /// <summary>
        /// 执行SQL并且填充到DataSet当中
        /// </summary>
        /// <param name="sqlstr">要执行的语句</param>
        /// <param name="ds">要填充的DataSet</param>
        /// <returns></returns>
        public bool GetDataSet(string sqlstr, ref DataSet ds)
        {
            // With AutoClearDataSet on, ds must not be null, and it loses all its tables before
            // the query. AcceptChanges leaves the emptied set with no pending changes.
            if (AutoClearDataSet)
            {
                ds.Tables.Clear();
                ds.AcceptChanges();
            }
            WriteDebugInfo(sqlstr);
            return (_dbObject.GetDataSet(sqlstr.TrimEnd(';'), ref ds));
        }
        public bool GetDataSet(string sqlstr, ref DataSet ds, bool AddWithKey)
        {
            if (AutoClearDataSet)
            {
                ds.Tables.Clear();
                ds.AcceptChanges();
            }
            WriteDebugInfo(sqlstr);
            return (_dbObject.GetDataSet(sqlstr.TrimEnd(';'), ref ds, AddWithKey));
        }

        /// <summary>
        /// 执行一个SqlList，并且返回对应DataSet集合，保存为一个指定名称表
        /// </summary>
        /// <param name="StrSqlList">要执行的Sql语句列表</param>
        /// <param name="SaveTableName">保存的表名称</param>
        /// <param name="Sep">Sql分割符</param>
        /// <returns></returns>
        public DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep)
        {
            // Multi-statement reads are passed through untrimmed, because Sep, often ';', splits
            // the list inside the backend.
            WriteDebugInfo(StrSqlList);
            return (_dbObject.GetDataSet(StrSqlList, SaveTableName, Sep));
        }
        public DataSet GetDataSet(string StrSqlList, string SaveTableName, string Sep, bool AddWithKey)
        {
            WriteDebugInfo(StrSqlList);
            return (_dbObject.GetDataSet(StrSqlList, SaveTableName, Sep, AddWithKey));

        }
        /// <summary>
        /// 执行一个SqlList，并且返回对应DataSet集合，保存为一个指定名称表
        /// </summary>
        /// <param name="StrSqlList">要执行的Sql语句列表</param>
        /// <param name="SaveTableName">保存的表名称</param>
        /// <param name="Sep">Sql分割符</param>
        /// <param name="ds">指定的DataSet</param>
        /// <returns></returns>
        public bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds)
        {
            // Same clearing rule as the single-statement ref overload: ds must be non-null when
            // AutoClearDataSet is on.
            if (AutoClearDataSet)
            {
                ds.Tables.Clear();
                ds.AcceptChanges();
            }
            WriteDebugInfo(StrSqlList);
            return (_dbObject.GetDataSet(StrSqlList, SaveTableName, Sep, ref ds));
        }
        public bool GetDataSet(string StrSqlList, string SaveTableName, string Sep, ref DataSet ds, bool AddWithKey)
        {
            if (AutoClearDataSet)
            {
                ds.Tables.Clear();
                ds.AcceptChanges();
            }
            WriteDebugInfo(StrSqlList);
            return (_dbObject.GetDataSet(StrSqlList, SaveTableName, Sep, ref ds, AddWithKey));
        }

        /// <summary>
        /// 对数据库进行读操作，返回一个DataTable
        /// </summary>
        /// <param name="sqlstr">数据库读操作的SQL语句</param>
        /// <returns>返回的DataTable,如果出现异常返回一个null空值</returns>
        public DataTable GetDataTable(string sqlstr)
        {
            WriteDebugInfo(sqlstr);
            // The wrapper runs only when the timeout file gave more than one attempt and more than
            // 10 ms. "3,5000" qualifies, while "1,5000", "3,10" and the defaults -1 and 30 do not.
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                DataTable curDT = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'));
                if (curDT == null)
                {
                    // The wrapper's message is copied into the backend through the ErrMsg setter,
                    // so callers read it in the same place as direct-path errors. TimeOutCount is
                    // refreshed only on this path.
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curDT;
            }
            // Like the other overloads, this direct path trims a trailing ';' from sqlstr.
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';')));
        }
        /// <summary>
        /// Paging overload: StartRecord and MaxRecord pass through to the wrapper or the backend
        /// unchanged, after the same timeout gate.
        /// </summary>
        public DataTable GetDataTable(string sqlstr, int StartRecord, int MaxRecord)
        {
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                DataTable curDT = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), StartRecord, MaxRecord);
                if (curDT == null)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curDT;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), StartRecord, MaxRecord));
        }
        /// <summary>
        /// AddWithKey passes through so the backend can load key information; the timeout gate and
        /// error copy match the plain overload.
        /// </summary>
        public DataTable GetDataTable(string sqlstr, bool AddWithKey)
        {
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                DataTable curDT = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), AddWithKey);
                if (curDT == null)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curDT;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), AddWithKey));
        }
        public DataTable GetDataTable(string sqlstr, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                DataTable curDT = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), AddWithKey, StartRecord, MaxRecord);
                if (curDT == null)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curDT;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), AddWithKey, StartRecord, MaxRecord));
        }
        /// <summary>
        /// 数据库读操作，将结果读入指定的DataTable
        /// </summary>
        /// <param name="sqlstr">读SQL语句</param>
        /// <param name="dt">指定的用于保存读入的DataTable</param>
        /// <returns>成功执行返回true,失败返回false;</returns>
        public bool GetDataTable(string sqlstr, ref DataTable dt)
        {
            // DataTable.Clear removes rows but keeps columns, so the caller's schema survives. dt
            // must be non-null when AutoClearDataSet is on.
            if (AutoClearDataSet)
            {
                dt.Clear();
                dt.AcceptChanges();
            }
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                bool curResult = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), ref dt);
                // For the ref overloads, failure is a false result rather than a null table; the
                // message is copied the same way.
                if (!curResult)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curResult;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), ref dt));
        }
        public bool GetDataTable(string sqlstr, ref  DataTable dt, int StartRecord, int MaxRecord)
        {
            if (AutoClearDataSet)
            {
                dt.Clear();
                dt.AcceptChanges();
            }
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                bool curResult = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), ref dt, StartRecord, MaxRecord);
                if (!curResult)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curResult;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), ref dt, StartRecord, MaxRecord));
        }
        public bool GetDataTable(string sqlstr, ref  DataTable dt, bool AddWithKey)
        {
            if (AutoClearDataSet)
            {
                dt.Clear();
                dt.AcceptChanges();
            }
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                bool curResult = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), ref dt, AddWithKey);
                if (!curResult)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curResult;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), ref dt, AddWithKey));
        }
        public bool GetDataTable(string sqlstr, ref  DataTable dt, bool AddWithKey, int StartRecord, int MaxRecord)
        {
            if (AutoClearDataSet)
            {
                dt.Clear();
                dt.AcceptChanges();
            }
            WriteDebugInfo(sqlstr);
            if (MaxTimeOutCount > 1 && TimeOutMillSec > 10)
            {
                DBAccessTimeOut curTimeOut = new DBAccessTimeOut(_dbObject, TimeOutMillSec, MaxTimeOutCount);
                bool curResult = curTimeOut.GetDataTable(sqlstr.TrimEnd(';'), ref dt, AddWithKey, StartRecord, MaxRecord);
                if (!curResult)
                {
                    ErrMsg = curTimeOut.ErrMsg;
                }
                this.TimeOutCount = curTimeOut.TimeOutCount;
                return curResult;
            }
            return (_dbObject.GetDataTable(sqlstr.TrimEnd(';'), ref dt, AddWithKey, StartRecord, MaxRecord));
        }
        /// <summary>
        /// 统计SQL执行后的记录数量
        /// </summary>
        /// <param name="StrSql">原始SQL(以Select开头)</param>
        /// <returns>统计SQL执行后的记录数量</returns>
        public int GetSqlRecordCount(string StrSql)
        {
            // A null or empty SQL counts as 0 rows without any database call.
            if (string.IsNullOrEmpty(StrSql))
            {
                return 0;
            }
            object Result = "0";
            string TmpSql = "";
            try
            {
                // The count query comes from GetSqlRecord and runs through ExecuteScalar, which
                // bypasses the timeout wrapper. A null scalar, meaning no table or no row, is
                // reported as 100000.
                TmpSql = GetSqlRecord(StrSql.TrimEnd(';'));
                Result = ExecuteScalar(TmpSql);
                if (Result == null)
                {
                    Result = "100000";
                }
            }
            catch (Exception ex)
            {
                Result = "100000";
                // Any failure, including SQL without " from ", is rethrown with both the original
                // and the derived count SQL in the message.
                throw new Exception("取SQL记录数出错，错误：" + ex.Message + "\n原SQL：" + StrSql+"\n取记录数SQL："+TmpSql);
            }
            // The scalar is parsed from its string form, so a numeric type whose text is an
            // integer such as "42" parses, and DBNull would fail here.
            return int.Parse(Result.ToString());
        }

        /// <summary>
        /// 执行存储过程，不带参数
        /// </summary>
        /// <param name="procName">要执行的存储过程名称</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ExecutePorcedure(string procName)
        {
            // Procedure calls log only the name, not any parameters, before delegating.
            WriteDebugInfo("存储过程：" + procName);
            return _dbObject.ExecutePorcedure(procName);
        }
        public int ExecutePorcedureReturnCount(string procName)
        {
            WriteDebugInfo("存储过程：" + procName);
            return _dbObject.ExecutePorcedureReturnCount(procName);
        }
        /// <summary>
        /// 执行存储过程，带参数
        /// </summary>
        /// <param name="procName">要执行的存储过程名称</param>
        /// <param name="coll">传入的引用参数集合</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool ExecutePorcedure(string procName, ref DBParams[] coll)
        {
            // The array is passed by reference so output values written by the backend reach the
            // caller's array.
            WriteDebugInfo("存储过程：" + procName);
            return _dbObject.ExecutePorcedure(procName, ref coll);
        }
        /// <summary>
        /// 执行存储过程，返回DataTable对象，存储过程参数为空
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <returns></returns>
        public DataTable ExePorcedure(string procName)
        {
            WriteDebugInfo("存储过程：" + procName);
            return _dbObject.ExePorcedure(procName);
        }
        /// <summary>
        ///  执行存储过程，返回DataTable对象，存储过程参数为指定对应参数
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <returns></returns>
        public DataTable ExePorcedure(string procName, ref DBParams[] Params)
        {
            WriteDebugInfo("存储过程：" + procName);
            return _dbObject.ExePorcedure(procName, ref Params);
        }
        /// <summary>
        /// 根据SQL插入表或者更改表数据
        /// </summary>
        /// <param name="curSet">被影响的DataSet</param>
        /// <param name="StrSql">SQL语句</param>
        /// <returns></returns>
        public bool UpdateDateSet(DataSet curSet, string StrSql)
        {
            // Update helpers trim semicolons from the selecting SQL but write no debug line. The
            // SQL tells the backend which table and columns the DataSet maps to.
            return (_dbObject.UpdateDateSet(curSet, StrSql.TrimEnd(';')));
        }
        public bool UpdateDateSet(DataSet curSet, string StrSql, int TableIndex)
        {
            return (_dbObject.UpdateDateSet(curSet, StrSql.TrimEnd(';'), TableIndex));
        }

        public bool UpdateDateSet(DataSet curSet, string StrSql, string TableName)
        {
            return (_dbObject.UpdateDateSet(curSet, StrSql.TrimEnd(';'), TableName));
        }
        /// <summary>
        /// 根据SQL更新或者插入数据库表
        /// </summary>
        /// <param name="curTable"></param>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public bool UpdateDateTable(DataTable curTable, string StrSql)
        {
            return (_dbObject.UpdateDateTable(curTable, StrSql.TrimEnd(';')));
        }
        /// <summary>
        /// 根据SQL更新或者插入数据库表，带时间限制参数
        /// </summary>
        /// <param name="curTable"></param>
        /// <param name="StrSql"></param>
        /// <param name="ValidPeriodInfo">用于插入数据时添加的有效时间信息</param>
        /// <returns></returns>
        public bool UpdateDateTable(DataTable curTable, string StrSql, DataValidTimePeriod ValidPeriodInfo)
        {
            // ValidPeriodInfo passes straight to the backend along with the trimmed SQL.
            return (_dbObject.UpdateDateTable(curTable, StrSql.TrimEnd(';'), ValidPeriodInfo));
        }

        public void ReSetDBConn(DBKind curKind, string ConnStr)
        {
            // Fields are overwritten before validation, so a rejected None or SQLAnyWhere kind
            // leaves the new values stored beside the old backend. SQLAnyWhere is refused here
            // even though CreateOPObject has a case for it.
            this.curDBKind = curKind;
            this.ConnStr = ConnStr;
            if (curDBKind == DBKind.None)
            {
                throw new Exception("数据库类型指定错误，调用失败！");
            }
            if (curDBKind == DBKind.SQLAnyWhere)
            {
                throw new Exception("数据库类型SQLAnyWhere功能扩展尚未实现，调用失败！");
            }
            // Close errors from the old backend are ignored so the switch always proceeds. Any
            // open transaction on the old backend is dropped with it.
            if (_dbObject != null)
            {
                try
                {
                    _dbObject.CloseConnection();
                }
                catch (Exception)
                {
                }
            }
            // Rebuilding re-reads the timeout and force files and repeats the Oracle probing,
            // exactly as at construction. The earlier pooling settings are not reapplied.
            CreateOPObject();
        }

        /// <summary>
        /// 执行SQL语句，返回第一行第一列的值
        /// </summary>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public object ExecuteScalar(string StrSql)
        {
            WriteDebugInfo("获取SQL值：" + StrSql);
            // This reads through the backend directly, bypassing the timeout wrapper and
            // AutoClearDataSet.
            DataTable curTable = _dbObject.GetDataTable(StrSql.TrimEnd(';'));
            if (curTable == null)
            {
                return null;
            }
            else if (curTable.Rows.Count < 1)
            {
                curTable.Dispose();
                return null;
            }
            // The first cell is returned as is, so a database NULL comes back as DBNull.Value
            // rather than null; only a missing table or zero rows give null.
            object curResult = curTable.Rows[0][0];
            curTable.Dispose();
            return curResult;
        }

        /// <summary>
        /// 创建可以用于适配器进行操作的ADO对象
        /// </summary>
        /// <param name="sql">查询SQL</param>
        /// <returns>返回一个DbCommandBuilder对象</returns>
        public DbCommandBuilder CommandBuilder(string sql)
        {
            // Adapter-related helpers only trim semicolons and delegate, with no logging.
            return (_dbObject.CommandBuilder(sql.TrimEnd(';')));
        }
        /// <summary>
        /// 获取一个DataReader对象，用于只读操作,如果使用，不要忘记关闭！！！！
        /// </summary>
        /// <param name="sqlstr">SQL语句</param>
        /// <returns>返回一个DataReader对象</returns>
        public IDataReader GetDataReader(string sqlstr)
        {
            return (_dbObject.GetDataReader(sqlstr.TrimEnd(';')));
        }
        /// <summary>
        /// 获取一个DataReader对象，用于只读操作,如果使用，不要忘记关闭！！！！
        /// </summary>
        /// <param name="sqlstr">SQL语句</param>
        /// <param name="type">SQL命令类型</param>
        /// <returns></returns>
        public IDataReader GetDataReader(string sqlstr, CommandType type)
        {
            return (_dbObject.GetDataReader(sqlstr.TrimEnd(';'), type));
        }

        /// <summary>
        /// 据指定的SQL和方法，返回一个DbCommand对象
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="type">操作方法，可以为存储过程，或者语句</param>
        /// <returns>返回一个DbCommand对象</returns>
        public IDbCommand GetDbCommand(string sql, CommandType type)
        {
            return (_dbObject.GetDbCommand(sql.TrimEnd(';'), type));
        }
        /// <summary>
        /// 返回一个基础的适配器DataAdpter
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns></returns>
        public IDataAdapter GetDataAdpter(string sql)
        {
            return (_dbObject.GetDataAdpter(sql.TrimEnd(';')));
        }
        /// <summary>
        /// 获取数据库事务
        /// </summary>
        /// <returns></returns>
        public IDbTransaction GetDbTransaction()
        {
            // Returns the backend's transaction object as is. Unlike BeginTransaction, it leaves
            // AutoCloseConnection unchanged.
            return (_dbObject.GetDbTransaction());
        }
        /// <summary>
        ///开启事务，此后数据库连接不会自动关闭
        /// </summary>
        public void BeginTransaction()
        {
            // Transactions do not nest: a second call while one is active does nothing.
            if (IsTransactioning)
            {
                return;
            }
            // Auto-close must be off before the transaction starts, or the backend could close the
            // connection between statements. The returned transaction is discarded, and later
            // Commit() and RollBack() act through the backend.
            _dbObject.AutoCloseConnection = false;
            _dbObject.GetDbTransaction();
        }
        /// <summary>
        /// 返回一个IDbConnection对象
        /// </summary>
        /// <returns>返回一个IDbConnection对象</returns>
        public IDbConnection GetDbConnection()
        {
            return (_dbObject.GetDbConnection());
        }
        /// <summary>
        /// 提交一个事务，本操作会自动关闭数据库连接
        /// </summary>
        public void Commit()
        {
            // Outside a transaction this does nothing. Errors are rethrown, message only, only
            // when NeedThrowException is set; otherwise they are dropped.
            if (!IsTransactioning)
            {
                return;
            }
            try
            {
                _dbObject.Commit();
            }
            catch (Exception ex)
            {
                if (NeedThrowException)
                {
                    throw new Exception(ex.Message);
                }
            }
            finally
            {
                // The connection is closed whether or not the commit succeeds.
                CloseConnection();
            }
            // This line runs only when nothing was rethrown, so a rethrown commit error leaves
            // AutoCloseConnection false.
            _dbObject.AutoCloseConnection = true;
        }
        /// <summary>
        /// 提交指定事务，此后数据库连接恢复自动关闭
        /// </summary>
        /// <param name="trs">指定事务</param>
        public void Commit(IDbTransaction trs)
        {
            // The explicit-transaction overloads skip the IsTransactioning guard and do not close
            // the connection; they only restore auto-close after the backend call.
            _dbObject.Commit(trs);
            _dbObject.AutoCloseConnection = true;
        }
        /// <summary>
        /// 回滚指定事务，此后数据库连接恢复自动关闭
        /// </summary>
        /// <param name="trs">指定事务</param>
        public void RollBack(IDbTransaction trs)
        {
            _dbObject.RollBack(trs);
            _dbObject.AutoCloseConnection = true;
        }
        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollBack()
        {
            // Mirrors Commit: no-op outside a transaction, optional rethrow, connection closed in
            // finally, and auto-close restored only when nothing was rethrown.
            if (!IsTransactioning)
            {
                return;
            }
            try
            {
                _dbObject.RollBack();
            }
            catch (Exception ex)
            {
                if (NeedThrowException)
                {
                    throw new Exception(ex.Message);
                }
            }
            finally
            {
                CloseConnection();
            }
            _dbObject.AutoCloseConnection = true;
        }
        #endregion

        //OracleClient客户端管理相关//////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 检查Orcle客户端是否安装
        /// </summary>
        /// <returns>安装返回true</returns>
        public static bool CheckOrcleClient()
        {
            // Looks up ORACLE_HOME under HKLM\SOFTWARE\ORACLE. A missing key, an empty value or a
            // folder that does not exist gives false. A missing value throws on ToString, and the
            // catch turns that into false.
            string curkey = @"SOFTWARE\ORACLE";
            string HomePath = "";
            try
            {
                RegistryKey curReg = Registry.LocalMachine.OpenSubKey(curkey);
                if (curReg == null) return false;
                HomePath = curReg.GetValue("ORACLE_HOME").ToString();
                if (HomePath == "")
                {
                    curReg.Close();
                    return false;
                }
                else
                {
                    if (!Directory.Exists(HomePath))
                    {
                        curReg.Close();
                        return false;
                    }
                    else
                    {
                        curReg.Close();
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 测试是否可以通过OracleClient连接Oracle数据库
        /// </summary>
        /// <returns></returns>
        private bool CheckOracleDisUserClient()
        {
            // Success means the System.Data.OracleClient stack could open a real connection with
            // ConnStr. Any exception, such as a missing client, bad credentials or an unreachable
            // host, gives false.
            string curConnStr = ConnStr;
            try
            {
                OracleConnection conn = null;

                conn = new OracleConnection();
                conn.ConnectionString = curConnStr;

                conn.Open();
                conn.Close();
                conn.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 根据连接字符串分隔符“host”的位置解析服务器地址
        /// </summary>
        /// <param name="curStr">要进行解析的字符串</param>
        /// <param name="IndexOfPoint">跟连接字符串的分隔符“host”的位置</param>
        /// <returns>返回服务器地址，如果解析失败返回空</returns>
        private string GetOracleServeNameContent(string curStr, int IndexOfPoint)
        {
            // IndexOfPoint is where "host" starts, and 4 skips that word. For "(HOST =
            // dbhost)(PORT=1521)" the text after HOST trims to "= dbhost)(PORT=1521)". Dropping
            // "=" and cutting at ")" gives " dbhost", with the leading space kept.
            string SubStr = curStr.Substring(IndexOfPoint + 4).Trim();
            // If no '=' follows the keyword, or no ')' closes the value, the result is "".
            if (!SubStr.StartsWith("="))
            {
                return "";
            }

            SubStr = SubStr.Substring(1);
            int IndexOfEndPoint = SubStr.IndexOf(")");
            if (IndexOfEndPoint == -1)
            {
                return "";
            }

            SubStr = SubStr.Substring(0, IndexOfEndPoint);
            return SubStr;

        }
        /// <summary>
        /// 测试目标IP是否可以Ping通
        /// </summary>
        /// <param name="IPName">IP地址或者包含IP地址字符串</param>
        /// <returns></returns>
        private bool PingIP(string IPName)
        {
            // Sends one echo request with a 120 ms timeout and DontFragment set.
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            // Use the default Ttl value which is 128,
            // but change the fragmentation behavior.
            options.DontFragment = true;
            // Create a buffer of 32 bytes of data to be transmitted.
            string data = "sendData:goodgoodgoodgoodgoodgood";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            int timeout = 120;
            try
            {
                // Any send exception, such as an unresolvable name, and any non-success status
                // give false.
                PingReply reply = pingSender.Send(IPName, timeout, buffer);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;

        }

        /// <summary>
        /// 检测连接字符串是否不包含HOST服务地址
        /// </summary>
        /// <param name="ConnStr"></param>
        /// <returns>不包含返回true</returns>
        public static bool CheckOracleServeNameModule(string ConnStr)
        {
            // The match is a case-insensitive substring test. "Data Source=orcl" gives true, while
            // "(HOST=dbhost)" and even "Data Source=localhost/orcl" give false.
            int IndexConnStr = ConnStr.ToUpper().IndexOf("HOST");
            bool IsPingSucceed = true;
            if (IndexConnStr == -1)
            {
                IsPingSucceed = true;
            }
            else
            {
                IsPingSucceed = false;
            }
            return IsPingSucceed;
        }

        /// <summary>
        /// 获取对应的Oracle无客户端对象
        /// </summary>
        /// <param name="StrSql"></param>
        /// <returns></returns>
        public OracleDisUserClientRead GetOracleDisUserClientRead(string StrSql)
        {

            // Delegates without trimming or logging; the result depends on the backend
            // implementing this read.
            return _dbObject.GetOracleDisUserClientRead(StrSql);
        }
        /// <summary>
        /// 将SQL转化为计数用
        /// </summary>
        /// <param name="curSQL"></param>
        /// <returns></returns>
        private string GetSqlRecord(string curSQL)
        {
            int tmp;
            string curResult = "";
            // The lowercase copy is used only to find " from "; the rebuilt SQL is cut from
            // curSQL, so table and column casing is kept.
            string Sql = curSQL.ToLower();
            tmp = Sql.IndexOf(" from ");
            // With no " from ", IndexOf gives -1 and Substring throws, which GetSqlRecordCount
            // reports with the SQL in its message.
            curResult = Sql.Substring(0, tmp);
            if (curResult.IndexOf("(") == -1)
            {
                // A plain select list is replaced: "select a, b from t where x=1" becomes "select
                // count(*)  from t where x=1", with two spaces.
                curResult = "select count(*) " + curSQL.Substring(tmp);
            }
            else
            {
                if (curResult.IndexOf(")") > 0)
                {
                    curResult = "select count(*) " + curSQL.Substring(tmp);
                }
                else
                {
                    // A '(' with no ')' before the first " from " means that from is inside a
                    // subquery. "select x, (select y from t2) z from t" recurses on "t2) z from t"
                    // and gives "select count(*)  from t".
                    curResult = GetSqlRecord(curSQL.Substring(tmp + 6));
                }
            }

            //2018-09-18新增，解决统计时使用order by失败
            int curIndex = curResult.IndexOf(" order by ", StringComparison.InvariantCultureIgnoreCase);
            // Everything from the first " order by " on is dropped, so "select a from t order by
            // a" counts as "select count(*)  from t".
            if (curIndex > 0)
            {
                curResult = curResult.Substring(0, curIndex);
            }

            return curResult;
        }


        public TablePrimaryInfo GetSpecTablePrimaryInfo(string TableName)
        {
            // Uses a helper bound to this facade to read the primary key details of the named
            // table.
            UserSqlUpdateTableOpClass curUserSqlOp = new UserSqlUpdateTableOpClass(this, TableName);
            return curUserSqlOp.GetTablePrimaryInfo();
        }

        /// <summary>
        /// 替换Sql
        /// </summary>
        /// <param name="StrSql"></param>
        /// <param name="SQLParams"></param>
        /// <returns></returns>
        public string GetStrSql(string StrSql, SQLParams[] SQLParams)
        {
            // Substitutes the SQLParams into StrSql through SQLParameReplaceClass and returns the
            // resulting SQL text without running it.
            SQLParameReplaceClass curRepSQLClass = new SQLParameReplaceClass();
            return curRepSQLClass.OPSQL(StrSql, SQLParams, true);
        }



        /// <summary>
        /// 记录调试信息到程序目录下
        /// </summary>
        /// <param name="ex">调试信息</param>
        private void WriteDebugInfo(string ex)
        {
            // The switch-file path is computed once, but its existence is checked on every call,
            // so creating or deleting debug.db turns logging on or off while the program runs.
            if (string.IsNullOrEmpty(DebugInfoPath))
            {
                DebugInfoPath = GetCurPath() + "debug.db";
            }
            if (!File.Exists(DebugInfoPath))
                return;
            // Logs go into a folder per day named yyyy-MM-dd under the assembly folder, created on
            // first use that day.
            string curPath = GetCurPath() + "数据访问层调试\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\";
            if (!Directory.Exists(curPath))
            {
                Directory.CreateDirectory(curPath);
            }

            string curLog = "";
            // Only one mode tag is written, in the order driver-less, then Remoting, then web
            // service; ordinary backends get no prefix.
            if (IsDisUserOracleClient)
            {
                curLog += "使用无客户端模式|";
            }
            else if (IsRemotingSevice)
            {
                curLog += "使用Remoting模式|";
            }
            else if (IsUserWebService)
            {
                curLog += "使用Web服务模式|";
            }
            else
            {
                curLog = curLog ?? "";
            }

            WirteLogEx(curPath, curLog + ex);
        }

        /// <summary>
        /// 写指定文件
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="ex"></param>
        public void WirteLogEx(string Path, string ex)
        {
            // One file per database kind inside the given folder, so Path must already end with a
            // separator.
            string curPath = curDBKind.ToString() + ".txt";
            curPath = Path + curPath;
            // If the file cannot be created, the line is skipped silently rather than failing the
            // database call that triggered it.
            if (!CheckFile(curPath))
                return;
            FileStream fs = new FileStream(curPath, FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            // Each line is stamped with DateTime.Now in the current culture's format and appended
            // to the end of the file.
            ex = DateTime.Now.ToString() + "：" + ex;
            sw.WriteLine(ex);
            sw.Close();
            fs.Close();
            sw.Dispose();
            fs.Dispose();
        }

        /// <summary>
        /// 检查文件是否存在，并且可以创建
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <returns>可以创建返回true，否则返回false</returns>
        public bool CheckFile(string Path)
        {
            // Returns true when the file already exists or can be created; any creation error
            // returns false.
            if (!File.Exists(Path))
            {
                try
                {
                    FileStream fs = File.Create(Path);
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


        #endregion
    }
}
