/*
 * Manages job posts stored in the gtdepartment table; each post is keyed by its post code gwdm and
 * grouped under a unit code dwdm. PtJobPostClass builds SQL strings with EscapeSql-quoted values
 * and runs them through one DBAccessEx. DepartmentInfo turns each fetched DataRow into typed
 * properties and also supplies the values that are written back. Saving is an upsert: the code
 * selects by gwdm, then inserts when no row exists and updates otherwise. Deletes also select
 * first and then delete by each found row's gwdm. Single-code reads and deletes throw when nothing
 * matches, while the list form of Delete skips codes that are missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using System.Globalization;

namespace LorlaLio.PTApi
{
    #region 岗位管理类

    public class PtJobPostClass
    {
        /// <summary>
        /// Accessor shared by every method. A constructor sets it and no method reassigns it.
        /// </summary>
        LorlaLio.DBAccess.DBAccessEx m_dbaccess;

        public PtJobPostClass(PTPublicInfo m_PTPublicInfo)
        {
            // Builds a separate accessor from PTPublicInfo's database kind and connection string.
            m_dbaccess = new LorlaLio.DBAccess.DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }

        public PtJobPostClass()
        {
            // Uses the accessor that PtPublic.GetPtDb returns.
            m_dbaccess = PtPublic.GetPtDb();
        }

        public PtJobPostClass(LorlaLio.DBAccess.DBAccessEx m_dbaccess)
        {
            // Reuses the caller's accessor.
            this.m_dbaccess = m_dbaccess;
        }

        private static string EscapeSql(object value)
        {
            // Doubles single quotes so a value stays inside its SQL literal; for example, a'b
            // becomes a''b. A null value becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        
        #region  1.1岗位基本功能封装
         public DepartmentInfo Get(string DepartmentID)
        {
            DepartmentInfo m_DepartmentInfo = new DepartmentInfo();

            // The post code is compared as text against gwdm.
            string SqlStr = "select * from GTDEPARTMENT where gwdm='" + EscapeSql(DepartmentID) + "'";
            DataTable dt = new DataTable();
            dt = m_dbaccess.GetDataTable(SqlStr);

            // A missing post raises an error, so callers never receive an empty DepartmentInfo
            // from this method.
            if (dt.Rows.Count <= 0)
                throw new Exception("没找到对应的岗位“" + DepartmentID + "”信息");

            
            // Select() with no filter returns all rows, and each row replaces the previous result.
            // When several rows share the gwdm, the last one wins.
            foreach (DataRow NewRow in dt.Select())
            {
                // The DataRow constructor converts every column, so a bad xh or setuptime value
                // throws from here.
                DepartmentInfo m_DepartmentInfo1 = new DepartmentInfo(NewRow);

                m_DepartmentInfo = m_DepartmentInfo1;
                
            }

            return m_DepartmentInfo;
        }

        /// <summary>
        /// 根据单位代码获取岗位信息
        /// </summary>
        /// <param name="DwDm"></param>
        /// <returns></returns>
        public List<DepartmentInfo> GetByDwDm(string DwDm)
        {
            List<DepartmentInfo> m_DepartmentInfoList = new List<DepartmentInfo>();

            string SqlStr = "select * from GTDEPARTMENT where dwdm='" + EscapeSql(DwDm) + "'";

            DataTable dt = new DataTable();
            dt = m_dbaccess.GetDataTable(SqlStr);


            // A unit with no posts raises an error instead of returning an empty list.
            if (dt.Rows.Count <= 0)
                throw new Exception("没找到对应的单位“" + DwDm + "”下的岗位信息");

            foreach (DataRow NewRow in dt.Select())
            {
                DepartmentInfo m_DepartmentInfo = new DepartmentInfo(NewRow);
                m_DepartmentInfoList.Add(m_DepartmentInfo);
            }

            return m_DepartmentInfoList;
        }


        /// <summary>
        /// 保存岗位信息
        /// </summary>
        public void Save(DepartmentInfo m_DepartmentInfo)
        {
            try
            {
                // This existence check on gwdm decides between the insert branch and the update
                // branch.
                string SqlStr = "select * from gtdepartment where gwdm='" + EscapeSql(m_DepartmentInfo.ID) + "'";

                DataTable dt = m_dbaccess.GetDataTable(SqlStr);

                if (dt.Rows.Count == 0)
                {
                    // SetTime is formatted with the invariant culture so the text matches the
                    // 'YYYY-MM-DD HH24:MI:SS' mask given to to_date.
                    SqlStr = "insert  into gtdepartment(xh,gwdm ,gwmc, dwdm, setuptime ,sjgwdm ,leader, leader1 ,leader2 ,leader3 ) values('"
                            + m_DepartmentInfo.XH + "','" + EscapeSql(m_DepartmentInfo.ID) + "','" + EscapeSql(m_DepartmentInfo.Name) + "','"
                            + EscapeSql(m_DepartmentInfo.DwDm) + "',to_date('" + m_DepartmentInfo.SetTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                            + "','YYYY-MM-DD HH24:MI:SS'),'" + EscapeSql(m_DepartmentInfo.UpID) + "','"
                            + EscapeSql(m_DepartmentInfo.Leader) + "','" + EscapeSql(m_DepartmentInfo.Leader1) + "','"
                            + EscapeSql(m_DepartmentInfo.Leader2) + "','" + EscapeSql(m_DepartmentInfo.Leader3) + "')";
                    m_dbaccess.ExecSql(SqlStr);
                }
                else
                {
                    // gwdm is rewritten with the same value the where clause matches on, so this
                    // method cannot change a post's code. XH is an int but is written inside
                    // quotes like the text columns.
                    SqlStr = "update gtdepartment  set xh='" + m_DepartmentInfo.XH + "',gwdm='" + EscapeSql(m_DepartmentInfo.ID) +
                             "' ,gwmc='" + EscapeSql(m_DepartmentInfo.Name)
                             + "', dwdm='" + EscapeSql(m_DepartmentInfo.DwDm) + "', setuptime=to_date('" + m_DepartmentInfo.SetTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                             + "','YYYY-MM-DD HH24:MI:SS') ,sjgwdm='" + EscapeSql(m_DepartmentInfo.UpID)
                             + "' ,leader='" + EscapeSql(m_DepartmentInfo.Leader)
                             + "', leader1='" + EscapeSql(m_DepartmentInfo.Leader1)
                             + "' ,leader2='" + EscapeSql(m_DepartmentInfo.Leader2)
                             + "' ,leader3= '" + EscapeSql(m_DepartmentInfo.Leader3)
                             + "' where gwdm='" + EscapeSql(m_DepartmentInfo.ID) + "'";
                    m_dbaccess.ExecSql(SqlStr);
                }

            }
            catch (Exception ex)
            {
                // Any failure, from the select or from the write, is rethrown with a prefixed
                // message, and only the original message text is kept.
                throw new Exception("保存岗位信息" + ex.Message);
            }

        }
        /// <summary>
        /// 保存岗位信息
        /// </summary>
        public void Save(List<DepartmentInfo>m_DepartmentInfoList)
        {
            try 
            {
                // Each item is checked and written separately, using the same insert-or-update
                // logic as the single-item Save. No transaction is opened here, so items written
                // before a failure are not undone by this method. For example, if the third item
                // fails, the first two stay saved and the error is rethrown.
                foreach (DepartmentInfo i in m_DepartmentInfoList)
                {
                    string SqlStr = "select * from gtdepartment where gwdm='" + EscapeSql(i.ID) + "'";

                    DataTable dt = m_dbaccess.GetDataTable(SqlStr);

                    if (dt.Rows.Count == 0)
                    {
                        SqlStr = "insert  into gtdepartment(xh,gwdm ,gwmc, dwdm, setuptime ,sjgwdm ,leader, leader1 ,leader2 ,leader3 ) values('"
                                + i.XH + "','" + EscapeSql(i.ID) + "','" + EscapeSql(i.Name) + "','"
                                + EscapeSql(i.DwDm) + "',to_date('" + i.SetTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                                + "','YYYY-MM-DD HH24:MI:SS'),'" + EscapeSql(i.UpID) + "','"
                                + EscapeSql(i.Leader) + "','" + EscapeSql(i.Leader1) + "','"
                                + EscapeSql(i.Leader2) + "','" + EscapeSql(i.Leader3) + "')";
                        m_dbaccess.ExecSql(SqlStr);
                    }
                    else
                    {
                        SqlStr = "update gtdepartment  set xh='" + i.XH + "',gwdm='" + EscapeSql(i.ID) +
                                 "' ,gwmc='" + EscapeSql(i.Name)
                                 + "', dwdm='" + EscapeSql(i.DwDm) + "', setuptime=to_date('" + i.SetTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                                 + "','YYYY-MM-DD HH24:MI:SS') ,sjgwdm='" + EscapeSql(i.UpID)
                                 + "' ,leader='" + EscapeSql(i.Leader)
                                 + "', leader1='" + EscapeSql(i.Leader1)
                                 + "' ,leader2='" + EscapeSql(i.Leader2)
                                 + "' ,leader3= '" + EscapeSql(i.Leader3)
                                 + "' where gwdm='" + EscapeSql(i.ID) + "'";
                        m_dbaccess.ExecSql(SqlStr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("保存岗位信息" + ex.Message);
            }
        }


        /// <summary>
        /// 删除岗位信息
        /// </summary>
        /// <param name="DepartmentID"></param>
        public void Delete(string DepartmentID)
        {
            // Looks the post up first, so a missing code raises an error before any delete runs.
            string SqlStr = "select * from gtdepartment where gwdm='" + EscapeSql(DepartmentID) + "'";

            DataTable dt = new DataTable();
            dt = m_dbaccess.GetDataTable(SqlStr);

            if (dt.Rows.Count <= 0)
                throw new Exception("没找到对应的岗位“" + DepartmentID + "”信息");

            foreach (DataRow NewRow in dt.Select())
            {
                // Deletes by the row's own gwdm. If the select returned duplicate rows, the first
                // delete removes all of them and the later deletes affect no rows.
                SqlStr = "delete from gtdepartment where gwdm='" + EscapeSql(NewRow["gwdm"]) + "'";
                m_dbaccess.ExecSql(SqlStr);
            }
        }


        /// <summary>
        /// 删除岗位信息
        /// </summary>
        /// <param name="m_DepartmentIDList"></param>
        public void Delete(List<String> m_DepartmentIDList)
        {
            // Unlike the single-code Delete, this skips codes that have no row. For example,
            // deleting A, B and C when only A exists removes A and raises no error.
            foreach (string DepartmentID in m_DepartmentIDList)
            {
                string SqlStr = "select * from gtdepartment where gwdm='" + EscapeSql(DepartmentID) + "'";

                DataTable dt = new DataTable();
                dt = m_dbaccess.GetDataTable(SqlStr);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow NewRow in dt.Select())
                    {
                        SqlStr = "delete from gtdepartment where gwdm='" + EscapeSql(NewRow["gwdm"]) + "'";
                        m_dbaccess.ExecSql(SqlStr);
                    }

                }
            }


        }

        /// <summary>
        /// 根据单位代码删除岗位信息
        /// </summary>
        /// <param name="Dwdm"></param>
        public void DeleteByDwDm(string Dwdm)
        {
            string SqlStr = "select * from gtdepartment where dwdm='" + EscapeSql(Dwdm) + "'";

            DataTable dt = new DataTable();
            dt = m_dbaccess.GetDataTable(SqlStr);

            // A unit with no posts raises an error instead of deleting nothing.
            if (dt.Rows.Count <= 0)
                throw new Exception("没找到对应的单位“" + Dwdm + "”下的岗位信息");

            foreach (DataRow NewRow in dt.Select())
            {
                // Deletes by gwdm rather than by dwdm, so a row with the same post code under a
                // different unit is removed as well.
                SqlStr = "delete from gtdepartment where gwdm='" + EscapeSql(NewRow["gwdm"]) + "'";
                m_dbaccess.ExecSql(SqlStr);
            }
        }

        /// <summary>
        /// 根据Id获取岗位名称
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string GetGwMC(String ID)
        {
            String GWMC = "";

            String SqlStr = "select * from gtdepartment where gwdm='" + EscapeSql(ID) + "'";

            DataTable dt = new DataTable();
            dt = m_dbaccess.GetDataTable(SqlStr);

            if (dt.Rows.Count <= 0)
                throw new Exception("没找到对应的岗位“" + ID + "”信息");

            // Every matching row overwrites GWMC, so with duplicate codes the last row's name is
            // returned. A missing code throws above.
            foreach (DataRow NewRow in dt.Select())
            {
                GWMC = NewRow["gwmc"].ToString();
            }

            return GWMC;
        }
        #endregion
    }
    
    /// <summary>
    /// 岗位信息类
    /// </summary>
    public class DepartmentInfo
    {
        #region 属性变量

        int m_XH;
        /// <summary>
        /// 序号
        /// </summary>
        public int XH
        {
            get { return m_XH; }
            set { m_XH = value; }
        }


       
        string m_ID;
        /// <summary>
        /// 岗位代码
        /// </summary>
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }


        
        string m_Name;
        /// <summary>
        /// 岗位名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }


        string m_DwDm;
        /// <summary>
        /// 单位代码
        /// </summary>
        public string DwDm
        {
            get { return m_DwDm; }
            set { m_DwDm = value; }
        }


        /// <summary>
        /// Save writes this value through to_date. Left at its default, it is stored as 0001-01-01
        /// 00:00:00.
        /// </summary>
        DateTime m_SetTime;
        /// <summary>
        /// 设置时间
        /// </summary>
        public DateTime SetTime
        {
            get { return m_SetTime; }
            set { m_SetTime = value; }
        }

        string m_UpID;
        /// <summary>
        /// 上级岗位代码
        /// </summary>
        public string UpID
        {
            get { return m_UpID; }
            set { m_UpID = value; }
        }


        string m_Leader;
        /// <summary>
        /// 领导
        /// </summary>
        public string Leader
        {
            get { return m_Leader; }
            set { m_Leader = value; }
        }

        string m_Leader1;
        /// <summary>
        /// 分管领导
        /// </summary>
        public string Leader1
        {
            get { return m_Leader1; }
            set { m_Leader1 = value; }
        }


        string m_Leader2;
        /// <summary>
        /// 收发员
        /// </summary>
        public string Leader2
        {
            get { return m_Leader2; }
            set { m_Leader2 = value; }
        }


        string m_Leader3;
        /// <summary>
        /// 安全员
        /// </summary>
        public string Leader3
        {
            get { return m_Leader3; }
            set { m_Leader3 = value; }
        }

        /// <summary>
        /// Both constructors start this as an empty list. No method in PtJobPostClass fills it, and
        /// Save does not write it.
        /// </summary>
        List<DepartmentInfo> m_ChildDepartmentInfoList;
        /// <summary>
        /// 下级岗位列表
        /// </summary>
        public List<DepartmentInfo> ChildDepartmentInfoList
        {
            get { return m_ChildDepartmentInfoList; }
            set { m_ChildDepartmentInfoList = value; }
        }
    
        #endregion


        #region 1.1岗位功能封装
        
        /// <summary>
        /// Maps one gtdepartment row. The row must contain every column named below, or the column
        /// indexer throws.
        /// </summary>
        public DepartmentInfo(DataRow newrow)
        {
            ChildDepartmentInfoList = new List<DepartmentInfo>();

            // xh goes through Convert.ToInt16 even though XH is an int. Values outside -32768 to
            // 32767 throw OverflowException, and DBNull throws InvalidCastException.
            XH=Convert.ToInt16(newrow["xh"]);
            // Convert.ToString turns DBNull into an empty string, so a null text column reads as
            // ''.
            ID = Convert.ToString(newrow["gwdm"]);
            Name = Convert.ToString(newrow["gwmc"]);
            DwDm = Convert.ToString(newrow["dwdm"]);
            // A null setuptime throws InvalidCastException here, which stops Get, GetByDwDm and
            // any other caller.
            SetTime = Convert.ToDateTime(newrow["setuptime"]);
            UpID = Convert.ToString(newrow["sjgwdm"]);
            Leader = Convert.ToString(newrow["leader"]);
            Leader1 = Convert.ToString(newrow["leader1"]);
            Leader2 = Convert.ToString(newrow["leader2"]);
            Leader3 = Convert.ToString(newrow["leader3"]);

        }


        /// <summary>
        /// Leaves the strings null, XH at 0 and SetTime at DateTime.MinValue. On Save, EscapeSql
        /// turns the null strings into ''.
        /// </summary>
        public DepartmentInfo()
        {
            ChildDepartmentInfoList = new List<DepartmentInfo>();
        }


        #endregion
    }
    
    #endregion
}
