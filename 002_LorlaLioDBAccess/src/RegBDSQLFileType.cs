/*
 * Keeps the .bdsql file extension associated with the running executable. RegCheck asks
 * FileTypeRegister for the current .bdsql record; when none is returned it registers one, and when
 * the recorded executable path differs from Application.ExecutablePath it updates the record. Both
 * paths build the same description, executable path and icon path.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 实现软件注册SQL文件存储格式
    /// </summary>
    public class RegBDSQLFileType
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public RegBDSQLFileType()
        {

        }
        /// <summary>
        /// 实现SQLl文件注册
        /// </summary>
        public void RegCheck()
        {
            string CurExePath = Application.ExecutablePath;
            FileTypeRegInfo curRegInfo = FileTypeRegister.GetFileTypeRegInfo(".bdsql");
            if (curRegInfo == null)
            {
                //没有此类型的纪录，需要重新增加
                this.AddRegBDSQLFile();
            }
            else
            {
                //存在关联记录
                string RegPath = curRegInfo.ExePath.Trim().ToLower();
                //获取当前是否存在正确的关联纪录
                CurExePath = CurExePath.ToLower().Trim();
                // Both paths are trimmed and lower-cased, so a difference only in letter case or
                // surrounding spaces counts as a match.
                if (RegPath == CurExePath)
                    return;
                //更新此记录
                this.UpdateRegBDSQLFile();
            }
        }
        /// <summary>
        /// 实现指定关联文件
        /// </summary>
        private void AddRegBDSQLFile()
        {
            FileTypeRegInfo newRegInfo = new FileTypeRegInfo(".bdsql");
            newRegInfo.Description = "星图SQL存储文件";
            newRegInfo.ExePath = Application.ExecutablePath;
            //简单关联解决方案，增强版，考虑到，windows保持唯一的文件
            string winDir = Environment.SystemDirectory.ToString();//获取windows系统目录所在位置
            // The icon path points at bd.ico in the Windows system directory; this class neither
            // creates nor checks that file.
            string maxPath = winDir + "\\bd.ico";
            newRegInfo.IcoPath = maxPath;
            FileTypeRegister.RegisterFileType(newRegInfo);
        }
        /// <summary>
        /// 更新指定文件关联
        /// </summary>
        private void UpdateRegBDSQLFile()
        {
            // Builds the same record as AddRegBDSQLFile and passes it to the update call instead
            // of the register call.
            FileTypeRegInfo newRegInfo = new FileTypeRegInfo(".bdsql");
            newRegInfo.Description = "星图SQL存储文件";
            newRegInfo.ExePath = Application.ExecutablePath;
            //简单关联解决方案，增强版，考虑到，windows保持唯一的文件
            string winDir = Environment.SystemDirectory.ToString();//获取windows系统目录所在位置
            string maxPath = winDir + "\\bd.ico";
            newRegInfo.IcoPath = maxPath;
            FileTypeRegister.UpdateFileTypeRegInfo(newRegInfo);
        }
        /// <summary>
        ///删除注册
        /// </summary>
        private void DelReg()
        {

        }
    }
}
