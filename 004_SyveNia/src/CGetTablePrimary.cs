/*
 * Reads a table's structure and builds a TablePrimaryInfo that lists its primary-key columns, each
 * with its type name and the text to put around a literal value of that column in SQL for the
 * current database kind. GetTablePrimaryInfo first loads the table into StructTable, then picks a
 * parser by opDB.curDBKind. SQL Server, Access/OLEDB and SQLite read the key columns from
 * StructTable.PrimaryKey. Oracle and the service kinds query a constraint catalog instead and look
 * up each returned column's type in StructTable. StructTable and TableName are overwritten on each
 * call, while DictionaryExsit carries over between calls on the same instance. Kinds not in the
 * switch return an empty key list.
 */
namespace SyveNia
{
    using LorlaLio.DBAccess;
    using System;
    using System.Data;

    /// <summary>
    /// 获取表相关信息
    /// </summary>
    public class CGetTablePrimary
    {
        private DBAccess opDB;

        /// <summary>
        /// 结构表
        /// </summary>
        private DataTable StructTable;

        /// <summary>
        /// 表名
        /// </summary>
        private string TableName;

        /// <summary>
        /// 是否包含Blob字段
        /// </summary>
        public bool HaveBlobField;

        /// <summary>
        /// Starts true; once the fallback dictionary query throws, it stays false and that query is
        /// never tried again by this instance.
        /// </summary>
        private bool DictionaryExsit;
        
