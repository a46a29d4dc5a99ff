/*
 * Static helpers that read table and column catalogs through a DBAccess object and create tables
 * in a destination database. Each method branches on the database kind. Oracle,
 * OracleDisUserClient and Dameng query the USER_* dictionary views. Access and OLEDB read OLE DB
 * schema rowsets over a new connection opened from ConnStr, except GetPartObject, which queries
 * MSysObjects. SQLite queries sqlite_master. Catalog results are renamed where needed so callers
 * see TABLENAME and TABLEMC, or NAME and MC for fields, on a DataTable with a fixed TableName.
 * Table creation runs SQL text from DataBasesCommon through ExecSql, and GetTableOrder ranks
 * tables by foreign-key depth.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;

namespace LANBEREX.ETLDatabaseService
{
    /// <summary>
    /// 数据库系统帮助类
    /// </summary>
    public class DataBaseSystemHelper
    {


        /// <summary>
        /// 获取数据库中所有对象名, 第一个字母
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllObjectFirst(LorlaLio.DBAccess.DBAccess m_DBAccess)
        {
            // Kinds not matched below leave this table with no columns and no rows; it is still
            // named and returned.
            DataTable ALLTABLE = new DataTable();
            string sql = string.Empty;
            switch (m_DBAccess.curDBKind)
            {
                #region Oracle
                case LorlaLio.DBAccess.DBKind.Oracle:
                case LorlaLio.DBAccess.DBKind.OracleDisUserClient:
                case LorlaLio.DBAccess.DBKind.Dameng:
                    // Oracle treats a SUBSTR start of 0 as position 1, so this yields each
                    // distinct first character; e.g. ORDERS, OWNERS and USERS give O and U.
                    sql = @"SELECT DISTINCT SUBSTR(TABLE_NAME, 0, 1) FIRSTLETTER
                                      FROM USER_TAB_COMMENTS
                                     ORDER BY FIRSTLETTER";
                    m_DBAccess.GetDataTable(sql, ref ALLTABLE);
                    break;
                #endregion

                #region Access
                case LorlaLio.DBAccess.DBKind.Access:
                case LorlaLio.DBAccess.DBKind.OLEDB:
                    {
                        // Schema rowsets need an OleDbConnection, so one is opened from the same
                        // connection string and released after the loop.
                        OleDbConnection cnn = new OleDbConnection(m_DBAccess.ConnStr);
                        cnn.Open();
                        ALLTABLE.Columns.Add("FIRSTLETTER", typeof(string));
                        // The four restrictions are catalog, schema, table name and table type;
                        // only the type is set, so every table of that type is returned.
                        DataTable allTable = cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                        foreach (DataRow row in allTable.Rows)
                        {
                            // Select acts as a set check: a letter is added only when no row holds
                            // it yet, so each letter appears once, in the order first met rather
                            // than sorted.
                            if (ALLTABLE.Select("FIRSTLETTER='" + row["TABLE_NAME"].ToString().Substring(0, 1) + "'").Length == 0)
                            {
                                DataRow addrow = ALLTABLE.NewRow();
                                addrow["FIRSTLETTER"] = row["TABLE_NAME"].ToString().Substring(0, 1);
                                ALLTABLE.Rows.Add(addrow);
                            }
                        }
                        cnn.Dispose(); cnn.Close();
                    }
                    break;
                #endregion
                #region Sqlite
                case LorlaLio.DBAccess.DBKind.SQLite:
                    // SQLite's SUBSTR is 1-based, unlike the Oracle query above, so the start is 1
                    // here.
                    sql = @"SELECT DISTINCT SUBSTR(NAME,1,1) AS FIRSTLETTER 
                                       FROM SQLITE_MASTER WHERE TYPE='table'
                                       ORDER BY NAME";
                    m_DBAccess.GetDataTable(sql, ref ALLTABLE);
                    break;
                #endregion
            }
            ALLTABLE.TableName = "ALLTABLE";
            return ALLTABLE;
        }

        /// <summary>
        /// 获取数据库中所有对象名
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllObject(LorlaLio.DBAccess.DBAccess m_DBAccess)
        {
            DataTable ALLTABLE = new DataTable();
            string sql = string.Empty;
            switch (m_DBAccess.curDBKind)
            {
                #region Oracle
                case LorlaLio.DBAccess.DBKind.Oracle:
                case LorlaLio.DBAccess.DBKind.OracleDisUserClient:
                case LorlaLio.DBAccess.DBKind.Dameng:
                    // TABLEMC carries the table comment, which is null for tables that have none.
                    sql = @"SELECT TABLE_NAME TABLENAME, COMMENTS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     ORDER BY TABLE_NAME";
                    m_DBAccess.GetDataTable(sql, ref ALLTABLE);
                    break;
                #endregion

                #region Access
                case LorlaLio.DBAccess.DBKind.Access:
                case LorlaLio.DBAccess.DBKind.OLEDB:
                    {
                        OleDbConnection cnn = new OleDbConnection(m_DBAccess.ConnStr);
                        cnn.Open();
                        // The whole schema rowset is kept, so besides the two renamed columns
                        // callers also see the provider's other schema columns such as TABLE_TYPE.
                        ALLTABLE = cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                        // Renaming to TABLENAME and TABLEMC gives callers the same column names as
                        // the Oracle and SQLite branches.
                        ALLTABLE.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                        ALLTABLE.Columns["DESCRIPTION"].ColumnName = "TABLEMC";
                        cnn.Dispose(); cnn.Close();
                    }
                    break;
                #endregion
                #region Sqlite
                case LorlaLio.DBAccess.DBKind.SQLite:
                    // For a table, tbl_name equals its name, so TABLEMC here repeats the table
                    // name.
                    sql = @"SELECT  NAME AS TABLENAME,TBL_NAME AS TABLEMC
                                       FROM SQLITE_MASTER WHERE TYPE='table'
                                       ORDER BY NAME";
                    m_DBAccess.GetDataTable(sql, ref ALLTABLE);
                    break;
                #endregion
            }
            ALLTABLE.TableName = "ALLTABLE";
            return ALLTABLE;
        }

        /// <summary>
        /// 获取数据库中部分对象名
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPartObject(LorlaLio.DBAccess.DBKind m_DBKind, LorlaLio.DBAccess.DBAccess m_DBAccess, string Firstletter)
        {
            // The branch is chosen from the m_DBKind argument, not from m_DBAccess.curDBKind, so
            // the two must agree for the SQL to suit the connection.
            DataTable PARTTABLE = new DataTable();
            string sql = string.Empty;
            switch (m_DBKind)
            {
                #region Oracle
                case LorlaLio.DBAccess.DBKind.Oracle:
                case LorlaLio.DBAccess.DBKind.OracleDisUserClient:
                case LorlaLio.DBAccess.DBKind.Dameng:
                    // A null letter becomes empty and single quotes are doubled, e.g. O' is
                    // written as 'O''' inside the literal.
                    sql = @"SELECT TABLE_NAME TABLENAME, COMMENTS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     WHERE SUBSTR(TABLE_NAME, 0, 1) = '" + (Firstletter ?? string.Empty).Replace("'", "''") + @"'
                                     ORDER BY TABLE_NAME";
                    break;
                #endregion

                #region Access
                case LorlaLio.DBAccess.DBKind.Access:
                case LorlaLio.DBAccess.DBKind.OLEDB:
                    // MSysObjects rows with Type 1 and Flags 0 are the local user tables in
                    // Access; the name fills both columns since no comment is read.
                    sql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM MSYSOBJECTS WHERE FLAGS=0 AND TYPE=1
                                      AND LEFT(NAME,1)='" + (Firstletter ?? string.Empty).Replace("'", "''") + @"'
                                     ORDER BY NAME";
                    break;
                #endregion

                #region Sqlite
                case LorlaLio.DBAccess.DBKind.SQLite:
                    sql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM SQLITE_MASTER WHERE TYPE='table'
                                      AND SUBSTR(NAME,1,1)='" + (Firstletter ?? string.Empty).Replace("'", "''") + @"'
                                     ORDER BY NAME";
                    break;
                #endregion
            }
            // One query runs for whichever branch was taken; an unmatched kind sends an empty SQL
            // string to GetDataTable.
            m_DBAccess.GetDataTable(sql, ref PARTTABLE);
            PARTTABLE.TableName = "PARTTABLE";
            return PARTTABLE;
        }

        /// <summary>
        /// 获取筛选后的模型表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetFilterTable(LorlaLio.DBAccess.DBAccess m_DBAccess, string filter)
        {
            DataTable TABLE = new DataTable();
            string sql = string.Empty;
            switch (m_DBAccess.curDBKind)
            {
                #region Oracle
                case LorlaLio.DBAccess.DBKind.Oracle:
                case LorlaLio.DBAccess.DBKind.OracleDisUserClient:
                case LorlaLio.DBAccess.DBKind.Dameng:
                    // The filter is inserted as the whole WHERE condition, so it must be a valid
                    // condition on USER_TAB_COMMENTS columns such as TABLE_NAME.
                    sql = @"SELECT TABLE_NAME AS TABLENAME, COMMENTS AS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     WHERE " + filter + @"
                                     ORDER BY TABLE_NAME";
                    m_DBAccess.GetDataTable(sql, ref TABLE);
                    break;
                #endregion

                #region Access
                case LorlaLio.DBAccess.DBKind.Access:
                case LorlaLio.DBAccess.DBKind.OLEDB:
                    {
                        OleDbConnection cnn = new OleDbConnection(m_DBAccess.ConnStr);
                        cnn.Open();
                        TABLE = cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });
                        // Here the filter is a DataView RowFilter expression evaluated against the
                        // schema columns before renaming, so it refers to TABLE_NAME, not
                        // TABLENAME; ToTable copies only the matching rows.
                        TABLE.DefaultView.RowFilter = filter;
                        TABLE = TABLE.DefaultView.ToTable();
                        TABLE.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                        TABLE.Columns["description"].ColumnName = "TABLEMC";
                        cnn.Close();
                        break;
                    }
                #endregion

                #region Sqlite
                case LorlaLio.DBAccess.DBKind.SQLite:
                    // In the SQLite branch the filter is read as a first-letter value, with quotes
                    // doubled as in GetPartObject, so the same argument means something different
                    // per kind.
                    sql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM SQLITE_MASTER WHERE TYPE='table'
                                      AND SUBSTR(NAME,1,1)='" + (filter ?? string.Empty).Replace("'", "''") + @"'
                                     ORDER BY NAME";
                    m_DBAccess.GetDataTable(sql, ref TABLE);
                    break;
                #endregion
            }
            TABLE.TableName = "FILTERTABLE";
            return TABLE;
        }
        /// <summary>
        /// 获取筛选后的模型表
        /// </summary>
        /// <param name="m_DBAccess">数据库连接</param>
        /// <param name="tablename">表名List</param>
        /// <returns></returns>
        public static DataTable GetFilterField(LorlaLio.DBAccess.DBAccess m_DBAccess,List<string> tablenames)
        {
            DataTable FIELD = new DataTable();
            string sql = string.Empty;
            switch (m_DBAccess.curDBKind)
            {
                #region Oracle
                case LorlaLio.DBAccess.DBKind.Oracle:
                case LorlaLio.DBAccess.DBKind.OracleDisUserClient:
                case LorlaLio.DBAccess.DBKind.Dameng:
                    // The WHERE condition is built by DataBasesCommon.GetTableName from the list
                    // of names.
                    sql = @"SELECT TABLE_NAME TABLENAME, COLUMN_NAME NAME  ,COMMENTS MC
                                      FROM USER_COL_COMMENTS
                                     WHERE " + DataBasesCommon.GetTableName(tablenames) + @"
                                     ORDER BY TABLE_NAME";
                    m_DBAccess.GetDataTable(sql, ref FIELD);
                    break;
                #endregion

                #region Access
                case LorlaLio.DBAccess.DBKind.Access:
                case LorlaLio.DBAccess.DBKind.OLEDB:
                    {
                        OleDbConnection cnn = new OleDbConnection(m_DBAccess.ConnStr);
                        cnn.Open();
                        foreach (string tmpstr in tablenames)
                        {
                            // The table-name restriction is uppercased before the column schema
                            // lookup.
                            DataTable TABLE = cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tmpstr.ToUpper(), null });
                            TABLE.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                            TABLE.Columns["COLUMN_NAME"].ColumnName = "NAME";
                            // COLUMN_DEFAULT is mapped to MC, so for Access the MC column holds
                            // each column's default value rather than a description.
                            TABLE.Columns["COLUMN_DEFAULT"].ColumnName = "MC";
                            // The first table's already-renamed schema becomes FIELD's structure;
                            // later rows are appended by position through ItemArray, which relies
                            // on every schema rowset having the same column layout.
                            if (FIELD.Columns.Count == 0)
                            {
                                FIELD = TABLE.Clone();
                            }
                            foreach (DataRow frow in TABLE.Select("TABLENAME='" + tmpstr + "'"))
                            {
                                FIELD.Rows.Add(frow.ItemArray);
                            }                            
                        }
                        cnn.Close();
                        break;
                    }
                #endregion

                #region Sqlite
                case LorlaLio.DBAccess.DBKind.SQLite:
                    // Nothing is read for SQLite, so the returned table has no columns and no
                    // rows.
                    break;
                #endregion
            }
            FIELD.TableName = "FILTERFIELD";
            return FIELD;
        }

        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public static bool CreateTable(LorlaLio.DBAccess.DBAccess sourDBAccess, LorlaLio.DBAccess.DBAccess destDBAccess, string tablename, bool ifhaveDIC)
        {
            // Both the SQL builders and the remark copy receive the uppercased name.
            tablename = tablename.ToUpper();
            try
            {
                string sql = string.Empty;

                // The statement is chosen by the destination kind while the structure is read from
                // the source; OracleDisUserClient, MySQL, DB2 and PostgreSQL destinations share
                // the SQLite builder, and Dameng falls to the default.
                switch (destDBAccess.curDBKind)
                {
                    #region Access
                    case LorlaLio.DBAccess.DBKind.Access:
                    case LorlaLio.DBAccess.DBKind.OLEDB:
                        {
                            sql = DataBasesCommon.GetAccessCreateTableSql(sourDBAccess, tablename, ifhaveDIC);
                            break;
                        }
                    #endregion
                    #region Sqlserver
                    case LorlaLio.DBAccess.DBKind.SQLServer:
                        {
                            sql = DataBasesCommon.GetSqlServerCreateTableSql(sourDBAccess, tablename);
                            break;
                        }
                    #endregion
                    #region Oracle
                    case LorlaLio.DBAccess.DBKind.Oracle:
                        {
                            sql = DataBasesCommon.GetOracleCreateTableSql(sourDBAccess, tablename, ifhaveDIC);
                            break;
                        }
                    #endregion
                    #region Sqlite
                    case LorlaLio.DBAccess.DBKind.OracleDisUserClient:
                    case LorlaLio.DBAccess.DBKind.SQLite:
                    case LorlaLio.DBAccess.DBKind.MySQL:
                    case LorlaLio.DBAccess.DBKind.DB2:
                    case LorlaLio.DBAccess.DBKind.PostgreSQL:
                        {

                            sql = DataBasesCommon.GetSqliteCreateTableSql(sourDBAccess, tablename, ifhaveDIC);
                            break;
                        }
                        #endregion
                    default:
                        // An empty statement is still passed to ExecSql, so the result for an
                        // unlisted kind depends on how ExecSql treats empty text.
                        sql = "";
                        break;
                }
                if (destDBAccess.ExecSql(sql))
                {
                    // Comments are copied only when the source is Oracle, OracleDisUserClient or
                    // Dameng, and only after the CREATE has succeeded, so the table exists to
                    // receive them.
                    if (sourDBAccess.curDBKind == LorlaLio.DBAccess.DBKind.Oracle || sourDBAccess.curDBKind == LorlaLio.DBAccess.DBKind.OracleDisUserClient || sourDBAccess.curDBKind == LorlaLio.DBAccess.DBKind.Dameng)
                    {
                        DataBasesCommon.GetCreateTableRemarkSql(tablename, sourDBAccess, destDBAccess);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                // Any exception from building or running the SQL is reported as false, the same
                // result as a failed ExecSql.
                return false;
            }
        }

        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public static bool CreateTable(DataTable sourDt, LorlaLio.DBAccess.DBAccess m_DBAccess)
        {
            StringBuilder sql = new StringBuilder();
            // The builder returned by GetCreateTableSql replaces the one created above; for
            // Oracle, storage clauses are appended to its end, so the generated text must end
            // where a tablespace clause can follow.
            sql = DataBasesCommon.GetCreateTableSql(sourDt, m_DBAccess);
            switch (m_DBAccess.curDBKind)
            {
                case LorlaLio.DBAccess.DBKind.Oracle:
                    {
                        sql.Append("tablespace USERS \r\n");
                        sql.Append("pctfree 10 \r\n");
                        sql.Append(" initrans 1 \r\n");                        
                        sql.Append(" maxtrans 255 \r\n");                        
                        break;
                    }
            }
            return m_DBAccess.ExecSql(sql.ToString());
        }

        /// <summary>
        /// 从外键表获取表创建顺序
        /// </summary>
        /// <param name="m_DBAccess"></param>
        /// <param name="tablenames"></param>
        /// <returns></returns>
        public static Dictionary<string, int> GetTableOrder(LorlaLio.DBAccess.DBAccess m_DBAccess, List<string> tablenames)
        {
            // Maps each table name to a level: 1 for tables with no foreign key, 2 for tables
            // referencing a level-1 table, and 3 for tables referencing a level-2 table.
            Dictionary<string, int> tableorder = new Dictionary<string, int>();
            string sql = string.Empty;
            switch (m_DBAccess.curDBKind)
            {
                #region Oracle
                case LorlaLio.DBAccess.DBKind.Oracle:
                    {
                        // The first part lists child-parent pairs from foreign keys (R) that point
                        // at primary keys (P); the union adds each listed table with no foreign
                        // key, using par '0' to mark it as a root.
                        sql = @"select table_name, par
                                      from (select a.table_name, b.table_name par
                                              from user_constraints a, user_constraints b
                                             where a.constraint_type = 'R'
                                               and b.constraint_type = 'P'
                                               and a.r_constraint_name = b.constraint_name)
                                     where " + DataBasesCommon.GetTableName(tablenames) + @"
                                    union
                                    select c.table_name, '0' par
                                      from user_tab_comments c
                                     WHERE table_name NOT IN (SELECT table_name
                                                                FROM user_constraints d
                                                               where d.constraint_type = 'R')
                                       and  " + DataBasesCommon.GetTableName(tablenames);
                        DataTable dt = new DataTable();
                        m_DBAccess.GetDataTable(sql, ref dt);
                        // Trace: A has no foreign key, B references A, C references B; A gets 1, B
                        // gets 2, C gets 3. Only three levels are walked, and a table reached by
                        // several paths keeps its highest level.
                        foreach (DataRow row in dt.Select("par='0'"))
                        {
                            SetTableOrder(tableorder, row["table_name"].ToString(), 1);
                            foreach (DataRow id in dt.Select("par='" + row["table_name"].ToString() + "'"))
                            {
                                SetTableOrder(tableorder, id["table_name"].ToString(), 2);
                                foreach (DataRow zd in dt.Select("par='" + id["table_name"].ToString() + "'"))
                                {
                                    SetTableOrder(tableorder, zd["table_name"].ToString(), 3);
                                }
                            }
                        }
                    }
                    break;
                #endregion
                #region Access
                // Access and every other kind return an empty dictionary.
                case LorlaLio.DBAccess.DBKind.Access:
                    break;
                #endregion
            }            
            return tableorder;
        }

        /// <summary>
        /// Raises but never lowers a stored level: with B at 2, a later call for B with 1 leaves 2,
        /// and one with 3 sets 3.
        /// </summary>
        internal static void SetTableOrder(Dictionary<string, int> tableorder, string tablename, int order)
        {
            int current;
            if (!tableorder.TryGetValue(tablename, out current) || current < order)
            {
                tableorder[tablename] = order;
            }
        }
    }
}
