/*
 * Writes and reads system log rows in the Oracle table gtsyslog through one DBAccessEx held by
 * each instance. Before inserting, every insert method looks up the declared type of
 * GTSYSLOG.LOGID in user_tab_columns. A NUMBER column gets the literal 1. Any other type gets a
 * new GUID or the caller's LogId. If that lookup returns no row, nothing is written. The Ex
 * variants add a nodeguid column with ALTER TABLE when it is missing, and their readers map it
 * back. Readers join gtsyslog with gtuser and gtmodule over an inclusive time range, then either
 * fill LogInfoStruct lists or return the raw DataSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using LorlaLio.DBAccess;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// ExpandableObjectConverter lets a PropertyGrid show an instance as an expandable node, and
    /// designers display the Description text for it.
    /// </summary>
    [Description("日志信息操作"), TypeConverter(typeof(ExpandableObjectConverter))]
    public class PtLogClass
    {
        /// <summary>
        /// Connection used by every insert and query in the class. Only the constructors assign it,
        /// so it stays the same for the life of the instance.
        /// </summary>
        private DBAccessEx m_DbAccess;
        /// <summary>
        /// Starts as a fresh PTPublicInfo so that WriteSysLog always has an object to read LocalIP
        /// and module data from. Only the PTPublicInfo constructor replaces it; the login-only and
        /// DBAccessEx constructors keep this default.
        /// </summary>
        private PTPublicInfo m_PTPublicInfo = new PTPublicInfo();

        /// <summary>
        /// Login written into the login column by the overloads that take loose arguments. The
        /// LogInfoStruct overloads use the struct's UserName instead.
        /// </summary>
        private String m_login = "";
        /// <summary>
        /// 日志方法
        /// </summary>
        /// <param name="c_PTPublicInfo"></param>
        public PtLogClass(PTPublicInfo c_PTPublicInfo)
        {
            // The connection is built from this info's database kind and connection string. The
            // login name is captured once here rather than read on each write.
            m_PTPublicInfo = c_PTPublicInfo;
            m_DbAccess = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
            m_login = m_PTPublicInfo.LoginName;
        }

        /// <summary>
        /// 日志方法
        /// </summary>
        /// <param name="m_login"></param>
        public PtLogClass(String m_login)
        {
            // Takes its connection from PtPublic.GetPtDb(). m_PTPublicInfo stays the default
            // instance from the field initializer, so WriteSysLog reads its IP and module data
            // from that default.
            m_DbAccess = PtPublic.GetPtDb();
            this.m_login = m_login;
        }

        /// <summary>
        /// 日志方法
        /// </summary>
        /// <param name="m_dbaccess"></param>
        /// <param name="m_login"></param>
        public PtLogClass(DBAccessEx m_dbaccess, String m_login)
        {
            // Uses the caller's DBAccessEx as it is, so inserts and reads run on whatever
            // connection the caller manages.
            m_DbAccess = m_dbaccess;
            this.m_login = m_login;
        }


        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="Loginfo">日志内容</param>
        /// <param name="UserIp">IP</param>
        /// <param name="m_LogType">日志类型</param>
        public void InsertSysLog(string Loginfo, string UserIp, LogType m_LogType)
        {

            // Reads the declared data type of GTSYSLOG.LOGID for the current schema, because the
            // shape of the insert depends on it.
            String sqlstr = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                            "from user_tab_columns \u3000\u3000" +
                            "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'LOGID'";
            // user_tab_columns has one row per table and column, so this yields at most one row
            // and therefore at most one insert. With zero rows (table or column not visible to
            // this user) the loop does nothing and no log is written, without any error.
            DataTable dt = m_DbAccess.GetDataTable(sqlstr);
            foreach (DataRow r in dt.Rows)
            {
                // NUMBER branch: logid is always the literal 1, so every row written through this
                // branch carries the same id.
                if (r["DATA_TYPE"].ToString() == "NUMBER")//logid是number类型
                {
                    // Login and IP are escaped by SqlText. Loginfo instead has each single quote
                    // replaced by a double-quote character, so it's is stored as it"s. A null
                    // Loginfo throws here, and this overload does not catch it. logtime is not
                    // supplied, so it is left to the column's default or null, and IsPtLog is
                    // fixed at '0'.
                    sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtype,IsPtLog) values(" +

                            1 + ",'" + SqlText(m_login) + "','" + SqlText(UserIp) + "','" + Loginfo.Replace("'", "\"") + "','" + (int)m_LogType + "','0'" +
                              ")";
                    m_DbAccess.ExecSql(sqlstr);
                }
                else//logid是char类型，默认是这种情况处理
                {
                    // For any non-NUMBER LOGID type, a new GUID string (36 characters) becomes the
                    // id. All other values match the NUMBER branch.
                    sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtype,IsPtLog) values('" +
                            System.Guid.NewGuid().ToString().Trim() + "','" + SqlText(m_login) + "','" + SqlText(UserIp) + "','" + Loginfo.Replace("'", "\"") + "','" + (int)m_LogType + "','0'" +
                              ")";
                    m_DbAccess.ExecSql(sqlstr);
                }
            }
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="Loginfo">日志内容</param>
        /// <param name="UserIp">IP</param>
        /// <param name="m_LogType">日志类型</param>
        /// <param name="ModuleGuid">模块ID</param>
        public void InsertSysLog(string Loginfo, string UserIp, LogType m_LogType, String ModuleGuid)
        {

            // Same LOGID dictionary lookup as the three-argument overload. No matching row means
            // no insert and no error.
            String sqlstr = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                            "from user_tab_columns \u3000\u3000" +
                            "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'LOGID'";
            DataTable dt = m_DbAccess.GetDataTable(sqlstr);
            foreach (DataRow r in dt.Rows)
            {
                if (r["DATA_TYPE"].ToString() == "NUMBER")//logid是number类型
                {
                    // Quotes are doubled here, and then the Format arguments replace every quote
                    // with a double-quote character. So one ' in the text ends up as two "
                    // characters: it's becomes it''s and then it""s.
                    Loginfo = Loginfo.Replace("'", "''");
                    // Every placeholder is quoted, including {0} with the number 1 and {7} with 0,
                    // so numeric columns receive text that Oracle has to convert. {4} is
                    // DateTime.Now in the current culture's default format, which to_date parses
                    // with the YYYY-MM-DD HH24:MI:SS mask. The two formats have to agree, or the
                    // insert fails.
                    string sSql = "insert  into gtsyslog(logid,login,userip,loginfo,logtime,logtype,moduleguid,IsPtLog) values('{0}','{1}','{2}','{3}',to_date('{4}','YYYY-MM-DD HH24:MI:SS'),'{5}','{6}','{7}')";

                    // string.Format writes null arguments as empty text, so a null ModuleGuid
                    // (SqlText passes null through) becomes ''.
                    sqlstr = string.Format(
                            sSql, 1, SqlText(m_login), SqlText(UserIp), Loginfo.Replace("'", "\""), DateTime.Now.ToString(), (int)m_LogType, SqlText(ModuleGuid), 0
                            );

                    m_DbAccess.ExecSql(sqlstr);
                }
                else//logid是char类型，默认是这种情况处理
                {
                    // Same escaping sequence as the NUMBER branch, giving the same "" result for
                    // each original quote.
                    Loginfo = Loginfo.Replace("'", "''");
                    string sSql = "insert  into gtsyslog(logid,login,userip,loginfo,logtime,logtype,moduleguid,IsPtLog) values('{0}','{1}','{2}','{3}',to_date('{4}','YYYY-MM-DD HH24:MI:SS'),'{5}','{6}','{7}')";

                    // Only {0} differs from the NUMBER branch: it is a fresh GUID instead of 1.
                    sqlstr = string.Format(
                            sSql, System.Guid.NewGuid().ToString(), SqlText(m_login), SqlText(UserIp), Loginfo.Replace("'", "\""), DateTime.Now.ToString(), (int)m_LogType, SqlText(ModuleGuid), 0
                            );

                    m_DbAccess.ExecSql(sqlstr);
                }
            }
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="m_LogInfoStruct">日志结构体</param>
        public void InsertSysLog(LogInfoStruct m_LogInfoStruct)
        {
            // Unlike the loose-argument overloads, this one catches every exception (dictionary
            // query, null fields, SQL errors) and records only the message through AppLog instead
            // of rethrowing.
            try
            {
                String sqlstr = "select COLUMN_NAME, DATA_TYPE " +
                                "from user_tab_columns " +
                                "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'LOGID'";
                DataTable dt = m_DbAccess.GetDataTable(sqlstr);
                foreach (DataRow r in dt.Rows)
                {
                    if (r["DATA_TYPE"].ToString() == "NUMBER")//logid是number类型
                    {
                        // NUMBER branch: id 1, no logtime column, and the struct's UserName as
                        // login rather than m_login. LogInfo goes through SqlText here, so quotes
                        // are doubled and stored unchanged. IsPtLog true is written as '1' and
                        // false as '0'.
                        sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtype,moduleguid,IsPtLog) values(" +
                                    1 + ",'" + SqlText(m_LogInfoStruct.UserName) + "','" + SqlText(m_LogInfoStruct.UserIp) + "',"
                                    + "'" + SqlText(m_LogInfoStruct.LogInfo) + "','" + (int)m_LogInfoStruct.m_LogType + "','" + SqlText(m_LogInfoStruct.ModuleGuid) + "','" + (m_LogInfoStruct.IsPtLog ? "1" : "0") + "'" + ")";
                        m_DbAccess.ExecSql(sqlstr);
                    }
                    else//logid是char类型，默认是这种情况处理
                    {
                        // Other types use the struct's own LogId, trimmed. A null LogId throws on
                        // Trim and lands in the catch with nothing written. logtime is
                        // DateTime.Now in the current culture's format, parsed with the yyyy-MM-dd
                        // HH24:mi:ss mask, so the same format-agreement rule applies as in the
                        // loose overloads.
                        sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtime,logtype,moduleguid,IsPtLog) values('" +
                                 SqlText(m_LogInfoStruct.LogId.Trim()) + "','" + SqlText(m_LogInfoStruct.UserName) + "','" + SqlText(m_LogInfoStruct.UserIp) + "',"
                                + "'" + SqlText(m_LogInfoStruct.LogInfo) + "',to_date( '" + DateTime.Now.ToString() + "' ,'yyyy-MM-dd HH24:mi:ss')," +
                                "'" + (int)m_LogInfoStruct.m_LogType + "','" + SqlText(m_LogInfoStruct.ModuleGuid) + "','" + (m_LogInfoStruct.IsPtLog ? "1" : "0") + "'" + ")";

                        m_DbAccess.ExecSql(sqlstr);
                    }
                }
            }
            catch (Exception er)
            {
                // The message is prefixed with text meaning "error writing log". Only er.Message
                // is kept, not the stack trace.
                AppLog.WirteLog("写日志出错：" + er.Message);
            }

        }

        /// <summary>
        /// 获取时间范围内的日志
        /// </summary>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Login">用户名，不区分用户则为空或NUll</param>
        /// <param name="SubSysId">分系统ID</param>
        /// <returns></returns>
        public List<LogInfoStruct> GetLogInfoStruct(DateTime BeginTime, DateTime EndTime, String Login, String SubSysId)
        {
            // Returns an empty list, never null, when no row matches.
            List<LogInfoStruct> re_LogInfoStructList = new List<LogInfoStruct>();
            String sqlstr = "";
            // With a subsystem id, the join to gtmodule is an inner join filtered on c.subsysid,
            // so only logs tied to a module of that subsystem come back. Both branches inner-join
            // gtuser, so rows whose login has no gtuser entry are never returned.
            if (!String.IsNullOrEmpty(SubSysId))
            {
                // between is inclusive at both ends. Each bound is formatted as yyyy-MM-dd
                // HH:mm:ss and parsed back by to_date with the matching mask, so 2:05 pm is sent
                // as 14:05:00.
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                // A null or empty Login leaves out the user filter, so rows for every user are
                // included.
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
                sqlstr += "and   c.subsysid='" + SqlText(SubSysId) + "'";
            }
            else
            {
                // Without a subsystem id, the Oracle (+) marks gtmodule as the optional side of an
                // outer join. Logs with an empty or unknown moduleguid still appear, with an empty
                // ModuleName.
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid(+)  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
            }
            // Rows come back in whatever order the database returns them; this overload does no
            // sorting.
            DataTable dt = m_DbAccess.GetDataTable(sqlstr);
            foreach (DataRow r in dt.Rows)
            {
                LogInfoStruct m_LogInfoStruct = new LogInfoStruct();
                // Convert.ToString turns DBNull into an empty string, so null columns map to "".
                // logtime becomes text in the current culture's date format.
                m_LogInfoStruct.LogId = Convert.ToString(r["logid"]);
                m_LogInfoStruct.LogTime = Convert.ToString(r["logtime"]);

                m_LogInfoStruct.LogInfo = Convert.ToString(r["loginfo"]);
                // logtype is read as Int16 and cast to LogType. A null logtype makes
                // Convert.ToInt16 throw, and nothing here catches it.
                m_LogInfoStruct.m_LogType = (LogType)Convert.ToInt16(r["logtype"]);
                m_LogInfoStruct.ModuleGuid = Convert.ToString(r["moduleguid"]);
                m_LogInfoStruct.ModuleName = Convert.ToString(r["modulename"]);
                m_LogInfoStruct.RealName = Convert.ToString(r["name"]);

                m_LogInfoStruct.UserIp = Convert.ToString(r["userip"]);
                m_LogInfoStruct.UserName = Convert.ToString(r["login"]);
                // IsPtLog is true only when the column text is exactly "1". '0', null or any other
                // value gives false.
                m_LogInfoStruct.IsPtLog = Convert.ToString(r["isptlog"]).Equals("1") ? true : false;

                re_LogInfoStructList.Add(m_LogInfoStruct);
            }
            return re_LogInfoStructList;

        }


        /// <summary>
        /// 获取时间范围内的日志
        /// </summary>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Login">用户名，不区分用户则为空或NUll</param>
        /// <param name="SubSysId">分系统ID</param>
        /// <returns></returns>
        public DataSet GetLogInfoStruct_Ds(DateTime BeginTime, DateTime EndTime, String Login, String SubSysId)
        {
            // Builds the same two query shapes as GetLogInfoStruct with SubSysId, with the same
            // join and filter rules.
            String sqlstr = "";
            if (!String.IsNullOrEmpty(SubSysId))
            {
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
                sqlstr += "and   c.subsysid='" + SqlText(SubSysId) + "'";
            }
            else
            {
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid(+)  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
            }

            // The DataSet is returned without mapping or sorting, so callers get every gtsyslog
            // column plus name and modulename.
            DataSet re_DataSet = m_DbAccess.GetDataSet(sqlstr);

            return re_DataSet;

        }

        /// <summary>
        /// Reads logs in the time range whose module has the given moduletype and whose logtype is
        /// in m_LogTypeList, newest first. The join to gtmodule is an inner join, so logs without a
        /// matching module are excluded.
        /// </summary>
        public List<LogInfoStruct> GetLogInfoStruct(DateTime BeginTime, DateTime EndTime, String Login, int ModuleType, List<LogType> m_LogTypeList)
        {
            string sWhere = "";
            List<LogInfoStruct> re_LogInfoStructList = new List<LogInfoStruct>();
            String sqlstr = "";

            // ModuleType is written into the SQL as a bare integer, unquoted.
            sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                        + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid and moduletype=" + ModuleType + "  and a.logtime between to_date( '"
                        + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                        + "','yyyy-mm-dd hh24:mi:ss')  ";
            // As elsewhere, a null or empty Login drops the user filter.
            if (!String.IsNullOrEmpty(Login))
            {
                sqlstr += "and a.login = '" + SqlText(Login) + "' ";
            }
            // Builds a quoted, comma-separated list. Types with values 2 and 5 give '2','5', and
            // the trailing comma is cut below.
            foreach (LogType m in m_LogTypeList)
            {
                string sParWhere = "'" + Convert.ToInt32(m).ToString() + "',";
                sWhere += sParWhere;
            }
            // An empty m_LogTypeList leaves sWhere empty, and Substring(0, -1) then throws
            // ArgumentOutOfRangeException, so callers must pass at least one type. A null list
            // throws in the foreach above.
            sWhere = sWhere.Substring(0, sWhere.Length - 1);
            sqlstr += "and a.logtype in (" + sWhere + ")";
            // The clause follows the closing parenthesis with no space, which Oracle accepts. Rows
            // come back newest first.
            sqlstr += "order by logtime desc ";

            {
                DataTable dt = m_DbAccess.GetDataTable(sqlstr);
                foreach (DataRow r in dt.Rows)
                {
                    LogInfoStruct m_LogInfoStruct = new LogInfoStruct();
                    m_LogInfoStruct.LogId = Convert.ToString(r["logid"]);
                    // Mapping matches GetLogInfoStruct with SubSysId: DBNull becomes "", and
                    // logtime is culture-formatted text.
                    m_LogInfoStruct.LogTime = Convert.ToString(r["logtime"]);

                    m_LogInfoStruct.LogInfo = Convert.ToString(r["loginfo"]);
                    m_LogInfoStruct.m_LogType = (LogType)Convert.ToInt16(r["logtype"]);
                    m_LogInfoStruct.ModuleGuid = Convert.ToString(r["moduleguid"]);
                    m_LogInfoStruct.ModuleName = Convert.ToString(r["modulename"]);
                    m_LogInfoStruct.RealName = Convert.ToString(r["name"]);

                    m_LogInfoStruct.UserIp = Convert.ToString(r["userip"]);
                    m_LogInfoStruct.UserName = Convert.ToString(r["login"]);
                    m_LogInfoStruct.IsPtLog = Convert.ToString(r["isptlog"]).Equals("1") ? true : false;

                    re_LogInfoStructList.Add(m_LogInfoStruct);
                }
            }
            return re_LogInfoStructList;

        }


        /// <summary>
        /// 获取日志
        /// </summary>
        /// <param name="BeginTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="Login"></param>
        /// <param name="m_LogTypeList"></param>
        /// <returns></returns>
        public List<LogInfoStruct> GetLogInfoStruct(DateTime BeginTime, DateTime EndTime, String Login, List<LogType> m_LogTypeList)
        {
            string sWhere = "";
            List<LogInfoStruct> re_LogInfoStructList = new List<LogInfoStruct>();
            String sqlstr = "";
            // Same filters as the ModuleType overload minus moduletype, and with no order by. The
            // gtmodule join is an inner join here too, so logs lacking a module are dropped.
            sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                        + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid  and a.logtime between to_date( '"
                        + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                        + "','yyyy-mm-dd hh24:mi:ss') ";
            // A null or empty Login includes all users.
            if (!String.IsNullOrEmpty(Login))
            {
                sqlstr += "and a.login = '" + SqlText(Login) + "' ";
            }
            // Same IN-list construction: one quoted integer per type, comma-separated.
            foreach (LogType m in m_LogTypeList)
            {
                string sParWhere = "'" + Convert.ToInt32(m).ToString() + "',";
                sWhere += sParWhere;
            }
            // An empty list throws here as well, because Substring is given length -1.
            sWhere = sWhere.Substring(0, sWhere.Length - 1);
            sqlstr += "and a.logtype in (" + sWhere + ")";
            {
                // Result order is whatever the database returns, since no sort is applied.
                DataTable dt = m_DbAccess.GetDataTable(sqlstr);
                foreach (DataRow r in dt.Rows)
                {
                    LogInfoStruct m_LogInfoStruct = new LogInfoStruct();
                    m_LogInfoStruct.LogId = Convert.ToString(r["logid"]);
                    m_LogInfoStruct.LogTime = Convert.ToString(r["logtime"]);

                    m_LogInfoStruct.LogInfo = Convert.ToString(r["loginfo"]);
                    m_LogInfoStruct.m_LogType = (LogType)Convert.ToInt16(r["logtype"]);
                    m_LogInfoStruct.ModuleGuid = Convert.ToString(r["moduleguid"]);
                    m_LogInfoStruct.ModuleName = Convert.ToString(r["modulename"]);
                    m_LogInfoStruct.RealName = Convert.ToString(r["name"]);

                    m_LogInfoStruct.UserIp = Convert.ToString(r["userip"]);
                    m_LogInfoStruct.UserName = Convert.ToString(r["login"]);
                    m_LogInfoStruct.IsPtLog = Convert.ToString(r["isptlog"]).Equals("1") ? true : false;

                    re_LogInfoStructList.Add(m_LogInfoStruct);
                }
            }
            return re_LogInfoStructList;

        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="Loginfo">日志内容</param>
        /// <param name="UserIp">IP</param>
        /// <param name="m_LogType">日志类型</param>
        /// <param name="nodeguid">节点ID</param>
        public void InsertSysLogEx(string Loginfo, string UserIp, LogType m_LogType, String nodeguid)
        {
            // Two dictionary lookups: NODEGUID decides whether the column must be added, and LOGID
            // decides the insert shape.
            String sqlstr = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                            "from user_tab_columns \u3000\u3000" +
                            "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'NODEGUID'";
            String sqlstrex = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                            "from user_tab_columns \u3000\u3000" +
                            "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'LOGID'";
            DataTable dt2 = m_DbAccess.GetDataTable(sqlstrex);
            DataTable dt = m_DbAccess.GetDataTable(sqlstr);
            // No NODEGUID row means the table lacks the column. It is added before inserting, so
            // the first call on such a table changes the schema and later calls skip this step.
            if (dt.Rows.Count == 0)
            {
                // varchar2(36) fits a GUID in its standard 36-character text form. In Oracle a DDL
                // statement like this commits implicitly.
                m_DbAccess.ExecSql("alter table GTSYSLOG add nodeguid  varchar2(36)");
            }
            // The insert is driven by the LOGID lookup. If LOGID is not found, the nodeguid column
            // may still have been added, but nothing is inserted.
            foreach (DataRow r in dt2.Rows)
            {
                if (r["DATA_TYPE"].ToString() == "NUMBER")//logid是number类型
                {
                    // Same as InsertSysLog's three-argument NUMBER form plus nodeguid. Loginfo
                    // again has quotes turned into double-quote characters, and IsPtLog is fixed
                    // at '0'.
                    sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtype,IsPtLog,nodeguid) values(" +

                            1 + ",'" + SqlText(m_login) + "','" + SqlText(UserIp) + "','" + Loginfo.Replace("'", "\"") + "','" + (int)m_LogType + "','0','" + SqlText(nodeguid) + "'" +
                              ")";
                    m_DbAccess.ExecSql(sqlstr);
                }
                else//logid是char类型，默认是这种情况处理
                {
                    // GUID-id branch; the other values are identical to the NUMBER branch.
                    sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtype,IsPtLog,nodeguid) values('" +
                            System.Guid.NewGuid().ToString().Trim() + "','" + SqlText(m_login) + "','" + SqlText(UserIp) + "','" + Loginfo.Replace("'", "\"") + "','" + (int)m_LogType + "','0','" + SqlText(nodeguid) + "'" +
                              ")";
                    m_DbAccess.ExecSql(sqlstr);
                }
            }
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="Loginfo">日志内容</param>
        /// <param name="UserIp">IP</param>
        /// <param name="m_LogType">日志类型</param>
        /// <param name="ModuleGuid">模块ID</param>
        /// <param name="nodeguid">节点ID</param>
        public void InsertSysLogEx(string Loginfo, string UserIp, LogType m_LogType, String ModuleGuid, String nodeguid)
        {

            String sqlstr = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                            "from user_tab_columns \u3000\u3000" +
                            "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'LOGID'";
            String sqlstrex = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                            "from user_tab_columns \u3000\u3000" +
                            "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'NODEGUID'";

            // Both lookups run before any schema change, so their order does not affect the
            // result.
            DataTable dt = m_DbAccess.GetDataTable(sqlstr);
            DataTable dt2 = m_DbAccess.GetDataTable(sqlstrex);
            // Same add-if-missing step as the four-argument InsertSysLogEx. Nothing here catches a
            // failing ALTER TABLE.
            if (dt2.Rows.Count == 0)
            {
                m_DbAccess.ExecSql("alter table GTSYSLOG add nodeguid  varchar2(36)");
            }
            foreach (DataRow r in dt.Rows)
            {
                if (r["DATA_TYPE"].ToString() == "NUMBER")//logid是number类型
                {
                    // Same double replacement as InsertSysLog with ModuleGuid, so each original
                    // quote is stored as two " characters.
                    Loginfo = Loginfo.Replace("'", "''");
                    // Same as the ModuleGuid insert plus nodeguid as the ninth quoted value.
                    // logtime is DateTime.Now and must match the fixed mask.
                    string sSql = "insert  into gtsyslog(logid,login,userip,loginfo,logtime,logtype,moduleguid,IsPtLog,nodeguid) values('{0}','{1}','{2}','{3}',to_date('{4}','YYYY-MM-DD HH24:MI:SS'),'{5}','{6}','{7}','{8}')";

                    sqlstr = string.Format(
                            sSql, 1, SqlText(m_login), SqlText(UserIp), Loginfo.Replace("'", "\""), DateTime.Now.ToString(), (int)m_LogType, SqlText(ModuleGuid), 0, SqlText(nodeguid)
                            );

                    m_DbAccess.ExecSql(sqlstr);
                }
                else//logid是char类型，默认是这种情况处理
                {
                    Loginfo = Loginfo.Replace("'", "''");
                    string sSql = "insert  into gtsyslog(logid,login,userip,loginfo,logtime,logtype,moduleguid,IsPtLog,nodeguid) values('{0}','{1}','{2}','{3}',to_date('{4}','YYYY-MM-DD HH24:MI:SS'),'{5}','{6}','{7}','{8}')";

                    // {0} is a fresh GUID; every other value matches the NUMBER branch.
                    sqlstr = string.Format(
                            sSql, System.Guid.NewGuid().ToString(), SqlText(m_login), SqlText(UserIp), Loginfo.Replace("'", "\""), DateTime.Now.ToString(), (int)m_LogType, SqlText(ModuleGuid), 0, SqlText(nodeguid)
                            );

                    m_DbAccess.ExecSql(sqlstr);
                }
            }
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="m_LogInfoStruct">日志内容</param>        
        public void InsertSysLogEx(LogInfoStruct m_LogInfoStruct)
        {
            // Catches everything, including a failing ALTER TABLE or a null LogId, and records
            // only the message through AppLog.
            try
            {
                String sqlstr = "select COLUMN_NAME, DATA_TYPE " +
                                "from user_tab_columns " +
                                "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'LOGID'";
                String sqlstrex = "select COLUMN_NAME, DATA_TYPE \u3000\u3000" +
                                "from user_tab_columns \u3000\u3000" +
                                "where table_name = 'GTSYSLOG' and COLUMN_NAME = 'NODEGUID'";
                DataTable dt = m_DbAccess.GetDataTable(sqlstr);
                DataTable dt2 = m_DbAccess.GetDataTable(sqlstrex);
                // Adds nodeguid when missing, before either insert form runs.
                if (dt2.Rows.Count == 0)
                {
                    m_DbAccess.ExecSql("alter table GTSYSLOG add nodeguid  varchar2(36)");
                }
                foreach (DataRow r in dt.Rows)
                {
                    if (r["DATA_TYPE"].ToString() == "NUMBER")//logid是number类型
                    {
                        // NUMBER branch: id 1 and no logtime. NodeGuid passes through SqlText, and
                        // a null result concatenates as nothing, giving ''.
                        sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtype,moduleguid,IsPtLog,nodeguid) values(" +
                                    1 + ",'" + SqlText(m_LogInfoStruct.UserName) + "','" + SqlText(m_LogInfoStruct.UserIp) + "',"
                                    + "'" + SqlText(m_LogInfoStruct.LogInfo) + "','" + (int)m_LogInfoStruct.m_LogType + "','" + SqlText(m_LogInfoStruct.ModuleGuid) + "','" + (m_LogInfoStruct.IsPtLog ? "1" : "0") + "','" + SqlText(m_LogInfoStruct.NodeGuid) + "'" + ")";
                        m_DbAccess.ExecSql(sqlstr);
                    }
                    else//logid是char类型，默认是这种情况处理
                    {
                        // Uses the struct's LogId, which must not be null because of Trim. logtime
                        // follows the same culture-versus-mask rule as
                        // InsertSysLog(LogInfoStruct).
                        sqlstr = "insert  into gtsyslog(logid,login,userip,loginfo,logtime,logtype,moduleguid,IsPtLog,nodeguid) values('" +
                                 SqlText(m_LogInfoStruct.LogId.Trim()) + "','" + SqlText(m_LogInfoStruct.UserName) + "','" + SqlText(m_LogInfoStruct.UserIp) + "',"
                                + "'" + SqlText(m_LogInfoStruct.LogInfo) + "',to_date( '" + DateTime.Now.ToString() + "' ,'yyyy-MM-dd HH24:mi:ss')," +
                                "'" + (int)m_LogInfoStruct.m_LogType + "','" + SqlText(m_LogInfoStruct.ModuleGuid) + "','" + (m_LogInfoStruct.IsPtLog ? "1" : "0") +
                                "','" + SqlText(m_LogInfoStruct.NodeGuid) + "'" + ")";

                        m_DbAccess.ExecSql(sqlstr);
                    }
                }
            }
            catch (Exception er)
            {
                AppLog.WirteLog("写日志出错：" + er.Message);
            }

        }

        /// <summary>
        /// 获取时间范围内的日志
        /// </summary>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Login">用户名，不区分用户则为空或NUll</param>
        /// <param name="SubSysId">分系统ID</param>
        /// <returns></returns>
        public List<LogInfoStruct> GetLogInfoStructEx(DateTime BeginTime, DateTime EndTime, String Login, String SubSysId)
        {
            // Same queries as GetLogInfoStruct with SubSysId. This version also reads nodeguid and
            // sorts newest first in memory.
            List<LogInfoStruct> re_LogInfoStructList = new List<LogInfoStruct>();
            String sqlstr = "";
            // A subsystem id switches the gtmodule join to inner plus a c.subsysid filter. Without
            // one, the join is outer.
            if (!String.IsNullOrEmpty(SubSysId))
            {
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
                sqlstr += "and   c.subsysid='" + SqlText(SubSysId) + "'";
            }
            else
            {
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid(+)  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
            }
            // The SQL has no order by, so the sort happens after loading.
            DataTable dt = m_DbAccess.GetDataTable(sqlstr);
            // Select with an empty filter keeps every row and returns them ordered by logtime
            // descending.
            DataRow[] drs = dt.Select("", "logtime desc");
            foreach (DataRow r in drs)
            {
                LogInfoStruct m_LogInfoStruct = new LogInfoStruct();
                m_LogInfoStruct.LogId = Convert.ToString(r["logid"]);
                m_LogInfoStruct.LogTime = Convert.ToString(r["logtime"]);

                m_LogInfoStruct.LogInfo = Convert.ToString(r["loginfo"]);
                // A null logtype throws in Convert.ToInt16, as in the other readers.
                m_LogInfoStruct.m_LogType = (LogType)Convert.ToInt16(r["logtype"]);
                m_LogInfoStruct.ModuleGuid = Convert.ToString(r["moduleguid"]);
                m_LogInfoStruct.ModuleName = Convert.ToString(r["modulename"]);
                m_LogInfoStruct.RealName = Convert.ToString(r["name"]);

                m_LogInfoStruct.UserIp = Convert.ToString(r["userip"]);
                m_LogInfoStruct.UserName = Convert.ToString(r["login"]);
                m_LogInfoStruct.IsPtLog = Convert.ToString(r["isptlog"]).Equals("1") ? true : false;
                // r["nodeguid"] throws ArgumentException when the result has no nodeguid column,
                // so the column must exist (the InsertSysLogEx methods add it). A null value maps
                // to "".
                m_LogInfoStruct.NodeGuid = Convert.ToString(r["nodeguid"]);
                re_LogInfoStructList.Add(m_LogInfoStruct);
            }
            return re_LogInfoStructList;

        }


        /// <summary>
        /// 获取时间范围内的日志
        /// </summary>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Login">用户名，不区分用户则为空或NUll</param>
        /// <param name="SubSysId">分系统ID</param>
        /// <returns></returns>
        public DataSet GetLogInfoStruct_DsEx(DateTime BeginTime, DateTime EndTime, String Login, String SubSysId)
        {
            // Builds exactly the same SQL as GetLogInfoStruct_Ds. nodeguid is included through a.*
            // whenever the column exists.
            String sqlstr = "";
            if (!String.IsNullOrEmpty(SubSysId))
            {
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
                sqlstr += "and   c.subsysid='" + SqlText(SubSysId) + "'";
            }
            else
            {
                sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                            + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid(+)  and a.logtime between to_date( '"
                            + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                            + "','yyyy-mm-dd hh24:mi:ss') ";
                if (!String.IsNullOrEmpty(Login))
                {
                    sqlstr += "and a.login = '" + SqlText(Login) + "' ";
                }
            }

            // Returned as is, unsorted and unmapped.
            DataSet re_DataSet = m_DbAccess.GetDataSet(sqlstr);

            return re_DataSet;

        }
        /// <summary>
        /// 获取时间段内的日志
        /// </summary>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Login">登录名</param>
        /// <param name="ModuleType">模块</param>
        /// <param name="m_LogTypeList">日志类型集合</param>
        /// <returns></returns>
        public List<LogInfoStruct> GetLogInfoStructEx(DateTime BeginTime, DateTime EndTime, String Login, int ModuleType, List<LogType> m_LogTypeList)
        {
            // Ex counterpart of the ModuleType reader: same SQL, plus nodeguid mapping.
            string sWhere = "";
            List<LogInfoStruct> re_LogInfoStructList = new List<LogInfoStruct>();
            String sqlstr = "";
            sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                        + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid and moduletype=" + ModuleType + "  and a.logtime between to_date( '"
                        + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                        + "','yyyy-mm-dd hh24:mi:ss')  ";
            if (!String.IsNullOrEmpty(Login))
            {
                sqlstr += "and a.login = '" + SqlText(Login) + "' ";
            }
            // Builds the same quoted IN list; an empty list throws at the Substring below.
            foreach (LogType m in m_LogTypeList)
            {
                string sParWhere = "'" + Convert.ToInt32(m).ToString() + "',";
                sWhere += sParWhere;
            }
            sWhere = sWhere.Substring(0, sWhere.Length - 1);
            sqlstr += "and a.logtype in (" + sWhere + ")";
            // The SQL already orders by logtime desc.
            sqlstr += "order by logtime desc ";

            {
                DataTable dt = m_DbAccess.GetDataTable(sqlstr);
                // Select sorts again in memory by logtime descending, so the newest rows stay
                // first.
                DataRow[] drs = dt.Select("", "logtime desc");
                foreach (DataRow r in drs)
                {
                    LogInfoStruct m_LogInfoStruct = new LogInfoStruct();
                    m_LogInfoStruct.LogId = Convert.ToString(r["logid"]);
                    m_LogInfoStruct.LogTime = Convert.ToString(r["logtime"]);

                    m_LogInfoStruct.LogInfo = Convert.ToString(r["loginfo"]);
                    m_LogInfoStruct.m_LogType = (LogType)Convert.ToInt16(r["logtype"]);
                    m_LogInfoStruct.ModuleGuid = Convert.ToString(r["moduleguid"]);
                    m_LogInfoStruct.ModuleName = Convert.ToString(r["modulename"]);
                    m_LogInfoStruct.RealName = Convert.ToString(r["name"]);

                    m_LogInfoStruct.UserIp = Convert.ToString(r["userip"]);
                    m_LogInfoStruct.UserName = Convert.ToString(r["login"]);
                    m_LogInfoStruct.IsPtLog = Convert.ToString(r["isptlog"]).Equals("1") ? true : false;
                    // Needs the nodeguid column to be present, or the indexer throws.
                    m_LogInfoStruct.NodeGuid = Convert.ToString(r["nodeguid"]);
                    re_LogInfoStructList.Add(m_LogInfoStruct);
                }
            }
            return re_LogInfoStructList;
        }

        /// <summary>
        /// 获取时间段内的日志
        /// </summary>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Login">登录名</param>
        /// <param name="m_LogTypeList">日志类型集合</param>
        /// <returns></returns>
        public List<LogInfoStruct> GetLogInfoStructEx(DateTime BeginTime, DateTime EndTime, String Login, List<LogType> m_LogTypeList)
        {
            string sWhere = "";
            List<LogInfoStruct> re_LogInfoStructList = new List<LogInfoStruct>();
            String sqlstr = "";
            // Ex counterpart without moduletype: inner joins on gtuser and gtmodule, and no SQL
            // ordering.
            sqlstr = "select a.*,b.name,c.modulename   from gtsyslog a,gtuser b ,gtmodule c "

                        + "\r\nwhere  a.login=b.login  and a.moduleguid =c. moduleguid  and a.logtime between to_date( '"
                        + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                        + "','yyyy-mm-dd hh24:mi:ss') ";
            if (!String.IsNullOrEmpty(Login))
            {
                sqlstr += "and a.login = '" + SqlText(Login) + "' ";
            }
            foreach (LogType m in m_LogTypeList)
            {
                string sParWhere = "'" + Convert.ToInt32(m).ToString() + "',";
                sWhere += sParWhere;
            }
            // An empty m_LogTypeList throws ArgumentOutOfRangeException here.
            sWhere = sWhere.Substring(0, sWhere.Length - 1);
            sqlstr += "and a.logtype in (" + sWhere + ")";
            {
                DataTable dt = m_DbAccess.GetDataTable(sqlstr);
                // The in-memory Select supplies the newest-first order, because the SQL has none.
                DataRow[] drs = dt.Select("", "logtime desc");
                foreach (DataRow r in drs)
                {
                    LogInfoStruct m_LogInfoStruct = new LogInfoStruct();
                    m_LogInfoStruct.LogId = Convert.ToString(r["logid"]);
                    m_LogInfoStruct.LogTime = Convert.ToString(r["logtime"]);

                    m_LogInfoStruct.LogInfo = Convert.ToString(r["loginfo"]);
                    m_LogInfoStruct.m_LogType = (LogType)Convert.ToInt16(r["logtype"]);
                    m_LogInfoStruct.ModuleGuid = Convert.ToString(r["moduleguid"]);
                    m_LogInfoStruct.ModuleName = Convert.ToString(r["modulename"]);
                    m_LogInfoStruct.RealName = Convert.ToString(r["name"]);

                    m_LogInfoStruct.UserIp = Convert.ToString(r["userip"]);
                    m_LogInfoStruct.UserName = Convert.ToString(r["login"]);
                    m_LogInfoStruct.IsPtLog = Convert.ToString(r["isptlog"]).Equals("1") ? true : false;
                    // nodeguid must exist in the result, or this line throws.
                    m_LogInfoStruct.NodeGuid = Convert.ToString(r["nodeguid"]);
                    re_LogInfoStructList.Add(m_LogInfoStruct);
                }
            }
            return re_LogInfoStructList;

        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="LogInfo"></param>
        /// <param name="LogType"></param>
        public void WriteSysLog(String LogInfo, LogType LogType)
        {
            // Fills a LogInfoStruct marked as a platform log and hands it to
            // InsertSysLog(LogInfoStruct), so database errors are caught and recorded there rather
            // than thrown.
            LogInfoStruct m_LogInfoStruct;
            m_LogInfoStruct = new LogInfoStruct();
            m_LogInfoStruct.IsPtLog = true;
            // The GUID is used only when LOGID is not NUMBER; a NUMBER column gets 1 instead.
            m_LogInfoStruct.LogId = System.Guid.NewGuid().ToString().Trim();
            m_LogInfoStruct.LogInfo = LogInfo;
            m_LogInfoStruct.m_LogType = LogType;
            // Uses m_login, whichever constructor set it.
            m_LogInfoStruct.UserName = m_login;
            // ModuleGuid is set only when both the project info and its module config are
            // non-null. Otherwise it keeps the struct's default.
            if (m_PTPublicInfo.m_PtViewProgectInfo != null && m_PTPublicInfo.m_PtViewProgectInfo.m_ModuleConfigInfo != null)
                m_LogInfoStruct.ModuleGuid = m_PTPublicInfo.m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleGuid;
            // With the login-only or DBAccessEx constructors, this is the LocalIP of the default
            // PTPublicInfo created by the field initializer.
            m_LogInfoStruct.UserIp = m_PTPublicInfo.LocalIP;
            InsertSysLog(m_LogInfoStruct);
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns></returns>
        private static String SqlText(String value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, so it's
            // becomes it''s. null stays null, and string concatenation then writes it as nothing,
            // giving ''.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
