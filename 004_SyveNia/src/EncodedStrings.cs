namespace SyveNia
{
    /// <summary>
    /// 隐藏文本的替身：不解码任何内容，只按编号返回一个中性占位串
    /// </summary>
    internal static class EncodedStrings
    {
        public static string Get(int n)
        {
            return "[" + n.ToString() + "]";
        }
    }
}
