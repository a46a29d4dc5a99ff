using System;
using System.Collections.Generic;
using System.Text;

namespace LorlaLio.PTApi
{
    using System.Data;

    using LorlaLio.DBAccess;

    using PublicModule;
    using PublicModule.EmailClass;

    /// <summary>
    /// Grants and revokes management rights over units, roles and users, sends notification mails
    /// with a transit id, and keeps each user's mail settings and the pending mail queue. All SQL
    /// is built as string literals through SqlText.
    /// </summary>
    public class PtPowerClass
    {
        private DBAccessEx Db = null;
        private string EmailFromStr = "";
        private string EmailFromPwd = "";
        private string EmailFromName = "";

        private string EmailServer = "";

        private int EmailPort;

        /// <summary>
        /// This proxy is filled only by ReadXml and used by the two SendEmial overloads that read
        /// the config file.
        /// </summary>
        ProxyInfo EmailProxy = new ProxyInfo();

        public PtPowerClass(PTPublicInfo m_PTPublicInfo)
        {
            // Opens its own database access from the given kind and connection string.
            Db = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }

        public PtPowerClass()
        {
            Db = PtPublic.GetPtDb();
        }

        public PtPowerClass(DBAccessEx m_dbaccess)
        {
            // Uses the caller's access object, so its connection is shared with the caller.
            Db = m_dbaccess;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Null stays null, so the concatenation places nothing between the quotes. Any other
            // value is turned into text, with each single quote doubled for an Oracle string
            // literal.
            if (value == null)
            {
                return null;
            }
            return value.ToString().Replace("'", "''");
        }


        #region 用户权限分配

        /// <summary>
        /// 获取已拥有该单位管理权限的的用户
        /// </summary>
        public List<UserInfo> GetHaveUserList(string Dwdm)
        {
            var m_resultList = new List<UserInfo>();
            // Users whose login appears in GTUSERPOWER_UNIT for this unit code. This does not look
            // at subunits.
            var strsql = "select * from GTUSER  where login in (select login from GTUSERPOWER_UNIT where managedwdm ='" + SqlText(Dwdm) + "')";
            var dt = new DataTable();
            dt = Db.GetDataTable(strsql);
            foreach (DataRow dr in dt.Select())
            {
                var m_UserInfo = new UserInfo(dr);
                m_resultList.Add(m_UserInfo);
            }
            return m_resultList;
        }

        /// <summary>
        /// 获取在单位下面，未被分配的用户
        /// </summary>
        public List<UserInfo> GetUnHaveUserList(string Dwdm)
        {
            var result = new List<UserInfo>();
            // Only users of this unit itself who hold no unit right over it are returned. Users in
            // subunits are not listed.
            var strSql = "select * from GTUSER  where login not in (select login from GTUSERPOWER_UNIT where managedwdm ='" + SqlText(Dwdm) + "')  and dwdm='" + SqlText(Dwdm) + "'";
            var dt = new DataTable();
            dt = Db.GetDataTable(strSql);
            foreach (DataRow dr in dt.Select())
            {
                var m_UserInfo = new UserInfo(dr);
                result.Add(m_UserInfo);
            }
            return result;
        }

        /// <summary>
        /// 对用户分配权限
        /// </summary>
        /// <param name="Login">需要分配的用户名</param>
        /// <param name="Dwdm">权限的单位</param>
        public void AddUser(string Login, string Dwdm)
        {
            // Each GTUNIT row with this code gives one unit right. An unknown code gives no unit
            // right, but user rights are still granted below.
            var strSql = "select * from GTUNIT where dwdm='" + SqlText(Dwdm) + "'";
            var dt = new DataTable();
            dt = Db.GetDataTable(strSql);

            foreach (DataRow dr in dt.Select())
            {
                // The granted unit code comes from the selected row, not from the argument.
                var strSql2 = "insert  into GTUSERPOWER_UNIT(login,managedwdm) values('" + SqlText(Login) + "','" + SqlText(dr["dwdm"]) + "')";
                Db.ExecSql(strSql2);
            }

            //gtuserpower_user 表
            var strSql3 = "select * from gtuser where dwdm='" + SqlText(Dwdm) + "'";
            {
                var dt_unit = new DataTable();
                dt_unit = Db.GetDataTable(strSql3);
                foreach (DataRow dr in dt_unit.Select())
                {
                    var strSql4 = "insert  into GTUSERPOWER_USER(login,managelogin) values('" + SqlText(Login) + "','" + SqlText(dr["login"]) + "')";
                    Db.ExecSql(strSql4);
                }
            }
        }

