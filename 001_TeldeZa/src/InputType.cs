namespace TeldeZa
{
    /// <summary>
    /// 数据采集控件的采集框类型
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text = 0,
        /// <summary>
        /// 日期时间
        /// </summary>
        DataTime = 1,
        /// <summary>
        /// 数字
        /// </summary>
        Num = 2,
        /// <summary>
        /// 下拉列表框
        /// </summary>
        Combo = 3
    }
}
