/*
 * Looks up a subsystem's name in GTSUBSYSTEM by its id, using a DBAccessEx that one of three
 * constructors supplies: a new one, the one from PtPublic.GetPtDb, or one passed in by the caller.
 */
using System;
using System.Data;
using System.Data.Common;

using LorlaLio.DBAccess;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// 子系统列表管理
    /// </summary>
    public class PtSubSystemClass
    {
        private DBAccessEx m_DbAccess;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="m_PTPublicInfo">平台数据库的类型及链接数据库的字符串</param>
        public PtSubSystemClass(PTPublicInfo m_PTPublicInfo)
        {
            m_DbAccess = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public PtSubSystemClass()
        {
            m_DbAccess = PtPublic.GetPtDb();
        }
        /// <summary>
        /// 新构造方法
        /// </summary>
        public PtSubSystemClass(DBAccessEx m_dbaccess)
        {
            m_DbAccess = m_dbaccess;
        }



        /// <summary>
        /// Escapes the id inline the same way as SqlText, and returns an empty string when no row
        /// matches; if ids repeat, the last row's name wins.
        /// </summary>
        public string GetSubSysName(string SystemID)
        {
            string SysName = "";
            string sql = "select * from GTSUBSYSTEM where subsysid='" + Convert.ToString(SystemID).Replace("'", "''") + "'";
            DataTable m_Table = m_DbAccess.GetDataTable(sql);

            foreach (DataRow row in m_Table.Rows)
            {
                SysName = Convert.ToString(row["subsysname"]);
             
            }


            return SysName;
        }

    }
}