        public void DeleteUser(string Login, string Dwdm)
        {
            // The connect by clause walks the unit tree from Dwdm down through sjdwdm, so the unit
            // and all its descendants are revoked. Both the unit and user revocations cover the
            // whole subtree.
            var strSql = "select * from GTUSERPOWER_UNIT where login='" + SqlText(Login) + "' and managedwdm in (select dwdm from GTUNIT start with dwdm='" + SqlText(Dwdm) + "' connect by prior dwdm=sjdwdm)";
            var dt = new DataTable();
            dt = Db.GetDataTable(strSql);
            foreach (DataRow dr in dt.Select())
            {
                var strSql2 =
                        "delete from GTUSERPOWER_UNIT where login='" + SqlText(Login) + "' and managedwdm in (select dwdm from GTUNIT start with dwdm='" + SqlText(Dwdm) + "' connect by prior dwdm=sjdwdm)";
                Db.ExecSql(strSql2);
            }

            //gtuserpower_user 表
            {
                // User rights are removed for every user belonging to any unit in the same
                // subtree.
                var strSql3 =
                        "select * from GTUSERPOWER_USER where login='" + SqlText(Login) + "' and managelogin in (select login from gtuser where dwdm in (select dwdm from GTUNIT start with dwdm='" + SqlText(Dwdm) + "' connect by prior dwdm=sjdwdm))";
                var dt_unit = new DataTable();
                dt_unit = Db.GetDataTable(strSql3);
                foreach (DataRow dr in dt_unit.Select())
                {
                    var strsql4 =
                            "delete from GTUSERPOWER_USER where login='" + SqlText(Login) + "' and managelogin in (select login from gtuser where dwdm in (select dwdm from GTUNIT start with dwdm='" + SqlText(Dwdm) + "' connect by prior dwdm=sjdwdm))";
                    Db.ExecSql(strsql4);
                }
            }
        }

        /// <summary>
        /// 返回一个人能够管理的单位列表
        /// </summary>
        public List<UnitInfo> GetUnitList(string Login, string DbLogin)
        {
            var result = new List<UnitInfo>();
            return result;
        }

        public List<UnitInfo> GetUnitList(string Login)
        {
            var result = new List<UnitInfo>();
            var sql = "select * from gtunit where dwdm in (select managedwdm  from GTUSERPOWER_UNIT where login='" + SqlText(Login) + "')";
            var dt = new DataTable();
            dt = Db.GetDataTable(sql);
            foreach (DataRow dr in dt.Select())
            {
                var m_UnitInfo = new UnitInfo(dr);
                result.Add(m_UnitInfo);
            }
            return result;
        }

        /// <summary>
        /// 返回一个人拥有的角色列表
        /// </summary>
        public List<RoleInfo> GetRoleList(string Login, string DbLogin)
        {
            var result = new List<RoleInfo>();
            return result;
        }

        public List<RoleInfo> GetRoleList(string Login)
        {
            var result = new List<RoleInfo>();
            var sql = "select * from gtrole where ROLENAME in (select managerole  from GTUSERPOWER_ROLE where login='" + SqlText(Login) + "')";
            var dt = new DataTable();
            dt = Db.GetDataTable(sql);
            foreach (DataRow dr in dt.Select())
            {
                var m_RoleInfo = new RoleInfo(dr);
                result.Add(m_RoleInfo);
            }
            return result;
        }

        /// <summary>
        /// 返回一个人拥有的用户列表
        /// </summary>
        public List<UserInfo> GetUserList(string Login, string DbLogin)
        {
            var result = new List<UserInfo>();
            return result;
        }

        public List<UserInfo> GetUserList(string Login)
        {
            var result = new List<UserInfo>();
            var sql = "select * from gtuser where login in (select managelogin  from GTUSERPOWER_USER where login='" + SqlText(Login) + "')";
            var dt = new DataTable();
            dt = Db.GetDataTable(sql);
            foreach (DataRow dr in dt.Select())
            {
                var m_UserInfo = new UserInfo(dr);
                result.Add(m_UserInfo);
            }
            return result;
        }

