/*
 * Reads and writes user rows in gtuser, plus the rows tied to them: role links, per-user
 * configuration in GTDBUSERRELATION, change history in GTUSERINFOMODIFY, and the gtunit tree.
 * Every statement is built as a SQL string, and quoted text values pass through SqlEscape first.
 * The connection is held in m_PTDB, which the constructor sets and every data method then uses.
 * The constructors differ only in where that DBAccessEx comes from. Password checking tries
 * directory authentication first when the startup config names a path, then falls back to gtuser
 * with IP-binding limits. The row-to-UserInfo mapping is written out inline in several methods, so
 * a new column has to be added to each copy.
 */
namespace LorlaLio.PTApi
{
    using LorlaLio.DBAccess;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.DirectoryServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using PublicModule;

    /// <summary>
    /// PT用户接口类
    /// </summary>
    /// <remarks>
    /// 包括对用户信息的增、删、改、查询；
    /// ******************************************************************************
    /// 使用说明：
    /// 该类的方法调用外围系统数据库Dbaccessex;
    /// 用户信息跟内部系统管理有关的都调用该类的方法
    /// ******************************************************************************
    /// </remarks>
    public class PtUserClass
    {
        /// <summary>
        /// The one connection that all queries and statements of this instance go through; it is
        /// assigned only in the constructors.
        /// </summary>
        private DBAccessEx m_PTDB;

        #region 构造函数

        /// <summary>
        /// Opens a connection of its own from the database kind and connection string carried by
        /// the PTPublicInfo argument.
        /// </summary>
        public PtUserClass(PTPublicInfo m_PTPublicInfo)
        {
            m_PTDB = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }

        /// <summary>
        /// Takes the connection returned by PtPublic.GetPtDb instead of building one from settings.
        /// </summary>
        public PtUserClass()
        {
            m_PTDB = PtPublic.GetPtDb();
        }

