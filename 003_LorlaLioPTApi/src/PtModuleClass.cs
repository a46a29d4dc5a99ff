/*
 * Builds a portal's navigation tree and menus for one login from a configuration database, and
 * answers permission, database-configuration and favourite-node queries. Each constructor sets up
 * the shared DBAccessEx; the first one falls back to a cache database when the main one will not
 * open. It then stores the login and template id and indexes node images on disk, and the query
 * methods all read through these fields. Tree methods load whole tables once and recurse over them
 * in memory. GetPtViewProgectInfoByRow and SetPtViewProgectInfo turn each row into a node, attach
 * its subsystem and module records, and can reject a node whose record was not loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using LorlaLio.DBAccess;

namespace LorlaLio.PTApi
{
    public class PtModuleClass
    {
        /// <summary>
        /// Shared connection used by every query in the class. The first constructor may replace it
        /// with the fallback database. The third may wrap the caller's connection in a new access
        /// object, so it need not be the object the caller passed in.
        /// </summary>
        DBAccessEx ptdb;

        /// <summary>
        /// Login whose rights and per-node database choices the queries use. It is compared
        /// case-insensitively with "dbadmin", which skips the power checks and selects the _Dbadmin
        /// SQL variants.
        /// </summary>
        public string Login;

        /// <summary>
        /// Template id that the node and menu queries match against the templateid column. The
        /// first constructor takes it from PTPublicInfo; the other two read it from
        /// OPPTConfigFileClass.
        /// </summary>
        string m_TemplateId;

        /// <summary>
        /// Maps an image file name without extension to that file's full path, filled once by
        /// InitImages. Node captions are looked up in it verbatim, so a node whose text equals an
        /// image file's name gets that picture.
        /// </summary>
        Hashtable ImageHt;

        /// <summary>
        /// 初始化菜单组件数据操作对象
        /// </summary>
        /// <param name="m_PTPublicInfo">菜单组件初始化参数设置</param>
        public PtModuleClass(PTPublicInfo m_PTPublicInfo)
        {
            this.Login = string.Empty;
            this.m_TemplateId = "0";
            this.ImageHt = new Hashtable();
            // The SQL definition file under the run path is required; without it the constructor
            // throws at once and no connection is tried. Named statements such as
            // CheckModule_Power are later resolved through GetStrSql on the access object built
            // with this file.
            string strSqlfile = Path.Combine(PTPublicInfo.GetCurRunPath(), @"SqlFile\PTInterface.hwSql");
            if (File.Exists(strSqlfile))
            {
                // IsFail and ErrMsg carry the primary connection's outcome to the fallback step.
                // ErrMsg keeps the primary error, so the final exception reports why the main
                // database failed rather than why the cache one did.
                bool IsFail = false;
                this.ptdb = new DBAccessEx(strSqlfile, m_PTPublicInfo.PTDBKind, m_PTPublicInfo.PTConnStr);
                string ErrMsg = "";
                try
                {
                    // A false return and an exception both count as failure. Either way the error
                    // is logged and the fallback database is tried instead of throwing here.
                    if (!ptdb.OpenConnection())
                    {
                        AppLog.WirteLog("连接数据库失败：" + ptdb.ErrMsg);
                        IsFail = true;
                        ErrMsg = ptdb.ErrMsg;
                    }
                }
                catch (Exception ex)
                {
                    AppLog.WirteLog("连接数据库失败：" + ex.Message);
                    IsFail = true;
                    ErrMsg = ex.Message;
                }
                if (IsFail)
                {
                    //主库不可用，使用缓存库
                    this.ptdb = new DBAccessEx(strSqlfile, m_PTPublicInfo.PTTempDBKind, m_PTPublicInfo.PTTempConnStr);

                    // The fallback uses the temp database kind and connection string from the same
                    // PTPublicInfo, with the same SQL file. If it also fails, the log records the
                    // fallback's own error but the thrown message quotes the primary error.
                    // Example: the primary times out and the fallback rejects the login; the log
                    // holds both errors, and the exception shows only the timeout.
                    try
                    {
                        if (!ptdb.OpenConnection())
                        {
                            AppLog.WirteLog("连接缓存数据库失败:" + ptdb.ErrMsg);
                            throw new Exception("连接数据库失败：" + ErrMsg + "，请重联系管理员!");
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLog.WirteLog("连接缓存数据库失败：" + ex.Message);
                        throw new Exception("连接数据库失败：" + ErrMsg + "，请重联系管理员!");
                    }
                }
            }
            else
            {
                throw new Exception("文件：“" + strSqlfile + "”不存在，请重新安装或是联系管理员!");
            }
            // Login and template id are assigned only after a connection has succeeded, and only
            // then is the image index built. A constructor that throws leaves no object behind.
            this.Login = m_PTPublicInfo.LoginName;
            this.m_TemplateId = m_PTPublicInfo.TemplateId;
            InitImages();//初始化节点图片
        }

        /// <summary>
        /// 初始化菜单组件数据操作对象
        /// </summary>
        /// <param name="m_login">用户账号</param>
        public PtModuleClass(string m_login)
        {
            this.Login = string.Empty;
            this.m_TemplateId = "0";
            this.ImageHt = new Hashtable();
            // Reuses the access object returned by PtPublic.GetPtDb. Unlike the first constructor,
            // it neither checks the SQL file nor opens a connection itself.
            this.ptdb = PtPublic.GetPtDb();
            this.Login = m_login;
            OPPTConfigFileClass m_PTConfig = new OPPTConfigFileClass();
            // The template comes from OPPTConfigFileClass.GetPTTemplateName rather than from a
            // parameter, so every template-filtered query uses the configured template.
            this.m_TemplateId = m_PTConfig.GetPTTemplateName();
            InitImages();//初始化节点图片
        }

        /// <summary>
        /// 初始化菜单组件数据操作对象
        /// </summary>
        /// <param name="m_dbaccess">数据库访问对象</param>
        /// <param name="m_login">用户账号</param>
        public PtModuleClass(DBAccessEx m_dbaccess, string m_login)
        {
            this.Login = string.Empty;
            this.m_TemplateId = "0";
            this.ImageHt = new Hashtable();
            string strSqlfile = Path.Combine(PTPublicInfo.GetCurRunPath(), @"SqlFile\PTInterface.hwSql");
            // When the SQL definition file exists, a new access object is built from that file
            // plus the given object's database kind and connection string, so named statements can
            // be resolved. Otherwise the caller's object is used as is. No connection is opened
            // here.
            if (File.Exists(strSqlfile))
            {
                this.ptdb = new DBAccessEx(strSqlfile, m_dbaccess.curDBKind, m_dbaccess.ConnStr);
            }
            else
            {
                this.ptdb = m_dbaccess;
            }
            this.Login = m_login;
            OPPTConfigFileClass m_PTConfig = new OPPTConfigFileClass();
            this.m_TemplateId = m_PTConfig.GetPTTemplateName();
            InitImages();//初始化节点图片
        }

        #region "初始化节点图片列表"
        /// <summary>
        /// 初始化节点图片列表
        /// </summary>
        private void InitImages()
        {
            // Scans the images folder under the run path; a missing folder leaves ImageHt empty,
            // and nodes then get no fallback picture. PNG files are indexed before JPG files and a
            // key already present is skipped, so if both a.png and a.jpg exist the PNG path wins.
            // Hashtable keys compare case-sensitively, so Folder and folder are separate keys.
            string ImagePath = System.IO.Path.Combine(PTPublicInfo.GetCurRunPath(), @"Images\floder");
            if (System.IO.Directory.Exists(ImagePath))
            {
                string[] PngFileList = System.IO.Directory.GetFiles(ImagePath, "*.png");
                string strKey;
                foreach (string FilePath in PngFileList)
                {
                    strKey = System.IO.Path.GetFileNameWithoutExtension(FilePath);
                    if (!this.ImageHt.Contains(strKey))
                    {
                        this.ImageHt.Add(strKey, FilePath);
                    }
                }
                string[] JpgFileList = System.IO.Directory.GetFiles(ImagePath, "*.jpg");
                string strKey_2;
                foreach (string FilePath in JpgFileList)
                {
                    strKey_2 = System.IO.Path.GetFileNameWithoutExtension(FilePath);
                    if (!this.ImageHt.Contains(strKey_2))
                    {
                        this.ImageHt.Add(strKey_2, FilePath);
                    }
                }
            }
        }
        #endregion

        #region "获取应用系统信息"
        /// <summary>
        /// 获取登录人的模块权限
        /// </summary>
        /// <param name="ModuleGuid">模块唯一编号</param>
        /// <returns></returns>
        public bool GetHavePower_Module(string ModuleGuid)
        {
            // Returns true for the dbadmin login without any query. For other logins the
            // CheckModule_Power statement is filled with Login and ModuleGuid and run. Any row
            // whose first column converts to a value above zero grants access, so an empty result
            // means no power. Convert.ToInt16 throws for a DBNull cell or a value beyond 32767.
            bool IsHavePower = false;
            if (!this.Login.ToLower().Equals("dbadmin"))
            {
                //非最高等测试，获取登录人的模块权限
                SQLParams[] m_Params ={ new SQLParams("Login", this.Login),new SQLParams("ModuleGuid", ModuleGuid) };
                string strsql = ptdb.GetStrSql("CheckModule_Power", m_Params);
                // The filled statement is passed to PtPublic.AddDebugInfo, labelled with the
                // method name, before it is executed.
                PtPublic.AddDebugInfo("GetHavePower_Module:" + strsql);
                DataTable dt = ptdb.GetDataTable(strsql);
                foreach (DataRow r in dt.Rows)
                {
                    // The first column is read as a count. The loop stops at the first positive
                    // row, since one row is enough.
                    if (Convert.ToInt16(r[0]) > 0)
                    {
                        IsHavePower = true;
                        break;
                    }
                }
            }
            else
            {
                IsHavePower = true;
            }
            return IsHavePower;
        }

        /// <summary>
        /// 获取登录人的子模块权限
        /// </summary>
        /// <param name="ModuleGuid"></param>
        /// <param name="SubModuleName"></param>
        /// <returns></returns>
        public bool GetHavePower_SubModule(string ModuleGuid, string SubModuleName)
        {
            // Follows the same rule as GetHavePower_Module, with SubModuleName as a third
            // parameter to CheckSubModule_Power. dbadmin always passes; otherwise one row with a
            // positive first column is enough.
            bool IsHavePower = false;
            if (!this.Login.ToLower().Equals("dbadmin"))
            {
                //非最高等测试，获取登录人的模块权限
                SQLParams[] m_Params ={ new SQLParams("Login", this.Login),new SQLParams("ModuleGuid", ModuleGuid)
                    ,new SQLParams("SubModuleName", SubModuleName) };
                string strsql = ptdb.GetStrSql("CheckSubModule_Power", m_Params);
                PtPublic.AddDebugInfo("GetHavePower_SubModule:" + strsql);
                DataTable dt = ptdb.GetDataTable(strsql);
                foreach (DataRow r in dt.Rows)
                {
                    if (Convert.ToInt16(r[0]) > 0)
                    {
                        IsHavePower = true;
                        break;
                    }
                }
            }
            else
            {
                IsHavePower = true;
            }
            return IsHavePower;
        }

        /// <summary>
        /// 获取登录人的子系统权限
        /// </summary>
        /// <param name="SysSubGuid">子系统唯一编号</param>
        /// <returns></returns>
        public bool GetHavePower_System(string SysSubGuid)
        {
            // Checks CheckSys_Power for Login and SysSubGuid. This loop has no break, so every row
            // is examined. The result is the same, though: it becomes true at the first positive
            // first column and is never reset to false.
            bool IsHavePower = false;
            if (!this.Login.ToLower().Equals("dbadmin"))
            {
                //非最高等测试，获取登录人的模块权限
                SQLParams[] m_Params ={ new SQLParams("Login", this.Login),new SQLParams("SysSubGuid", SysSubGuid) };
                string strsql = ptdb.GetStrSql("CheckSys_Power", m_Params);
                DataTable dt = ptdb.GetDataTable(strsql);
                PtPublic.AddDebugInfo("GetHavePower_System:" + strsql);
                foreach (DataRow r in dt.Rows)
                {
                    if (Convert.ToInt16(r[0]) > 0)
                    {
                        IsHavePower = true;
                    }
                }
            }
            else
            {
                IsHavePower = true;
            }
            return IsHavePower;
        }

        /// <summary>
        /// 获取登录人的单位权限
        /// </summary>
        /// <param name="UnitCode">单位编码</param>
        /// <returns></returns>
        public bool GetHavePower_Unit(string UnitCode)
        {
            // Decides unit access for the login. dbadmin passes directly. Otherwise the
            // CheckUnit_Power result is read in one of two ways, depending on the connection's
            // database kind.
            bool IsHavePower = false;
            if (!this.Login.ToLower().Equals("dbadmin"))
            {
                //非最高等测试，获取登录人的单位权限
                SQLParams[] m_Params ={ new SQLParams("Login", Login),new SQLParams("UnitCode", UnitCode) };
                string strsql = ptdb.GetStrSql("CheckUnit_Power", m_Params);
                PtPublic.AddDebugInfo("GetHavePower_Unit:" + strsql);
                DataTable dt = ptdb.GetDataTable(strsql);
                // For Oracle, Access and Dameng the rows are read as counts, and any positive
                // first column grants access. For every other kind the rows are read as a unit
                // table with dwdm, sjdwdm and managedwdm columns, and access is found by walking
                // that hierarchy in memory.
                switch (ptdb.curDBKind)
                {
                    case DBKind.Oracle:
                    case DBKind.Access:
                    case DBKind.Dameng:
                        //无层级数据库
                        foreach (DataRow r in dt.Rows)
                        {
                            if (Convert.ToInt16(r[0]) > 0)
                            {
                                //有单位管理权限
                                IsHavePower = true;
                            }
                        }
                        break;
                    default:
                        // Only rows with a non-null managedwdm are starting points. A start whose
                        // own dwdm equals UnitCode grants access; otherwise its descendants are
                        // searched. The loop stops at the first start that grants access, and if
                        // none does, the result stays false.
                        foreach (DataRow r in dt.Select("managedwdm is not null"))
                        {
                            string dwdm = Convert.ToString(r["dwdm"]);
                            //有管辖范围
                            if (dwdm.Equals(UnitCode))
                            {
                                //第一层判断
                                IsHavePower = true;
                            }
                            else
                            {
                                //第二层判断
                                IsHavePower = GetHavePower_Unit(dt, dwdm, UnitCode);
                            }
                            if (IsHavePower)
                            {
                                break;
                            }
                        }
                        break;
                }
            }
            else
            {
                IsHavePower = true;
            }
            return IsHavePower;
        }

        /// <summary>
        /// 层级判断
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="SjdwDm"></param>
        /// <param name="UnitCode"></param>
        /// <returns></returns>
        private bool GetHavePower_Unit(DataTable dt, string SjdwDm, string UnitCode)
        {
            // Searches depth-first below SjdwDm. Rows whose sjdwdm equals SjdwDm are its direct
            // children; each is compared with UnitCode and then searched in turn. Example: rows A,
            // B (sjdwdm A) and C (sjdwdm B), UnitCode C, start A. The children of A give B, which
            // does not match, so the children of B are searched; they give C, which matches, and
            // true returns up both levels.
            bool IsHavePower = false;
            foreach (DataRow r in dt.Select("sjdwdm='" + SjdwDm + "'"))
            {
                if (Convert.ToString(r["dwdm"]).Equals(UnitCode))
                {
                    IsHavePower = true;
                    break;
                }
                else if (GetHavePower_Unit(dt, Convert.ToString(r["dwdm"]), UnitCode))
                {
                    //该单位的下级单位和本级单位相等则退出
                    IsHavePower = true;
                    break;
                }
            }
            return IsHavePower;
        }

        #endregion

        /// <summary>
        /// 获取登录人的应用系统模块列表
        /// </summary>
        /// <returns></returns>
        public List<ModuleConfigInfo> GetHavePowerModuleList()
        {
            // Builds the module list of the current template that the login may use.
            // GetOneTempModule and GetOneTempSubModule run with the same TemplateID and Login
            // parameters. Each module row becomes a ModuleConfigInfo and receives the sub-modules
            // filtered from the one shared sub-module table. Every login, dbadmin included, goes
            // through the non-dbadmin statements here.
            List<ModuleConfigInfo> hpModuleList = new List<ModuleConfigInfo>();
            #region "转移视图过滤子模块"
            SQLParams[] m_Params ={ new SQLParams("TemplateID", this.m_TemplateId),new SQLParams("Login", this.Login) };
            string strsql = ptdb.GetStrSql("GetOneTempModule", m_Params);
            PtPublic.AddDebugInfo("GetHavePowerModuleList:" + strsql);
            DataTable dtModule = ptdb.GetDataTable(strsql);
            strsql = ptdb.GetStrSql("GetOneTempSubModule", m_Params);
            PtPublic.AddDebugInfo("GetHavePowerModuleList:" + strsql);
            DataTable dtSubModule = ptdb.GetDataTable(strsql);
            #endregion
            foreach (DataRow row in dtModule.Rows)
            {
                ModuleConfigInfo mInfo = GetModuleConfigInfo(row);
                mInfo.SubModuleList = GetSubModuleConfigInfo(mInfo.ModuleGuid, dtSubModule);
                hpModuleList.Add(mInfo);
            }
            return hpModuleList;
        }

        #region "获取菜单节点"

        #region "获取模块节点菜单列表"
        /// <summary>
        /// 获取模块节点菜单列表
        /// </summary>
        /// <param name="NodeGuid">节点guid</param>
        /// <returns>模块节点菜单列表</returns>
        public List<PtViewProgectInfo> GetModuleMenuInfoList(string NodeGuid)
        {
            List<PtViewProgectInfo> m_PtViewProgectInfoList = new List<PtViewProgectInfo>();
            try
            {
                // For one tree node under the current template, loads every menu row the node
                // owns, plus the enabled subsystems referenced by type 1 menu rows and the enabled
                // modules referenced by type 2 rows. Each value passes through SafeSqlValue before
                // it is placed between single quotes.
                string sql = "select  a.* from gtmenudeftree a , gtsysdeftree b where a.ownernodeguid=b.nodeguid and b.nodeguid='" +
                    SafeSqlValue(NodeGuid) + "'   and  b.templateid ='" + SafeSqlValue(this.m_TemplateId) + "'";
                DataTable dt = this.ptdb.GetDataTable(sql);
                string strsql = @"select a.*  from GTSUBSYSTEM a ,gtmenudeftree b,gtsysdeftree c where  b.ownernodeguid=c.nodeguid 
                and a.subsysid=b.MODULEGUID and a.ENABLE=1   and c.TemplateID = '" + SafeSqlValue(this.m_TemplateId) + "' and c.nodeguid='" + SafeSqlValue(NodeGuid) + "'  and   b.type=1";
                DataTable dtsub = this.ptdb.GetDataTable(strsql); //获取登陆人能启动的子系统信息
                strsql = @"select a.*  from GTMODULE a ,gtmenudeftree b,gtsysdeftree c where  b.ownernodeguid=c.nodeguid 
                     and a.moduleguid=b.MODULEGUID and a.ENABLE=1   and c.TemplateID = '" + SafeSqlValue(this.m_TemplateId) + "' and c.nodeguid='" + SafeSqlValue(NodeGuid) + "'  and   b.type=2";
                DataTable dtModule = this.ptdb.GetDataTable(strsql); //获取登陆人能启动的模板信息
                // The login's node-to-database relations and the node's sub-modules are loaded
                // once and passed down, so the recursive build below reads only in-memory tables.
                string strsql_1 = "select * from  gtdbuserrelation where login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);   //获取登录人的节点数据库配置关系表
                string strsql_2 = "select   a.*  from gtsubmodule a,gtsysdeftree b   where  a.moduleguid=b.moduleguid and b.nodeguid='" + SafeSqlValue(NodeGuid) + "' ";
                DataTable submoduleDt = ptdb.GetDataTable(strsql_2);//获取子模块列表
                // A virtual parent with ID "0" stands for the node itself. Menu rows whose
                // upnodeguid is "0" become the top level, and they inherit their DBConfigIdList
                // from this parent through GetPtViewProgectInfoByRow.
                PtViewProgectInfo hInfo = new PtViewProgectInfo();
                hInfo.XH = 0;
                hInfo.ID = "0";
                m_PtViewProgectInfoList = GetPtMenuItemInfoList(NodeGuid, "0", dt, dtModule, dtsub, dtuserdb, submoduleDt, hInfo);
                dt.Dispose();
                dtsub.Dispose();
                dtModule.Dispose();
                return m_PtViewProgectInfoList;
            }
            catch (Exception ex)
            {
                // Any failure in the queries or the build is rethrown as a new exception that
                // carries only the original message.
                throw new Exception("获取节点菜单信息失败：" + ex.Message);
            }
        }
        #endregion

        #region "获取模块节点菜单列表"
        /// <summary>
        /// 获取模块节点菜单列表
        /// </summary>
        /// <param name="ModuleGuid">模块guid</param>
        /// <param name="NodeText">模块节点菜单</param>
        /// <returns>模块节点菜单列表</returns>
        public List<PtViewProgectInfo> GetModuleMenuInfoList(string ModuleGuid, string NodeText)
        {
            List<PtViewProgectInfo> m_PtViewProgectInfoList = new List<PtViewProgectInfo>();
            try
            {
                // Resolves the tree node first: the type 2 node of the template whose module guid
                // and name both match. Only the first matching row is used. With no match, or an
                // empty guid, an empty list is returned before any menu query runs.
                string sql_1 = "select  a.nodeguid from gtsysdeftree a where a.moduleguid='" + SafeSqlValue(ModuleGuid) +
                    "'  and  type=2 and nodename='" + SafeSqlValue(NodeText) + "'      and  templateid ='" + SafeSqlValue(m_TemplateId) + "'";
                DataTable dt_1 = this.ptdb.GetDataTable(sql_1);
                string NodeGuid = "";
                if (dt_1.Rows.Count > 0)
                {
                    NodeGuid = Convert.ToString(dt_1.Rows[0]["nodeguid"]);
                }
                if (string.IsNullOrEmpty(NodeGuid))
                {
                    return m_PtViewProgectInfoList;
                }
                // From here on, the same tables and the same virtual root are built as in the
                // NodeGuid overload. The sub-module query here selects all columns of both joined
                // tables.
                string sql = "select  a.* from gtmenudeftree a , gtsysdeftree b where a.ownernodeguid=b.nodeguid and b.nodeguid='" +
                    SafeSqlValue(NodeGuid) + "'   and  b.templateid ='" + SafeSqlValue(this.m_TemplateId) + "'";
                DataTable dt = this.ptdb.GetDataTable(sql);
                string strsql = @"select a.*  from GTSUBSYSTEM a ,gtmenudeftree b,gtsysdeftree c where  b.ownernodeguid=c.nodeguid 
                and a.subsysid=b.MODULEGUID and a.ENABLE=1   and c.TemplateID = '" + SafeSqlValue(this.m_TemplateId) + "' and c.nodeguid='" + SafeSqlValue(NodeGuid) + "'  and   b.type=1";
                DataTable dtsub = this.ptdb.GetDataTable(strsql); //获取登陆人能启动的子系统信息
                strsql = @"select a.*  from GTMODULE a ,gtmenudeftree b,gtsysdeftree c where  b.ownernodeguid=c.nodeguid 
                     and a.moduleguid=b.MODULEGUID and a.ENABLE=1   and c.TemplateID = '" + SafeSqlValue(this.m_TemplateId) + "' and c.nodeguid='" + SafeSqlValue(NodeGuid) + "'  and   b.type=2";
                DataTable dtModule = this.ptdb.GetDataTable(strsql); //获取登陆人能启动的模板信息
                string strsql_1 = "select * from  gtdbuserrelation where login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);   //获取登录人的节点数据库配置关系表
                string strsql_2 = "select  *  from gtsubmodule a,gtsysdeftree b   where  a.moduleguid=b.moduleguid and b.nodeguid='" + SafeSqlValue(NodeGuid) + "' ";
                DataTable submoduleDt = ptdb.GetDataTable(strsql_2);//获取子模块列表
                PtViewProgectInfo hInfo = new PtViewProgectInfo();
                hInfo.XH = 0;
                hInfo.ID = "0";
                m_PtViewProgectInfoList = GetPtMenuItemInfoList(NodeGuid, "0", dt, dtModule, dtsub, dtuserdb, submoduleDt, hInfo);
                dt.Dispose();
                dtsub.Dispose();
                dtModule.Dispose();
                return m_PtViewProgectInfoList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取节点菜单信息失败：" + ex.Message);
            }
        }
        #endregion

        #region "获取菜单列表"
        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <returns></returns>
        public List<PtViewProgectInfo> GetMenuTreeInfoList()
        {
            List<PtViewProgectInfo> m_PtMenuInfoList = new List<PtViewProgectInfo>();
            try
            {
                // Builds the shared menu, whose rows have ownernodeguid Public. Unlike the node
                // menus, these queries filter neither by template nor by node, so the subsystem,
                // module and sub-module tables cover every menu row of either kind.
                string sql = "select  a.* from gtmenudeftree a  where a.ownernodeguid='Public'";
                DataTable dt = this.ptdb.GetDataTable(sql);
                string strsql = @"select a.*  from GTSUBSYSTEM a ,gtmenudeftree b  where  a.subsysid=b.MODULEGUID and a.ENABLE=1  and   b.type=1";
                DataTable dtsub = this.ptdb.GetDataTable(strsql);
                strsql = @"select a.*  from GTMODULE a ,gtmenudeftree b where   a.moduleguid=b.MODULEGUID and a.ENABLE=1      and   b.type=2";
                DataTable dtModule = this.ptdb.GetDataTable(strsql);
                string strsql_1 = "select * from  gtdbuserrelation where login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);//获取登录人节点数据库关系表
                string strsql_2 = "select  *  from gtsubmodule a,gtmenudeftree b   where  a.moduleguid=b.moduleguid ";
                DataTable submoduleDt = ptdb.GetDataTable(strsql_2);//获取子模块列表

                PtViewProgectInfo hInfo = new PtViewProgectInfo();
                hInfo.XH = 0;
                hInfo.ID = "0";

                // The tree starts under upnodeguid "0" and recurses through GetPtMenuItemInfoList
                // with Public as the owner.
                m_PtMenuInfoList = GetPtMenuItemInfoList("Public", "0", dt, dtModule, dtsub, dtuserdb, submoduleDt, hInfo);

                dt.Dispose();
                dtsub.Dispose();
                dtModule.Dispose();

                return m_PtMenuInfoList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取节点菜单信息失败：" + ex.Message);
            }
        }
        #endregion

        #region "根据节点MenuGuid数组顺序获取菜单列表"
        /// <summary>
        /// 根据节点MenuGuid数组顺序获取菜单列表
        /// </summary>
        /// <param name="MenuIdList">节点MenuGuid数组</param>
        /// <returns></returns>
        public List<PtViewProgectInfo> GetMenuTreeInfoList(List<string> MenuIdList)
        {
            List<PtViewProgectInfo> m_PtMenuInfoList = new List<PtViewProgectInfo>();
            try
            {
                string sql = "select  a.* from gtmenudeftree a  where a.ownernodeguid='Public'";
                DataTable dt = this.ptdb.GetDataTable(sql);
                string strsql = @"select a.*  from GTSUBSYSTEM a ,gtmenudeftree b  where  a.subsysid=b.MODULEGUID and a.ENABLE=1  and   b.type=1";
                DataTable dtsub = this.ptdb.GetDataTable(strsql);
                strsql = @"select a.*  from GTMODULE a ,gtmenudeftree b where   a.moduleguid=b.MODULEGUID and a.ENABLE=1      and   b.type=2";
                DataTable dtModule = this.ptdb.GetDataTable(strsql);
                string strsql_1 = "select * from  gtdbuserrelation where login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);//获取登录人节点数据库关系表
                string strsql_2 = "select  *  from gtsubmodule a,gtmenudeftree b   where  a.moduleguid=b.moduleguid ";
                DataTable submoduleDt = ptdb.GetDataTable(strsql_2);//获取子模块列表

                PtViewProgectInfo hInfo = new PtViewProgectInfo();
                hInfo.XH = 0;
                hInfo.ID = "0";
                // The output follows the order of MenuIdList. Each id is treated as a parent, and
                // its direct children in the Public menu become top-level entries, each with its
                // own subtree. Example: the list B, A gives B's children first, then A's. An id
                // listed twice adds its children twice, and an id with no children adds nothing.
                foreach (string mid in MenuIdList)
                {
                    foreach (DataRow r in dt.Select("ownernodeguid='Public' and upnodeguid='" + mid + "'"))
                    {
                        PtViewProgectInfo m_PtViewProgectInfo = GetPtViewProgectInfoByRow(r, dtModule, dtsub, submoduleDt, dtuserdb, hInfo);
                        // A null from GetPtViewProgectInfoByRow means the row's subsystem or
                        // module was not in the loaded tables, so the entry and its subtree are
                        // left out.
                        if (m_PtViewProgectInfo != null)
                        {
                            m_PtViewProgectInfo.ChildPtViewProgectList = GetPtMenuItemInfoList("Public", m_PtViewProgectInfo.ID, dt, dtModule, dtsub, dtuserdb, submoduleDt, m_PtViewProgectInfo);
                            m_PtMenuInfoList.Add(m_PtViewProgectInfo);
                        }
                    }
                }
                dt.Dispose();
                dtsub.Dispose();
                dtModule.Dispose();
                return m_PtMenuInfoList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取节点菜单信息失败：" + ex.Message);
            }
        }
        #endregion

        #region "根据模块唯一编号获取模块菜单对象"
        /// <summary>
        /// 根据模块唯一编号获取模块菜单对象
        /// </summary>
        /// <param name="ModuleGuid">模块唯一编号</param>
        /// <returns></returns>
        public PtViewProgectInfo GetModuleInfoByModuleGuid(string ModuleGuid)
        {
            // When no module row matches ModuleGuid, the method returns a fresh PtViewProgectInfo
            // left at its defaults.
            PtViewProgectInfo m_PtViewProgectInfo = new PtViewProgectInfo();

            string strsql = @"  select a.*  from GTMODULE a where moduleguid='" + SafeSqlValue(ModuleGuid) + "'";
            DataTable dtmodule = this.ptdb.GetDataTable(strsql);

            strsql = "select a.*  from GTSUBSYSTEM a, GTMODULE  b where a.subsysid=b.subsysid and  b.moduleguid='" + SafeSqlValue(ModuleGuid) + "' ";
            DataTable dtsub = this.ptdb.GetDataTable(strsql);

            strsql = "select  *  from gtsubmodule   where  moduleguid='" + SafeSqlValue(ModuleGuid) + "' ";
            DataTable submoduleDt = ptdb.GetDataTable(strsql);//获取子模块列表

            foreach (DataRow row in dtmodule.Rows)
            {
                // Tree rows of the current template that point at this module as a type 2 node
                // supply XH, ID, text and font. If the module sits on several nodes, the last
                // row's values remain.
                strsql = @"select  a.* from gtsysdeftree a where a.moduleguid='" + SafeSqlValue(ModuleGuid) + "'  and  a.type=2   and  a.templateid ='" + SafeSqlValue(this.m_TemplateId) + "'";
                DataTable dt = this.ptdb.GetDataTable(strsql);
                string strsql_1 = "select * from  gtdbuserrelation where   login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);
                foreach (DataRow r in dt.Rows)
                {
                    m_PtViewProgectInfo.XH = Convert.ToInt32(r["XH"]);
                    m_PtViewProgectInfo.ID = Convert.ToString(r["NODEGUID"]);
                    m_PtViewProgectInfo.Text = Convert.ToString(r["NODENAME"]);
                    m_PtViewProgectInfo.FontStr = Convert.ToString(r["NodeFontStr"]);
                    // Node database choice: a gtdbuserrelation row for this login and node wins
                    // over the node's own DBConfigID. With several relation rows, the last one
                    // read is kept. An empty DBConfigID on the node leaves the value unchanged.
                    if (dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'").Length > 0)
                    {
                        foreach (DataRow rdb in dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'"))
                        {
                            m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(rdb["DBConfigID"]);
                        }
                    }
                    else if (!string.IsNullOrEmpty(Convert.ToString(r["DBConfigID"])))
                    {
                        m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(r["DBConfigID"]);
                    }
                }
                m_PtViewProgectInfo.m_ModuleConfigInfo = GetModuleConfigInfo(row);
                m_PtViewProgectInfo.m_ModuleConfigInfo.SubModuleList = GetSubModuleConfigInfo(ModuleGuid, submoduleDt);
                // The module's DBConfigID, and below it the subsystem's DBConfigID, are recorded
                // as well. DBConfigIdList therefore holds the node, module and system choices side
                // by side.
                m_PtViewProgectInfo.DBConfigIdList.SetModuleDbConfigID = Convert.ToString(row["DBConfigID"]);
                foreach (DataRow rs in dtsub.Select("SUBSYSID='" + Convert.ToString(row["subsysid"]) + "' "))
                {
                    // GetSubSystemInfoByRow may download the subsystem's icon, so this lookup can
                    // reach the network.
                    m_PtViewProgectInfo.m_SubSystemInfo = GetSubSystemInfoByRow(rs);
                    m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = Convert.ToString(rs["DBConfigID"]);
                    if (Convert.ToString(rs["IsWebSysSub"]).Equals("1") && m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleType.Equals(1)
                        && !m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.ToLower().Contains("http://"))
                    {
                        m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath = Convert.ToString(rs["SysUrlTop"]).TrimEnd('/') + "/" + m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.TrimStart('/');
                    }
                }
                m_PtViewProgectInfo.m_ProgectType = PtNodeType.Module;
            }
            return m_PtViewProgectInfo;
        }
        #endregion

        #region "根据启动路径获取模块菜单对象"
        /// <summary>
        ///根据启动路径获取模块菜单对象
        /// </summary>
        /// <param name="UrlStr"></param>
        /// <returns></returns>
        public PtViewProgectInfo GetModuleInfoByUrl(string UrlStr)
        {
            PtViewProgectInfo m_PtViewProgectInfo = new PtViewProgectInfo();

            DataTable dtmodule = new DataTable();
            DataTable dtsub = new DataTable();

            string strsql;
            // MySQL and FileDb connections use LCase in the SQL and every other kind uses lower,
            // so the start name is compared case-insensitively. Each query tries UrlStr both with
            // leading slashes removed and as given, so "/a/b.aspx" matches a stored "a/b.aspx" or
            // "/a/b.aspx".
            if (this.ptdb.curDBKind.Equals(DBKind.MySQL) || this.ptdb.curDBKind.Equals(DBKind.FileDb))
            {
                strsql = "  select a.*  from GTMODULE a where (LCase(STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  LCase(STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtmodule = this.ptdb.GetDataTable(strsql);
                strsql = "select a.*  from GTSUBSYSTEM a, GTMODULE  b where a.subsysid=b.subsysid and  (LCase(b.STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  LCase(b.STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtsub = this.ptdb.GetDataTable(strsql);
            }
            else
            {
                strsql = "  select a.*  from GTMODULE a where (lower(STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  lower(STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtmodule = this.ptdb.GetDataTable(strsql);
                strsql = "select a.*  from GTSUBSYSTEM a, GTMODULE  b where a.subsysid=b.subsysid and  (lower(b.STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  lower(b.STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtsub = this.ptdb.GetDataTable(strsql);
            }

            // Sub-modules are matched on the start name, with or without a leading slash, in exact
            // case, unlike the module lookup above. A start name that differs only in case may
            // return the module without its sub-modules.
            strsql = "select a.*  from gtsubmodule  a, GTMODULE  b where a.moduleguid=b.moduleguid and  (b.STARTNAME='" + SafeSqlValue(UrlStr.TrimStart('/')) + "' or  b.STARTNAME='" + SafeSqlValue(UrlStr.ToString()) + "')";
            DataTable submoduleDt = ptdb.GetDataTable(strsql);//获取子模块列表

            // Every matching module overwrites the same result object, so when several modules
            // share the start name, the last row's data is returned. With no match, the result
            // stays at its defaults.
            foreach (DataRow row in dtmodule.Rows)
            {
                string MoudleGuid = Convert.ToString(row["MODULEGUID"]);
                strsql = @"select  a.* from gtsysdeftree a where a.moduleguid='" + SafeSqlValue(MoudleGuid) + "'  and  a.type=2   and  a.templateid ='" + SafeSqlValue(this.m_TemplateId) + "'";
                DataTable dt = this.ptdb.GetDataTable(strsql);
                string strsql_1 = "select * from  gtdbuserrelation where   login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);
                foreach (DataRow r in dt.Rows)
                {
                    m_PtViewProgectInfo.XH = Convert.ToInt32(r["XH"]);
                    m_PtViewProgectInfo.ID = Convert.ToString(r["NODEGUID"]);
                    m_PtViewProgectInfo.Text = Convert.ToString(r["NODENAME"]);
                    m_PtViewProgectInfo.FontStr = Convert.ToString(r["NodeFontStr"]);
                    if (dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'").Length > 0)
                    {
                        foreach (DataRow rdb in dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'"))
                        {
                            m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(rdb["DBConfigID"]);
                        }
                    }
                    else if (!string.IsNullOrEmpty(Convert.ToString(r["DBConfigID"])))
                    {
                        m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(r["DBConfigID"]);
                    }
                }
                m_PtViewProgectInfo.m_ModuleConfigInfo = GetModuleConfigInfo(row);
                // Sub-modules are filtered by the guid of this module row, read back from the
                // ModuleConfigInfo just built.
                m_PtViewProgectInfo.m_ModuleConfigInfo.SubModuleList = GetSubModuleConfigInfo(m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleGuid, submoduleDt);
                m_PtViewProgectInfo.DBConfigIdList.SetModuleDbConfigID = Convert.ToString(row["DBConfigID"]);
                foreach (DataRow rs in dtsub.Select("SUBSYSID='" + Convert.ToString(row["subsysid"]) + "' "))
                {
                    m_PtViewProgectInfo.m_SubSystemInfo = GetSubSystemInfoByRow(rs);
                    m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = Convert.ToString(rs["DBConfigID"]);
                    if (Convert.ToString(rs["IsWebSysSub"]).Equals("1") && m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleType.Equals(1)
                        && !m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.ToLower().Contains("http://"))
                    {
                        m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath = Convert.ToString(rs["SysUrlTop"]).TrimEnd('/') + "/" + m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.TrimStart('/');
                    }
                }
                m_PtViewProgectInfo.m_ProgectType = PtNodeType.Module;
            }
            return m_PtViewProgectInfo;
        }
        #endregion

        #region "根据启动路径及启动参数获取模块菜单对象"
        /// <summary>
        /// 根据启动路径获取模块菜单对象
        /// </summary>
        /// <param name="UrlStr"></param>
        /// <returns></returns>
        public PtViewProgectInfo GetModuleInfoByUrl(string UrlStr,string StartArgs)
        {
            PtViewProgectInfo m_PtViewProgectInfo = new PtViewProgectInfo();

            DataTable dtmodule = new DataTable();
            DataTable dtsub = new DataTable();

            string strsql;
            // Performs the same lookup as the single-argument overload, except that the module
            // query also requires Args to equal StartArgs, ignoring case. The subsystem and
            // sub-module queries are not filtered by arguments; the module rows decide which
            // subsystem and sub-modules get attached, through the SUBSYSID and moduleguid filters
            // below.
            if (this.ptdb.curDBKind.Equals(DBKind.MySQL) || this.ptdb.curDBKind.Equals(DBKind.FileDb))
            {
                strsql = "  select a.*  from GTMODULE a where LCase(Args) ='" + SafeSqlValue(StartArgs.ToLower()) + "'"
                    + "   and (LCase(STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  LCase(STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtmodule = this.ptdb.GetDataTable(strsql);
                strsql = "select a.*  from GTSUBSYSTEM a, GTMODULE  b where a.subsysid=b.subsysid and  (LCase(b.STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  LCase(b.STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtsub = this.ptdb.GetDataTable(strsql);
            }
            else
            {
                strsql = "  select a.*  from GTMODULE a where lower(Args) ='" + SafeSqlValue(StartArgs.ToLower()) + "'"
                    +"   and  (lower(STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  lower(STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtmodule = this.ptdb.GetDataTable(strsql);
                strsql = "select a.*  from GTSUBSYSTEM a, GTMODULE  b where a.subsysid=b.subsysid and  (lower(b.STARTNAME)='" + SafeSqlValue(UrlStr.TrimStart('/').ToLower()) + "' or  lower(b.STARTNAME)='" + SafeSqlValue(UrlStr.ToLower()) + "')";
                dtsub = this.ptdb.GetDataTable(strsql);
            }

            strsql = "select a.*  from gtsubmodule  a, GTMODULE  b where a.moduleguid=b.moduleguid and  (b.STARTNAME='" + SafeSqlValue(UrlStr.TrimStart('/')) + "' or  b.STARTNAME='" + SafeSqlValue(UrlStr.ToString()) + "')";
            DataTable submoduleDt = ptdb.GetDataTable(strsql);//获取子模块列表

            // Because of the Args filter, two modules that share a start name but differ in
            // arguments are told apart here, while the single-argument overload would return the
            // last of them.
            foreach (DataRow row in dtmodule.Rows)
            {
                string MoudleGuid = Convert.ToString(row["MODULEGUID"]);
                strsql = @"select  a.* from gtsysdeftree a where a.moduleguid='" + SafeSqlValue(MoudleGuid) + "'  and  a.type=2   and  a.templateid ='" + SafeSqlValue(this.m_TemplateId) + "'";
                DataTable dt = this.ptdb.GetDataTable(strsql);
                string strsql_1 = "select * from  gtdbuserrelation where   login='" + SafeSqlValue(this.Login) + "'";
                DataTable dtuserdb = this.ptdb.GetDataTable(strsql_1);
                foreach (DataRow r in dt.Rows)
                {
                    m_PtViewProgectInfo.XH = Convert.ToInt32(r["XH"]);
                    m_PtViewProgectInfo.ID = Convert.ToString(r["NODEGUID"]);
                    m_PtViewProgectInfo.Text = Convert.ToString(r["NODENAME"]);
                    m_PtViewProgectInfo.FontStr = Convert.ToString(r["NodeFontStr"]);
                    if (dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'").Length > 0)
                    {
                        foreach (DataRow rdb in dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'"))
                        {
                            m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(rdb["DBConfigID"]);
                        }
                    }
                    else if (!string.IsNullOrEmpty(Convert.ToString(r["DBConfigID"])))
                    {
                        m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(r["DBConfigID"]);
                    }
                }
                m_PtViewProgectInfo.m_ModuleConfigInfo = GetModuleConfigInfo(row);
                m_PtViewProgectInfo.m_ModuleConfigInfo.SubModuleList = GetSubModuleConfigInfo(m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleGuid, submoduleDt);
                m_PtViewProgectInfo.DBConfigIdList.SetModuleDbConfigID = Convert.ToString(row["DBConfigID"]);
                foreach (DataRow rs in dtsub.Select("SUBSYSID='" + Convert.ToString(row["subsysid"]) + "' "))
                {
                    m_PtViewProgectInfo.m_SubSystemInfo = GetSubSystemInfoByRow(rs);
                    m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = Convert.ToString(rs["DBConfigID"]);
                    if (Convert.ToString(rs["IsWebSysSub"]).Equals("1") && m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleType.Equals(1)
                        && !m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.ToLower().Contains("http://"))
                    {
                        m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath = Convert.ToString(rs["SysUrlTop"]).TrimEnd('/') + "/" + m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.TrimStart('/');
                    }
                }
                m_PtViewProgectInfo.m_ProgectType = PtNodeType.Module;
            }
            return m_PtViewProgectInfo;
        }
        #endregion

        #region "获取登录人机构节点，包含单位，部门，人员"
        /// <summary>
        /// 初始化菜单对象（单位，部门，人员）
        /// </summary>
        /// <param name="PtViewProgectId">显示节点对象唯一编号</param>
        /// <returns></returns>
        public PtViewProgectInfo GetPtViewProgectInfoList(string PtViewProgectId)
        {
            try
            {
                DataTable dt = new DataTable();
                DataTable dtsub = new DataTable();
                DataTable dtModule = new DataTable();
                DataTable dtMenu = new DataTable();
                DataTable dtuserdb = new DataTable();
                DataTable submoduleDt = new DataTable();
                // Loads the whole template once: tree nodes, subsystems, modules, menus, the
                // login's database relations and sub-modules, all through named statements with
                // TemplateID and Login. The dbadmin login gets the _Dbadmin variants for
                // subsystems, modules and sub-modules. Which rows these tables hold later decides,
                // in SetPtViewProgectInfo, which nodes survive.
                SQLParams[] m_Params ={ new SQLParams("TemplateID", this.m_TemplateId),new SQLParams("Login", this.Login) };
                string strsql = ptdb.GetStrSql("GetOneTempDeftree", m_Params);
                dt = this.ptdb.GetDataTable(strsql);
                string strsqlsub = "";
                string strsqlModule = "";
                string strsqlSubModule = "";
                if (this.Login.ToLower().Equals("dbadmin"))
                {
                    strsqlsub = ptdb.GetStrSql("GetOneTempSub_Dbadmin", m_Params);
                    strsqlModule = ptdb.GetStrSql("GetOneTempModule_Dbadmin", m_Params);
                    strsqlSubModule = ptdb.GetStrSql("GetOneTempSubModule_Dbadmin", m_Params);
                }
                else
                {
                    strsqlsub = ptdb.GetStrSql("GetOneTempSub", m_Params);
                    strsqlModule = ptdb.GetStrSql("GetOneTempModule", m_Params);
                    strsqlSubModule = ptdb.GetStrSql("GetOneTempSubModule", m_Params);
                }
                dtsub = this.ptdb.GetDataTable(strsqlsub);
                dtModule = this.ptdb.GetDataTable(strsqlModule);
                string strsql2 = ptdb.GetStrSql("GetOneTempMenu", m_Params);
                dtMenu = this.ptdb.GetDataTable(strsql2);
                string strsql3 = ptdb.GetStrSql("Getdbuserrelation", m_Params);
                dtuserdb = this.ptdb.GetDataTable(strsql3);
                submoduleDt = ptdb.GetDataTable(strsqlSubModule);
                // The result defaults to ID "0". If PtViewProgectId matches no node,
                // GetNodeChildList below still runs with that ID and returns the nodes whose
                // UPNODEGUID is "0".
                PtViewProgectInfo m_PtViewProgectInfo = new PtViewProgectInfo();
                m_PtViewProgectInfo.XH = 0;
                m_PtViewProgectInfo.ID = "0";
                // Rows are taken in xh order. The matching row sets the node's data, its type
                // through the parentless SetPtViewProgectInfo overload, its database choice and
                // its menu tree; if several rows share the guid, the last one's values remain.
                foreach (DataRow r in dt.Select("NODEGUID='" + PtViewProgectId + "'", "xh"))
                {

                    m_PtViewProgectInfo.XH = Convert.ToInt32(r["XH"]);
                    m_PtViewProgectInfo.ID = Convert.ToString(r["NODEGUID"]);
                    m_PtViewProgectInfo.Text = Convert.ToString(r["NODENAME"]);
                    m_PtViewProgectInfo.FontStr = Convert.ToString(r["NodeFontStr"]);
                    string ModuleGuid = Convert.ToString(r["MODULEGUID"]);
                    SetPtViewProgectInfo(Convert.ToString(r["Type"]), ModuleGuid, m_PtViewProgectInfo, dtModule, dtsub, submoduleDt);
                    if (dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'").Length > 0)
                    {
                        foreach (DataRow rdb in dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'"))
                        {
                            m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(rdb["DBConfigID"]);
                        }
                    }
                    else if (!string.IsNullOrEmpty(Convert.ToString(r["DBConfigID"])))
                    {
                        m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(r["DBConfigID"]);
                    }
                    m_PtViewProgectInfo.PtMenuItemInfoList = GetPtMenuItemInfoList(m_PtViewProgectInfo.ID, "0", dtMenu, dtModule, dtsub, dtuserdb, submoduleDt, m_PtViewProgectInfo);
                }
                // Children are built last, so they start from the root's finished DBConfigIdList.
                m_PtViewProgectInfo.ChildPtViewProgectList = GetNodeChildList(dt, dtsub, dtModule, submoduleDt, dtMenu, dtuserdb, m_PtViewProgectInfo);
                dt.Dispose();
                dtsub.Dispose();
                dtModule.Dispose();
                dtMenu.Dispose();
                return m_PtViewProgectInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("获取显示信息出错：" + ex.Message);
            }
        }
        #endregion
        #region
        /// <summary>
        /// 通过节点guid获得节点名称
        /// </summary>
        /// <returns></returns>
        public string GetNodeNameByNodeid(string nodeguid)
        {
            // Returns the nodename of the GTSYSDEFTREE row with this guid: the last one if several
            // match, or an empty string when none does.
            string nodename = "";
            string strsql = "select * from GTSYSDEFTREE where nodeguid='" + SafeSqlValue(nodeguid) + "'";
            DataTable dt = new DataTable();
            dt = this.ptdb.GetDataTable(strsql);
            foreach (DataRow dr in dt.Rows)
            {
                nodename = dr["nodename"].ToString();
            }
            return nodename;
        }
        #endregion

        #endregion

        #region

        #region "获取数据库配置信息"
        /// <summary>
        /// 根据系统编号查找数据库配置信息
        /// </summary>
        /// <param name="m_SubSysId">系统编号</param>
        /// <returns></returns>
        public DbConfigInfo GetDbConfigInfoBySubSysId(string m_SubSysId)
        {
            try
            {
                // Finds the database configuration that the subsystem's DBConfigID refers to. With
                // no matching row an empty DbConfigInfo is returned; with several rows the last
                // one's values remain.
                string strSql = "select a.* from GTDBConfigList a,gtsubsystem b  where a.DBConfigID=b.DBConfigID and b.subsysid='" + SafeSqlValue(m_SubSysId) + "'";
                DataTable dt = ptdb.GetDataTable(strSql);
                DbConfigInfo m_DbConfigInfo = new DbConfigInfo();
                // When the result has no dbsid column, an ALTER TABLE adds it to gtdbconfiglist,
                // as varchar2 for Oracle, Access and Dameng and as varchar for the rest. Any error
                // from that statement is swallowed. The finally block still adds a local column,
                // so the DbSid read below finds a column and yields an empty string.
                if (!dt.Columns.Contains("dbsid"))
                {
                    try
                    {
                        if (this.ptdb.curDBKind.Equals(DBKind.Oracle) || this.ptdb.curDBKind.Equals(DBKind.Access) || this.ptdb.curDBKind.Equals(DBKind.Dameng))
                        {
                            this.ptdb.ExecSql("alter table gtdbconfiglist add dbsid  varchar2(50)");
                        }
                        else
                        {
                            this.ptdb.ExecSql("alter table gtdbconfiglist add dbsid  varchar(50)");
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        dt.Columns.Add("dbsid", typeof(string));
                    }
                }
                foreach (DataRow r in dt.Rows)
                {
                    m_DbConfigInfo.DbConfigName = Convert.ToString(r["NAME"]);
                    m_DbConfigInfo.DbConfigId = Convert.ToString(r["DBConfigID"]);
                    m_DbConfigInfo.DbInfoStr = Convert.ToString(r["Remark"]);
                    m_DbConfigInfo.SetDbType(Convert.ToString(r["DBTYPE"]));
                    m_DbConfigInfo.DbUserId = Convert.ToString(r["USERID"]);
                    // The stored password is decrypted with EncryptLibrary.DecryptDefault. PORT
                    // must convert to an Int32; otherwise the read throws and the outer catch
                    // wraps the message.
                    m_DbConfigInfo.DbPwd = EncryptLibrary.DecryptDefault(Convert.ToString(r["PASSWORD"]));
                    m_DbConfigInfo.DbPort = Convert.ToInt32(r["PORT"]);
                    m_DbConfigInfo.Dbserver = Convert.ToString(r["DBSERVER"]);
                    m_DbConfigInfo.DbName = Convert.ToString(r["DBNAME"]);
                    m_DbConfigInfo.DbSid = Convert.ToString(r["DbSid"]);
                }
                return m_DbConfigInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("获取数据库配置信息时出错：" + ex.Message);
            }
        }
        #endregion

        #region "获取数据库配置信息"
        /// <summary>
        /// 获取数据库配置信息
        /// </summary>
        /// <param name="c_DbConfigID">数据库配置唯一编号</param>
        /// <returns></returns>
        public DbConfigInfo GetDbConfigInfo(string c_DbConfigID)
        {
            try
            {
                // Reads and patches columns exactly as GetDbConfigInfoBySubSysId does, but the row
                // comes from the named GetOneDBConfig statement, keyed by the configuration id.
                SQLParams[] m_Params ={ new SQLParams("DBConfigID", c_DbConfigID) };
                string strSql = ptdb.GetStrSql("GetOneDBConfig", m_Params);
                DataTable dt = ptdb.GetDataTable(strSql);
                DbConfigInfo m_DbConfigInfo = new DbConfigInfo();
                if (!dt.Columns.Contains("dbsid"))
                {
                    try
                    {
                        if (this.ptdb.curDBKind.Equals(DBKind.Oracle) || this.ptdb.curDBKind.Equals(DBKind.Access) || this.ptdb.curDBKind.Equals(DBKind.Dameng))
                        {
                            this.ptdb.ExecSql("alter table gtdbconfiglist add dbsid  varchar2(50)");
                        }
                        else
                        {
                            this.ptdb.ExecSql("alter table gtdbconfiglist add dbsid  varchar(50)");
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        dt.Columns.Add("dbsid", typeof(string));
                    }
                }
                foreach (DataRow r in dt.Rows)
                {
                    m_DbConfigInfo.DbConfigName = Convert.ToString(r["NAME"]);
                    m_DbConfigInfo.DbConfigId = Convert.ToString(r["DBConfigID"]);
                    m_DbConfigInfo.DbInfoStr = Convert.ToString(r["Remark"]);
                    m_DbConfigInfo.SetDbType(Convert.ToString(r["DBTYPE"]));
                    m_DbConfigInfo.DbUserId = Convert.ToString(r["USERID"]);
                    m_DbConfigInfo.DbPwd = EncryptLibrary.DecryptDefault(Convert.ToString(r["PASSWORD"]));
                    m_DbConfigInfo.DbPort = Convert.ToInt32(r["PORT"]);
                    m_DbConfigInfo.Dbserver = Convert.ToString(r["DBSERVER"]);
                    m_DbConfigInfo.DbName = Convert.ToString(r["DBNAME"]);
                    m_DbConfigInfo.DbSid = Convert.ToString(r["DbSid"]);
                }
                return m_DbConfigInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("获取数据库配置信息时出错：" + ex.Message);
            }
        }
        #endregion

        #endregion

        #region "微件信息"

        #region "获取应用模块中带有微件的模块列表"
        /// <summary>
        /// 获取应用模块中带有微件的模块列表
        /// </summary>
        /// <returns></returns>
        public List<ModuleConfigInfo> GetAllPtWidgetList()
        {
            try
            {
                // Lists the modules returned by GetModule_Widget, or by its _Dbadmin variant for
                // the dbadmin login. Each row goes through GetModuleConfigInfo, which may download
                // an icon; no sub-modules are attached.
                List<ModuleConfigInfo> m_ModuleConfigInfoList = new List<ModuleConfigInfo>();
                SQLParams[] m_Params ={ new SQLParams("Login", this.Login) };
                string strsql = "";
                if (Login.ToLower().Equals("dbadmin"))
                {
                    strsql = ptdb.GetStrSql("GetModule_Widget_Dbadmin", m_Params);
                }
                else
                {
                    strsql = ptdb.GetStrSql("GetModule_Widget", m_Params);
                }
                DataTable dtmodule = ptdb.GetDataTable(strsql);
                foreach (DataRow newrow in dtmodule.Rows)
                {
                    ModuleConfigInfo m_ModuleConfigInfo = GetModuleConfigInfo(newrow);
                    m_ModuleConfigInfoList.Add(m_ModuleConfigInfo);
                }
                return m_ModuleConfigInfoList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取微件信息失败：" + ex.Message);
            }
        }
        #endregion

        #endregion

        #region "私有函数"

        #region "获取节点子节点列表"
        /// <summary>
        /// 获取节点的子节点列表
        /// </summary>
        /// <param name="m_dt">节点数据</param>
        /// <param name="m_dtsub">子系统数据</param>
        /// <param name="m_dtModule">模块数据</param>
        /// <param name="m_submoduleDt">子模块数据</param>
        /// <param name="m_dtMenu">菜单数据</param>
        /// <param name="dtuserdb">登录人节点数据库关系表</param>
        /// <param name="m_PtViewProgectInfo_Parent">父节点</param>
        /// <returns></returns>
        private List<PtViewProgectInfo> GetNodeChildList(DataTable m_dt, DataTable m_dtsub, DataTable m_dtModule, DataTable m_submoduleDt, DataTable m_dtMenu, DataTable dtuserdb, PtViewProgectInfo m_PtViewProgectInfo_Parent)
        {
            try
            {
                List<PtViewProgectInfo> m_PtViewProgectInfoList = new List<PtViewProgectInfo>();
                PtViewProgectInfo m_PtViewProgectInfo;
                // The parent's children are the rows whose UPNODEGUID equals the parent's ID,
                // taken in xh order. Each child recurses into its own children before it is added,
                // so the tree is built depth-first.
                foreach (DataRow r in m_dt.Select("UPNODEGUID='" + m_PtViewProgectInfo_Parent.ID + "'", "xh"))
                {
                    m_PtViewProgectInfo = new PtViewProgectInfo();
                    m_PtViewProgectInfo.XH = Convert.ToInt32(r["XH"]);
                    m_PtViewProgectInfo.ID = Convert.ToString(r["NODEGUID"]);
                    m_PtViewProgectInfo.Text = Convert.ToString(r["NODENAME"]);
                    m_PtViewProgectInfo.FontStr = Convert.ToString(r["NodeFontStr"]);
                    m_PtViewProgectInfo.Parent = m_PtViewProgectInfo_Parent;
                    // Each child starts from its parent's DBConfigIdList through Copy, and may
                    // then override its own node setting below.
                    m_PtViewProgectInfo.DBConfigIdList = m_PtViewProgectInfo_Parent.DBConfigIdList.Copy();
                    // IsFromDB is read only when the column exists. "0" gives false, and any other
                    // value, including an empty or null cell, gives true.
                    if (m_dt.Columns.Contains("IsFromDB"))
                    {
                        m_PtViewProgectInfo.IsFromDB = Convert.ToString(r["IsFromDB"]).Equals("0") ? false : true;
                    }
                    if (m_dt.Columns.Contains("IsShortCut"))
                    {
                        if (Convert.ToString(r["IsShortCut"]).Equals("1") && !string.IsNullOrEmpty(Convert.ToString(r["CutNodeGuid"])))
                        {
                            string rightNode = Convert.ToString(r["CutNodeGuid"]);
                            m_PtViewProgectInfo.CutNodeGuid = rightNode;
                        }
                    }
                    // A shortcut node, with IsShortCut "1" and a CutNodeGuid, is added as is. It
                    // gets no type, image, database choice, menus or children, and it is never
                    // pruned.
                    if (!string.IsNullOrEmpty( m_PtViewProgectInfo.CutNodeGuid))
                    {
                        m_PtViewProgectInfoList.Add(m_PtViewProgectInfo);
                    }
                    else
                    {
                        string ModuleGuid = Convert.ToString(r["MODULEGUID"]);
                        // A false from SetPtViewProgectInfo means the subsystem or module is
                        // absent from the loaded tables, so the node and everything below it are
                        // skipped.
                        if (SetPtViewProgectInfo(Convert.ToString(r["Type"]), ModuleGuid, m_PtViewProgectInfo, m_dtModule, m_dtsub, m_submoduleDt, m_PtViewProgectInfo_Parent))
                        {
                            if (dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'").Length > 0)
                            {
                                foreach (DataRow rdb in dtuserdb.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'"))
                                {
                                    m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(rdb["DBConfigID"]);
                                }
                            }
                            else if (!string.IsNullOrEmpty(Convert.ToString(r["DBConfigID"])))
                            {
                                m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(r["DBConfigID"]);
                            }
                            // Menus are built before children, from the same in-memory tables, and
                            // both take this node as their parent.
                            m_PtViewProgectInfo.PtMenuItemInfoList = GetPtMenuItemInfoList(m_PtViewProgectInfo.ID, "0", m_dtMenu, m_dtModule, m_dtsub, dtuserdb, m_submoduleDt, m_PtViewProgectInfo);
                            m_PtViewProgectInfo.ChildPtViewProgectList = GetNodeChildList(m_dt, m_dtsub, m_dtModule, m_submoduleDt, m_dtMenu, dtuserdb, m_PtViewProgectInfo);
                            bool isss = false;
                            // A node flagged IsFromDB that is not a module and ended up with no
                            // children is dropped; a module node is kept even without children.
                            // Example: an IsFromDB folder whose only module was filtered out has
                            // zero children and is removed, and its own parent may then be removed
                            // in turn.
                            if (m_PtViewProgectInfo.IsFromDB &&
                                !m_PtViewProgectInfo.m_ProgectType.Equals(PtNodeType.Module) &&
                                m_PtViewProgectInfo.ChildPtViewProgectList.Count <= 0)
                            {
                                isss = true;
                            }
                            if (!isss)
                            {
                                m_PtViewProgectInfoList.Add(m_PtViewProgectInfo);
                            }
                        }
                    }
                }
                return m_PtViewProgectInfoList;
            }
            catch (Exception ex)
            {
                // The rethrown message names the parent node. Because every recursion level wraps
                // the exception again, a deep failure carries one prefix per level.
                throw new Exception("获取节点“" + m_PtViewProgectInfo_Parent.Text + "”的子节点出错：" + ex.Message);
            }
        }
        #endregion

        #region "获取节点下级菜单列表"
        /// <summary>
        /// 获取节点下级菜单列表
        /// </summary>
        /// <returns></returns>
        public List<PtViewProgectInfo> GetPtMenuItemInfoList(string OwnerNodeGuid, string MenuId, DataTable MenuItemDt, DataTable ModuleDt, DataTable SubDt, DataTable UserDbDt, DataTable SubmoduleDt, PtViewProgectInfo p_PtMenuItemInfo)
        {
            try
            {
                List<PtViewProgectInfo> m_PtMenuItemInfoList = new List<PtViewProgectInfo>();
                // Menu items are the rows of MenuItemDt owned by OwnerNodeGuid whose upnodeguid
                // equals MenuId. Each kept item recurses with its own ID as MenuId, and callers
                // start with "0" for the top level. Rows come in table order; no sort by xh is
                // applied.
                foreach (DataRow r in MenuItemDt.Select("ownernodeguid='" + OwnerNodeGuid + "' and upnodeguid='" + MenuId + "'"))
                {
                    // p_PtMenuItemInfo is the parent of each new item and passes down its
                    // DBConfigIdList and ViewSubSysId. A null item is skipped together with its
                    // subtree.
                    PtViewProgectInfo m_PtViewProgectInfo = GetPtViewProgectInfoByRow(r, ModuleDt, SubDt, SubmoduleDt, UserDbDt, p_PtMenuItemInfo);
                    if (m_PtViewProgectInfo != null)
                    {
                        m_PtViewProgectInfo.ChildPtViewProgectList = GetPtMenuItemInfoList(OwnerNodeGuid, m_PtViewProgectInfo.ID, MenuItemDt, ModuleDt, SubDt, UserDbDt, SubmoduleDt, m_PtViewProgectInfo);
                        m_PtMenuItemInfoList.Add(m_PtViewProgectInfo);
                    }
                }
                return m_PtMenuItemInfoList;
            }
            catch (Exception ex)
            {
                throw new Exception("获取右键菜单出错：" + ex.Message);
            }
        }
        #endregion

        #region "获取下级菜单对象信息"
        /// <summary>
        /// 获取下级菜单对象信息
        /// </summary>
        /// <param name="newrow"></param>
        /// <returns></returns>
        public PtViewProgectInfo GetPtViewProgectInfoByRow(DataRow newrow, DataTable ModuleDt, DataTable SubDt, DataTable SubmoduleDt, DataTable UserDbDt, PtViewProgectInfo p_PtViewProgectInfo)
        {
            try
            {
                // Builds one node from a tree or menu row; NodeFontStr is not read here. The node
                // links to its parent and starts from the parent's DBConfigIdList through Copy.
                PtViewProgectInfo m_PtViewProgectInfo = new PtViewProgectInfo();
                m_PtViewProgectInfo.XH = Convert.ToInt32(newrow["XH"]);
                m_PtViewProgectInfo.ID = Convert.ToString(newrow["NODEGUID"]);
                m_PtViewProgectInfo.Text = Convert.ToString(newrow["NODENAME"]);
                m_PtViewProgectInfo.Parent = p_PtViewProgectInfo;
                m_PtViewProgectInfo.DBConfigIdList = p_PtViewProgectInfo.DBConfigIdList.Copy();
                string ModuleGuid = Convert.ToString(newrow["MODULEGUID"]);
                // The login's relation row for this node overrides the row's own DBConfigID. With
                // several relation rows the last is kept, and an empty DBConfigID leaves the
                // inherited value.
                if (UserDbDt.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'").Length > 0)
                {
                    foreach (DataRow r in UserDbDt.Select("NodeGuid='" + m_PtViewProgectInfo.ID + "'"))
                    {
                        m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(r["DBConfigID"]);
                    }
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(newrow["DBConfigID"])))
                {
                    m_PtViewProgectInfo.DBConfigIdList.ViewNodeDbConfigID = Convert.ToString(newrow["DBConfigID"]);
                }
                // Returns null when SetPtViewProgectInfo rejects the row, which every caller
                // treats as a signal to leave the item out.
                if (!SetPtViewProgectInfo(Convert.ToString(newrow["Type"]), ModuleGuid, m_PtViewProgectInfo, ModuleDt, SubDt, SubmoduleDt, p_PtViewProgectInfo))
                {
                    m_PtViewProgectInfo = null;
                }
                return m_PtViewProgectInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("获取右键菜单出错：" + ex.Message);
            }
        }
        #endregion
        #region "初始化菜单对象到节点"
        /// <summary>
        /// 初始化菜单对象到节点
        /// </summary>
        /// <param name="m_ProgectType">菜单类型</param>
        /// <param name="ModuleGuid">模块唯一编号</param>
        /// <param name="m_PtViewProgectInfo">菜单组件节点</param>
        /// <param name="ModuleDt"></param>
        /// <param name="SubDt"></param>
        /// <param name="SubmoduleDt"></param>
        public bool SetPtViewProgectInfo(string m_ProgectType, string ModuleGuid, PtViewProgectInfo m_PtViewProgectInfo, DataTable ModuleDt, DataTable SubDt, DataTable SubmoduleDt, PtViewProgectInfo p_PtViewProgectInfo)
        {
            // Maps the Type column: "0" and "3" to FileNode, "1" to SubSystem, "2" to Module, and
            // anything else to None. It returns false only when a subsystem or module id is
            // missing from SubDt or ModuleDt, which makes the callers drop the node; every other
            // case returns true.
            switch (m_ProgectType)
            {
                case "0":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.FileNode;
                    // A file node carries the parent's ViewSubSysId, so nodes below a subsystem
                    // keep pointing at it. If ImageHt has an entry equal to the node text, that
                    // image is loaded and scaled into FolderImage.
                    m_PtViewProgectInfo.ViewSubSysId = p_PtViewProgectInfo.ViewSubSysId;
                    if (this.ImageHt.Contains(m_PtViewProgectInfo.Text))
                    {
                        Bitmap map2 = new Bitmap(Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]));
                        m_PtViewProgectInfo.FolderImage = ZoomBmp(map2, new Size(60, 60));
                    }
                    break;
                case "1":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.SubSystem;
                    // If several subsystem rows share the id, the last row's data remains. The
                    // subsystem's own id becomes ViewSubSysId, which file and module nodes below
                    // it inherit. Example: subsystem S holds module M, so M's ViewSubSysId and its
                    // ModuleConfigInfo.ViewSubSysId both become S.
                    if (SubDt.Select("SUBSYSID='" + ModuleGuid + "' ").Length > 0)
                    {
                        foreach (DataRow row in SubDt.Select("SUBSYSID='" + ModuleGuid + "' "))
                        {
                            m_PtViewProgectInfo.m_SubSystemInfo = GetSubSystemInfoByRow(row);
                            m_PtViewProgectInfo.ViewSubSysId = m_PtViewProgectInfo.m_SubSystemInfo.SubSysId;
                            
                            //子系统数据库优先
                            m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = m_PtViewProgectInfo.m_SubSystemInfo.DBConfigId;
                        }
                        // The image table is used only when the row supplied no SysImage, either
                        // from a SYSICO blob or a downloaded ICO. The picture is scaled through
                        // ZoomBmp to at most 60 by 60 and stored as bytes.
                        if (m_PtViewProgectInfo.m_SubSystemInfo.SysImage == null)
                        {
                            if (ImageHt.Contains(m_PtViewProgectInfo.Text))
                            {
                                string ImagePath = Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]);
                                Bitmap map2 = new Bitmap(ImagePath);
                                System.Drawing.Imaging.ImageFormat myImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                                if (System.IO.Path.GetFileNameWithoutExtension(ImagePath).ToLower().Equals("jpg"))
                                {
                                    myImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                                }
                                byte[] Imagebyte = ImageToBytes(ZoomBmp(map2, new Size(60, 60)), myImageFormat);
                                m_PtViewProgectInfo.m_SubSystemInfo.SetSysImage(Imagebyte);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case "2":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.Module;
                    if (ModuleDt.Select("MODULEGUID='" + ModuleGuid + "' ").Length > 0)
                    {
                        // The module takes the parent's ViewSubSysId and records its own
                        // DBConfigID as the module choice. Each subsystem row with the module's
                        // subsys id then sets the system choice and may rewrite StartPath under
                        // the same web-join rule used in GetModuleInfoByModuleGuid.
                        foreach (DataRow row in ModuleDt.Select("MODULEGUID='" + ModuleGuid + "' "))
                        {
                            m_PtViewProgectInfo.m_ModuleConfigInfo = GetModuleConfigInfo(row);
                            m_PtViewProgectInfo.m_ModuleConfigInfo.SubModuleList = GetSubModuleConfigInfo(ModuleGuid, SubmoduleDt);
                            m_PtViewProgectInfo.m_ModuleConfigInfo.ViewSubSysId = p_PtViewProgectInfo.ViewSubSysId;
                            m_PtViewProgectInfo.ViewSubSysId = p_PtViewProgectInfo.ViewSubSysId;
                            m_PtViewProgectInfo.DBConfigIdList.SetModuleDbConfigID = m_PtViewProgectInfo.m_ModuleConfigInfo.DbConfigId;
                            foreach (DataRow rs in SubDt.Select("SUBSYSID='" + Convert.ToString(row["subsysid"]) + "' "))
                            {
                                m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = Convert.ToString(rs["DBConfigID"]);
                                if (Convert.ToString(rs["IsWebSysSub"]).Equals("1") && m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleType.Equals(1)
                                    && !m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.ToLower().Contains("http://"))
                                {
                                    m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath = Convert.ToString(rs["SysUrlTop"]).TrimEnd('/') + "/" + m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.TrimStart('/');
                                }
                            }
                        }
                        // Uses the same image-table fallback as subsystems, applied when the
                        // module row supplied no ModuleImage.
                        if (m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleImage == null)
                        {
                            if (ImageHt.Contains(m_PtViewProgectInfo.Text))
                            {
                                string ImagePath = Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]);
                                Bitmap map2 = new Bitmap(ImagePath);
                                System.Drawing.Imaging.ImageFormat myImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                                if (System.IO.Path.GetFileNameWithoutExtension(ImagePath).ToLower().Equals("jpg"))
                                {
                                    myImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                                }
                                byte[] Imagebyte = ImageToBytes(ZoomBmp(map2, new Size(60, 60)), myImageFormat);
                                m_PtViewProgectInfo.m_ModuleConfigInfo.SetModuleImage(Imagebyte);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case "3":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.FileNode;
                    m_PtViewProgectInfo.ViewSubSysId = p_PtViewProgectInfo.ViewSubSysId;
                    if (this.ImageHt.Contains(m_PtViewProgectInfo.Text))
                    {
                        Bitmap map = new Bitmap(Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]));
                        m_PtViewProgectInfo.FolderImage = ZoomBmp(map, new Size(60, 60));
                    }
                    break;
                default:
                    // An unknown type still counts as a kept node, with type None and the parent's
                    // ViewSubSysId.
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.None;
                    m_PtViewProgectInfo.ViewSubSysId = p_PtViewProgectInfo.ViewSubSysId;
                    break;
            }
            return true;
        }

        #endregion

        #region "初始化菜单对象到节点"
        /// <summary>
        /// 初始化菜单对象到节点
        /// </summary>
        /// <param name="m_ProgectType">菜单类型</param>
        /// <param name="ModuleGuid">模块唯一编号</param>
        /// <param name="m_PtViewProgectInfo">菜单组件节点</param>
        /// <param name="ModuleDt"></param>
        /// <param name="SubDt"></param>
        /// <param name="SubmoduleDt"></param>
        public void SetPtViewProgectInfo(string m_ProgectType, string ModuleGuid, PtViewProgectInfo m_PtViewProgectInfo, DataTable ModuleDt, DataTable SubDt, DataTable SubmoduleDt)
        {
            // Parentless variant, used for the root node in GetPtViewProgectInfoList. It applies
            // the same type mapping and image fallbacks but sets no ViewSubSysId and returns
            // nothing. It has no case "3", so a root of type "3" becomes None.
            switch (m_ProgectType)
            {
                case "0":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.FileNode;
                    if (this.ImageHt.Contains(m_PtViewProgectInfo.Text))
                    {
                        Bitmap map2 = new Bitmap(Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]));
                        m_PtViewProgectInfo.FolderImage = ZoomBmp(map2, new Size(60, 60));
                    }
                    break;
                case "1":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.SubSystem;
                    if (SubDt.Select("SUBSYSID='" + ModuleGuid + "' ").Length > 0)
                    {
                        foreach (DataRow row in SubDt.Select("SUBSYSID='" + ModuleGuid + "' "))
                        {
                            m_PtViewProgectInfo.m_SubSystemInfo = GetSubSystemInfoByRow(row);
                            m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = m_PtViewProgectInfo.m_SubSystemInfo.DBConfigId;
                        }
                        if (m_PtViewProgectInfo.m_SubSystemInfo.SysImage == null)
                        {
                            if (ImageHt.Contains(m_PtViewProgectInfo.Text))
                            {
                                string ImagePath = Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]);
                                Bitmap map2 = new Bitmap(ImagePath);
                                System.Drawing.Imaging.ImageFormat myImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                                if (System.IO.Path.GetFileNameWithoutExtension(ImagePath).ToLower().Equals("jpg"))
                                {
                                    myImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                                }
                                byte[] Imagebyte = ImageToBytes(ZoomBmp(map2, new Size(60, 60)), myImageFormat);
                                m_PtViewProgectInfo.m_SubSystemInfo.SetSysImage(Imagebyte);
                            }
                        }
                    }
                    else
                    {
                        m_PtViewProgectInfo = null;
                    }
                    break;
                case "2":
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.Module;
                    if (ModuleDt.Select("MODULEGUID='" + ModuleGuid + "' ").Length > 0)
                    {
                        foreach (DataRow row in ModuleDt.Select("MODULEGUID='" + ModuleGuid + "' "))
                        {
                            m_PtViewProgectInfo.m_ModuleConfigInfo = GetModuleConfigInfo(row);
                            m_PtViewProgectInfo.m_ModuleConfigInfo.SubModuleList = GetSubModuleConfigInfo(ModuleGuid, SubmoduleDt);
                            m_PtViewProgectInfo.DBConfigIdList.SetModuleDbConfigID = m_PtViewProgectInfo.m_ModuleConfigInfo.DbConfigId;
                            foreach (DataRow rs in SubDt.Select("SUBSYSID='" + Convert.ToString(row["subsysid"]) + "' "))
                            {
                                m_PtViewProgectInfo.DBConfigIdList.SetSystemDbConfigID = Convert.ToString(rs["DBConfigID"]);
                                if (Convert.ToString(rs["IsWebSysSub"]).Equals("1") && m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleType.Equals(1)
                                    && !m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.ToLower().Contains("http://"))
                                {
                                    m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath = Convert.ToString(rs["SysUrlTop"]).TrimEnd('/') + "/" + m_PtViewProgectInfo.m_ModuleConfigInfo.StartPath.TrimStart('/');
                                }
                            }
                        }
                        if (m_PtViewProgectInfo.m_ModuleConfigInfo.ModuleImage == null)
                        {
                            if (ImageHt.Contains(m_PtViewProgectInfo.Text))
                            {
                                string ImagePath = Convert.ToString(ImageHt[m_PtViewProgectInfo.Text]);
                                Bitmap map2 = new Bitmap(ImagePath);
                                System.Drawing.Imaging.ImageFormat myImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                                if (System.IO.Path.GetFileNameWithoutExtension(ImagePath).ToLower().Equals("jpg"))
                                {
                                    myImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                                }
                                byte[] Imagebyte = ImageToBytes(ZoomBmp(map2, new Size(60, 60)), myImageFormat);
                                m_PtViewProgectInfo.m_ModuleConfigInfo.SetModuleImage(Imagebyte);
                            }
                        }
                    }
                    else
                    {
                        m_PtViewProgectInfo = null;
                    }
                    break;
                default:
                    m_PtViewProgectInfo.m_ProgectType = PtNodeType.None;
                    break;
            }
        }

        #endregion

        #region "根据配置库中的单行数据设置子系统对象"
        /// <summary>
        /// 根据配置库中的某一行数据设置相应子系统变量
        /// </summary>
        /// <param name="newrow">配置库中的数据行</param>
        public SubSystemInfo GetSubSystemInfoByRow(DataRow newrow)
        {
            try
            {
                // Copies one GTSUBSYSTEM row into a SubSystemInfo. MODIFYDATE is set only when the
                // cell is not empty, and IsFromDB only when the column exists, where "0" means
                // false and anything else means true.
                SubSystemInfo m_SubSystemInfo = new SubSystemInfo();
                m_SubSystemInfo.SubSysId = Convert.ToString(newrow["SUBSYSID"]);//子系统编号
                m_SubSystemInfo.SubSysName = Convert.ToString(newrow["SUBSYSNAME"]);//子系统名称
                m_SubSystemInfo.Ver = Convert.ToString(newrow["VER"]);//子系统版本
                m_SubSystemInfo.DBConfigId = Convert.ToString(newrow["DBConfigID"]);//数据库配置索引
                m_SubSystemInfo.DownWebServiceUrl = Convert.ToString(newrow["WEBSERVERSPATH"]);//从系统目录下载所有文件webservice地址
                m_SubSystemInfo.DownWebModuleGuid = Convert.ToString(newrow["SetUpGUID"]);//web下载所有文件编号
                if (!string.IsNullOrEmpty(Convert.ToString(newrow["MODIFYDATE"])))
                {
                    m_SubSystemInfo.Modifydate = Convert.ToDateTime(newrow["MODIFYDATE"]);
                }
                m_SubSystemInfo.Tag = Convert.ToString(newrow["Tag"]);
                m_SubSystemInfo.HelpPagePath = Convert.ToString(newrow["HELPPAGE"]);//帮助页面
                m_SubSystemInfo.IcoPath = Convert.ToString(newrow["ICO"]);//ICO地址
                if (newrow.Table.Columns.Contains("IsFromDB"))
                {
                    m_SubSystemInfo.IsFromDB = Convert.ToString(newrow["IsFromDB"]).Equals("0") ? false : true;//是否从库模块
                }
                if (!newrow["SYSICO"].Equals(DBNull.Value))
                {
                    byte[] Imagebyte = (System.Byte[])(newrow["SYSICO"]);
                    m_SubSystemInfo.SetSysImage(Imagebyte);
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(newrow["ICO"])) && Convert.ToString(newrow["ICO"]).ToLower().Contains("http://"))
                {
                    // DownloadFile is synchronous. A failed download throws here, and the outer
                    // catch wraps it, as does every tree-building caller in turn, so one
                    // unreachable icon fails the whole build.
                    string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    WebClient client = new WebClient();
                    client.DownloadFile(Convert.ToString(newrow["ICO"]), tempPath);
                    byte[] Imagebyte = File.ReadAllBytes(tempPath);
                    m_SubSystemInfo.SetSysImage(Imagebyte);
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                }
                return m_SubSystemInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("初始化子系统对象出错：" + ex.Message);
            }
        }
        #endregion

        #region "根据配置库中的单行数据设置模块对象"

        /// <summary>
        /// 根据配置库中的某一行数据设置相应模块变量
        /// </summary>
        /// <param name="newrow">配置库中的某一行数据</param>
        public ModuleConfigInfo GetModuleConfigInfo(DataRow newrow)
        {
            try
            {
                // Copies one GTMODULE row into a ModuleConfigInfo. SendArgsType and ModuleType are
                // set only when their cells are not empty; otherwise they keep the class defaults.
                // Every ModuleType takes StartPath unchanged from STARTNAME, and joining it with
                // SysUrlTop is left to the callers.
                ModuleConfigInfo m_ModuleConfigInfo = new ModuleConfigInfo();                
                m_ModuleConfigInfo.ModuleGuid = Convert.ToString(newrow["MODULEGUID"]);
                m_ModuleConfigInfo.ModuleName = Convert.ToString(newrow["MODULENAME"]);
                m_ModuleConfigInfo.ModuleInfo = Convert.ToString(newrow["MOUDELINFO"]);
                if (!string.IsNullOrEmpty(Convert.ToString(newrow["SendArgsType"])))
                {
                    m_ModuleConfigInfo.SendArgsType = Convert.ToInt32((newrow["SendArgsType"]));//启动参数传递方式
                }
                if (!string.IsNullOrEmpty(Convert.ToString(newrow["ModuleType"])))
                {
                    m_ModuleConfigInfo.ModuleType = Convert.ToInt32((newrow["ModuleType"]));//启动模块的类型
                }                
                switch (m_ModuleConfigInfo.ModuleType)
                {
                    case 1:
                        {
                            m_ModuleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                            break;
                        }
                    case 2:
                        {
                            m_ModuleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                            break;
                        }
                    case 4:
                        {
                            m_ModuleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                            break;
                        }
                    default:
                        m_ModuleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                        break;
                }
                m_ModuleConfigInfo.NameSpaceAndClass = Convert.ToString(newrow["namespaceAndClass"]);//命名空间+类名
                m_ModuleConfigInfo.FunctionName = Convert.ToString(newrow["FuntionName"]);
                m_ModuleConfigInfo.StartArgs = Convert.ToString(newrow["Args"]);
                // NewProcess and CanRightLink are true only for the exact text "1"; null, empty or
                // any other value gives false.
                m_ModuleConfigInfo.NewProcess = Convert.ToString(newrow["Newprocess"]).Equals("1") ? true : false;//是否在同一个进程名称中启动
                m_ModuleConfigInfo.HelpPagePath = Convert.ToString(newrow["MODULEHELPPAGE"]);//帮助信息
                m_ModuleConfigInfo.CanRightLink = Convert.ToString(newrow["CANRIGHTLINK"]).Equals("1") ? true : false;//是否具有右连接
                m_ModuleConfigInfo.RightLinkParams = Convert.ToString(newrow["RIGHTLINKPARA"]);//右连接参数
                // An empty ADDDATE becomes the current time, so CreateTime is always set but may
                // be the load time rather than a stored date.
                m_ModuleConfigInfo.CreateTime = string.IsNullOrEmpty(Convert.ToString(newrow["ADDDATE"])) ? DateTime.Now : Convert.ToDateTime(newrow["ADDDATE"]);
                m_ModuleConfigInfo.DbConfigId = Convert.ToString(newrow["DBConfigID"]);
                m_ModuleConfigInfo.Tag = Convert.ToString(newrow["Tag"]);
                m_ModuleConfigInfo.IcoPath = Convert.ToString(newrow["ICO"]);
                if (newrow.Table.Columns.Contains("IsFromDB"))
                {
                    m_ModuleConfigInfo.IsFromDB = Convert.ToString(newrow["IsFromDB"]).Equals("0") ? false : true;
                }
                // FormViewType decides two flags. "0" gives neither view state nor popup, "1"
                // gives both, and "2" gives a popup without view state. Any other non-empty value
                // gives view state without a popup, and an empty or null cell clears both.
                if (!string.IsNullOrEmpty(newrow["FormViewType"].ToString()))
                {
                    if (newrow.Table.Columns.Contains("FormViewType"))
                    {
                        //视图状态
                        if (Convert.ToString(newrow["FormViewType"]).Equals("0") || Convert.ToString(newrow["FormViewType"]).Equals("2"))
                        {
                            m_ModuleConfigInfo.IsFormViewState = false;
                        }
                        else
                        {
                            m_ModuleConfigInfo.IsFormViewState = true;
                        }
                    }
                    if (newrow.Table.Columns.Contains("FormViewType"))
                    {
                        //弹出窗体
                        if (Convert.ToString(newrow["FormViewType"]).Equals("1") || Convert.ToString(newrow["FormViewType"]).Equals("2"))
                        {
                            m_ModuleConfigInfo.IsFormShow = true;
                        }
                        else
                        {
                            m_ModuleConfigInfo.IsFormShow = false;
                        }
                    }
                }
                else
                {
                    m_ModuleConfigInfo.IsFormViewState = false;
                    m_ModuleConfigInfo.IsFormShow = false;
                }
                // Uses the same icon order as GetSubSystemInfoByRow, with the ModuleICO blob in
                // place of SYSICO.
                if (!newrow["ModuleICO"].Equals(DBNull.Value))
                {
                    byte[] Imagebyte = (System.Byte[])(newrow["ModuleICO"]);
                    m_ModuleConfigInfo.SetModuleImage(Imagebyte);
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(newrow["ICO"])) && Convert.ToString(newrow["ICO"]).ToLower().Contains("http://"))
                {
                    string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    WebClient client = new WebClient();
                    client.DownloadFile(Convert.ToString(newrow["ICO"]), tempPath);                
                    byte[] Imagebyte = File.ReadAllBytes(tempPath);
                    m_ModuleConfigInfo.SetModuleImage(Imagebyte);
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                }

                return m_ModuleConfigInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("初始化模块对象出错：" + ex.Message);
            }
        }

        /// <summary>
        /// 获取子模块列表
        /// </summary>
        /// <param name="MmoduleGuid"></param>
        /// <returns></returns>
        public List<SubModuleConfigInfo> GetSubModuleConfigInfo(string MmoduleGuid, DataTable SubmoduleDt)
        {
            // Filters the already-loaded sub-module table by module guid, in table order. With no
            // match it returns an empty list, never null.
            List<SubModuleConfigInfo> m_SubModuleConfigInfoList = new List<SubModuleConfigInfo>();
            SubModuleConfigInfo m_SubModuleConfigInfo;
            foreach (DataRow row in SubmoduleDt.Select("moduleguid='" + MmoduleGuid + "'"))
            {
                m_SubModuleConfigInfo = new SubModuleConfigInfo();
                m_SubModuleConfigInfo.SubMdouleGuid = Convert.ToString(row["submoduleguid"]);
                m_SubModuleConfigInfo.SubModuleName = Convert.ToString(row["submodulename"]);
                m_SubModuleConfigInfo.SubModuleInfo = Convert.ToString(row["submoudelinfo"]);
                m_SubModuleConfigInfoList.Add(m_SubModuleConfigInfo);
            }
            return m_SubModuleConfigInfoList;
        }

        #endregion

        #region "菜单节点图片"
        private Bitmap ZoomBmp(Bitmap originalImage, Size size)
        { 
            // An image smaller than the target in either dimension is returned unchanged and
            // undisposed; any other image is cropped to the target's aspect and scaled. Example:
            // with a 60 by 60 target, a 40 by 80 bitmap comes back as is, while a 200 by 100
            // bitmap is cut and scaled.
            if(originalImage.Width<size.Width || originalImage.Height<size.Height)
            {
                return originalImage;
            }
            else
            {
                return Zoom(originalImage, size.Width, size.Height, "Cut");
            }
        }

        private Bitmap Zoom( Bitmap originalImage, Int32 width, Int32 height, string mode)
        {
            // Mode decides the output size and the source rectangle. HW stretches to exactly width
            // by height, W keeps width and derives height, H keeps height and derives width, D
            // scales by the longer side, and Cut crops the centre to the target's aspect. Integer
            // arithmetic truncates. Example for W: 300 by 200 to width 60 gives a height of 200 *
            // 60 / 300 = 40.
            int towidth = width;
            int toheight = height;
            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;
            switch (mode)
            {
                case "HW":
                    break;
                case "W":
                    toheight = originalImage.Height * width / originalImage.Width;
                    break;
                case "H":
                    towidth = originalImage.Width * height / originalImage.Height;
                    break;
                case "Cut":
                    // For Cut with a wider source, the full height is kept, the width is matched
                    // to the target ratio, and the crop is centred horizontally. Example: 200 by
                    // 100 to 60 by 60 gives ow = 100 * 60 / 60 = 100 and x = (200 - 100) / 2 = 50,
                    // so the source rectangle is 50,0,100,100. A taller source, 100 by 300, gives
                    // oh = 100 and y = 100.
                    if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                    {
                        oh = originalImage.Height;
                        ow = originalImage.Height * towidth / toheight;
                        y = 0;
                        x = (originalImage.Width - ow) / 2;

                    }
                    else
                    {
                        ow = originalImage.Width;
                        oh = originalImage.Width * height / towidth;
                        x = 0;
                        y = (originalImage.Height - oh) / 2;
                    }
                    break;
                case "D":
                    // D fixes the longer side at its target. Example: 300 by 200 to 60 by 60 keeps
                    // a width of 60 and makes the height 200 * 60 / 300 = 40.
                    if (originalImage.Width > originalImage.Height)
                    {
                        toheight = originalImage.Height * width / originalImage.Width;
                    }
                    else
                    {
                        towidth = originalImage.Width * height / originalImage.Height;
                    }
                    break;
                default:
                    break;
            }

            //新建一个bmp图片
            Bitmap bitmap = new Bitmap(towidth, toheight);

            //新建一个画板
            Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            // The canvas is cleared to transparent before drawing, so any pixels the drawing does
            // not cover stay transparent. The source rectangle is then drawn stretched over the
            // whole output.
            try
            {
                //设置高质量插值法
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                //设置高质量,低速度呈现平滑程度
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                //清空画布并以透明背景色填充
                g.Clear(Color.Transparent);

                //在指定位置并且按指定大小绘制原图片的指定部分
                g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight),
                    new Rectangle(x, y, ow, oh),
                    GraphicsUnit.Pixel);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The finally block disposes originalImage, so once Zoom returns or throws, the
                // caller's bitmap can no longer be used; only the new bitmap is returned.
                originalImage.Dispose();
                g.Dispose();
            }

            return bitmap;

        }

        /// <summary> 
        /// 将 Image 转换成 byte[] 
        /// </summary> 
        /// <param name="image">原图</param> 
        /// <param name="imageFormat">图片的格式</param> 
        /// <returns>字符编码</returns> 
        private static byte[] ImageToBytes
            (System.Drawing.Image image, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            // Encodes the image into a memory stream in the given format, rewinds to position 0
            // and copies the whole stream into a new array. The image itself is not disposed here.
            byte[] imagebytes = null;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                image.Save(stream, imageFormat);
                imagebytes = new byte[stream.Length];
                stream.Position = 0;
                stream.Read(imagebytes, 0, Convert.ToInt32(stream.Length));
                stream.Close();
            }
            return imagebytes;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">要拼入SQL的值</param>
        /// <returns></returns>
        private static string SafeSqlValue(string value)
        {
            // Doubles each single quote so that a value can sit inside a quoted SQL literal; for
            // example, a'b becomes a''b. A null stays null, and string concatenation then inserts
            // nothing, which leaves ''.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        #region "记录用户的关注"
        /// <summary>
        /// 添加关注
        /// </summary>
        /// <param name="login"></param>
        /// <param name="NodeID"></param>
        public void AddNode_FAVORITE(string login, string NodeID, string xh)
        {
            // A favourite is unique per login and NodeID. An existing row makes the method throw
            // before inserting; otherwise one row is inserted, with xh written as a quoted string.
            string strsql = "select * from GTNode_FAVORITE where login='" + SafeSqlValue(login) + "' and NodeID='" + SafeSqlValue(NodeID) + "'";
            DataTable dt = new DataTable();
            dt = this.ptdb.GetDataTable(strsql);
            if (dt.Rows.Count > 0)
            {
                throw new Exception("该节点已经关注");
            }
            string strinsert = "insert into GTNode_FAVORITE(login,NodeID,xh) values('" + SafeSqlValue(login) + "','" + SafeSqlValue(NodeID) + "','" + SafeSqlValue(xh) + "')";
            this.ptdb.ExecSql(strinsert);
        }
        /// <summary>
        /// 删除关注
        /// </summary>
        /// <param name="login"></param>
        /// <param name="NodeID"></param>
        public void DelNode_FAVORITE(string login, string NodeID)
        {
            // Throws when the login has no favourite for NodeID. Otherwise the delete removes
            // every row of that pair; it is issued once per row found, so the statements after the
            // first match nothing.
            string strsql = "select * from GTNode_FAVORITE where login='" + SafeSqlValue(login) + "' and NodeID='" + SafeSqlValue(NodeID) + "'";
            DataTable dt = new DataTable();
            dt = this.ptdb.GetDataTable(strsql);
            if (dt.Rows.Count <= 0)
            {
                throw new Exception("没找到有关关注的信息");
            }
            foreach (var dr in dt.Select())
            {
                string strinsert = "delete from GTNode_FAVORITE where login='" + SafeSqlValue(login) + "' and NodeID='" + SafeSqlValue(NodeID) + "'";
                this.ptdb.ExecSql(strinsert);
            }
        }
        public void SortNode_FAVORITE(DataTable dt)
        {
            string strinsert;
            // First, for each row of the given table, stored favourites with the same login and
            // NodeID are deleted. The table is then passed to UpdateDateTable with a select of the
            // whole GTNode_FAVORITE table, and AcceptChanges afterwards marks its rows unchanged.
            foreach (DataRow row in dt.Rows)
            {
                
                    strinsert = "delete from GTNode_FAVORITE where login='"+ SafeSqlValue(Convert.ToString(row["login"])) + "' and NodeID='" + SafeSqlValue(Convert.ToString(row["NodeID"])) + "'";
                    this.ptdb.ExecSql(strinsert);
                
            }
            {
                strinsert = "select * from GTNode_FAVORITE ";
                this.ptdb.UpdateDateTable(dt, strinsert);
                dt.AcceptChanges();
            }
        }
        /// <summary>
        /// 获取记录的关注列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetNode_FAVORITE(string login)
        {
            // Returns all of the login's favourite rows; the query imposes no order, so xh is
            // returned but not used for sorting.
            string strsql = "select * from GTNode_FAVORITE where login='" + SafeSqlValue(login) + "'";
            DataTable dt = new DataTable();
            dt = this.ptdb.GetDataTable(strsql);
            return dt;
        }
        /// <summary>
        /// 根据节点id获取模块的信息
        /// </summary>
        /// <param name="nodeid"></param>
        /// <returns></returns>
        public ModuleConfigInfo getModuleInfoByNodeid(string nodeid)
        {
            // Reads the module of a tree node straight from gtmodule instead of through
            // GetModuleConfigInfo, and adds ViewSubSysId from subsysid. With no row the defaults
            // are returned; with several modules the last row's values remain.
            ModuleConfigInfo moduleConfigInfo = new ModuleConfigInfo();

            string strsql = "select * from gtmodule where moduleguid in ( select moduleguid from GTSYSDEFTREE where nodeguid='" + SafeSqlValue(nodeid) + "')";
            DataTable dtmodule = new DataTable();
            dtmodule = this.ptdb.GetDataTable(strsql);
        

            foreach (DataRow newrow in dtmodule.Rows)
            {
                moduleConfigInfo.ModuleGuid = Convert.ToString(newrow["MODULEGUID"]);
                moduleConfigInfo.ModuleName = Convert.ToString(newrow["MODULENAME"]);
                moduleConfigInfo.ModuleInfo = Convert.ToString(newrow["MOUDELINFO"]);
                moduleConfigInfo.ViewSubSysId = Convert.ToString(newrow["subsysid"]);
                // SendArgsType and ModuleType are converted here without the empty checks that
                // GetModuleConfigInfo makes, so a null cell throws.
                moduleConfigInfo.SendArgsType = Convert.ToInt32((newrow["SendArgsType"]));//启动参数传递方式               
                moduleConfigInfo.ModuleType = Convert.ToInt32((newrow["ModuleType"]));//启动模块的类型
                strsql = "select sysurltop from GTSUBSYSTEM t where subsysid='" + SafeSqlValue(moduleConfigInfo.ViewSubSysId) + "'";
                DataTable dtsub = new DataTable();
                dtsub = this.ptdb.GetDataTable(strsql);
                // sysurltop is read from the first row of the subsystem query, so a module whose
                // subsystem row is missing makes Rows[0] throw.
                string urls = dtsub.Rows[0][0].ToString();
                switch (moduleConfigInfo.ModuleType)
                {
                    case 1:
                        {
                            if (!Convert.ToString(newrow["STARTNAME"]).ToLower().Contains("http://"))
                            {
                                moduleConfigInfo.StartPath = urls + Convert.ToString(newrow["STARTNAME"]);
                            }
                            else
                            {
                                moduleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                            }

                            break;
                        }
                    case 2:
                        {
                            moduleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                            break;
                        }
                    case 4:
                        {
                            moduleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                            break;
                        }
                    default:
                        moduleConfigInfo.StartPath = Convert.ToString(newrow["STARTNAME"]);
                        break;
                }
                moduleConfigInfo.NameSpaceAndClass = Convert.ToString(newrow["namespaceAndClass"]);//命名空间+类名
                moduleConfigInfo.FunctionName = Convert.ToString(newrow["FuntionName"]);
                moduleConfigInfo.StartArgs = Convert.ToString(newrow["Args"]);
                moduleConfigInfo.NewProcess = Convert.ToString(newrow["Newprocess"]).Equals("1") ? true : false;//是否在同一个进程名称中启动
                moduleConfigInfo.HelpPagePath = Convert.ToString(newrow["MODULEHELPPAGE"]);//帮助信息
                moduleConfigInfo.CanRightLink = Convert.ToString(newrow["CANRIGHTLINK"]).Equals("1") ? true : false;//是否具有右连接
                moduleConfigInfo.RightLinkParams = Convert.ToString(newrow["RIGHTLINKPARA"]);//右连接参数
                moduleConfigInfo.CreateTime = string.IsNullOrEmpty(Convert.ToString(newrow["ADDDATE"])) ? DateTime.Now : Convert.ToDateTime(newrow["ADDDATE"]);
                moduleConfigInfo.DbConfigId = Convert.ToString(newrow["DBConfigID"]);
                moduleConfigInfo.Tag = Convert.ToString(newrow["Tag"]);
                moduleConfigInfo.IcoPath = Convert.ToString(newrow["ICO"]);
                if (newrow.Table.Columns.Contains("IsFromDB"))
                {
                    moduleConfigInfo.IsFromDB = Convert.ToString(newrow["IsFromDB"]).Equals("0") ? false : true;
                }
                if (!string.IsNullOrEmpty(newrow["FormViewType"].ToString()))
                {
                    if (newrow.Table.Columns.Contains("FormViewType"))
                    {
                        //视图状态
                        if (Convert.ToString(newrow["FormViewType"]).Equals("0") || Convert.ToString(newrow["FormViewType"]).Equals("2"))
                        {
                            moduleConfigInfo.IsFormViewState = false;
                        }
                        else
                        {
                            moduleConfigInfo.IsFormViewState = true;
                        }
                    }
                    if (newrow.Table.Columns.Contains("FormViewType"))
                    {
                        //弹出窗体
                        if (Convert.ToString(newrow["FormViewType"]).Equals("1") || Convert.ToString(newrow["FormViewType"]).Equals("2"))
                        {
                            moduleConfigInfo.IsFormShow = true;
                        }
                        else
                        {
                            moduleConfigInfo.IsFormShow = false;
                        }
                    }
                }
                else
                {
                    moduleConfigInfo.IsFormViewState = false;
                    moduleConfigInfo.IsFormShow = false;
                }
                if (!newrow["ModuleICO"].Equals(DBNull.Value))
                {
                    byte[] Imagebyte = (System.Byte[])(newrow["ModuleICO"]);
                    moduleConfigInfo.SetModuleImage(Imagebyte);
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(newrow["ICO"])) && Convert.ToString(newrow["ICO"]).ToLower().Contains("http://"))
                {
                    string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    WebClient client = new WebClient();
                    client.DownloadFile(Convert.ToString(newrow["ICO"]), tempPath);
                    byte[] Imagebyte = File.ReadAllBytes(tempPath);
                    moduleConfigInfo.SetModuleImage(Imagebyte);
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                }
            }
            return moduleConfigInfo;

            
        }

        public string GetGtStartmodule(string Type,string Value)
        {
            // Concatenates startmodules from every GTSTARTMODULES row with this type and value, in
            // result order and with no separator. No matching row gives an empty string.
            string ca = "";
            string sql = "select startmodules from GTSTARTMODULES where type='" + SafeSqlValue(Type) + "' and value='" + SafeSqlValue(Value) + "'";
            DataTable dt = new DataTable();
            dt = this.ptdb.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                ca = ca + dr["startmodules"].ToString();
            }
            return ca;
        }

        #endregion
    }
}
