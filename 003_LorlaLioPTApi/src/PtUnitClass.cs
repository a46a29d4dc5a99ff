/*
 * Reads and writes organisational unit rows in the gtunit table through one DBAccessEx handle
 * chosen by the constructor. Most lookups load the whole table once and walk parent links in
 * memory, matching a unit's dwdm against other rows' sjdwdm with DataTable.Select and recursing
 * level by level. GetAllChildren instead leaves the walk to a hierarchical CONNECT BY query. Saves
 * look up dwdm first and then update or insert, and UnitSort swaps a unit's xh with its
 * neighbouring sibling's. Caller and row values are passed through EscapeSql before they go into
 * SQL text or a Select filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using PublicModule;

namespace LorlaLio.PTApi
{
    public class PtUnitClass
    {
        /// <summary>
        /// The single database handle that every query and update in the class goes through; only
        /// the constructors assign it.
        /// </summary>
        private DBAccessEx m_DbAccessEx;
        /// <summary>
        /// 构造函数：带PTPublicInfo参数的
        /// </summary>
        /// <param name="m_PTPublicInfo">平台的PTPublicInfo</param>
        public PtUnitClass(PTPublicInfo m_PTPublicInfo)
        {
            // Builds a new DBAccessEx from the platform's database kind and connection string, so
            // this instance does not share a handle with other objects.
            m_DbAccessEx = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PtUnitClass()
        {
            // Uses the platform-wide handle returned by PtPublic.GetPtDb.
            m_DbAccessEx = PtPublic.GetPtDb();
        }
        /// <summary>
        /// 构造函数：带DbAccessEx参数的
        /// </summary>
        public PtUnitClass(DBAccessEx m_dbaccess)
        {
            // Keeps the caller's DBAccessEx, so the caller and this class use the same instance.
            m_DbAccessEx = m_dbaccess;
        }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes lets a value sit inside a quoted literal both in SQL text and
            // in DataTable.Select filters, which quote the same way: a'b becomes a''b. Null stays
            // null, and string concatenation turns null into an empty string, so a null field ends
            // up as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取信息
        /// <summary>
        ///取得服务器端单位信息
        /// </summary>
        /// <param name="Level">信息层级 1：根，2：二层...</param> 
        /// <returns>单位信息Dataset</returns>
        public List<UnitInfo> GetUnitInfoListByLevel(int UnitLevel)
        {
            List<UnitInfo> m_UnitInfoList = new List<UnitInfo>();
            string sqlstr = "select * from gtunit";
            DataTable m_Dt = new DataTable();
            // The whole table is loaded once so that the recursive walk below can filter in memory
            // without further database round trips.
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            // Roots are rows whose sjdwdm is the literal '0'. Level 1 returns the roots
            // themselves, and any other level recurses from depth 2 downward, so UnitLevel 3
            // collects the grandchildren of every root. A level below 1 never equals the depth
            // counter, so the walk runs to the leaves and returns an empty list.
            foreach (DataRow rd in m_Dt.Select("sjdwdm='0'"))
            {
                UnitInfo m_UnitInfo = new UnitInfo(rd);
                if (UnitLevel.Equals(1))
                {
                    m_UnitInfoList.Add(m_UnitInfo);
                }
                else
                {
                    GetChildren(m_Dt, 2, UnitLevel, ref m_UnitInfoList, ref m_UnitInfo);
                }
            }
            return m_UnitInfoList;
        }

        /// <summary>
        /// 取得某根下面的一层单位信息
        /// </summary>
        /// <param name="RootUnitCode">根节点单位编码</param>
        /// <returns>单位信息</returns>
        public List<UnitInfo> GetUnitInfoListByLevel(string RootUnitCode)
        {
            List<UnitInfo> m_UnitInfoList = new List<UnitInfo>();
            string sqlstr = "select * from gtunit";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            // Returns only the direct children of RootUnitCode. An unknown code gives an empty
            // list rather than an exception.
            foreach (DataRow rd in m_Dt.Select("sjdwdm='" + EscapeSql(RootUnitCode) + "'"))
            {
                UnitInfo m_UnitInfo = new UnitInfo(rd);
                m_UnitInfoList.Add(m_UnitInfo);
            }
            return m_UnitInfoList;
        }
        /// <summary>
        /// 取得某根下面特定层级的单位信息
        /// </summary>
        /// <param name="RootUnitCode">树根编码</param>
        /// <param name="Level">1：根，2：二层...</param>
        /// <returns>单位列表</returns>
        public List<UnitInfo> GetUnitInfoListByLevel(string RootUnitCode, int UnitLevel)
        {
            List<UnitInfo> m_UnitInfoList = new List<UnitInfo>();
            string sqlstr = "select * from gtunit";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            // Here level 1 means the direct children of RootUnitCode, not the root itself. Level 2
            // means their children, and so on, using the same recursion as the integer overload.
            foreach (DataRow rd in m_Dt.Select("sjdwdm='" + EscapeSql(RootUnitCode) + "'"))
            {
                UnitInfo m_UnitInfo = new UnitInfo(rd);
                if (UnitLevel.Equals(1))
                {
                    m_UnitInfoList.Add(m_UnitInfo);
                }
                else
                {
                    GetChildren(m_Dt, 2, UnitLevel, ref m_UnitInfoList, ref m_UnitInfo);
                }
            }
            return m_UnitInfoList;
        }

        /// <summary>
        /// 取得单位的嵌套列表
        /// </summary>
        /// <param name="m_Dt">单位列表数据</param>
        /// <param name="NowLevel">目标搜索层级</param>
        /// <param name="Level">完成搜索的目标层级</param>
        /// <param name="m_UnitInfoList">外部传入的用于存储单位的数据</param>
        /// <param name="m_UnitInfo">根单位信息</param>
        private void GetChildren(DataTable m_Dt, int NowLevel, int Level, ref List<UnitInfo> m_UnitInfoList, ref UnitInfo m_UnitInfo)
        {
            // NowLevel is the depth of the rows matched by this call. Rows at the target depth are
            // collected and not descended into, and shallower rows recurse with NowLevel + 1.
            // Example with Level 3: children found at depth 2 are not added but recursed into, and
            // their children at depth 3 are added.
            foreach (DataRow rd in m_Dt.Select("sjdwdm='" + EscapeSql(m_UnitInfo.UnitCode) + "'"))
            {
                UnitInfo cUnitInfo = new UnitInfo(rd);
                if (NowLevel.Equals(Level))
                {
                    m_UnitInfoList.Add(cUnitInfo);
                }
                else
                {
                    int nNowLevel = NowLevel + 1;
                    GetChildren(m_Dt, nNowLevel, Level, ref m_UnitInfoList, ref cUnitInfo);
                }
            }
        }

        /// <summary>
        /// Builds a nested tree from the in-memory table. Each child's own subtree is filled before
        /// the child is attached to ChildUnitInfoList, so the whole branch below m_UnitInfo is
        /// complete when the call returns.
        /// </summary>
        private void AddUnitChildren(DataTable m_Dt, ref UnitInfo m_UnitInfo)
        {
            foreach (DataRow rd in m_Dt.Select("sjdwdm='" + EscapeSql(m_UnitInfo.UnitCode) + "'"))
            {
                UnitInfo cUnitInfo = new UnitInfo(rd);
                AddUnitChildren(m_Dt, ref cUnitInfo);
                m_UnitInfo.ChildUnitInfoList.Add(cUnitInfo);
            }
        }
        
        /// <summary>
        /// 取得指定单位
        /// </summary>
        /// <param name="Dwdm">单位代码</param>
        /// <returns>单位信息</returns>
        public UnitInfo Get(string Dwdm)
        {
            // Starts from an empty UnitInfo, so an unknown code returns that empty object instead
            // of null. If several rows share the code, the last one read wins.
            UnitInfo m_UnitInfo = new UnitInfo();
            string sqlstr = "select * from gtunit where dwdm='" + EscapeSql(Dwdm) + "'";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            foreach (DataRow rd in m_Dt.Select())
            {
                UnitInfo nUnitInfo = new UnitInfo(rd);
                m_UnitInfo = nUnitInfo;
            }
            return m_UnitInfo;
        }

        /// <summary>
        /// 取得某单位的下级单位（所有的不管权限）
        /// </summary>
        /// <param name="Dwdm">单位ID</param>
        /// <returns>List[UnitInfo]列表</returns>
        public List<UnitInfo> GetChildren(string Dwdm)
        {
            List<UnitInfo> m_UnitInfoList = new List<UnitInfo>();
            string sqlstr = "select * from gtunit where sjdwdm='" + EscapeSql(Dwdm) + "'";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            // An unknown code and a unit with no children both end in this exception rather than
            // an empty list, so callers must expect it for leaf units.
            if (m_Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的单位“" + Dwdm + "”信息");
            }
            foreach (DataRow rd in m_Dt.Select())
            {
                UnitInfo m_UnitInfo = new UnitInfo(rd);
                m_UnitInfoList.Add(m_UnitInfo);
            }
            return m_UnitInfoList;
        }

        /// <summary>
        /// 根据层次查询语句取得某单位下的全部单位信息
        /// </summary>
        /// <param name="Dwdm">单位代码</param>
        /// <returns>单位集合</returns>
        public List<UnitInfo> GetAllChildren(string Dwdm)
        {
            List<UnitInfo> m_UnitInfoList = new List<UnitInfo>();
            // The hierarchical query starts at rows whose sjdwdm is Dwdm and links each row's dwdm
            // to rows naming it as sjdwdm. It therefore returns every descendant at any depth, but
            // not the unit Dwdm itself. START WITH / CONNECT BY is Oracle-style syntax.
            string sqlstr = "select * from gtunit  start with sjdwdm='" + EscapeSql(Dwdm) + "' connect by prior  dwdm=sjdwdm";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            if (m_Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的单位“" + Dwdm + "”信息");
            }
            foreach (DataRow rd in m_Dt.Select())
            {
                UnitInfo m_UnitInfo = new UnitInfo(rd);
                m_UnitInfoList.Add(m_UnitInfo);
            }
            return m_UnitInfoList;
        }
        /// <summary>
        /// 根据层次查询语句取得权限人下属的单位列表
        /// </summary>
        /// <param name="Login">权限人login</param>
        /// <param name="Dwdm">单位</param>
        /// <returns></returns>
        public List<UnitInfo> GetChildren_Power(string Dwdm, string Login)
        {
            List<UnitInfo> m_UnitInfoList = new List<UnitInfo>();
            string sqlstr = "select * from gtunit";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            // Filters in memory for direct children of Dwdm whose leader column equals Login. No
            // match gives an empty list, unlike GetChildren, which throws.
            foreach (DataRow rd in m_Dt.Select("sjdwdm='" + EscapeSql(Dwdm) + "' and leader='" + EscapeSql(Login) + "'"))
            {
                UnitInfo m_UnitInfo = new UnitInfo(rd);
                m_UnitInfoList.Add(m_UnitInfo);
            }
            return m_UnitInfoList;
        }
        #endregion

        #region 修改信息

        /// <summary>
        /// 保存单位信息
        /// </summary>
        /// <param name="m_UnitInfo">UnitInfo数据</param> 
        public void Save(UnitInfo m_UnitInfo)
        {
            try
            {
                // The existence check on dwdm decides between update and insert, so Save acts as
                // an insert-or-update keyed on UnitCode.
                string sqlstr = "select * from gtunit where dwdm='" + EscapeSql(m_UnitInfo.UnitCode) + "'";
                DataTable m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
                if (m_Dt.Rows.Count == 0)
                {
                    string insertSql = "insert  into gtunit(dwdm,dwscgs,sjdwdm,leader,tel,fax,website,email,zipcode) values('" + EscapeSql(m_UnitInfo.UnitCode) + "','" + EscapeSql(m_UnitInfo.UnitName) + "','" + EscapeSql(m_UnitInfo.SjDwdm) + "','" + EscapeSql(m_UnitInfo.Leader) + "','" + EscapeSql(m_UnitInfo.Tel) + "','" + EscapeSql(m_UnitInfo.Fax) + "' , '" + EscapeSql(m_UnitInfo.Website) + "' , '" + EscapeSql(m_UnitInfo.Email) + "' , '" + EscapeSql(m_UnitInfo.Zipcode) + "')";
                    m_DbAccessEx.ExecSql(insertSql);
                }
                else
                {
                    // dwdm is set to the same value it is matched on, so a unit's code cannot be
                    // changed through Save; a different UnitCode leads to an insert instead.
                    string updateSql = "update gtunit set dwdm='" + EscapeSql(m_UnitInfo.UnitCode) + "',dwscgs='" + EscapeSql(m_UnitInfo.UnitName) + "',sjdwdm='" + EscapeSql(m_UnitInfo.SjDwdm) + "',leader='" + EscapeSql(m_UnitInfo.Leader) + "',tel='" + EscapeSql(m_UnitInfo.Tel) + "',fax='" + EscapeSql(m_UnitInfo.Fax) + "',website='" + EscapeSql(m_UnitInfo.Website) + "',email='" + EscapeSql(m_UnitInfo.Email) + "',zipcode='" + EscapeSql(m_UnitInfo.Zipcode) + "' where dwdm='" + EscapeSql(m_UnitInfo.UnitCode) + "'";
                    m_DbAccessEx.ExecSql(updateSql);
                }
            }
            catch (Exception Ex)
            {
                // Any failure, including one from the lookup, is rethrown as a plain Exception
                // carrying only the message text. The original exception type and stack trace are
                // not kept.
                throw new Exception("保存单位信息:" + Ex.Message);
            }
        }

        /// <summary>
        /// 保存多个单位信息
        /// </summary>
        /// <param name="m_UnitInfo">UnitInfo集合</param>
        public void Save(List<UnitInfo> m_UnitInfoList)
        {
            try
            {
                // Each unit gets its own lookup and statement. An exception stops the loop, and
                // the units before it have already been passed to ExecSql.
                foreach (UnitInfo UnitInfo in m_UnitInfoList)
                {
                    string ssql = "select * from gtunit where dwdm='" + EscapeSql(UnitInfo.UnitCode) + "'";
                    DataTable m_Dt = m_DbAccessEx.GetDataTable(ssql);
                    if (m_Dt.Rows.Count == 0)
                    {
                        string insertSql = "insert  into gtunit(dwdm,dwscgs,sjdwdm,leader,tel,fax,website,email,zipcode) values('" + EscapeSql(UnitInfo.UnitCode) + "','" + EscapeSql(UnitInfo.UnitName) + "','" + EscapeSql(UnitInfo.SjDwdm) + "','" + EscapeSql(UnitInfo.Leader) + "','" + EscapeSql(UnitInfo.Tel) + "','" + EscapeSql(UnitInfo.Fax) + "' , '" + EscapeSql(UnitInfo.Website) + "' , '" + EscapeSql(UnitInfo.Email) + "' , '" + EscapeSql(UnitInfo.Zipcode) + "')";
                        m_DbAccessEx.ExecSql(insertSql);
                    }
                    else
                    {
                        string updateSql = "update gtunit set dwdm='" + EscapeSql(UnitInfo.UnitCode) + "',dwscgs='" + EscapeSql(UnitInfo.UnitName) + "',sjdwdm='" + EscapeSql(UnitInfo.SjDwdm) + "',leader='" + EscapeSql(UnitInfo.Leader) + "',tel='" + EscapeSql(UnitInfo.Tel) + "',fax='" + EscapeSql(UnitInfo.Fax) + "',website='" + EscapeSql(UnitInfo.Website) + "',email='" + EscapeSql(UnitInfo.Email) + "',zipcode='" + EscapeSql(UnitInfo.Zipcode) + "' where dwdm='" + EscapeSql(UnitInfo.UnitCode) + "'";
                        m_DbAccessEx.ExecSql(updateSql);
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("保存单位信息:" + Ex.Message);
            }
        }
        #endregion

        #region 删除信息
        /// <summary>
        /// 按ID删除单位
        /// </summary>
        /// <param name="Dwdm">单位的代码</param>
        public void Delete(string Dwdm)
        {
            string sqlstr = "select * from gtunit where dwdm='" + EscapeSql(Dwdm) + "'";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(sqlstr);
            // An unknown code throws before anything is deleted.
            if (m_Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的单位“" + Dwdm + "”信息");
            }
            foreach (DataRow rd in m_Dt.Select())
            {
                // The first pass deletes every row with this dwdm, so any further passes for
                // duplicate rows affect nothing. Units whose sjdwdm points at the deleted unit are
                // left as they are.
                string deleteSql = "delete from gtunit where dwdm='" + EscapeSql(Dwdm) + "'";
                m_DbAccessEx.ExecSql(deleteSql);
            }
        }

        #endregion

        #region 添加信息
        /// <summary>
        /// 添加一个单位
        /// </summary>
        /// <param name="Dwdm">单位UnitInfo</param>
        public void Add(UnitInfo UnitInfo)
        {
            UnitInfo m_UnitInfo = UnitInfo;
            try
            {
                // Unlike Save, this inserts without checking for an existing dwdm. Whether a
                // duplicate code fails depends on the table's constraints.
                string insertSql = "insert  into gtunit(dwdm,dwscgs,sjdwdm,leader,tel,fax,website,email,zipcode) values('" + EscapeSql(m_UnitInfo.UnitCode) + "','" + EscapeSql(m_UnitInfo.UnitName) + "','" + EscapeSql(m_UnitInfo.SjDwdm) + "','" + EscapeSql(m_UnitInfo.Leader) + "','" + EscapeSql(m_UnitInfo.Tel) + "','" + EscapeSql(m_UnitInfo.Fax) + "','" + EscapeSql(m_UnitInfo.Website) + "','" + EscapeSql(m_UnitInfo.Email) + "','" + EscapeSql(m_UnitInfo.Zipcode) + "')";
                m_DbAccessEx.ExecSql(insertSql);
            }
            catch (Exception Ex)
            {
                throw new Exception("添加单位信息:" + Ex.Message);
            }
        }
        #endregion


        /// <summary>
        /// Returns the dwscgs column of the unit with code Dwdm. An unknown code throws, and if
        /// several rows match, the last row's value is returned.
        /// </summary>
        public string GetDwmc(string Dwdm)
        {
            string DwName = "";
            string selectStr = "select * from GTUNIT where dwdm='" + EscapeSql(Dwdm) + "'";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(selectStr);
            if (m_Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的单位“" + Dwdm + "”信息");
            }
            foreach (DataRow rd in m_Dt.Select())
            {
                DwName = rd["dwscgs"].ToString();
            }
            return DwName;
        }
        //调用时调用GetRootDwInfo(Login)方法
        public List<string> GetRootDwInfo(string Login)
        {
            List<string> ResultList = new List<string>();
            string Dwdm = "";
            // Each row for the login adds its managedwdm in the order the rows come back.
            // Duplicates are kept, and an unknown login gives an empty list.
            string strsql = "select managedwdm from GTUSERPOWER_UNIT where login='" + EscapeSql(Login) + "'";
            DataTable dt = new DataTable();
            dt = m_DbAccessEx.GetDataTable(strsql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Dwdm = dt.Rows[i]["managedwdm"].ToString();
                ResultList.Add(Dwdm);
            }
            return ResultList;
        }

        /// <summary>
        /// 更改单位排列顺序
        /// </summary>
        /// <param name="Dwdm"></param>
        /// <param name="Sign"></param>
        public void UnitSort(string Dwdm ,int Sign) 
        {
            //1 为向上，0为向下
            string tableName = "select * from gtunit";
            string Sjdwdm = "";

            int temp = 0;//保存选择单位下标的值
            int temp2 = 0;//保存交换单位的下标值
            // Reads the selected unit's xh and sjdwdm; a null or empty xh counts as 0. An unknown
            // code leaves dt1 empty and the neighbour query returns nothing, so nothing is
            // written.
            string GetSelectXh = "select * from gtunit where dwdm='" + EscapeSql(Dwdm) + "'";
            DataTable dt1 = m_DbAccessEx.GetDataTable(GetSelectXh);//查询出当前选中单位序号、
            foreach (DataRow dr1 in dt1.Rows)//得到选择单位的序号
            {
                if (!string.IsNullOrEmpty(dr1["xh"].ToString()))
                {
                    temp = Convert.ToInt32(dr1["xh"]);
                }
                Sjdwdm = Convert.ToString(dr1["sjdwdm"]);//得到上级单位代码
            }
            // temp2 starts as the unit's own xh so that, when no neighbour is found, writing it
            // back leaves the value unchanged.
            temp2 = temp;

            // Sign 1 moves the unit up and 0 moves it down; any other value returns without
            // changes.
            if (Sign == 1)//上移
            {
                // The window function LAG over siblings ordered by xh finds the previous sibling.
                // For the first sibling it yields null, so no row comes back, and temp2 keeps
                // the unit's own xh.
                string GetSelectOther = "select * from gtunit where dwdm =(select c.n from (select dwdm, lag(dwdm, 1) over(order by xh asc) as n from gtunit where sjdwdm = '" + EscapeSql(Sjdwdm) + "') c where c.dwdm = '" + EscapeSql(Dwdm) + "')";
                DataTable dtTemp1 = m_DbAccessEx.GetDataTable(GetSelectOther);
                foreach (DataRow dr2 in dtTemp1.Rows)//得到需要交换的单位，并交换对应下标值。
                {
                    // The neighbour takes the selected unit's xh, and the selected unit then takes
                    // the neighbour's. Example: the selected unit has xh 5 and its previous
                    // sibling has xh 3; the sibling becomes 5 and the selected unit becomes 3.
                    temp2 = Convert.ToInt32(dr2["xh"]);
                    dr2["xh"] = temp;
                }
                // When no neighbour is found, the selected unit keeps its xh.
                foreach (DataRow dr1 in dt1.Rows)//赋值单位的下标值
                {
                    dr1["xh"] = temp2;
                }
                // Both changed tables are passed to UpdateDateTable with the select statement as
                // its second argument, the neighbour first. AcceptChanges afterwards marks the
                // in-memory rows as unchanged.
                m_DbAccessEx.UpdateDateTable(dtTemp1, tableName);//更新另一被改变下标的单位
                m_DbAccessEx.UpdateDateTable(dt1, tableName);//更新选中的单位
                dtTemp1.AcceptChanges();
                dt1.AcceptChanges();
            }
            else if (Sign == 0)//下移
            {
                // LEAD finds the next sibling. For the last sibling, as with the move up, no
                // neighbour exists and the unit's xh is left as it is.
                string GetSelectOther = "select *  from gtunit where dwdm = (select c.n from (select dwdm, lead(dwdm, 1) over(order by xh asc) as n from gtunit where sjdwdm ='" + EscapeSql(Sjdwdm) + "') c where c.dwdm = '" + EscapeSql(Dwdm) + "')";
                // The same swap as the move up, but with the next sibling in xh order. When
                // siblings have equal xh values, their order in LEAD/LAG is not fixed, so which
                // neighbour is chosen is not fixed either.
                DataTable dtTemp1 = m_DbAccessEx.GetDataTable(GetSelectOther);
                foreach (DataRow dr2 in dtTemp1.Rows)
                {
                    temp2 = Convert.ToInt32(dr2["xh"]);
                    dr2["xh"] = temp;
                }
                foreach (DataRow dr1 in dt1.Rows)
                {
                    dr1["xh"] = temp2;
                }
                m_DbAccessEx.UpdateDateTable(dtTemp1, tableName);//更新另一被改变下标的单位
                m_DbAccessEx.UpdateDateTable(dt1, tableName);//更新选中的单位
                dtTemp1.AcceptChanges();
                dt1.AcceptChanges();
            }
        
        }

        /// <summary>
        /// Returns the SJDWDM of the unit with code Dwdm. An unknown code throws, and if several
        /// rows match, the last value read is returned.
        /// </summary>
        public string GetSjDwdm(string Dwdm)
        {
            string SjDwdm = "";
            string selectStr = "select * from GTUNIT where dwdm='" + EscapeSql(Dwdm) + "'";
            DataTable m_Dt = new DataTable();
            m_Dt = m_DbAccessEx.GetDataTable(selectStr);
            if (m_Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的单位“" + Dwdm + "”信息");
            }
            foreach (DataRow rd in m_Dt.Select())
            {
                SjDwdm = rd["SJDWDM"].ToString();
            }
            return SjDwdm;
        }
    }
}
