/*
 * Reads row changes from Oracle redo logs through LogMiner and turns them into undo SQL
 * statements, each tagged with its table. A local updatelog.xml in the dictionary folder records
 * which SCNs have already been handled. GetLogInfo does a whole pass in one call: it prepares the
 * database, builds a flat-file dictionary, registers one log file, starts a LogMiner session and
 * reads GV$LOGMNR_CONTENTS. PageTableCreate does the same preparation without reading, and the
 * GetLogInfoPage overloads then read slices of the contents. The readers skip SCNs already in the
 * XML file, WriteFinishLog appends SCNs to it, and DeleteLogInfo prunes entries by date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;

using LorlaLio.DBAccess;

namespace LANBEREX.ETLDatabaseService
{
    /// <summary>
    /// Stateless helper: every method is static and shares nothing but the updatelog.xml file under
    /// dicPath and the DBAccess object the caller passes in. Paths are joined with a backslash, so
    /// dicPath is expected without a trailing separator.
    /// </summary>
    public class LogMiner
    {
        /// <summary>
        /// LogMiner 获取增加数据和修改数据SQL
        /// </summary>
        /// <param name="m_DBAccess"></param>
        /// <param name="dicName"></param>
        /// <param name="dicPath"></param>
        /// <param name="logPath"></param>
        /// <returns></returns>
        public static DataTable GetLogInfo(DBAccess m_DBAccess, string dicName, string dicPath, string logPath)
        {
            // The check reads V$DATABASE, and the follow-up runs the package statements in
            // EnableSupplemental_log_data_min. Failures there are swallowed, so the method
            // continues either way.
            if (!IsSupplemental_log_data_min(m_DBAccess))
            {
                EnableSupplemental_log_data_min(m_DBAccess);
            }
            // The DataSet holds the persisted update log read from XML. Rows added to it below are
            // never written back in this method; they only stop the same SCN from being returned
            // twice within this call.
            DataSet ds = new DataSet();
            // Upper-cased user name parsed from the connection string. It filters SEG_OWNER and is
            // stripped as a schema prefix from the returned SQL.
            string DataBaseUser = GetDbUser(m_DBAccess);
            // Result table with one row per new change: the cleaned undo statement and the table
            // it touches.
            DataTable updateLogTable = new DataTable();
            updateLogTable.Columns.Add("SQL", typeof(string));
            updateLogTable.Columns.Add("TABLENAME", typeof(string));
            try
            {
                //1 加载原有更新日志
                DataTable dtUpdateLog = new DataTable();
                //{获取更新日志}
                if (File.Exists(dicPath + "\\updatelog.xml"))
                {
                    // ReadXml infers the schema from the file, so every column comes back as a
                    // string. The SCN and RQ comparisons below are therefore text comparisons.
                    ds.ReadXml(dicPath + "\\updatelog.xml");
                    // If the file has no DTUPDATELOG element, a fresh unnamed table is used and
                    // then initialised by the branch below.
                    dtUpdateLog = ds.Tables["DTUPDATELOG"] ?? new DataTable();
                }
                if (dtUpdateLog.Columns.Count == 0)
                {
                    // When no log file exists yet or it holds no rows, an empty table with RQ and SCN columns is used,
                    // so every change counts as new.
                    dtUpdateLog.TableName = "DTUPDATELOG";
                    ds.Tables.Add(dtUpdateLog);
                    dtUpdateLog.Columns.Add("RQ", typeof(string));
                    dtUpdateLog.Columns.Add("SCN", typeof(string));
                }
                //2 信号设置
                m_DBAccess.BeginTransaction();      //开始事务
                //3 更改原来配置文件中  utl_file_dir 的配置 
                //3.1  在 LOG 的配置文件中  修改utl_file_dir 的配置
                string strSql = "ALTER SYSTEM SET UTL_FILE_DIR = '" + EscapeSqlLiteral(dicPath) + "' SCOPE=SPFILE";
                // With SCOPE=SPFILE, Oracle stores this setting for the next instance start, so it
                // does not change the running instance. A failure here is not caught locally and
                // ends the whole call through the outer catch.
                m_DBAccess.GetDataTable(strSql);
                //4 设 置 存储区域

                try
                {
                    // Writes the LogMiner dictionary as a flat file named dicName inside dicPath.
                    // start_logmnr below reads that same file by joining dicPath and dicName.
                    strSql = "begin sys.dbms_logmnr_d.build(dictionary_filename => '" + EscapeSqlLiteral(dicName) + "',\r\n" +
                                      "                      dictionary_location => '" + EscapeSqlLiteral(dicPath) + "',\r\n" +
                                      "                      options             => sys.dbms_logmnr_d.store_in_flat_file);\r\n" +
                                      "                       end;";
                    // Any exception from the build is ignored, so a failed build looks the same as
                    // an existing dictionary. The next failure point is start_logmnr.
                    m_DBAccess.GetDataTable(strSql);
                }
                catch (Exception ex)
                {
                    //如果出现异常  说明已经创建过
                }
                //5 添加文件
                try
                {
                    // Registers logPath with the LogMiner session using the ADDFILE option. Only
                    // this one file is added per call.
                    strSql = "begin\r\n" +
                             "                        sys.dbms_logmnr.add_logfile( LogFileName=>'" + EscapeSqlLiteral(logPath) + "',\r\n" +
                             "                        Options=>sys.dbms_logmnr.addfile);end;";
                    // An error such as the file already being registered is swallowed so the
                    // session can still start.
                    m_DBAccess.GetDataTable(strSql);
                }
                catch (Exception ex)
                {
                    //重复项报错
                }
                //6 启动
                strSql = "begin\r\n" +
                                "                          sys.dbms_logmnr.start_logmnr(DictFileName => '" + EscapeSqlLiteral(dicPath) + "\\" + EscapeSqlLiteral(dicName) + "');\r\n" +
                             "                        end;";
                // Starts mining with the flat-file dictionary and no SCN or time limits, so every
                // record in the added logs becomes visible in GV$LOGMNR_CONTENTS. This call is
                // outside any inner try, so its failure ends the method through the outer catch.
                m_DBAccess.GetDataTable(strSql);
                //{视图查询所有的以前操作}
                //7 获取结果数据
                strSql = "select scn,TABLE_NAME, to_char(timestamp,'yyyyMMdd') rq, operation, SQL_UNDO\r\n" +
                              "                              from GV$LOGMNR_CONTENTS  where  SEG_OWNER='" + EscapeSqlLiteral(DataBaseUser) + "' AND SQL_UNDO IS NOT NULL  order by timestamp asc";

                 // Only changes owned by the connecting user that have undo SQL are returned,
                 // oldest first. The RQ column is the change date as yyyyMMdd text.
                 DataTable dt = m_DBAccess.GetDataTable(strSql);
                //8  去重
                foreach (DataRow dr in dt.Rows)
                {
                    // A linear filter runs for each mined row, so the cost grows with the mined
                    // row count multiplied by the log size. Only the first row seen for a given
                    // SCN is kept.
                    DataRow[] isExistRows = dtUpdateLog.Select("SCN='" + dr["SCN"].ToString() + "'");
                    if (isExistRows.Length == 0)
                    {
                        // The SCN is appended to the in-memory log so later rows with the same SCN
                        // in this result set are skipped.
                        DataRow dtLogRow = dtUpdateLog.NewRow();
                        dtLogRow["RQ"] = dr["RQ"].ToString();
                        dtLogRow["SCN"] = dr["SCN"].ToString();

                        dtUpdateLog.Rows.Add(dtLogRow);

                        DataRow logRow = updateLogTable.NewRow();
                        // Removes every double quote and every "USER." prefix from the undo SQL.
                        // For user ABC, delete from "ABC"."T1" where ... becomes delete from T1
                        // where .... Quotes inside data values are removed as well.
                        logRow["SQL"] = dr["SQL_UNDO"].ToString().Replace("\"", "").Replace(DataBaseUser + ".", "");
                        logRow["TABLENAME"] = dr["table_name"].ToString();
                        updateLogTable.Rows.Add(logRow);
                    }
                }
                // The XML file is not updated here. A later WriteFinishLog call is what stops
                // these SCNs from being returned again.
                return updateLogTable;
            }
            catch (Exception ex)
            {
                // Any failure, including one from start_logmnr or the query, returns whatever rows
                // were collected so far, usually none, without rethrowing.
                return updateLogTable;
            }
        }


        /// <summary>
        /// Same database preparation and session start as GetLogInfo, but without reading contents.
        /// It is meant to run once on the DBAccess before the GetLogInfoPage calls, which query
        /// GV$LOGMNR_CONTENTS without starting a session of their own.
        /// </summary>
        public static void PageTableCreate(DBAccess m_DBAccess, string dicName, string dicPath, string logPath)
        {
            // Goes through the same check and package statements as GetLogInfo.
            if (!IsSupplemental_log_data_min(m_DBAccess))
            {
                EnableSupplemental_log_data_min(m_DBAccess);
            }
            //2 信号设置
            m_DBAccess.BeginTransaction();      //开始事务
            //3 更改原来配置文件中  utl_file_dir 的配置 
            //3.1  在 LOG 的配置文件中  修改utl_file_dir 的配置
            string strSql = "ALTER SYSTEM SET UTL_FILE_DIR = '" + EscapeSqlLiteral(dicPath) + "' SCOPE=SPFILE";
            // Unlike in GetLogInfo, there is no outer catch here. A failure of this statement or
            // of start_logmnr reaches the caller.
            m_DBAccess.GetDataTable(strSql);
            //4 设 置 存储区域

            try
            {
                // A build error is ignored, as in GetLogInfo.
                strSql = "begin sys.dbms_logmnr_d.build(dictionary_filename => '" + EscapeSqlLiteral(dicName) + "',\r\n" +
                                  "                      dictionary_location => '" + EscapeSqlLiteral(dicPath) + "',\r\n" +
                                  "                      options             => sys.dbms_logmnr_d.store_in_flat_file);\r\n" +
                                  "                       end;";
                m_DBAccess.GetDataTable(strSql);
            }
            catch (Exception ex)
            {
                //如果出现异常  说明已经创建过
            }
            //5 添加文件
            try
            {
                // Duplicate registration errors are ignored, so calling this method again with the
                // same logPath still reaches start_logmnr.
                strSql = "begin\r\n" +
                         "                        sys.dbms_logmnr.add_logfile( LogFileName=>'" + EscapeSqlLiteral(logPath) + "',\r\n" +
                         "                        Options=>sys.dbms_logmnr.addfile);end;";
                m_DBAccess.GetDataTable(strSql);
            }
            catch (Exception ex)
            {
                //重复项报错
          }
            //6 启动
            strSql = "begin\r\n" +
                            "                          sys.dbms_logmnr.start_logmnr(DictFileName => '" + EscapeSqlLiteral(dicPath) + "\\" + EscapeSqlLiteral(dicName) + "');\r\n" +
                         "                        end;";
            // After this, GV$LOGMNR_CONTENTS is readable in the current session until LogMiner is
            // ended or the session closes.
            m_DBAccess.GetDataTable(strSql);
        }

        /// <summary>
        /// Reads one slice of the mined contents. beginIndex and length count in blocks of 1000
        /// rows, and the started session from PageTableCreate is assumed. The XML log is only read
        /// here: nothing is added to it, so rows with the same SCN inside one slice are all
        /// returned.
        /// </summary>
        public static DataTable GetLogInfoPage(DBAccess m_DBAccess,string dicPath, int beginIndex, int length)
        {
            // Holds the persisted log; the file is never written back by this method.
            DataSet ds = new DataSet();
            string DataBaseUser = GetDbUser(m_DBAccess);
            DataTable updateLogTable = new DataTable();
            // Unlike GetLogInfo, the result carries the SCN, so the caller can pass these rows to
            // WriteFinishLog, which needs that column.
            updateLogTable.Columns.Add("SCN", typeof(string));
            updateLogTable.Columns.Add("SQL", typeof(string));
            updateLogTable.Columns.Add("TABLENAME", typeof(string));
            try
            {
                //1 加载原有更新日志
                DataTable dtUpdateLog = new DataTable();
                //{获取更新日志}
                if (File.Exists(dicPath + "\\updatelog.xml"))
                {
                    ds.ReadXml(dicPath + "\\updatelog.xml");
                    dtUpdateLog = ds.Tables["DTUPDATELOG"] ?? new DataTable();
                }
                if (dtUpdateLog.Columns.Count == 0)
                {
                    dtUpdateLog.TableName = "DTUPDATELOG";
                    ds.Tables.Add(dtUpdateLog);
                    dtUpdateLog.Columns.Add("TABLENAME", typeof(string));
                    dtUpdateLog.Columns.Add("RQ", typeof(string));
                    dtUpdateLog.Columns.Add("SCN", typeof(string));
                }
                // Lower row-number bound, inclusive. For beginIndex 2 and length 1 this is 2000.
                int i = 1000 * beginIndex;
                // Upper bound, exclusive through rownum <. With beginIndex 2 and length 1 it is
                // 3000, so rows 2000 to 2999 are read: 1000 rows.
                int b = 1000 * (beginIndex + length);

                //{视图查询所有的以前操作}
                //7 获取结果数据
                string strSql = "select scn, table_name, rq, operation, SQL_UNDO from (select t.*, rownum rn from (select scn, table_name, to_char(timestamp,'yyyyMMdd') rq, operation, SQL_UNDO\r\n" +
                              "                              from GV$LOGMNR_CONTENTS  where  SEG_OWNER='" + EscapeSqlLiteral(DataBaseUser) + "'" + " AND SQL_UNDO IS NOT NULL  order by timestamp asc) t where rownum <" + b + ") where rn>=" + i;

                // ROWNUM paging over the timestamp order. Rows that share a timestamp can fall on
                // either side of a slice boundary between calls.
                DataTable dt = m_DBAccess.GetDataTable(strSql);
                //8  去重
                foreach (DataRow dr in dt.Rows)
                {
                    // Skips a change only if its SCN is already in the XML log. Changes that were
                    // read but not yet written with WriteFinishLog come back on the next call.
                    DataRow[] isExistRows = dtUpdateLog.Select("SCN='" + dr["SCN"].ToString() + "'");
                    if (isExistRows.Length == 0)
                    {
                        DataRow logRow = updateLogTable.NewRow();
                        logRow["SCN"] = dr["SCN"].ToString();
                        // Same cleanup as in GetLogInfo: all double quotes and the "USER." schema
                        // prefix are removed.
                        logRow["SQL"] = dr["SQL_UNDO"].ToString().Replace("\"", "").Replace(DataBaseUser + ".", "");
                        logRow["TABLENAME"] = dr["table_name"].ToString();
                        updateLogTable.Rows.Add(logRow);
                    }
                }
                // On success, the returned rows are the new changes of this slice; the slice can
                // be empty even when later slices hold rows.
                return updateLogTable;
            }
            catch (Exception ex)
            {
                // Errors give back the rows collected so far and are not rethrown. A failed query
                // and an empty slice look the same to the caller.
                return updateLogTable;
            }
        }
        #region 批量的分页同步
        /// <summary>
        /// Same as the other overload, but restricted to the tables in tableNames, and with
        /// beginIndex and length counted in single rows rather than blocks of 1000.
        /// </summary>
        public static DataTable GetLogInfoPage(DBAccess m_DBAccess, string dicPath, List<string> tableNames, int beginIndex, int length)
        {
            // The persisted log is loaded only to filter out SCNs that were already processed;
            // this method never changes it.
            DataSet ds = new DataSet();
            string DataBaseUser = GetDbUser(m_DBAccess);
            DataTable updateLogTable = new DataTable();
            updateLogTable.Columns.Add("SCN", typeof(string));
            updateLogTable.Columns.Add("SQL", typeof(string));
            updateLogTable.Columns.Add("TABLENAME", typeof(string));
            try
            {
                //1 加载原有更新日志
                DataTable dtUpdateLog = new DataTable();
                //{获取更新日志}
                if (File.Exists(dicPath + "\\updatelog.xml"))
                {
                    ds.ReadXml(dicPath + "\\updatelog.xml");
                    dtUpdateLog = ds.Tables["DTUPDATELOG"] ?? new DataTable();
                }
                if (dtUpdateLog.Columns.Count == 0)
                {
                    // Used when the file is missing or holds no DTUPDATELOG table, so that the SCN
                    // filter below has a column to test against.
                    dtUpdateLog.TableName = "DTUPDATELOG";
                    ds.Tables.Add(dtUpdateLog);
                    dtUpdateLog.Columns.Add("TABLENAME", typeof(string));
                    dtUpdateLog.Columns.Add("RQ", typeof(string));
                    dtUpdateLog.Columns.Add("SCN", typeof(string));
                }
                // Unlike the single-table overload, these bounds are not scaled and the upper
                // bound is inclusive. For example, beginIndex 5 with length 10 asks for rows 6
                // through 15.
                int i = beginIndex;
                // Upper bound for rownum <=, so the slice holds at most length rows.
                int b = beginIndex + length;

                //{视图查询所有的以前操作}
                //7 获取结果数据
                string strSql = "select scn, table_name, rq, operation, SQL_UNDO from (select t.*, rownum rn from (select scn, table_name, to_char(timestamp,'yyyyMMdd') rq, operation, SQL_UNDO\r\n" +
                              "                              from GV$LOGMNR_CONTENTS  where   " + DataBasesCommon.GetTableName(tableNames) + " and SEG_OWNER='" + EscapeSqlLiteral(DataBaseUser) + "'" + " AND SQL_UNDO IS NOT NULL  order by timestamp asc) t where rownum <=" + b + ") where rn>" + i;

                // The fragment returned by DataBasesCommon.GetTableName is inserted into the WHERE
                // clause as is, ahead of the SEG_OWNER test. It must therefore be a complete
                // boolean condition.
                DataTable dt = m_DBAccess.GetDataTable(strSql);
                //8  去重
                foreach (DataRow dr in dt.Rows)
                {
                    // Same SCN filter as the single-table overload: a text match against the XML
                    // log.
                    DataRow[] isExistRows = dtUpdateLog.Select("SCN='" + dr["SCN"].ToString() + "'");
                    if (isExistRows.Length == 0)
                    {
                        DataRow logRow = updateLogTable.NewRow();
                        logRow["SCN"] = dr["SCN"].ToString();
                        // Removes all double quotes and the upper-cased user prefix from the undo
                        // statement.
                        logRow["SQL"] = dr["SQL_UNDO"].ToString().Replace("\"", "").Replace(DataBaseUser + ".", "");
                        logRow["TABLENAME"] = dr["table_name"].ToString();
                        updateLogTable.Rows.Add(logRow);
                    }
                }
                // Returns only changes whose SCN was not yet recorded.
                return updateLogTable;
            }
            catch (Exception ex)
            {
                // As in the other overloads, errors are swallowed and the partial result is
                // returned.
                return updateLogTable;
            }
        }

        #endregion
        /// <summary>
        /// 从连接字符串中获取数据库用户名（大写）
        /// </summary>
        /// <param name="m_DBAccess"></param>
        /// <returns></returns>
        public static string GetDbUser(DBAccess m_DBAccess)
        {
            // Returned when the connection string holds no "User Id=" key.
            string dbUseName = string.Empty;
            string regxstr = "User Id=";
            // Regex.Split is case-sensitive here, so a key spelled "USER ID=" or "User ID=" is not
            // found.
            string[] sArray = Regex.Split(m_DBAccess.ConnStr, regxstr);
            if (sArray.Length > 1)
            {
                // Takes the text after the first "User Id=" up to the next semicolon. For "Data
                // Source=x;User Id=abc;..." this yields "abc".
                dbUseName = sArray[1].Split(';')[0];
            }
            // Upper-cased because Oracle stores unquoted owner names in upper case, which
            // SEG_OWNER is compared against.
            return dbUseName.ToUpper();
        }

        /// <summary>
        /// Prunes the XML log of every entry whose RQ is on or before rq, given as yyyyMMdd.
        /// Because that format sorts the same way as text and as dates, the string comparison in
        /// Select picks the right rows. It returns true whether or not the file exists.
        /// </summary>
        public static bool DeleteLogInfo(string rq, string dicPath)
        {
            DataSet ds = new DataSet();
            DataTable dtUpdateLog = new DataTable();
            dtUpdateLog.TableName = "DTUPDATELOG";
            //{获取更新日志}
            if (File.Exists(dicPath + "\\updatelog.xml"))
            {
                // Nothing is read or written when the file does not exist.
                ds.ReadXml(dicPath + "\\updatelog.xml");
                dtUpdateLog = ds.Tables["DTUPDATELOG"];
                // Select returns a snapshot array, so deleting rows inside the loop does not
                // disturb the iteration.
                foreach (DataRow dr in dtUpdateLog.Select("RQ<='" + rq + "'"))
                {
                    // Rows are only marked as deleted. A plain WriteXml leaves deleted rows out,
                    // so they vanish from the file.
                    dr.Delete();
                }
                // The file is rewritten in place with the remaining entries.
                ds.WriteXml(dicPath + "\\updatelog.xml");
            }
            return true;
        }

        /// <summary>
        /// Appends one XML log entry per row of dtLog and saves the file. After that, the read
        /// methods skip those SCNs.
        /// </summary>
        public static void WriteFinishLog(DataTable dtLog, string dicPath)
        {
            // Starts empty; if the file exists, its entries are loaded first so the new rows are
            // added to them rather than replacing them.
            DataSet ds = new DataSet();
            DataTable dtUpdateLog = new DataTable();
            try
            {
                //{获取更新日志}
                if (File.Exists(dicPath + "\\updatelog.xml"))
                {
                    ds.ReadXml(dicPath + "\\updatelog.xml");
                    // A file without a DTUPDATELOG table falls back to a new table, which the next
                    // branch names and shapes.
                    dtUpdateLog = ds.Tables["DTUPDATELOG"] ?? new DataTable();
                }
                // Column order here (RQ, SCN, TABLENAME) differs from the readers. Only the column
                // names matter for the lookups, so the order has no effect.
                if (dtUpdateLog.Columns.Count == 0)
                {
                    dtUpdateLog.TableName = "DTUPDATELOG";
                    ds.Tables.Add(dtUpdateLog);
                    dtUpdateLog.Columns.Add("RQ", typeof(string));
                    dtUpdateLog.Columns.Add("SCN", typeof(string));
                    dtUpdateLog.Columns.Add("TABLENAME", typeof(string));
                }
                //2.2 修改更新日志
                foreach (DataRow dr in dtLog.Rows)
                {
                    // The rows in dtLog must carry an SCN column. RQ defaults to today when absent,
                    // and the table name is read from table_name or TABLENAME. A missing SCN
                    // column throws, and the catch below passes it to the caller before anything
                    // is written, so no partial file is saved.
                    DataRow dtLogRow = dtUpdateLog.NewRow();
                    // Existing entries are not checked, so passing the same SCN twice stores two
                    // entries. The readers only test for existence, so they are unaffected.
                    dtLogRow["SCN"] = dr["SCN"].ToString();
                    dtLogRow["RQ"] = dtLog.Columns.Contains("RQ") ? dr["RQ"].ToString() : DateTime.Now.ToString("yyyyMMdd");
                    dtLogRow["TABLENAME"] = dtLog.Columns.Contains("table_name") ? dr["table_name"].ToString() : dr["TABLENAME"].ToString();
                    dtUpdateLog.Rows.Add(dtLogRow);
                }
                // The whole data set is written back, holding both the old entries and the newly
                // appended ones. Any failure, including a missing column, reaches the caller.
                ds.WriteXml(dicPath + "\\updatelog.xml");
            }
            catch (Exception ex)
            {
                // Rethrows the original exception with its stack trace, so the caller sees file
                // and column errors unchanged.
                throw;
            }
        }

        /// <summary>
        /// Runs three DDL scripts: CREATE OR REPLACE for the dbms_logmnr and dbms_logmnr_d package
        /// specifications, and for a wrapped body of dbms_logmnr. The first two scripts also
        /// contain a grant and public synonyms. Every error is swallowed, so the callers cannot
        /// tell whether any script ran.
        /// </summary>
        private static void EnableSupplemental_log_data_min(DBAccess m_DBAccess)
        {
            // Because one try covers all three scripts, a failure in the first one skips the other
            // two.
            try
            {
                // Declares the dbms_logmnr constants and the procedures used elsewhere in this
                // class: add_logfile and start_logmnr. The text after the "/" line holds a grant
                // and a public synonym within the same string.
                string strSql = "create or replace PACKAGE dbms_logmnr IS\r\n  \r\n" +
                                        "                                        NEW                       CONSTANT BINARY_INTEGER := 1;\r\n" +
                                        "                                        REMOVEFILE                CONSTANT BINARY_INTEGER := 2;\r\n" +
                                        "                                        ADDFILE                   CONSTANT BINARY_INTEGER := 3;\r\n\r\n" +
                                        "                                        NO_DICT_RESET_ONSELECT    CONSTANT BINARY_INTEGER := 1;\r\n" +
                                        "                                        COMMITTED_DATA_ONLY       CONSTANT BINARY_INTEGER := 2;\r\n" +
                                        "                                        SKIP_CORRUPTION           CONSTANT BINARY_INTEGER := 4;\r\n" +
                                        "                                        DDL_DICT_TRACKING         CONSTANT BINARY_INTEGER := 8;\r\n" +
                                        "                                        DICT_FROM_ONLINE_CATALOG  CONSTANT BINARY_INTEGER := 16;\r\n" +
                                        "                                        DICT_FROM_REDO_LOGS       CONSTANT BINARY_INTEGER := 32;\r\n" +
                                        "                                        NO_SQL_DELIMITER          CONSTANT BINARY_INTEGER := 64;\r\n" +
                                        "                                        PRINT_PRETTY_SQL          CONSTANT BINARY_INTEGER := 512;\r\n" +
                                        "                                        CONTINUOUS_MINE           CONSTANT BINARY_INTEGER := 1024;\r\n" +
                                        "                                        NO_ROWID_IN_STMT          CONSTANT BINARY_INTEGER := 2048;\r\n" +
                                        "                                        STRING_LITERALS_IN_STMT   CONSTANT BINARY_INTEGER := 4096;\r\n\r\n" +
                                        "                                        SUBTYPE Length            IS BINARY_INTEGER;\r\n" +
                                        "                                        SUBTYPE ThreadId          IS BINARY_INTEGER;\r\n\r\n" +
                                        "                                        VALID_SQL                 CONSTANT BINARY_INTEGER := 0;\r\n" +
                                        "                                        INVALID_SQL               CONSTANT BINARY_INTEGER := 2;\r\n" +
                                        "                                        UNGUARANTEED_SQL          CONSTANT BINARY_INTEGER := 3;\r\n" +
                                        "                                        CORRUPTED_BLK_IN_REDO     CONSTANT BINARY_INTEGER := 4;\r\n" +
                                        "                                        ASSEMBLY_REQUIRED_SQL     CONSTANT BINARY_INTEGER := 5;\r\n" +
                                        "                                        HOLE_IN_LOGSTREAM         CONSTANT BINARY_INTEGER := 1291;\r\n\r\n" +
                                        "                                        LogFileNameTemplate          VARCHAR2(256);  \r\n" +
                                        "                                        SUBTYPE LogFileName          IS LogFileNameTemplate%TYPE;\r\n" +
                                        "                                        LogFileDescTemplate          VARCHAR2(256);  \r\n" +
                                        "                                        SUBTYPE LogFileDescription   IS LogFileDescTemplate%TYPE;\r\n\r\n" +
                                        "                                        PROCEDURE start_logmnr( \r\n" +
                                        "                                             startScn           IN  NUMBER default 0 ,\r\n" +
                                        "                                             endScn \t\tIN  NUMBER default 0,\r\n" +
                                        "                                             startTime      \tIN  DATE default '',\r\n" +
                                        "                                             endTime        \tIN  DATE default '',\r\n" +
                                        "                                             DictFileName    \tIN  VARCHAR2 default '',\r\n" +
                                        "                                             Options\t\tIN  BINARY_INTEGER default 0 );\r\n\r\n" +
                                        "                                        PROCEDURE add_logfile( \r\n" +
                                        "                                             LogFileName    \tIN  VARCHAR2,\r\n" +
                                        "                                             Options\t\tIN  BINARY_INTEGER default ADDFILE );\r\n\r\n" +
                                        "                                        PROCEDURE end_logmnr;\r\n\r\n" +
                                        "                                        FUNCTION column_present(\r\n" +
                                        "                                             sql_redo_undo      IN  NUMBER default 0,\r\n" +
                                        "                                             column_name        IN  VARCHAR2 default '') RETURN BINARY_INTEGER;\r\n\r\n" +
                                        "                                        FUNCTION mine_value(\r\n" +
                                        "                                             sql_redo_undo      IN  NUMBER default 0,\r\n" +
                                        "                                             column_name        IN  VARCHAR2 default '') RETURN VARCHAR2;\r\n\r\n" +
                                        "                                        PROCEDURE remove_logfile( \r\n" +
                                        "                                             LogFileName    \tIN  VARCHAR2);\r\n\r\n" +
                                        "                                        pragma TIMESTAMP('1998-05-05:11:25:00');\r\n\r\n" +
                                        "                                        END;\r\n" +
                                        "                                        /\r\n" +
                                        "                                        grant execute on dbms_logmnr to execute_catalog_role;\r\n" +
                                        "                                        create or replace public synonym dbms_logmnr for sys.dbms_logmnr;\r\n" +
                                        "                                        ";
                // The whole multi-statement text is passed in one ExecSql call.
                m_DBAccess.ExecSql(strSql);

                // Specification of dbms_logmnr_d. Its STORE_IN_FLAT_FILE constant and build
                // procedure are what the dictionary step in GetLogInfo and PageTableCreate calls.
                string strSql2 = "CREATE or REPLACE PACKAGE dbms_logmnr_d AS \r\n" +
                                        "                                        STORE_IN_FLAT_FILE CONSTANT INTEGER := 1;\r\n" +
                                        "                                        STORE_IN_REDO_LOGS CONSTANT INTEGER:= 2;\r\n" +
                                        "                                                    MARK_SAFE_MINE_POINT CONSTANT INTEGER:= 8;\r\n" +
                                        "                                                    PROCEDURE build\r\n" +
                                        "                                                            (dictionary_filename IN VARCHAR2 DEFAULT '',\r\n\t\t                                         dictionary_location IN VARCHAR2 DEFAULT '',\r\n" +
                                        "                                                         options IN NUMBER DEFAULT 0);\r\n\r\n" +
                                        "                                                    PROCEDURE set_tablespace(new_tablespace IN VARCHAR2 );\r\n" +
                                        "                                                    END dbms_logmnr_d;\r\n" +
                                        "                                        /\r\n\r\n" +
                                        "                                        CREATE OR REPLACE PUBLIC SYNONYM dbms_logmnr_d FOR sys.dbms_logmnr_d; ";
                // Runs only if the first script did not throw.
                m_DBAccess.ExecSql(strSql2);

                // Wrapped (encoded) package body for dbms_logmnr. Its content cannot be read in
                // this form and is passed through as is.
                string strSql3 = "create or replace PACKAGE BODY dbms_logmnr wrapped \r\n" +
                                            "                                            a000000\r\n" +
                                            "                                            1\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            abcd\r\n" +
                                            "                                            b\r\n" +
                                            "                                            926 31a\r\n" +
                                            "                                            K8n/nBuXWKGb+bw3c6i/DPH0gCswg+1cr0oTfI6KMk6UvAJah/TYRQl4ra3UafYta9TKzb0m\r\n" +
                                            "                                            5XcMxI2DtZySfoapLnApa23A+53+eoIzWSfmT6GvUGOXh1DEZGSqkiydvJ355PAwAwOuO8WX\r\n" +
                                            "                                            wit/0thFYLZjtqCEiy2Wso0Rz1c0hStxdeaI2aG6J4lmipdYR1kIVVU7ZnqIJr5w7oVfEZ87\r\n" +
                                            "                                            VbvGNzgpo1LUJv9C+hRSpG/pgI5zWXdqNDTlKmSRht2HUxT8Y8EJA2Zwn1fWehovNlgqjbaX\r\n" +
                                            "                                            aeYIXD5U0DYUxa5oywFcWQgw0rdyqIl1i+EW8QHoqkSIZ3WG4WJyES1EK8FioBx1IQ+Xhy3Y\r\n" +
                                            "                                            /LpYXNn+cA6ECsKUwtBCliyVUGnVPHwmkBQ7Ss5kpWOBdph9GZQSgJc8vwSKvDhEDX2LTY2S\r\n" +
                                            "                                            BwUDZQVHLevWsorwzTisyCevBtUldLlgIOpgHJqKu9cZGYuKeM82ixk1NodUr2whhwNy1axb\r\n" +
                                            "                                            1DBd1gDgdsoVPwzIdp7hkHLu86lC+O7nVa3Gxnpji85+GoYLqAaRBhHsV+/DkS3cpulpODKP\r\n" +
                                            "                                            L/BGApFwezy0izSNd1nQdhAF9AVMU7hoWxp1SI1fjn8RF1jTp26w9cpD4ZEwRQBKOfsgXcSy\r\n" +
                                            "                                            6m7KCMQmFqwMi6wGqpkGseE+z6I6lV0L7OgHZ57n17IJtDV4RkuakHTvPX0JPhvlSnnEZ8+Q\r\n" +
                                            "                                            eWc5iH3iUlexQ+XwYIYrpYxNt3MIKSnrEJLnnesIMCMwemMpGUYaOhfkpR/jcZb0\r\n" +
                                            "\r\n" +
                                            "                                            /\r\n" +
                                            "                                            ";
                // Last of the three scripts; it is not reached if either earlier one throws.
                m_DBAccess.ExecSql(strSql3);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the SUPPLEMENTAL_LOG_DATA_MIN flag from V$DATABASE and returns true only if the
        /// value is exactly "YES". A query error is not caught and reaches the caller.
        /// </summary>
        private static bool IsSupplemental_log_data_min(DBAccess m_DBAccess)
        {
            string strSql = "  SELECT SUPPLEMENTAL_LOG_DATA_MIN FROM V$DATABASE";
            DataTable dt = m_DBAccess.GetDataTable(strSql);
            bool Suppimin = false;
            // With several rows, the last row decides. With no rows, the result stays false.
            foreach (DataRow dr in dt.Rows)
            {
                // An exact, case-sensitive text match; any other value, such as "IMPLICIT", counts
                // as false.
                if (dr[0].ToString() == "YES")
                {
                    Suppimin = true;
                }
                else
                {
                    Suppimin = false;
                }
            }

            return Suppimin;

        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a '...' SQL literal. For
        /// example, O'Brien becomes O''Brien. A null input returns null, which concatenates as
        /// empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
