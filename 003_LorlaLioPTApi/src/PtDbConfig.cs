/*
 * Reads and writes rows of the GTDBCONFIGLIST table and maps each row to a DbConfigInfo object.
 * Each row describes one database connection: type, server, port, database name, sid, user and
 * password. Every method builds a SQL string by concatenation, passes text values through
 * EscapeSql, and sends the string through the one DBAccessEx held in m_dbaccess, which the chosen
 * constructor supplies. Rows are found by the dbconfigid column. GetDbConfigList and GetDbConfig
 * throw when nothing matches, while GetDbConfigName falls back to an empty string. The methods
 * keep no state between calls apart from that accessor, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;

namespace LorlaLio.PTApi
{
    public class PtDbConfig
    {
        /// <summary>
        /// Accessor used by every query and command in the class. A constructor sets it and no
        /// method here reassigns it.
        /// </summary>
        LorlaLio.DBAccess.DBAccessEx m_dbaccess;

        public PtDbConfig(PTPublicInfo m_PTPublicInfo)
        {
            // Builds a separate accessor from the database kind and connection string that
            // PTPublicInfo carries.
            m_dbaccess = new LorlaLio.DBAccess.DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }

        public PtDbConfig()
        {
            // Takes the accessor that PtPublic.GetPtDb returns instead of building one.
            m_dbaccess = PtPublic.GetPtDb();
        }

        public PtDbConfig(LorlaLio.DBAccess.DBAccessEx m_dbaccess)
        {
            // Reuses the caller's accessor, so this class works through the same object the caller
            // holds.
            this.m_dbaccess = m_dbaccess;
        }

        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the text stays inside a quoted SQL literal; for
            // example, it's becomes it''s. Convert.ToString turns a null object into an empty
            // string, so null fields are written as ''.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 获取数据库列表
        /// </summary>
        /// <returns></returns>
        public List<DbConfigInfo> GetDbConfigList()
        {

            List<DbConfigInfo> DbConfigInfoList = new List<DbConfigInfo>();

            string SqlStr = "select * from GTDBCONFIGLIST";
            DataTable dt = new DataTable();

            dt = m_dbaccess.GetDataTable(SqlStr);

            // An empty table raises an error instead of returning an empty list.
            if (dt.Rows.Count == 0)
                throw new Exception("获取数据库配置不存在");

            foreach (DataRow NewRow in dt.Rows)
            {
                DbConfigInfo DbConfigInfo = new DbConfigInfo();
                DbConfigInfo.DbConfigId = Convert.ToString(NewRow["dbconfigid"]);
                DbConfigInfo.DbConfigName = Convert.ToString(NewRow["name"]);
                // dbtype is handed to SetDbType rather than assigned directly. AddDbConfig and
                // UpdateDbConfig later read the value back through the DbType property.
                DbConfigInfo.SetDbType(Convert.ToString(NewRow["dbtype"]));
                DbConfigInfo.DbInfoStr = Convert.ToString(NewRow["remark"]);
                DbConfigInfo.DbUserId = Convert.ToString(NewRow["userid"]);
                DbConfigInfo.DbPwd = Convert.ToString(NewRow["password"]);
                DbConfigInfo.DbName = Convert.ToString(NewRow["dbname"]);
                DbConfigInfo.DbSid = Convert.ToString(NewRow["dbsid"]);
                DbConfigInfo.Dbserver = Convert.ToString(NewRow["dbserver"]);
                // port must fit a 16-bit integer: a DBNull throws InvalidCastException, and a
                // value above 32767, such as 50000, throws OverflowException.
                DbConfigInfo.DbPort = Convert.ToInt16(NewRow["port"]);
                DbConfigInfoList.Add(DbConfigInfo);
            }
            return DbConfigInfoList;
        }


        /// <summary>
        /// 根据ID获取数据库信息
        /// </summary>
        /// <param name="ID"></param>
        public DbConfigInfo GetDbConfig(string ID)
        { 
            DbConfigInfo DbConfigInfo = new DbConfigInfo();
            string SqlStr = "select * from GTDBCONFIGLIST where dbconfigid='"+ EscapeSql(ID) +"'";
            DataTable dt = new DataTable();

            dt = m_dbaccess.GetDataTable(SqlStr);

            if (dt.Rows.Count == 0)
                throw new Exception("获取数据库配置不存在");

            // Every matching row overwrites the same object, so when several rows share the ID,
            // the last row returned wins.
            foreach (DataRow dr in dt.Rows)
            {
                DbConfigInfo.DbConfigName = Convert.ToString(dr["name"]);
                DbConfigInfo.DbConfigId = Convert.ToString(dr["dbconfigid"]);
                DbConfigInfo.SetDbType(Convert.ToString(dr["dbtype"]));
                DbConfigInfo.DbInfoStr = Convert.ToString(dr["remark"]);
                DbConfigInfo.DbUserId = Convert.ToString(dr["userid"]);
                DbConfigInfo.DbPwd = Convert.ToString(dr["password"]);
                DbConfigInfo.DbName = Convert.ToString(dr["dbname"]);
                DbConfigInfo.DbSid = Convert.ToString(dr["dbsid"]);
                DbConfigInfo.Dbserver = Convert.ToString(dr["dbserver"]);
                DbConfigInfo.DbPort = Convert.ToInt16(dr["port"]);
            }
            return DbConfigInfo;
        }


        /// <summary>
        /// 添加数据库配置信息
        /// </summary>
        /// <param name="DbConfigInfo"></param>
        public void AddDbConfig(DbConfigInfo DbConfigInfo)
        {
            try
            {
                // The column list and the value list follow the same order. DbPort is a number, so
                // it is appended directly between the quotes with no escaping.
                string SqlStr = "insert into GTDBCONFIGLIST(name, dbconfigid, dbtype, userid, password, dbname, " +
                                 "dbserver, port, remark, dbsid) values('" +
                                 EscapeSql(DbConfigInfo.DbConfigName) + "','" +
                                 EscapeSql(DbConfigInfo.DbConfigId) + "','" +
                                 EscapeSql(DbConfigInfo.DbType) + "','" +
                                 EscapeSql(DbConfigInfo.DbUserId) + "','" +
                                 EscapeSql(DbConfigInfo.DbPwd) + "','" +
                                 EscapeSql(DbConfigInfo.DbName) + "','" +
                                 EscapeSql(DbConfigInfo.Dbserver) + "','" +
                                 DbConfigInfo.DbPort + "','" +
                                 EscapeSql(DbConfigInfo.DbInfoStr) + "','" +
                                 EscapeSql(DbConfigInfo.DbSid) + "')";
                m_dbaccess.ExecSql(SqlStr);
            }
            catch (Exception ex)
            {
                // Rethrows with a prefixed message. Only the original exception's message text is
                // carried over.
                throw new Exception("添加数据库配置信息" + ex.Message);
            }
        }
        

        /// <summary>
        /// 修改数据库配置信息
        /// </summary>
        /// <param name="DbConfigInfo"></param>
        public void UpdateDbConfig(DbConfigInfo DbConfigInfo)
        {
            // The where clause matches on the same DbConfigId that is written to dbconfigid, so
            // the ID itself cannot be changed here. Nothing here checks whether any row was
            // updated.
            string SqlStr = "update GTDBCONFIGLIST set name='" + EscapeSql(DbConfigInfo.DbConfigName) +
                             "', dbconfigid='" + EscapeSql(DbConfigInfo.DbConfigId) +
                             "', dbtype='" + EscapeSql(DbConfigInfo.DbType) +
                             "', userid='" + EscapeSql(DbConfigInfo.DbUserId) +
                             "', password='" + EscapeSql(DbConfigInfo.DbPwd) +
                             "', dbname='" + EscapeSql(DbConfigInfo.DbName) +
                             "', dbserver='" + EscapeSql(DbConfigInfo.Dbserver) +
                             "', port='" + DbConfigInfo.DbPort +
                             "', remark='" + EscapeSql(DbConfigInfo.DbInfoStr) +
                             "', dbsid='" + EscapeSql(DbConfigInfo.DbSid) + 
                             "' where dbconfigid='" + EscapeSql(DbConfigInfo.DbConfigId) +"'";
            m_dbaccess.ExecSql(SqlStr);
        }

        /// <summary>
        /// 删除数据库配置信息
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteDbConfig(string ID)
        {
            // Removes every row with this ID. Nothing here checks whether the ID exists first.
            string SqlStr = "delete from GTDBCONFIGLIST where  dbconfigid='" + EscapeSql(ID) + "'";
            m_dbaccess.ExecSql(SqlStr);
        }

        /// <summary>
        /// 获取数据库名称
        /// </summary>
        /// <param name="DbConfigId"></param>
        /// <returns></returns>
        public String GetDbConfigName(string DbConfigId)
        {
            // Starts empty, so an absent ID or any failure returns an empty string.
            string sName = "";
            try
            {
                string SqlStr = "select * from GTDBCONFIGLIST";
                DataTable dt = new DataTable();

                dt = m_dbaccess.GetDataTable(SqlStr);

                // Loads the whole table and filters it in memory with a DataTable expression,
                // which also reads doubled single quotes as one quote. If several rows match, the
                // last name wins.
                foreach (DataRow NewRow in dt.Select("dbconfigid='" + EscapeSql(DbConfigId) +"'"))
                {
                    sName = NewRow["name"].ToString();
                }

                return sName;
            }
            catch
            {
                // Any exception from the query or the filter is swallowed, and the name found so
                // far is returned.
                return sName;
            }

        
        }
        


    }

}
