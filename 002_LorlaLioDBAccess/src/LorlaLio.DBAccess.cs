/*
 * Extends DBAccess so that SQL text can be fetched by an identifier from a central SQL file and,
 * when SQLParams are given, filled in before it is passed to the base class's execute, query and
 * update methods. Each constructor first calls one of the base Init overloads, and picks the
 * overload with a web access path only when that path is non-empty. Constructors that take a SQL
 * file then build the OPSQLFile reader and, from that reader's curSet, the SQLParameReplaceClass.
 * Nearly every method runs the same pipeline: GetSpecSQL(ID), then an optional OPSQL substitution,
 * then the matching base call, whose result is returned unchanged. The ID-based methods need a
 * constructor that loaded a SQL file, and the SQLParams overloads need one that built the
 * replacer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Services.Protocols;
using System.IO;
using System.Data.Odbc;
using System.Data.Common;
namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 扩展的数据库类（集中存储SQL语句）
    /// </summary>
    [Serializable]
    public class DBAccessEx : DBAccess
    {
        /// <summary>
        /// Path of the central SQL file. Constructors that take SQLFilePath assign it, except the
        /// DBConfigStruct one; every other constructor leaves it null.
        /// </summary>
        private string m_curSQLFilePath;
        /// <summary>
        /// Reader that every Ex method and GetStrSql use to turn an ID into SQL text. It is created
        /// from SQLFilePath and the resolved DBKind. Constructors without a SQL file leave it null,
        /// and any ID-based call on such an instance then dereferences null.
        /// </summary>
        private OPSQLFile m_curOPSQLFile;
        /// <summary>
        /// Placeholder replacer used by every overload that takes SQLParams. It is built from the
        /// SQL file's curSet when a file is given and from an empty DataSet in the DBKind/ConnStr
        /// constructors. Constructors that only read a config path or take only a DBConfigStruct
        /// leave it null.
        /// </summary>
        private SQLParameReplaceClass m_SQLReplaceClass;

        /// <summary>
        /// 当前操作SQL总文件路径
        /// </summary>
        public string CurOpSQLFilePath
        {
            get
            {
                // Returns the path exactly as the constructor stored it, or null when the
                // constructor used did not record one.
                return this.m_curSQLFilePath;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DBAccessEx()
            : base()
        {
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">连接string</param>
        public DBAccessEx(string SQLFilePath, DBKind curDBKind, string ConnStr)
            : base()
        {
            this.m_curSQLFilePath = SQLFilePath;
            // Init runs before the SQL file objects are built because the replacer below reads the
            // base's curDBKind field, not the curDBKind argument.
            this.Init(curDBKind, ConnStr);
            // The reader is given the DBKind argument directly, so the SQL file is read with the
            // database kind the caller named.
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            // The replacer is built from the reader's curSet, so the reader must exist before this
            // line.
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">连接string</param>
        /// <param name="WebDBAccessPath">WebDBAccess处理文件路径</param>
        public DBAccessEx(string SQLFilePath, DBKind curDBKind, string ConnStr, string WebDBAccessPath)
            : base()
        {
            this.m_curSQLFilePath = SQLFilePath;
            // Same order as the three-argument constructor, except that Init also receives the web
            // access path.
            this.Init(curDBKind, ConnStr, WebDBAccessPath);
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">连接string</param>
        /// <param name="UsePooling">是否使用连接池</param>
        public DBAccessEx(string SQLFilePath, DBKind curDBKind, string ConnStr,bool UsePooling)
            : base()
        {
            this.m_curSQLFilePath = SQLFilePath;
            // Same order again, with the pooling flag passed to Init.
            this.Init(curDBKind, ConnStr, UsePooling);
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">连接string</param>
        public DBAccessEx(DBKind curDBKind, string ConnStr)
            : base()
        {
            // No SQL file is loaded here, so the reader stays null and only overloads that take
            // raw SQL text can be used.
            this.Init(curDBKind, ConnStr);
            // The replacer gets a new, empty DataSet because there is no SQL file. The raw-SQL
            // overloads that take SQLParams still have a replacer to call.
            this.m_SQLReplaceClass = new SQLParameReplaceClass(new DataSet(), this.curDBKind);
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="curDBKind">数据库类型</param>
        /// <param name="ConnStr">连接string</param>
        /// <param name="UsePooling">是否使用连接池</param>
        public DBAccessEx(DBKind curDBKind, string ConnStr, bool UsePooling)
            : base()
        {
            // Pooling variant of the previous constructor. It also leaves the SQL file reader null
            // and gives the replacer an empty DataSet.
            this.Init(curDBKind, ConnStr, UsePooling);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(new DataSet(), this.curDBKind);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="DBConfigPath">数据库配置文件路径</param>
        public DBAccessEx(string SQLFilePath, string DBConfigPath)
            : base()
        {
            // The config file is checked before anything is assigned, so a missing file throws a
            // plain Exception and no field is set.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            this.m_curSQLFilePath = SQLFilePath;
            ManageDBConfig curConfig = new ManageDBConfig(DBConfigPath);
            // DBKind.None is only an initial value; GetCurDBConnEx must overwrite it through the
            // out parameter.
            DBKind curDBKind = DBKind.None;
            string WebPath = "";
            // Returns the connection string and, through out parameters, the database kind and the
            // web access path read from the config.
            string curConn = curConfig.GetCurDBConnEx(out curDBKind,out WebPath);
            // A null or empty web path selects the direct Init overload, and any other value goes
            // to the web-path overload. The same rule holds in every config-based constructor.
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn);
            }
            else
            {
                this.Init(curDBKind, curConn, WebPath);
            }
            // The reader uses the kind read from the config, so the SQL file is opened only after
            // the config has been parsed and Init has run.
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="DBConfigPath">数据库配置文件路径</param>
        /// <param name="UsePooling">是否使用连接池</param>
        public DBAccessEx(string SQLFilePath, string DBConfigPath,bool UsePooling)
            : base()
        {
            // Same checks and order as the two-path constructor, with UsePooling forwarded to
            // whichever Init overload the web path selects.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            this.m_curSQLFilePath = SQLFilePath;
            ManageDBConfig curConfig = new ManageDBConfig(DBConfigPath);
            DBKind curDBKind = DBKind.None;
            string WebPath = "";
            string curConn = curConfig.GetCurDBConnEx(out curDBKind,out WebPath);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn,UsePooling);
            }
            else
            {
                this.Init(curDBKind, curConn,UsePooling,WebPath);
            }
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DBConfigPath">数据库配置文件路径</param>
        public DBAccessEx(string DBConfigPath)
            : base()
        {
            // Connection-only variant. After the same config check and Init choice, it creates
            // neither the SQL file reader nor the replacer, so none of the ID or SQLParams
            // overloads here can be used, only base-class members.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            ManageDBConfig curConfig = new ManageDBConfig(DBConfigPath);
            DBKind curDBKind = DBKind.None;
            string WebPath = "";
            string curConn = curConfig.GetCurDBConnEx(out curDBKind,out WebPath);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn);
            }
            else
            {
                this.Init(curDBKind, curConn,WebPath);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="DBConfigPath">数据库配置文件路径</param>
        /// <param name="UsePooling">是否使用连接池</param>
        public DBAccessEx(string DBConfigPath,bool UsePooling)
            : base()
        {
            // Pooling variant of the config-only constructor. It too leaves the reader and the
            // replacer null.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            ManageDBConfig curConfig = new ManageDBConfig(DBConfigPath);
            DBKind curDBKind = DBKind.None;
            string WebPath = "";
            string curConn = curConfig.GetCurDBConnEx(out curDBKind,out WebPath);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn,UsePooling);
            }
            else
            {
                this.Init(curDBKind, curConn,UsePooling,WebPath);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="DBConfigPath">数据库配置文件路径</param>
        /// <param name="ID">数据库信息节点ID</param>
        public DBAccessEx(string SQLFilePath, string DBConfigPath, string ID)
            : base()
        {
            // Same existence check as the other config constructors; it throws before
            // m_curSQLFilePath is stored.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            this.m_curSQLFilePath = SQLFilePath;
            DBKind curDBKind = DBKind.None;
            ManageDBConfig curConfig = new ManageDBConfig(DBConfigPath);
            string WebPath = "";
            // Uses the ID overload of GetCurDBConnEx, so the connection entry is chosen by ID
            // rather than by the lookup without an ID that the other constructors use.
            string curConn = curConfig.GetCurDBConnEx(ID, out curDBKind,out WebPath);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn);
            }
            else
            {
                this.Init(curDBKind, curConn, WebPath);
            }
            // As elsewhere, the SQL file is opened with the kind that came from the selected
            // config entry.
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        /// <param name="DBConfigPath">数据库配置文件路径</param>
        /// <param name="ID">数据库信息节点ID</param>
        /// <param name="UsePooling">是否使用连接池</param>
        public DBAccessEx(string SQLFilePath, string DBConfigPath, string ID, bool UsePooling)
            : base()
        {
            // Pooling variant of the ID-selected constructor, with the same order of config read,
            // Init, reader and replacer.
            if (!File.Exists(DBConfigPath))
            {
                throw new Exception("配置文件不存在，无法构造！");
            }
            this.m_curSQLFilePath = SQLFilePath;
            DBKind curDBKind = DBKind.None;
            ManageDBConfig curConfig = new ManageDBConfig(DBConfigPath);
            string WebPath = "";
            string curConn = curConfig.GetCurDBConnEx(ID, out curDBKind,out WebPath);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn, UsePooling);
            }
            else
            {
                // Pooling and web path both go to Init only when the selected entry has a
                // non-empty web path.
                this.Init(curDBKind, curConn, UsePooling, WebPath);
            }
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="m_DBConfigStruct">数据库配置结构</param>
        public DBAccessEx(DBConfigStruct m_DBConfigStruct)
            : base()
        {
            // Takes its settings from the struct instead of a file, so there is no File.Exists
            // check. No reader or replacer is built either.
            DBKind curDBKind = DBKind.None;
            // The web path is read from the struct before Init is chosen. Null or empty selects
            // the plain Init overload.
            string WebPath = m_DBConfigStruct.WebDBAccessPath;
            // GetCurDBConn returns the connection string and fills curDBKind through its out
            // parameter.
            string curConn = m_DBConfigStruct.GetCurDBConn(out curDBKind);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn);
            }
            else
            {
                this.Init(curDBKind, curConn, WebPath);
            }
        }

        /// <summary>
        /// DBAccessEx构造函数
        /// </summary>
        /// <param name="m_DBConfigStruct">数据库配置结构</param>
        /// <param name="SQLFilePath">SQL语句文件（集中）</param>
        public DBAccessEx(DBConfigStruct m_DBConfigStruct,string SQLFilePath)
            : base()
        {
            // Unlike the other SQL-file constructors, this one does not store SQLFilePath.
            // CurOpSQLFilePath therefore stays null even though the reader below is loaded.
            DBKind curDBKind = DBKind.None;
            string WebPath = m_DBConfigStruct.WebDBAccessPath;
            string curConn = m_DBConfigStruct.GetCurDBConn(out curDBKind);
            if (string.IsNullOrEmpty(WebPath))
            {
                this.Init(curDBKind, curConn);
            }
            else
            {
                this.Init(curDBKind, curConn, WebPath);
            }
            // The reader and replacer are built after Init, in the same order as the file-based
            // constructors.
            this.m_curOPSQLFile = new OPSQLFile(SQLFilePath, curDBKind);
            this.m_SQLReplaceClass = new SQLParameReplaceClass(this.m_curOPSQLFile.curSet, this.curDBKind);
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <returns>是否操作成功</returns>
        public bool ExecSqlEx(string ID)
        {
            // The reader resolves the ID to text, and that text goes straight to ExecSql without
            // an empty check. ExecSql's result is returned.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.ExecSql(StrSql);
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="Params">需要参数化的部分</param>
        /// <returns>是否操作成功</returns>
        public bool ExecSqlEx(string ID, SQLParams[] Params)
        {
            // The lookup must come first because the placeholders that OPSQL replaces are in the
            // stored text.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            // OPSQL returns the filled-in statement, which replaces the stored text before
            // execution.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.ExecSql(StrSql);
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <returns>满足条件的数据集</returns>
        public System.Data.DataSet GetDataSetEx(string ID)
        {
            // This is the only lookup in the class that checks for an empty result before running
            // the query.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            if (StrSql == "")
            {
                // The message is stored in the base's ErrMsg on both paths, so a caller that
                // receives null can read why.
                this.ErrMsg = "未能获取相关SQL语句。";
                // NeedThrowException decides between throwing an Exception with that message and
                // returning null.
                if (this.NeedThrowException)
                {
                    throw new Exception(this.ErrMsg);
                }
                else
                {
                    return null;
                }
            }
            return this.GetDataSet(StrSql);
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <param name="StrSql">sql语句</param>
        /// <param name="Params">参数部分</param>
        /// <returns>满足条件的数据集</returns>
        public System.Data.DataSet GetDataSet(string StrSql, SQLParams[] Params)
        {
            // Raw-SQL overload of the base GetDataSet. It only substitutes and does no file
            // lookup, so it also works after the DBKind/ConnStr constructors.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataSet(StrSql);
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="Params">参数部分</param>
        /// <returns>满足条件的数据集</returns>
        public System.Data.DataSet GetDataSetEx(string ID, SQLParams[] Params)
        {
            // Lookup, then substitution, then the base query. There is no empty check here, unlike
            // the one-argument GetDataSetEx.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataSet(StrSql);
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="ds">数据集</param>
        /// <returns>是否操作成功</returns>
        public bool GetDataSetEx(string ID, ref DataSet ds)
        {
            // The ref DataSet is passed on untouched; the base GetDataSet fills it and supplies
            // the returned flag.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.GetDataSet(StrSql, ref ds);
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="ds">数据集</param>
        /// <param name="Params">参数部分</param>
        /// <returns>是否操作成功</returns>
        public bool GetDataSetEx(string ID, ref DataSet ds, SQLParams[] Params)
        {
            // Same as the previous overload, with the SQLParams substituted before the ref DataSet
            // is handed to the base.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataSet(StrSql, ref ds);
        }

        /// <summary>
        /// 获取dataset
        /// </summary>
        /// <param name="StrSql">SQl语句</param>
        /// <param name="ds">数据集</param>
        /// <param name="Params">参数部分</param>
        /// <returns>是否操作成功</returns>
        public bool GetDataSet(string StrSql, ref DataSet ds, SQLParams[] Params)
        {
            // Raw-SQL form of the ref overload. Only substitution is added before the base call.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataSet(StrSql, ref ds);
        }

        /// <summary>
        /// 获取dataTable
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTableEx(string ID)
        {
            // No empty-SQL check here, so whatever the reader returns is passed to GetDataTable.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.GetDataTable(StrSql);
        }

        /// <summary>
        /// 获取dataTable
        /// </summary>
        /// <param name="StrSql">sql语句</param>
        /// <param name="Params">参数部分</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTable(string StrSql, SQLParams[] Params)
        {
            // Raw-SQL overload. It needs the replacer but not the SQL file reader.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataTable(StrSql);
        }

        /// <summary>
        /// 获取dataTable
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="Params">参数部分</param>
        /// <returns>数据表</returns>
        public System.Data.DataTable GetDataTableEx(string ID, SQLParams[] Params)
        {
            // ID lookup, substitution, then the base GetDataTable, in that order.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataTable(StrSql);
        }

        /// <summary>
        /// 获取dataTable
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="dt">数据表对象</param>
        /// <returns>是否操作成功</returns>
        public bool GetDataTableEx(string ID, ref DataTable dt)
        {
            // The ref DataTable goes through unchanged; the base method fills it and reports
            // success.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.GetDataTable(StrSql, ref dt);
        }

        /// <summary>
        /// 获取dataTable
        /// </summary>
        /// <param name="StrSql">sql语句</param>
        /// <param name="dt">数据表对象</param>
        /// <param name="Params">参数部分</param>
        /// <returns>是否操作成功</returns>
        public bool GetDataTable(string StrSql, ref DataTable dt, SQLParams[] Params)
        {
            // Substitutes into caller-supplied SQL and then uses the base ref overload.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataTable(StrSql, ref dt);
        }

        /// <summary>
        /// 获取dataTable
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="dt">数据表对象</param>
        /// <param name="Params">参数部分</param>
        /// <returns>是否操作成功</returns>
        public bool GetDataTableEx(string ID, ref DataTable dt, SQLParams[] Params)
        {
            // Combines the ID lookup and SQLParams substitution with the ref DataTable form.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.GetDataTable(StrSql, ref dt);
        }

        /// <summary>
        /// 更新dataset中所有数据表
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="ID">指定sql语句标识</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateSetEx(DataSet curSet, string ID)
        {
            // The looked-up SQL and the whole DataSet go to UpdateDateSet, and the base method
            // decides which tables are written.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.UpdateDateSet(curSet, StrSql);
        }

        /// <summary>
        /// 更新dataset中所有数据表
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="Params">参数部分</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateSetEx(DataSet curSet, string ID, SQLParams[] Params)
        {
            // Params are substituted before the update, so the base method receives a complete
            // statement.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.UpdateDateSet(curSet, StrSql);
        }

        /// <summary>
        /// 更新dataset中指定数据表
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="TableIndex">数据表索引</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateSetEx(DataSet curSet, string ID, int TableIndex)
        {
            // TableIndex is passed through without a range check, so out-of-range handling is left
            // to the base UpdateDateSet.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.UpdateDateSet(curSet,StrSql, TableIndex);
        }

        /// <summary>
        /// 更新dataset中指定数据表
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="Params">参数部分</param>
        /// <param name="TableIndex">数据表索引</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateSetEx(DataSet curSet, string ID, SQLParams[] Params, int TableIndex)
        {
            // Substitution happens before TableIndex is used, so the statement for the indexed
            // table is already complete.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.UpdateDateSet(curSet, StrSql,TableIndex);
        }

        /// <summary>
        /// 更新dataset中指定数据表
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="TableName">数据表名称</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateSetEx(DataSet curSet, string ID, string TableName)
        {
            // Same pipeline, with the target table chosen by TableName instead of by index.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.UpdateDateSet(curSet, StrSql, TableName);
        }

        /// <summary>
        /// 更新dataset中指定数据表
        /// </summary>
        /// <param name="curSet">数据集</param>
        /// <param name="ID">指定sql语句标识</param>
        /// <param name="Params">参数部分</param>
        /// <param name="TableName">数据表名称</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateSetEx(DataSet curSet, string ID, SQLParams[] Params,string TableName)
        {
            // Params are filled in first, then the named table is updated through the base method.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.UpdateDateSet(curSet, StrSql, TableName);
        }

        /// <summary>
        /// 更新dataTable
        /// </summary>
        /// <param name="curTable">数据表对象</param>
        /// <param name="ID">sql语句标识</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateTableEx(DataTable curTable, string ID)
        {
            // The ID's SQL is handed to the base UpdateDateTable along with the DataTable.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.UpdateDateTable(curTable, StrSql);
        }

        /// <summary>
        /// 更新dataTable
        /// </summary>
        /// <param name="curTable">数据表对象</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="Params">参数部分</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateTableEx(DataTable curTable, string ID, SQLParams[] Params)
        {
            // Substitution runs before the table update, as in the DataSet overloads.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.UpdateDateTable(curTable, StrSql);
        }

        /// <summary>
        /// 更新dataTable
        /// </summary>
        /// <param name="curTable">数据表对象</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="ValidPeriodInfo">记录有效性时间段信息</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateTableEx(DataTable curTable, string ID, DataValidTimePeriod ValidPeriodInfo)
        {
            // ValidPeriodInfo is forwarded unchanged; this class does nothing with it itself.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            return this.UpdateDateTable(curTable, StrSql, ValidPeriodInfo);
        }

        /// <summary>
        /// 更新dataTable
        /// </summary>
        /// <param name="curTable">数据表对象</param>
        /// <param name="ID">sql语句标识</param>
        /// <param name="Params">参数部分</param>
        /// <param name="ValidPeriodInfo">记录有效性时间段信息</param>
        /// <returns>是否操作成功</returns>
        public bool UpdateDateTableEx(DataTable curTable, string ID, SQLParams[] Params,DataValidTimePeriod ValidPeriodInfo)
        {
            // Lookup and substitution complete the statement before ValidPeriodInfo and the table
            // reach the base method.
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return this.UpdateDateTable(curTable, StrSql, ValidPeriodInfo);
        }

        /// <summary>
        /// 获取SQL语句
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <returns>SQL语句</returns>
        public string GetStrSql(string ID)
        {
            // Returns the stored text without calling OPSQL, so any placeholders in it remain.
            return this.m_curOPSQLFile.GetSpecSQL(ID);
        }

        /// <summary>
        /// 获取SQL语句
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="Params">参数化部分</param>
        /// <returns>SQL语句</returns>
        public string GetStrSql(string ID, SQLParams[] Params)
        {
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            // Uses the two-argument OPSQL, the same substitution every other SQLParams overload in
            // the class performs.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params);
            return StrSql;
        }

        /// <summary>
        /// 获取SQL语句
        /// </summary>
        /// <param name="ID">节点标识</param>
        /// <param name="Params">参数化部分</param>
        /// <param name="EmptyIgnore">存在参数值为空或null时是否忽略</param>
        /// <returns>SQL语句</returns>
        public string GetStrSql(string ID, SQLParams[] Params,bool EmptyIgnore)
        {
            string StrSql = this.m_curOPSQLFile.GetSpecSQL(ID);
            // EmptyIgnore goes only to this three-argument OPSQL; the two-argument OPSQL used
            // elsewhere in the class never receives it.
            StrSql = this.m_SQLReplaceClass.OPSQL(StrSql, Params,EmptyIgnore);
            return StrSql;
        }

        /// <summary>
        /// 获取填充了参数化部分的sql语句
        /// </summary>
        /// <param name="ParameStrSql">带参数的sql语句</param>
        /// <param name="Params">参数部分</param>
        /// <returns>完整的SQL语句</returns>
        public string GetOPParamStr(string ParameStrSql,SQLParams[] Params)
        {
            // Substitutes into caller-supplied text without touching the SQL file. It needs only
            // the replacer, which the DBKind/ConnStr constructors also build.
            return this.m_SQLReplaceClass.OPSQL(ParameStrSql, Params);
        }
    }
}