        public CGetTablePrimary(DBAccess opDB)
        {
            this.StructTable = new DataTable();
            this.HaveBlobField = false;
            this.DictionaryExsit = true;
            this.opDB = opDB;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        public TablePrimaryInfo GetTablePrimaryInfo(string TableName)
        {
            this.TableName = TableName;
            StructTable = new DataTable();
            TablePrimaryInfo curPrimaryInfo = new TablePrimaryInfo();
            curPrimaryInfo.TableName = TableName;
            // Every row is selected, but only the resulting columns and PrimaryKey are read
            // afterwards.
            string SelectSql = "select * from [" + TableName + "]";

            // Access, SQL Server and SQLite go through the overload with an extra true argument
            // (AddWithKey), while other kinds use the two-argument form. Their parsers rely on
            // StructTable.PrimaryKey being filled by this read.
            if (opDB.curDBKind == DBKind.Access || opDB.curDBKind == DBKind.OLEDB || opDB.curDBKind == DBKind.SQLServer || opDB.curDBKind == DBKind.SQLite)
            {
                if (!opDB.GetDataTable(SelectSql, ref StructTable, true))
                {
                    // A failed read is raised as a plain Exception carrying the database layer's
                    // error text.
                    throw new Exception(opDB.ErrMsg);
                }
            }
            else
            {
                if (!opDB.GetDataTable(SelectSql, ref StructTable))
                {
                    throw new Exception(opDB.ErrMsg);
                }
            }
            // Only the Oracle-family branch fills and reads this table.
            DataTable curTable = new DataTable();
            switch (opDB.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                case DBKind.RemotingService:
                    curTable = GetOraclePrimaryKeyInfoTable(TableName);
                    ParseOraclePrimaryKeyList(ref curPrimaryInfo, curTable);
                    break;
                case DBKind.SQLServer:
                    ParseSQLServerPrimaryKeyList(ref curPrimaryInfo);
                    break;
                case DBKind.Access:
                case DBKind.OLEDB:
                    ParseAccessPrimaryKeyList(ref curPrimaryInfo);
                    break;
                case DBKind.SQLite:
                    ParseSqlitePrimaryKeyList(ref curPrimaryInfo);
                    break;
            }
            return curPrimaryInfo;
        }

        /// <summary>
        /// 解析Oracle的主键列表
        /// </summary>
        private void ParseOraclePrimaryKeyList(ref TablePrimaryInfo curPrimaryInfo, DataTable curTable)
        {
            // Each catalog row adds one PrimaryFieldInfo, in row order, taking whatever its first
            // column holds as the field name.
            foreach (DataRow curRow in curTable.Rows)
            {
                PrimaryFieldInfo curPrimaryFieldInfo = new PrimaryFieldInfo();
                curPrimaryFieldInfo.FieldName = curRow[0].ToString();
                // The name must match a column of StructTable, because the column indexer gives
                // null for an unknown name.
                curPrimaryFieldInfo.TypeName = StructTable.Columns[curPrimaryFieldInfo.FieldName].DataType.Name;
                // Type names come from DataType.Name, so System.String becomes "string" after
                // ToLower; types such as Decimal leave HeadStr and EndStr untouched.
                switch (curPrimaryFieldInfo.TypeName.ToLower())
                {
                    case "string":
                    case "int32":
                        curPrimaryFieldInfo.HeadStr = "'";
                        curPrimaryFieldInfo.EndStr = "'";
                        break;
                    case "datetime":
                        // Oracle dates are wrapped in to_date with a 24-hour year-month-day
                        // pattern, so values must be formatted to match it.
                        curPrimaryFieldInfo.HeadStr = "to_date('";
                        curPrimaryFieldInfo.EndStr = "','yyyy-MM-dd HH24:mi:ss')";
                        break;
                    default:
                        break;
                }
                curPrimaryInfo.PrimaryFieldList.Add(curPrimaryFieldInfo);
            }
        }

        /// <summary>
        /// 解析SQLServer的主键列表
        /// </summary>
        private void ParseSQLServerPrimaryKeyList(ref TablePrimaryInfo curPrimaryInfo)
        {
            // A table with no key columns adds nothing, leaving PrimaryFieldList empty.
            if (StructTable.PrimaryKey.Length > 0)
            {
                foreach (DataColumn curColumn in StructTable.PrimaryKey)
                {
                    PrimaryFieldInfo curPrimaryFieldInfo = new PrimaryFieldInfo();
                    curPrimaryFieldInfo.FieldName = curColumn.ColumnName;
                    curPrimaryFieldInfo.TypeName = StructTable.Columns[curPrimaryFieldInfo.FieldName].DataType.Name;
                    switch (curPrimaryFieldInfo.TypeName.ToLower())
                    {
                        case "string":
                        case "int32":
                        case "datetime":
                            // SQL Server takes dates as quoted strings, wrapped the same way as
                            // text.
                            curPrimaryFieldInfo.HeadStr = "'";
                            curPrimaryFieldInfo.EndStr = "'";
                            break;
                        default:
                            break;
                    }
                    curPrimaryInfo.PrimaryFieldList.Add(curPrimaryFieldInfo);
                }
            }
        }

        /// <summary>
        /// 解析Access的主键列表
        /// </summary>
        private void ParseAccessPrimaryKeyList(ref TablePrimaryInfo curPrimaryInfo)
        {
            if (StructTable.PrimaryKey.Length > 0)
            {
                foreach (DataColumn curColumn in StructTable.PrimaryKey)
                {
                    PrimaryFieldInfo curPrimaryFieldInfo = new PrimaryFieldInfo();
                    curPrimaryFieldInfo.FieldName = curColumn.ColumnName;
                    curPrimaryFieldInfo.TypeName = StructTable.Columns[curPrimaryFieldInfo.FieldName].DataType.Name;
                    switch (curPrimaryFieldInfo.TypeName.ToLower())
                    {
                        case "string":
                        case "int32":
                            curPrimaryFieldInfo.HeadStr = "'";
                            curPrimaryFieldInfo.EndStr = "'";
                            break;
                        case "datetime":
                            // Access date literals are delimited by '#'.
                            curPrimaryFieldInfo.HeadStr = "#";
                            curPrimaryFieldInfo.EndStr = "#";
                            break;
                        default:
                            break;
                    }
                    curPrimaryInfo.PrimaryFieldList.Add(curPrimaryFieldInfo);
                }
            }
        }

        /// <summary>
        /// 根据表名，获取一个数据行
        /// </summary>
        private DataTable GetOraclePrimaryKeyInfoTable(string TableName)
        {
            // Lists the columns of every constraint that has a row for this table in
            // USER_CONS_COLUMNS. The name is uppercased, trimmed and has single quotes doubled
            // before it is put into the literal.
            string commandText = " SELECT COLUMN_NAME FROM SYS.USER_CONS_COLUMNS ";
            commandText += " WHERE CONSTRAINT_NAME IN (SELECT CONSTRAINT_NAME FROM USER_CONS_COLUMNS   WHERE TABLE_NAME = '";
            commandText += TableName.ToUpper().Trim().Replace("'", "''");
            commandText += "')";
            DataTable FieldInfo = opDB.GetDataTable(commandText, false);
            // An empty result falls back to a mapping dictionary table whose name comes from
            // CDicTableNameMappingDefine.DicFieldName. This second query uses the table name as
            // given, not uppercased or trimmed.
            if ((FieldInfo.Rows.Count == 0) && (DictionaryExsit))
            {
                try
                {
                    commandText = "SELECT * FROM " + LANBEREX.ETLDatabaseService.CDicTableNameMappingDefine.DicFieldName + " WHERE  TABLE_NAME ='" + TableName.Replace("'", "''") + "'";
                    FieldInfo = opDB.GetDataTable(commandText, false);
                }
                catch (Exception)
                {
                    // FieldInfo keeps the empty first result, so the Oracle parser adds no fields
                    // for this table.
                    DictionaryExsit = false;
                }
            }
            return FieldInfo;
        }

        /// <summary>
        /// 解析SQLite的主键列表
        /// </summary>
        private void ParseSqlitePrimaryKeyList(ref TablePrimaryInfo curPrimaryInfo)
        {
            if (StructTable.PrimaryKey.Length > 0)
            {
                foreach (DataColumn curColumn in StructTable.PrimaryKey)
                {
                    PrimaryFieldInfo curPrimaryFieldInfo = new PrimaryFieldInfo();
                    curPrimaryFieldInfo.FieldName = curColumn.ColumnName;
                    curPrimaryFieldInfo.TypeName = StructTable.Columns[curPrimaryFieldInfo.FieldName].DataType.Name;
                    switch (curPrimaryFieldInfo.TypeName.ToLower())
                    {
                        case "string":
                        case "int32":
                            curPrimaryFieldInfo.HeadStr = "'";
                            curPrimaryFieldInfo.EndStr = "'";
                            break;
                        case "datetime":
                            // SQLite dates are wrapped in datetime('...').
                            curPrimaryFieldInfo.HeadStr = "datetime('";
                            curPrimaryFieldInfo.EndStr = "')";
                            break;
                        default:
                            break;
                    }
                    curPrimaryInfo.PrimaryFieldList.Add(curPrimaryFieldInfo);
                }
            }
        }
    }
}
