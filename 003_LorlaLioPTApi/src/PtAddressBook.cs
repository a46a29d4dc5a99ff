/*
 * Maintains an address book kept in three tables: contact records in GTAddressBookInfo, category
 * folders in GTAddressDirInfo, and user-to-folder links in GTAddressDirRelation. Each write first
 * selects the matching rows, with the key quoted through EscapeSql, and checks how many came back.
 * It then either edits the fetched DataTable and sends it back with UpdateDateTable, or runs a
 * delete through ExecSql. A count that does not fit throws an Exception with a short message.
 * Readers turn each result row into a model object, and every method shares the one DBAccessEx set
 * by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLio.DBAccess;
using System.Data;
using System.Windows.Forms;
using System.Management;
namespace LorlaLio.PTApi
{
    /// <summary>
    /// 通讯录功能
    /// </summary>
    public class PtAddressBook
    {
        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="m_dbaccess"></param>
        public PtAddressBook(DBAccessEx m_dbaccess)
        {
            // Stores the caller's DBAccessEx as it is; every query and update below runs through
            // it.
            this.m_dbaccess = m_dbaccess;
        }
        /// <summary>
        /// 構造函數
        /// </summary>
        /// <param name="m_PTPublicInfo"></param>
        public PtAddressBook(PTPublicInfo m_PTPublicInfo)
        {
            // Opens a new connection from PTPublicInfo.PTDBKind and PTConnStr, which are separate
            // from the curDBKind and ConnStr pair that Form1 fills in.
            this.m_dbaccess = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PtAddressBook()
        {
            // Falls back to the shared platform database that PtPublic.GetPtDb returns.
            this.m_dbaccess = PtPublic.GetPtDb();
        }
        #endregion

        /// <summary>
        /// Assigned by whichever constructor ran; no method replaces it afterwards.
        /// </summary>
        private DBAccessEx m_dbaccess = null;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so that a value stays inside its quoted SQL literal; for
            // example, it's becomes it''s. A null stays null, and string concatenation then adds
            // it to the SQL as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        #region 基本信息维护
        /// <summary>
        /// 增加用户信息
        /// </summary>
        /// <param name="userinfo"></param>
        public void AddUserInfo(AddressBookInfo userinfo)
        {
            DataTable dt = new DataTable();
            // Selecting by UserId does two jobs: it checks for a duplicate, and it returns a table
            // with the GTAddressBookInfo columns that NewRow needs.
            string sql = "select * from GTAddressBookInfo where UserId='" + EscapeSql(userinfo.UserID) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            // Zero rows means the user is new. Any other count falls through to the already-exists
            // exception below.
            if (dt.Rows.Count == 0)
            {
                // The new row takes its columns from the selected table, so every column name
                // assigned here must exist in GTAddressBookInfo.
                DataRow dr = dt.NewRow();
                dr["UserID"] = userinfo.UserID;dr["NAME"] = userinfo.NAME;
                dr["LASTALTERDATE"] = userinfo.LASTALTERDATE; dr["APPOINTMENT"] = userinfo.APPOINTMENT;
                dr["QQ"] = userinfo.QQ; dr["RTX"] = userinfo.RTX; dr["Email"] = userinfo.Email;
                dr["MOBILE"] = userinfo.MOBILE; dr["Address"] = userinfo.Address; dr["XH"] = userinfo.XH;
                dt.Rows.Add(dr);
                try
                {
                    // Sends the table, now holding one added row, back together with the select
                    // text that produced it.
                    this.m_dbaccess.UpdateDateTable(dt, sql);
                    // AcceptChanges marks the row as saved, and it runs only after the write has
                    // returned without throwing.
                    dt.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // Rethrows as a plain Exception that carries only the message, so callers see
                    // a single exception type whatever failed underneath.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // finally disposes the table on both success and failure of the write.
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该用户已存在！！");
            }
        }
        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <param name="userinfo"></param>
        public void UpdateUserInfo(AddressBookInfo userinfo)
        {
            DataTable dt = new DataTable();
            string sql = "select * from GTAddressBookInfo where UserId='" + EscapeSql(userinfo.UserID) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            // Exactly one row must match. Both zero rows and several rows throw the does-not-exist
            // message.
            if (dt.Rows.Count == 1)
            {
                // UserID is left unchanged because it is the key that found the row; every other
                // field is overwritten, including with nulls.
                dt.Rows[0]["NAME"] = userinfo.NAME;
                dt.Rows[0]["LASTALTERDATE"] = userinfo.LASTALTERDATE; dt.Rows[0]["APPOINTMENT"] = userinfo.APPOINTMENT;
                dt.Rows[0]["QQ"] = userinfo.QQ; dt.Rows[0]["RTX"] = userinfo.RTX; dt.Rows[0]["Email"] = userinfo.Email;
                dt.Rows[0]["MOBILE"] = userinfo.MOBILE; dt.Rows[0]["Address"] = userinfo.Address; dt.Rows[0]["XH"] = userinfo.XH;
                try
                {
                    this.m_dbaccess.UpdateDateTable(dt, sql);
                    dt.AcceptChanges();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该用户不存在！！");
            }
        }
        /// <summary>
        /// 删除用户信息
        /// </summary>
        /// <param name="UserId"></param>
        public void DeleteUserInfo(string UserId)
        {
            DataTable dt = new DataTable();
            string sql = "select * from GTAddressBookInfo where UserId='" + EscapeSql(UserId) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            // The select only confirms a single match, while the delete below removes every row
            // with that UserId.
            if (dt.Rows.Count == 1)
            {
                try
                {
                    // Links for this user in GTAddressDirRelation stay in place;
                    // DeleteRelation(UserId) removes them in a separate call.
                    string sqlStr = "delete GTAddressBookInfo where UserId='" + EscapeSql(UserId) + "'";
                    this.m_dbaccess.ExecSql(sqlStr);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该用户不存在！！");
            }
        }
        /// <summary>
        ///取得所有用户
        /// </summary>
        /// <returns></returns>
        public List<AddressBookInfo> GetAllUserInfo()
        {
            DataTable dt = new DataTable();
            List<AddressBookInfo> returnList = new List<AddressBookInfo>();
            // Ordered by XH ascending, so the list follows the stored sequence numbers.
            string sql = "select * from GTAddressBookInfo order by xh asc";
            dt = this.m_dbaccess.GetDataTable(sql);
            AddressBookInfo ab;
            foreach (DataRow temp in dt.Rows)
            {
                ab = new AddressBookInfo();
                ab.UserID = Convert.ToString(temp["UserID"]);
                ab.NAME = Convert.ToString(temp["NAME"]);
                // The value goes through ToString first, so a null LASTALTERDATE becomes an empty
                // string, which Convert.ToDateTime rejects with a FormatException. Every row
                // therefore needs a date.
                ab.LASTALTERDATE = Convert.ToDateTime(temp["LASTALTERDATE"].ToString());
                ab.APPOINTMENT = Convert.ToString(temp["APPOINTMENT"]);
                ab.QQ = Convert.ToString(temp["QQ"]);
                ab.RTX = Convert.ToString(temp["RTX"]);
                ab.Email = Convert.ToString(temp["Email"]);
                ab.MOBILE = Convert.ToString(temp["MOBILE"]);
                ab.Address = Convert.ToString(temp["Address"]);
                // XH must hold an integer here; a null turns into an empty string and fails the
                // same way as the date.
                ab.XH = Convert.ToInt32(temp["XH"].ToString());
                returnList.Add(ab);
            }
            dt.Dispose();
            return returnList;
        }
        /// <summary>
        /// 根据字段模糊查询用户信息
        /// </summary>
        /// <param name="ConditionStr"></param>
        public string GetPartUserInfo(string ConditionStr)
        {
            return null;
        }
        #endregion
        #region 分类信息维护
        /// <summary>
        /// 增加目录信息
        /// </summary>
        /// <param name="dirInfo"></param>
        public void AddDirInfo(DirInfo dirInfo)
        {
            DataTable dt = new DataTable();
            // FILEID is the folder key. The select checks for a duplicate and supplies the column
            // layout for the new row.
            string sql = "select * from GTAddressDirInfo  where FILEID='" + EscapeSql(dirInfo.FILEID) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
                DataRow dr = dt.NewRow();
                dr["XH"] = dirInfo.XH;
                dr["FILEID"] = dirInfo.FILEID; dr["FILENAME"] = dirInfo.FILENAME;
                // PARENTID links a folder to its parent, and GetOneUserDirInfo treats the string
                // "0" as a top-level folder.
                dr["PARENTID"] = dirInfo.PARENTID; dr["LOGIN"] = dirInfo.LOGIN; 
                dt.Rows.Add(dr);
                try
                {
                    this.m_dbaccess.UpdateDateTable(dt, sql);
                    dt.AcceptChanges();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该分类已存在！！");
            }
        }
        /// <summary>
        /// 修改目录信息
        /// </summary>
        /// <param name="dirInfo"></param>
        public void UpdateDirInfo(DirInfo dirInfo)
        {
            DataTable dt = new DataTable();
            string sql = "select * from GTAddressDirInfo  where FILEID='" + EscapeSql(dirInfo.FILEID) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            // Needs exactly one folder with this FILEID. FILEID itself is never changed; only XH,
            // FILENAME, PARENTID and LOGIN are rewritten.
            if (dt.Rows.Count == 1)
            {
                dt.Rows[0]["XH"] = dirInfo.XH;
                dt.Rows[0]["FILENAME"] = dirInfo.FILENAME;
                dt.Rows[0]["PARENTID"] = dirInfo.PARENTID;
                dt.Rows[0]["LOGIN"] = dirInfo.LOGIN; 
                try
                {
                    this.m_dbaccess.UpdateDateTable(dt, sql);
                    dt.AcceptChanges();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该分类不存在！！");
            }
        }
        /// <summary>
        ///删除目录信息
        /// </summary>
        /// <param name="FeildId"></param>
        public void DeleteDirInfo(string FeildId)
        {
            DataTable dt = new DataTable();
            string sql = "select * from GTAddressDirInfo  where FILEID='" + EscapeSql(FeildId) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count == 1)
            {
                try
                {
                    // The folder row is deleted first and its links afterwards, as separate
                    // statements. If the link step throws, the folder is already gone. Child
                    // folders whose PARENTID points here are left as they are.
                    string sqlStr = "delete GTAddressDirInfo where FILEID='" + EscapeSql(FeildId) + "'";
                    this.m_dbaccess.ExecSql(sqlStr);
                    string sqlStr1 = "select * from GTAddressDirRelation where  FileID='" + EscapeSql(FeildId) + "'";
                    DataTable dt1 = this.m_dbaccess.GetDataTable(sqlStr1);
                    // The second delete runs only when the lookup found at least one link to this
                    // folder.
                    if (dt1.Rows.Count > 0)
                    {
                        string sqlStr2 = "delete GTAddressDirRelation where  FILEID='" + EscapeSql(FeildId) + "'";
                        this.m_dbaccess.ExecSql(sqlStr2);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该分类不存在！！");
            }
        }
        /// <summary>
        ///取得所有目录
        /// </summary>
        /// <returns></returns>
        public List<DirInfo> GetAllDirInfo()
        {
            DataTable dt = new DataTable();
            List<DirInfo> returnList = new List<DirInfo>();
            // Returns a flat list with ChildDirInfos left unfilled; GetOneUserDirInfo is the
            // method that builds the tree.
            string sql = "select * from GTAddressDirInfo order by xh asc";
            dt = this.m_dbaccess.GetDataTable(sql);
            DirInfo di;
            foreach (DataRow temp in dt.Rows)
            {
                di = new DirInfo();
                di.XH = Convert.ToInt32(temp["XH"].ToString());
                di.FILEID = Convert.ToString(temp["FILEID"]);
                di.FILENAME = Convert.ToString(temp["FILENAME"]);
                di.PARENTID = Convert.ToString(temp["PARENTID"]);
                di.LOGIN = Convert.ToString(temp["LOGIN"]); 
                returnList.Add(di);
            }
            dt.Dispose();
            return returnList;
        }
        /// <summary>
        ///取得某用户的所有目录
        /// </summary>
        /// <returns></returns>
        public List<DirInfo> GetOneUserDirInfo(string Login)
        {
            DataTable dt = new DataTable();
            List<DirInfo> returnList = new List<DirInfo>();
            // One query loads all folders for this login, and the tree is then built in memory
            // from that single table.
            string sql = "select * from GTAddressDirInfo where Login='" + EscapeSql(Login) + "' order by xh asc";
            dt = this.m_dbaccess.GetDataTable(sql);
            DirInfo di;
            foreach (DataRow temp in dt.Rows)
            {
                // Only rows whose PARENTID is exactly the string "0" become roots. For example,
                // rows A (PARENTID 0), B (PARENTID A) and C (PARENTID B) give the single root A.
                if (temp["PARENTID"].ToString().Equals("0"))
                {
                    di = new DirInfo();
                    di.XH = Convert.ToInt32(temp["XH"].ToString());
                    di.FILEID = Convert.ToString(temp["FILEID"]);
                    di.FILENAME = Convert.ToString(temp["FILENAME"]);
                    di.PARENTID = Convert.ToString(temp["PARENTID"]);
                    di.LOGIN = Convert.ToString(temp["LOGIN"]);
                    returnList.Add(di);
                }
            }
            // Roots are expanded only after all of them are collected, so the returned list holds
            // just top-level folders, each with its subtree attached.
            foreach (DirInfo Di in returnList)
            {
                getDI(Di, dt);
            }
            // dt is disposed after getDI has finished, because the recursion scans this same
            // table.
            dt.Dispose();
            return returnList;
        }
        /// <summary>
        /// Depth-first: for each row whose PARENTID equals DI.FILEID, it makes a child, adds it to
        /// DI.ChildDirInfos and recurses into that child, scanning the whole table again at every
        /// level. In the example above, A gets B and B gets C. Folders whose parent is not among
        /// this login's rows never appear, and PARENTID links must not form a loop, or the
        /// recursion never ends.
        /// </summary>
        private void getDI(DirInfo DI, DataTable dt)
        {
            DirInfo di;
            foreach (DataRow temp in dt.Rows)
            {
                if (temp["PARENTID"].ToString().Equals(DI.FILEID))
                {
                    di = new DirInfo();
                    di.XH = Convert.ToInt32(temp["XH"].ToString());
                    di.FILEID = Convert.ToString(temp["FILEID"]);
                    di.FILENAME = Convert.ToString(temp["FILENAME"]);
                    di.PARENTID = Convert.ToString(temp["PARENTID"]);
                    di.LOGIN = Convert.ToString(temp["LOGIN"]);

                    DI.ChildDirInfos.Add(di);
                    getDI(di, dt);
                }
            }
        }
        #endregion 
        #region  分类关系管理
        /// <summary>
        /// 添加关系
        /// </summary>
        /// <param name="FeildId"></param>
        /// <param name="UserId"></param>
        /// <param name="IsUnit"></param>
        public void AddRelation(string FeildId,string UserId,bool IsUnit)
        {
            DataTable dt = new DataTable();
            // A link is unique per UserID and FileID pair, so one user may sit in several folders.
            string sql = "select * from GTAddressDirRelation where UserID='" + EscapeSql(UserId) + "' and FileID='"+EscapeSql(FeildId)+"'";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count == 0)
            {
               
                DataRow dr=dt.NewRow();
                dr["FILEID"] = FeildId;
                dr["UserId"] = UserId;
                // Stores the IsUnit flag in FromType as 1 for true and 0 for false;
                // GetAllDirRelationInfo reads it back as Int16.
                if (IsUnit)
                {
                    dr["FromType"] = 1;
                }
                else
                {
                    dr["FromType"] = 0;
                }
                dt.Rows.Add(dr);
                try
                {
                    this.m_dbaccess.UpdateDateTable(dt, sql);
                    dt.AcceptChanges();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该分类关系已存在！！");
            }
        }
        /// <summary>
        /// 修改关系
        /// </summary>
        /// <param name="FeildId"></param>
        /// <param name="UserId"></param>
        public void UpdateRelation(string FeildId,string UserId)
        {
            DataTable dt = new DataTable();
            // Selects by UserID only. It therefore succeeds only for a user with exactly one link
            // and moves that link to FeildId; a user with two or more links throws the
            // does-not-exist message.
            string sql = "select * from GTAddressDirRelation where UserID='" + EscapeSql(UserId) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count == 1)
            {
                dt.Rows[0]["FILEID"] = FeildId; 
                try
                {
                    this.m_dbaccess.UpdateDateTable(dt, sql);
                    dt.AcceptChanges();
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该分类关系不存在！！");
            }
        }
        /// <summary>
        /// 删除关系
        /// </summary>
        /// <param name="FeildId"></param>
        /// <param name="UserId"></param>
        public void DeleteRelation(string FeildId,string UserId)
        {
            DataTable dt = new DataTable();
            string sql = "select * from GTAddressDirRelation where UserID='" + EscapeSql(UserId) + "' and FileID='" + EscapeSql(FeildId) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            // Requires exactly one link for this user and folder pair before deleting it.
            if (dt.Rows.Count == 1)
            {
                try
                {
                    string sqlStr = "delete GTAddressDirRelation where UserId='" + EscapeSql(UserId) + "' and FILEID='" + EscapeSql(FeildId) + "'";
                    this.m_dbaccess.ExecSql(sqlStr);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该分类关系不存在！！");
            }
        }
        /// <summary>
        /// 删除关系
        /// </summary>
        /// <param name="UserId"></param>
        public void DeleteRelation(string UserId)
        {
            DataTable dt = new DataTable();
            string sql = "select * from GTAddressDirRelation where UserId='" + EscapeSql(UserId) + "'";
            dt = this.m_dbaccess.GetDataTable(sql);
            // Accepts any number of links above zero and deletes them all. A user with no links
            // throws the user-does-not-exist message.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    string sqlStr = "delete GTAddressDirRelation where UserId='" + EscapeSql(UserId) + "'";
                    this.m_dbaccess.ExecSql(sqlStr);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    dt.Dispose();
                }
            }
            else
            {
                throw new Exception("该用户不存在！！");
            }
        }
        #endregion 
        #region 关系查询
        /// <summary>
        /// 通过目录获得以下用户
        /// </summary>
        /// <param name="FileId"></param>
        /// <returns></returns>
        public List<AddressBookInfo> GetUserInfoByFileId(string FileId)
        {
            List<AddressBookInfo> returnList = new List<AddressBookInfo>();
            DataTable dt = new DataTable();
            // The subquery collects the user IDs linked to the folder, and the outer query fetches
            // their contact rows. Linked IDs that have no GTAddressBookInfo row are therefore left
            // out.
            string sql = "select * from  GTAddressBookInfo a where a.userid in(select d.userid from GTAddressDirRelation d where d.fileid ='"+EscapeSql(FileId)+"')  order by xh asc";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                AddressBookInfo ab;
                foreach (DataRow temp in dt.Rows)
                {
                    ab = new AddressBookInfo();
                    ab.UserID = Convert.ToString(temp["UserID"]);
                    ab.NAME = Convert.ToString(temp["NAME"]);
                    // Converts the raw value, unlike GetAllUserInfo, so a null date or XH throws
                    // InvalidCastException here.
                    ab.LASTALTERDATE = Convert.ToDateTime(temp["LASTALTERDATE"]);
                    ab.APPOINTMENT = Convert.ToString(temp["APPOINTMENT"]);
                    ab.QQ = Convert.ToString(temp["QQ"]);
                    ab.RTX = Convert.ToString(temp["RTX"]);
                    ab.Email = Convert.ToString(temp["Email"]);
                    ab.MOBILE = Convert.ToString(temp["MOBILE"]);
                    ab.Address = Convert.ToString(temp["Address"]);
                    ab.XH = Convert.ToInt32(temp["XH"]);
                    returnList.Add(ab);
                }
            }
            dt.Dispose();
            return returnList;
        }
        public List<AddressBookInfo> GetUserInfoByFileIdEx(string FileId)
        {
            List<AddressBookInfo> returnList = new List<AddressBookInfo>();
            DataTable dt = new DataTable();
            // Same folder lookup, but the linked user IDs are matched against gtuser.login, and
            // that login is returned as UserID.
            string sql = "select * from  gtuser a where a.login in(select d.userid from GTAddressDirRelation d where d.fileid ='" + EscapeSql(FileId) + "')  order by xh asc";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                AddressBookInfo ab;
                foreach (DataRow temp in dt.Rows)
                {
                    ab = new AddressBookInfo();
                    ab.UserID = Convert.ToString(temp["login"]);
                    ab.NAME = Convert.ToString(temp["NAME"]);
                    // An empty date or XH is skipped and keeps the AddressBookInfo default.
                    // Address is not read from gtuser.
                    if (!string.IsNullOrEmpty(temp["LASTALTERDATE"].ToString()))
                    {
                        ab.LASTALTERDATE = Convert.ToDateTime(temp["LASTALTERDATE"]);
                    }
                    ab.APPOINTMENT = Convert.ToString(temp["APPOINTMENT"]);
                    ab.QQ = Convert.ToString(temp["QQ"]);
                    ab.RTX = Convert.ToString(temp["RTX"]);
                    ab.Email = Convert.ToString(temp["Email"]);
                    ab.MOBILE = Convert.ToString(temp["MOBILE"]);
                    if (!string.IsNullOrEmpty(temp["XH"].ToString()))
                    {
                        ab.XH = Convert.ToInt32(temp["XH"]);
                    }
                    returnList.Add(ab);
                }
            }
            dt.Dispose();
            return returnList;
        }
        /// <summary>
        /// 取得所有关系
        /// </summary>
        /// <returns></returns>
        public List<DirRelationInfo> GetAllDirRelationInfo()
        {
            List<DirRelationInfo> returnList = new List<DirRelationInfo>();
            DataTable dt = new DataTable();
            // Returns every link in whatever order the database gives.
            string sql = "select * from GTAddressDirRelation";
            dt = this.m_dbaccess.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                DirRelationInfo di;
                foreach (DataRow temp in dt.Rows)
                {
                    di = new DirRelationInfo();
                    // Each field is set only when its column is non-empty, so null columns keep
                    // the DirRelationInfo defaults.
                    if (!string.IsNullOrEmpty(Convert.ToString(temp["FILEID"])))
                    {
                        di.FILEID = Convert.ToString(temp["FILEID"]);
                    }
                    if (!string.IsNullOrEmpty(Convert.ToString(temp["UserId"])))
                    {
                        di.UserId = Convert.ToString(temp["UserId"]);
                    }
                    if (!string.IsNullOrEmpty(temp["FromType"].ToString()))
                    {
                        di.FromType = Convert.ToInt16(temp["FromType"]);
                    }

                    returnList.Add(di);
                }
            }
            return returnList;
        }
        #endregion
    }

}
