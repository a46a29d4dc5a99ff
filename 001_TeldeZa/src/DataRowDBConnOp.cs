/*
 * Builds the same connection-string templates as DBConnOp, but reads every setting from a DataRow
 * with the columns DbType, DbIPPath, Port, SID, DbDataBaseName, DbUserName and DbUserPwd.
 * GetConnStr picks a builder from the DbType text and sets the kind through its ref parameter. The
 * builders turn each column into text with ToString, so a missing column throws while a DBNull
 * value becomes empty text.
 */
using LorlaLio.DBAccess;
using LorlaLio.Components;
using System.Data;

namespace TeldeZa
{
    /// <summary>
    /// 数据配置信息类
    /// </summary>
    public class DataRowDBConnOp
    {
        /// <summary>
        /// Set only by the constructor; a null row makes GetConnStr throw at its first column read.
        /// </summary>
        DataRow curRow = null;
        /// <summary>
        /// 构造结束信息
        /// </summary>
        /// <param name="curRow">数据源的DataRow</param>
        public DataRowDBConnOp(DataRow curRow)
        {
            this.curRow = curRow;
        }

        /// <summary>
        /// 获取数据库的连接信息
        /// </summary>
        /// <param name="curDBKind">输出的数据库类型</param>
        /// <returns>返回的数据链接字符串</returns>
        public string GetConnStr(ref DBKind curDBKind)
        {
            string connstr = "";
            // Matching is exact and case-sensitive, so Oracle or any unlisted value falls through:
            // the string stays empty and curDBKind keeps whatever the caller passed in, unlike
            // DBConnOp, which always overwrites it.
            switch(curRow["DbType"].ToString())
            {
                case "oracle":
                    connstr = GetOracleConnStr();
                    curDBKind = DBKind.Oracle;
                    break;
                case "access":
                    connstr = GetAccessConnStr();
                    curDBKind = DBKind.Access;
                    break;
                case "sqlserver":
                    connstr = GetSqlServerConnStr();
                    curDBKind = DBKind.SQLServer;
                    break;
                case "sqlite":
                    connstr = GetSqliteConnStr();
                    curDBKind = DBKind.SQLite;
                    break;
            }
            return connstr;
        }
        string GetOracleConnStr()
        {
            string connstr = "";
            // Port is copied as text, so a row value of 1521 yields (PORT=1521).
            connstr =
                "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=" +
                curRow["DbIPPath"].ToString() +
                ")(PORT=" +
                curRow["Port"].ToString() +
                ")))";
            // The SID column must hold the text 1 to pick the SID clause; 0, empty text or DBNull
            // all give SERVICE_NAME.
            if (curRow["SID"].ToString() == "1")
            {
                connstr += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
            }
            else
            {
                connstr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
            }
            connstr += curRow["DbDataBaseName"].ToString() +
                ")));User Id=" +
                curRow["DbUserName"].ToString() +
                ";Password=" +
                curRow["DbUserPwd"].ToString() +
                ";";
            return connstr;
        }

        string GetAccessConnStr()
        {
            string connstr = "";
            connstr =
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                curRow["DbIPPath"].ToString() +
                ";Persist Security Info=False;Jet OLEDB:Database Password=" +
                curRow["DbUserPwd"].ToString();
            return connstr;
        }

        string GetAccess2007ConnStr()
        {
            string connstr = "";
            connstr =
                "Provider=Microsoft.ACE.OLEDB.14.0;Data Source=" +
                curRow["DbIPPath"].ToString() +
                ";Persist Security Info=False;Jet OLEDB:Database Password=" +
                curRow["DbUserPwd"].ToString();
            return connstr;
        }

        string GetSqliteConnStr()
        {
            string connstr = "";
            // As in DBConnOp, path and password join with a pipe; a DBNull password becomes empty
            // text and leaves the bare path.
            connstr = curRow["DbIPPath"].ToString();
            string passWord = curRow["DbUserPwd"].ToString();
            if (!string.IsNullOrEmpty(passWord))
            {
                connstr = connstr + "|" + passWord;
            }
            return connstr;
        }

        string GetSqlServerConnStr()
        {
            string connstr = "";
            // Example: DbIPPath srv, DbUserName sa, DbUserPwd p and DbDataBaseName db give
            // Server=srv;uid=sa;pwd=p;database=db.
            connstr +=
                "Server=" +
                curRow["DbIPPath"].ToString() +
                ";uid=" +
                curRow["DbUserName"].ToString() +
                ";pwd=" +
                curRow["DbUserPwd"].ToString() +
                ";database=" +
                curRow["DbDataBaseName"].ToString();
            return connstr;
        }
    }
}
