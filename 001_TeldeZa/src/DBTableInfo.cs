/*
 * Reads table and column metadata through a DBAccess connection for Oracle, OLE DB/Access or
 * SQLite. It maps each native column type to a small standard set (int, float, date, clob, blob,
 * varchar), and StandardConvertAny maps it back to a target kind's type name. GetTableField takes
 * raw column rows from GetAllFilterField, whose column names are already aligned across kinds, and
 * fills the fixed shape from GetDataTableStruct. When the constructor's probe found the
 * dictionary, it also merges rows read by GetTableFieldInfo. The table list is cached in
 * m_AllTableInfo, which GetAllObject and the OLEDB/Access branch of GetTableTitle both fill and
 * reuse. GetTableOrder levels Oracle tables by their foreign keys.
 */
using System;
using System.Collections.Generic;
using LorlaLio.DBAccess;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace TeldeZa
{
    /// <summary>
    /// An instance is bound to one DBAccess: the dictionary probe result and the table-list cache
    /// belong to it, so another connection needs another instance.
    /// </summary>
    public class DBTableInfo
    {

        /// <summary>
        /// These three names are public but fixed in the constructor. Only DicTableName (read by
        /// the probe) and DicFieldName (read by GetTableFieldInfo) are read here, and the probe has
        /// already run before a caller could change them.
        /// </summary>
        public string DicTableName;
        public string DicFieldName;
        public string DicCateGoryName;
        /// <summary>
        /// Written only by the catch in GetTableField and never reset, so a value may be left over
        /// from an earlier call.
        /// </summary>
        public string ErrMsg;      
        public DBAccess dbOp;  //使用的数据链接
        /// <summary>
        /// Set once by the constructor's probe. GetTableField reads it to decide whether to query
        /// the field dictionary at all.
        /// </summary>
        private bool m_ExitDicField;   //是否存在字段字典
        /// <summary>
        /// Shared cache of the table list. It counts as filled only when it has rows, so an empty
        /// result is fetched again on the next call.
        /// </summary>
        private DataTable m_AllTableInfo;   //所有表格信息
        public DBTableInfo(DBAccess opDB)
        {
            DicTableName   = "BD_DICT_TABLE";
            DicFieldName   = "BD_DICT_FIELD";
            DicCateGoryName = "BD_DICT_CATEGORY";
            ErrMsg         = "";
            dbOp         = null;  
            m_ExitDicField = false;   
            m_AllTableInfo = new DataTable();
            // dbOp must be assigned before ExitDicField runs, because the probe queries through
            // it. A null opDB makes the probe throw, which it catches, leaving m_ExitDicField
            // false.
            dbOp         = opDB;
            ExitDicField();         //初始化判断是否有字典信息时使用，以防止多次判断查询 
        }
        //判断是否存在字典信息  
        private void ExitDicField()
        {
            try
            {
                // The condition 1=2 returns no rows, so the query only tests whether the
                // dictionary table can be read.
                string StrSQL = "SELECT *  FROM " + DicTableName + " where 1=2";  //查询是否存在相应的表
                DataTable DicTable = new DataTable();
                // A false return from GetDataTable and a thrown exception both end in "no
                // dictionary".
                if (!dbOp.GetDataTable(StrSQL, ref DicTable))
                {
                    m_ExitDicField = false;
                    return;
                }
                m_ExitDicField = true;

            }
            catch (Exception)
            {

                m_ExitDicField = false; 
            }
       
           
        }
        /// <summary>
        /// 通过表名读取其相应的表字段信息   //
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>对应表的字段信息</returns>
        public DataTable GetTableField(string tableName)
        {
            // The name is upper-cased and trimmed here, and the Oracle queries compare it as
            // given. Rows come back in the order GetAllFilterField returns them. If an exception
            // occurs, the rows built so far are returned and the message goes to ErrMsg.
            string TableName = tableName.ToUpper().Trim();
            DataTable NewDT = GetDataTableStruct();   
            try
            {

                // Its columns are renamed so that the loop reads TABLE_NAME, COLUMN_NAME, MC,
                // DATA_TYPE, NULLABLE and DATA_LENGTH under the same names for every kind. An
                // unlisted kind gives an empty table, and the loop then adds nothing.
                DataTable FilterDT = GetAllFilterField(TableName);   //需要过滤的字段
                DataTable TableFieldDT = null; //表对应的字段信息
                // TableFieldDT stays null without a dictionary. The lookup further down tests
                // m_ExitDicField first, so it never touches the null.
                if (m_ExitDicField)    //读取从数据库里读取字段信息    
                {
                    TableFieldDT = GetTableFieldInfo(TableName);
                }

                foreach (DataRow drRead in FilterDT.Rows)
                {

                    DataRow dr = NewDT.NewRow();
                    dr["TABLE_NAME"] = drRead["TABLE_NAME"].ToString();
                    dr["COLUMN_NAME"] = drRead["COLUMN_NAME"].ToString();
                    dr["MC"] = drRead["MC"].ToString();


                    // A kind not listed here leaves DATA_TYPE and LENGTH as DBNull in the new row.
                    switch (dbOp.curDBKind)
                    {
                        case DBKind.Oracle:
                        case DBKind.OracleDisUserClient:

                            dr["DATA_TYPE"] = StandardConvert(drRead["DATA_TYPE"].ToString());  //标准化后的字段类型

                            // The test uses the raw DATA_TYPE, not the standardized one. For
                            // example, precision 10 and scale 2 give "10,2", scale 0 gives "10",
                            // and a plain NUMBER with no precision gives "".
                            if (drRead["DATA_TYPE"].ToString().ToLower() == "number")   //数字类型的字段长度
                            {
                                if (string.IsNullOrEmpty(drRead["DATA_PRECISION"].ToString()))  //未设置长度的字段
                                {
                                    dr["LENGTH"] = "";
                                }
                                else
                                {
                                    if (drRead["DATA_SCALE"].ToString() == "0")
                                    {
                                        dr["LENGTH"] = drRead["DATA_PRECISION"].ToString();   //123
                                    }
                                    else
                                    {

                                        dr["LENGTH"] = drRead["DATA_PRECISION"].ToString() + "," + drRead["DATA_SCALE"].ToString();  //123,2
                                    }

                                }
                            }
                            else
                            {
                                // Other Oracle types use DATA_LENGTH, and 0 or empty becomes
                                // "255". For example, a 50-character VARCHAR2 column gives "50".
                                if (drRead["DATA_LENGTH"].ToString() == "0")
                                {
                                    dr["LENGTH"] = "255";
                                }
                                else
                                dr["LENGTH"] = string.IsNullOrEmpty(drRead["DATA_LENGTH"].ToString())
                                                ? "255" : drRead["DATA_LENGTH"].ToString(); 
                             }

                            break;
                        case DBKind.OLEDB:
                        case DBKind.Access:
                           
                            // COLUMN_FLAGS shifted right by 7 equals 1 only for values 128 through
                            // 255: 200>>7 is 1, 100>>7 is 0 and 300>>7 is 2. Matching columns of
                            // type "130" are passed on as "234", which StandardConvert maps to
                            // "clob".
                            if( Convert.ToInt64(drRead["COLUMN_FLAGS"])>>7==1 && drRead["DATA_TYPE"].ToString()=="130") //长文本字段按大文本类型处理
                            {
                                dr["DATA_TYPE"] = StandardConvert("234"); //标准化后的字段类型
                            }
                            else
                            {
                                dr["DATA_TYPE"] = StandardConvert(drRead["DATA_TYPE"].ToString()); //标准化后的字段类型
                            }


                                // DATA_LENGTH here is the renamed character maximum length.
                                // Columns without one read as DBNull, whose ToString is empty, so
                                // they also get "255".
                                if (drRead["DATA_LENGTH"].ToString() == "0")
                                {
                                    dr["LENGTH"] = "255";
                                }
                                else
                                    dr["LENGTH"] = string.IsNullOrEmpty(drRead["DATA_LENGTH"].ToString())
                                                    ? "255" : drRead["DATA_LENGTH"].ToString(); 
                           
                            break;
                        case DBKind.SQLite:
                            // For example, "varchar(50)" gives type "varchar" and length "50".
                            // "decimal(10,2)" gives length "10,2", and its type "decimal"
                            // standardizes to "varchar". Without parentheses LENGTH is not set
                            // here, so it is still DBNull for the test below.
                            if (drRead["DATA_TYPE"].ToString().Split('(').Length > 1)
                            {

                                dr["DATA_TYPE"] = StandardConvert(drRead["DATA_TYPE"].ToString().Split('(')[0].ToString()); //标准化后的字段类型
                                dr["LENGTH"] = drRead["DATA_TYPE"].ToString().Split('(')[1].Split(')')[0].ToString();  //截取括号内的长度      

                            }
                            else
                                dr["DATA_TYPE"] = StandardConvert(drRead["DATA_TYPE"].ToString()); //标准化后的字段类型


                            // A type without a length in parentheses takes DATA_LENGTH, the column
                            // added empty in GetAllFilterField, so it gets "255".
                            if (dr["LENGTH"] == DBNull.Value)
                            {
                                if (drRead["DATA_LENGTH"].ToString() == "0")
                                {
                                    dr["LENGTH"] = "255";
                                }
                                else
                                    dr["LENGTH"] = string.IsNullOrEmpty(drRead["DATA_LENGTH"].ToString())
                                                    ? "255" : drRead["DATA_LENGTH"].ToString(); 
                            }

                            break;
                    }

                    //处理允许为空的数据
                    string strNULLABLE = string.Empty;
                    // NULLABLE arrives as Y/N from Oracle, True/False from OLE DB's IS_NULLABLE,
                    // or 1/0 from SQLite's NOTNULL. NOTNULL is inverted, so 1 means not nullable
                    // and maps to "N". Any other value leaves "" in the result.
                    if ((drRead["NULLABLE"].ToString().ToUpper() == "FALSE" ||
                       drRead["NULLABLE"].ToString().ToUpper() == "N" ||
                       drRead["NULLABLE"].ToString().ToUpper() == "1"
                       ))
                    {
                        strNULLABLE = "N";
                    }
                    else if (drRead["NULLABLE"].ToString().ToUpper() == "TRUE" ||
                       drRead["NULLABLE"].ToString().ToUpper() == "Y" ||
                       drRead["NULLABLE"].ToString().ToUpper() == "0"
                       )
                    {
                        strNULLABLE = "Y";
                    }

                    dr["NULLABLE"] = strNULLABLE;

                    string strLength = drRead["DATA_LENGTH"].ToString();
                    // MC starts as the column's own comment. The dictionary below replaces it only
                    // when that comment is empty.
                    dr["MC"] = drRead["MC"].ToString();    //其他字段的名称显示问题
                    if (m_ExitDicField)     //是否存在字典信息
                    {
                        // When the dictionary query failed, the table has no rows and possibly no
                        // columns, so the Select on ZDDM is skipped.
                        if (TableFieldDT.Rows.Count > 0)  //排除不具有相应的字典信息的
                        {
                            // ZDDM is matched against the column name exactly as returned. Only
                            // the first matching row is used, and JLDW and XSW are copied from it.
                            DataRow[] DR = TableFieldDT.Select("ZDDM='" + drRead["COLUMN_NAME"].ToString() + "'");
                            if (DR.Length > 0)
                            {
                                dr["MC"] = (drRead["MC"].ToString() == "") ? DR[0]["MC"].ToString() : drRead["MC"].ToString();   //如果字段备注为空则以字典中的名称作为注释
                                dr["JLDW"] = DR[0]["jldw"].ToString();  //计量单位
                                dr["XSW"] = DR[0]["xsw"].ToString();  //小数位
                            }

                        }

                    }
                    NewDT.Rows.Add(dr);
                   
                }




            }
            catch (Exception Err)
            {
                // The caller cannot tell a partial result from the table alone; only ErrMsg shows
                // the failure.
                ErrMsg = Err.Message;
            }
            return NewDT;
        }

        /// <summary>
        /// 读取所有表的名称   
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllObject()
        {
            // Returns the cached DataTable itself, not a copy, so changes the caller makes to it
            // show up in later calls. Every kind returns the columns TABLENAME and TABLEMC.
            if (m_AllTableInfo.Rows.Count > 0)  //只读取一次
                return  m_AllTableInfo;

            string TableName = string.Empty;   //该表的名称


            switch (dbOp.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                    // USER_TAB_COMMENTS lists the current user's tables and views, with their
                    // comments as TABLEMC.
                    TableName = @"SELECT TABLE_NAME TABLENAME, COMMENTS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     ORDER BY TABLE_NAME";
                    dbOp.GetDataTable(TableName, ref m_AllTableInfo);
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    // OLEDB and Access read the OLE DB schema of tables of type "Table" on a
                    // new connection built from dbOp.ConnStr. The columns are renamed to TABLENAME
                    // and TABLEMC so every database kind returns the same column names.
                    OleDbConnection conn = new OleDbConnection(dbOp.ConnStr);
                    conn.Open();
                    // The restriction array is catalog, schema, table name, table type; only the
                    // type is set, so every table of that type is listed.
                    m_AllTableInfo = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null
          , null, null, "Table" });
                    m_AllTableInfo.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                    m_AllTableInfo.Columns["DESCRIPTION"].ColumnName = "TABLEMC";

                    conn.Dispose();
                    conn.Close();
                    break;

                case DBKind.SQLite:
                    // For table rows TBL_NAME equals NAME, so TABLEMC holds the table's own name.
                    TableName = @"SELECT  NAME AS TABLENAME,TBL_NAME AS TABLEMC
                                       FROM SQLITE_MASTER WHERE TYPE='table'
                                       ORDER BY NAME";
                    dbOp.GetDataTable(TableName, ref m_AllTableInfo);                                       
                    break;                    
            }
            // The name is set on whatever table was just fetched, including an empty one.
            m_AllTableInfo.TableName = "ALLTABLE";  //表名暂时为了排除数据改的 
            return  m_AllTableInfo;

        }
        /// <summary>
        /// 读取表的名称   
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public string GetTableTitle(string tableName)
        { 
            // Returns the TABLEMC of one table, or "" when nothing matches or the kind is not
            // listed. Oracle and SQLite query on each call with the upper-cased, trimmed name and
            // its quotes doubled.
            string strTBLMC = "";
            DataTable dt = new DataTable();

            string TableName = string.Empty;   //该表的名称

         
            switch (dbOp.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                    TableName = @"SELECT TABLE_NAME TABLENAME, COMMENTS TABLEMC
                                      FROM USER_TAB_COMMENTS where TABLE_NAME ='" + tableName.ToUpper().Trim().Replace("'", "''") + "' ORDER BY TABLE_NAME";
                    dbOp.GetDataTable(TableName, ref dt);
                    if (dt.Rows.Count >0)
                        strTBLMC=dt.Rows[0]["TABLEMC"].ToString();

                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    // This fills the same m_AllTableInfo as GetAllObject: whichever method runs
                    // first fills it, and the other reuses it.
                    if (m_AllTableInfo.Rows.Count == 0)  //只读取一次
                    {
                        OleDbConnection conn = new OleDbConnection(dbOp.ConnStr);
                        conn.Open();
                        m_AllTableInfo = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null
          , null, null, "Table" });
                        m_AllTableInfo.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                        m_AllTableInfo.Columns["DESCRIPTION"].ColumnName = "TABLEMC";

                        conn.Dispose();
                        conn.Close();
                        m_AllTableInfo.TableName = "ALLTABLE";  //表名暂时为了排除数据改的 

                    }

                    // The name is used as given, without upper-casing or trimming.
                    // DataTable.Select compares strings ignoring case unless CaseSensitive is set.
                    string filterExp = "TABLENAME='" + tableName + "'";

                    DataRow[] DR = m_AllTableInfo.Select(filterExp);
                    if (DR.Length > 0)
                    {
                        strTBLMC= DR[0]["TABLEMC"].ToString();
                    }
                    break;

                case DBKind.SQLite:
                    // TABLEMC here is TBL_NAME, so the title returned is the table's own name.
                    TableName = @"SELECT  NAME AS TABLENAME,TBL_NAME AS TABLEMC
                                       FROM SQLITE_MASTER WHERE TYPE='table' AND NAME='" + tableName.ToUpper().Trim().Replace("'", "''") + "' ORDER BY NAME";
                    dbOp.GetDataTable(TableName, ref dt);
                    if (dt.Rows.Count > 0)
                        strTBLMC = dt.Rows[0]["TABLEMC"].ToString();                                       
                    break;                      
                   
            }
           
            return strTBLMC;
        }
        
        /// <summary>
        /// 获取返回表结构的DATATABLE
        /// </summary>
        /// <returns></returns>
        private DataTable GetDataTableStruct()
        {
            // All eight columns are strings, so values like "10,2" or "" fit in LENGTH.
            // GetTableField creates one such table per call.
            DataTable NewDT = new DataTable();

            NewDT.Columns.Add("TABLE_NAME", typeof(string));    //表的名称
            NewDT.Columns.Add("COLUMN_NAME", typeof(string));   //列的名称
            NewDT.Columns.Add("MC", typeof(string));   //字段的中文名称
            NewDT.Columns.Add("DATA_TYPE", typeof(string));   //字段类型
            NewDT.Columns.Add("LENGTH", typeof(string));   //长度
            NewDT.Columns.Add("JLDW", typeof(string));   //计量单位
            NewDT.Columns.Add("XSW", typeof(string));   //小数位
            NewDT.Columns.Add("NULLABLE", typeof(string));   //是否允许为空

            return NewDT;
              
        }
  
        // 获取此表的字段信息
        private DataTable GetAllFilterField(string tableName)
        {           
            // Returns the raw column rows for one table with their columns renamed to shared
            // names. An unlisted kind returns an empty table with no columns.
            DataTable Table = new DataTable(); //返回的表
            string StrSQL = string.Empty;
            switch (dbOp.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:

                    // The join keeps only columns present in both views, and the name is compared
                    // exactly, so the caller passes it upper-cased.
                    StrSQL = @"SELECT B.TABLE_NAME,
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
                                      AND  A.TABLE_NAME='" + tableName.Replace("'", "''") + "'";

                    dbOp.GetDataTable(StrSQL, ref Table);
                    break;

                case DBKind.OLEDB:
                case DBKind.Access:
                    OleDbConnection conn = new OleDbConnection(dbOp.ConnStr);
                    conn.Open();

                    // The restriction array is catalog, schema, table, column; only the table is
                    // set, so all its columns come back. DATA_TYPE, TABLE_NAME, COLUMN_NAME and
                    // COLUMN_FLAGS keep their schema names, and GetTableField reads them under
                    // those names.
                    Table = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null
          , null, tableName, null });
                    Table.Columns["IS_NULLABLE"].ColumnName = "NULLABLE";
                    // Column lookup by name falls back to a case-insensitive match, so this
                    // lower-case spelling finds the schema's upper-case column.
                    Table.Columns["character_MAXIMUM_LENGTH"].ColumnName = "DATA_LENGTH";
                    Table.Columns["DESCRIPTION"].ColumnName = "MC";
                    conn.Close();
                    break;
                case DBKind.SQLite:

                    StrSQL = "PRAGMA table_info(\"" + tableName.Replace("\"", "\"\"") + "\")";
                    dbOp.GetDataTable(StrSQL, ref Table);
                    Table.Columns["NAME"].ColumnName = "COLUMN_NAME";
                    Table.Columns["TYPE"].ColumnName = "DATA_TYPE";
                    Table.Columns["NOTNULL"].ColumnName = "NULLABLE";
                    // These added columns stay empty, so SQLite rows get "" for TABLE_NAME and MC,
                    // and LENGTH "255" unless the type has parentheses.
                    Table.Columns.Add("DATA_LENGTH", typeof(string));
                    Table.Columns.Add("TABLE_NAME", typeof(string));
                    Table.Columns.Add("MC", typeof(string));

                    break;

             
            
            }

            Table.TableName = "FILTERFIELD";  //表名暂时为了排除数据改的                              
            return Table;
        }



        //标准化字段数据类型
        private string StandardConvert(string pStr)
        {
            // Takes an Oracle type name, an OLE DB type code as text, or a SQLite declared type,
            // and returns int, float, date, clob, blob or varchar. Lower-casing first lets
            // "INTEGER" match "integer". Any unlisted value becomes "varchar"; an unlisted kind
            // returns "".
            pStr = pStr.ToLower();
            string strStandard = string.Empty;
            switch (dbOp.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:

                    // Every NUMBER maps to "float" whatever its scale, so NUMBER(10) also becomes
                    // float.
                    if (pStr == "number")
                    {
                        strStandard = "float";  //C#支持 decimal
                    }
                    else if (pStr == "date")
                    {
                        strStandard = "date"; 
                    }
                    else if (pStr == "blob")
                    {
                        strStandard = "blob"; 
                    }
                    else if (pStr == "clob")
                    {
                        strStandard = "clob"; 
                    }
                    else
                    {
                        strStandard = "varchar"; 
                    }
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    // The codes are compared as text, as GetTableField passes them.
                    if (pStr == "2"|| pStr == "3")
                    {
                        strStandard = "int"; 
                    }
                    else if (pStr == "4" || pStr == "5")
                    {
                        strStandard = "float"; 
                    }
                    else if (pStr == "7")
                    {
                        strStandard = "date"; 
                    }
                    else if (pStr == "234")
                    {
                        strStandard = "clob"; 
                    }
                    else if ( pStr == "128")
                    {
                        strStandard = "blob";   
                    }
                    else
                    {
                        strStandard = "varchar";   
                    }

                    break;
                case DBKind.SQLite:
                    // Only exact names match, so "real", "text" or "double" become "varchar". Any
                    // part in parentheses has been split off by the caller before this.
                    if (pStr == "integer" || pStr == "int")  
                    {
                        strStandard = "int"; 
                    }
                    else if (pStr == "float" )
                    {
                        strStandard = "float"; 
                    }
                    else if (pStr == "date"||pStr=="datetime")
                    {
                        strStandard = "date"; 
                    }                   
                    else if (pStr == "blob")
                    {
                        strStandard = "blob"; 
                    }
                    else if (pStr == "clob")
                    {
                        strStandard = "clob";
                    }
                    else
                    {
                        strStandard = "varchar";  
                    }

                    break;
                  
            }
            return strStandard;//标准的返回字符
        }
        //将标准字段类型转换为指定数据库的字段类型
        public string StandardConvertAny(DBKind m_DBKind,string strStandardLx)
        {
            // Maps a standard name to a type name for the kind passed in, not dbOp's kind.
            // Upper-casing makes "clob" and "CLOB" equal, and no length is appended. Example:
            // Oracle NUMBER becomes "float" and then "NUMBER"; Access code "234" becomes "clob"
            // and then "MEMO". Unlisted names, "VARCHAR" included, give VARCHAR2 or TEXT; an
            // unlisted kind gives "".
            strStandardLx = strStandardLx.ToUpper();
            string strStandard = string.Empty;
            switch ( m_DBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:

                    // INT and FLOAT both become NUMBER, so the int/float distinction is lost for
                    // Oracle.
                    if (strStandardLx == "INT"||strStandardLx == "FLOAT")
                    {
                        strStandard = "NUMBER";  //C#支持 decimal
                    }
                    else if (strStandardLx == "DATE")
                    {
                        strStandard = "DATE"; 
                    }
                    else if (strStandardLx == "CLOB")
                    {
                        strStandard = "CLOB"; 
                    }
                    else if (strStandardLx == "BLOB")
                    {
                        strStandard = "BLOB"; 
                    }
                    else
                    {
                        strStandard = "VARCHAR2"; 
                    }
                    break;
                case DBKind.OLEDB:
                case DBKind.Access:
                    if (strStandardLx == "INT")
                    {
                        strStandard = "INT"; 
                    }
                    else if (strStandardLx == "FLOAT")
                    {
                        strStandard = "FLOAT"; 
                    }
                    else if (strStandardLx == "DATE")
                    {
                        strStandard = "DATETIME"; 
                    }
                    else if (strStandardLx =="CLOB")
                    {
                        strStandard = "MEMO"; 
                    }
                    else if (strStandardLx == "BLOB")
                    {
                        strStandard = "IMAGE";   
                    }
                    else
                    {
                        strStandard = "TEXT";   
                    }

                    break;
                case DBKind.SQLite:
                    if (strStandardLx == "INT")
                    {
                        strStandard = "INT"; 
                    }
                    else if (strStandardLx == "FLOAT")
                    {
                        strStandard = "FLOAT"; 
                    }
                    else if (strStandardLx == "DATE")
                    {
                        strStandard = "DATETIME"; 
                    }
                    else if (strStandardLx == "CLOB")
                    {
                        strStandard = "CLOB";
                    }
                    else if (strStandardLx == "BLOB")
                    {
                        strStandard = "BLOB"; 
                    }
                    else
                    {
                        strStandard = "TEXT";  
                    }

                    break;
                 
            }
            return strStandard;//标准的返回字符


        }
  
        /// <summary>
        /// 获取表字段的备注信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>Table</returns>
        private DataTable GetTableFieldInfo(string tableName)
        {
                       
            // Reads the DicFieldName rows whose BM equals the upper-cased, trimmed name. It never
            // returns null: on failure or exception it returns the empty table. GetTableField
            // reads the columns ZDDM, MC, jldw and xsw from the result.
            DataTable FieldTable = new DataTable();
            try
            {
                string StrSQL = string.Empty;
                // Quotes in the name are doubled so it stays one SQL string literal.
                StrSQL = @"SELECT * FROM " + DicFieldName + " WHERE BM='" + tableName.ToUpper().Trim().Replace("'", "''") + "'";
                if (dbOp.GetDataTable(StrSQL, ref FieldTable))
                {
                    FieldTable.TableName = "FILTERFIELD";  //表名暂时为了排除数据改的 
                }

                return FieldTable;
            }
            catch (Exception)
            {
                return FieldTable;
            }                   
        }
         /// <summary>
        /// 获取所有表的级别信息，以保证时最下级的表排在最后
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int>  GetTableOrder(List<string> tablenames)
        {
            // Maps table names to levels, where 1 is a table without foreign keys and higher
            // numbers lie further down the reference chain.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            string strSQL = string.Empty;
            // Only DBKind.Oracle fills the result. Every other kind, including
            // OracleDisUserClient, returns an empty dictionary.
            switch (dbOp.curDBKind)
            {
                // The first half of the union pairs each child table with the parent whose primary
                // key its R constraint references, filtered on the child's name. The second half
                // lists the named tables with no R constraint, with par '0'.
                case DBKind.Oracle:
                    //查询表之间的关系

                    strSQL = @"select table_name, par
                                      from (select a.table_name, b.table_name par
                                              from user_constraints a, user_constraints b
                                             where a.constraint_type = 'R'
                                               and b.constraint_type = 'P'
                                               and a.r_constraint_name = b.constraint_name)
                                     where " + getSqlstring(tablenames) + @"
                                    union
                                    select c.table_name, '0' par
                                      from user_tab_comments c
                                     WHERE table_name NOT IN (SELECT table_name
                                                                FROM user_constraints d
                                                               where d.constraint_type = 'R')
                                       and  " + getSqlstring(tablenames) + @"";

                    DataTable dt = new DataTable();
                    dbOp.GetDataTable(strSQL, ref dt);
                    // Tables with par '0' have no foreign key of their own and get level 1. Their
                    // children get 2 and grandchildren get 3. Deeper tables get no entry.
                    // A table reached twice, for example a table with two parents, keeps the
                    // highest level.
                    foreach(DataRow dr in dt.Select("par='0'")){

                        dic[dr["table_name"].ToString()] = 1;
                        // Example: if B references A, C references B and D references C, then A
                        // gets 1, B gets 2, C gets 3 and D gets nothing. A child whose parent is
                        // not in tablenames gets nothing either, because that parent has no par
                        // '0' row to start from.
                        foreach (DataRow dr1 in dt.Select("par='" + dr["table_name"].ToString() + "'"))
                        {
                            if (!dic.ContainsKey(dr1["table_name"].ToString()) || dic[dr1["table_name"].ToString()] < 2)
                                dic[dr1["table_name"].ToString()] = 2;
                            foreach (DataRow dr2 in dt.Select("par='" + dr1["table_name"].ToString() + "'"))
                            {
                                // Level 3 is assigned without a check, so it overwrites a 2 set
                                // earlier for the same table.
                                dic[dr2["table_name"].ToString()] = 3;

                            }

                        }
                    }
                    break;
                case DBKind.Access:    //目前只支持Orcle，其他库待查阅相应的级别子级查询语句
                    break;
            }
      
            
            return dic;

        }

        /// <summary>
        /// 获取表名Sql条件
        /// </summary>
        /// <returns></returns>
        private string getSqlstring(List<string> tablenames)
        {
 
          // Groups the names into "table_name in (...)" lists of at most 800, joined with " or ",
          // which keeps each list under Oracle's limit of 1000 items in an IN list. Example: 1700
          // names give groups of 0–799, 800–1599 and 1600–1699; exactly 800 give one group. The
          // result is used in both halves of GetTableOrder's query.
          StringBuilder tableSQL = new StringBuilder();
          int a =0;

          for (; a == 0 || a * 800 < tablenames.Count; a++)
          {
              if (a!=0)
                  tableSQL.Append(" or ");

              tableSQL.Append(" table_name in (");

              for (int i = a * 800; i < tablenames.Count && i < (a + 1) * 800; i++)
              {
                  // A null entry becomes '', and quotes are doubled to keep each name one literal.
                  string str = tablenames[i] ?? "";
                  tableSQL.Append("'" + str.Replace("'", "''") + "',");
              }
              // Drops the comma after the last name of the group before the list is closed.
              tableSQL.Remove(tableSQL.Length - 1, 1);
              tableSQL.Append(")");
          }


          return tableSQL.ToString();
        }

           
    }
}
