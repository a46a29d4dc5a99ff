/*
 * Entry point that turns on visual styles, then runs a Form1 built with its default settings until
 * the window closes.
 */
using System;
using System.Windows.Forms;
using LorlaLio.PTApi;

namespace Launcher
{
    static class  AppStarter
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
