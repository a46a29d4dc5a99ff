/*
 * Reads a table's column layout and primary keys through DBAccess and turns them into "create
 * table" scripts and column comments for Oracle, Access/OLE DB or SQLite. GetField gets raw rows
 * from GetFieldFromTable and reshapes them into one layout whose DATA_TYPE is a standard name
 * (int, float, date, clob, blob, varchar). GetTableCreateTableSql maps each standard name to the
 * target kind with StandardConvertAny and appends keys from GetFieldPrimaryKey. The source kind is
 * the DBAccess's curDBKind, and the target kind is a separate argument. Every member is static and
 * no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using LorlaLio.DBAccess;
using System.Data.OleDb;

namespace LANBEREX.ETLDatabaseService
{
    /// <summary>
    /// Has no fields, so its methods can be called in any order and share nothing between calls.
    /// </summary>
    public class DataBasesCommon
    {
        /// <summary>
        /// Returns a SQL filter fragment of the form " table_name in ('a','b') or table_name in
        /// (...)", with at most 800 names in each in-list, ready to be placed after a where.
        /// </summary>
        public static string GetTableName(List<string> tablenames)
        {
            StringBuilder sb = new StringBuilder();
            // Runs Count/800 + 1 times. For 1000 names it runs twice, taking names 0–799 and then
            // 800–999.
            for (int j = 0; j <= tablenames.Count / 800; j++)
            {
                // The Math.Min caps the last chunk at the names that remain. When Count is an
                // exact multiple of 800, the final pass gets an empty range instead of going out
                // of bounds.
                List<string> part = tablenames.GetRange(j * 800, Math.Min(800, tablenames.Count - j * 800));
                // For 1600 names the third pass (j = 2) is empty and stops here, so no empty "or
                // table_name in ()" is appended.
                if (j != 0 && part.Count == 0)
                    break;
                if (j != 0)
                    sb.Append(" or ");
                sb.Append(" table_name in (");
                foreach (string tableName in part)
                {
                    // Doubles single quotes so that a name containing one stays inside its SQL
                    // string literal.
                    sb.Append("'" + tableName.Replace("'", "''") + "',");
                }
                // Drops the comma left after the last quoted name before the list is closed.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(")");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Builds the common script with Oracle as the target, then adds the tablespace and storage
        /// clauses after the closing parenthesis.
        /// </summary>
        public static string GetOracleCreateTableSql(DBAccess m_DBAccess, string tableName, bool IfHaveDic)
        {
            StringBuilder sb = new StringBuilder();
            sb = GetTableCreateTableSql(m_DBAccess, DBKind.Oracle, tableName, IfHaveDic);
            sb.Append("tablespace USERS \r\n");
            sb.Append("pctfree 10 \r\n");
            sb.Append(" initrans 1 \r\n");
            sb.Append(" maxtrans 255 \r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Same script with Access as the target kind. Long varchar columns become Memo and no
        /// storage clause is added.
        /// </summary>
        public static string GetAccessCreateTableSql(DBAccess m_DBAccess, string tableName, bool IfHaveDic)
        {
            return (GetTableCreateTableSql(m_DBAccess, DBKind.Access, tableName, IfHaveDic)).ToString();
        }
        /// <summary>
        /// Same script with SQLite as the target kind, with nothing added after the closing
        /// parenthesis.
        /// </summary>
        public static string GetSqliteCreateTableSql(DBAccess m_DBAccess, string tableName, bool IfHaveDic)
        {
            return (GetTableCreateTableSql(m_DBAccess, DBKind.SQLite, tableName, IfHaveDic)).ToString();
        }
        /// <summary>
        /// 获取sqlserver建表脚本
        /// </summary>
        /// <param name="m_DBAccess"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static string GetSqlServerCreateTableSql(DBAccess m_DBAccess, string tablename)
        {
            string sql = string.Empty;
            return sql;
        }
        #region 获取客户端建表脚本
        /// <summary>
        /// Builds "create table name ( ... )" for the target kind dbkind from the column rows
        /// GetTableField returns. Columns and primary keys are read through dbaccess, so its
        /// curDBKind is the source kind. If that lookup fails, GetField throws and no script is
        /// made.
        /// </summary>
        private static StringBuilder GetTableCreateTableSql(DBAccess dbaccess, DBKind dbkind, string tableName, bool IfHaveDic)
        {
            StringBuilder sb = new StringBuilder();
            // Column rows are read from the source connection (dbaccess.curDBKind), while dbkind
            // decides only the type names that are written.
            DataTable tableField = GetTableField(dbaccess, tableName, IfHaveDic);
            sb.Append("create table " + tableName + " (\r\n");
            int j = 0;
            foreach (DataRow dr in tableField.Rows)
            {
                j++;
                // DATA_TYPE here is already the standard name from GetField, so the comparisons
                // use "varchar" and "float" rather than source type names.
                if (dr["DATA_TYPE"].ToString() == "varchar")
                {
                    // Access and OLE DB targets get Memo above 255 characters. For example, LENGTH
                    // "4000" becomes "COL   Memo" instead of TEXT(4000). LENGTH must parse as an
                    // integer here.
                    if ((dbkind == DBKind.Access || dbkind == DBKind.OLEDB) && int.Parse(dr["LENGTH"].ToString()) > 255)
                    {
                        sb.Append(dr["COLUMN_NAME"].ToString() + "   " + "Memo");
                    }
                    else
                        sb.Append(dr["COLUMN_NAME"].ToString() + "   " + StandardConvertAny(dbkind, dr["DATA_TYPE"].ToString()) + "(" + dr["LENGTH"].ToString() + ")");
                }
                else if (dr["DATA_TYPE"].ToString() == "float")
                {
                    sb.Append(dr["COLUMN_NAME"].ToString() + "   " + StandardConvertAny(dbkind, dr["DATA_TYPE"].ToString()));
                    // A precision is written only from Oracle to Oracle. For example, NUMBER(10,2)
                    // was stored by GetField as LENGTH "10,2" and comes back as NUMBER(10,2). An
                    // empty LENGTH leaves a plain NUMBER.
                    if (dbkind == DBKind.Oracle)
                    {
                        if (dbaccess.curDBKind == DBKind.Oracle)
                        {
                            if (!string.IsNullOrEmpty(dr["LENGTH"].ToString()))
                            {
                                sb.Append("(" + dr["LENGTH"].ToString() + ")");
                            }

                        }

                    }
                }
                else
                    sb.Append(dr["COLUMN_NAME"].ToString() + "  " + StandardConvertAny(dbkind, dr["DATA_TYPE"].ToString()));
                // Only "N" adds NOT NULL. "Y" and the empty value that GetField gives for
                // unrecognised flags both leave the column nullable.
                if (dr["NULLABLE"].ToString() == "N")
                {
                    sb.Append("  NOT NULL");
                }
                // The counter puts the separator between columns but not after the last one.
                if (j < tableField.Rows.Count)
                    sb.Append(",\r\n");
            }
            // The key lookup also uses the source connection, so a SQL Server source yields no
            // primary key clause.
            List<string> primarykeyList = GetFieldPrimaryKey(dbaccess, tableName);
            if (primarykeyList.Count > 0)
            {
                // The key clause is joined to the column list with a comma. For keys ID and SEQ
                // the script ends "...,\r\nprimary key(ID,SEQ)) \r\n".
                sb.Append(",\r\n");
                sb.Append("primary key(");
            }

            foreach (string dr in primarykeyList)
            {
                sb.Append(dr + ",");
            }
            if (primarykeyList.Count > 0)
            {
                // Removes the trailing comma after the last key column.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(")");
            }
            // Closes the column list. Oracle callers append their storage clauses after this.
            sb.Append(") \r\n");
            return sb;

        }

        /// <summary>
        /// 获取主键的列表
        /// </summary>
        /// <param name="dbaccess"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        private static List<string> GetFieldPrimaryKey(DBAccess dbaccess, string tablename)
        {
            // Returns key column names in the order the source gives them, or an empty list for
            // SQL Server and other kinds not handled.
            List<string> primaryKey = new List<string>();
            DataTable dtTableField = new DataTable();
            string sql = string.Empty;
            // The branch follows the connection's own kind, so tablename must be spelled as that
            // database expects.
            switch (dbaccess.curDBKind)
            {
                case DBKind.Access:
                case DBKind.OLEDB:
                    using (OleDbConnection conn = new OleDbConnection(dbaccess.ConnStr))
                    {
                        conn.Open();
                        // "where 1=2" returns no rows, so Fill only loads the schema.
                        OleDbDataAdapter dbAdapter = new OleDbDataAdapter("select * from " + tablename + " where 1=2", conn);
                        // AddWithKey makes Fill read key information, so Table.PrimaryKey is
                        // populated from the database.
                        dbAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataTable Table = new DataTable();
                        dbAdapter.Fill(Table);
                        // This branch adds names directly. dtTableField has no rows, so the shared
                        // loop at the end adds nothing more.
                        foreach (DataColumn c in Table.PrimaryKey)
                        {
                            primaryKey.Add(c.ColumnName);
                        }
                    }
                    break;
                case DBKind.SQLServer:
                    break;
                case DBKind.Oracle:
                    // Oracle stores unquoted names in upper case, so the name is upper-cased
                    // before it is matched against user_constraints.
                    sql = @"select a.table_name, b.column_name
                                  from user_constraints a, user_cons_columns b
                                 where a.constraint_name = b.constraint_name
                                   and a.constraint_type = 'P'
                                   and a.table_name in ('" + tablename.ToUpper().Replace("'", "''") + "')";
                    dbaccess.GetDataTable(sql, ref dtTableField);
                    break;
                case DBKind.SQLite:
                    // Each row of table_info describes one column, and its pk value is non-zero
                    // for columns that belong to the primary key.
                    sql = "PRAGMA table_info(" + tablename + ")";
                    DataTable dt = new DataTable();
                    dbaccess.GetDataTable(sql, ref dt);
                    // Renamed so the shared loop below can read "column_name" as it does for
                    // Oracle.
                    dt.Columns["name"].ColumnName = "column_name";

                    // Clone copies the columns without the rows, so only the filtered key rows are
                    // added back.
                    dtTableField = dt.Clone();
                    //是否是主键
                    foreach (DataRow dr in dt.Select("pk<>'0'"))
                    {
                        dtTableField.Rows.Add(dr.ItemArray);
                    }
                    break;
                default:
                    sql = "";
                    break;
            }
            // Collects names from the Oracle query or the filtered SQLite rows.
            foreach (DataRow dr in dtTableField.Rows)
            {
                primaryKey.Add(dr["column_name"].ToString());
            }
            return primaryKey;
        }

        /// <summary>
        /// 目标数据类型转换为标准数据类型
        /// </summary>
        /// <param name="m_DBKind">数据库类型</param>
        /// <param name="strLx">类型</param>
        /// <returns></returns>
        public static string AnyConvertStandard(DBKind m_DBKind, string strLx)
        {
            // Lower-cases the source type name and returns the standard name, or an empty string
            // for kinds with no case here. For Oracle, NUMBER becomes float and anything not
            // listed becomes varchar.
            strLx = strLx.ToLower();
            string strStandardLx = string.Empty;
            switch (m_DBKind)
            {
                case DBKind.Oracle:
                    if (strLx == "number")
                    {
                        strStandardLx = "float";
                    }
                    else if (strLx == "date")
                    {
                        strStandardLx = "date";
                    }
                    else if (strLx == "blob")
                    {
                        strStandardLx = "blob";
                    }
                    else if (strLx == "clob")
                    {
                        strStandardLx = "clob";
                    }
                    else
                    {
                        strStandardLx = "varchar";
                    }
                    break;
                case DBKind.Access:
                case DBKind.OLEDB:
                    // For Access/OLE DB the input is the numeric type code from the schema table,
                    // compared as a string. Codes not listed fall through to varchar.
                    if (strLx == "2" || strLx == "3")
                    {
                        strStandardLx = "int";
                    }
                    else if (strLx == "4" || strLx == "5")
                    {
                        strStandardLx = "float";
                    }
                    else if (strLx == "7")
                    {
                        strStandardLx = "date";
                    }
                    else if (strLx == "234")
                    {
                        strStandardLx = "clob";
                    }
                    else if (strLx == "128")
                    {
                        strStandardLx = "blob";
                    }
                    else
                    {
                        strStandardLx = "varchar";
                    }
                    break;
                // SQLite type names arrive here without any "(n)" suffix, since GetField splits it
                // off first. "integer" and "int" both give int.
                case DBKind.SQLite:
                    if (strLx == "integer" || strLx == "int")
                    {
                        strStandardLx = "int";
                    }
                    else if (strLx == "float")
                    {
                        strStandardLx = "float";
                    }
                    else if (strLx == "date" || strLx == "datetime")
                    {
                        strStandardLx = "date";
                    }
                    else if (strLx == "blob")
                    {
                        strStandardLx = "blob";
                    }
                    else if (strLx == "clob")
                    {
                        strStandardLx = "clob";
                    }
                    else
                    {
                        strStandardLx = "varchar";
                    }
                    break;

            }
            // Returns an empty string for kinds not handled, such as SQL Server.
            return strStandardLx;
        }
        /// <summary>
        /// 标准数据类型转换为目标数据类型
        /// </summary>
        /// <param name="m_DBKind">数据库类型</param>
        /// <param name="strStandardLx">类型</param>
        /// <returns></returns>
        public static string StandardConvertAny(DBKind m_DBKind, string strStandardLx)
        {
            // Upper-cases so that "varchar" and "VARCHAR" match the same branch. Returns an empty
            // string for kinds not handled.
            strStandardLx = strStandardLx.ToUpper();
            string strLx = string.Empty;
            switch (m_DBKind)
            {
                case DBKind.Oracle:
                    // Oracle has one numeric type for both. For example, int becomes NUMBER and
                    // float becomes NUMBER.
                    if (strStandardLx == "INT" || strStandardLx == "FLOAT")
                    {
                        strLx = "NUMBER";
                    }
                    else if (strStandardLx == "DATE")
                    {
                        strLx = "DATE";
                    }
                    else if (strStandardLx == "CLOB")
                    {
                        strLx = "CLOB";
                    }
                    else if (strStandardLx == "BLOB")
                    {
                        strLx = "BLOB";
                    }
                    else
                    {
                        strLx = "VARCHAR2";
                    }
                    break;
                case DBKind.Access:
                case DBKind.OLEDB:
                    // Any standard name not listed, including varchar, becomes TEXT for Access/OLE
                    // DB.
                    if (strStandardLx == "INT")
                    {
                        strLx = "INT";
                    }
                    else if (strStandardLx == "FLOAT")
                    {
                        strLx = "FLOAT";
                    }
                    else if (strStandardLx == "DATE")
                    {
                        strLx = "DATETIME";
                    }
                    else if (strStandardLx == "CLOB")
                    {
                        strLx = "MEMO";
                    }
                    else if (strStandardLx == "BLOB")
                    {
                        strLx = "IMAGE";
                    }
                    else
                    {
                        strLx = "TEXT";
                    }
                    break;
                case DBKind.SQLite:
                    if (strStandardLx == "INT")
                    {
                        strLx = "INT";
                    }
                    else if (strStandardLx == "FLOAT")
                    {
                        strLx = "FLOAT";
                    }
                    else if (strStandardLx == "DATE")
                    {
                        strLx = "DATETIME";
                    }
                    else if (strStandardLx == "CLOB")
                    {
                        strLx = "CLOB";
                    }
                    else if (strStandardLx == "BLOB")
                    {
                        strLx = "BLOB";
                    }
                    else
                    {
                        strLx = "TEXT";
                    }
                    break;

            }
            // Callers append "(length)" to this name where one is needed.
            return strLx;
        }
        /// <summary>
        /// Builds a create script from an in-memory DataTable for the kind of m_DBAccess. Names
        /// come from sourDt.TableName and the column names, with no NOT NULL or primary key
        /// clauses.
        /// </summary>
        public static StringBuilder GetCreateTableSql(DataTable sourDt, DBAccess m_DBAccess)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("create table " + sourDt.TableName + " (\r\n");
            int j = 0;
            foreach (DataColumn dr in sourDt.Columns)
            {
                j++;
                // Goes from the .NET type name to a standard name. For example, String becomes
                // VARCHAR, which becomes varchar, then VARCHAR2(255) on Oracle.
                string type = ConvertTypeName(dr.DataType.Name).ToLower();
                if (type == "varchar")
                {
                    // A DataColumn carries no length, so every text column gets a fixed 255.
                    sb.Append(dr.ColumnName + "   " + StandardConvertAny(m_DBAccess.curDBKind, type) + "(255)");
                }
                else
                    sb.Append(dr.ColumnName + "   " + StandardConvertAny(m_DBAccess.curDBKind, type));
                if (j < sourDt.Columns.Count)
                    sb.Append(",\r\n");
            }
            sb.Append(") \r\n");
            return sb;
        }
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="typename"></param>
        /// <returns></returns>
        private static string ConvertTypeName(string typename)
        {
            string name = string.Empty;
            // Matches the lower-cased Type.Name. For example, Int32 becomes INT, Boolean becomes
            // INT, and Byte[] becomes BLOB.
            switch (typename.ToLower())
            {
                case "decimal":
                case "double":
                case "single":
                    name = "FLOAT";
                    break;
                case "int16":
                case "int32":
                case "int64":
                case "boolean":
                    name = "INT";
                    break;
                case "datetime":
                    name = "DATE";
                    break;
                case "byte[]":
                    name = "BLOB";
                    break;
                default:
                    // Strings and every type not listed, such as Guid, become VARCHAR.
                    name = "VARCHAR";
                    break;
            }
            return name;
        }
        /// <summary>
        /// 生成表、字段注释的SQl
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="m_DBAccess"></param>
        /// <returns></returns>
        public static void GetCreateTableRemarkSql(string TableName, DBAccess m_DBAccess, DBAccess m_DBAccessDes)
        {
            // Returns nothing. It runs comment statements on m_DBAccessDes, and only when that
            // destination is Oracle.
            string strsql = string.Empty;
            if (m_DBAccessDes.curDBKind == DBKind.Oracle)
            {
                DataTable dtC = new DataTable();
                // Reads the table comment from the source's user_tab_comments, so the source
                // connection must also expose Oracle's data dictionary.
                string strsqlC = "select * from user_tab_comments a where a.TABLE_NAME = '" + TableName.ToUpper().Replace("'", "''") + "'";
                m_DBAccess.GetDataTable(strsqlC, ref dtC);
                foreach (DataRow dr in dtC.Rows)
                {
                    // Single quotes in the comment text are doubled so the literal stays valid.
                    // Each statement is executed on its own.
                    strsql = "comment on table " + dr["table_name"].ToString() + " is '" + dr["comments"].ToString().Replace("'", "''") + "'";
                    m_DBAccessDes.ExecSql(strsql.ToString());
                }
                DataTable dtZD = new DataTable();
                string strsqlZD = "select * from user_col_comments a where a.TABLE_NAME = '" + TableName.ToUpper().Replace("'", "''") + "'";
                m_DBAccess.GetDataTable(strsqlZD, ref dtZD);
                foreach (DataRow dr in dtZD.Rows)
                {
                    // One "comment on column TABLE.COLUMN is '...'" statement is run on the
                    // destination for each source column row.
                    strsql = "comment on column " + dr["table_name"].ToString() + "." + dr["column_name"].ToString() + " is '" + dr["comments"].ToString().Replace("'", "''") + "'";
                    m_DBAccessDes.ExecSql(strsql.ToString());
                }
            }
        }

        #endregion
        #region 字段获取
        /// <summary>
        /// Returns one row per column in the layout from CreateEmptyTable, with DATA_TYPE in
        /// standard form and NULLABLE set to "N", "Y" or empty. Any exception is passed to the
        /// caller.
        /// </summary>
        public static DataTable GetField(DBKind m_DBKind, DBAccess m_DBAccess, string tablename, bool ifhaveDIC)
        {
            // Upper-cased so that the Oracle query matches dictionary names. The same upper-case
            // name is also passed to OLE DB, SQLite and the dictionary lookup.
            tablename = tablename.ToUpper();
            DataTable dtINF_TABLEFIELD = CreateEmptyTable();
            try
            {
                // The raw rows come from m_DBAccess.curDBKind, while m_DBKind picks the parsing
                // branch below, so the two must agree.
                DataTable dt = GetFieldFromTable(m_DBAccess, tablename);
                foreach (DataRow dr in dt.Rows)
                {
                    DataRow dr1 = dtINF_TABLEFIELD.NewRow();
                    dr1["TABLE_NAME"] = dr["TABLE_NAME"].ToString();
                    dr1["COLUMN_NAME"] = dr["COLUMN_NAME"].ToString();
                    dr1["MC"] = dr["MC"].ToString();
                    switch (m_DBKind)
                    {
                        case DBKind.Oracle:
                            dr1["DATA_TYPE"] = AnyConvertStandard(m_DBKind, dr["DATA_TYPE"].ToString());
                            if (dr["DATA_TYPE"].ToString().ToLower() == "number")
                            {
                                // NUMBER with no precision keeps LENGTH empty, so no precision is
                                // written later. Scale 0 gives just the precision, for example
                                // "10". Otherwise the result is "10,2".
                                if (string.IsNullOrEmpty(dr["DATA_PRECISION"].ToString()))
                                {
                                    dr1["LENGTH"] = "";
                                }
                                else
                                {
                                    if (dr["DATA_SCALE"].ToString() == "0")
                                    {
                                        dr1["LENGTH"] = dr["DATA_PRECISION"].ToString();
                                    }
                                    else
                                    {
                                        dr1["LENGTH"] = dr["DATA_PRECISION"].ToString() + "," + dr["DATA_SCALE"].ToString();
                                    }

                                }
                            }
                            else
                            {
                                // A length of 0 or empty is turned into 255, so text columns
                                // always get a usable size.
                                if (dr["DATA_LENGTH"].ToString() == "0")
                                {
                                    dr1["LENGTH"] = "255";
                                }
                                else
                                    dr1["LENGTH"] = string.IsNullOrEmpty(dr["DATA_LENGTH"].ToString()) ? "255" : dr["DATA_LENGTH"].ToString();
                            }
                            break;
                        case DBKind.Access:
                        case DBKind.OLEDB:
                            // Only flag values from 128 to 255 shift down to exactly 1. When that
                            // holds and the type code is "130", the column is mapped through code
                            // "234" and becomes clob.
                            if (Convert.ToInt64(dr["COLUMN_FLAGS"]) >> 7 == 1 && dr["DATA_TYPE"].ToString() == "130")
                            {
                                dr1["DATA_TYPE"] = AnyConvertStandard(m_DBKind, "234");
                            }
                            else
                                dr1["DATA_TYPE"] = AnyConvertStandard(m_DBKind, dr["DATA_TYPE"].ToString());
                            if (dr["DATA_LENGTH"].ToString() == "0")
                            {
                                dr1["LENGTH"] = "255";
                            }
                            else
                                dr1["LENGTH"] = string.IsNullOrEmpty(dr["DATA_LENGTH"].ToString()) ? "255" : dr["DATA_LENGTH"].ToString();
                            break;
                        case DBKind.SQLite:
                            // "varchar(50)" splits into "varchar" and "50)", giving DATA_TYPE
                            // varchar and LENGTH "50".
                            if (dr["DATA_TYPE"].ToString().Split('(').Length > 1)
                            {
                                dr1["DATA_TYPE"] = AnyConvertStandard(m_DBKind, dr["DATA_TYPE"].ToString().Split('(')[0].ToString());
                                dr1["LENGTH"] = dr["DATA_TYPE"].ToString().Split('(')[1].Split(')')[0].ToString();
                            }
                            else
                                dr1["DATA_TYPE"] = AnyConvertStandard(m_DBKind, dr["DATA_TYPE"].ToString());
                            // DATA_LENGTH is always empty for SQLite, so a column with no length
                            // parsed above gets "255".
                            if (dr1["LENGTH"] == DBNull.Value && dr["DATA_LENGTH"].ToString() == "0")
                            {
                                dr1["LENGTH"] = "255";
                            }
                            else if (dr1["LENGTH"] == DBNull.Value)
                                dr1["LENGTH"] = string.IsNullOrEmpty(dr["DATA_LENGTH"].ToString()) ? "255" : dr["DATA_LENGTH"].ToString();
                            break;
                    }
                    string nullable = string.Empty;
                    // Puts three source encodings onto "N" or "Y": Oracle's Y/N, OLE DB's
                    // True/False, and SQLite's notnull flag, where 1 means not null. Any other
                    // value leaves it empty.
                    if (dr["NULLABLE"].ToString().ToUpper() == "FALSE" || dr["NULLABLE"].ToString().ToUpper() == "N" || dr["NULLABLE"].ToString().ToUpper() == "1")
                    {
                        nullable = "N";
                    }
                    else if (dr["NULLABLE"].ToString().ToUpper() == "TRUE" || dr["NULLABLE"].ToString().ToUpper() == "Y" || dr["NULLABLE"].ToString().ToUpper() == "0")
                    {
                        nullable = "Y";
                    }
                    dr1["NULLABLE"] = nullable;
                    dr1["MC"] = dr["MC"].ToString();
                    // The dictionary table is fetched again for every column row.
                    if (ifhaveDIC)
                    {
                        DataTable dtsjzd1 = DataBaseDictionaryHelper.GetTableField(m_DBAccess, tablename);
                        if (dtsjzd1.Rows.Count > 0)
                        {
                            // The dictionary's ZDDM field is matched to the column name. Only the
                            // first match is used.
                            DataRow[] drsjzd = dtsjzd1.Select("ZDDM='" + dr["COLUMN_NAME"].ToString() + "'");
                            if (drsjzd.Length > 0)
                            {
                                // A source comment is kept when one exists. The dictionary name
                                // fills MC only when the source comment is empty.
                                dr1["MC"] = dr["MC"].ToString() == "" ? drsjzd[0]["MC"].ToString() : dr["MC"].ToString();
                                dr1["JLDW"] = drsjzd[0]["jldw"].ToString();
                                dr1["XSW"] = drsjzd[0]["xsw"].ToString();
                            }
                        }
                    }
                    dtINF_TABLEFIELD.Rows.Add(dr1);
                }
            }
            catch (System.Exception)
            {
                // Rethrows unchanged, so callers see the original exception and no partial table
                // is returned.
                throw;
            }
            return dtINF_TABLEFIELD;
        }

        /// <summary>
        /// Defines the uniform column layout. Every column is a string, and JLDW and XSW stay
        /// DBNull unless dictionary data is found.
        /// </summary>
        private static DataTable CreateEmptyTable()
        {
            DataTable dtINF_TABLEFIELD = new DataTable();
            dtINF_TABLEFIELD.Columns.Add("TABLE_NAME", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("COLUMN_NAME", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("MC", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("DATA_TYPE", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("LENGTH", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("JLDW", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("XSW", typeof(System.String));
            dtINF_TABLEFIELD.Columns.Add("NULLABLE", typeof(System.String));
            return dtINF_TABLEFIELD;
        }

        /// <summary>
        /// Returns raw column rows renamed toward the Oracle column names. Kinds with no branch
        /// here get a table with no columns and no rows, so GetField returns no fields for them.
        /// </summary>
        private static DataTable GetFieldFromTable(DBAccess m_DBAccess, string tablename)
        {
            DataTable dtTableField = new DataTable();
            string sql = string.Empty;
            switch (m_DBAccess.curDBKind)
            {
                case DBKind.Oracle:
                    // The join with USER_COL_COMMENTS supplies the column comment as MC alongside
                    // type, length, precision and scale.
                    sql = @"SELECT B.TABLE_NAME,
                                   B.COLUMN_NAME,
                                   A.COMMENTS MC,
                                   B.DATA_TYPE,
                                   B.NULLABLE,
                                   B.DATA_LENGTH,
                                   B.DATA_PRECISION,
                                   B.DATA_SCALE
                              FROM USER_COL_COMMENTS A, USER_TAB_COLS B
                             WHERE A.table_name = B.table_name
                               AND A.column_name = B.COLUMN_NAME
                                      AND  A.TABLE_NAME='" + tablename.Replace("'", "''") + "'";
                    m_DBAccess.GetDataTable(sql, ref dtTableField);
                    break;
                case DBKind.Access:
                case DBKind.OLEDB:
                    using (OleDbConnection conn = new OleDbConnection(m_DBAccess.ConnStr))
                    {
                        conn.Open();
                        // The restriction array is catalog, schema, table name and column name, so
                        // only columns of tablename are returned.
                        dtTableField = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tablename, null });
                    }
                    // Renamed so GetField can read NULLABLE, DATA_LENGTH and MC the same way for
                    // every kind.
                    dtTableField.Columns["IS_NULLABLE"].ColumnName = "NULLABLE";
                    dtTableField.Columns["character_MAXIMUM_LENGTH"].ColumnName = "DATA_LENGTH";
                    dtTableField.Columns["DESCRIPTION"].ColumnName = "MC";
                    break;
                case DBKind.SQLite:
                    sql = "PRAGMA table_info(" + tablename + ")";
                    m_DBAccess.GetDataTable(sql, ref dtTableField);
                    dtTableField.Columns["NAME"].ColumnName = "COLUMN_NAME";
                    dtTableField.Columns["TYPE"].ColumnName = "DATA_TYPE";
                    dtTableField.Columns["NOTNULL"].ColumnName = "NULLABLE";
                    // table_info has no length, table or comment columns. These are added empty,
                    // so TABLE_NAME and MC come back empty for SQLite.
                    dtTableField.Columns.Add("DATA_LENGTH", typeof(System.String));
                    dtTableField.Columns.Add("TABLE_NAME", typeof(System.String));
                    dtTableField.Columns.Add("MC", typeof(System.String));
                    break;
            }
            dtTableField.TableName = "FILTERFIELD";
            return dtTableField;
        }
        /// <summary>
        /// Opens a new DBAccess for the given kind and connection string, then reads fields through
        /// it.
        /// </summary>
        public static DataTable GetTableField(DBKind m_DBKind, string ConnStr, string tablename, bool IfHaveDic)
        {
            DBAccess m_DBAccess = new DBAccess(m_DBKind, ConnStr);
            DataTable dt = GetField(m_DBKind, m_DBAccess, tablename, IfHaveDic);
            return dt;
        }
        /// <summary>
        /// Uses the connection's own kind, so the source and parsing branches always agree.
        /// </summary>
        public static DataTable GetTableField(DBAccess m_DBAccess, string tablename, bool IfHaveDic)
        {
            DataTable dt = GetField(m_DBAccess.curDBKind, m_DBAccess, tablename, IfHaveDic);
            return dt;
        }
        #endregion
    }
}
