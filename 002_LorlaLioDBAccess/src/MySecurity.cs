using System;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 连接配置文件字段的加密与解密（DES，Base64保存）
    /// </summary>
    public static class MySecurity
    {
        private const string SecurityKey = "LorlaLio";

        /// <summary>
        /// 加密字符串，空串保持为空串
        /// </summary>
        public static string SEncryptString(string SourceStr)
        {
            if (string.IsNullOrEmpty(SourceStr))
                return "";
            return ADBOperation.EncryptDES(SourceStr, SecurityKey);
        }

        /// <summary>
        /// 解密字符串，不是密文（如默认的明文值）时返回原串
        /// </summary>
        public static string SDecryptString(string SourceStr)
        {
            if (string.IsNullOrEmpty(SourceStr))
                return "";
            return ADBOperation.DecryptDES(SourceStr, SecurityKey);
        }
    }
}
