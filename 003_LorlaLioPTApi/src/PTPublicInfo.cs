/*
 * Carries the session-wide platform context: the signed-in user and unit, connection strings and
 * kinds for the current, platform and temporary databases, the active subsystem and module, and
 * local host details. The constructor fills most text fields with empty strings and looks up the
 * local addresses. Copy builds a second instance that shares most object references with the
 * source. Static helpers read the local address list, this assembly's directory and an adapter MAC
 * address, and start a new instance of the application. InsertSysLog hands a log entry to
 * PtLogClass and picks its constructor by whether a platform connection string is set.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using LorlaLio.DBAccess;

namespace LorlaLio.PTApi
{
    [Serializable]
    public class PTPublicInfo
    {
        #region 属性设置          
        /// <summary>
        /// 主窗体
        /// </summary>
        public Form MainForm;

        /// <summary>
        /// 当前模板编码
        /// </summary>
        public string TemplateId;

        /// <summary>
        /// 用户工号
        /// </summary>
        public string LoginName;

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName;

        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPwdStr;       

        /// <summary>
        /// 所属单位编码
        /// </summary>
        public string UnitCode;

        /// <summary>
        /// 所属单位名称
        /// </summary>
        public string UnitName;

        /// <summary>
        /// 所属部门
        /// </summary>
        public string DepartmentName;

        /// <summary>
        /// 当前数据库类型
        /// </summary>
        public DBKind curDBKind;

        /// <summary>
        /// 当前数据库连接字符串
        /// </summary>
        public string ConnStr;

        /// <summary>
        /// 配置数据库中平台库数据库类型
        /// </summary>
        public DBKind PTDBKind;

        /// <summary>
        /// 配置数据库中平台库连接字符串
        /// </summary>
        public string PTConnStr;
        
        /// <summary>
        /// 平台临时库数据库类型
        /// </summary>
        public DBKind PTTempDBKind;

        /// <summary>
        /// 平台临时库数据库连接串
        /// </summary>
        public string PTTempConnStr;

        /// <summary>
        /// 当前子系统
        /// </summary>
        public string SubSysID;

        /// <summary>
        /// 当前系统模块
        /// </summary>
        public string ModuleID;

        /// <summary>
        /// 当前应用系统
        /// </summary>
        public string NodeGuid;

        /// <summary>
        /// 存储外部传入参数，同一进程范围内需要使用公共参数时使用
        /// 注意：应用程序不要自行销毁其中对象
        /// </summary>
        public Hashtable CommonInfo;

        /// <summary>
        /// 是否处理调试状态
        /// false：否；		
        /// true：是,（调试状态下，代码不需要做登录验证；不需要对数据库表结构做业务校验）
        /// </summary>
        public bool DebugState;

        /// <summary>
        /// 用来传递临时DataTable
        /// </summary>
        public object Tag;

        /// <summary>
        /// 外部传进的参数
        /// </summary>
        public string Args;

        /// <summary>
        /// 本地IP地址
        /// </summary>
        public string LocalIP;

        /// <summary>
        /// 用户编号
        /// </summary>
        public long UserId;

        /// <summary>
        /// 所有的本地IP地址,用逗号分割
        /// </summary>
        public string AllLoaclIp;

        /// <summary>
        /// 本机名称
        /// </summary>
        public string LocalHostName;

        /// <summary>
        /// 宿主父窗口
        /// </summary>
        public IWin32Window ParentControl;

        /// <summary>
        /// 应用系统配置文件 相对 C:\LorlaLio\Data\System\SetUp 目录
        /// </summary>        
        public string SystemSetUpFileName;

        /// <summary>
        ///调用平台基础服务容器的模块标题
        /// </summary>
        public string CurModuleTitile;

        /// <summary>
        /// 平台mdb库的信息
        /// </summary>
        public PtViewProgectInfo m_PtViewProgectInfo;

        /// <summary>
        /// 连接数据库的配置信息
        /// </summary>
        public DbConfigInfo m_DbConfigInfo;

        /// <summary>
        /// 模块的Tab页面集合
        /// </summary>
        public List<ModuleConfigInfo> ModuleTabPage;
        #endregion

        /// <summary>
        /// Fields not set here keep their type default, which is null for DepartmentName,
        /// UserPwdStr, NodeGuid and PTTempConnStr. UserId starts at 1, and both curDBKind and
        /// PTDBKind start as SQLServer.
        /// </summary>
        public PTPublicInfo() 
        {
            this.TemplateId = "";
            this.CommonInfo = new Hashtable();
            this.LocalIP = "";
            this.UserId = 1;
            // AllLoaclIp must be set before the lookup below, because GetLocalIp appends to the
            // string it receives rather than replacing it.
            this.AllLoaclIp = "";
            this.LocalHostName = "";
            this.SystemSetUpFileName = "";
            this.CurModuleTitile = "";
            this.m_DbConfigInfo = new DbConfigInfo();
            this.ModuleTabPage = new List<ModuleConfigInfo>();
            LoginName = "";
            UserName = "";            
            UnitCode = "";
            UnitName = "";
            curDBKind = DBKind.SQLServer;
            ConnStr = "";
            PTDBKind = DBKind.SQLServer;
            PTConnStr = "";
            SubSysID = "";
            ModuleID = "";
            Tag = null;
            Args = "";
            // Replaces the empty LocalIP set above with the first short address found and fills
            // AllLoaclIp as a side effect.
            LocalIP = PTPublicInfo.GetLocalIp(ref AllLoaclIp);
        }

        public static string GetLocalIp(ref string m_AllLoaclIp)
        {
            string HostIP = "";
            System.Net.IPAddress[] addrlist = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            foreach (System.Net.IPAddress ipaddress in addrlist)
            {
                if (ipaddress.ToString().Length <= 15)
                {
                    if (String.IsNullOrEmpty(HostIP))
                    {
                        HostIP = ipaddress.ToString();
                    }
                    m_AllLoaclIp = m_AllLoaclIp + ipaddress.ToString() + ",";                    
                }
            }
            // Removes the comma that the loop leaves after the last appended address.
            m_AllLoaclIp = m_AllLoaclIp.TrimEnd(new char[] { ',' });
            return HostIP;
        }

        /// <summary>
        /// The result shares CommonInfo, ModuleTabPage, Tag, MainForm and ParentControl with this
        /// instance, so changes to those objects show through both. m_DbConfigInfo is instead
        /// replaced by whatever DbConfigInfo.Copy returns.
        /// </summary>
        public PTPublicInfo Copy()
        {
            // The constructor runs another address lookup here. The LocalIP and AllLoaclIp it
            // produces are then overwritten with the source's values below.
            PTPublicInfo retInfo = new PTPublicInfo();
            retInfo.Args = this.Args;
            retInfo.ConnStr = this.ConnStr;
            retInfo.curDBKind = this.curDBKind;
            retInfo.LoginName = this.LoginName;
            retInfo.MainForm = this.MainForm;
            retInfo.UserPwdStr = this.UserPwdStr;
            retInfo.ModuleID = this.ModuleID;
            retInfo.NodeGuid = this.NodeGuid;
            retInfo.SubSysID = this.SubSysID;
            retInfo.CommonInfo = this.CommonInfo;
            retInfo.PTConnStr = this.PTConnStr;
            retInfo.PTDBKind = this.PTDBKind;
            retInfo.PTTempConnStr = this.PTTempConnStr;
            retInfo.PTTempDBKind = this.PTTempDBKind;
            retInfo.SubSysID = this.SubSysID;
            retInfo.DebugState = this.DebugState;
            retInfo.Tag = this.Tag;
            retInfo.TemplateId = this.TemplateId;
            retInfo.UnitCode = this.UnitCode;
            retInfo.UnitName = this.UnitName;
            retInfo.UserName = this.UserName;
            retInfo.LocalHostName = this.LocalHostName;
            retInfo.LocalIP = this.LocalIP;
            retInfo.SystemSetUpFileName = this.SystemSetUpFileName;
            retInfo.m_DbConfigInfo = this.m_DbConfigInfo.Copy();
            retInfo.AllLoaclIp = this.AllLoaclIp;
            retInfo.ModuleTabPage = this.ModuleTabPage;
            retInfo.UserId = this.UserId;
            retInfo.DepartmentName = this.DepartmentName;
            retInfo.ParentControl = this.ParentControl;
            retInfo.CurModuleTitile = this.CurModuleTitile;
            retInfo.m_PtViewProgectInfo = this.m_PtViewProgectInfo;
            return retInfo;
        }

        /// <summary>
        /// Cached after the first call, so later calls return the same directory without reading
        /// the assembly location again.
        /// </summary>
        static string sglCurrentRunPath = "";
        public static string GetCurRunPath()
        {
            if (String.IsNullOrEmpty(sglCurrentRunPath))
            {
                string strPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                strPath = new Uri(strPath).LocalPath.Replace('\\', '/');
                string[] arrPath = strPath.Split('/');
                string strProjectPath = "";
                // Rejoins every segment except the last, which is the file name, with a separator
                // after each. C:/App/bin/PTApi.dll gives C:/App/bin/, which becomes C:\App\bin\ on
                // Windows. This is the directory of this assembly, which need not be that of the
                // running executable.
                for (int i = 0; i < arrPath.Length - 1; i++)
                {
                    strProjectPath += arrPath[i] + "/";
                }
                strProjectPath = strProjectPath.Replace('/', System.IO.Path.DirectorySeparatorChar);
                sglCurrentRunPath = strProjectPath;
            }
            return sglCurrentRunPath;
        }

        /// <summary>
        /// 获取本机的硬件号
        /// </summary>
        /// <returns></returns>
        public static string GetNetCardMacAddress()
        {
            System.Management.ManagementClass mc;
            System.Management.ManagementObjectCollection moc;
            try
            {
                mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = mc.GetInstances();
                string MACAddress = "";
                // When several adapters have IP enabled, the last one enumerated wins. With none,
                // the result stays empty.
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (((bool)mo["IPEnabled"]) == true)
                    {
                        MACAddress = mo["MacAddress"].ToString();
                    }
                }
                return MACAddress;
            }
            catch (Exception)
            {
                return "";
            }          
        }

        //重启窗体
        public static void RestartApp()
        {
            string commandLine = Environment.CommandLine;
            string[] args = Environment.GetCommandLineArgs();
            string strPath = "";
            foreach (string str in args)
            {
                if (!str.Contains("/UserName:") && !str.Contains("/PwdStr:"))
                {
                    strPath = strPath + " " + str;
                }
            }
            // Starts the running executable again with no arguments set on the start info. The
            // current process keeps running after this returns.
            System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo();
            Info.FileName = Application.ExecutablePath;
            Info.UseShellExecute = false;
            System.Diagnostics.Process.Start(Info);
        }

        public void InsertSysLog(LogInfoStruct m_LogInfoStruct)
        {
            // Without a platform connection string, the logger is built from the login name alone;
            // otherwise it receives this whole context object.
            if (String.IsNullOrEmpty(this.PTConnStr))
            {
                PtLogClass m_PtLogClass = new PtLogClass(this.LoginName);
                m_PtLogClass.InsertSysLog(m_LogInfoStruct);
            }
            else 
            {
                PtLogClass m_PtLogClass = new PtLogClass(this);
                m_PtLogClass.InsertSysLog(m_LogInfoStruct);
            }
        }
    }
}
