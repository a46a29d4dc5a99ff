/*
 * Starts the WinForms application as a single instance. Before creating MainForm, it looks for
 * another process with the same process name. If one qualifies, it shows a notice and brings that
 * process's main window forward instead of starting a second copy. ShowWindowAsync and
 * SetForegroundWindow are Win32 calls made from User32.dll through P/Invoke.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Reflection;
using System.Configuration.Install;

namespace SyveNia
{
    static class Program
    {
        #region 单实例化处理
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool ShowWindowAsync(
            IntPtr hWnd,//窗口句柄
            int cmdShow);//窗口状态

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetForegroundWindow(
            IntPtr hWnd//窗口句柄
            ); //窗口显示到最前端

        /// <summary>
        /// The value 1 passed below is the Win32 SW_SHOWNORMAL command, which restores a minimized
        /// window before it is raised to the front.
        /// </summary>
        private static void HandleRunningInstance(Process instance)
        {
            //将主窗口显示出来,这里是显示一个最小化后的窗口
            ShowWindowAsync(instance.MainWindowHandle, 1);
            //将程序显示到最前端
            SetForegroundWindow(instance.MainWindowHandle);
        }
        /// <summary>
        /// Returns the first same-named process whose ID differs from the current one, provided the
        /// path comparison inside the loop holds; null means no such process was found.
        /// </summary>
        private static Process RuningInstance()
        {
            //得到当前进程
            Process currentProcess = Process.GetCurrentProcess();
            //得到名称相同的进程实例
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process process in processes)
            {
                if (process.Id != currentProcess.Id)//这里表示如果进程ID不相同则进程是重复的
                {
                    //这里的FileName是获得当前进程主模块的文件名，
                    //而EntryAssemblyLocation是获得程序集清单的路径的主模块的文件名
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "//") == currentProcess.MainModule.FileName)
                    {
                        return process;
                    }
                }
            }
            return null;//表示没有其他进程实例在运行
        }
        #endregion

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual-style and text-rendering settings must be applied before any window is
            // created, because SetCompatibleTextRenderingDefault throws after that point.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The check runs before Application.Run, so a second launch never constructs MainForm.
            Process curRuningInstance = RuningInstance();
            if (curRuningInstance == null)
            {
                Application.Run(new MainForm());
            }
            else
            {
                MessageBox.Show("程序已开启......");
                HandleRunningInstance(curRuningInstance);
            }
        }
    }
}
