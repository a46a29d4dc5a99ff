using LorlaLio.DBAccess;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// 平台保存的密码用默认密钥加密与解密（DES，Base64保存）
    /// </summary>
    public static class EncryptLibrary
    {
        private const string DefaultKey = "LorlaLio";

        public static string EncryptDefault(string SourceStr)
        {
            return ADBOperation.EncryptDES(SourceStr, DefaultKey);
        }

        /// <summary>
        /// 不是密文时返回原串
        /// </summary>
        public static string DecryptDefault(string SourceStr)
        {
            return ADBOperation.DecryptDES(SourceStr, DefaultKey);
        }
    }
}
