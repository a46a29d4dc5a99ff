/*
 * Reads table lists and column structures from a source database and creates tables on a
 * destination database, choosing SQL or OLE DB schema calls by each DBAccess's DBKind. The
 * constructor stores both connections and checks once whether the source has dictionary tables.
 * That flag later decides whether column rows get extra data from the dictionary, and it is also
 * passed to the CREATE TABLE builders. The listing methods return DataTables that use the column
 * names TABLENAME and TABLEMC for every source kind. GetTableField calls InitRawStru to read the
 * database's own column list, then GetViewField turns each row into the fixed eight-column shape
 * from InitStanderStru. TableNames must be set before calling GetFilterField or GetTableOrder,
 * because both build their WHERE clauses from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using LorlaLio.DBAccess;
using System.Data.OleDb;

namespace LANBEREX.ETLDatabaseService
{
    public class DataBaseSystemHelperActive
    {
        /// <summary>
        /// Source connection; every read method queries it, and its DBKind picks the SQL dialect.
        /// </summary>
        private DBAccess fromAccess;
        /// <summary>
        /// Destination connection; only CreateTable(string) runs statements against it.
        /// </summary>
        private DBAccess toAccess;
        /// <summary>
        /// Table names used to build the WHERE clauses in GetFilterField and GetTableOrder; it
        /// stays null until a caller sets it.
        /// </summary>
        private List<string> tableNames;
        /// <summary>
        /// True when the source database has dictionary tables. GetViewField uses it to add
        /// dictionary data to each column, and CreateTable passes it to the DDL builders.
        /// </summary>
        private bool IfHaveDic;

        public List<string> TableNames
        {
            get { return tableNames; }
            set { tableNames = value; }
        }

        /// <summary>
        /// Leaves both connections null, so every method that reads fromAccess or toAccess needs
        /// the other constructor.
        /// </summary>
        public DataBaseSystemHelperActive()
        {
            IfHaveDic = false;
        }

        public DataBaseSystemHelperActive(DBAccess sourDBAccess, DBAccess destDBAccess)
        {
            IfHaveDic = false;
            fromAccess = sourDBAccess;
            toAccess = destDBAccess;
            // The dictionary check runs once, against the source only, and the flag is not
            // refreshed later.
            IfHaveDic = DataBaseDictionaryHelper.IfHaveDic(sourDBAccess);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// O'NEIL becomes O''NEIL. Null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 取得所有的对象表首个字母
        /// </summary>
        public DataTable GetAllObjectFirst()
        {
            // For Oracle-family and SQLite sources the result has one column, FIRSTLETTER, with
            // one row for each distinct first character of a table name.
            DataTable resultDt = new DataTable();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.Dameng:
                    // Oracle treats a SUBSTR start position of 0 as 1, so this takes the first
                    // character of each table name.
                    sql = @"SELECT DISTINCT SUBSTR(TABLE_NAME, 0, 1) FIRSTLETTER
                                      FROM USER_TAB_COMMENTS
                                     ORDER BY FIRSTLETTER";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    #region access
                    {
                        // The OLE DB path does not go through DBAccess; it opens its own
                        // connection with the source connection string and reads the schema
                        // catalog.
                        OleDbConnection conn = new OleDbConnection(fromAccess.ConnStr);
                        conn.Open();
                        resultDt.Columns.Add("FIRSTLETTER", typeof(string));
                        // The restriction array filters on table type "Table" only, so views and
                        // system tables are left out.
                        System.Data.DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Checks that the letter is not already in the result before adding
                            // it. Rows keep schema order, so this path returns unsorted letters,
                            // unlike the SQL paths.
                            if (resultDt.Select("FIRSTLETTER='" + dr["TABLE_NAME"].ToString().Substring(0, 1) + "'").Length == 0)
                            {
                                DataRow tempdr = resultDt.NewRow();
                                tempdr["FIRSTLETTER"] = dr["TABLE_NAME"].ToString().Substring(0, 1);
                                resultDt.Rows.Add(tempdr);
                            }
                        }
                        conn.Dispose();
                        conn.Close();
                    }
                    #endregion
                    break;
                case DBKind.SQLite:
                    sql = @"SELECT DISTINCT SUBSTR(NAME,1,1) AS FIRSTLETTER 
                                       FROM SQLITE_MASTER WHERE TYPE='table'
                                       ORDER BY NAME";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
            }
            // Source kinds not listed here return an empty table with no columns, but it still
            // carries this name.
            resultDt.TableName = "ALLTABLE";
            return resultDt;
        }

        /// <summary>
        /// 取得所有的对象表
        /// </summary>
        public DataTable GetAllObject()
        {
            DataTable resultDt = new DataTable();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.Dameng:
                    // Every source kind returns the pair TABLENAME (the physical name) and TABLEMC
                    // (its description or comment).
                    sql = @"SELECT TABLE_NAME TABLENAME, COMMENTS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     ORDER BY TABLE_NAME";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    #region access
                    {
                        OleDbConnection conn = new OleDbConnection(fromAccess.ConnStr);
                        conn.Open();
                        // The whole schema table is returned, so Access results carry all of the
                        // schema's columns, with only two of them renamed.
                        resultDt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                        resultDt.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                        resultDt.Columns["DESCRIPTION"].ColumnName = "TABLEMC";
                        conn.Dispose();
                        conn.Close();
                    }
                    #endregion
                    break;
                case DBKind.SQLite:
                    // For a table, SQLITE_MASTER's TBL_NAME equals its NAME, so TABLEMC here just
                    // repeats the table name.
                    sql = @"SELECT  NAME AS TABLENAME,TBL_NAME AS TABLEMC
                                       FROM SQLITE_MASTER WHERE TYPE='table'
                                       ORDER BY NAME";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
            }
            resultDt.TableName = "ALLTABLE";
            return resultDt;
        }

        /// <summary>
        /// 取得指定首字母的对象表
        /// </summary>
        public DataTable GetPartObject(string Firstletter)
        {
            DataTable resultDt = new DataTable();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.Dameng:
                    // The letter is escaped before it goes into the query; only the first
                    // character of TABLE_NAME is compared.
                    sql = @"SELECT TABLE_NAME TABLENAME, COMMENTS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     WHERE SUBSTR(TABLE_NAME, 0, 1) = '" + EscapeSql(Firstletter) + @"'
                                     ORDER BY TABLE_NAME";
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    // The Access branch queries the MSYSOBJECTS system table through DBAccess,
                    // filtered on fixed FLAGS and TYPE values, instead of the OLE DB schema call
                    // used by the other methods.
                    sql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM MSYSOBJECTS WHERE FLAGS=0 AND TYPE=1
                                      AND LEFT(NAME,1)='" + EscapeSql(Firstletter) + @"'
                                     ORDER BY NAME";
                    break;
                case DBKind.SQLite:
                    sql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM SQLITE_MASTER WHERE TYPE='table'
                                      AND SUBSTR(NAME,1,1)='" + EscapeSql(Firstletter) + @"'
                                     ORDER BY NAME";
                    break;
            }
            // A single query runs for all kinds. For a source kind not listed above, sql is still
            // empty when it is passed here.
            fromAccess.GetDataTable(sql, ref resultDt);
            resultDt.TableName = "PARTTABLE";
            return resultDt;
        }

        /// <summary>
        /// 取得满足过滤条件的表
        /// </summary>
        public DataTable GetFilterTable(string filter)
        {
            DataTable resultDt = new DataTable();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.Dameng:
                    // Here the filter is added as a raw SQL predicate with no escaping, so it must
                    // be a complete, valid condition on USER_TAB_COMMENTS.
                    sql = @"SELECT TABLE_NAME AS TABLENAME, COMMENTS AS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     WHERE " + filter + @"
                                     ORDER BY TABLE_NAME";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    #region access
                    {
                        OleDbConnection conn = new OleDbConnection(fromAccess.ConnStr);
                        conn.Open();
                        resultDt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                        // For Access the same filter string is used as a DataView RowFilter
                        // expression, so it must follow DataColumn expression syntax and use
                        // schema column names such as TABLE_NAME.
                        resultDt.DefaultView.RowFilter = filter;
                        // ToTable copies only the rows that match the filter, so the renames below
                        // apply to the filtered copy.
                        resultDt = resultDt.DefaultView.ToTable();
                        resultDt.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                        resultDt.Columns["description"].ColumnName = "TABLEMC";
                        conn.Close();
                    }
                    #endregion
                    break;
                case DBKind.SQLite:
                    // For SQLite the filter argument is not a predicate: it is compared with the
                    // first character of each table name, like GetPartObject.
                    sql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM SQLITE_MASTER WHERE TYPE='table'
                                      AND SUBSTR(NAME,1,1)='" + EscapeSql(filter) + @"'
                                     ORDER BY NAME";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
            }
            resultDt.TableName = "FILTERTABLE";
            return resultDt;
        }

        /// <summary>
        /// 取得指定表名的表结构
        /// </summary>
        public DataTable GetFilterField()
        {
            DataTable resultDt = new DataTable();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.Dameng:
                    // Returns the table name, column name and column comment for every table in
                    // TableNames.
                    sql = @"SELECT TABLE_NAME TABLENAME, COLUMN_NAME NAME  ,COMMENTS MC
                                      FROM USER_COL_COMMENTS
                                     WHERE " + DataBasesCommon.GetTableName(TableNames) + @"
                                     ORDER BY TABLE_NAME";
                    fromAccess.GetDataTable(sql, ref resultDt);
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    #region
                    {
                        OleDbConnection conn = new OleDbConnection(fromAccess.ConnStr);
                        conn.Open();
                        // Asks for the column schema one table at a time and appends each table's
                        // rows into one combined result.
                        foreach (string tablename in TableNames)
                        {
                            DataTable currentDt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tablename.ToUpper(), null });
                            currentDt.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                            currentDt.Columns["COLUMN_NAME"].ColumnName = "NAME";
                            // For Access, the MC column holds the column default value, not a
                            // comment.
                            currentDt.Columns["COLUMN_DEFAULT"].ColumnName = "MC";
                            if (resultDt.Columns.Count == 0)
                                resultDt = currentDt.Clone();
                            foreach (DataRow row in currentDt.Select("TABLENAME='" + tablename + "'"))
                            {
                                resultDt.Rows.Add(row.ItemArray);
                            }
                        }
                        conn.Close();
                    }
                    #endregion
                    break;
                // SQLite is not handled here and gets an empty table with no columns.
                case DBKind.SQLite:
                    break;
            }
            resultDt.TableName = "FILTERFIELD";
            return resultDt;
        }

        /// <summary>
        /// 取得表结构
        /// </summary>
        public DataTable GetTableField(string tablename)
        {
            // Returns the standard eight-column layout. If the column read fails, the table is
            // empty or holds only the rows built before the failure.
            DataTable tempMainDt = GetViewField(tablename);
            return tempMainDt;
        }

        private DataTable GetViewField(string tablename)
        {
            // The name is upper-cased before the lookup, so table names stored in mixed or lower
            // case will not match on case-sensitive sources.
            tablename = tablename.ToUpper();
            DataTable mainDt = InitStanderStru();
            try
            {
                DataTable rawDt = InitRawStru(tablename);

                foreach (DataRow dr in rawDt.Rows)
                {
                    DataRow newDr = mainDt.NewRow();
                    newDr["TABLE_NAME"] = dr["TABLE_NAME"].ToString();
                    newDr["COLUMN_NAME"] = dr["COLUMN_NAME"].ToString();
                    newDr["MC"] = dr["MC"].ToString();
                    switch (fromAccess.curDBKind)
                    {
                        case DBKind.Oracle:
                        case DBKind.OracleDisUserClient:
                        case DBKind.Dameng:
                            newDr["DATA_TYPE"] = DataBasesCommon.AnyConvertStandard(fromAccess.curDBKind, dr["DATA_TYPE"].ToString());
                            // For NUMBER columns, LENGTH holds "precision" or "precision,scale".
                            // For example, NUMBER(10,2) gives "10,2", NUMBER(8,0) gives "8", and
                            // NUMBER with no precision gives "".
                            if (dr["DATA_TYPE"].ToString().ToLower() == "number")
                            {
                                if (string.IsNullOrEmpty(dr["DATA_PRECISION"].ToString()))
                                {
                                    newDr["LENGTH"] = "";
                                }
                                else
                                {
                                    if (dr["DATA_SCALE"].ToString() == "0")
                                    {
                                        newDr["LENGTH"] = dr["DATA_PRECISION"].ToString();
                                    }
                                    else
                                    {
                                        newDr["LENGTH"] = dr["DATA_PRECISION"].ToString() + "," + dr["DATA_SCALE"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // For non-numeric Oracle columns, a DATA_LENGTH of 0 or empty
                                // becomes "255"; any other value is copied as it is.
                                if (dr["DATA_LENGTH"].ToString() == "0")
                                {
                                    newDr["LENGTH"] = "255";
                                }
                                else
                                {
                                    newDr["LENGTH"] = string.IsNullOrEmpty(dr["DATA_LENGTH"].ToString()) ? "255" : dr["DATA_LENGTH"].ToString();
                                }
                            }
                            break;
                        // SQL Server rows are never reached, because InitRawStru returns no rows
                        // for that kind.
                        case DBKind.SQLServer:
                            break;
                        case DBKind.OLEDB:
                        case DBKind.Access:
                            // Shifting COLUMN_FLAGS right by 7 gives 1 only for flag values from
                            // 128 to 255. Such a column with type code 130 is converted using code
                            // 234 instead.
                            if (Convert.ToInt64(dr["COLUMN_FLAGS"]) >> 7 == 1 && dr["DATA_TYPE"].ToString() == "130")
                            {
                                newDr["DATA_TYPE"] = DataBasesCommon.AnyConvertStandard(fromAccess.curDBKind, "234");
                            }
                            else
                            {
                                newDr["DATA_TYPE"] = DataBasesCommon.AnyConvertStandard(fromAccess.curDBKind, dr["DATA_TYPE"].ToString());
                            }
                            if (dr["DATA_LENGTH"].ToString() == "0")
                            {
                                newDr["LENGTH"] = "255";
                            }
                            else
                            {
                                newDr["LENGTH"] = string.IsNullOrEmpty(dr["DATA_LENGTH"].ToString()) ? "255" : dr["DATA_LENGTH"].ToString();
                            }
                            break;
                        case DBKind.SQLite:
                            // SQLite declared types may carry a size. For example, "VARCHAR(50)"
                            // gives the type VARCHAR and the provisional length "50".
                            if (dr["DATA_TYPE"].ToString().Split('(').Length > 1)
                            {
                                newDr["DATA_TYPE"] = DataBasesCommon.AnyConvertStandard(fromAccess.curDBKind, dr["DATA_TYPE"].ToString().Split('(')[0].ToString());
                                newDr["LENGTH"] = dr["DATA_TYPE"].ToString().Split('(')[1].Split(')')[0].ToString();
                            }
                            else
                            {
                                newDr["DATA_TYPE"] = DataBasesCommon.AnyConvertStandard(fromAccess.curDBKind, dr["DATA_TYPE"].ToString());
                            }
                            // DATA_LENGTH is an empty column added by InitRawStru, so this falls
                            // through to the else branch. There a parsed length is kept:
                            // "VARCHAR(50)" keeps 50, while "INTEGER" becomes "255".
                            if (dr["DATA_LENGTH"].ToString() == "0")
                            {
                                newDr["LENGTH"] = "255";
                            }
                            else
                            {
                                newDr["LENGTH"] = string.IsNullOrEmpty(dr["DATA_LENGTH"].ToString()) ? (string.IsNullOrEmpty(newDr["LENGTH"].ToString()) ? "255" : newDr["LENGTH"].ToString()) : dr["DATA_LENGTH"].ToString();
                            }
                            break;
                    }
                    string isnull = string.Empty;
                    // Maps the three vendor forms of nullability to Y or N. Oracle gives N or Y,
                    // Access gives False or True, and SQLite's NOTNULL gives 1 (not nullable) or
                    // 0. Any other value leaves the field empty.
                    if (dr["NULLABLE"].ToString().ToUpper() == "FALSE" || dr["NULLABLE"].ToString().ToUpper() == "N" || dr["NULLABLE"].ToString().ToUpper() == "1")
                        isnull = "N";
                    else if (dr["NULLABLE"].ToString().ToUpper() == "TRUE" || dr["NULLABLE"].ToString().ToUpper() == "Y" || dr["NULLABLE"].ToString().ToUpper() == "0")
                        isnull = "Y";
                    newDr["NULLABLE"] = isnull;
                    newDr["MC"] = dr["MC"].ToString();
                    if (IfHaveDic)
                    {
                        // The dictionary table is fetched again for every column. Matching is on
                        // ZDDM equal to the column name, and only the first matching row is used.
                        DataRow[] mapdrs = DataBaseDictionaryHelper.GetTableField(fromAccess, tablename).Select("ZDDM='" + dr["COLUMN_NAME"].ToString() + "'");
                        if (mapdrs.Length > 0)
                        {
                            // A comment from the database itself takes priority; the dictionary MC
                            // is used only when the source comment is empty.
                            newDr["MC"] = dr["MC"].ToString() == "" ? mapdrs[0]["MC"].ToString() : dr["MC"].ToString();

                            newDr["JLDW"] = mapdrs[0]["jldw"].ToString();
                            newDr["XSW"] = mapdrs[0]["xsw"].ToString();
                        }
                    }
                    mainDt.Rows.Add(newDr);
                }
            }
            catch (Exception ex)
            {

            }
            // Any exception ends the loop without a message, and the rows added so far are
            // returned.
            return mainDt;
        }

        /// <summary>
        /// Builds the eight untyped (string) columns that GetViewField fills. Callers depend on
        /// these exact names.
        /// </summary>
        private DataTable InitStanderStru()
        {
            DataTable mainDt = new DataTable();
            mainDt.Columns.Add("TABLE_NAME");
            mainDt.Columns.Add("COLUMN_NAME");
            mainDt.Columns.Add("MC");
            mainDt.Columns.Add("DATA_TYPE");
            mainDt.Columns.Add("LENGTH");
            mainDt.Columns.Add("JLDW");
            mainDt.Columns.Add("XSW");
            mainDt.Columns.Add("NULLABLE");
            return mainDt;
        }

        /// <summary>
        /// 取得原始表结构
        /// </summary>
        private DataTable InitRawStru(string tablename)
        {
            // Each branch renames columns to TABLE_NAME, COLUMN_NAME, MC, DATA_TYPE, NULLABLE and
            // DATA_LENGTH, because GetViewField reads those names on every row.
            DataTable dt = new DataTable();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.Dameng:
                    // Joins column comments with column definitions on table name and column name,
                    // so each column yields one row that has both its comment and its type
                    // details.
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
                                      AND  A.TABLE_NAME='" + EscapeSql(tablename) + "'";
                    fromAccess.GetDataTable(sql, ref dt);
                    break;
                // SQL Server returns an empty table with no columns and no rows.
                case DBKind.SQLServer:
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    #region Access
                    {
                        OleDbConnection conn = new OleDbConnection(fromAccess.ConnStr);
                        conn.Open();
                        // The third restriction value limits the column schema to the single named
                        // table.
                        dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tablename, null });
                        dt.Columns["IS_NULLABLE"].ColumnName = "NULLABLE";
                        dt.Columns["character_MAXIMUM_LENGTH"].ColumnName = "DATA_LENGTH";
                        dt.Columns["DESCRIPTION"].ColumnName = "MC";
                        conn.Close();
                    }
                    #endregion
                    break;
                case DBKind.SQLite:
                    sql = @"PRAGMA table_info('" + EscapeSql(tablename) + "')";
                    fromAccess.GetDataTable(sql, ref dt);
                    dt.Columns["NAME"].ColumnName = "COLUMN_NAME";
                    dt.Columns["TYPE"].ColumnName = "DATA_TYPE";
                    dt.Columns["NOTNULL"].ColumnName = "NULLABLE";
                    // These three columns are added empty, so SQLite rows end up with an empty
                    // TABLE_NAME and MC and no separate length.
                    dt.Columns.Add("DATA_LENGTH", typeof(string));
                    dt.Columns.Add("TABLE_NAME", typeof(string));
                    dt.Columns.Add("MC", typeof(string));
                    break;
            }
            dt.TableName = "FILTERFIELD";
            return dt;
        }

        /// <summary>
        /// 创建表结构
        /// </summary>
        public bool CreateTable(string tablename)
        {
            // The DDL builder is chosen by the destination kind, but each builder reads the table
            // definition from the source connection.
            tablename = tablename.ToUpper();
            try
            {
                string sql = string.Empty;
                switch (toAccess.curDBKind)
                {
                    case DBKind.OLEDB:
                    case DBKind.Access:
                        sql = DataBasesCommon.GetAccessCreateTableSql(fromAccess, tablename, IfHaveDic);
                        break;
                    case DBKind.SQLServer:
                        sql = DataBasesCommon.GetSqlServerCreateTableSql(fromAccess, tablename);
                        break;
                    case DBKind.Oracle:
                        sql = DataBasesCommon.GetOracleCreateTableSql(fromAccess, tablename, IfHaveDic);
                        break;
                    case DBKind.OracleDisUserClient:
                    case DBKind.MySQL:
                    case DBKind.DB2:
                    case DBKind.SQLite:
                    case DBKind.PostgreSQL:
                    case DBKind.SQLAnyWhere:
                        // Several destination kinds all share the SQLite DDL builder.
                        sql = DataBasesCommon.GetSqliteCreateTableSql(fromAccess, tablename, IfHaveDic);
                        break;
                    default:
                        // Destination kinds not listed, including Dameng, produce an empty
                        // statement, which is still passed to ExecSql.
                        sql = "";
                        break;
                }
                if (toAccess.ExecSql(sql))
                {
                    // Column and table comments are copied only when the source is in the Oracle
                    // family, and only after the CREATE succeeds. The result of that copy is not
                    // checked.
                    if (fromAccess.curDBKind == DBKind.Oracle || fromAccess.curDBKind == DBKind.OracleDisUserClient || fromAccess.curDBKind == DBKind.Dameng)
                    {
                        DataBasesCommon.GetCreateTableRemarkSql(tablename, fromAccess, toAccess);
                    }
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                // Any exception while building or running the statement is reported as false, with
                // no detail.
                return false;
            }
        }

        /// <summary>
        /// 根据表结构创建表
        /// </summary>
        public bool CreateTable(DataTable sourDt, DBAccess sourDBAccess)
        {
            // Builds the statement from the column description in sourDt and runs it on the same
            // connection that it targets.
            StringBuilder sql = new StringBuilder();
            sql = DataBasesCommon.GetCreateTableSql(sourDt, sourDBAccess);
            DBKind dbkind = sourDBAccess.curDBKind;
            switch (dbkind)
            {
                case DBKind.Oracle:
                    // For Oracle, tablespace and storage options are added after the builder's
                    // output, so the builder must leave the statement open to receive them.
                    sql.Append("tablespace USERS \r\n");
                    sql.Append("pctfree 10 \r\n");
                    sql.Append(" initrans 1 \r\n");
                    sql.Append(" maxtrans 255 \r\n");
                    break;
            }
            return sourDBAccess.ExecSql(sql.ToString());
        }

        /// <summary>
        /// 取得表的级别关系
        /// </summary>
        public Dictionary<string, int> GetTableOrder()
        {
            // Only a source whose kind is exactly Oracle fills the dictionary. Access and all
            // other kinds, including the other Oracle-family kinds, return it empty.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            string sql = string.Empty;
            switch (fromAccess.curDBKind)
            {
                case DBKind.Oracle:
                    // The first half pairs each table that has a foreign key with the table that
                    // owns the referenced primary key (column par). The union adds tables with no
                    // foreign key, marked with par '0'.
                    sql = @"select table_name, par
                                      from (select a.table_name, b.table_name par
                                              from user_constraints a, user_constraints b
                                             where a.constraint_type = 'R'
                                               and b.constraint_type = 'P'
                                               and a.r_constraint_name = b.constraint_name)
                                     where " + DataBasesCommon.GetTableName(TableNames) + @"
                                    union
                                    select c.table_name, '0' par
                                      from user_tab_comments c
                                     WHERE table_name NOT IN (SELECT table_name
                                                                FROM user_constraints d
                                                               where d.constraint_type = 'R')
                                       and  " + DataBasesCommon.GetTableName(TableNames);
                    DataTable dt = new DataTable();
                    fromAccess.GetDataTable(sql, ref dt);
                    // Assigns level 1 to root tables, 2 to their direct children and 3 to
                    // grandchildren. Tables nested deeper than three levels get no level from this
                    // loop.
                    foreach (DataRow dr1 in dt.Select("par='0'"))
                    {
                        DataBaseSystemHelper.SetTableOrder(dic, dr1["table_name"].ToString(), 1);
                        foreach (DataRow dr2 in dt.Select("par='" + dr1["table_name"].ToString() + "'"))
                        {
                            DataBaseSystemHelper.SetTableOrder(dic, dr2["table_name"].ToString(), 2);
                            foreach (DataRow dr3 in dt.Select("par='" + dr2["table_name"].ToString() + "'"))
                            {
                                DataBaseSystemHelper.SetTableOrder(dic, dr3["table_name"].ToString(), 3);
                            }
                        }
                    }
                    break;
                case DBKind.Access:
                    break;
            }
            return dic;
        }

    }
}
