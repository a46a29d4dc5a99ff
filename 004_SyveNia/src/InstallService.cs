using System.Collections;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;

namespace SyveNia
{
    /// <summary>
    /// 系统服务的安装、卸载及安装状态检查
    /// </summary>
    public class InstallService
    {
        private string strServiceName = "";
        private string strStartupPath = "";

        public InstallService(string ServiceName, string StartupPath)
        {
            strServiceName = ServiceName;
            strStartupPath = StartupPath;
        }

        //服务是否已安装(已安装的服务在注册表的服务键下有同名子键)
        public bool ServiceIsExisted()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + strServiceName))
            {
                return key != null;
            }
        }

        //安装服务,exe 为服务程序(相对程序目录)
        public void InstallServiceFunction(IDictionary stateSaver, string exe)
        {
            using (AssemblyInstaller installer = new AssemblyInstaller())
            {
                installer.UseNewContext = true;
                installer.Path = Path.Combine(strStartupPath, exe);
                installer.Install(stateSaver);
                installer.Commit(stateSaver);
            }
        }

        //卸载服务
        public void UnInstallService(string exe)
        {
            using (AssemblyInstaller installer = new AssemblyInstaller())
            {
                installer.UseNewContext = true;
                installer.Path = Path.Combine(strStartupPath, exe);
                installer.Uninstall(null);
            }
        }
    }
}