        /// <summary>
        /// Despite the name, this inserts one unit right per entry for DbLogin. A failure stops at
        /// that entry, and earlier inserts stay in place.
        /// </summary>
        public void GetUnitList(List<UnitInfo> m_UnitInfoList, string DbLogin)
        {
            try
            {
                foreach (var m_UnitInfo in m_UnitInfoList)
                {
                    var sql = "insert into GTUSERPOWER_UNIT(login,managedwdm) values('" + SqlText(DbLogin) + "','" + SqlText(m_UnitInfo.UnitCode) + "')";
                    Db.ExecSql(sql);
                }
            }
            catch (Exception m_e)
            {
                // The original exception is replaced, so only its message survives, appended
                // directly to the prefix.
                throw new Exception("单位权限分配失败" + m_e.Message);
            }
        }

        /// <summary>
        /// This inserts one user right per entry. Entries before a failure stay inserted.
        /// </summary>
        public void GetUserList(List<UserInfo> m_UserInfoList, string DbLogin)
        {
            try
            {
                foreach (var m_UserInfo in m_UserInfoList)
                {
                    var sql = "insert into GTUSERPOWER_USER(login,managelogin) values('" + SqlText(DbLogin) + "','" + SqlText(m_UserInfo.Login) + "')";
                    Db.ExecSql(sql);
                }
            }
            catch (Exception m_e)
            {
                throw new Exception("用户权限分配失败" + m_e.Message);
            }
        }

        /// <summary>
        /// This inserts one role right per entry, keyed by RoleName. Entries before a failure stay
        /// inserted.
        /// </summary>
        public void GetRoleList(List<RoleInfo> m_RoleInfoList, string DbLogin)
        {
            try
            {
                foreach (var m_RoleInfo in m_RoleInfoList)
                {
                    var sql = "insert into GTUSERPOWER_ROLE(login,managerole) values('" + SqlText(DbLogin) + "','" + SqlText(m_RoleInfo.RoleName) + "')";
                    Db.ExecSql(sql);
                }
            }
            catch (Exception m_e)
            {
                throw new Exception("角色权限分配失败" + m_e.Message);
            }
        }

        /// <summary>
        /// 撤销用户管理权限
        /// </summary>
        /// <param name="LoginList">要撤销的用户登陆名</param>
        /// <param name="DBLogin">用户的登陆名</param>
        public void DelHaveUser(List<string> LoginList, string DBLogin)
        {
            // Each login is removed separately. Logins that hold no right are silent no-ops.
            foreach (var Login in LoginList)
            {
                var sql = "delete from GTUSERPOWER_USER t where login ='" + SqlText(DBLogin) + "' and managelogin ='" + SqlText(Login) + "'";
                Db.ExecSql(sql);
            }
        }

        /// <summary>
        /// 撤销角色管理权限
        /// </summary>
        /// <param name="RoleList">要撤销的角色名</param>
        /// <param name="DBLogin">用户的登陆名</param>
        public void DelHaveRole(List<string> RoleList, string DBLogin)
        {
            // The loop variable holds a role name.
            foreach (var Login in RoleList)
            {
                var sql = "delete from GTUSERPOWER_ROLE t where login ='" + SqlText(DBLogin) + "' and managerole ='" + SqlText(Login) + "'";
                Db.ExecSql(sql);
            }
        }

        /// <summary>
        /// 撤销单位管理权限
        /// </summary>
        /// <param name="UnitList">要撤销的单位代码</param>
        /// <param name="DBLogin">用户的登陆名</param>
        public void DelHaveUnit(List<string> UnitList, string DBLogin)
        {
            // The loop variable holds a unit code.
            foreach (var Login in UnitList)
            {
                var sql = "delete from GTUSERPOWER_UNIT t where login ='" + SqlText(DBLogin) + "' and managedwdm ='" + SqlText(Login) + "'";
                Db.ExecSql(sql);
            }
        }
        #endregion

        //发送邮件通知相应用户

