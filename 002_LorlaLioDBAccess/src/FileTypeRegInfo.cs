using System;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 文件类型注册信息（扩展名、说明、打开程序、图标）
    /// </summary>
    public class FileTypeRegInfo
    {
        /// <summary>
        /// 扩展名，如“.bdsql”
        /// </summary>
        public string ExtendName;

        /// <summary>
        /// 文件类型说明
        /// </summary>
        public string Description = "";

        /// <summary>
        /// 打开该类型文件的程序路径
        /// </summary>
        public string ExePath = "";

        /// <summary>
        /// 该类型文件的图标路径
        /// </summary>
        public string IcoPath = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="extendName">扩展名，如“.bdsql”</param>
        public FileTypeRegInfo(string extendName)
        {
            ExtendName = extendName;
        }
    }
}
