/*
 * Reads a data dictionary and the database's own catalog into DataTables for browsing tables and
 * their fields. Each public method is static, takes a DBAccess, builds SQL text and fills a new
 * DataTable through GetDataTable; the result usually gets a TableName such as ALLTABLE or
 * FILTERFIELD. Dictionary table names come from CDicTableNameMappingDefine, and the class keeps no
 * state between calls. Text that is placed inside a quoted SQL literal goes through EscapeLiteral
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LorlaLio.DBAccess;
using System.Runtime.CompilerServices;
namespace LANBEREX.ETLDatabaseService
{
	public class DataBaseDictionaryHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IfHaveDic(DBAccess m_DBAccess)
		{
			// Checks that the dictionary table can be queried. The rows are thrown away; the
			// result is GetDataTable's return value, and any exception gives false.
			try
			{
				string sQL = "SELECT *  FROM " + CDicTableNameMappingDefine.DicTableName;
				DataTable dataTable = new DataTable();
				return m_DBAccess.GetDataTable(sQL, ref dataTable);
			}
			catch (Exception)
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetAllObjectCategory(DBAccess m_DBAccess)
		{
			// Returns the distinct first letters of dictionary table names in order, so a caller
			// can group tables by letter. It returns null on an exception.
			try
			{
				DataTable dataTable = new DataTable();
				string sQL = "SELECT DISTINCT SUBSTR(TABLENAME, 0, 1) FIRSTLETTER " + " FROM " + CDicTableNameMappingDefine.DicTableName + " ORDER BY FIRSTLETTER";
				m_DBAccess.GetDataTable(sQL, ref dataTable);
				dataTable.TableName = "ALLTABLE";
				return dataTable;
			}
			catch (Exception)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetAllObjectTable(DBAccess m_DBAccess)
		{
			try
			{
				DataTable dataTable = new DataTable();
				string sQL = "SELECT DISTINCT SUBSTR(TABLENAME, 0, 1) FIRSTLETTER FROM " + CDicTableNameMappingDefine.DicTableName + " ORDER BY FIRSTLETTER";
				m_DBAccess.GetDataTable(sQL, ref dataTable);
				dataTable.TableName = "ALLTABLE";
				return dataTable;
			}
			catch (Exception)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetAllObject(DBAccess m_DBAccess)
		{
			try
			{
				DataTable dataTable = new DataTable();
				// Combines two row kinds in one list. Category rows have TYPE 0, with the category
				// in both NAME and MC and its parent in CATEGORY. Table rows have TYPE 1. Ordering
				// by CATEGORY, NAME therefore places child categories and tables after the
				// category that contains them. UNION also removes identical rows.
				string sQL = "SELECT NAME, MC, CATEGORY, TYPE\r\n                                      FROM(select CATEGORY NAME, CATEGORY MC, SUPERCATEGORY CATEGORY, 0 TYPE\r\n                                              from " + CDicTableNameMappingDefine.DicCateGoryName + " UNION  select TABLENAME NAME, TABLEMC MC, CATEGORY, 1 TYPE   from " + CDicTableNameMappingDefine.DicTableName + ")  ORDER BY CATEGORY, NAME";
				m_DBAccess.GetDataTable(sQL, ref dataTable);
				dataTable.TableName = "ALLTABLE";
				return dataTable;
			}
			catch (Exception)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetPartObject(DBAccess m_DBAccess, string Firstletter)
		{
			try
			{
				DataTable dataTable = new DataTable();
				// Selects the tables whose first character equals Firstletter, for example every
				// name that starts with 'A'.
				string sQL = "SELECT TABLENAME,  TABLEMC FROM " + CDicTableNameMappingDefine.DicTableName + " WHERE SUBSTR(TABLENAME, 0, 1) = '" + EscapeLiteral(Firstletter) + "'\r\n                                     ORDER BY TABLENAME";
				m_DBAccess.GetDataTable(sQL, ref dataTable);
				dataTable.TableName = "PARTTABLE";
				return dataTable;
			}
			catch (Exception)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetFilterTable(DBAccess m_DBAccess, string filter)
		{
			// Has no try block, so database errors reach the caller. The meaning of filter depends
			// on curDBKind.
			DataTable dataTable = new DataTable();
			string sQL = string.Empty;
			switch (m_DBAccess.curDBKind)
			{
			case DBKind.Oracle:
				// For Oracle, filter is a complete WHERE condition over USER_TAB_COMMENTS. It is
				// not a letter.
				sQL = "SELECT TABLE_NAME AS TABLENAME, COMMENTS AS TABLEMC\r\n                                      FROM USER_TAB_COMMENTS\r\n                                     WHERE " + filter + "\r\n                                     ORDER BY TABLE_NAME";
				break;
			case DBKind.Access:
			case DBKind.OLEDB:
				// For Access and OLEDB, filter is matched against the first character of each name
				// in the system object catalog. The table name is also used as its description.
				sQL = "SELECT NAME AS TABLENAME, NAME AS TABLEMC\r\n                                      FROM MSYSOBJECTS WHERE FLAGS=0 AND TYPE=1\r\n                                      AND LEFT(NAME,1)='" + EscapeLiteral(filter) + "'\r\n                                     ORDER BY NAME";
				break;
			case DBKind.SQLite:
				sQL = "SELECT NAME AS TABLENAME, NAME AS TABLEMC\r\n                                      FROM SQLITE_MASTER WHERE TYPE='table'\r\n                                      AND SUBSTR(NAME,1,1)='" + EscapeLiteral(filter) + "'\r\n                                     ORDER BY NAME";
				break;
			}
			m_DBAccess.GetDataTable(sQL, ref dataTable);
			dataTable.TableName = "FILTERTABLE";
			return dataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetFilterField(DBAccess m_DBAccess, List<string> tablenames)
		{
			DataTable dataTable = new DataTable();
			string sQL = string.Empty;
			// Reads column comments from the Oracle catalog for the given tables. DataBasesCommon
			// builds the WHERE condition.
			switch (m_DBAccess.curDBKind)
			{
			case DBKind.Oracle:
				sQL = "SELECT TABLE_NAME TABLENAME, COLUMN_NAME NAME  ,COMMENTS MC\r\n                                      FROM USER_COL_COMMENTS\r\n                                     WHERE " + DataBasesCommon.GetTableName(tablenames) + "\r\n                                     ORDER BY TABLE_NAME";
				break;
			case DBKind.Access:
			case DBKind.OLEDB:
			case DBKind.SQLite:
				break;
			}
			m_DBAccess.GetDataTable(sQL, ref dataTable);
			dataTable.TableName = "FILTERFIELD";
			return dataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable GetTableField(DBAccess m_DBAccess, string tablename)
		{
			// The table is created before the try block, so a failure returns an empty table and
			// not null. It is named FILTERFIELD only when the query succeeds.
			DataTable dataTable = new DataTable();
			try
			{
				string sQL = string.Empty;
				sQL = "SELECT * FROM " + CDicTableNameMappingDefine.DicFieldName + " WHERE BM='" + EscapeLiteral(tablename) + "'";
				if (m_DBAccess.GetDataTable(sQL, ref dataTable))
				{
					dataTable.TableName = "FILTERFIELD";
				}
				return dataTable;
			}
			catch (Exception)
			{
				return dataTable;
			}
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside one SQL string literal. For example,
		/// a'b becomes a''b. A null value is returned as null.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
