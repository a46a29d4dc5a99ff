/*
 * Reads a data dictionary and the database catalog through one DBAccess handle and returns results
 * as DataTables with fixed TableName values. Dictionary queries use the table names from
 * CDicTableNameMappingDefine (tables, categories, fields), while GetFilterTable and GetFilterField
 * query the engine's own catalog and pick their SQL by m_DBAccess.curDBKind. Every query method
 * uses m_DBAccess, which only the one-argument constructor sets. Most methods catch any exception
 * and return false, null or the table built so far; GetFilterTable and GetFilterField let
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LorlaLio.DBAccess;

namespace LANBEREX.ETLDatabaseService
{
    /// <summary>
    /// 数据库字典辅助类
    /// </summary>
    public class DataBaseDictionaryHelperActice
    {
        /// <summary>
        /// Null after the parameterless constructor; the query methods then fail, and those with a
        /// catch return their fallback value.
        /// </summary>
        private DBAccess m_DBAccess;
        /// <summary>
        /// 要取得字段的数据表的名称
        /// </summary>
        public List<string> TableNames
        {
            // Read only by GetFilterField, which turns it into the WHERE condition of its Oracle
            // query.
            get { return m_TableNames; }
            set { m_TableNames = value; }
        }
        private List<string> m_TableNames;
        public DataBaseDictionaryHelperActice()
        {
        }

        public DataBaseDictionaryHelperActice(DBAccess m_DBAccess)
        {
            this.m_DBAccess = m_DBAccess;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays one literal, e.g. O'NEIL becomes
            // O''NEIL; null stays null, which string concatenation turns into an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断数据库中是否有字典表
        /// </summary>
        /// <returns></returns>
        public bool IfHaveDic()
        {
            try
            {
                // Selects the whole dictionary table only to test access; the result is
                // GetDataTable's bool, and any exception, such as a missing table, counts as no
                // dictionary.
                string stSQL = "SELECT *  FROM " + CDicTableNameMappingDefine.DicTableName;
                DataTable dt = new DataTable();
                return m_DBAccess.GetDataTable(stSQL, ref dt);//查询数据库中的字典表
            }
            catch (Exception)
            {
                return false;//返回数据库中没有字典表
            }
        }

        /// <summary>
        /// 获得字典库中的项目分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllObjectCategory()
        {
            try
            {
                DataTable dtFirstLetter = new DataTable();
                // Lists the distinct first characters of the dictionary table names in sorted
                // order; in Oracle a SUBSTR start of 0 is treated as 1, so this takes the first
                // character.
                string stSQL = "SELECT DISTINCT SUBSTR(TABLENAME, 0, 1) FIRSTLETTER "
                             + " FROM " + CDicTableNameMappingDefine.DicTableName
                             + "  ORDER BY FIRSTLETTER";
                m_DBAccess.GetDataTable(stSQL, ref dtFirstLetter); //从数据库中取得记录集
                dtFirstLetter.TableName = "ALLTABLE";    //返回记录集；
                return dtFirstLetter;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获得所有的字典项目
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllObjectTable()
        {
            try
            {
                DataTable dtFirstLetter = new DataTable();
                // Same query and result table name as GetAllObjectCategory.
                string stSQL = "SELECT DISTINCT SUBSTR(TABLENAME, 0, 1) FIRSTLETTER  "
                             + " FROM " + CDicTableNameMappingDefine.DicTableName
                             + "  ORDER BY FIRSTLETTER";
                m_DBAccess.GetDataTable(stSQL, ref dtFirstLetter); //从数据库中取得记录集
                dtFirstLetter.TableName = "ALLTABLE";    //返回记录集；
                return dtFirstLetter;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获得字典库中的所有
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllObject()
        {
            try
            {
                DataTable dtFirstLetter = new DataTable();
                // Merges two kinds of row: categories with TYPE 0, where NAME and MC are both the
                // category and CATEGORY holds its SUPERCATEGORY, and tables with TYPE 1 under
                // their own CATEGORY. Sorting by CATEGORY then NAME places each item under its
                // parent, and UNION drops duplicate rows.
                string stSQL = "SELECT NAME, MC, CATEGORY, TYPE"
                            + @"
                                      FROM(select CATEGORY NAME, CATEGORY MC, SUPERCATEGORY CATEGORY, 0 TYPE
                                              from  "
                                          + CDicTableNameMappingDefine.DicCateGoryName + " UNION select TABLENAME NAME, TABLEMC MC, CATEGORY, 1 TYPE  from "
                                          + CDicTableNameMappingDefine.DicTableName + ")  ORDER BY CATEGORY, NAME";
                m_DBAccess.GetDataTable(stSQL, ref dtFirstLetter); //从数据库中取得记录集
                dtFirstLetter.TableName = "ALLTABLE";    //返回记录集；
                return dtFirstLetter;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获得字典中首字母包含（Firstletter）的分类
        /// </summary>
        /// <param name="Firstletter"></param>
        /// <returns></returns>
        public DataTable GetPartObject(string Firstletter)
        {
            try
            {
                DataTable dt = new DataTable();
                // Lists dictionary tables whose name starts with the given letter, e.g. "A"
                // returns all tables beginning with A, sorted by name.
                string stSQL = "SELECT TABLENAME,  TABLEMC   FROM "
                    + CDicTableNameMappingDefine.DicTableName
                       + " WHERE SUBSTR(TABLENAME, 0, 1) = '" + EscapeSqlLiteral(Firstletter) + "' ORDER BY TABLENAME";
                m_DBAccess.GetDataTable(stSQL, ref dt);
                dt.TableName = "PARTTABLE";
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 根据给定数据Filter条件取得表结构
        /// </summary>
        public DataTable GetFilterTable(string filter)
        {
            DataTable dtFilter = new DataTable();
            string stSQL = string.Empty;
            // The filter means different things per engine: for Oracle it is inserted as a
            // complete WHERE condition, while for Access, OLEDB and SQLite it is escaped and
            // compared with the first character of each table name. Other kinds leave stSQL empty,
            // and that empty string is still passed on.
            switch (m_DBAccess.curDBKind)
            {
                case DBKind.Oracle://Oracle
                    stSQL = "SELECT TABLE_NAME AS TABLENAME, COMMENTS AS TABLEMC"
                          + @"
                                      FROM USER_TAB_COMMENTS
                                     WHERE " + filter + @"
                                     ORDER BY TABLE_NAME";
                    break; ;
                case DBKind.Access://Access
                case DBKind.OLEDB://Access
                    // Access has no table comments, so the name is returned as both TABLENAME and
                    // TABLEMC; MSYSOBJECTS is filtered to rows with FLAGS 0 and TYPE 1.
                    stSQL = "SELECT NAME AS TABLENAME, NAME AS TABLEMC"
                              + @"
                                      FROM MSYSOBJECTS WHERE FLAGS=0 AND TYPE=1
                                      AND LEFT(NAME,1)='" + EscapeSqlLiteral(filter) + @"'
                                     ORDER BY NAME";
                    break; ;
                case DBKind.SQLite: //SQLite
                    // SQLite lists user tables from sqlite_master; SUBSTR here is 1-based, so it
                    // takes the first character, and the name doubles as the title.
                    stSQL = "SELECT NAME AS TABLENAME, NAME AS TABLEMC"
                                  + @"
                                      FROM SQLITE_MASTER WHERE TYPE='table'
                                      AND SUBSTR(NAME,1,1)='" + EscapeSqlLiteral(filter) + @"'
                                     ORDER BY NAME";
                    break;
                default:
                    break;
            }
            m_DBAccess.GetDataTable(stSQL, ref dtFilter); //从数据库中取得记录集
            dtFilter.TableName = "FILTERTABLE";    //返回记录集；
            return dtFilter;
        }

        /// <summary>
        /// 取得表字段(根据停止要取得的满足的表名数组)
        /// </summary>
        /// <returns></returns>
        public DataTable GetFilterField()
        {
            DataTable dtFilter = new DataTable();

            //注释(序号,表名,项目编码,项目名称,字段描述,字段数据类型，限制语句)
            string stSQL = string.Empty;
            // Only Oracle has a column query, returning table, column name and column comment;
            // every other kind leaves stSQL empty for the call below.
            switch (m_DBAccess.curDBKind)
            {
                case DBKind.Oracle://Oracle
                    stSQL = @"SELECT TABLE_NAME TABLENAME, COLUMN_NAME NAME  ,COMMENTS MC"
                            + @"
                                      FROM USER_COL_COMMENTS
                                     WHERE " + DataBasesCommon.GetTableName(this.TableNames) + @"
                                     ORDER BY TABLE_NAME";
                    break;
                case DBKind.Access://Access
                case DBKind.OLEDB://Access
                    break;
                case DBKind.SQLite: //SQLite
                    break;
                default:
                    break;
            }
            m_DBAccess.GetDataTable(stSQL, ref dtFilter); //从数据库中取得记录集
            dtFilter.TableName = "FILTERFIELD";    //返回记录集；
            return dtFilter;
        }
        /// <summary>
        /// 取得某个表字段
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableField(string tablename)
        {
            DataTable dt = new DataTable();
            try
            {
                //注释(序号,表名,项目编码,项目名称,字段描述,字段数据类型，限制语句)
                string stSQL = string.Empty;
                // Reads the dictionary's field rows whose BM equals the escaped table name; if an
                // exception occurs, the table is returned as filled so far, without the
                // FILTERFIELD name.
                stSQL = "SELECT * FROM " + CDicTableNameMappingDefine.DicFieldName
                              + " WHERE BM='" + EscapeSqlLiteral(tablename) + "'";
                m_DBAccess.GetDataTable(stSQL, ref dt); //从数据库中取得记录集
                dt.TableName = "FILTERFIELD";    //返回记录集；
                return dt;
            }
            catch (Exception)
            {
                return dt;
            }
        }
    }
}
