/*
 * Holds three dictionary table names as public static strings that any code can read or reassign.
 */
using LorlaLio.DBAccess;

namespace LANBEREX.ETLDatabaseService
{
    public class CDicTableNameMappingDefine
    {
        public static string DicTableName = "BD_DICT_TABLE";
        public static string DicFieldName = "BD_DICT_FIELD";
        public static string DicCateGoryName = "BD_DICT_CATEGORY";

    }

}
