namespace TeldeZa
{
    /// <summary>
    /// 字段名称和值
    /// </summary>
    public struct TableValueInfo
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName;
        /// <summary>
        /// 字段值
        /// </summary>
        public object Value;
        /// <summary>
        /// 字段数据种类
        /// </summary>
        public FieldDataKind curFieldKind;
    }
}
