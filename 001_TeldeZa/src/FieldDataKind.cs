/*
 * Five field data kinds, numbered 0 to 4, stored in TableValueInfo.curFieldKind.
 */
namespace TeldeZa
{
    /// <summary>
    /// 字段数据类型
    /// </summary>
    public enum FieldDataKind
    {
        Str = 0,
        Int = 1,
        Float = 2,
        Data = 3,
        Bool = 4
    }
}
