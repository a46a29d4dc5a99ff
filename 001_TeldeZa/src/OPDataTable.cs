using System;
using System.Data;

namespace BDExcelOperation
{
    /// <summary>
    /// DataTable字段类型判断
    /// </summary>
    public class OPDataTable
    {
        private DataTable curTable;

        public OPDataTable(DataTable curTable)
        {
            this.curTable = curTable;
        }

        /// <summary>
        /// 除Char、String、DateTime外都按数值型处理
        /// </summary>
        public static bool IsNumType(DataTable curTable, string FieldName)
        {
            switch (curTable.Columns[FieldName].DataType.Name)
            {
                case "Char":
                case "String":
                case "DateTime":
                    return false;
                default:
                    return true;
            }
        }

        public bool IsNumType(string FieldName)
        {
            return IsNumType(curTable, FieldName);
        }

        /// <summary>
        /// 字段的数据类型，字段不存在时为null
        /// </summary>
        public Type GetSpecFieldKind(string FieldName)
        {
            if (!curTable.Columns.Contains(FieldName)) return null;
            return curTable.Columns[FieldName].DataType;
        }
    }
}