        /// <summary>
        /// 发送邮件通知相应用户
        /// </summary>
        /// <param name="UserList">That This Email Is Send User</param>
        /// <param name="EmialContent">The EmialContent</param>
        public void SendEmial(List<UserInfo> UserList, string EmialContent, string TitleStr)
        {
            // The mail settings are reloaded on each call, so edits to the config file apply
            // without recreating the instance.
            ReadXml();
            List<string> m_list = new List<string>();
            SendEmailClass m_SendEmailClass = new SendEmailClass(EmailServer, EmailPort, EmailProxy);
            foreach (UserInfo m_UserInfo in UserList)
            {
                // LoginStr is reset for each user, so a user without a login is stored with an
                // empty login.
                string LoginStr = "";
                if (!string.IsNullOrEmpty(m_UserInfo.Email))
                {
                    string ToEmailaddressStr = m_UserInfo.Email.ToString();
                    // Fixed address recorded when the user has no USERIP of their own.
                    string tempstr = "10.68.239.255";
                    if (!string.IsNullOrEmpty(m_UserInfo.USERIP))
                    {
                        tempstr = m_UserInfo.USERIP;
                    }
                    if (!string.IsNullOrEmpty(m_UserInfo.Login))
                    {
                        LoginStr = m_UserInfo.Login;
                    }
                    // Each recipient gets a fresh GUID. It replaces every "[transid]" in the
                    // content and is stored with the login and address before sending. The transit
                    // row therefore exists even if the send then fails.
                    Guid id = Guid.NewGuid();
                    string tranid = id.ToString();
                    string SendEmialStr = EmialContent.Replace("[transid]", tranid);
                    string sql2 = "insert into GTLOGINTRANSITINFO(transitid,login,userip,createtime) values('" + tranid + "','" + SqlText(LoginStr) + "','" + SqlText(tempstr) + "',to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'))";
                    Db.ExecSql(sql2);

                    m_SendEmailClass.SendEmailFunction1(EmailFromStr, EmailFromPwd, EmailFromName, ToEmailaddressStr, TitleStr, SendEmialStr, m_list);

                }
            }
        }




        //发送邮件通知相应用户

        /// <summary>
        /// 发送邮件通知相应用户
        /// </summary>
        /// <param name="DirInfo">That This Email Is Send Dir</param>
        /// <param name="EmialContent">The EmialContent</param>
        public void SendEmial(DirInfo DirInfo, string EmialContent, string TitleStr)
        {
            ReadXml();
            var m_dt = new DataTable();
            // LoginStr is declared outside the loop, so a row with an empty login inherits the
            // previous row's login in its transit record.
            string LoginStr = "";
            List<string> m_list = new List<string>();
            SendEmailClass m_SendEmailClass = new SendEmailClass(EmailServer, EmailPort, EmailProxy);
            // The union merges address-book entries, which never carry an IP, with real users,
            // which may. The result has the columns login, email and userip, which the loop reads
            // by name. Identical rows from both sources collapse into one.
            string sql = ("select userid login, email, null userip from GTAddressBookInfo a where a.userid in (select d.userid from GTAddressDirRelation d where d.fileid = '" + SqlText(DirInfo.FILEID) + "') union select login, email, userip  from gtuser a where a.login in (select d.userid from GTAddressDirRelation d where d.fileid = '" + SqlText(DirInfo.FILEID) + "')");
            m_dt = Db.GetDataTable(sql);
            // An empty result sends nothing and does no database writes.
            if (m_dt.Rows.Count != 0)
            {
                foreach (DataRow dr in m_dt.Rows)
                {
                    // Rows without an e-mail are skipped entirely, so no transit id is created for
                    // them.
                    if (!string.IsNullOrEmpty(dr["Email"].ToString()))
                    {
                        string ToEmailaddressStr = dr["Email"].ToString();
                        string tempstr = "10.68.239.255";
                        if (!string.IsNullOrEmpty(dr["userip"].ToString()))
                        {
                            tempstr = dr["userip"].ToString();
                        }
                        if (!string.IsNullOrEmpty(dr["login"].ToString()))
                        {
                            LoginStr = dr["login"].ToString();
                        }
                        Guid id = Guid.NewGuid();
                        string tranid = id.ToString();
                        string SendEmialStr = EmialContent.Replace("[transid]", tranid);
                        string sql2 = "insert into GTLOGINTRANSITINFO(transitid,login,userip,createtime) values('" + tranid + "','" + SqlText(LoginStr) + "','" + SqlText(tempstr) + "',to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'))";
                        Db.ExecSql(sql2);
                        m_SendEmailClass.SendEmailFunction1(EmailFromStr, EmailFromPwd, EmailFromName, ToEmailaddressStr, TitleStr, SendEmialStr, m_list);
                    }
                }
            }
        }

