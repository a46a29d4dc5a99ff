/*
 * Links the .bddb file extension to the running executable. It registers the extension when no
 * link exists and rewrites the link when the registered executable path differs from the current
 * one. Both paths build the same FileTypeRegInfo with a fixed description,
 * Application.ExecutablePath and an icon named bd.ico in the system directory, and pass it to
 * FileTypeRegister.
 */
using System;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    //注册bddb扩展名

    public class RegBDDBFileType
    {
        //构造
        public RegBDDBFileType()
        { 
        
        }

        //注册并检查
        public void RegCheck()
        {
             //--注册扩展名---
             string ExePath = Application.ExecutablePath;

            //--查询图标文件是否存在---
             FileTypeRegInfo myTypeInfo = FileTypeRegister.GetFileTypeRegInfo(".bddb");
             // A null lookup result means the extension has no registration yet.
             if (myTypeInfo == null)
             {
                 RegFiletype();
             }
             else 
             {
                 //--获取已经注册的图标文件路径---
                 string RegPath = myTypeInfo.ExePath.Trim().ToLower();
                 //--当前图标文件路径---
                 ExePath = ExePath.ToLower().Trim();
                 //--如果已经存在并且路径相同，则不进行重新注册---
                 if (RegPath == ExePath)
                 {
                     // Paths are compared after trimming and lowercasing, so "C:\App\Tool.exe "
                     // and "c:\app\tool.exe" count as the same and nothing is rewritten.
                     return;
                 }
                 else 
                 {
                     //--文件名及路径不同，强制注册
                     UpdateReg();
                 }
             }

          
        }

        //注册“.bddb”扩展名
        private void RegFiletype()
        {
            FileTypeRegInfo bdtypeReg = new FileTypeRegInfo(".bddb");
            bdtypeReg.Description = "星桥内部文件格式";
            bdtypeReg.ExePath = Application.ExecutablePath;
            string WinDir = System.Environment.SystemDirectory.ToString();
            // The icon path is only built, not checked, so the registration points at this file
            // whether or not it exists.
            string fiename = WinDir+"\\bd.ico";
          
            bdtypeReg.IcoPath = fiename;
            FileTypeRegister.RegisterFileType(bdtypeReg);

        }

        //更新注册信息
        private void UpdateReg()
        {
            FileTypeRegInfo bdtypeReg = new FileTypeRegInfo(".bddb");
            bdtypeReg.Description = "星桥内部文件格式";
            bdtypeReg.ExePath = Application.ExecutablePath;

            string WinDir = System.Environment.SystemDirectory.ToString();
            string fiename = WinDir + "\\bd.ico";

            bdtypeReg.IcoPath = fiename;
         
            FileTypeRegister.UpdateFileTypeRegInfo(bdtypeReg);
        }

        //取消注册
        private void UnRegFileType()
        { 
            
        
        }
    }
}
