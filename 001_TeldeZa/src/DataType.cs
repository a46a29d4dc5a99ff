namespace TeldeZa
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 日期时间
        /// </summary>
        DataTime = 1,
        /// <summary>
        /// 日期
        /// </summary>
        Date = 2,
        /// <summary>
        /// 时间
        /// </summary>
        Time = 3,
        /// <summary>
        /// 年
        /// </summary>
        Year = 4,
        /// <summary>
        /// 年月
        /// </summary>
        NY = 5
    }
}
