namespace SyveNia
{
    /// <summary>
    /// 字典表中区分表/字段说明的列
    /// </summary>
    public class DicTableFieldDefine
    {
        public static string dicType = "类型";
    }

    /// <summary>
    /// 字典类型列的取值
    /// </summary>
    public class DicTableDictypeDefine
    {
        public static string dicTable = "表";
        public static string dicField = "字段";
    }
}
