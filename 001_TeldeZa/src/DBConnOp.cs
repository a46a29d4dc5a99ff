/*
 * Turns a DBLinkConfig into a provider connection string and reports which DBKind the caller
 * should open it with. GetConnStr reads the kind from the stored config, hands off to one private
 * builder per database family, and writes the normalised kind back through its ref parameter. Each
 * builder pastes config fields into a fixed template, so the result reflects the config object's
 * values at call time, not at construction.
 */
using LorlaLio.DBAccess;
using LorlaLio.Components;

namespace TeldeZa
{
    /// <summary>
    /// 数据配置信息类
    /// </summary>
    public class DBConnOp
    {
        /// <summary>
        /// The constructor replaces this instance with the caller's object, kept by reference; a
        /// null argument makes every builder throw on its first field read.
        /// </summary>
        DBLinkConfig curDBConfig = new DBLinkConfig();
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="dbConfig">输入的数据库配置信息</param>
        public DBConnOp(DBLinkConfig dbConfig)
        {
            curDBConfig = dbConfig;
        }

        /// <summary>
        /// 获取数据库的连接信息
        /// </summary>
        /// <param name="curDBKind">输出的数据库类型</param>
        /// <returns>返回的数据链接字符串</returns>
        public string GetConnStr(ref DBKind curDBKind)
        {
            string connstr="";
            // The incoming value of curDBKind is ignored; for a kind with no case below it comes
            // back as the config's own kind, alongside an empty string.
            curDBKind = curDBConfig.CurDBKind;
            switch(curDBKind)
            {
                // Both Oracle kinds collapse to Oracle on output, so callers must
                // treat Oracle as the single Oracle kind.
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                    connstr = GetOracleConnStr();
                    curDBKind = DBKind.Oracle;
                    break;
                // OLEDB and Access both build a Jet 4.0 connection and report Access.
                case DBKind.OLEDB:
                case DBKind.Access:
                    connstr = GetAccessConnStr();
                    curDBKind = DBKind.Access;
                    break;
                case DBKind.SQLServer:
                    connstr = GetSqlServerConnStr();
                    curDBKind = DBKind.SQLServer;
                    break;
                case DBKind.SQLite:
                    connstr = GetSqliteConnStr();
                    curDBKind = DBKind.SQLite;
                    break;
            }
            return connstr;
        }
        string GetOracleConnStr()
        {
            string connstr = "";
            connstr = 
                "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=" +
                curDBConfig.DBIPPath +
                ")(PORT=" +
                curDBConfig.Port.ToString() +
                ")))";
            // Only SID selects the SID clause; SERVICE_NAME, which is the config default, takes
            // the service-name clause.
            if (curDBConfig.LinkMode == DBLinkConfig.OracleDBLinkMode.SID)
            {
                connstr += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
            }
            else
            {
                connstr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
            }
            // Example: host dbhost, port 1521 and service orcl give Data
            // Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=orcl)));User
            // Id=...;Password=...; the three closing brackets end the name, CONNECT_DATA and
            // DESCRIPTION.
            connstr += curDBConfig.DBDataBaseName +
                ")));User Id=" +
                curDBConfig.DBUserName +
                ";Password=" +
                curDBConfig.DBUserPwd +
                ";";
            return connstr;
        }

        string GetAccessConnStr()
        {
            string connstr = "";
            // DBIPPath is used as the database file path here, and the password ends the string
            // with no trailing semicolon.
            connstr =
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                curDBConfig.DBIPPath +
                ";Persist Security Info=False;Jet OLEDB:Database Password=" +
                curDBConfig.DBUserPwd;
            return connstr;
        }

        string GetAccess2007ConnStr()
        {
            string connstr = "";
            connstr =
                "Provider=Microsoft.ACE.OLEDB.14.0;Data Source=" +
                curDBConfig.DBIPPath +
                ";Persist Security Info=False;Jet OLEDB:Database Password=" +
                curDBConfig.DBUserPwd;
            return connstr;
        }

        string GetSqliteConnStr()
        {
            string connstr = "";
            // Path and password are joined with a pipe, e.g. data.db with password abc gives
            // data.db|abc; an empty or null password leaves just the path.
            connstr = curDBConfig.DBIPPath;
            string passWord = curDBConfig.DBUserPwd;
            if (!string.IsNullOrEmpty(passWord))
            {
                connstr = connstr + "|" + passWord;
            }
            return connstr;
        }

        string GetSqlServerConnStr()
        {
            string connstr = "";
            // DBDataBaseName defaults to orcl in DBLinkConfig, so an unset name yields
            // database=orcl here too.
            connstr +=
                "Server=" +
                curDBConfig.DBIPPath +
                ";uid=" +
                curDBConfig.DBUserName +
                ";pwd=" +
                curDBConfig.DBUserPwd +
                ";database=" +
                curDBConfig.DBDataBaseName;
            return connstr;
        }
    }
}
