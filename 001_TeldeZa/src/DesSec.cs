using LorlaLio.DBAccess;

namespace TeldeZa
{
    /// <summary>
    /// 字符串的DES加密与解密（Base64保存，不含'|'、','、';'）
    /// </summary>
    public static class DesSec
    {
        private const string SecKey = "TeldeZa!";

        public static string Encrypt(string Str)
        {
            return ADBOperation.EncryptDES(Str, SecKey);
        }

        /// <summary>
        /// 不是密文时返回原串
        /// </summary>
        public static string Decrypt(string Str)
        {
            return ADBOperation.DecryptDES(Str, SecKey);
        }
    }
}
