/*
 * Manages roles and what they may use, all through one DBAccessEx held in m_DbAccess: role rows in
 * gtrole, role grants in GTROLEMODULEPOWER and GTROLESUBMODULEPOWER, user membership in
 * GTUSERPOWER_ROLE, plus reads of GTSUBSYSTEM, GTMODULE and GTSUBMODULE. Every SQL statement is
 * built as text, and each value is passed through SqlText before it is placed inside single
 * quotes. Reads call GetDataTable and map each DataRow into RoleInfo, ModuleConfigInfo,
 * SubModuleInfo, SubSystemInfo or UserInfo objects. Some reads throw when no row comes back, while
 * others return an empty list. Writes call ExecSql once per statement, so the methods that take a
 * list send one statement per element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using LorlaLio.DBAccess;
namespace LorlaLio.PTApi
{
    /// <summary>
    /// 角色管理类
    /// </summary>
    public class PtRoleClass
    {
        /// <summary>
        /// Set once by whichever constructor is used and shared by every method; the constructors
        /// differ only in where this object comes from.
        /// </summary>
        private DBAccessEx m_DbAccess;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="m_PTPublicInfo">平台数据库的类型及链接数据库的字符串</param>
        public PtRoleClass(PTPublicInfo m_PTPublicInfo)
        {
            // Creates a DBAccessEx of its own from the database kind and connection string, so
            // this instance shares no access object with other classes.
            m_DbAccess = new DBAccessEx(m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public PtRoleClass()
        {
            // Takes whatever PtPublic.GetPtDb returns.
            m_DbAccess = PtPublic.GetPtDb();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public PtRoleClass(DBAccessEx m_dbaccess)
        {
            // Uses the caller's object as given, with no null check, so a null only fails at the
            // first query or statement.
            m_DbAccess = m_dbaccess;
        }

        /// <summary>
        /// Converts any value with Convert.ToString, which turns a null object into an empty
        /// string. It then doubles each single quote so the text can sit inside a quoted literal:
        /// O'Neil becomes O''Neil. The same rule holds for DataTable.Select filter expressions,
        /// which is why the in-memory filters below also call it.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 根据 输入的 角色名称 获取角色 类的 对象
        /// </summary>
        /// <param name="RoleName"></param>
        public RoleInfo GetRole(string RoleName)
        {
            // This starting RoleInfo is only returned if no row replaces it, and the check below
            // throws before that can happen.
            RoleInfo m_RoleInfo = new RoleInfo();
            string Sql = "select * from gtrole where rolename='" + SqlText(RoleName) + "'";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);
            // The message uses RoleName as passed, not the escaped form.
            if (Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的“" + RoleName + "”角色信息");
            }
            // If several rows share the name, each one replaces the one before, so the last row in
            // the order the database returns wins.
            foreach (DataRow row in Dt.Select())
            {
                 RoleInfo m_tap = new RoleInfo(row);
                m_RoleInfo = m_tap;
            }
            return m_RoleInfo;
        }

        /// <summary>
        /// 根据 输入的 筛选条件 获取角色 类的 列表
        /// </summary>
        /// <param name="Sql"></param>
        public List<RoleInfo> GetRoleList(string Sql)
        {
            List<RoleInfo> m_RoleInfo = new List<RoleInfo>();
            // The parameter named Sql is never sent to the database. The whole gtrole table is
            // loaded and Sql is used as a DataTable.Select filter expression, e.g. "rolename like
            // 'A%'" keeps only the names that start with A. A null or empty filter keeps every
            // row.
            string DefaultSql = "select * from gtrole ";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(DefaultSql);
            // Throws only when gtrole has no rows at all; if rows exist but none match the filter,
            // the result is an empty list.
            if (Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的角色信息");
            }
            // A filter with bad syntax or an unknown column makes Select throw here.
            foreach (DataRow row in Dt.Select(Sql))
            {
                RoleInfo m_tap = new RoleInfo(row);

                m_RoleInfo.Add(m_tap);
            }
            return m_RoleInfo;
        }

        /// <summary>
        /// 添加 角色类的对象
        /// </summary>
        /// <param name="RoleInfo">角色类的对象</param>
        public void Add(RoleInfo RoleInfo)
        {
            try
            {
                // All six values are written as quoted strings, so turning them into the column
                // types is left to the database.
                string AddSql = "insert  into gtrole" +
                    "(xh, rolename ,roleinfo, isenable ,roletype, ownerguid ) values(" +
                     "'" + SqlText(RoleInfo.XH) + "'," +
                     "'" + SqlText(RoleInfo.RoleName) + "'," +
                     "'" + SqlText(RoleInfo.RoleInfoEx) + "'," +
                     "'" + SqlText(RoleInfo.IsEnable) + "'," +
                     "'" + SqlText(RoleInfo.RoleType) + "'," +
                     "'" + SqlText(RoleInfo.OwnerGuid) + "')";
                m_DbAccess.ExecSql(AddSql);
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept: it is appended to this text,
                // and neither its type nor its stack is carried on.
                throw new Exception("添加角色信息" + ex.Message);
            }

        }
        /// <summary>
        /// 修改 角色类的对象
        /// </summary>
        /// <param name="RoleInfo">角色类的对象</param>
        public void Update(RoleInfo RoleInfo)
        {
            try
            {
                // rolename is both set and matched from the same RoleName, so this method cannot
                // rename a role. It rewrites the rows that already carry that name, and if the
                // name is duplicated, every such row gets the same values.
                string UpdateSql = "update gtrole set " +
                                    "xh='" + SqlText(RoleInfo.XH) + "', " +
                                    "rolename='" + SqlText(RoleInfo.RoleName) + "'," +
                                    "roleinfo='" + SqlText(RoleInfo.RoleInfoEx) + "'," +
                                    "isenable='" + SqlText(RoleInfo.IsEnable) + "'," +
                                    "roletype='" + SqlText(RoleInfo.RoleType) + "'," +
                                    "ownerguid='" + SqlText(RoleInfo.OwnerGuid) + "'" +
                                    " where rolename='" + SqlText(RoleInfo.RoleName) + "'";

                m_DbAccess.ExecSql(UpdateSql);
            }
            catch (Exception ex)
            {
                // As in Add, only the inner message is kept.
                throw new Exception("修改角色信息失败" + ex.Message);
            }
        }
        /// <summary>
        /// 删除  角色类的 对象
        /// </summary>
        /// <param name="RoleName">角色名称</param>
        public void Delete(string RoleName)
        {
            // The existence check comes first, so deleting a name that is not present throws
            // rather than silently doing nothing.
            string Sql = "select * from gtrole where RoleName='" + SqlText(RoleName) + "'";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);
            if (Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的“" + RoleName + "”角色信息");
            }
            // The first pass of this loop removes every row with that name. When the name is
            // duplicated, the later passes run the same delete and match nothing.
            foreach (DataRow row in Dt.Select())
            {
                // No statement here touches GTROLEMODULEPOWER, GTROLESUBMODULEPOWER or
                // GTUSERPOWER_ROLE; DelRoleModulePower, DelRoleSubModulePower and DeleteRoleInUser
                // handle those rows.
                string deleteSql = "delete from gtrole where rolename='" + SqlText(RoleName) + "'";
                m_DbAccess.ExecSql(deleteSql);
            }
        }

        /// <summary>
        /// 获取  角色类的 能管理的对象
        /// </summary>
        /// <param name="RoleName">角色名称</param>
        /// <param name="Login">用户名称</param>
        public List<RoleInfo> GetRole_Power(string RoleName, string Login)
        {
            List<RoleInfo> RoleInfoList = new List<RoleInfo>();




            return RoleInfoList;
        }

        /// <summary>
        /// 更新角色模块权限
        /// </summary>
        /// <param name="ModuleConfigInfoList"></param>
        public void UpdateRole_Power(List<ModuleConfigInfo> ModuleConfigInfoList)
        {
            try
            {

                // Each element becomes a new row in gtmodule, and no role table is written. An
                // empty list sends nothing.
                foreach (ModuleConfigInfo mi in ModuleConfigInfoList)
                {
                    // Column and property names differ in places: StartPath goes to startname,
                    // StartArgs to args, CreateTime to adddate and IsFormViewState to
                    // formviewtype; moudelinfo is the column's own spelling. If CreateTime is a
                    // DateTime, Convert.ToString formats it with the current culture.
                    string AddSql = "insert  into gtmodule" +
                     "(subsysid,moduleguid,modulename, " +
                     "moudelinfo, moduletype, sendargstype, startname ," +
                     "namespaceandclass, funtionname ,args, newprocess, modulehelppage ," +
                     "canrightlink, rightlinkpara, adddate, ico , formviewtype) values(" +
                     "'" + SqlText(mi.ViewSubSysId) + "'," +
                     "'" + SqlText(mi.ModuleGuid) + "'," +
                     "'" + SqlText(mi.ModuleName) + "'," +
                     "'" + SqlText(mi.ModuleInfo) + "'," +
                     "'" + SqlText(mi.ModuleType) + "'," +
                     "'" + SqlText(mi.SendArgsType) + "'," +
                     "'" + SqlText(mi.StartPath) + "'," +
                     "'" + SqlText(mi.NameSpaceAndClass) + "'," +
                     "'" + SqlText(mi.FunctionName) + "'," +
                     "'" + SqlText(mi.StartArgs) + "'," +
                     "'" + SqlText(mi.NewProcess) + "'," +
                     "'" + SqlText(mi.HelpPagePath) + "'," +
                     "'" + SqlText(mi.CanRightLink) + "'," +
                     "'" + SqlText(mi.RightLinkParams) + "'," +
                     "'" + SqlText(mi.CreateTime) + "'," +
                     "'" + SqlText(mi.IcoPath) + "'," +
                    "'" + SqlText(mi.IsFormViewState) + "')";




                    m_DbAccess.ExecSql(AddSql);
                }

            }
            catch (Exception ex)
            {

                // If one insert fails, the inserts for earlier elements have already been sent,
                // and the loop stops at the failing one.
                throw new Exception("更新角色模块权限信息失败" + ex.Message);
            }
        }


        /// <summary>
        /// 获取子系统的信息
        /// </summary>
        public List<SubSystemInfo> GetSysList()
        {
            List<SubSystemInfo> SubSystemInfoList = new List<SubSystemInfo>();
            string Sql = "select * from GTSUBSYSTEM";
            System.Data.DataTable Dt = new DataTable();
            // Reads the whole subsystem table and throws when it is empty.
            Dt = m_DbAccess.GetDataTable(Sql);
            if (Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的子系统信息");
            }
            foreach (DataRow row in Dt.Select())
            {
                SubSystemInfo SubSystemInfo1 = new SubSystemInfo();
                SubSystemInfo1.SubSysId = Convert.ToString(row["subsysid"]);
                SubSystemInfo1.SubSysName = Convert.ToString(row["SubSysName"]);
                SubSystemInfo1.Ver = Convert.ToString(row["ver"]);
                SubSystemInfo1.IcoPath = Convert.ToString(row["sysico"]);
                SubSystemInfo1.DBConfigId = Convert.ToString(row["dbconfigid"]);
                SubSystemInfo1.DownWebServiceUrl = Convert.ToString(row["webserverspath"]);
                SubSystemInfo1.DownWebModuleGuid = Convert.ToString(row["setupguid"]);
                // A DBNull gives an empty string from ToString, so a missing modifydate leaves
                // Modifydate at whatever SubSystemInfo gives it.
                if (!string.IsNullOrEmpty(row["modifydate"].ToString()))
                {
                    SubSystemInfo1.Modifydate = Convert.ToDateTime(row["modifydate"]);
                }
                SubSystemInfo1.Tag = Convert.ToString(row["tag"]);
                // Convert.ToBoolean throws InvalidCastException on DBNull and FormatException on
                // text such as "1". It accepts "True" or "False" and numbers, where any non-zero
                // value is true.
                SubSystemInfo1.IsEnable = Convert.ToBoolean(row["enable"]);
                SubSystemInfo1.HelpPagePath = Convert.ToString(row["helppage"]);
                SubSystemInfoList.Add(SubSystemInfo1);
            }
            return SubSystemInfoList;
        }

        /// <summary>
        /// 获取用户能管理的模块
        /// </summary>
        /// <param name="Login">用户名称</param>
        /// <param name="SysID">子系统的ID</param>
        public List<ModuleConfigInfo> GetModuleConfigInfoList(string Login, string SysID)
        {
            List<ModuleConfigInfo> ModuleConfigInfoList = new List<ModuleConfigInfo>();
            // The user's modules are those of the roles the user is in (GTUSERPOWER_ROLE).
            string Sql = "select * from GTMODULE where moduleguid in " +
                " (select moduleguid from GTROLEMODULEPOWER where rolename in (select managerole from GTUSERPOWER_ROLE where login='" + SqlText(Login) + "'))";
            // Because of the nested IN, a module granted through two of the user's roles still
            // comes back as one row.
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);
            // This checks that the user has no module at all. If the user has modules but none
            // for SysID, the result is an empty list.
            if (Dt.Rows.Count <= 0)
            {
                throw new Exception("没找到对应的“" + Login + "”有管理权限的模块信息");
            }
            // The subsystem filter runs in memory over the rows fetched above. For example, a user
            // whose roles grant modules in subsystems 01 and 02 gets only the 01 modules for SysID
            // "01".
            foreach (DataRow row in Dt.Select("subsysid ='" + SqlText(SysID) + "'"))
            {
                ModuleConfigInfo mi = new ModuleConfigInfo(row);
                ModuleConfigInfoList.Add(mi);
            }
            return ModuleConfigInfoList;
        }

        /// <summary>
        /// 获取子系统的模块
        /// </summary>
        /// <param name="SysID">子系统的ID</param>
        public List<ModuleConfigInfo> GetModuleConfigInfoList(string SysID)
        {
            List<ModuleConfigInfo> ModuleConfigInfoList = new List<ModuleConfigInfo>();
            // Unlike the overload above, this one never throws; a subsystem with no modules gives
            // an empty list.
            string Sql = "select * from GTMODULE where subsysid ='" + SqlText(SysID) + "'";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);
            foreach (DataRow row in Dt.Rows)
            {
                ModuleConfigInfo mi = new ModuleConfigInfo(row);
                ModuleConfigInfoList.Add(mi);
            }
            return ModuleConfigInfoList;
        }

        /// <summary>
        /// 获取角色的模块
        /// </summary>
        /// <param name="RoleName">角色名称</param>
        public List<ModuleConfigInfo> GetModuleConfigInfoListEx(string RoleName)
        {
            List<ModuleConfigInfo> ModuleConfigInfoList = new List<ModuleConfigInfo>();
            // Goes through GTROLEMODULEPOWER by role name; no grants, or an unknown role, gives an
            // empty list.
            string Sql = "select * from GTMODULE where moduleguid in " +
                " (select moduleguid from GTROLEMODULEPOWER where rolename='" + SqlText(RoleName) + "')";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);

            foreach (DataRow row in Dt.Select())
            {
                ModuleConfigInfo mi = new ModuleConfigInfo(row);
                ModuleConfigInfoList.Add(mi);
            }
            return ModuleConfigInfoList;
        }



        public List<SubModuleInfo> GetSubModuleInfoList(string ModuleGuid)
        {
            List<SubModuleInfo> SubModuleInfoList = new List<SubModuleInfo>();
            string Sql = "select * from GTSUBMODULE";
            System.Data.DataTable Dt = new DataTable();
            // Loads every row of GTSUBMODULE and then keeps, in memory, only the rows for
            // ModuleGuid.
            Dt = m_DbAccess.GetDataTable(Sql);



            // SqlText escapes the value for the filter expression; a guid that matches nothing
            // gives an empty list.
            foreach (DataRow row in Dt.Select("moduleguid='" + SqlText(ModuleGuid) + "'"))
            {
                SubModuleInfo mi = new SubModuleInfo();
                // submoudelinfo is the column's own spelling, so it must stay as written here.
                mi.SubInfo = Convert.ToString(row["submoudelinfo"]);
                mi.SubName = Convert.ToString(row["submodulename"]);
                mi.ModuleGuid = Convert.ToString(row["moduleguid"]);
                mi.Submoduleguid = Convert.ToString(row["Submoduleguid"]);
                SubModuleInfoList.Add(mi);
            }
            return SubModuleInfoList;
        }

        public List<SubModuleInfo> GetSubModuleInfoList()
        {
            List<SubModuleInfo> SubModuleInfoList = new List<SubModuleInfo>();
            string Sql = "select * from GTSUBMODULE";
            System.Data.DataTable Dt = new DataTable();
            // Same mapping as the filtered overload, over every submodule row.
            Dt = m_DbAccess.GetDataTable(Sql);
            foreach (DataRow row in Dt.Rows)
            {
                SubModuleInfo mi = new SubModuleInfo();
                mi.SubInfo = Convert.ToString(row["submoudelinfo"]);
                mi.SubName = Convert.ToString(row["submodulename"]);
                mi.ModuleGuid = Convert.ToString(row["moduleguid"]);
                mi.Submoduleguid = Convert.ToString(row["Submoduleguid"]);
                SubModuleInfoList.Add(mi);
            }
            return SubModuleInfoList;
        }


        public List<SubModuleInfo> GetSubModuleInfoListEx(string RoleName)
        {
            List<SubModuleInfo> SubModuleInfoList = new List<SubModuleInfo>();
            // Goes through GTROLESUBMODULEPOWER; a role with no submodule grants gives an empty
            // list.
            string Sql = "select * from GTSUBMODULE where submoduleguid in " +
                "(select submoduleguid  from GTROLESUBMODULEPOWER where rolename='" + SqlText(RoleName) + "')";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);

            foreach (DataRow row in Dt.Select())
            {
                SubModuleInfo mi = new SubModuleInfo();
                mi.SubInfo = Convert.ToString(row["submoudelinfo"]);
                mi.SubName = Convert.ToString(row["submodulename"]);
                mi.ModuleGuid = Convert.ToString(row["moduleguid"]);
                mi.Submoduleguid = Convert.ToString(row["Submoduleguid"]);
                SubModuleInfoList.Add(mi);
            }
            return SubModuleInfoList;
        }



        public void UpdateSubModuleInfo(List<SubModuleInfo> SubModuleInfoList, string RoleName)
        {


        }

        #region 成员管理



        /// <summary>
        /// 获取用角色所有属于成员信息
        /// </summary>
        /// <param name="RoleName">角色名称</param>
        /// <returns>角色所有属于成员信息列表</returns>
        public List<UserInfo> GetUserInfoList(string RoleName)
        {
            List<UserInfo> UserInfoList = new List<UserInfo>();
            // Returns the users whose login appears in GTUSERPOWER_ROLE with this role as
            // managerole; an unknown role gives an empty list.
            string Sql = "select * from GTUSER where login in (select login from GTUSERPOWER_ROLE where managerole='" + SqlText(RoleName) + "')";
            System.Data.DataTable Dt = new DataTable();
            Dt = m_DbAccess.GetDataTable(Sql);

            foreach (DataRow row in Dt.Select())
            {
                UserInfo ui = new UserInfo(row);

                UserInfoList.Add(ui);
            }
            return UserInfoList;
        }

        /// <summary>
        /// 在角色成员中删除角色管理信息
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Rolename"></param>
        public void DeleteRoleInUser(string Login, string Rolename)
        {
            // Removes only this one login and role pair; the user's other roles and the role's
            // other members stay as they are.
            string Sql = "delete from GTUSERPOWER_ROLE  where login='" + SqlText(Login) + "' and managerole='" + SqlText(Rolename) + "'";

            m_DbAccess.ExecSql(Sql);
        }

        /// <summary>
        /// 给成员增加角色管理信息
        /// </summary>
        /// <param name="Login"></param>
        /// <param name="Rolename"></param>
        public void AddRoleInUser(string Login, string Rolename)
        {
            // No check is made here for whether the pair already exists before inserting.
            string Sql = "insert into  GTUSERPOWER_ROLE (Login,managerole) values('" + SqlText(Login) + "','" + SqlText(Rolename) + "')";
            m_DbAccess.ExecSql(Sql);
        }
        #endregion


        public List<ModuleConfigInfo> GetAllModuleList()
        {
            List<ModuleConfigInfo> ModuleInfoList = new List<ModuleConfigInfo>();
            string Sql = "select * from gtmodule";
            System.Data.DataTable Dt = new DataTable();
            // Reads every module of every subsystem, with no filter and no throw when the table is
            // empty.
            Dt = m_DbAccess.GetDataTable(Sql);

            foreach (DataRow row in Dt.Rows)
            {
                ModuleConfigInfo tmp = new ModuleConfigInfo(row);
                ModuleInfoList.Add(tmp);
            }


            return ModuleInfoList;
        }


        /// <summary>
        /// 给角色增加 模块权限
        /// </summary>
        /// <param name="ModuleGuidList"></param>
        /// <param name="RoleName"></param>
        public void AddRoleModulePower(List<string> ModuleGuidList, string RoleName)
        {
            // Sends one insert per guid, with no check against grants that already exist. An empty
            // list sends nothing, and a failure stops the loop after the earlier inserts have been
            // sent.
            foreach (string ModuleGuid in ModuleGuidList)
            {
                string Sql = "insert into GTROLEMODULEPOWER(rolename,moduleguid ) values('" + SqlText(RoleName) + "','" + SqlText(ModuleGuid) + "')";
                m_DbAccess.ExecSql(Sql);
            }

        }


        /// <summary>
        /// 在角色中删除 模块权限
        /// </summary>
        /// <param name="ModuleGuidList"></param>
        /// <param name="RoleName"></param>
        public void DelRoleModulePower(List<string> ModuleGuidList, string RoleName)
        {
            foreach (string ModuleGuid in ModuleGuidList)
            {
                // A guid the role was never granted matches no row, so nothing happens for it.
                string Sql = "delete from GTROLEMODULEPOWER where rolename='" + SqlText(RoleName) + "' and moduleguid='" + SqlText(ModuleGuid) + "'";
                m_DbAccess.ExecSql(Sql);
            }

        }


        /// <summary>
        /// 给角色增加 子模块权限
        /// </summary>
        /// <param name="SubModuleGuidList"></param>
        /// <param name="RoleName"></param>
        public void AddRoleSubModulePower(List<string> SubModuleGuidList, string RoleName)
        {
            foreach (string SubModuleGuid in SubModuleGuidList)
            {
                // Same pattern as AddRoleModulePower, but written to GTROLESUBMODULEPOWER with
                // submodule guids.
                string Sql = "insert into GTROLESUBMODULEPOWER(rolename,submoduleguid ) values('" + SqlText(RoleName) + "','" + SqlText(SubModuleGuid) + "')";
                m_DbAccess.ExecSql(Sql);
            }

        }


        /// <summary>
        /// 在角色中删除 子模块权限
        /// </summary>
        /// <param name="SubModuleGuidList"></param>
        /// <param name="RoleName"></param>
        public void DelRoleSubModulePower(List<string> SubModuleGuidList, string RoleName)
        {
            foreach (string SubModuleGuid in SubModuleGuidList)
            {
                // Each call removes only the pairs for the given guids; the role's other submodule
                // grants stay.
                string Sql = "delete from GTROLESUBMODULEPOWER where rolename='" + SqlText(RoleName) + "' and submoduleguid='" + SqlText(SubModuleGuid) + "'";
                m_DbAccess.ExecSql(Sql);
            }

        }
    }
}
