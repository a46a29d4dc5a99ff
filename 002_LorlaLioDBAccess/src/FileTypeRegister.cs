using System;
using Microsoft.Win32;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 文件类型关联注册：在HKEY_CLASSES_ROOT下登记扩展名、说明、图标及打开命令
    /// </summary>
    public static class FileTypeRegister
    {
        /// <summary>
        /// 获取扩展名的注册信息
        /// </summary>
        /// <param name="extendName">扩展名，如“.bdsql”</param>
        /// <returns>注册信息，尚未注册时返回null</returns>
        public static FileTypeRegInfo GetFileTypeRegInfo(string extendName)
        {
            string relationName = GetRelationName(extendName);
            if (relationName == "") return null;
            using (RegistryKey relationKey = Registry.ClassesRoot.OpenSubKey(relationName))
            {
                if (relationKey == null) return null;
                FileTypeRegInfo regInfo = new FileTypeRegInfo(extendName);
                regInfo.Description = Convert.ToString(relationKey.GetValue("", ""));
                using (RegistryKey iconKey = relationKey.OpenSubKey("DefaultIcon"))
                {
                    if (iconKey != null) regInfo.IcoPath = Convert.ToString(iconKey.GetValue("", ""));
                }
                using (RegistryKey commandKey = relationKey.OpenSubKey(@"shell\open\command"))
                {
                    if (commandKey != null) regInfo.ExePath = GetExePath(Convert.ToString(commandKey.GetValue("", "")));
                }
                return regInfo;
            }
        }

        /// <summary>
        /// 注册文件类型关联
        /// </summary>
        /// <param name="regInfo">注册信息</param>
        /// <returns>是否成功（无权限写注册表时为false）</returns>
        public static bool RegisterFileType(FileTypeRegInfo regInfo)
        {
            try
            {
                string relationName = regInfo.ExtendName.TrimStart('.').ToLower() + "file";
                using (RegistryKey extKey = Registry.ClassesRoot.CreateSubKey(regInfo.ExtendName))
                {
                    extKey.SetValue("", relationName);
                }
                using (RegistryKey relationKey = Registry.ClassesRoot.CreateSubKey(relationName))
                {
                    relationKey.SetValue("", regInfo.Description);
                    using (RegistryKey iconKey = relationKey.CreateSubKey("DefaultIcon"))
                    {
                        iconKey.SetValue("", regInfo.IcoPath);
                    }
                    using (RegistryKey commandKey = relationKey.CreateSubKey(@"shell\open\command"))
                    {
                        commandKey.SetValue("", "\"" + regInfo.ExePath + "\" \"%1\"");
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 更新已注册文件类型的说明、图标及打开程序
        /// </summary>
        /// <param name="regInfo">注册信息</param>
        /// <returns>是否成功</returns>
        public static bool UpdateFileTypeRegInfo(FileTypeRegInfo regInfo)
        {
            // Registration writes every value, so updating is the same operation.
            return RegisterFileType(regInfo);
        }

        /// <summary>
        /// 扩展名对应的类型名（HKEY_CLASSES_ROOT\.ext的默认值），未注册时为空串
        /// </summary>
        private static string GetRelationName(string extendName)
        {
            using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(extendName))
            {
                if (extKey == null) return "";
                return Convert.ToString(extKey.GetValue("", ""));
            }
        }

        /// <summary>
        /// 从打开命令（"exe" "%1" 或 exe %1）中取出程序路径
        /// </summary>
        private static string GetExePath(string command)
        {
            command = command.Trim();
            if (command.StartsWith("\""))
            {
                int endIndex = command.IndexOf('"', 1);
                return endIndex > 0 ? command.Substring(1, endIndex - 1) : command.Substring(1);
            }
            int argIndex = command.IndexOf(" %1");
            return argIndex >= 0 ? command.Substring(0, argIndex) : command;
        }
    }
}
