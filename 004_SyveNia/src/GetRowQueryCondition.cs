/*
 * Builds a SQL WHERE fragment that matches one DataRow by the target table's primary key fields,
 * joined with " and ".
 */
using System;
using System.Data;
using LorlaLio.DBAccess;
using ETLWebInterface;
namespace SyveNia
{
    public class GetRowQueryCondition
    {
        DataRow curRow;
        TablePrimaryInfo tablePrimaryInfo;
        public GetRowQueryCondition(DataRow curRow, TablePrimaryInfo tablePrimaryInfo)
        {
            this.curRow = null;
            this.tablePrimaryInfo = null;
            this.curRow = curRow;
            this.tablePrimaryInfo = tablePrimaryInfo;
        }

        public string GetPrimaryQueryConditon()
        {
            string primaryCondition = "";
            string strColumnName = "";
            string strColumnValue = "";
            foreach (PrimaryFieldInfo curFieldInfo in this.tablePrimaryInfo.PrimaryFieldList)
            {
                if (!string.IsNullOrEmpty(primaryCondition))
                {
                    primaryCondition = primaryCondition + " and ";
                }
                strColumnName = curFieldInfo.FieldName;
                // DBNull and an empty string both give "" here, so either becomes an "is null"
                // test rather than an equality.
                strColumnValue = curRow[strColumnName].ToString();
                if (string.IsNullOrEmpty(strColumnValue))
                {
                    primaryCondition = primaryCondition + strColumnName + " is null ";
                }
                else
                {
                    // Single quotes are doubled and the value is wrapped in the field's HeadStr
                    // and EndStr; e.g. with quote marks ' and ', keys ID=5 and NAME=O'Neil give
                    // ID='5' and NAME='O''Neil'.
                    primaryCondition = primaryCondition + strColumnName + "=" + curFieldInfo.HeadStr + strColumnValue.Replace("'", "''") + curFieldInfo.EndStr + "";
                }
            }
            // With no primary key fields the result is an empty string.
            return primaryCondition;
        }

    }
}
