namespace SyveNia
{
    /// <summary>
    /// 变量的系统值(默认值)、日期格式与变量类型名
    /// </summary>
    public static class VarSysDB
    {
        public const string Now = "Now";
        public const string Now13 = "Now13";
        public const string Now17 = "Now17";
        public const string GUID = "GUID";
        public const string hCurrentDateFormat = "yyyy-MM-dd";
        public const string hDateAndTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string Formart17 = "yyyyMMddHHmmssfff";
        public const string DateAndTime = "日期时间";
        public const string Date = "日期";
        public const string ISInt = "整数";
    }
}
