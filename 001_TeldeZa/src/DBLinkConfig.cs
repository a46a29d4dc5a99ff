using System;
using LorlaLio.DBAccess;

namespace TeldeZa
{
    /// <summary>
    /// 通用的数据库连接配置
    /// </summary>
    [System.Serializable()]
    public class DBLinkConfig
    {
        /// <summary>
        /// 当前连接数据库类型
        /// </summary>
        public DBKind CurDBKind = DBKind.Oracle;
        /// <summary>
        /// 连接用户名
        /// </summary>
        public string DBUserName = "";
        /// <summary>
        /// 连接密码
        /// </summary>
        public string DBUserPwd = "";
        /// <summary>
        /// 连接表空间名称(在Oracle下需要)
        /// </summary>
        public string DBDataBaseName = "orcl";
        /// <summary>
        /// 连接模式
        /// </summary>
        public OracleDBLinkMode LinkMode = OracleDBLinkMode.SERVICE_NAME;
        /// <summary>
        /// 连接的IP路径
        /// </summary>
        public string DBIPPath = "";
        /// <summary>
        /// 连接端口号
        /// </summary>
        public int Port = 1521;
        /// <summary>
        /// 数据库连接选择窗口中连接类型列的列名，及该列中各类型的名称
        /// </summary>
        public const string cDBLinkType = "数据库类型";
        public const string strDBKindOracle = "Oracle";
        public const string strDBKindSqlServer = "SQLServer";
        public const string strDBKindMysql = "MySql";
        public const string strDBKindOleDB = "OleDB";
        public const string strDBKindOpenGauss = "OpenGauss";
        /// <summary>
        /// oracle的连接模式
        /// </summary>
        public enum OracleDBLinkMode
        {
            /// <summary>
            /// 服务名模式
            /// </summary>
            SERVICE_NAME =0,
            /// <summary>
            /// SID模式
            /// </summary>
            SID = 1
        }
    }
}
