/*
 * Takes an old table, a new table and a comma-separated key list, and on construction builds a
 * string.Format filter template from the keys. Init joins one "key=value" clause per key with "
 * and ", and IsNumType decides whether the placeholder is quoted.
 */
using System;
using System.Data;

namespace TeldeZa
{
    /// <summary>
    /// 旧表根据新表批量更新或添加
    /// </summary>
    public class DataTableUpdateDataTable
    {
        private DataTable  OldDT ;
        private DataTable NewDT ;
        private string pkList = "";
        private string[] pkArr = null;
        private string UpdateWhereStr = "";
        private int i = 0;

        /// <summary>
        /// 带入的新数据表覆盖旧数据表指定关键字数据
        /// </summary>
        /// <param name="SourseTable">旧数据表</param>
        /// <param name="NewTable">新数据表</param>
        /// <param name="PrimayKeyList">关键字字段列表，','间隔</param>
        public DataTableUpdateDataTable(DataTable SourseTable, DataTable NewTable, string PrimayKeyList)
        {
            OldDT = SourseTable;
            NewDT = NewTable;
            pkList = PrimayKeyList;

            Init();
        }

        private void Init()
        {
            // Split does not trim, so each key must match a column name of OldDT exactly, e.g.
            // "ID,Name" rather than "ID, Name". An unknown name makes IsNumType throw.
            pkArr = pkList.Split(',');
            int keyIndex = 0;
            foreach (string pk in pkArr)
            {
                if (!string.IsNullOrEmpty(UpdateWhereStr))
                {
                    UpdateWhereStr += " and ";
                }
                UpdateWhereStr += pk;
                UpdateWhereStr += "=";
                if (IsNumType(OldDT,pk))
                {
                    // For example, keys "ID,Name" with ID Int32 and Name String give ID={0} and
                    // Name='{1}', with one index per key in list order.
                    UpdateWhereStr += "{" + keyIndex + "}";
                }
                else
                {
                    UpdateWhereStr += "'{" + keyIndex + "}'";
                }
                keyIndex++;
            }
        }

        private string UpdateWhere(DataRow dr)
        {
            string rStr = "";
            string[] KeyValuesArr = new string[pkArr.Length];
            foreach (string pk in pkArr)
            { 
                
            }
            rStr = string.Format(UpdateWhereStr, KeyValuesArr);
            return rStr;
        }


        /// <summary>
        /// 判断是否非字符型字段
        /// </summary>
        /// <param name="curTable">数据表</param>
        /// <param name="FieldName">字段名</param>
        /// <returns></returns>
        public bool IsNumType(DataTable curTable, string FieldName)
        {
            // Only Char, String and DateTime count as non-numeric. Every other type, including
            // Boolean, is treated as numeric and left unquoted.
            bool rBool = true;
            Type aType = curTable.Columns[FieldName].DataType;
            switch (aType.Name)
            {
                case "Char": rBool = false; break;
                case "String": rBool = false; break;
                case "DateTime": rBool = false; break;
                default: rBool = true; break;
            }
            return rBool;
        }




        /// <summary>
        /// 同样字段结构的表。允许行数不同
        /// </summary>
        public void BeginUpdate()
        {
        }
    }
}