        //获取邮件配置文件
        /// <summary>
        /// 获取邮件配置文件
        /// </summary>
        public void ReadXml()
        {
            var set = new System.Data.DataSet();
            //读取Xml
            if (!System.IO.File.Exists(PTPublicInfo.GetCurRunPath() + "EmailConfig.xml"))
            {
                return;
            }
            // Any parse or conversion error is swallowed. Settings assigned before the failing one
            // stay in effect.
            try
            {
                set.ReadXml(PTPublicInfo.GetCurRunPath() + "EmailConfig.xml");
                if (set.Tables.Count > 0)
                {
                    // Only the first row of the first table is read. A setting is copied only when
                    // its column exists and is non-empty, so a missing entry keeps the value from
                    // an earlier call or the field's default.
                    if (set.Tables[0].Columns.Contains("FromStr") && set.Tables[0].Rows[0]["FromStr"].ToString() != "")
                    {
                        EmailFromStr = set.Tables[0].Rows[0]["FromStr"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("FromPwd") && set.Tables[0].Rows[0]["FromPwd"].ToString() != "")
                    {
                        EmailFromPwd = set.Tables[0].Rows[0]["FromPwd"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("FromName") && set.Tables[0].Rows[0]["FromName"].ToString() != "")
                    {
                        EmailFromName = set.Tables[0].Rows[0]["FromName"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("m_server") && set.Tables[0].Rows[0]["m_server"].ToString() != "")
                    {
                        EmailServer = set.Tables[0].Rows[0]["m_server"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("m_port") && set.Tables[0].Rows[0]["m_port"].ToString() != "")
                    {
                        // The port is read with Convert.ToInt16, so a value above 32767 or a
                        // non-numeric value throws here. The empty catch below then ends the read,
                        // and any fields after this point keep their earlier values.
                        EmailPort = Convert.ToInt16(set.Tables[0].Rows[0]["m_port"]);
                    }
                    if (set.Tables[0].Columns.Contains("ProxyIp") && set.Tables[0].Rows[0]["ProxyIp"].ToString() != "")
                    {
                        EmailProxy.ProxyIp = set.Tables[0].Rows[0]["ProxyIp"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("ProxyPassWord") && set.Tables[0].Rows[0]["ProxyPassWord"].ToString() != "")
                    {
                        EmailProxy.ProxyPassWord = set.Tables[0].Rows[0]["ProxyPassWord"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("ProxyPort") && set.Tables[0].Rows[0]["ProxyPort"].ToString() != "")
                    {
                        EmailProxy.ProxyPort = Convert.ToInt16(set.Tables[0].Rows[0]["ProxyPort"]);
                    }
                    if (set.Tables[0].Columns.Contains("ProxyUser") && set.Tables[0].Rows[0]["ProxyUser"].ToString() != "")
                    {
                        EmailProxy.ProxyUser = set.Tables[0].Rows[0]["ProxyUser"].ToString();
                    }
                    if (set.Tables[0].Columns.Contains("Type") && set.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        // Only 0 to 3 map to a proxy type. Any other number leaves EmailProxy.Type
                        // as it was.
                        if (Convert.ToInt16(set.Tables[0].Rows[0]["Type"]) == 0)
                        {
                            EmailProxy.Type = ProxyType.Auth;
                        }
                        else if (Convert.ToInt16(set.Tables[0].Rows[0]["Type"]) == 1)
                        {
                            EmailProxy.Type = ProxyType.Http;
                        }
                        else if (Convert.ToInt16(set.Tables[0].Rows[0]["Type"]) == 2)
                        {
                            EmailProxy.Type = ProxyType.No;
                        }
                        else if (Convert.ToInt16(set.Tables[0].Rows[0]["Type"]) == 3)
                        {
                            EmailProxy.Type = ProxyType.Socks;
                        }
                    }
                }

            }
            catch
            {
            }
        }


        /// <summary>
        /// 保存用户邮件配置
        /// </summary>
        /// <param name="login">用户名</param>
        /// <param name="m_PtEmailInfo">邮件配置</param>
        public void SaveUserMail(string login, PtEmailInfo m_PtEmailInfo)
        {
            // The lookup is by user and Docid. Docid itself is rewritten in the update, but with
            // the same value, so the key is kept.
            var strsql = "select * from GTUSEREMAIL where UserLgoin ='" + SqlText(login) + "' and docid ='" + SqlText(m_PtEmailInfo.Docid) + "'";
            var dt = new DataTable();
            dt = Db.GetDataTable(strsql);
            // An existing row is updated in place and the method returns. Only when none exists is
            // a new row inserted.
            if (dt.Rows.Count > 0)
            {
                var strsql2 =
                        "update GTUSEREMAIL set Docid='" + SqlText(m_PtEmailInfo.Docid) + "',EmailName='" + SqlText(m_PtEmailInfo.EmailName) + "',EmailPwd='" + SqlText(m_PtEmailInfo.EmailPwd) + "',EmailServer='" + SqlText(m_PtEmailInfo.EmailServer) + "',ServerPort='" + SqlText(m_PtEmailInfo.ServerPort) + "',ProxyIp='" + SqlText(m_PtEmailInfo.ProxyIp) + "',ProxyPassWord='" + SqlText(m_PtEmailInfo.ProxyPassWord) + "',ProxyPort='" + SqlText(m_PtEmailInfo.ProxyPort) + "',ProxyUser='" + SqlText(m_PtEmailInfo.ProxyUser) + "',Type='" + SqlText(m_PtEmailInfo.Type) + "',UserLgoin='" + SqlText(m_PtEmailInfo.UserLgoin) + "',State='" + SqlText(m_PtEmailInfo.State) + "' where UserLgoin ='" + SqlText(login) + "' and docid ='" + SqlText(m_PtEmailInfo.Docid) + "'";
                Db.ExecSql(strsql2);
                return;
            }
            string sql =
                    "insert into GTUSEREMAIL(Docid,EmailName,EmailPwd,EmailServer,ServerPort,ProxyIp,ProxyPassWord,ProxyPort,ProxyUser,Type,UserLgoin,State) values('" + SqlText(m_PtEmailInfo.Docid) + "','" + SqlText(m_PtEmailInfo.EmailName) + "','" + SqlText(m_PtEmailInfo.EmailPwd) + "','" + SqlText(m_PtEmailInfo.EmailServer) + "','" + SqlText(m_PtEmailInfo.ServerPort) + "','" + SqlText(m_PtEmailInfo.ProxyIp) + "','" + SqlText(m_PtEmailInfo.ProxyPassWord) + "','" + SqlText(m_PtEmailInfo.ProxyPort) + "','" + SqlText(m_PtEmailInfo.ProxyUser) + "','" + SqlText(m_PtEmailInfo.Type) + "','" + SqlText(m_PtEmailInfo.UserLgoin) + "','" + SqlText(m_PtEmailInfo.State) + "')";
            Db.ExecSql(sql);
        }

        /// <summary>
        /// 删除用户邮件配置
        /// </summary>
        /// <param name="Docid">邮件配置docid</param> 
        public void DelUserMail(string Docid)
        {
            // Failures of the delete are swallowed, and deleting an unknown Docid is a silent
            // no-op.
            try
            {
                string strsql = "delete from GTUSEREMAIL  where docid ='" + SqlText(Docid) + "'";
                Db.ExecSql(strsql);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取用户的邮件配置
        /// </summary>
        /// <param name="login">用户名</param>
        public List<PtEmailInfo> GetUserMail(string login)
        {
            List<PtEmailInfo> ResultList = new List<PtEmailInfo>();
            var strsql = "select * from GTUSEREMAIL where UserLgoin ='" + SqlText(login) + "'";
            DataTable dt = new DataTable();
            dt = Db.GetDataTable(strsql);
            foreach (DataRow row in dt.Rows)
            {
                PtEmailInfo item = new PtEmailInfo(row);
                ResultList.Add(item);
            }
            return ResultList;
        }

        /// <summary>
        /// 切换用户邮件服务器
        /// </summary>
        /// <param name="login">用户名</param>
        /// <param name="Docid">邮件配置doicd</param>
        public void UpdateMailState(string login, string Docid)
        {
            // The order matters: every configuration of the user is cleared to state 0 first, then
            // only the chosen Docid is set to 1. This leaves at most one active server. If Docid
            // matches nothing, the user ends up with no active configuration.
            string sql1 = "update GTUSEREMAIL set state=0   where UserLgoin ='" + SqlText(login) + "'";
            Db.ExecSql(sql1);
            string strsql = "update GTUSEREMAIL set state=1   where UserLgoin ='" + SqlText(login) + "' and docid ='" + SqlText(Docid) + "'";
            Db.ExecSql(strsql);
        }


        /// <summary>
        /// 发送邮件通知相应用户
        /// </summary>
        /// <param name="UserList">That This Email Is Send User</param>
        /// <param name="EmialContent">The EmialContent</param>
        public void SendEmial(List<UserInfo> UserList, PtEmailInfo m_Sendemail, string EmialContent, string TitleStr)
        {
            List<string> m_list = new List<string>();
            ProxyInfo m_ProxyInfo = new ProxyInfo();
            //检查直接收发邮件
            System.Net.IWebProxy dp = System.Net.WebRequest.DefaultWebProxy;
            string tempurl = "http://www.baidu.com/";
            Uri MyUri = dp.GetProxy(new Uri(tempurl));
            if ((MyUri.ToString() != tempurl))
            {
                m_ProxyInfo.ProxyIp = MyUri.Host;
                m_ProxyInfo.ProxyPort = MyUri.Port;
                m_ProxyInfo.Type = ProxyType.Http;
            }

            SendEmailClass m_SendEmailClass = new SendEmailClass(m_Sendemail.EmailServer, m_Sendemail.ServerPort, m_ProxyInfo);
            foreach (UserInfo m_UserInfo in UserList)
            {

                string LoginStr = "";
                if (!string.IsNullOrEmpty(m_UserInfo.Email))
                {
                    string ToEmailaddressStr = m_UserInfo.Email.ToString();
                    string tempstr = "10.68.239.255";
                    if (!string.IsNullOrEmpty(m_UserInfo.USERIP))
                    {
                        tempstr = m_UserInfo.USERIP;
                    }
                    if (!string.IsNullOrEmpty(m_UserInfo.Login))
                    {
                        LoginStr = m_UserInfo.Login;
                    }
                    // This overwrites the instance sender fields, so a later SendEmial call on the
                    // same instance that does not run ReadXml reuses this account. EmailFromName
                    // is not set here and keeps its last value.
                    EmailFromStr = m_Sendemail.EmailName;
                    EmailFromPwd = m_Sendemail.EmailPwd;
                    Guid id = Guid.NewGuid();
                    string tranid = id.ToString();
                    string SendEmialStr = EmialContent.Replace("[transid]", tranid);
                    string sql2 = "insert into GTLOGINTRANSITINFO(transitid,login,userip,createtime) values('" + tranid + "','" + SqlText(LoginStr) + "','" + SqlText(tempstr) + "',to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS'))";
                    Db.ExecSql(sql2);
                    m_SendEmailClass.SendEmailFunction1(EmailFromStr, EmailFromPwd, EmailFromName, ToEmailaddressStr, TitleStr, SendEmialStr, m_list);
                }
            }
        }

        /// <summary>
        /// 根据邮件配置DOCID则邮件配置
        /// </summary>       
        /// <param name="Docid">邮件配置DOCID</param>
        public PtEmailInfo GetUserMailByDocid(string Docid)
        {
            PtEmailInfo ResultInfo = new PtEmailInfo();
            var strsql = "select * from GTUSEREMAIL where docid ='" + SqlText(Docid) + "'";
            DataTable dt = new DataTable();
            dt = Db.GetDataTable(strsql);
            foreach (DataRow row in dt.Rows)
            {
                // With several rows, the last one wins. With none, an empty PtEmailInfo is
                // returned.
                ResultInfo = new PtEmailInfo(row);
            }
            return ResultInfo;
        }

        public void InsertEmail(List<PtEmailInfoEx> PtEmailInfoExList)
        {
            foreach (PtEmailInfoEx m_PtEmailInfoEx in PtEmailInfoExList)
            {
                // The row is inserted first without MailDetail. It is then reselected by WaitID
                // and Login, and the body is written as UTF-8 bytes through a DataTable update. If
                // WaitID and Login match several rows, all of them receive this body.
                var strsql = "insert into GTWAITEMAILLIST(WaitID,EmailID,MailTitle,Login,Issend,SendTime,SumitDate,IsRead) values('" + SqlText(m_PtEmailInfoEx.WaitID) + "','" + SqlText(m_PtEmailInfoEx.EmailID) + "','" + SqlText(m_PtEmailInfoEx.MailTitle) + "','" + SqlText(m_PtEmailInfoEx.Login) + "','" + SqlText(m_PtEmailInfoEx.Issend) + "',to_date('" + SqlText(m_PtEmailInfoEx.SendTime) + "','YYYY-MM-DD HH24:MI:SS'),to_date('" + SqlText(m_PtEmailInfoEx.SumitDate) + "','YYYY-MM-DD HH24:MI:SS'),'" + SqlText(m_PtEmailInfoEx.IsRead) + "')";
                Db.ExecSql(strsql);
                // This reselect must match the row inserted just above. It keys on WaitID plus
                // Login, so those two values identify a queued mail.
                var strsql3 = "select * from GTWAITEMAILLIST where WaitID='" + SqlText(m_PtEmailInfoEx.WaitID) + "' and Login='" + SqlText(m_PtEmailInfoEx.Login) + "'";
                DataTable dt = Db.GetDataTable(strsql3);
                foreach (DataRow dr in dt.Rows)
                {
                    dr["MailDetail"] = System.Text.Encoding.UTF8.GetBytes(m_PtEmailInfoEx.MailDetail);
                }
                Db.UpdateDateTable(dt, strsql3);
            }
        }

        public void ChangeIsRead(string WaitID, string Login)
        {
            // Marks the mail read for this WaitID and login. No match changes nothing.
            string strsql1 = "update GTWAITEMAILLIST set IsRead=1  where WaitID ='" + SqlText(WaitID) + "' and login='" + SqlText(Login) + "'";
            Db.ExecSql(strsql1);
        }

        public void ChangeIsSend(string WaitID, string Login)
        {
            // sysdate is the database server's clock, while the insert above takes SendTime from
            // the caller's string.
            string strsql1 = "update GTWAITEMAILLIST set Issend=1 ,sendtime=sysdate   where WaitID ='" + SqlText(WaitID) + "' and login='" + SqlText(Login) + "'";
            Db.ExecSql(strsql1);
        }

        public List<PtEmailInfoEx> GetReadyEmail(string WaitID)
        {
            List<PtEmailInfoEx> ResultList = new List<PtEmailInfoEx>();
            // Same join as GetUnSendEmail: mails for a login missing from gtuser are not returned.
            var strsql = "select WaitID,EmailID,MailTitle,a.Login,MailDetail,Issend,SendTime,SumitDate,IsRead,b.name LoginName,b.Email  from GTWAITEMAILLIST a,gtuser b  where WaitID='" + SqlText(WaitID) + "'  and a.login=b.login";
            DataTable dt = new DataTable();
            dt = Db.GetDataTable(strsql);
            foreach (DataRow row in dt.Rows)
            {
                PtEmailInfoEx item = new PtEmailInfoEx(row);
                ResultList.Add(item);
            }
            return ResultList;
        }

        /// <summary>
        /// Returns queued mails whose Issend is 0, together with the recipient's name and e-mail.
        /// </summary>
        public List<PtEmailInfoEx> GetUnSendEmail()
        {
            List<PtEmailInfoEx> ResultList = new List<PtEmailInfoEx>();
            // The inner join with gtuser drops queued mails whose login has no user row, so those
            // mails are never returned as unsent.
            var strsql = "select WaitID,EmailID,MailTitle,a.Login,MailDetail,Issend,SendTime,SumitDate,IsRead,b.name LoginName,b.Email from GTWAITEMAILLIST a,gtuser b  where  a.login=b.login and Issend=0";
            DataTable dt = new DataTable();
            dt = Db.GetDataTable(strsql);
            foreach (DataRow row in dt.Rows)
            {
                PtEmailInfoEx item = new PtEmailInfoEx(row);
                ResultList.Add(item);
            }
            return ResultList;
        }


    }
}
