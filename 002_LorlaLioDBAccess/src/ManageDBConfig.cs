/*
 * Turns rows of an XML table of connection profiles into connection strings or DBConfigStruct
 * objects for Oracle, SQL Server, MySQL, Access, SQLite, FileDb and industrial servers. Instance
 * methods pick one row from _DBConfigDt with DataTable.Select: either the row whose Default column
 * is '1', or the one whose TempleateName equals a given ID. They decrypt its fields with
 * MySecurity.SDecryptString and splice them into provider-specific text. When the file is absent,
 * unreadable or lacks the row, message boxes warn the user and LoadConfigFile may open
 * DBConfigForm to rebuild it. The static Save and Read encrypt and decrypt whole profile lists
 * against a file path, sharing the column layout from CreateNullDBConfigDt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// Each instance owns one file path and the DataTable read from it, and every instance lookup
    /// reads that table, so it must be loaded before GetCurDBConn and the similar methods run. The
    /// path constructor loads at once. The default constructor only fixes the path under the
    /// startup folder and leaves loading to GetDefaultRow or a later reload.
    /// </summary>
    public class ManageDBConfig
    {
        /// <summary>
        /// Same option text that GetOracleConnStr writes inline into both of its Oracle connection
        /// forms.
        /// </summary>
        public const string EncryptProcedureConnstr = "Workaround Oracle Bug 914652=true;";
        /// <summary>
        /// Full path of the XML profile file. LoadConfigFile reads it, may delete it, and hands it
        /// to DBConfigForm. The default constructor points it at DBConfig.bddb in the application's
        /// startup folder.
        /// </summary>
        private string _LocalFilePath = "";
        
        /// <summary>
        /// 当前连接的数据库类型
        /// </summary>
        private DBKind _CurDBKind = DBKind.None;

        /// <summary>
        /// 配置文件对象表
        /// </summary>
        private System.Data.DataTable _DBConfigDt;

        /// <summary>
        /// 读取默认构造函数
        /// </summary>
        public ManageDBConfig()
        {
            // Only the path is set here and _DBConfigDt stays null, so the file is not read until
            // something calls LoadConfigFile, which GetDefaultRow does when it finds the table
            // missing.
            this._LocalFilePath = "";
            this._CurDBKind = DBKind.None;
            //未指定配置文件时，在主目录下查询
            this._LocalFilePath = Application.StartupPath + "\\DBConfig.bddb";
        }

        /// <summary>
        /// 实例化配置文件对象
        /// </summary>
        /// <param name="DBConfigPath">配置文件路径</param>
        public ManageDBConfig(string DBConfigPath)
        {
            this._LocalFilePath = "";
            this._CurDBKind = DBKind.None;
            this._LocalFilePath = DBConfigPath;
            // Loading in the constructor means a missing or unreadable file can raise message
            // boxes and the DBConfigForm dialog while the object is being built; construction
            // completes whatever LoadConfigFile returns.
            LoadConfigFile();
        }

        #region 重载读取当前配置

        /// <summary>
        /// Resolves the default profile into a native connection string and reports its kind
        /// through curDBKind. curDBKind starts as None and stays None, with an empty result, when
        /// DbType decrypts to a name not in the switch. Each branch hands the same row to one
        /// private builder, so the format of the returned text is decided entirely by that builder.
        /// </summary>
        public string GetCurDBConn(out DBKind curDBKind)
        {
            curDBKind = DBKind.None;
            // DataTable.Select filter text. The Default column is compared as plain text '1',
            // which matches how Save writes that column, unencrypted.
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            // GetConnSectionByCondition fills CurDBConn with the first matching row and returns
            // false when none match.
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                // On a missing row the table is read again from disk, which may open DBConfigForm;
                // an empty string is returned when that reload reports failure.
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            // Decryption comes before lower-casing because DbType is stored encrypted, so 'Oracle'
            // and 'ORACLE' both select the Oracle branch.
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    // Columns.Contains guards tables with no UseODAC column, since indexing a
                    // missing column on a DataRow throws; such tables yield plain Oracle. With the
                    // column present, a decrypted value of exactly '1' selects OracleDisUserClient
                    // and any other value, including empty, selects Oracle.
                    if (this._DBConfigDt.Columns.Contains("UseODAC"))
                    {
                        if (MySecurity.SDecryptString(CurDBConn["UseODAC"].ToString()) == "1")
                            curDBKind = DBKind.OracleDisUserClient;//当ORACLE类型时，确认是否使用授权组件
                        else
                            curDBKind = DBKind.Oracle;
                    }
                    else curDBKind = DBKind.Oracle;
                    // Both Oracle kinds get their text from GetOracleConnStr; UseODAC changes only
                    // the reported kind, not the string.
                    retStr = GetOracleConnStr(CurDBConn);
                    break;
                // The stored type name 'msde' is the one that maps to SQLServer. A row typed
                // 'sqlserver' has no case and falls to default.
                case "msde":
                    curDBKind = DBKind.SQLServer;
                    retStr = GetSQLServerConnStr(CurDBConn);
                    break;
                case "mysql":
                    curDBKind = DBKind.MySQL;
                    retStr = GetMySQLServerConnStr(CurDBConn);
                    break;
                case "access":
                    curDBKind = DBKind.OLEDB;
                    retStr = GetAccessConnStr(CurDBConn);
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    retStr = GetSQLiteConnStr(CurDBConn);
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    retStr = GetFileDbConnStr(CurDBConn);
                    break;
                case "industrial":
                    curDBKind = DBKind.Industrial;
                    retStr = GetIndustrialSqlConnStr(CurDBConn);
                    break;
                // Unknown types leave curDBKind as None and return the empty retStr, so by the
                // result alone callers cannot tell this apart from a failed reload.
                default:
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// 根据ID读取数据库连接串
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="curDBKind"></param>
        /// <returns></returns>
        public string GetCurDBConn(string ID, out DBKind curDBKind)
        {
            // Same flow as the parameterless overload, but the row is chosen by TempleateName
            // instead of the Default flag. The switch differs in two ways. Oracle always maps to
            // DBKind.Oracle because UseODAC is not consulted. 'industrial' has no case, so such a
            // row returns an empty string with curDBKind None.
            curDBKind = DBKind.None;
            // EscapeFilterValue doubles single quotes so the ID stays inside the quoted literal:
            // an ID of O'Hara gives the filter TempleateName='O''Hara'. A null ID becomes an empty
            // literal and matches only rows whose TempleateName is an empty string.
            string DefaultStr = "TempleateName='" + EscapeFilterValue(ID) + "'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    curDBKind = DBKind.Oracle;
                    retStr = GetOracleConnStr(CurDBConn);
                    break;
                case "msde":
                    curDBKind = DBKind.SQLServer;
                    retStr = GetSQLServerConnStr(CurDBConn);
                    break;
                case "mysql":
                    curDBKind = DBKind.MySQL;
                    retStr = GetMySQLServerConnStr(CurDBConn);
                    break;
                case "access":
                    curDBKind = DBKind.OLEDB;
                    retStr = GetAccessConnStr(CurDBConn);
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    retStr = GetSQLiteConnStr(CurDBConn);
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    retStr = GetFileDbConnStr(CurDBConn);
                    break;
                default:
                    break;
            }
            return retStr;
        }

        #endregion

        #region 获取当前数据库配置扩展参数

        /// <summary>
        /// Default-row variant that uses the same switch and builders as GetCurDBConn and also
        /// returns the decrypted WebDBAccessPath. Out parameters must be assigned on every return
        /// path, so the early return sets WebDBAccessPath to an empty string.
        /// </summary>
        public string GetCurDBConnEx(out DBKind curDBKind, out string WebDBAccessPath)
        {
            curDBKind = DBKind.None;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile())
                {
                    WebDBAccessPath = "";
                    return ""; //如果仍然出错，则返回空值
                }
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    if (this._DBConfigDt.Columns.Contains("UseODAC"))
                    {
                        if (MySecurity.SDecryptString(CurDBConn["UseODAC"].ToString()) == "1")
                            curDBKind = DBKind.OracleDisUserClient;//当ORACLE类型时，确认是否使用授权组件
                        else
                            curDBKind = DBKind.Oracle;
                    }
                    else curDBKind = DBKind.Oracle;
                    retStr = GetOracleConnStr(CurDBConn);
                    break;
                case "msde":
                    curDBKind = DBKind.SQLServer;
                    retStr = GetSQLServerConnStr(CurDBConn);
                    break;
                case "mysql":
                    curDBKind = DBKind.MySQL;
                    retStr = GetMySQLServerConnStr(CurDBConn);
                    break;
                case "access":
                    curDBKind = DBKind.OLEDB;
                    retStr = GetAccessConnStr(CurDBConn);
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    retStr = GetSQLiteConnStr(CurDBConn);
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    retStr = GetFileDbConnStr(CurDBConn);
                    break;
                case "industrial":
                    curDBKind = DBKind.Industrial;
                    retStr = GetIndustrialSqlConnStr(CurDBConn);
                    break;
                default:
                    break;
            }

            #region Web数据库访问地址

            // Indexing this column does not throw for files written without it, because
            // LoadConfigFile adds WebDBAccessPath when missing. The added cells are DBNull, whose
            // ToString gives an empty string.
            string webDBaccessPath = CurDBConn["WebDBAccessPath"].ToString();
            webDBaccessPath = MySecurity.SDecryptString(webDBaccessPath);
            WebDBAccessPath = webDBaccessPath;
            #endregion
            return retStr;
        }

        /// <summary>
        /// ID-selected variant of GetCurDBConnEx. Here a failed lookup always returns an empty
        /// string with an empty WebDBAccessPath, whether or not the reload succeeds. Oracle is not
        /// checked for UseODAC, but 'industrial' is handled.
        /// </summary>
        public string GetCurDBConnEx(string ID, out DBKind curDBKind, out string WebDBAccessPath)
        {
            curDBKind = DBKind.None;
            string DefaultStr = "TempleateName='" + EscapeFilterValue(ID) + "'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile())
                {
                    WebDBAccessPath = "";
                    return ""; //如果仍然出错，则返回空值
                }
                else
                {
                    curDBKind = DBKind.None;
                    WebDBAccessPath="";
                    return ""; //如果仍然出错，则返回空值
                }
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    curDBKind = DBKind.Oracle;
                    retStr = GetOracleConnStr(CurDBConn);
                    break;
                case "msde":
                    curDBKind = DBKind.SQLServer;
                    retStr = GetSQLServerConnStr(CurDBConn);
                    break;
                case "mysql":
                    curDBKind = DBKind.MySQL;
                    retStr = GetMySQLServerConnStr(CurDBConn);
                    break;
                case "access":
                    curDBKind = DBKind.OLEDB;
                    retStr = GetAccessConnStr(CurDBConn);
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    retStr = GetSQLiteConnStr(CurDBConn);
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    retStr = GetFileDbConnStr(CurDBConn);
                    break;
                case "industrial":
                    curDBKind = DBKind.Industrial;
                    retStr = GetIndustrialSqlConnStr(CurDBConn);
                    break;
                default:
                    break;
            }

            #region Web数据库访问地址

            string webDBaccessPath = CurDBConn["WebDBAccessPath"].ToString();
            webDBaccessPath = MySecurity.SDecryptString(webDBaccessPath);
            WebDBAccessPath = webDBaccessPath;
            #endregion
            return retStr;
        }
        #endregion

        #region 获取OleDB连接串
        /// <summary>
        /// 获取当前OleDB连接串，即以OleDB方式连接时数据库的连接串。
        /// 对于网络访问:如果数据库类型不存在，将返回空字符串
        /// </summary>
        /// <returns></returns>
        public string GetCurOleDBConn(out DBKind curDBKind)
        {
            // Returns an OLE DB style string for the default row. Oracle and msde rows are handed
            // to GetCommonOLEDBConnStr, which performs its own Default='1' lookup and chooses the
            // provider. Access, SQLite and FileDb rows reuse the native builders. MySQL and
            // industrial rows have no case and yield an empty string with curDBKind None.
            curDBKind = DBKind.None;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    curDBKind = DBKind.Oracle;
                    retStr = GetCommonOLEDBConnStr();
                    break;
                case "msde":
                    curDBKind = DBKind.SQLServer;
                    retStr = GetCommonOLEDBConnStr();
                    break;
                // Access goes through GetAccessConnStr here, so a relative stored path is prefixed
                // with the startup folder before the provider string is built.
                case "access":
                    curDBKind = DBKind.OLEDB;
                    retStr = GetAccessConnStr(CurDBConn);
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    retStr = GetSQLiteConnStr(CurDBConn);
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    retStr = GetFileDbConnStr(CurDBConn);
                    break;
                default:
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Same switch as the parameterless GetCurOleDBConn, keyed on the row whose TempleateName
        /// matches the escaped ID.
        /// </summary>
        public string GetCurOleDBConn(string ID, out DBKind curDBKind)
        {
            curDBKind = DBKind.None;
            string DefaultStr = "TempleateName='" + EscapeFilterValue(ID) + "'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    curDBKind = DBKind.Oracle;
                    retStr = GetCommonOLEDBConnStr();
                    break;
                case "msde":
                    curDBKind = DBKind.SQLServer;
                    retStr = GetCommonOLEDBConnStr();
                    break;
                case "access":
                    curDBKind = DBKind.OLEDB;
                    retStr = GetAccessConnStr(CurDBConn);
                    break;
                case "sqlite":
                    curDBKind = DBKind.SQLite;
                    retStr = GetSQLiteConnStr(CurDBConn);
                    break;
                case "filedb":
                    curDBKind = DBKind.FileDb;
                    retStr = GetFileDbConnStr(CurDBConn);
                    break;
                default:
                    break;
            }
            return retStr;
        }
        #endregion

        #region 获取Oracle当前连接串
        /// <summary>
        /// 获取当前获取当前返回Oracle的OleDB连接串
        /// 对于网络访问:如果数据库类型不存在，将返回空字符串
        /// </summary>
        /// <returns></returns>
        public string GetOracleOLEDBConnStr()
        {
            // Resets the instance field _CurDBKind to None; this method records no kind and only
            // returns text.
            this._CurDBKind = DBKind.None;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            // A stored ServerNameMode of '0' selects a full TNS descriptor built from host, port
            // and service name. Any other value treats DbLocalServer as a net service name and
            // leaves Port and DbDataBaseName unused.
            if (CurDBConn["ServerNameMode"].ToString() == "0")
            {
                // Example with decrypted host dbhost, port 1521, name svc, user u, password p:
                // Provider=OraOLEDB.Oracle.1;Data
                // Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=svc)));User
                // Id=u;Password=p;
                retStr = "Provider=OraOLEDB.Oracle.1;";
                retStr += "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ")(PORT=";
                retStr += MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                retStr += ")))";
                retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                retStr += ")));User Id=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                retStr += ";";
            }
            else
            {
                // Alias form, where Data Source takes DbLocalServer as it decrypts. With alias
                // tns1 it gives Provider=OraOLEDB.Oracle;Persist Security Info=False;Data
                // Source=tns1;User Id=u;Password=p;
                retStr = "Provider=OraOLEDB.Oracle;Persist Security Info=False;Data Source=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ";User Id=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString()) + ";";
            }
            return retStr;
        }

        /// <summary>
        /// Builds the same two OraOLEDB forms as GetOracleOLEDBConnStr, from the row whose
        /// TempleateName matches the escaped ID.
        /// </summary>
        public string GetOracleOLEDBConnStr(string ID)
        {
            this._CurDBKind = DBKind.None;
            string DefaultStr = "TempleateName='" + EscapeFilterValue(ID) + "'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = MySecurity.SDecryptString(CurDBConn["DbType"].ToString());
            if (CurDBConn["ServerNameMode"].ToString() == "0")
            {
                retStr = "Provider=OraOLEDB.Oracle.1;";
                retStr += "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ")(PORT=";
                retStr += MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                retStr += ")))";
                retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                retStr += ")));User Id=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                retStr += ";";
            }
            else
            {
                retStr = "Provider=OraOLEDB.Oracle;Persist Security Info=False;Data Source=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ";User Id=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString()) + ";";
            }
            return retStr;
        }

        /// <summary>
        /// Branches the other way round from the OLE DB builder. ServerNameMode '1' gives a
        /// provider-less Data Source alias string, and every other value, including '0' and empty,
        /// gives the OraOLEDB.Oracle.1 descriptor string. Neither form carries the Workaround
        /// option, and the descriptor always names the database with SERVICE_NAME.
        /// </summary>
        public string GetOracleOracleConnStr()
        {
            this._CurDBKind = DBKind.None;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = MySecurity.SDecryptString(CurDBConn["DbType"].ToString());
            // Example for mode '1' with alias tns1, user u, password p: Data Source=tns1;User
            // ID=u;password=p;
            if (CurDBConn["ServerNameMode"].ToString() == "1")
            {
                retStr = "Data Source=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ";User ID=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                retStr += ";";
            }
            else
            {
                retStr = "Provider=OraOLEDB.Oracle.1;";
                retStr += "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ")(PORT=";
                retStr += MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                retStr += ")))";
                retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                retStr += ")));User Id=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                retStr += ";";
            }
            return retStr;
        }

        /// <summary>
        /// ID-selected version of GetOracleOracleConnStr with the same two output forms.
        /// </summary>
        public string GetOracleOracleConnStr(string ID)
        {
            this._CurDBKind = DBKind.None;
            string DefaultStr = "TempleateName='" + EscapeFilterValue(ID) + "'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = MySecurity.SDecryptString(CurDBConn["DbType"].ToString());
            
            if (CurDBConn["ServerNameMode"].ToString() == "1")
            {
                retStr = "Data Source=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ";User ID=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                retStr += ";";
            }
            else
            {
                retStr = "Provider=OraOLEDB.Oracle.1;";
                retStr += "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                retStr += ")(PORT=";
                retStr += MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                retStr += ")))";
                retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                retStr += ")));User Id=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                retStr += ";Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                retStr += ";";
            }

            return retStr;
        }

        #endregion

        #region 读写数据库配置文件

        /// <summary>
        /// 连接数据库配置
        /// </summary>
        public void DBConnConfig()
        {
            // ShowDialog blocks until the user closes the form. A form shown modally is not
            // disposed on close, so Dispose is called explicitly afterwards.
            DBConfigForm dbconfrm = new DBConfigForm();
            dbconfrm.ShowDialog();
            dbconfrm.Dispose();
        }

        /// <summary>
        /// 连接数据库配置
        /// </summary>
        public void DBConnConfig(string DBConfigPath)
        {
            // Passes the given path so the form works on that file; this method does not reload
            // _DBConfigDt afterwards.
            DBConfigForm dbconfrm = new DBConfigForm(DBConfigPath);
            dbconfrm.ShowDialog();
            dbconfrm.Dispose();
        }

        /// <summary>
        /// 获取为配置文件中的默认表
        /// </summary>
        /// <returns></returns>
        private DataRow GetDefaultRow()
        {
            // Loads the table on first use, since the default constructor leaves it null; returns
            // null when LoadConfigFile reports failure.
            if (this._DBConfigDt == null)
                if (!this.LoadConfigFile())
                    return null;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            // A missing default row is not followed by a reload here: the warning is shown and
            // null returned.
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                return null;
            }
            else
                return CurDBConn;
        }



        /// <summary>
        /// 读取或重新读取本地配置文件
        /// </summary>
        /// <returns>返回操作成功或失败</returns>
        private bool LoadConfigFile()
        {
            // Reads the profile file into a fresh DataTable and uses DBConfigForm to create or
            // rebuild the file when needed. Returns false when the user cancels the first prompt,
            // or when no file exists at the end, and true after a successful read. Callers treat
            // false as a reason to return an empty result.
            string cfp = this._LocalFilePath;
            if (!System.IO.File.Exists(cfp))
            {
                // ShowMessageEx returns false only for Cancel, so declining here stops before any
                // read and leaves _DBConfigDt as it was.
                if (!this.ShowMessageEx("数据库连接尚未配置，或被意外删除，是否重新启动数据库配置？"))
                    return false;
                else
                {
                    // The form receives the same path, so whatever it saves is what ReadXml reads
                    // next. If it closes without writing, ReadXml below throws for the missing
                    // file, and the catch path shows the corrupt-file message and offers the form
                    // again.
                    DBConfigForm dbcf = new DBConfigForm(cfp);
                    dbcf.ShowDialog();
                    dbcf.Dispose();
                }
            }
            //从XML中读取数据
            try
            {
                // A new table replaces the old one before reading, so a failed read leaves
                // _DBConfigDt without its previous contents.
                this._DBConfigDt = new DataTable();
                // DataTable.ReadXml cannot infer a schema, so the file must carry the inline
                // schema that Save writes with XmlWriteMode.WriteSchema; a schema-less file ends
                // up in the catch block.
                this._DBConfigDt.ReadXml(cfp);
                // Files lacking WebDBAccessPath get the column added in memory only, which lets
                // the Ex methods and GetDBConfigStruct index it.
                if (!this._DBConfigDt.Columns.Contains("WebDBAccessPath"))
                {
                    this._DBConfigDt.Columns.Add(new DataColumn("WebDBAccessPath", typeof(string)));
                }

            }
            catch (System.Exception)
            {

                // The unreadable file is deleted before the form opens, so the form starts with no
                // file at this path.
                this.ShowMessage("载入配置文件出错，可能文件被破坏，请重新添写！");
                if (System.IO.File.Exists(cfp)) System.IO.File.Delete(cfp);
                //重建配置文件
                DBConfigForm dbcf = new DBConfigForm(cfp);
                // After a rebuild the method calls itself. Each pass that still fails to parse
                // deletes the file and reopens the form, and the chain ends when a read succeeds
                // or the form leaves no file behind.
                dbcf.ShowDialog();
                dbcf.Dispose();
                //读入重建的配置文件
                if (System.IO.File.Exists(cfp)) return this.LoadConfigFile();
            }

            // A read failure reaches this only when the dialog was closed without writing a file.
            if (!System.IO.File.Exists(cfp)) return false; //如果仍然出错，则返回空值

            // Reached when ReadXml completed without throwing and the file is still present.
            return true;
        }
        /// <summary>
        /// 显示提示对话框
        /// </summary>
        private void ShowMessage(string Msg)
        {
            // OK-only warning box with the caption 确认, which blocks the caller until dismissed.
            MessageBox.Show(Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 重新载入配置文件，提示是否修改并重新启动配置文件
        /// </summary>
        /// <returns>返回用户选择状态</returns>
        private bool ShowMessageEx(string Msg)
        {
            // Maps the OK/Cancel box to a bool: Cancel gives false and OK gives true. Closing the
            // box with Esc or the title-bar button also returns Cancel for this button set, so
            // that counts as declining.
            if (MessageBox.Show(Msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Cancel)
                return false;
            else return true;
        }

        /// <summary>
        /// Runs a DataTable.Select filter and copies the first matching row into dr. When several
        /// rows match, for example two rows with Default '1', the first row Select returns wins and
        /// the rest are ignored. When nothing matches, dr keeps the caller's value. ID-based
        /// callers escape quotes first with EscapeFilterValue so a quote in the ID cannot end the
        /// literal early.
        /// </summary>
        private bool GetConnSectionByCondition(ref DataRow dr, string StrCondition)
        {
            DataRow[] ds = this._DBConfigDt.Select(StrCondition);
            if (ds.Length == 0) return false;
            else dr = ds[0];
            return true;

        }

        /// <summary>
        /// 转义筛选条件中的单引号
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote, the escape that DataTable filter literals use, and maps
            // null to an empty string; for example ab'c becomes ab''c.
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion

        #region 获取连接串私有方法

        /// <summary>
        /// 获取当前的Oracle连接串
        /// </summary>
        /// <param name="dr">以DataRow传入默认的配置参数</param>
        /// <returns>返回Oracle连接串</returns>
        private string GetOracleConnStr(DataRow dr)
        {
            // Builds the native Oracle string from the row it is given instead of looking one up.
            // ServerNameMode is decrypted before the '1' test. Mode '1' gives Data
            // Source=alias;Workaround Oracle Bug 914652=true;User ID=u;password=p; and any other
            // mode gives the TCP descriptor.
            string retStr = "";
            if (MySecurity.SDecryptString(dr["ServerNameMode"].ToString()) == "1")
                retStr = "Data Source="
                    + MySecurity.SDecryptString(dr["DbLocalServer"].ToString())
                    + ";Workaround Oracle Bug 914652=true;User ID="
                    + MySecurity.SDecryptString(dr["DbUserName"].ToString())
                    + ";password=" + MySecurity.SDecryptString(dr["DbUserPwd"].ToString()) + ";";
            else
            {
                retStr = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST="
                    + MySecurity.SDecryptString(dr["DbLocalServer"].ToString()) + ")(PORT="
                    + MySecurity.SDecryptString(dr["Port"].ToString()) + ")))";
                // When the table has no SID column, or the decrypted SID is not '1', the
                // descriptor names the database with SERVICE_NAME. A decrypted SID of '1' switches
                // it to SID=, so DbDataBaseName is sent as an instance identifier.
                if (!this._DBConfigDt.Columns.Contains("SID"))
                    retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                else
                {
                    if (MySecurity.SDecryptString(dr["SID"].ToString()) == "1")
                        retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
                    else
                        retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                }
                // Example with host dbhost, port 1521, name svc, SID not '1', user u, password p:
                // Data
                // Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=svc)));Workaround
                // Oracle Bug 914652=true;User ID=u;Password=p;
                retStr += MySecurity.SDecryptString(dr["DbDataBaseName"].ToString())
                    + ")));Workaround Oracle Bug 914652=true;User ID="
                    + MySecurity.SDecryptString(dr["DbUserName"].ToString())
                    + ";Password=" + MySecurity.SDecryptString(dr["DbUserPwd"].ToString()) + ";";
            }
            return retStr;
        }


        /// <summary>
        /// 获取Access连接串
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetAccessConnStr(DataRow dr)
        {
            // Resolves the stored file location, picks the OLE DB provider from its extension, and
            // appends the password option even when the password is empty.
            string retStr = "";

            string storagePath = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
            // The '..' case and any other non-rooted path both get the startup folder prefixed.
            // With startup folder C:\App, a stored ..\data\a.mdb becomes C:\App\..\data\a.mdb and
            // data\a.mdb becomes C:\App\data\a.mdb. Rooted paths such as D:\x.mdb are kept. The
            // tests use the trimmed text, but the value kept or prefixed is the untrimmed one.
            if (storagePath.Trim().StartsWith(".."))//当以数据库查询条件为“..”时，表示直接使用上一级目录
            {
                storagePath = Application.StartupPath + "\\" + storagePath;
            }
            else if (!System.IO.Path.IsPathRooted(storagePath.Trim()))
            {
                //如果不是按绝对驱动器，则从启动目录开始查找
                storagePath = Application.StartupPath + "\\" + storagePath;
            }

            // A case-insensitive .accdb ending selects the ACE 12.0 provider. Every other name,
            // including .mdb or no extension, uses Jet 4.0.
            if (storagePath.EndsWith(".accdb", StringComparison.CurrentCultureIgnoreCase))
            {
                retStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
            }
            else
            {
                retStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            }
            retStr += storagePath;
            // Example for C:\App\a.mdb with password pw: Provider=Microsoft.Jet.OLEDB.4.0;Data
            // Source=C:\App\a.mdb;Persist Security Info=False;Jet OLEDB:Database Password=pw, with
            // no trailing semicolon.
            retStr += ";Persist Security Info=False;Jet OLEDB:Database Password=";
            retStr += MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
            return retStr;
        }

        /// <summary>
        /// Returns no key=value string, only the resolved file path, optionally followed by '|' and
        /// the password. Path resolution matches GetAccessConnStr, so data\a.db with password pw
        /// under C:\App gives C:\App\data\a.db|pw.
        /// </summary>
        private string GetSQLiteConnStr(DataRow dr)
        {
            string retStr = "";

            string storagePath = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
            if (storagePath.Trim().StartsWith(".."))//当以数据库查询条件为“..”时，表示直接使用上一级目录
            {
                storagePath = Application.StartupPath + "\\" + storagePath;
            }
            else if (!System.IO.Path.IsPathRooted(storagePath.Trim()))
            {
                //如果不是按绝对驱动器，则从启动目录开始查找
                storagePath = Application.StartupPath + "\\" + storagePath;
            }

            retStr = storagePath;
            // The emptiness test uses the stored, still-encrypted value, and only when that is
            // non-empty is the decrypted password appended. A row with an empty DbUserPwd yields
            // the bare path.
            string dbpwd = dr["DbUserPwd"].ToString();
            if (!string.IsNullOrEmpty(dbpwd))
            {
                //加密并指定数据库密码
                retStr += "|" + MySecurity.SDecryptString(dbpwd);
            }

            return retStr;
        }

        /// <summary>
        /// 获取FileDb连接串
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetFileDbConnStr(DataRow dr)
        {
            // Returns only the resolved path, with the same '..', relative and rooted handling as
            // the Access and SQLite builders; FileDb rows use no other column.
            string retStr = "";

            string storagePath = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
            if (storagePath.Trim().StartsWith(".."))//当以数据库查询条件为“..”时，表示直接使用上一级目录
            {
                storagePath = Application.StartupPath + "\\" + storagePath;
            }
            else if (!System.IO.Path.IsPathRooted(storagePath.Trim()))
            {
                //如果不是按绝对驱动器，则从启动目录开始查找
                storagePath = Application.StartupPath + "\\" + storagePath;
            }

            retStr = storagePath;
            return retStr;
        }

        /// <summary>
        /// 获取SQL Sever连接串
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetSQLServerConnStr(DataRow dr)
        {
            // Example with server dbhost, user u, password p, database d:
            // Server=dbhost;uid=u;pwd=p;database=d, with no trailing semicolon. No port column is
            // read for SQL Server.
            string retStr = "";
            retStr += "Server=" + MySecurity.SDecryptString(dr["DbLocalServer"].ToString()) + ";uid="
                + MySecurity.SDecryptString(dr["DbUserName"].ToString()) + ";pwd="
                + MySecurity.SDecryptString(dr["DbUserPwd"].ToString()) + ";database=" + MySecurity.SDecryptString(dr["DbDataBaseName"].ToString());
            return retStr;
        }

        /// <summary>
        /// 获取连接MySQL服务器串
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetMySQLServerConnStr(DataRow dr)
        {
            string retStr = "";
            // An empty decrypted port leaves the Port option out entirely. With port 3307 the text
            // becomes Server=dbhost;Port=3307;uid=u;pwd=p;database=d.
            string port = MySecurity.SDecryptString(dr["Port"].ToString());
            retStr += "Server=" + MySecurity.SDecryptString(dr["DbLocalServer"].ToString()) + (port == "" ? "" : ";Port=" + port) + ";uid="
                + MySecurity.SDecryptString(dr["DbUserName"].ToString()) + ";pwd="
                + MySecurity.SDecryptString(dr["DbUserPwd"].ToString()) + ";database=" + MySecurity.SDecryptString(dr["DbDataBaseName"].ToString());
            return retStr;

        }

        /// <summary>
        /// 获取连接工控数据库服务器的连接串
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetIndustrialSqlConnStr(DataRow dr)
        {
            // Packs six decrypted fields into one pipe-separated string in a fixed order: user,
            // password, server, port, database name, WebDBAccessPath. For example
            // u|p|dbhost|4000|db1| ends in a bare '|' when the web path is empty. Values are not
            // escaped, so a '|' inside any of them adds an extra separator.
            string retStr = "";

            retStr += MySecurity.SDecryptString(dr["DbUserName"].ToString());
            retStr += "|";
            retStr += MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
            retStr += "|";
            retStr += MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
            retStr += "|";
            retStr += MySecurity.SDecryptString(dr["Port"].ToString());
            retStr += "|";
            retStr += MySecurity.SDecryptString(dr["DbDataBaseName"].ToString());
            retStr += "|";
            retStr += MySecurity.SDecryptString(dr["WebDBAccessPath"].ToString());

            return retStr;
        }

        /// <summary>
        /// 获取通用的OLEDB连接串
        /// </summary>
        /// <returns></returns>
        private string GetCommonOLEDBConnStr()
        {
            // Looks up the Default='1' row itself, independent of any row its caller holds, and
            // builds an OLE DB string whose provider depends on the decrypted DbType.
            // GetCurOleDBConn calls it for Oracle and msde rows. Its Access and SQLite branches
            // use the trimmed stored path without the startup-folder prefix that the native
            // builders apply.
            this._CurDBKind = DBKind.None;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string curDBKindStr = MySecurity.SDecryptString(CurDBConn["DbType"].ToString());
            if (curDBKindStr.ToLower() == "oracle")
            {
                // ServerNameMode '0' gives the OraOLEDB.Oracle.1 descriptor form. Any other value
                // gives an alias string that also appends database= with the decrypted
                // DbDataBaseName.
                if (CurDBConn["ServerNameMode"].ToString() == "0")
                {
                    retStr = "Provider=OraOLEDB.Oracle.1;";
                    retStr += "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    retStr += ")(PORT=";
                    retStr += MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                    retStr += ")))";
                    retStr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    retStr += ")));User Id=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    retStr += ";Password=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    retStr += ";";
                }
                else
                {
                    retStr = "Provider=OraOLEDB.Oracle;Data Source=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    retStr += ";User Id=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    retStr += ";Password=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    retStr += ";database=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                }
            }
            else if (curDBKindStr.ToLower() == "msde")
            {
                // IsMSDE2005 '1' selects the SQLNCLI provider with Server, Uid, Pwd and Database
                // keys. Any other value, or no such column in the table, selects sqloledb with
                // Data Source, User Id, Password and database keys. The Columns.Contains check
                // avoids indexing a column the file does not have.
                if (this._DBConfigDt.Columns.Contains("IsMSDE2005"))
                {
                    if (CurDBConn["IsMSDE2005"].ToString() == "1")
                    {
                        retStr = "Provider=SQLNCLI;Server=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                        retStr += ";Uid=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                        retStr += ";Pwd=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                        retStr += ";Database=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    }
                    else
                    {
                        retStr = "Provider=sqloledb;Data Source=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                        retStr += ";User Id=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                        retStr += ";Password=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                        retStr += ";database=";
                        retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    }
                }
                else
                {
                    retStr = "Provider=sqloledb;Data Source=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    retStr += ";User Id=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    retStr += ";Password=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    retStr += ";database=";
                    retStr += MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                }
            }
            else if (curDBKindStr.ToLower() == "access")
            {
                string storagePath = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString()).Trim();
                if (storagePath.EndsWith(".accdb", StringComparison.CurrentCultureIgnoreCase))
                {
                    retStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
                }
                else
                {
                    retStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
                }
                retStr += storagePath;
                retStr += ";Persist Security Info=False;Jet OLEDB:Database Password=";
                retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
            }
            else if (curDBKindStr.ToLower() == "sqlite")
            {
                // SQLite gives path|password when the decrypted password is non-empty, and
                // otherwise the bare trimmed path.
                string storagePath = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString()).Trim();
                retStr = storagePath;
                if (!string.IsNullOrEmpty(MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString())))
                    retStr += "|" + MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
            }
            else ShowMessage("异常状态，不应出现，在OPLocalConfigFile.cs文件中。");
            // Any other DbType, mysql included, reaches this with retStr still empty after the
            // warning box.
            return retStr;
        }

        /// <summary>
        /// 获取默认配置的Access OleDB连接串
        /// </summary>
        /// <returns></returns>
        private string GetAccessOLEDBConnStr()
        {
            // Builds the Access OLE DB string for the default row without any startup-folder
            // prefix. The provider choice follows the same .accdb rule as the other Access
            // builders.
            this._CurDBKind = DBKind.None;
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                if (!this.LoadConfigFile()) return ""; //如果仍然出错，则返回空值
            }
            string retStr = "";
            string storagePath = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString()).Trim();
            if (storagePath.EndsWith(".accdb", StringComparison.CurrentCultureIgnoreCase))
            {
                retStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
            }
            else
            {
                retStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            }
            retStr += MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
            retStr += ";Persist Security Info=False;Jet OLEDB:Database Password=";
            retStr += MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
            return retStr;
        }
        #endregion

        #region 获取连接结构 GetDBConfigStruct
        /// <summary>
        /// 获取连接结构
        /// </summary>
        public DBConfigStruct GetDBConfigStruct()
        {
            // Fills a DBConfigStruct from the default row with decrypted values. When no row is
            // marked Default '1' it shows a warning and returns null, with no reload attempted.
            // Fields that a kind does not use keep whatever the DBConfigStruct constructor gave
            // them. dbtype keeps the decrypted text in its original casing, while the switch
            // compares a lower-cased copy.
            DBConfigStruct cdts = new DBConfigStruct();
            string DefaultStr = "Default='1'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                return null;
            }
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            cdts.dbtype = curDBKindStr;
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    cdts.curDBKind = DBKind.Oracle;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    // In alias mode the decrypted DbLocalServer is copied into both DBIP and
                    // OracleServerName, and Port, DBName and SID are not filled. In descriptor
                    // mode SID is set equal to DBName, for example svc for both.
                    if (MySecurity.SDecryptString(CurDBConn["ServerNameMode"].ToString()) == "1")
                    {
                        cdts.OracleUserServerName = true;
                        cdts.OracleServerName = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    }
                    else
                    {
                        cdts.OracleUserServerName = false;
                        cdts.Port = MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                        cdts.DBName = MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                        cdts.SID = cdts.DBName;
                    }
                    break;
                case "msde":
                    cdts.curDBKind = DBKind.SQLServer;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBName = MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    break;
                case "mysql":
                    cdts.curDBKind = DBKind.MySQL;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBName = MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    break;
                case "industrial":
                    cdts.curDBKind = DBKind.Industrial;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.Port = MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                    break;
                case "access":
                    // Access rows map to DBKind.Access here. The location goes into both DBIP and
                    // AccessFilePath exactly as decrypted, without startup-folder resolution.
                    cdts.curDBKind = DBKind.Access;
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.AccessFilePath = cdts.DBIP;
                    break;
                case "sqlite":
                    cdts.curDBKind = DBKind.SQLite;
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.AccessFilePath = cdts.DBIP;
                    break;
                // Unrecognised types, filedb among them, leave curDBKind and the connection fields
                // unset, but WebDBAccessPath and TempleateName below are still filled.
                default:
                    break;
            }
            #region Web数据库访问地址

            string webDBaccessPath = CurDBConn["WebDBAccessPath"].ToString();
            webDBaccessPath = MySecurity.SDecryptString(webDBaccessPath);
            cdts.WebDBAccessPath = webDBaccessPath;
            // TempleateName is read without decryption, matching Save, which stores it in plain
            // text. The Default flag is not copied into the structure.
            cdts.TempleateName = CurDBConn["TempleateName"].ToString();
            #endregion
            return cdts;
        }

        /// <summary>
        /// Same mapping as GetDBConfigStruct(), for the row whose TempleateName matches the escaped
        /// ID; a missing match returns null after the warning.
        /// </summary>
        public DBConfigStruct GetDBConfigStruct(string ID)
        {
            DBConfigStruct cdts = new DBConfigStruct();
            string DefaultStr = "TempleateName='" + EscapeFilterValue(ID) + "'";
            DataRow CurDBConn = null;
            if (!this.GetConnSectionByCondition(ref CurDBConn, DefaultStr))
            {
                this.ShowMessage("获取默认数据库连接出错，配置文件被意外修改！");
                return null;
            }
            string curDBKindStr = CurDBConn["DbType"].ToString();
            curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
            cdts.dbtype = curDBKindStr;
            switch (curDBKindStr.ToLower())
            {
                case "oracle":
                    cdts.curDBKind = DBKind.Oracle;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    if (MySecurity.SDecryptString(CurDBConn["ServerNameMode"].ToString()) == "1")
                    {
                        cdts.OracleUserServerName = true;
                        cdts.OracleServerName = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    }
                    else
                    {
                        cdts.OracleUserServerName = false;
                        cdts.Port = MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                        cdts.DBName = MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                        cdts.SID = cdts.DBName;
                    }
                    break;
                case "msde":
                    cdts.curDBKind = DBKind.SQLServer;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBName = MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    break;
                case "mysql":
                    cdts.curDBKind = DBKind.MySQL;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBName = MySecurity.SDecryptString(CurDBConn["DbDataBaseName"].ToString());
                    break;
                case "industrial":
                    cdts.curDBKind = DBKind.Industrial;
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.DBUser = MySecurity.SDecryptString(CurDBConn["DbUserName"].ToString());
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.Port = MySecurity.SDecryptString(CurDBConn["Port"].ToString());
                    break;
                case "access":
                    cdts.curDBKind = DBKind.Access;
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.AccessFilePath = cdts.DBIP;
                    break;
                case "sqlite":
                    cdts.curDBKind = DBKind.SQLite;
                    cdts.DBPass = MySecurity.SDecryptString(CurDBConn["DbUserPwd"].ToString());
                    cdts.DBIP = MySecurity.SDecryptString(CurDBConn["DbLocalServer"].ToString());
                    cdts.AccessFilePath = cdts.DBIP;
                    break;
                default:
                    break;
            }
            #region Web数据库访问地址

            string webDBaccessPath = CurDBConn["WebDBAccessPath"].ToString();
            webDBaccessPath = MySecurity.SDecryptString(webDBaccessPath);
            cdts.WebDBAccessPath = webDBaccessPath;
            cdts.TempleateName = CurDBConn["TempleateName"].ToString();
            #endregion
            return cdts;
        }
        #endregion

        #region 数据库配置文件加密
        /// <summary>
        /// 将配置文件加密(连接信息加密)
        /// </summary>
        /// <param name="c_DBConfigStructList"></param>
        /// <param name="FilePath"></param>
        public static void Save(List<DBConfigStruct> c_DBConfigStructList, string FilePath)
        {
            // CreateNullDBConfigDt supplies the column set and the DBConfig table name that
            // WriteXml needs. Its placeholder row is cleared so only the given items are written.
            DataTable dt = CreateNullDBConfigDt();
            dt.Rows.Clear();

            foreach (DBConfigStruct curitem in c_DBConfigStructList)
            {
                DataRow addDr = dt.NewRow();

                // Connection fields pass through SEncryptString, the counterpart of the
                // SDecryptString calls in the readers. TempleateName and Default stay plain, which
                // is what the Select filters Default='1' and TempleateName='x' compare against.
                addDr["DbType"] = MySecurity.SEncryptString(curitem.dbtype);
                addDr["WebDBAccessPath"] = MySecurity.SEncryptString(curitem.WebDBAccessPath);
                addDr["DbUserName"] = MySecurity.SEncryptString(curitem.DBUser);
                addDr["DbUserPwd"] = MySecurity.SEncryptString(curitem.DBPass);
                addDr["DbDataBaseName"] = MySecurity.SEncryptString(curitem.DBName);
                addDr["DbLocalServer"] = MySecurity.SEncryptString(curitem.DBIP);
                addDr["Port"] = MySecurity.SEncryptString(curitem.Port);
                addDr["TempleateName"] = curitem.TempleateName;
                // Default is written as '1' or '0' from IsDefault. If several items have IsDefault
                // set, Default='1' lookups take the first row Select returns.
                addDr["Default"] = (curitem.IsDefault ? "1" : "0");
                // ServerNameMode is derived from OracleUserServerName for every kind, so
                // non-Oracle rows also store an encrypted '0' or '1'.
                if (curitem.OracleUserServerName)
                    addDr["ServerNameMode"] = MySecurity.SEncryptString("1");
                else
                    addDr["ServerNameMode"] = MySecurity.SEncryptString("0");
                // Columns not assigned in this loop, such as LocalUnitCode, IsMSDE2005 and
                // UseODAC, are left DBNull in the written file.
                addDr["SID"] = MySecurity.SEncryptString(curitem.SID);
                dt.Rows.Add(addDr);
            }
            // WriteSchema embeds the column definitions, so LoadConfigFile and Read can load the
            // file back with DataTable.ReadXml.
            dt.WriteXml(FilePath, System.Data.XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Static reader that turns every row of the file into a DBConfigStruct using the same
        /// per-kind rules as GetDBConfigStruct, with no message boxes or dialogs. A missing file
        /// yields the placeholder table, so the list holds that single default Oracle row named 默认.
        /// An unreadable file is not caught here, so the ReadXml exception reaches the caller.
        /// </summary>
        public static List<DBConfigStruct> Read(string FilePath)
        {
            DataTable _DBConfigDt = new DataTable();
            if (!File.Exists(FilePath))
                _DBConfigDt = CreateNullDBConfigDt();
            else
            {
                //从XML中读取数据
                _DBConfigDt.ReadXml(FilePath);
            }

            // IsDefault is not assigned from the Default column in this loop. A list read here and
            // passed back to Save writes Default from whatever IsDefault holds.
            List<DBConfigStruct> c_DBConfigStructList = new List<DBConfigStruct>();
            foreach (DataRow dr in _DBConfigDt.Rows)
            {
                DBConfigStruct cdts = new DBConfigStruct();
                string curDBKindStr = dr["DbType"].ToString();
                curDBKindStr = MySecurity.SDecryptString(curDBKindStr);
                cdts.dbtype = curDBKindStr;
                switch (curDBKindStr.ToLower())
                {
                    case "oracle":
                        cdts.curDBKind = DBKind.Oracle;
                        cdts.DBIP = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        cdts.DBUser = MySecurity.SDecryptString(dr["DbUserName"].ToString());
                        cdts.DBPass = MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
                        if (MySecurity.SDecryptString(dr["ServerNameMode"].ToString()) == "1")
                        {
                            cdts.OracleUserServerName = true;
                            cdts.OracleServerName = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        }
                        else
                        {
                            cdts.OracleUserServerName = false;
                            cdts.Port = MySecurity.SDecryptString(dr["Port"].ToString());
                            cdts.DBName = MySecurity.SDecryptString(dr["DbDataBaseName"].ToString());
                            cdts.SID = cdts.DBName;
                        }
                        break;
                    case "msde":
                        cdts.curDBKind = DBKind.SQLServer;
                        cdts.DBIP = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        cdts.DBUser = MySecurity.SDecryptString(dr["DbUserName"].ToString());
                        cdts.DBPass = MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
                        cdts.DBName = MySecurity.SDecryptString(dr["DbDataBaseName"].ToString());
                        break;
                    case "mysql":
                        cdts.curDBKind = DBKind.MySQL;
                        cdts.DBIP = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        cdts.DBUser = MySecurity.SDecryptString(dr["DbUserName"].ToString());
                        cdts.DBPass = MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
                        cdts.DBName = MySecurity.SDecryptString(dr["DbDataBaseName"].ToString());
                        break;
                    case "industrial":
                        cdts.curDBKind = DBKind.Industrial;
                        cdts.DBIP = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        cdts.DBUser = MySecurity.SDecryptString(dr["DbUserName"].ToString());
                        cdts.DBPass = MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
                        cdts.Port = MySecurity.SDecryptString(dr["Port"].ToString());
                        break;
                    case "access":
                        cdts.curDBKind = DBKind.Access;
                        cdts.DBPass = MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
                        cdts.DBIP = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        cdts.AccessFilePath = cdts.DBIP;
                        break;
                    case "sqlite":
                        cdts.curDBKind = DBKind.SQLite;
                        cdts.DBPass = MySecurity.SDecryptString(dr["DbUserPwd"].ToString());
                        cdts.DBIP = MySecurity.SDecryptString(dr["DbLocalServer"].ToString());
                        cdts.AccessFilePath = cdts.DBIP;
                        break;
                    default:
                        break;
                }
                #region Web数据库访问地址

                // Read does not add a missing WebDBAccessPath column the way LoadConfigFile does,
                // so indexing it throws for files that lack that column.
                string webDBaccessPath = dr["WebDBAccessPath"].ToString();
                webDBaccessPath = MySecurity.SDecryptString(webDBaccessPath);
                cdts.WebDBAccessPath = webDBaccessPath;
                cdts.TempleateName = dr["TempleateName"].ToString();
                #endregion

                c_DBConfigStructList.Add(cdts);
            }
            return c_DBConfigStructList;

        }

        /// <summary>
        /// 建立一个空表
        /// </summary>
        /// <returns></returns>
        private static DataTable CreateNullDBConfigDt()
        {
            // Defines the fifteen string columns a profile table carries and adds one placeholder
            // row describing an empty Oracle profile marked as default. Save keeps only the
            // columns, while Read returns the row as a profile when no file exists.
            System.Data.DataTable nDt = new System.Data.DataTable();
            nDt.Columns.Add(new DataColumn("LocalUnitCode", typeof(string)));
            nDt.Columns.Add(new DataColumn("LocalUnitName", typeof(string)));
            nDt.Columns.Add(new DataColumn("DbType", typeof(string)));
            nDt.Columns.Add(new DataColumn("DbUserName", typeof(string)));
            nDt.Columns.Add(new DataColumn("DbUserPwd", typeof(string)));
            nDt.Columns.Add(new DataColumn("DbDataBaseName", typeof(string)));
            nDt.Columns.Add(new DataColumn("DbLocalServer", typeof(string)));
            nDt.Columns.Add(new DataColumn("Port", typeof(string)));
            nDt.Columns.Add(new DataColumn("TempleateName", typeof(string)));
            nDt.Columns.Add(new DataColumn("ServerNameMode", typeof(string)));
            nDt.Columns.Add(new DataColumn("Default", typeof(string)));
            nDt.Columns.Add(new DataColumn("IsMSDE2005", typeof(string)));
            nDt.Columns.Add(new DataColumn("UseODAC", typeof(string)));
            nDt.Columns.Add(new DataColumn("WebDBAccessPath", typeof(string)));
            nDt.Columns.Add(new DataColumn("SID", typeof(string)));
            // DataTable.WriteXml throws for a table with no name, so the name is set here for
            // Save's output.
            nDt.TableName = "DBConfig";
            DataRow dr = nDt.NewRow();
            dr["LocalUnitCode"] = "";
            dr["LocalUnitName"] = "";
            // DbType, Port, ServerNameMode and IsMSDE2005 go through SEncryptString like Save's
            // fields. TempleateName, Default and SID are stored as plain text, and the remaining
            // fields as empty strings.
            dr["DbType"] = MySecurity.SEncryptString("Oracle");
            dr["DbUserName"] = "";
            dr["DbUserPwd"] = "";
            dr["DbDataBaseName"] = "";
            dr["DbLocalServer"] = "";
            dr["WebDBAccessPath"] = "";
            dr["Port"] = MySecurity.SEncryptString("1521");
            dr["TempleateName"] = "默认";
            dr["ServerNameMode"] = MySecurity.SEncryptString("0");
            dr["IsMSDE2005"] = MySecurity.SEncryptString("0");
            // Default is '1' so that a table built from this row contains a row that Default='1'
            // lookups find.
            dr["Default"] = "1";
            dr["SID"] = "0";
            nDt.Rows.Add(dr);
            return nDt;
        }
        #endregion

    }
}
