/*
 * Builds CREATE TABLE statements and runs them on a destination database. Column definitions come
 * either from the dictionary reader DBTableInfo, built over the source database, or from the
 * columns of an in-memory DataTable. For a named table, CreateTable calls GetCreateDBTableSql,
 * which asks GetCreate_Table_Sql for the column list and primary key and appends an Oracle storage
 * clause for Oracle-family destinations; the result goes to destDBAccess, and CreateTableComment
 * then copies comments when both ends are Oracle-family. CreateTableFromDataTableStuct follows the
 * same shape with GetCreate_Table_Sql_fromDataTable and DbType2String. Column types are mapped per
 * destination kind through StandardConvertAny, and values placed inside quoted literals pass
 * through SqlLiteral.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using LorlaLio.DBAccess;
using System.Data.OleDb;

namespace TeldeZa
{
    /// <summary>
    /// 根据数据字典DBTableInfo中表结构信息生成建表脚本信息，将表建立到目的数据库中
    /// </summary>
    public class CreateTableFromDB
    {
        /// <summary>
        /// 建立数据表
        /// </summary>
        /// <param name="sourDBAccess">源数据库</param>
        /// <param name="destDBAccess">目的数据库</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CreateTableFromDB( DBAccess sourDBAccess,DBAccess destDBAccess )
        {
            // Both connections are kept for the object's lifetime: column metadata and primary
            // keys are read from the source, while the generated CREATE and COMMENT statements run
            // on the destination.
            this.sourDBAccess = sourDBAccess;
            this.destDBAccess = destDBAccess;
            // The dictionary reader is bound to the source connection, so GetTableField describes
            // the source table, while StandardConvertAny is handed the destination kind explicitly
            // at each call.
            p_dbInfoControl = new DBTableInfo(sourDBAccess);
        }

        private DBAccess sourDBAccess;
        private DBAccess destDBAccess;
        private DBTableInfo p_dbInfoControl;


        /// <summary>
        /// 创建指定数据库表
        /// </summary>
        /// <param name="tablename">数据库表名</param>
        /// <returns>成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateTable(string tablename)
        {
            // Upper-casing gives the exact name written into the CREATE statement and the form
            // that CreateTableComment compares against Oracle's dictionary views.
            tablename = tablename.ToUpper();
            try
            {
                string szSql;
                szSql = GetCreateDBTableSql(tablename);
                // ExecSql reporting false skips the comments and returns false. An exception while
                // building the SQL, such as int.Parse meeting a non-numeric LENGTH, lands in the
                // catch below and also becomes false.
                if (this.destDBAccess.ExecSql(szSql))
                {
                    // This tests the source kind, while CreateTableComment tests the destination
                    // kind, so comments are copied only when both are Oracle, OracleDisUserClient
                    // or WebService. Failed comment statements do not change the true result,
                    // because their ExecSql results are ignored.
                    if (sourDBAccess.curDBKind == DBKind.Oracle || sourDBAccess.curDBKind == DBKind.OracleDisUserClient || sourDBAccess.curDBKind == DBKind.WebService)
                    {
                        CreateTableComment(tablename);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // The exception detail is dropped; callers see only false.
                return false;
            }
        }

        /// <summary>
        /// 创建指定数据库表
        /// </summary>
        /// <param name="dt">数据库表</param>
        /// <returns>成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateTableFromDataTableStuct(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();             //语句
            // The destDBAccess passed here is the same field, so column types follow the
            // destination kind.
            sb = GetCreate_Table_Sql_fromDataTable(dt, destDBAccess);       //生成建表语句

            switch (this.destDBAccess.curDBKind)
            {
                case DBKind.Oracle:
                    // Only Oracle gets the storage clause here.
                    sb.Append("tablespace USERS \r\n");
                    sb.Append("pctfree 10 \r\n");
                    sb.Append(" initrans 1 \r\n");
                    sb.Append(" maxtrans 255 \r\n");
                    break;
            }
            // Unlike CreateTable, this path has no try/catch and copies no comments, so exceptions
            // from walking the DataTable reach the caller.
            return destDBAccess.ExecSql(sb.ToString());
        }

        /// <summary>
        /// 获取创建表的sql代码
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCreateDBTableSql(string tableName)
        {
            string szSql = "";
            // The returned builder already ends with the closing parenthesis, so the storage
            // clause below follows the column list, e.g. 'create table T (...) \r\ntablespace
            // USERS \r\npctfree 10 ...'.
            StringBuilder sb = GetCreate_Table_Sql(tableName);

            //生成建表语句（不同的数据库类型决定不同的语法）
            switch (destDBAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                    sb.Append("tablespace USERS \r\n");
                    sb.Append("pctfree 10 \r\n");
                    sb.Append(" initrans 1 \r\n");
                    sb.Append(" maxtrans 255 \r\n");
                    break;
            }
            szSql = sb.ToString();
            return szSql;
        }

        /// <summary>
        /// 生成表的建表语句
        /// </summary>
        /// <param name="TableName">表的名字</param>
        /// <returns>建表语句</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private StringBuilder GetCreate_Table_Sql( string TableName)
        {
            StringBuilder sb = new StringBuilder();
            // Each row describes one column and must supply COLUMN_NAME, DATA_TYPE, LENGTH and
            // NULLABLE; DATA_TYPE is compared with lower-case generic names such as varchar and
            // float before conversion.
            DataTable dtTableField = p_dbInfoControl.GetTableField(TableName);
            sb.Append("create table " + TableName + " (\r\n");
            // i counts rows so the separator is written after every column except the last: with 3
            // columns, commas follow columns 1 and 2 only.
            int i = 0;
            foreach (DataRow dr in dtTableField.Rows)
            {
                i++;
                if (dr["DATA_TYPE"].ToString() == "varchar")
                {
                    // Access and OLEDB destinations turn varchar wider than 255 into Memo with no
                    // length: LENGTH 300 gives 'NAME   Memo', while LENGTH 50 gives the converted
                    // type followed by '(50)'. Because of the && short-circuit, LENGTH is parsed
                    // only for these two kinds, and int.Parse throws on an empty or non-numeric
                    // value.
                    if (( destDBAccess.curDBKind == DBKind.Access ||  destDBAccess.curDBKind == DBKind.OLEDB) && int.Parse(dr["LENGTH"].ToString()) > 255 )
                    {
                        sb.Append(dr["COLUMN_NAME"].ToString() + "   " + "Memo");
                    }
                    else { 
                        sb.Append(dr["COLUMN_NAME"].ToString() + "   " + p_dbInfoControl.StandardConvertAny(this.destDBAccess.curDBKind, dr["DATA_TYPE"].ToString()) + "(" + dr["LENGTH"].ToString() + ")");
                    }
                }
                else if (dr["DATA_TYPE"].ToString() == "float")
                {
                    // A float keeps a precision only when source and destination are both
                    // Oracle-family and LENGTH is non-empty, e.g. LENGTH 10 appends '(10)'. Every
                    // other pairing writes the converted type bare.
                    sb.Append(dr["COLUMN_NAME"].ToString() + "   " + p_dbInfoControl.StandardConvertAny( this.destDBAccess.curDBKind, dr["DATA_TYPE"].ToString()) );
                    switch (destDBAccess.curDBKind)
                    {
                        case DBKind.Oracle:
                        case DBKind.OracleDisUserClient:
                        case DBKind.WebService:
                            switch ( sourDBAccess.curDBKind)
                            {
                                case DBKind.Oracle:
                                case DBKind.OracleDisUserClient:
                                case DBKind.WebService:
                                    if (!string.IsNullOrEmpty(dr["LENGTH"].ToString()))
                                    {
                                        sb.Append("(" + dr["LENGTH"].ToString() + ")");
                                    }
                                    break;
                            }
                            break;
                    }                   
                }
                else
                {
                    sb.Append(dr["COLUMN_NAME"].ToString() + "  " + p_dbInfoControl.StandardConvertAny(this.destDBAccess.curDBKind, dr["DATA_TYPE"].ToString()));
                }
                // Only the exact string N adds NOT NULL; any other value, including empty, leaves
                // the column nullable.
                if (dr["NULLABLE"].ToString() == "N")
                {
                    sb.Append("  NOT NULL");
                }
                if (i < dtTableField.Rows.Count)
                {
                    sb.Append(",\r\n");
                }
            }
            // Primary keys come straight from the source connection rather than from DBTableInfo,
            // and the field names are written as returned.
            TablePrimaryInfo p_TablePrimaryInfo = this.sourDBAccess.GetSpecTablePrimaryInfo(TableName);
            //如果主键数大于0，则表示存在主键，需要在建表语句中增加主键
            if (p_TablePrimaryInfo.PrimaryFieldList.Count > 0)
            {
                // This comma ends the last column line, which the loop above left without a
                // separator.
                sb.Append(",\r\n");
                sb.Append("primary key(");
                foreach (PrimaryFieldInfo pFieldInof in p_TablePrimaryInfo.PrimaryFieldList)
                {
                    sb.Append(pFieldInof.FieldName + ",");
                }
                // Drops the comma after the last key field: fields ID and SEQ give 'primary
                // key(ID,SEQ)'.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(")");
            }
            // Closes the column list opened by the create table line.
            sb.Append(") \r\n");
            return sb;
        }

        /// <summary>
        /// 创建表的注释
        /// </summary>
        /// <param name="tableName">表名</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateTableComment(string tableName)
        {
            string szSql = string.Empty;

            switch (destDBAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                    DataTable dt_TableComment = new DataTable();             //数据表合格
                    // The user_* views list only objects owned by the source connection's user,
                    // and table names are compared in upper case.
                    string str_Tablecommentsql = "select * from user_tab_comments a where a.TABLE_NAME = '" + SqlLiteral(tableName.ToUpper()) + "'";
                    sourDBAccess.GetDataTable(str_Tablecommentsql, ref dt_TableComment); //获取注释表

                    // Usually one row; each becomes a comment on table statement, with embedded
                    // quotes doubled, so a comment such as it's is written as 'it''s'.
                    foreach (DataRow dr_table in dt_TableComment.Rows)                  //遍历表信息
                    {
                        szSql = "comment on table " + dr_table["table_name"].ToString() + " is '" + SqlLiteral(dr_table["comments"].ToString()) + "'";
                        // The ExecSql result is ignored, so a failed comment neither stops the
                        // loop nor reaches CreateTable's return value.
                        destDBAccess.ExecSql(szSql.ToString());
                    }

                    DataTable dt_FieldComment = new DataTable();         //字段表合格
                    string str_fieldcommentsql = "select * from user_col_comments a where a.TABLE_NAME = '" + SqlLiteral(tableName.ToUpper()) + "'";
                    sourDBAccess.GetDataTable(str_fieldcommentsql, ref dt_FieldComment);//获取注释字段表

                    // One statement per column row, addressed as TABLE.COLUMN using the names
                    // exactly as the source view returns them.
                    foreach (DataRow dr_field in dt_FieldComment.Rows)                  //遍历字段信息
                    {
                        szSql = "comment on column " + dr_field["table_name"].ToString() + "." + dr_field["column_name"].ToString() + " is '" + SqlLiteral(dr_field["comments"].ToString()) + "'";
                        destDBAccess.ExecSql(szSql.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// 获取表的主键信息
        /// </summary>
        /// <param name="opDBAccess"></param>
        /// <param name="tableName"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<string> GetPrimaryColums(DBAccess opDBAccess, string tableName)
        {
            // Key column names come either from the OleDb key schema or from the rows gathered
            // into dt; kinds not listed in the switch return an empty list.
            List<string> primaryList = new List<string>();
            DataTable dt = new DataTable();
            string szSql = string.Empty;
            switch (opDBAccess.curDBKind)
            {
                case (DBKind.Access):
                case (DBKind.OLEDB):
                    {
                        OleDbConnection con = new OleDbConnection(opDBAccess.ConnStr);
                        con.Open();
                        // where 1=2 returns no rows, so Fill loads only the schema; AddWithKey
                        // makes it also load key information, which fills dTable.PrimaryKey.
                        OleDbDataAdapter adapter = new OleDbDataAdapter("select * from " + tableName + " where 1=2", con);
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataTable dTable = new DataTable();
                        adapter.Fill(dTable);
                        foreach (DataColumn dc in dTable.PrimaryKey)
                        {
                            primaryList.Add(dc.ColumnName);
                        }
                        // dt stays empty on this branch, so the shared loop at the end adds
                        // nothing more.
                        break;
                    }
                // SQLServer yields an empty list.
                case (DBKind.SQLServer):
                    {
                        break;
                    }
                case (DBKind.Oracle):
                case (DBKind.OracleDisUserClient):
                case (DBKind.WebService):
                case (DBKind.RemotingService):
                    // Joins constraints to their columns on constraint_name and keeps type P,
                    // giving one row per key column in a column named column_name.
                    szSql = @"select a.table_name, b.column_name
                                  from user_constraints a, user_cons_columns b
                                 where a.constraint_name = b.constraint_name
                                   and a.constraint_type = 'P'
                                   and a.table_name in ('" + SqlLiteral(tableName.ToUpper()) + "')";

                    opDBAccess.GetDataTable(szSql, ref dt);
                    break;
                case (DBKind.SQLite):                    
                    szSql = "PRAGMA table_info(" + tableName + ")";
                    DataTable dt_info = new DataTable();
                    opDBAccess.GetDataTable(szSql, ref dt_info);
                    // Renaming lets the shared loop below read column_name just as for Oracle.
                    dt_info.Columns["name"].ColumnName = "column_name";
                    // Clone copies only the column layout, so dt receives just the rows whose pk
                    // is not 0, copied value by value.
                    dt = dt_info.Clone();                    
                    foreach (DataRow dr in dt_info.Select("pk<>'0'"))
                    {
                        dt.Rows.Add(dr.ItemArray);
                    }
                    break;
                default:
                    szSql = "";
                    break;
            }
            foreach (DataRow dr in dt.Rows)
            {
                primaryList.Add(dr["column_name"].ToString());
            }
            return primaryList;
        }

        /// <summary>
        /// 生成表的建表语句
        /// </summary>
        /// <param name="dt">表的名字</param>
        /// <returns>建表语句</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private StringBuilder GetCreate_Table_Sql_fromDataTable(DataTable dt, DBAccess destDBAccess)
        {
            StringBuilder sb = new StringBuilder();
            // The DataTable's TableName is used unchanged as the new table's name.
            sb.Append("create table " + dt.TableName + " (\r\n");
            int i = 0;
            foreach (DataColumn dc in dt.Columns)
            {
                i++;
                // Each column's .NET type name, such as Decimal, DateTime or Byte[], is mapped and
                // then lower-cased so it can be compared with varchar.
                string typename = DbType2String(dc.DataType.Name).ToLower();
                if (typename == "varchar")
                {
                    // Every varchar gets a fixed length of 255, and this path generates no NOT
                    // NULL or primary key clause.
                    sb.Append(dc.ColumnName + "   " + p_dbInfoControl.StandardConvertAny(destDBAccess.curDBKind, typename) + "(255)");
                }
                else
                {
                    sb.Append(dc.ColumnName + "   " + p_dbInfoControl.StandardConvertAny(destDBAccess.curDBKind, typename));
                }
              
                if (i < dt.Columns.Count)
                {
                    sb.Append(",\r\n");
                }
            }
            sb.Append(") \r\n");
            return sb;
        }

        /// <summary>
        /// 取得数据库类型
        /// </summary>
        /// <param name="DBType"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string DbType2String(string DBType)
        {
            string ReturnStr = string.Empty;
            // Input is a CLR type name. Decimal, DateTime and Byte[] map to FLOAT, DATE and BLOB;
            // every other type, e.g. Int32 or Boolean, falls to VARCHAR, which the caller then
            // writes as varchar(255).
            switch(DBType.ToLower())
            {
                case ("decimal"):
                    ReturnStr = "FLOAT";
                    break;

                case ("datetime"):
                    ReturnStr = "DATE";
                    break;

                case ("byte[]"):
                    ReturnStr = "BLOB";
                    break;
                default:
                    ReturnStr = "VARCHAR";
                    break;
            }
            return ReturnStr;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns>转义后的值</returns>
        private static string SqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal, e.g. it's
            // becomes it''s; null yields an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
