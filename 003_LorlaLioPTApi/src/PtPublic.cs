/*
 * Static helpers for the API: a debug log that writes only when its file already exists, and a
 * database factory with a fallback configuration. It also has a converter that maps each character
 * of a string to a short code, and a routine that forces garbage collection and trims the working
 * set. The helpers share no state except the cached log path.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaLio.PTApi
{
    public class PtPublic
    {
        #region 自定义函数
        private static string m_DebugLogFile = "";
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
        /// <summary>
        /// 记录SQL日志
        /// </summary>
        /// <param name="SQL"></param>
        public static void AddDebugInfo(string SQL)
        {
            // The file name is joined by plain concatenation, so any separator has to be at the
            // end of the run path.
            if (string.IsNullOrEmpty(m_DebugLogFile))
            {
                m_DebugLogFile = PTPublicInfo.GetCurRunPath() + "debug.txt";
            }
            // Creating debug.txt switches logging on. While the file is absent, the message is
            // dropped and no file is created.
            if (!File.Exists(m_DebugLogFile))
            {
                return;
            }
            AppLog.WirteLog(m_DebugLogFile, SQL);
        }
        #endregion

        #region 获此业务数据库连接对象
        /// <summary>
        /// 获此业务数据库连接对象
        /// </summary>
        /// <returns></returns>
        public static LorlaLio.DBAccess.DBAccessEx GetPtDb()
        {
            OPPTConfigFileClass configFile = new OPPTConfigFileClass();
            // Starts as Oracle and is passed by ref, so each config call can change the kind used
            // for the connection that follows.
            LorlaLio.DBAccess.DBKind dbKind = LorlaLio.DBAccess.DBKind.Oracle;
            string sqlFile = Path.Combine(PTPublicInfo.GetCurRunPath(), @"SqlFile\PTInterface.hwSql");
            string dbConfig = configFile.GetTempDBConfig(ref dbKind);
            LorlaLio.DBAccess.DBAccessEx db = null;
            if (File.Exists(sqlFile))
            {
                db = new LorlaLio.DBAccess.DBAccessEx(sqlFile, dbKind, dbConfig);
            }
            else
            {
                db = new LorlaLio.DBAccess.DBAccessEx(dbKind, dbConfig);
            }
            // The temporary config is tried first. If it is empty, short-circuiting skips
            // OpenConnection and the current config is used, which also happens when opening
            // fails. On this fallback path the new object is returned unopened.
            if (string.IsNullOrEmpty(dbConfig) || !db.OpenConnection())
            {
                dbConfig = configFile.GetCurDBConfig(ref dbKind);
                if (File.Exists(sqlFile))
                {
                    db = new LorlaLio.DBAccess.DBAccessEx(sqlFile, dbKind, dbConfig);
                }
                else
                {
                    db = new LorlaLio.DBAccess.DBAccessEx(dbKind, dbConfig);
                }
            }

            return db;
        }
        #endregion

        #region 方法1
        /// <summary>
        /// Reads the first two bytes of m under the process's default encoding as code = first byte
        /// * 256 + second byte, then matches the code against ascending upper bounds. For example,
        /// 45300 is not below 45253 but is below 45761, so it gives "b". Input shorter than two
        /// bytes, or codes below 45217 or from 55290 up, give "*". The letters i, u and v are never
        /// returned.
        /// </summary>
        private static string getStrPYFirstWord(string m)
        {
            if (m.Trim() == "")
            {
                return "";
            }
            byte[] bytes = new byte[2];
            bytes = System.Text.Encoding.Default.GetBytes(m);
            if (bytes.Length < 2)
            {
                return "*";
            }
            int code = (short)(bytes[0]) * 256 + bytes[1];
            if (code >= 45217)
            {
                if (code < 45253) { return "a"; }
                else if (code < 45761) { return "b"; }
                else if (code < 46318) { return "c"; }
                else if (code < 46826) { return "d"; }
                else if (code < 47010) { return "e"; }
                else if (code < 47297) { return "f"; }
                else if (code < 47614) { return "g"; }
                else if (code < 48119) { return "h"; }
                else if (code < 49062) { return "j"; }
                else if (code < 49324) { return "k"; }
                else if (code < 49896) { return "l"; }
                else if (code < 50371) { return "m"; }
                else if (code < 50614) { return "n"; }
                else if (code < 50622) { return "o"; }
                else if (code < 50906) { return "p"; }
                else if (code < 51387) { return "q"; }
                else if (code < 51446) { return "r"; }
                else if (code < 52218) { return "s"; }
                else if (code < 52698) { return "t"; }
                else if (code < 52980) { return "w"; }
                else if (code < 53689) { return "x"; }
                else if (code < 54481) { return "y"; }
                else if (code < 55290) { return "z"; }
            }
            return "*";
        }
        /// <summary>
        /// Copies printable ASCII from 33 to 126 unchanged and sends every other character through
        /// getStrPYFirstWord. So "A b" becomes "Ab", because the space maps to an empty string. str
        /// must not be null.
        /// </summary>
        public static string GetPYString(string str)
        {
            if (str.Trim() == "")
            {
                return "";
            }
            string result = "";
            char ch;
            foreach (char item in str)
            {
                ch = item;
                if ((int)ch >= 33 && (int)ch <= 126)
                {
                    result += ch.ToString();
                }
                else
                {
                    result += getStrPYFirstWord(ch.ToString());
                }
            }
            return result;
        }
        #endregion

        #region 方法2
        /// <summary>
        /// Collects, waits for pending finalizers, then collects again so that objects released by
        /// finalizers are reclaimed. The finalizer of m is suppressed, so m must not be null.
        /// </summary>
        private static void CollectGarbage(Object m)
        {
            System.GC.Collect();
            System.GC.SuppressFinalize(m);
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }
        
        
        /// <summary> 
        /// 释放内存 
        /// </summary> 
        /// <param name="ThisForm"></param> 
        public static void FlushMemory(Object ThisForm)
        {
            CollectGarbage(ThisForm);
            // Passing -1 for both sizes asks Windows to trim the process working set. The call is
            // made only on the NT platform.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
        #endregion
    }
}
