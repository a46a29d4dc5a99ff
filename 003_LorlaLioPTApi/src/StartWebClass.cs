/*
 * Hands a page or command string to a browser process, either by sending it to a running
 * instance's main window as a WM_COPYDATA message or by starting a process with the string. The
 * first overload finds the browser by process name, then restores and focuses its window after
 * sending. If no instance is running, it launches the executable from the current run path, or
 * lets the shell open the string when that file is missing. The second overload sends to a given
 * process id and reports every failure as one exception; both overloads return the Process they
 * used.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;


namespace LorlaLio.PTApi
{
    public class StartWebClass
    {
        /// <summary>
        /// Brings the browser window to the front after it has been restored.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Overload taking COPYDATASTRUCT by reference, so the string can be passed to another
        /// process's window.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(
            int hWnd, // handle to destination window 
            int Msg, // message 
            int wParam, // first message parameter 
            ref BasicForm.COPYDATASTRUCT lParam // second message parameter 
            );
        /// <summary>
        /// Plain integer overload, used for the system command that restores the window.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(
            IntPtr hWnd, // handle to destination window 
            int Msg, // message 
            int wParam, // first message parameter 
            int lParam // second message parameter 
            );
        public StartWebClass()
        {
        }


        /// <summary>
        /// 通过传递的messagestr对象打开监测页面
        /// </summary>
        /// <param name="messagestr">待打开的页面名称</param>
        /// <param name="SendMsgFunction">该函数尽量少用，只能打开本地的网页，和根据进程ID寻找窗体，扩展性较差！</param>
        public Process SendMsgFunction(string messagestr)
        {
            Process p = null;            
            //查找所有的名为“汉威浏览器”进程
            Process[] aProcesses = Process.GetProcessesByName("汉威浏览器");
            // When several processes have that name, only the first one returned is used.
            if (aProcesses.Length > 0)//如果存在找到的话 
            {
                IntPtr hWnd = aProcesses[0].MainWindowHandle;//获取主窗体句柄 
                p = aProcesses[0];


                //打开参数为Test.html的网页，通过浏览器启动页面的方法 
                byte[] b = System.Text.Encoding.Default.GetBytes(messagestr);//获取要发送的字符串参数 

                int length = b.Length;
                BasicForm.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)100; // the value that identifies the application E，这里发送送任意值都可以 
                cds.lpData = messagestr;
                // cbData is the byte count of the string in the system default encoding plus one
                // for a terminating zero; for "abc" that is 3 + 1 = 4.
                cds.cbData = length + 1; // set the length of the string 
                // 0x004a is WM_COPYDATA; SendMessage waits until the target window has handled it.
                SendMessage((int)hWnd, 0x004a, 0, ref cds);

                // 0x112 with 0xF120 is WM_SYSCOMMAND with SC_RESTORE, which restores a minimized
                // window before it is brought forward.
                SendMessage(hWnd, 0x112, 0xF120, 0);
                SetForegroundWindow(hWnd);
            }
            else
            {
                // With no running instance, the executable is looked up under the current run path
                // and started with the string as its command-line arguments.
                string bAppPath = Path.Combine(PTPublicInfo.GetCurRunPath(), @"汉威浏览器.exe");
                if (File.Exists(bAppPath))
                {
                    Process anewProcess = new Process();
                    if (bAppPath != null && bAppPath != "")
                    {
                        anewProcess.StartInfo.FileName = bAppPath;
                        anewProcess.StartInfo.Arguments = messagestr;
                        anewProcess.Start();
                        p = anewProcess;
                    }
                }
                else
                {
                    // Without the executable, Process.Start opens the string with the shell's
                    // default handler and may return null when no new process is started.
                    p = Process.Start(messagestr);//打开用户自定义的网页！包括动态网页等等，该方法可以打开任意的文件！
                }
                
            }
            return p;
        }

        public Process SendMsgFunction(string messagestr, int ProcessId)
        {
            try
            {
                //打开参数为Test.html的网页，通过浏览器启动页面的方法 
                byte[] b = System.Text.Encoding.Default.GetBytes(messagestr);//获取要发送的字符串参数 
                
                // GetProcessById throws for an unknown or exited id. That error and any other
                // failure here become the same message about an invalid process id.
                Process pro = Process.GetProcessById(ProcessId);

                IntPtr hWnd = pro.MainWindowHandle;//获取主窗体句柄 

                int length = b.Length;
                BasicForm.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)100; // the value that identifies the application E，这里发送送任意值都可以 
                cds.lpData = messagestr;
                cds.cbData = length + 1; // set the length of the string 
                SendMessage((int)hWnd, 0x004a, 0, ref cds);

                return pro;
            }
            catch (Exception)
            {

                throw new Exception("进程id不正确，获取不到正确的平台进程！");
            }
        }
    
    }
}