        /// <summary>
        /// Works over a DBAccessEx the caller already holds. DeleteUserRole and AddUserRole rely on
        /// the same idea when they hand m_PTDB on to PtRoleClass.
        /// </summary>
        public PtUserClass(DBAccessEx m_dbaccess)
        {
            m_PTDB = m_dbaccess;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example ab'c
        /// becomes ab''c. Null stays null, and string concatenation turns a null into an empty
        /// literal ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rewrites the special characters of an LDAP filter as a backslash plus two hex digits;
        /// for example a*b becomes a\2ab. The backslash must be replaced first, or the backslashes
        /// added by the later replacements would be escaped a second time.
        /// </summary>
        private static string LdapEscape(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="Login">登录名</param>
        /// <returns></returns>
        public UserInfo GetUserInfo(string Login)
        {
            // Login is set before the query runs, so an unknown login returns an object holding
            // only Login, with every other field at its default.
            UserInfo User = new UserInfo();
            User.Login = Login;
            // The (+) marker makes the join to gtunit optional. A user whose dwdm has no gtunit
            // row is still returned, with dwscgs as DBNull, which Convert.ToString turns into an
            // empty Dwmc.
            string sqlstr = "select  a.*,b.dwscgs from gtuser a,gtunit b  where  a.dwdm=b.dwdm(+) and  a.login='" + SqlEscape(Login) + "'";
            DataTable dtQueryResult = m_PTDB.GetDataTable(sqlstr);
            if (dtQueryResult.Rows.Count < 1)
            {

                return User;
            }
            // A login is expected to match one row; if several match, each pass overwrites the
            // fields and the last row wins.
            foreach (DataRow dr in dtQueryResult.Rows)
            {
                User.PassWd = Convert.ToString(dr["PassWd"]);
                User.Name = Convert.ToString(dr["Name"]);
                string XH = Convert.ToString(dr["XH"]);
                // An empty or null XH gives 0; text that is not a number, or falls outside the
                // Int16 range, makes Convert.ToInt16 throw.
                User.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                User.Appointment = Convert.ToString(dr["Appointment"]);
                User.BZ = Convert.ToString(dr["BZ"]);
                User.Dwdm = Convert.ToString(dr["Dwdm"]);
                User.Dwmc = Convert.ToString(dr["dwscgs"]);
                User.Email = Convert.ToString(dr["Email"]);
                User.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                // A flag is true only for the exact text "1"; null, "0" or any other value gives
                // false.
                User.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                User.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                User.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                // A missing LastAlterDate is filled in with the current time, so callers cannot
                // tell a stored date from this fallback.
                User.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                User.Mobile = Convert.ToString(dr["Mobile"]);
                User.QQID = Convert.ToString(dr["QQ"]);
                User.RTXID = Convert.ToString(dr["RTX"]);
                User.SEX = Convert.ToString(dr["sex"]);
                User.REASON = Convert.ToString(dr["reason"]);
                User.USERIP = Convert.ToString(dr["userip"]);
                User.IDCARD = Convert.ToString(dr["idcard"]);
                User.PHONE = Convert.ToString(dr["phone"]);
            }
            return User;
        }
        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="Login">登录名</param>
        /// <param name="NewPassWord">新密码</param>
        /// <returns></returns>
        public void ModifyPwd(string Login, string NewPassWord)
        {
            // Stores EncryptDefault(NewPassWord), the same transform CheckUserPwd applies before
            // comparing, so the two must stay in step. The update carries no row check, so an
            // unknown login matches no row and this method raises nothing for it.
            string modifystr = "update gtuser set PassWd ='" + SqlEscape(EncryptLibrary.EncryptDefault(NewPassWord)) + "' where login='" + SqlEscape(Login) + "'";
            m_PTDB.ExecSql(modifystr);
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="Login">登录名</param>
        /// <returns></returns>
        public UserInfo GetUserInfo(string Login, string PwdStr, bool IsAutoCreate)
        {
            // Same lookup as the single-argument overload. When the user is missing and
            // IsAutoCreate is true, the user is created first. PwdStr is used only for that
            // creation and is not checked against an existing user.
            UserInfo User = new UserInfo();
            User.Login = Login;
            string sqlstr = "select  a.*,b.dwscgs from gtuser a,gtunit b  where  a.dwdm=b.dwdm(+) and  a.login='" + SqlEscape(Login) + "'";
            DataTable dtQueryResult = m_PTDB.GetDataTable(sqlstr);
            if (dtQueryResult.Rows.Count < 1)
            {
                // Auto-creation inserts a gtuser row whose Name equals the login and whose
                // virtualuser is '0'. Its dwdm is copied from a gtunit row whose sjdwdm is '0';
                // rownum <=1 takes at most one such row. If none exists, the insert-select adds
                // nothing.
                if (IsAutoCreate)
                {
                    // A new PTPublicInfo is built here only to read LocalIP for the userip column;
                    // the config reader supplies the optional role name below.
                    PTPublicInfo m_Info = new PTPublicInfo();
                    OpConfigFileClass o = new OpConfigFileClass();
                    string strIns = "insert into gtuser(login,PassWd,Name,Dwdm,virtualuser,userip) " +
                                    
                                      "select '"+SqlEscape(Login)+"','"+SqlEscape(EncryptLibrary.EncryptDefault(PwdStr))+"','"+SqlEscape(Login)+"',dwdm,'0','"+SqlEscape(m_Info.LocalIP)+"' from gtunit where sjdwdm='0' and rownum <=1 ";
                    m_PTDB.ExecSql(strIns);
                  // When the startup config item AddLoginRole is non-empty, the new login is also
                  // linked to that role name in gtuserroleinfo.
                  string RoleName =  o.GetStartConfigFileItem("AddLoginRole");
                  if (!string.IsNullOrEmpty(RoleName))
                  {
                      string InsertRole = "insert into gtuserroleinfo(login,rolename) values ('" + SqlEscape(Login) + "','"+ SqlEscape(RoleName) + "')" ;
                      m_PTDB.ExecSql(InsertRole);
                  }
                    // Reloads through the single-argument overload, so the result reflects what
                    // was actually stored, including dwscgs. If the insert added no row, only
                    // Login comes back filled.
                    User = GetUserInfo(Login);
                }
                else
                {
                    return User;
                }
            }
            else
            {
                // Same field mapping as the single-argument overload; a change to one copy has to
                // be made in the other too.
                foreach (DataRow dr in dtQueryResult.Rows)
                {
                    User.PassWd = Convert.ToString(dr["PassWd"]);
                    User.Name = Convert.ToString(dr["Name"]);
                    string XH = Convert.ToString(dr["XH"]);
                    User.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                    User.Appointment = Convert.ToString(dr["Appointment"]);
                    User.BZ = Convert.ToString(dr["BZ"]);
                    User.Dwdm = Convert.ToString(dr["Dwdm"]);
                    User.Dwmc = Convert.ToString(dr["dwscgs"]);
                    User.Email = Convert.ToString(dr["Email"]);
                    User.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                    User.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                    User.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                    User.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                    string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                    User.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                    User.Mobile = Convert.ToString(dr["Mobile"]);
                    User.QQID = Convert.ToString(dr["QQ"]);
                    User.RTXID = Convert.ToString(dr["RTX"]);
                    User.SEX = Convert.ToString(dr["sex"]);
                    User.REASON = Convert.ToString(dr["reason"]);
                    User.USERIP = Convert.ToString(dr["userip"]);
                    User.IDCARD = Convert.ToString(dr["idcard"]);
                    User.PHONE = Convert.ToString(dr["phone"]);
                    
                }
            }
            return User;
        }
        /// <summary>
        /// 获取用户列表的信息
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetUserListInfo()
        {
            // Returns every user with no filter, so Login is read from each row instead of being
            // taken from an argument.
            List<UserInfo> UserInfoList = new List<UserInfo>();
            string sqlstr = "select  a.*,b.dwscgs from gtuser a,gtunit b  where  a.dwdm=b.dwdm(+)";
            DataTable dtQueryResult = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dtQueryResult.Rows)
            {
                UserInfo User = new UserInfo();
                User.Login = Convert.ToString(dr["Login"]);
                User.PassWd = Convert.ToString(dr["PassWd"]);
                User.Name = Convert.ToString(dr["Name"]);
                string XH = Convert.ToString(dr["XH"]);
                User.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                User.Appointment = Convert.ToString(dr["Appointment"]);
                User.BZ = Convert.ToString(dr["BZ"]);
                User.Dwdm = Convert.ToString(dr["Dwdm"]);
                User.Dwmc = Convert.ToString(dr["dwscgs"]);
                User.Email = Convert.ToString(dr["Email"]);
                User.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                User.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                User.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                User.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                User.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                User.Mobile = Convert.ToString(dr["Mobile"]);
                User.QQID = Convert.ToString(dr["QQ"]);
                User.RTXID = Convert.ToString(dr["RTX"]);
                User.SEX = Convert.ToString(dr["sex"]);
                User.REASON = Convert.ToString(dr["reason"]);
                User.USERIP = Convert.ToString(dr["userip"]);
                User.IDCARD = Convert.ToString(dr["idcard"]);
                User.PHONE = Convert.ToString(dr["phone"]);
                UserInfoList.Add(User);
            }
            return UserInfoList;
        }
        /// <summary>
        /// 用户审批接口
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public bool AutoJudgMentIp(string IP, ref UserInfo m_UserInfo)
        {
            bool isexist = false;
            // Picks users bound to the IP through gtipuserbind with isenable '1', who are neither
            // locked nor virtual; a null islocked or virtualuser counts as '0'. Note that a.islock
            // <> '1' is not true when islock is null, so such binding rows drop out.
            DataTable dt = m_PTDB.GetDataTable("select   b.*   from gtipuserbind a,gtuser b  where   a.login=b.login and  a.isenable='1' and  a.Ip='" + SqlEscape(IP) + "' and  (b.islocked ='0' or   b.islocked is null) and a.islock <>'1' and ( b.virtualuser ='0' or b.virtualuser is null)");
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            else
            {
                // If several users are bound to the same IP, each row overwrites the caller's
                // object, so the last one wins and the method still returns true.
                foreach (DataRow dr in dt.Rows)
                {
                    string passWd = Convert.ToString(dr["PassWd"]);
                    isexist = true;
                    m_UserInfo.Login = Convert.ToString(dr["Login"]);
                    m_UserInfo.PassWd = passWd;
                    m_UserInfo.Name = Convert.ToString(dr["Name"]);
                    string XH = Convert.ToString(dr["XH"]);
                    m_UserInfo.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                    m_UserInfo.Appointment = Convert.ToString(dr["Appointment"]);
                    m_UserInfo.BZ = Convert.ToString(dr["BZ"]);
                    m_UserInfo.Dwdm = Convert.ToString(dr["Dwdm"]);
                    // Dwmc is fetched with a separate query per row. If gtunit has no row for that
                    // dwdm, Dwmc keeps whatever value the caller's object already held.
                    DataTable dtUnit = m_PTDB.GetDataTable("select dwscgs from gtunit where  dwdm='"+SqlEscape(m_UserInfo.Dwdm)+"'");
                    foreach (DataRow dru in dtUnit.Rows)
                    {
                        m_UserInfo.Dwmc = Convert.ToString(dru["dwscgs"]);
                    }
                    m_UserInfo.Email = Convert.ToString(dr["Email"]);
                    m_UserInfo.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                    m_UserInfo.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                    m_UserInfo.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                    m_UserInfo.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                    string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                    m_UserInfo.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                    m_UserInfo.Mobile = Convert.ToString(dr["Mobile"]);
                    m_UserInfo.QQID = Convert.ToString(dr["QQ"]);
                    // SEX, REASON, USERIP, IDCARD and PHONE are not touched here, so they keep
                    // whatever the caller's object carried in.
                    m_UserInfo.RTXID = Convert.ToString(dr["RTX"]);
                }
            }
            return isexist;

        }
        /// <summary>
        /// 用户登录密码检测接口
        /// </summary>
        /// <param name="Login">登录名</param>
        /// <param name="PwdStr">密码</param>
        /// <returns></returns>
        public bool CheckUserPwd(string Login, string PwdStr, string UserIp, ref string MsgStr)
        {
            // The check runs in a fixed order: directory authentication first, then the local user
            // row, then the IP binding, then the password.
            bool isexist = false;
            OpConfigFileClass o = new OpConfigFileClass();
            // 域用户认证
           string ADPath = o.GetStartConfigFileItem("AdLoginPath");
            // A successful directory login returns at once. It skips the gtuser lookup and the
            // IP-binding check entirely, so a directory account with no gtuser row still passes.
            if (!string.IsNullOrEmpty(ADPath))
            {
                // On a directory failure, MsgStr keeps the message from AdLoginCheck only until a
                // later local check overwrites it.
                if (AdLoginCheck(ADPath, Login, PwdStr, ref MsgStr))
                {
                    return true;
                }
            }
            // 非域认证  
            DataTable dt = m_PTDB.GetDataTable("select login,PassWd,virtualuser from gtuser where  Login='" + SqlEscape(Login) + "' and   ( virtualuser ='0' or virtualuser is null)");
            if (dt.Rows.Count <=0)
            {
               
                MsgStr = "用户名不存在";
                return false;
            }
            // The IP limit applies only when the login has at least one binding with isenable '1'
            // and isLock '1'. UserIp must then equal one of the bound Ip values exactly, as a
            // plain string comparison.
            DataTable ls = m_PTDB.GetDataTable("select Login,ip from gtipuserbind where  Login='" + SqlEscape(Login) + "'  and isenable='1'  and   isLock='1'");
            if (ls.Rows.Count >0)
            {
                List<string> lstip = new List<string>();
                foreach (DataRow dr in ls.Rows)
                {
                    lstip.Add(Convert.ToString(dr["Ip"]));
                }
                if (!lstip.Contains(UserIp))// 用户必须经过Ip绑定设置验证
                {
                    MsgStr = "用户登录Ip已被限定";
                    return false;
                }
            }
           
            
            // The plain password is run through EncryptDefault and compared with the stored
            // PassWd. MsgStr is left as it was on success, and with duplicate login rows the last
            // row decides.
            foreach (DataRow dr in dt.Rows)
            {
                
                string passWd = Convert.ToString(dr["PassWd"]);
                 isexist =
                    (EncryptLibrary.EncryptDefault(PwdStr).Equals(passWd));
                    if (!isexist)
                    {
                        MsgStr = "密码不正确";
                    }
                
            }
            return isexist;
        }

        //域认证
        public bool AdLoginCheck(string ADPath, string userAccount, string password,ref string ErrMsg)
        {
            bool IsSucceed = false;
            // The DirectoryEntry carries the user's own name and password as its credentials. The
            // bind happens when FindOne runs, so bad credentials surface as an exception there and
            // are caught below.
            DirectoryEntry m_AdEntry = new DirectoryEntry(ADPath, userAccount, password);
            DirectorySearcher search = new DirectorySearcher(m_AdEntry);
            // LdapEscape keeps characters such as * or parentheses in the account name from
            // changing the structure of the filter.
            search.Filter = "(sAMAccountName=" + LdapEscape(userAccount) + ")";   // 域账户
            search.PropertiesToLoad.Add("displayName");                        //  域属性 
            SearchResult m_Sresult = null;
            try
            {
                // A null result, meaning no matching sAMAccountName, counts as a failed login.
                m_Sresult = search.FindOne();
                if (m_Sresult == null)
                {
                    ErrMsg = "域认证失败";
                }
                else if (Convert.ToInt32(m_Sresult.Properties.Count) != 2)  //可用账户
                {
                    // A found entry counts as usable only when its Properties collection holds
                    // exactly two entries; any other count is reported as disabled, and clearing
                    // m_Sresult turns it into a failure.
                    ErrMsg = "此用户已禁用";
                    m_Sresult = null;
                }
            }
            catch (Exception m_e)  //验证过程中有任何失败将被截获
            {
                // Any exception during the bind or the search becomes a failure, with only its
                // message text passed back in ErrMsg.
                ErrMsg = m_e.Message;
                m_Sresult = null;
            }
            finally
            {
                // The finally block closes the entry and disposes the searcher on every path,
                // including after an exception.
                m_AdEntry.Close();
                m_AdEntry = null;
                search.Dispose();
                search = null;
            }
            // Success is decided only by whether a result survived the checks above.
            IsSucceed = m_Sresult == null ? false : true;
            return IsSucceed;
        }
        /// <summary>
        /// 角色信息表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetUserRoleList(string Login)
        {
            // Keys are gtrole.xh and values are role names. Two of the user's roles sharing an xh
            // make Dictionary.Add throw; GetUserRoleListEx keys by role name instead.
            Dictionary<string, string> RoleHashTable = new Dictionary<string, string>();
            string sqlstr = "select b.xh,b.rolename from gtuserroleinfo a,gtrole b where a.rolename=b.rolename and  a.login='" + SqlEscape(Login) + "' ";

            DataTable dt = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                RoleHashTable.Add(Convert.ToString(dr["xh"]), Convert.ToString(dr["rolename"]));
            }

            return RoleHashTable;
        }
        /// <summary>
        /// 获取用户列表的信息用个添加条件
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetUserInfoList(string Sql)
        {
            // Loads all users, then filters in memory with DataTable.Select. Sql is therefore a
            // DataTable filter expression such as "Islocked = '1'", not SQL, and may use any
            // column returned by a.* plus dwscgs.
            List<UserInfo> UserInfoList = new List<UserInfo>();
            string sqlstr = "select  a.*,b.dwscgs from gtuser a,gtunit b  where  a.dwdm=b.dwdm(+)";
            DataTable dtQueryResult = m_PTDB.GetDataTable(sqlstr);
            // A null or empty filter makes DataTable.Select return every row, so the result is
            // then the full user list.
            foreach (DataRow dr in dtQueryResult.Select(Sql))
            {
                UserInfo User = new UserInfo();
                User.Login = Convert.ToString(dr["Login"]);
                User.PassWd = Convert.ToString(dr["PassWd"]);
                User.Name = Convert.ToString(dr["Name"]);
                string XH = Convert.ToString(dr["XH"]);
                User.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                User.Appointment = Convert.ToString(dr["Appointment"]);
                User.BZ = Convert.ToString(dr["BZ"]);
                User.Dwdm = Convert.ToString(dr["Dwdm"]);
                User.Dwmc = Convert.ToString(dr["dwscgs"]);
                User.Email = Convert.ToString(dr["Email"]);
                User.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                User.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                User.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                User.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                User.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                User.Mobile = Convert.ToString(dr["Mobile"]);
                User.QQID = Convert.ToString(dr["QQ"]);
                User.RTXID = Convert.ToString(dr["RTX"]);
                User.SEX = Convert.ToString(dr["sex"]);
                User.REASON = Convert.ToString(dr["reason"]);
                User.USERIP = Convert.ToString(dr["userip"]);
                User.IDCARD = Convert.ToString(dr["idcard"]);
                User.PHONE = Convert.ToString(dr["phone"]);
                UserInfoList.Add(User);
            }
            return UserInfoList;
        }
        /// <summary>
        /// 获取用户列表的信息用个添加条件,特定用户
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetUserInfoList(string Login,string Sql)
        {
            List<UserInfo> UserInfoList = new List<UserInfo>();
            // The database query is already narrowed to the one login, so the in-memory filter can
            // only keep or drop that login's rows.
            string sqlstr = "select  a.*,b.dwscgs from gtuser a,gtunit b  where  a.dwdm=b.dwdm(+) and login ='"+SqlEscape(Login)+"'";
            DataTable dtQueryResult = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dtQueryResult.Select(Sql))
            {
                UserInfo User = new UserInfo();
                User.Login = Convert.ToString(dr["Login"]);
                User.PassWd = Convert.ToString(dr["PassWd"]);
                User.Name = Convert.ToString(dr["Name"]);
                string XH = Convert.ToString(dr["XH"]);
                User.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                User.Appointment = Convert.ToString(dr["Appointment"]);
                User.BZ = Convert.ToString(dr["BZ"]);
                User.Dwdm = Convert.ToString(dr["Dwdm"]);
                User.Dwmc = Convert.ToString(dr["dwscgs"]);
                User.Email = Convert.ToString(dr["Email"]);
                User.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                User.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                User.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                User.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                User.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                User.Mobile = Convert.ToString(dr["Mobile"]);
                User.QQID = Convert.ToString(dr["QQ"]);
                User.RTXID = Convert.ToString(dr["RTX"]);
                User.SEX = Convert.ToString(dr["sex"]);
                User.REASON = Convert.ToString(dr["reason"]);
                User.USERIP = Convert.ToString(dr["userip"]);
                User.IDCARD = Convert.ToString(dr["idcard"]);
                User.PHONE = Convert.ToString(dr["phone"]);
                UserInfoList.Add(User);
            }
            return UserInfoList;
        }
        /// <summary>
        /// 获取管理列表角色所属用户列表的信息
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetUserInfoListEx(string RoleName)
        {
            List<UserInfo> UserInfoList = new List<UserInfo>();
            // Returns users whose login appears in GTUSERPOWER_ROLE under managerole RoleName.
            // There is no join to gtunit here, so Dwmc is never filled.
            string SelectSql ="select * from gtuser where login in( select login from GTUSERPOWER_ROLE where managerole ='"+SqlEscape(RoleName)+"')";
            
            DataTable dtQueryResult = new DataTable();
            dtQueryResult = m_PTDB.GetDataTable(SelectSql);
            foreach (DataRow dr in dtQueryResult.Rows)
            {
                UserInfo User = new UserInfo();
                User.Login = Convert.ToString(dr["Login"]);
                User.PassWd = Convert.ToString(dr["PassWd"]);
                User.Name = Convert.ToString(dr["Name"]);
                string XH = Convert.ToString(dr["XH"]);
                User.XH = !string.IsNullOrEmpty(XH) ? Convert.ToInt16(XH) : 0;
                User.Appointment = Convert.ToString(dr["Appointment"]);
                User.BZ = Convert.ToString(dr["BZ"]);
                User.Dwdm = Convert.ToString(dr["Dwdm"]);
                User.Email = Convert.ToString(dr["Email"]);
                User.ExpiredDateTime = Convert.ToString(dr["ExpiredDateTime"]);
                User.IsDwAdmin = (Convert.ToString(dr["DwAdmin"]).Equals("1") ? true : false);
                User.Islocked = (Convert.ToString(dr["Islocked"]).Equals("1") ? true : false);
                User.IsVirtualUser = (Convert.ToString(dr["VirtualUser"]).Equals("1") ? true : false);
                string LastAlterDate = Convert.ToString(dr["LastAlterDate"]);
                User.LastAlterDate = string.IsNullOrEmpty(LastAlterDate) ? DateTime.Now : Convert.ToDateTime(LastAlterDate);
                User.Mobile = Convert.ToString(dr["Mobile"]);
                User.QQID = Convert.ToString(dr["QQ"]);
                User.RTXID = Convert.ToString(dr["RTX"]);
                User.SEX = Convert.ToString(dr["sex"]);
                User.REASON = Convert.ToString(dr["reason"]);
                User.USERIP = Convert.ToString(dr["userip"]);
                User.IDCARD = Convert.ToString(dr["idcard"]);
                User.PHONE = Convert.ToString(dr["phone"]);
                UserInfoList.Add(User);
            }
            return UserInfoList;
        }
        /// <summary>
        /// 添加用户信息
        /// </summary>
        /// <param name="Login">用户ID</param>
        /// <param name="PassWd">口令</param>
        /// <param name="Name">用户名</param>
        /// <param name="XH">序号</param>
        /// <param name="Appointment">职位</param>
        /// <param name="BZ">备注</param>
        /// <param name="Dwdm">所属单位代码</param>
        /// <param name="Email">邮箱</param>
        /// <param name="ExpiredDateTime">过期时间</param>
        /// <param name="Islocked">是否被锁 0：正常情况 1：锁定</param>
        /// <param name="VirtualUser">是否虚拟用户0：正常用户  1：虚拟用户</param>
        /// <param name="LastAlterDate">最后一次修改时间</param>
        /// <param name="Mobile">手机号码</param>
        /// <param name="QQ">QQ账号</param>
        /// <param name="RTX">RTX账号</param>
        public void Add(UserInfo UserInfo)
        {
            // The three booleans are written as '1' or '0', the same text the readers above test
            // for with Equals("1").
            try
            {
                {
                    string Islocked;
                    if (UserInfo.Islocked)
                    {
                        Islocked = "1";
                    }
                    else
                    {
                        Islocked = "0";
                    }
                    string IsDwAdmin;
                    if (UserInfo.IsDwAdmin)
                    {
                        IsDwAdmin = "1";
                    }
                    else
                    {
                        IsDwAdmin = "0";
                    }
                    string IsVirtualUser;
                    if (UserInfo.IsVirtualUser)
                    {
                        IsVirtualUser = "1";
                    }
                    else
                    {
                        IsVirtualUser = "0";
                    }
                    // PassWd is stored exactly as given, with no EncryptDefault, so it must
                    // already be transformed for CheckUserPwd to match it. ExpiredDateTime must
                    // fit the to_date mask. LastAlterDate is always the current time. SEX, IDCARD,
                    // PHONE, REASON and USERIP are not written here, though Update writes them.
                    string InsertSql = "insert into gtuser(Login,PassWd,Name,XH,Appointment,BZ,Dwdm,Email,ExpiredDateTime,DwAdmin,Islocked,VirtualUser,LastAlterDate,Mobile,QQ,RTX) values('" + SqlEscape(UserInfo.Login) + "','" + SqlEscape(UserInfo.PassWd) + "','" + SqlEscape(UserInfo.Name) + "','" + UserInfo.XH + "','" + SqlEscape(UserInfo.Appointment) + "','" + SqlEscape(UserInfo.BZ) + "','" + SqlEscape(UserInfo.Dwdm) + "','" + SqlEscape(UserInfo.Email) + "',to_date('" + SqlEscape(UserInfo.ExpiredDateTime.ToString()) + "','YYYY-MM-DD HH24:MI:SS'),'" + IsDwAdmin + "','" + Islocked + "','" + IsVirtualUser + "',to_date('" + System.DateTime.Now.ToString() + "','YYYY-MM-DD HH24:MI:SS'),'" + SqlEscape(UserInfo.Mobile) + "','" + SqlEscape(UserInfo.QQID) + "','" + SqlEscape(UserInfo.RTXID) + "')";
                    m_PTDB.ExecSql(InsertSql);
                }
            }
            catch (Exception e)
            {
                // Any failure is rethrown with a prefixed message; only the message text of the
                // original exception is kept.
                throw new Exception("添加用户信息" + e.Message);

            }
        }
        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <param name="Login">用户ID</param>
        /// <param name="PassWd">口令</param>
        /// <param name="Name">用户名</param>
        /// <param name="XH">序号</param>
        /// <param name="Appointment">职位</param>
        /// <param name="BZ">备注</param>
        /// <param name="Dwdm">所属单位代码</param>
        /// <param name="Email">邮箱</param>
        /// <param name="ExpiredDateTime">过期时间</param>
        /// <param name="Islocked">是否被锁 0：正常情况 1：锁定</param>
        /// <param name="VirtualUser">是否虚拟用户0：正常用户  1：虚拟用户</param>
        /// <param name="LastAlterDate">最后一次修改时间</param>
        /// <param name="Mobile">手机号码</param>
        /// <param name="QQ">QQ账号</param>
        /// <param name="RTX">RTX账号</param>
        /// <param name="IP">IP</param>
        public void Update(UserInfo UserInfo)
        {
            try
            {
                string Islocked;
                if (UserInfo.Islocked)
                {
                    Islocked = "1";
                }
                else
                {
                    Islocked = "0";
                }
                string IsVirtualUser;
                if (UserInfo.IsVirtualUser)
                {
                    IsVirtualUser = "1";
                }
                else
                {
                    IsVirtualUser = "0";
                }
                // The row is found by Login and Login is set to the same value, so this method
                // cannot rename a user. DwAdmin is absent from the SET list, so the admin flag
                // that Add writes stays unchanged. PassWd is written as given, like in Add.
                string Sqlstr = "update gtuser set Login='" + SqlEscape(UserInfo.Login) + "',PassWd='" + SqlEscape(UserInfo.PassWd) + "',Name='" + SqlEscape(UserInfo.Name) + "',XH='" + UserInfo.XH + "',Appointment='" + SqlEscape(UserInfo.Appointment) + "',BZ='" + SqlEscape(UserInfo.BZ) + "',Dwdm='" + SqlEscape(UserInfo.Dwdm) + "',Email='" + SqlEscape(UserInfo.Email) + "',ExpiredDateTime=to_date('" + SqlEscape(UserInfo.ExpiredDateTime.ToString()) + "','YYYY-MM-DD HH24:MI:SS'),Islocked='" + Islocked + "',VirtualUser='" + IsVirtualUser + "',LastAlterDate=to_date('" + System.DateTime.Now.ToString() + "','YYYY-MM-DD HH24:MI:SS'),Mobile='" + SqlEscape(UserInfo.Mobile) + "',QQ='" + SqlEscape(UserInfo.QQID) + "',RTX='" + SqlEscape(UserInfo.RTXID) + "',sex='" + SqlEscape(UserInfo.SEX) + "',idcard='" + SqlEscape(UserInfo.IDCARD) + "',phone='" + SqlEscape(UserInfo.PHONE) + "',reason='" + SqlEscape(UserInfo.REASON) + "',userip='" + SqlEscape(UserInfo.USERIP) + "' where Login='" + SqlEscape(UserInfo.Login) + "'";
                m_PTDB.ExecSql(Sqlstr);
            }
            catch (Exception e)
            {
                throw new Exception("修改用户信息失败" + e.Message);
            }
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="Login">用户ID</param>
        public void Delete(string Login)
        {
            // Reads the row first so that a missing login throws a descriptive exception instead
            // of silently deleting nothing.
            string SelectSql = "select * from gtuser where login='" + SqlEscape(Login) + "'";
            DataTable SelectDt = new DataTable();
            SelectDt = m_PTDB.GetDataTable(SelectSql);
            if (SelectDt.Rows.Count <= 0)
            {
                throw new Exception("没找到用户名“" + Login + "”对应的用户信息");
            }
            else
            {
                foreach (DataRow dr in SelectDt.Select())
                {
                    string DeleteSql = "delete from gtuser where login='" + SqlEscape(Login) + "'";
                    m_PTDB.ExecSql(DeleteSql);
                }
            }
        }
        /// <summary>
        /// 批量删除用户
        /// </summary>
        /// <param name="Sql">删除条件</param>
        public void DeleteEx(string Sql)
        {
            // An empty Sql does nothing at all, which keeps a blank condition from turning into an
            // unfiltered delete.
            if (!string.IsNullOrEmpty(Sql))
            {
                string SelectSql = "select * from gtuser";
                DataTable SelectDt = new DataTable();
                SelectDt = m_PTDB.GetDataTable(SelectSql);
                if (SelectDt.Rows.Count <= 0)
                {
                    throw new Exception("没找到用户名对应的用户信息");
                }
                else
                {
                    // Sql is used twice: once as a DataTable filter expression over the loaded
                    // rows, and once as a raw SQL WHERE clause. It must be valid in both syntaxes,
                    // for example "login = 'x'". The method also throws when gtuser is completely
                    // empty.
                    foreach (DataRow dr in SelectDt.Select(Sql))
                    {
                        string DeleteSql = "delete from gtuser where " + Sql;
                        m_PTDB.ExecSql(DeleteSql);
                    }
                }
            }
        }
        /// <summary>
        /// 选择状态为可管理的用户
        /// </summary>
        /// <param name="DBLogin">登陆用户名</param>
        /// <param name="RoleName">查询角色</param>
        /// <param name="UnitCode">查询角色单位</param>
        /// <returns></returns>
        public List<UserInfo> GetUserSelectedInfo(string DBLogin, string RoleName, string UnitCode)
        {
            List<UserInfo> UserSelectedInfoList = new List<UserInfo>();
            // Returns users in the unit given by UnitCode who are not yet listed in
            // GTUSERPOWER_ROLE under RoleName, that is, the ones that could still be added to it.
            string sqlstr = "select *  from gtuser where login not in(select login from GTUSERPOWER_ROLE t where managerole = '" + SqlEscape(RoleName) + "')  and dwdm ='" + SqlEscape(UnitCode) + "'";
            DataTable dataTable = new DataTable();
            dataTable = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dataTable.Rows)
            {
                // Mapping is left to the UserInfo(DataRow) constructor rather than to the inline
                // field copying used elsewhere.
                UserInfo userInfo = new UserInfo(dr);
                UserSelectedInfoList.Add(userInfo);
            }
            return UserSelectedInfoList;
        }
        /// <summary>
        /// 获取用户角色列表
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<RoleInfo> ChooseRoleList(string Login)
        {
            List<RoleInfo> RoleHListInfo = new List<RoleInfo>();


            return RoleHListInfo;
        }
        /// <summary>
        /// 获取不在用户角色库的角色名列表
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<RoleInfo> ChooseRoleList(string Login, string LoginEx)
        {
            List<RoleInfo> RoleHListInfo = new List<RoleInfo>();

            return RoleHListInfo;
        }
        /// <summary>
        /// 删除用户角色
        /// </summary>
        /// <param name="RoleName">角色</param>
        /// <param name="login">登录名</param>
        /// <returns></returns>
        public void DeleteUserRole(string RoleName, string Login)
        {
            // Delegates to PtRoleClass over the same connection. The argument order is swapped on
            // the way: this method takes (RoleName, Login) and passes (Login, RoleName).
            new PtRoleClass(m_PTDB).DeleteRoleInUser(Login, RoleName);
        }
        /// <summary>
        /// 添加用户角色
        /// </summary>
        /// <param name="RoleName">角色</param>
        /// <param name="login">登录名</param>
        public void AddUserRole(string RoleName, string Login)
        {
            // Same delegation and argument swap as DeleteUserRole, for adding the role link.
            new PtRoleClass(m_PTDB).AddRoleInUser(Login, RoleName);
        }
        /// <summary>
        /// 更新用户角色权限
        /// </summary>
        /// <param name="ModuleConfigInfo"></param>
        public void GetUserPower(ModuleConfigInfo ModuleConfigInfo)
        {

        }
        /// <summary>
        /// 获取IP绑定信息
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<IPUserBandInfo> GetIPUserBandInfo(string Login)
        {
            List<IPUserBandInfo> IpList = new List<IPUserBandInfo>();




            return IpList;
        }
        /// <summary>
        /// 删除IP绑定用户信息
        /// </summary>
        /// <param name="Login">登录名</param>
        /// <param name="IP">IP</param>
        public void DeleteIPUserBandInfo(string Login, string IP)
        {

        }
        /// <summary>
        /// 添加IP绑定用户信息
        /// </summary>
        /// <param name="IPUserBandInfo">IP绑定Model</param>
        public void AddIPUserBandInfo(IPUserBandInfo IPUserBandInfo)
        {

        }
        /// <summary>
        /// 更新IP绑定用户信息
        /// </summary>
        /// <param name="IPUserBandInfo">IP绑定Model</param>
        public void UpdateIPUserBandInfo(IPUserBandInfo IPUserBandInfo)
        {

        }
        /// <summary>
        /// 获取用户自定义配置列表
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<UserDefinedInfo> GetUserDefinedInfoList(string[] Login)
        {
            // Runs one query per login. A login with no GTDBUSERRELATION row, or with no gtuser
            // row because of the inner join, adds nothing; a null array makes the foreach throw.
            List<UserDefinedInfo> UserDefinedInfoList = new List<UserDefinedInfo>();
            foreach (string login in Login)
            {
                string SelectSql = "select a.login, a.dbconfigid, a.nodeguid, b.dwdm from GTDBUSERRELATION a,gtuser b where a.login=b.login and a.login='" + SqlEscape(login) + "'";
                DataTable SelectDt = new DataTable();
                SelectDt = m_PTDB.GetDataTable(SelectSql);
                foreach (DataRow dr in SelectDt.Rows)
                {
                    UserDefinedInfo UserDefinedInfo = new UserDefinedInfo();
                    UserDefinedInfo.Login = Convert.ToString(dr["login"]);
                    UserDefinedInfo.DbConfig = Convert.ToString(dr["dbconfigid"]);
                    UserDefinedInfo.NodeGuid = Convert.ToString(dr["nodeguid"]);
                    UserDefinedInfo.UnitCode = Convert.ToString(dr["dwdm"]);
                    UserDefinedInfoList.Add(UserDefinedInfo);
                }
            }
            return UserDefinedInfoList;
        }
        /// <summary>
        /// 获取用户自定义配置信息
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Guid"></param>
        /// <returns></returns>
        public UserDefinedInfo GetUserDefinedInfo(string Login, string Guid)
        {
            // Starts with an empty object, so a miss returns a blank UserDefinedInfo rather than
            // null; callers can check with UserDefinedIsExist.
            UserDefinedInfo UserDefinedInfo = new UserDefinedInfo();
            string SelectSql = "select a.login, a.dbconfigid, a.nodeguid, b.dwdm from GTDBUSERRELATION a,gtuser b where a.login=b.login and a.nodeguid='" + SqlEscape(Guid) + "' and a.login='" + SqlEscape(Login) + "'";
            DataTable SelectDt = new DataTable();
            SelectDt = m_PTDB.GetDataTable(SelectSql);
            foreach (DataRow dr in SelectDt.Rows)
            {
                UserDefinedInfo DefinedInfo = new UserDefinedInfo();
                DefinedInfo.Login = Convert.ToString(dr["login"]);
                DefinedInfo.DbConfig = Convert.ToString(dr["dbconfigid"]);
                DefinedInfo.NodeGuid = Convert.ToString(dr["nodeguid"]);
                DefinedInfo.UnitCode = Convert.ToString(dr["dwdm"]);
                // If several rows match the login and node guid, each one replaces the previous
                // and the last row wins.
                UserDefinedInfo = DefinedInfo;
            }
            return UserDefinedInfo;
        }
        /// <summary>
        /// 添加用户自定义配置
        /// </summary>
        /// <param name="UserDefinedInfo">用户自定义Model</param>
        public void AddUserDefinedInfo(UserDefinedInfo UserDefinedInfo)
        {
            try
            {
                // No existence check is made here, so inserting a pair that is already stored
                // depends on what the table itself allows.
                string InsertSql = "insert into GTDBUSERRELATION(login,dbconfigid,nodeguid) values('" + SqlEscape(UserDefinedInfo.Login) + "','" + SqlEscape(UserDefinedInfo.DbConfig) + "','" + SqlEscape(UserDefinedInfo.NodeGuid) + "')";
                m_PTDB.ExecSql(InsertSql);
            }
            catch (Exception e)
            {
                throw new Exception("添加用户自定义配置" + e.Message);
            }
        }
        /// <summary>
        /// 更新用户自定义配置
        /// </summary>
        /// <param name="UserDefinedInfo">用户自定义Model</param>
        public void UpdateUserDefinedInfo(UserDefinedInfo UserDefinedInfo)
        {
            try
            {
                // The row is matched on the same Login and NodeGuid that are being set, so in
                // effect only dbconfigid changes.
                string UpdateSql = "update GTDBUSERRELATION set login='" + SqlEscape(UserDefinedInfo.Login) + "',dbconfigid='" + SqlEscape(UserDefinedInfo.DbConfig) + "',nodeguid='" + SqlEscape(UserDefinedInfo.NodeGuid) + "'where nodeguid='" + SqlEscape(UserDefinedInfo.NodeGuid) + "' and login='" + SqlEscape(UserDefinedInfo.Login) + "'";
                m_PTDB.ExecSql(UpdateSql);
            }
            catch (Exception e)
            {
                throw new Exception("修改用户自定义配置" + e.Message);
            }
        }
        /// <summary>
        /// 删除用户自定义配置
        /// </summary>
        /// <param name="Login">登录名</param>
        /// <param name="Guid">GUID</param>
        public void DeleteUserDefinedInfo(string Login, string Guid)
        {
            // A missing pair throws instead of deleting nothing, as Delete does for users.
            string SelectSql = "select * from GTDBUSERRELATION where nodeguid='" + SqlEscape(Guid) + "' and login='" + SqlEscape(Login) + "'";
            DataTable SelectDt = new DataTable();
            SelectDt = m_PTDB.GetDataTable(SelectSql);
            if (SelectDt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的用户信息");
            }
            else
            {
                foreach (DataRow dr in SelectDt.Select())
                {
                    string DeleteSql = "delete from GTDBUSERRELATION where nodeguid='" + SqlEscape(Guid) + "' and login='" + SqlEscape(Login) + "'";
                    m_PTDB.ExecSql(DeleteSql);
                }
            }
        }
        /// <summary>
        /// 用户信息修改状态记录表
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public List<UserModifyInfo> GetUserModifyInfoList(string[] Login)
        {
            // One query per login, with rows collected in the order the logins are given.
            List<UserModifyInfo> UserModifyInfoList = new List<UserModifyInfo>();
            foreach (string login in Login)
            {
                string SeleceSql = "select * from GTUSERINFOMODIFY where login='" + SqlEscape(login) + "'";
                DataTable SelectDt = new DataTable();
                SelectDt = m_PTDB.GetDataTable(SeleceSql);
                foreach (DataRow dr in SelectDt.Rows)
                {
                    UserModifyInfo UserModifyInfo = new UserModifyInfo();
                    UserModifyInfo.Login = Convert.ToString(dr["login"]);
                    // modifytime is required: a DBNull value makes Convert.ToDateTime throw.
                    UserModifyInfo.MODIFYTIME = Convert.ToDateTime(dr["modifytime"]);
                    UserModifyInfo.MODIFYREASON = Convert.ToString(dr["modifyreason"]);
                    UserModifyInfo.MODIFYCONTENT = Convert.ToString(dr["modifycontent"]);
                    UserModifyInfo.MODIFYNAME = Convert.ToString(dr["modifyname"]);
                    UserModifyInfo.IP = Convert.ToString(dr["ip"]);
                    UserModifyInfoList.Add(UserModifyInfo);
                }
            }
            return UserModifyInfoList;
        }
        public List<UserModifyInfo> GetUserModifyInfoList(string[] Login, DateTime BeginTime, DateTime EndTime)
        {
            List<UserModifyInfo> UserModifyInfoList = new List<UserModifyInfo>();
            foreach (string login in Login)
            {
                // Both bounds are formatted in the same layout as the to_date mask, and between
                // includes both ends; for example 00:00:00 to 23:59:59 covers one whole day.
                string SeleceSql = "select * from GTUSERINFOMODIFY where login='" + SqlEscape(login) + "'" + "and modifytime between to_date( '" + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') and to_date('" + EndTime.ToString("yyyy-MM-dd HH:mm:ss") + "','yyyy-mm-dd hh24:mi:ss') ";
                DataTable SelectDt = new DataTable();
                SelectDt = m_PTDB.GetDataTable(SeleceSql);
                foreach (DataRow dr in SelectDt.Rows)
                {
                    UserModifyInfo UserModifyInfo = new UserModifyInfo();
                    UserModifyInfo.Login = Convert.ToString(dr["login"]);
                    UserModifyInfo.MODIFYTIME = Convert.ToDateTime(dr["modifytime"]);
                    UserModifyInfo.MODIFYREASON = Convert.ToString(dr["modifyreason"]);
                    UserModifyInfo.MODIFYCONTENT = Convert.ToString(dr["modifycontent"]);
                    UserModifyInfo.MODIFYNAME = Convert.ToString(dr["modifyname"]);
                    UserModifyInfo.IP = Convert.ToString(dr["ip"]);
                    UserModifyInfoList.Add(UserModifyInfo);
                }
            }
            return UserModifyInfoList;
        }
        /// <summary>
        /// 添加用户信息变更记录
        /// </summary>
        /// <param name="UserModifyInfo"></param>
        public void AddUserModifyInfo(UserModifyInfo UserModifyInfo)
        {
            try
            {
                // Apart from MODIFYTIME, the text fields are escaped and stored as given.
                string InsertSql = "insert  into  GTUSERINFOMODIFY (login,modifytime,modifyreason,modifycontent,modifyname,ip) " +
                    "values('" + SqlEscape(UserModifyInfo.Login) + "',to_date('" + UserModifyInfo.MODIFYTIME + "','YYYY-MM-DD HH24:MI:SS'),'" + SqlEscape(UserModifyInfo.MODIFYREASON) + "','" + SqlEscape(UserModifyInfo.MODIFYCONTENT) + "','" + SqlEscape(UserModifyInfo.MODIFYNAME) + "','" + SqlEscape(UserModifyInfo.IP) + "')";

               m_PTDB.ExecSql(InsertSql);
            }
            catch (Exception e)
            {
                throw new Exception("添加角色信息" + e.Message);
            }
        }
        /// <summary>
        /// 根据登录名获取用户姓名
        /// </summary>
        /// <param name="Login"></param>
        /// <returns></returns>
        public string GetUserName(string Login)
        {
            // Loads the whole gtuser table and filters it in memory. It throws only when the table
            // is completely empty; an unknown login in a non-empty table returns "".
            string result = "";
            string sqlstr = "select * from gtuser ";
            DataTable dt = new DataTable();
            dt = m_PTDB.GetDataTable(sqlstr);
            if (dt.Rows.Count <= 0)
            {
                throw new Exception("没找到用户名“" + Login + "”对应的用户信息");
            }
            else
            {
                // Doubling quotes with SqlEscape also suits DataTable filter literals, which use
                // the same '' rule.
                foreach (DataRow dr in dt.Select("login='" + SqlEscape(Login) + "'"))
                {
                    result = Convert.ToString(dr["name"]);
                }
            }
            return result;
        }
        /// <summary>
        /// 根据登录名判断该用户是否存在
        /// </summary>
        /// <param name="Login"></param>
        /// <returns> true:存在 false:不存在</returns>
        public bool UserIsExist(string Login)
        {
            // True when at least one gtuser row has this login.
            string SelectSql = "select * from gtuser where login ='" + SqlEscape(Login) + "'";
            DataTable SelectDt = new DataTable();
            SelectDt = m_PTDB.GetDataTable(SelectSql);
            if (SelectDt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据登录名判断该用户自定义配置是否存在
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Nodeguid"></param>
        /// <returns>true:存在 false:不存在</returns>
        public bool UserDefinedIsExist(string Login, string Nodeguid)
        {
            // True when the login already has a configuration row for this node guid.
            string SelectSql = "select * from GTDBUSERRELATION where login ='" + SqlEscape(Login) + "' and nodeguid='" + SqlEscape(Nodeguid) + "'";
            DataTable SelectDt = new DataTable();
            SelectDt = m_PTDB.GetDataTable(SelectSql);
            if (SelectDt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取用户列表的信息
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetUserInfoList_Unit(string Dwdm)
        {
            List<UserInfo> UserInfoList = new List<UserInfo>();
            // Returns users who have a gtuserpower_unit row whose managedwdm equals Dwdm, rather
            // than users whose own dwdm matches it.
            string sqlstr = "select * from GTUSER where login in (select login from gtuserpower_unit where managedwdm='" + SqlEscape(Dwdm) + "')";
            DataTable dt = new DataTable();
            dt = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Select())
            {
                UserInfo userInfo = new UserInfo(dr);
                UserInfoList.Add(userInfo);
            }
            return UserInfoList;
        }

        /// <summary>
        /// 获取范围权限的用户信息
        /// </summary>
        /// <returns></returns>
        public List<UserInfo> GetSelectUserInfoList(string Login, string Dwdm)
        {
            List<UserInfo> UserInfoList = new List<UserInfo>();

            // Dwdm is a comma-separated list. Each item is trimmed of spaces and surrounding
            // single quotes, then escaped and re-quoted, so "A, 'B'" becomes 'A','B'. The connect
            // by clause then walks down from those units to all their descendants. A null Dwdm
            // makes Split throw.
            string sqlstr = "select  a.*,b.dwscgs from gtuser a,gtunit b  where  a.dwdm=b.dwdm(+)" + "and  a.dwdm in (select dwdm from GTUNIT start with dwdm in(" + string.Join(",", Array.ConvertAll(Dwdm.Split(','), d => "'" + SqlEscape(d.Trim().Trim('\'')) + "'")) + ") connect by prior dwdm=sjdwdm)";
            DataTable dt = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Select())
            {
                UserInfo userInfo = new UserInfo(dr);
                UserInfoList.Add(userInfo);
            }
            return UserInfoList;
        }

        /// <summary>
        /// 获得用户可查看的子模块列表
        /// </summary>
        /// <returns></returns>
        /// <remarks>根据用户登录名和模块标识guid查找用户可访问模块列表</remarks>
        public List<SubModuleInfo> GetSubModuleInfoList(string Login, string Moduleguid)
        {
            List<SubModuleInfo> SubModuleInfos = new List<SubModuleInfo>();
            // Returns the sub-modules of Moduleguid for which GTUSERSUBMODULEPOWER holds a row for
            // this login.
            string sqlstr = "select * from GTSUBMODULE t where moduleguid='" + SqlEscape(Moduleguid) + "' and submoduleguid in (select submoduleguid from GTUSERSUBMODULEPOWER where login='" + SqlEscape(Login) + "')";
            DataTable dt = new DataTable();
            dt = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                SubModuleInfo SubMoudleInfo = new SubModuleInfo();
                SubMoudleInfo.SubInfo = Convert.ToString(dr["submoudelinfo"]);
                SubMoudleInfo.SubName = Convert.ToString(dr["submodulename"]);
                SubMoudleInfo.ModuleGuid = Convert.ToString(dr["moduleguid"]);
                SubMoudleInfo.Submoduleguid = Convert.ToString(dr["Submoduleguid"]);
                SubModuleInfos.Add(SubMoudleInfo);
            }
            return SubModuleInfos;
        }

        /// <summary>
        /// 根据用户登录名，查询所属单位信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserUnitInfo(string UserName)
        {
            DataTable dt = new DataTable();
            string sqlstr = "";
            // The inner query walks up from the user's dwdm through parent links, over gtunit rows
            // with a dwdm of length 8 only. The walk is numbered rn from the user's unit upward,
            // then reversed, and the outer rownum spreads the first five levels into columns. For
            // a chain U→P→G, dwdm1=G, dwdm2=P, dwdm3=U, and dwdm4 and dwdm5 are null. The single
            // row is then paired with the user and outer-joined to GTDEPARTMENTUSER for gwdm.
            sqlstr = " select b.login,c.gwdm,b.dwdm,a.dwdm1,a.dwdm2,a.dwdm3,a.dwdm4,a.dwdm5" +
                " from (select max(case when rownum = 1 then dwdm else  null  end) dwdm1," +
                "       max(case when rownum = 2 then  dwdm  else null  end) dwdm2,  max(case  when rownum = 3 then  dwdm  else  null end) dwdm3," +
                "       max(case  when rownum = 4 then  dwdm  else  null end) dwdm4,  max(case  when rownum = 5 then  dwdm else   null  end) dwdm5 " +
                "       from (select rownum rn, dwdm" +
                "          from (select dwdm, sjdwdm from gtunit where length(dwdm) = 8)" +
                "       start with dwdm =((select dwdm from gtuser where login = '"+ SqlEscape(UserName) +"'))" +
                "     connect by prior sjdwdm = dwdm" +
                "         order by rn desc)) a," +
                "     (select login, dwdm from gtuser where login = '"+ SqlEscape(UserName) +"') b," +
                "    (select * from GTDEPARTMENTUSER where login = '" + SqlEscape(UserName) + "') "+
                "      c where b.login=c.login(+)";

            // An unknown login gives an empty table. A login with several GTDEPARTMENTUSER rows
            // gives one row per department entry.
            dt = m_PTDB.GetDataTable(sqlstr);
            return dt;            
        }

        /// <summary>
        /// 根据当前单位代码，查询单位信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnitInfo(string curUnitCode, bool GetAllInfo)
        {
            DataTable dt = new DataTable();
            string sqlstr = "";
            DataTable dtCur = new DataTable();
            string SqlCur = "select * from gtunit where sjdwdm = '" + SqlEscape(curUnitCode) + "'";
            dtCur = m_PTDB.GetDataTable(SqlCur);
            if (dtCur.Rows.Count < 0)
            {
                sqlstr = "select * from gtunit";
                dt = m_PTDB.GetDataTable(sqlstr);
            }
            else if(GetAllInfo)
            {
                // With GetAllInfo set, the result is curUnitCode's own row plus every unit below
                // it, at any depth.
                sqlstr = "Select *  From gtunit Start With dwdm = '" + SqlEscape(curUnitCode) + "' Connect By Prior dwdm = sjdwdm";
                dt = m_PTDB.GetDataTable(sqlstr);
            }
            else
            {
                // Without GetAllInfo, only direct children are returned, meaning rows whose sjdwdm
                // equals curUnitCode.
                sqlstr = "select * from gtunit where sjdwdm = '" + SqlEscape(curUnitCode) + "'";
                dt = m_PTDB.GetDataTable(sqlstr);
            }
            return dt;
        }

        /// <summary>
        /// 根据模块标识，获取所有拥有此模块的用户信息列表
        /// </summary>
        /// <param name="MoudleID">模块标识</param>
        /// <param name="curUnit">是否只返回指定单位下的</param>
        /// <returns></returns>
        public DataTable GetMoudleUserList(string MoudleID, string curUnit)
        {
            DataTable result = new DataTable();
            string sqlstr = "";
            // The two branches return different column sets: the one for a given unit includes
            // b.login, the other does not.
            if (!string.IsNullOrEmpty(curUnit))
            {
                 // d walks up from curUnit and keeps only the row whose sjdwdm is '0', which gives
                 // yjdwdm and yjdwscgs from the top of that chain. d is joined to no other table,
                 // so each result row is paired with each d row, and distinct removes repeats.
                 sqlstr = "select distinct a.login, b.login,a.name, b.gwdm, d.dwdm yjdwdm, d.dwscgs yjdwscgs, c.dwdm, c.dwscgs" +
                           " from GTUSER a, GTDEPARTMENTUSER b, gtunit c,(Select dwdm, dwscgs From gtunit where sjdwdm = '0' Start With dwdm = '"+ SqlEscape(curUnit) +"' Connect By Prior sjdwdm = dwdm) d" +
                           ",(select login from GTUSERMODULEPOWER where moduleguid='" + SqlEscape(MoudleID) + "') f" +
                           " where a.login=b.login(+) and f.login=a.login(+)" +
                           " and a.dwdm = c.dwdm and a.dwdm='" + SqlEscape(curUnit) + "'";
                result = m_PTDB.GetDataTable(sqlstr);
            }
            else
            {
                // Without a unit, both the users and the top-level units come from the dwdm of
                // every login that has a GTUSERMODULEPOWER row for MoudleID.
                sqlstr = "select distinct a.login, a.name, b.gwdm, d.dwdm yjdwdm, d.dwscgs yjdwscgs, c.dwdm, c.dwscgs" +
              " from GTUSER a, GTDEPARTMENTUSER b, gtunit c,(Select dwdm, dwscgs From gtunit where sjdwdm = '0' Start With dwdm in( Select dwdm From gtuser where login in(select login from GTUSERMODULEPOWER where moduleguid='" + SqlEscape(MoudleID) + "')) Connect By Prior sjdwdm = dwdm) d" +
              ",(select login from GTUSERMODULEPOWER where moduleguid='" + SqlEscape(MoudleID) + "') f" +
              " where a.login=b.login(+) and f.login=a.login(+)" +
              " and a.dwdm = c.dwdm and a.dwdm in( Select dwdm From gtuser where login in(select login from GTUSERMODULEPOWER where moduleguid='" + SqlEscape(MoudleID) + "'))";
                result = m_PTDB.GetDataTable(sqlstr);
            }
            return result;
        }


        /// <summary>
        /// 根据单位代码，获取用户信息
        /// </summary>
        /// <param name="Dwdm">单位代码</param>
        /// <returns></returns>
        public DataTable GetUerInfo(string Dwdm)
        {
            DataTable result = new DataTable();
            // Returns users whose dwdm is Dwdm itself or any unit below it in the gtunit tree.
            string sqlstr = "select * from gtuser where dwdm in(Select dwdm  From gtunit Start With dwdm = '"+ SqlEscape(Dwdm)+"'Connect By Prior dwdm = sjdwdm)";
            result = m_PTDB.GetDataTable(sqlstr);
            return result;
        }

        /// <summary>
        /// 根据户登录名获取角色信息
        /// </summary>
        /// <returns></returns>
        /// <remarks>根据户登录名获取角色信息</remarks>
        public Dictionary<string, string> GetUserRoleListEx(string Login)
        {
            // Same query as GetUserRoleList with key and value swapped: the role name is the key
            // and xh the value. A login linked twice to the same role makes Add throw.
            Dictionary<string, string> result = new Dictionary<string, string>();
            string sqlstr = "select b.xh,b.rolename from gtuserroleinfo a,gtrole b where a.rolename=b.rolename and  a.login='" + SqlEscape(Login) + "' ";

            DataTable dt = m_PTDB.GetDataTable(sqlstr);
            foreach (DataRow dr in dt.Rows)
            {
                result.Add(Convert.ToString(dr["rolename"]), Convert.ToString(dr["xh"]));
            }

            return result;
        }


    }
}
