/*
 * Copies table and column descriptions from the connected database into two dictionary tables,
 * BD_DICT_TABLE and BD_DICT_FIELD, on that same connection. For each chosen name, ImportToDic
 * reads table info with GetFilterTable and writes or updates its row through ImportToTable. It
 * then reads column info with GetSelectFiledTable and replaces the field rows through
 * ImportToFiledTable, which also flags key fields found by GetPrimaryField. Each reader maps
 * Oracle, Access/OLEDB or SQLite metadata onto the same column names, so the writers need no
 * provider branches. ImportToDicEx runs the same loop on a BackgroundWorker behind a progress
 * form, passing arguments and outcome through instance fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using LorlaLio.Components;
using System.Windows.Forms;
using LorlaLio.DBAccess;


namespace TeldeZa  {
    /// <summary>
    /// 字典操作类
    /// </summary>
    public class OpDataDic
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="opDB"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OpDataDic(DBAccess opDB)
        {
            // Fixed dictionary table names; both writers build their select statements from them.
            p_DicTabName = "BD_DICT_TABLE";                //数据字典表名称
            p_DicFielName = "BD_DICT_FIELD";               //数据字典字段名称
            p_curDB = null;                                 //当前数据库
            strErr = "";

            //开启带进度条导入
            p_UserSelTableList = null;
            p_TableCategory = "";
            p_progressForm = null;

            //设置数据库
            p_curDB = opDB;
            // Set on the DBAccess passed in, so the setting outlives this object; errors here are
            // read from return values and ErrMsg.
            p_curDB.NeedThrowException = false;
        }

        /// <summary>
        /// 将选中的表导入到数据字典
        /// </summary>
        /// <param name="UserSelTableList">选中的要导入的表</param>
        /// <param name="TableCategory">表属性</param>
        /// <returns>成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ImportToDic( List<string> UserSelTableList , string TableCategory)
        {
            // totalCount is the 1-based position of the current name and drives the progress
            // value, e.g. the third name sets it to 3.
            int totalCount = 0;
            foreach (string tablename in UserSelTableList)
            {
                totalCount++;
                // p_progressForm is null until ImportToDicEx creates it, so a direct call on a
                // fresh object reports no progress.
                if (p_progressForm != null)
                {
                    p_progressForm.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在处理表" + tablename + "……");
                    p_progressForm.ModifyProgress(ProgressForm.OPProgressKind.SetCurValue, totalCount);
                }
                string szTableName = "";
                // Everything from the first [ onward is cut off, so a listed name such as
                // ORDERS[Sales] is processed as ORDERS; names without [ pass through unchanged.
                int Position = tablename.ToUpper().IndexOf("[");
                if (Position == -1)
                {
                    szTableName = tablename;
                }
                else
                {
                    szTableName = tablename.Substring(0, Position);
                }
                // No columns means the reader failed or does not handle this database kind. No
                // rows means the table was not found, and it is skipped without an error.
                DataTable dtTableInfo = GetFilterTable(szTableName);//数据库中某个表的信息
                if (dtTableInfo.Columns.Count == 0)
                {
                    strErr = "获取表：" + szTableName + "信息失败！";
                    return false;
                }

                if (dtTableInfo.Rows.Count == 0)
                {
                    continue;//表的信息为空，跳过
                }
                //先向字典表添加数据
                if (!ImportToTable(dtTableInfo, szTableName, TableCategory))//向字典表添加一行记录信息
                {
                    // Any write failure stops the whole import: tables handled earlier stay
                    // written, and later ones are not touched.
                    return false;
                }

                // The table row is already written at this point, so a table whose column read
                // comes back empty keeps that row, and its existing field rows are left as they
                // were.
                dtTableInfo = GetSelectFiledTable(szTableName);         //取得所选择的表中的字段信息
                if (dtTableInfo.Columns.Count == 0)
                {
                    strErr = "获取表：" + szTableName + "字段信息失败！";
                    return false;
                }
                if (dtTableInfo.Rows.Count == 0)
                {
                    continue;//表的字段信息为空，跳过
                }
                if (!ImportToFiledTable(dtTableInfo, szTableName))//向字段表添表记录
                {
                    return false;
                }
            }
            return true;
        }

        #region 带进度条导入字典数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ImportToDicEx(List<string> UserSelTableList, string TableCategory)
        {
            // The worker takes no arguments here, so the list and category travel through fields
            // that bgWorker_DoWork reads. strErr is cleared so that a message from an earlier run
            // cannot mark this one as failed.
            p_UserSelTableList = UserSelTableList; //导入到字典表
            p_TableCategory = TableCategory;
            strErr = "";

            p_progressForm = new ProgressForm("正在导入数据……");
            p_progressForm.TopMost = true;
            p_progressForm.Show();

            System.ComponentModel.BackgroundWorker bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorker_DoWork);

            // Only lists of more than 5 tables set marquee mode and a maximum equal to the count.
            // With 5 or fewer, the form keeps its defaults while ImportToDic still sends
            // SetCurValue for each table.
            if (UserSelTableList.Count > 5)
            {
                p_progressForm.ModifyProgress(ProgressForm.OPProgressKind.SetMarquee, true);
                p_progressForm.ModifyProgress(ProgressForm.OPProgressKind.ModifyMaxValue, UserSelTableList.Count); //总数要指定
                p_progressForm.ModifyProgress(ProgressForm.OPProgressKind.SetCurValue, 0);
            }

            // RunWorkerAsync starts ImportToDic on a pool thread. The loop below pumps
            // Application.DoEvents so the UI thread keeps painting and handling input, and this
            // method returns only after the import ends.
            bgWorker.RunWorkerAsync();
            while (bgWorker.IsBusy) //等待结果
            {
                Application.DoEvents();
            }
            // The form is closed before the result is checked, so it goes away on both success and
            // failure.
            p_progressForm.Close();
            // Success is judged only by strErr, which is cleared above and which the worker also
            // fills with an exception's message. A table skipped for having no rows therefore
            // still counts as success.
            if (!string.IsNullOrEmpty(strErr))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 异步处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void bgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The bool from ImportToDic is dropped. Failures reach ImportToDicEx only through
            // strErr, which ImportToDic sets on every false return and which this catch sets for
            // exceptions.
            try
            {
                ImportToDic(p_UserSelTableList, p_TableCategory);
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
            }
        }
        #endregion

        /// <summary>
        /// 向字典表添加一行记录
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tablename">表的名字</param>
        /// <param name="Category">表的类型</param>
        /// <returns>操作结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportToTable(DataTable dt, string tablename, string Category)
        {
            //加载字典表中表的表名的数据
            string szSql = "select * from " + p_DicTabName + " where tablename='" + SqlLiteral(tablename) + "'";
            DataTable dtDicTable = new DataTable();

            // Rows are matched on the exact tablename text, and the loaded table also supplies the
            // schema that NewRow uses below.
            if (!p_curDB.GetDataTable(szSql, ref dtDicTable))
            {
                strErr = p_curDB.ErrMsg;
                return false;
            }
            DataRow dr = null;
            // A new entry starts enabled and not virtual; an existing entry has only Category and
            // TableMc updated, so its other fields are kept.
            if (dtDicTable.Rows.Count == 0)
            {
                dr = dtDicTable.NewRow();
                dr["tablename"] = tablename;
                dr["Category"] = Category;
                dr["IsVirtualTable"] = 0;
                dr["IsEnable"] = 1;
                dtDicTable.Rows.Add(dr);
            }
            else
            {
                dr = dtDicTable.Rows[0];
                dr["Category"] = Category;
            }
            // dt comes from GetFilterTable and has at least one row here, because ImportToDic
            // skips empty results. TABLEMC holds the Oracle or Access comment, or the table name
            // for SQLite.
            dr["TableMc"] = dt.Rows[0]["TABLEMC"].ToString();
            // The same select statement is passed back to UpdateDateTable with the edited table,
            // which then writes the added or modified row.
            if (!p_curDB.UpdateDateTable(dtDicTable, szSql))
            {
                strErr = p_curDB.ErrMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 导入信息到字段表模板中
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tablename">表名</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportToFiledTable(DataTable dt, string tablename)
        {
            // Fields of one table are keyed by BM, which holds the table name.
            string szSql = "select * from " + p_DicFielName + " where BM='" + SqlLiteral(tablename) + "'";
            DataTable dtDicField = new DataTable();
            if (!p_curDB.GetDataTable(szSql, ref dtDicField))
            {
                strErr = p_curDB.ErrMsg;
                return false;
            }

            //首先要删除表中的信息
            int rowcount = dtDicField.Rows.Count - 1;
            // Every loaded row is marked deleted, walking from the end. Nothing reaches the
            // database until the single UpdateDateTable call below, which sends these deletes
            // together with the inserts: 3 old rows and 2 source columns give 3 deletes and 2
            // inserts.
            for (int i = rowcount; i >= 0; i--)
            {
                dtDicField.Rows[i].Delete();
            }

            int j = 0;
            string szMc = "";
            foreach (DataRow dr in dt.Rows)
            {
                j++;
                DataRow drField = dtDicField.NewRow();
                // XH numbers the fields 1, 2, 3 and so on, in the order the reader returned them.
                drField["XH"] = j;
                drField["BM"] = tablename;
                drField["ZDDM"] = dr["COLUMN_NAME"].ToString();
                szMc = dr["MC"].ToString();
                // Line breaks are stripped so the name stays on one line; if nothing is left, the
                // column name is used instead.
                szMc = szMc.Replace("\n", "");
                szMc = szMc.Replace("\r", "");

                if (string.IsNullOrEmpty(szMc)) drField["MC"] = dr["COLUMN_NAME"].ToString(); else drField["MC"] = szMc;
                drField["LX"] = dr["DATA_TYPE"].ToString();
                drField["KZ"] = dr["NULLABLE"].ToString();
                // DATA_LENGTH is empty for SQLite, whose reader adds that column without values.
                drField["WIDTH"] = dr["DATA_LENGTH"].ToString();
                drField["MRXS"] = 1;
                dtDicField.Rows.Add(drField);
            }
            //获取每个表的主键表，并且设置字段表中的主键字段ZM-置Y
            DataTable dtPrimary = GetPrimaryField(tablename.ToUpper());
            // Only Oracle-family kinds return key rows, so no field gets ZM set for Access or
            // SQLite.
            if (dtPrimary.Rows.Count > 0)
            {
                string strPri = "";
                foreach (DataRow dr in dtPrimary.Rows)
                {
                    strPri = dr["Column_Name"].ToString();
                    // Select returns only current rows, so rows marked deleted above are never
                    // matched; only the first match for each key column is flagged.
                    DataRow[] drTarget = dtDicField.Select("ZDDM='" + SqlLiteral(strPri) + "'");
                    if (drTarget.Length > 0)
                    {
                        drTarget[0]["ZM"] = "Y";
                    }
                }
            }
            if (!p_curDB.UpdateDateTable(dtDicField, szSql))
            {
                strErr = p_curDB.ErrMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取指定表的信息，根据不同的数据库类型，取得的值不同
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetFilterTable(string strTableName)
        {
            DataTable dt = new DataTable();
            string szSql = string.Empty;
            // Every branch yields columns named TABLENAME and TABLEMC. An unlisted kind returns a
            // table with no columns, which ImportToDic treats as a failure.
            switch (p_curDB.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                    // TABLE_NAME is compared exactly, so the name must match the case stored in
                    // the dictionary view.
                    szSql = @"SELECT TABLE_NAME AS TABLENAME, COMMENTS AS TABLEMC
                                      FROM USER_TAB_COMMENTS
                                     WHERE TABLE_NAME='" + SqlLiteral(strTableName) + @"'
                                     ORDER BY TABLE_NAME";
                    p_curDB.GetDataTable(szSql, ref dt);
                    break;
                case DBKind.Access:
                case DBKind.OLEDB:
                    using (OleDbConnection conn = new OleDbConnection(p_curDB.ConnStr))
                    {
                        conn.Open();
                        // For Access, the restriction on the last position keeps user tables only,
                        // and the one before it keeps the table named strTableName.
                        dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, strTableName, "Table" });
                    }
                    // Renamed so ImportToTable can read TABLEMC here just as it does for Oracle.
                    dt.Columns["TABLE_NAME"].ColumnName = "TABLENAME";
                    dt.Columns["description"].ColumnName = "TABLEMC";
                    break;
                case DBKind.SQLite:
                    // SQLITE_MASTER has no comment column, so the name fills both TABLENAME and
                    // TABLEMC.
                    szSql = @"SELECT NAME AS TABLENAME, NAME AS TABLEMC
                                      FROM SQLITE_MASTER WHERE TYPE='table'
                                      AND NAME='" + SqlLiteral(strTableName) + @"'
                                     ORDER BY NAME";
                    p_curDB.GetDataTable(szSql, ref dt);
                    break;
            }
            dt.TableName = "FILTERTABLE";
            return dt;
        }

        /// <summary>
        /// 取得所选择的表中的字段信息
        /// </summary>
        /// <param name="selTableName">选择的数据库表</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataTable GetSelectFiledTable(string selTableName)
        {
            DataTable dt = new DataTable();
            string szSql = string.Empty;

            // Each branch renames or adds columns so ImportToFiledTable finds COLUMN_NAME, MC,
            // DATA_TYPE, NULLABLE and DATA_LENGTH; unlisted kinds return a table with no columns.
            switch (p_curDB.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                    // Joining USER_TAB_COLS with USER_COL_COMMENTS gives one row per column with
                    // its comment as MC; only columns present in both views appear.
                    szSql = @"SELECT B.TABLE_NAME,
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
                                      AND  A.TABLE_NAME='" + SqlLiteral(selTableName) + "'";
                    p_curDB.GetDataTable(szSql, ref dt);
                    break;
                case DBKind.Access:
                case DBKind.OLEDB:
                    using (OleDbConnection conn = new OleDbConnection(p_curDB.ConnStr))
                    {
                        conn.Open();
                        // The restriction array filters by table name alone, giving one schema row
                        // per column of that table.
                        dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, selTableName, null });
                    }
                    dt.Columns["IS_NULLABLE"].ColumnName = "NULLABLE";
                    dt.Columns["character_MAXIMUM_LENGTH"].ColumnName = "DATA_LENGTH";
                    dt.Columns["DESCRIPTION"].ColumnName = "MC";
                    break;
                case DBKind.SQLite:
                    szSql = "PRAGMA table_info(" + selTableName + ")";
                    p_curDB.GetDataTable(szSql, ref dt);
                    dt.Columns["NAME"].ColumnName = "COLUMN_NAME";
                    dt.Columns["TYPE"].ColumnName = "DATA_TYPE";
                    // For SQLite, NOTNULL holds 1 for a not-null column; NULLABLE takes N or Y from it,
                    // as Oracle gives. The columns added after it are left empty to satisfy the
                    // shared readers.
                    dt.Columns.Add("NULLABLE", typeof(string), "IIF(NOTNULL = 1, 'N', 'Y')");
                    dt.Columns.Add("DATA_LENGTH", typeof(string));
                    dt.Columns.Add("TABLE_NAME", typeof(string));
                    dt.Columns.Add("MC", typeof(string));
                    break;
            }
            dt.TableName = "FILTERFIELD";
            return dt;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <param name="selTableName"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataTable GetPrimaryField(string selTableName)
        {
            // The equality against the subquery expects at most one constraint, which holds
            // because an Oracle table has a single primary key; a table without one returns no
            // rows.
            string szSql = @" select Column_Name from   user_cons_columns where constraint_name = (select constraint_name from   user_constraints  where   table_name = '" + SqlLiteral(selTableName) + @"'  and constraint_type = 'P')";
            DataTable dt = new DataTable();
            // The query text is built for every kind, but only Oracle-family kinds run it. Others
            // get an empty table with zero rows, so no key flagging happens.
            switch (p_curDB.curDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                    p_curDB.GetDataTable(szSql, ref dt);
                    break;
            }
            return dt;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns>转义后的值</returns>
        private static string SqlLiteral(string value)
        {
            // Doubles each single quote for use inside a '...' literal, e.g. it's becomes it''s;
            // null yields an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 数据字典表名称
        /// </summary>
        private string p_DicTabName;
        /// <summary>
        /// 数据字典字段表名称
        /// </summary>
        private string p_DicFielName;
        /// <summary>
        /// 当前数据库操作
        /// </summary>
        private DBAccess p_curDB;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string strErr;

        //带进度条导入字典数据并发批量处理
        private List<string> p_UserSelTableList = null;
        /// <summary>
        /// Holds the category for the worker alongside p_UserSelTableList; both keep their last
        /// values after an import.
        /// </summary>
        private string p_TableCategory = "";
        private ProgressForm p_progressForm = null;
    }
}
