/*
 * Fills in target table names, per-field mappings and a match state for each row of a task's table
 * list, working on DataTables the caller passes in. BeginOp shows a progress form and runs
 * OpAutoMatch on a background worker, pumping UI messages until it ends and rethrowing any
 * captured exception on the caller's thread. OpAutoMatch reads existing config state through
 * JugeFieldConfiged or builds new field rows through AutoMapTableFiled and GetMapField, and finds
 * same-named target tables through GetAutoMatchTableName. InitMatchState recomputes states from
 * the existing field configuration alone.
 */
using System;
using System.Data;
using LorlaLio.DBAccess;
using System.ComponentModel;
using System.Windows.Forms;
using LANBEREX.ETLDatabaseService;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 自动设置表字段
    /// </summary>
    public class AutoMapTableAndField_Table
    {
        private string strTaskID = "";
        private DataTable dtETL_TaskTableList = new DataTable();
        private DataTable dtTargetDBTableList = new DataTable();
        private DataTable dtETL_TaskTableFieldConfig = new DataTable();

        private DBAccess dbAccessSourceDB = null;
        private DBAccess dbAccessTargetDB = null;

        /// <summary>
        /// Whether each database has a dictionary; these are read once per OpAutoMatch run and
        /// passed to every column lookup in AutoMapTableFiled.
        /// </summary>
        bool sourceDBHaveDic = false;
        bool targetDBHaveDic = false;

        ProgressForm frmProgress = null;

        /// <summary>
        /// Set by the worker and read by BeginOp after the worker finishes; BeginOp clears it first
        /// so an error from an earlier run is not rethrown.
        /// </summary>
        private Exception opError = null;


        public AutoMapTableAndField_Table(TaskConfigInfo TaskConfigStructInfo, DBAccess dbAccessSourceDB, DBAccess dbAccessTargetDB)
        {
        }

        /// <summary>
        /// Keeps references to the caller's tables, so the TargetTableName and MatchState values
        /// written into table rows and the field rows added to the config table are visible to the
        /// caller afterwards.
        /// </summary>
        public AutoMapTableAndField_Table(string strTaskID,
                                        DataTable dtETL_TaskTableList,
                                        DataTable dtETL_TaskTableFieldConfig,
                                        DBAccess dbAccessSourceDB, DBAccess dbAccessTargetDB)
        {
            this.strTaskID = strTaskID;
            this.dtETL_TaskTableList = dtETL_TaskTableList;
            this.dtETL_TaskTableFieldConfig = dtETL_TaskTableFieldConfig;

            this.dbAccessSourceDB = dbAccessSourceDB;
            this.dbAccessTargetDB = dbAccessTargetDB;
        }

        public void BeginOp()
        {
            frmProgress = new ProgressForm("数据加载中，请稍等...");
            frmProgress.TopMost = true;

            frmProgress.Show();

            opError = null;
            BackgroundWorker bgwOp = new BackgroundWorker();
            bgwOp.DoWork += new DoWorkEventHandler(bgwOp_DoWork);
            bgwOp.WorkerSupportsCancellation = true;
            bgwOp.RunWorkerAsync();

            // Pumping messages keeps the progress form repainting while the worker runs, and
            // BeginOp returns only after OpAutoMatch has ended.
            while (bgwOp.IsBusy)
            {
                Application.DoEvents();
            }
            frmProgress.Close();
            if (opError != null)
            {
                throw opError;
            }
        }

        private void bgwOp_DoWork(object sender, DoWorkEventArgs e)
        {
            // No RunWorkerCompleted handler is attached, so this catch is the only route by which
            // a failure in OpAutoMatch reaches BeginOp.
            try
            {
                OpAutoMatch();
            }
            catch (Exception ex)
            {
                opError = ex;
            }
        }

        /// <summary>
        /// 自动匹配
        /// </summary>
        private void OpAutoMatch()
        {
            string strSourceTableID = "";
            string strTargetTableID = "";

            string strSourceTableName = "";

            TableMatchState curMatchState = TableMatchState.UnMathch;

            int iCurNo = 0;
            frmProgress.ModifyProgress(LorlaLio.DBAccess.ProgressForm.OPProgressKind.SetProgress, "");
            frmProgress.ModifyProgress(LorlaLio.DBAccess.ProgressForm.OPProgressKind.ModifyMaxValue, dtETL_TaskTableList.Rows.Count);

            // Both transactions are rolled back in the finally block whether the loop completes or
            // throws, so nothing done through either connection here is kept; the results live
            // only in the in-memory tables.
            dbAccessTargetDB.BeginTransaction();
            dbAccessSourceDB.BeginTransaction();
            try
            {

            sourceDBHaveDic = DataBaseDictionaryHelper.IfHaveDic(dbAccessSourceDB);
            targetDBHaveDic = DataBaseDictionaryHelper.IfHaveDic(dbAccessTargetDB);

            foreach (DataRow dr in dtETL_TaskTableList.Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;

                frmProgress.ModifyProgress(LorlaLio.DBAccess.ProgressForm.OPProgressKind.SetCurValue, ++iCurNo);

                // strSourceTableID holds the source table's name and strSourceTableName holds the
                // row's ID, which is the key the field-config rows use in their TableID column.
                strSourceTableID = dr["SourceTableName"].ToString();

                frmProgress.ModifyProgress(LorlaLio.DBAccess.ProgressForm.OPProgressKind.SetTitle, "正在匹配表[" + strSourceTableID + "]...");

                // The title and counter are updated before this check, so rows with no source name
                // still advance the progress bar, but their MatchState is left as it was.
                if (string.IsNullOrEmpty(strSourceTableID)) continue;

                strSourceTableName = dr["ID"].ToString();
                strTargetTableID = dr["TargetTableName"].ToString();

                // When a target is already named, existing field-config rows decide the state and
                // no rows are added; only a table with no config rows gets fields generated.
                if (!string.IsNullOrEmpty(strTargetTableID))
                {
                    if (JugeFieldConfiged(strSourceTableName, ref curMatchState))
                    {
                        dr["MatchState"] = (int)curMatchState;
                        continue;
                    }
                    else
                    {
                        curMatchState = AutoMapTableFiled(strSourceTableName, strSourceTableID, strTargetTableID);
                        dr["MatchState"] = (int)curMatchState;
                    }
                }
                else
                {
                    // With no target named, a target object of the same name is looked up; on a
                    // hit its name is stored in the row before fields are mapped, and on a miss
                    // the row is marked UnMathch.
                    strTargetTableID = GetAutoMatchTableName(strSourceTableID);

                    if (string.IsNullOrEmpty(strTargetTableID))
                    {
                        dr["MatchState"] = (int)TableMatchState.UnMathch;
                        continue;
                    }
                    else
                    {
                        dr["TargetTableName"] = strTargetTableID;
                        curMatchState = AutoMapTableFiled(strSourceTableName, strSourceTableID, strTargetTableID);
                        dr["MatchState"] = (int)curMatchState;
                    }
                }
            }

            }
            finally
            {
            dbAccessTargetDB.RollBack();
            dbAccessSourceDB.RollBack();
            }
        }

        /// <summary>
        /// 判断字段是否配置过
        /// </summary>
        /// <param name="TableID"></param>
        /// <param name="curMatchState"></param>
        /// <returns></returns>
        private bool JugeFieldConfiged(string TableID, ref TableMatchState curMatchState)
        {
            // Single quotes are doubled so a value containing one stays a valid DataTable filter
            // literal.
            string fillter = "TableID='" + TableID.Replace("'", "''") + "'";
            DataRow[] curRows = this.dtETL_TaskTableFieldConfig.Select(fillter);
            // No config rows returns false, telling the caller the table has never been mapped.
            if (curRows.Length == 0)
            {
                curMatchState = TableMatchState.UnMathch;
                return false;
            }

            // A field with an empty TargetField lowers the state only when NotMapModifyed is not
            // "1". Example: three rows where one has no target and NotMapModifyed 0 give
            // PartialMatch; if that row has NotMapModifyed 1 the result is AllMatch.
            foreach (DataRow sourceFieldItem in curRows)
            {
                if (string.IsNullOrEmpty(sourceFieldItem["TargetField"].ToString()))
                {
                    if (sourceFieldItem["NotMapModifyed"].ToString() != "1")
                    {
                        curMatchState = TableMatchState.PartialMatch;
                        return true;
                    }
                }
            }

            curMatchState = TableMatchState.AllMatch;

            return true;
        }

        /// <summary>
        /// 自动匹配表字段
        /// </summary>
        /// <param name="strTableID"></param>
        /// <param name="strSourceTableName"></param>
        /// <param name="strTargetTableName"></param>
        /// <returns></returns>
        private TableMatchState AutoMapTableFiled(string strTableID,
                                                 string strSourceTableName,
                                                 string strTargetTableName)
        {
            TableMatchState result = TableMatchState.UnMathch;

            DataTable dtSourceTableFiledList = DataBasesCommon.GetTableField(dbAccessSourceDB, strSourceTableName.ToUpper(),sourceDBHaveDic);
            DataTable dtTargetTableFiledList = DataBasesCommon.GetTableField(dbAccessTargetDB, strTargetTableName.ToUpper(),targetDBHaveDic);

            int iMatchSuccessCount = 0;
            int iMatchFailCount = 0;

            //source: 源数据库的表字段列表 target：目标数据库列表
            string strSourceFieldName = "";

            // Target columns are walked in Colid order, and one new config row is added per target
            // column whether or not it matched.
            DataRow[] curRows = dtTargetTableFiledList.Select("", "Colid");

            foreach (DataRow drTarget in curRows)
            {
                DataRow dr = dtETL_TaskTableFieldConfig.NewRow();

                dr["TaskID"] = strTaskID;
                dr["ID"] = MyMethod.GetGUID();
                dr["TableID"] = strTableID;
                // The target column's name goes into SourceField, and when the source has a column
                // of that name the same name goes into TargetField; otherwise TargetField is
                // empty.
                dr["SourceField"] = drTarget["name"].ToString();
                dr["FieldType"] = drTarget["typename"].ToString();
                // NotMapModifyed 0 means an unmatched field later counts against the table in
                // JugeFieldConfiged, yielding PartialMatch rather than AllMatch.
                dr["NotMapModifyed"] = 0;
                dr["FieldFlag"] = 1;

                strSourceFieldName = GetMapField(dtSourceTableFiledList, drTarget["name"].ToString());

                if (string.IsNullOrEmpty(strSourceFieldName))
                {
                    iMatchFailCount++;
                }
                else
                {
                    iMatchSuccessCount++;
                }

                dr["TargetField"] = strSourceFieldName;

                dtETL_TaskTableFieldConfig.Rows.Add(dr);
            }

            // For example, 5 target columns with 3 found in the source give PartialMatch, 5 of 5 give
            // AllMatch and 0 of 5 give UnMathch; a target table with no columns also gives
            // UnMathch.
            if (iMatchSuccessCount == 0)
            {
                result = TableMatchState.UnMathch;
            }
            else
            {
                if (iMatchFailCount == 0)
                {
                    result = TableMatchState.AllMatch;
                }
                else
                {
                    result = TableMatchState.PartialMatch;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取匹配记录
        /// </summary>
        /// <param name="dtSourceTableFiledList"></param>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        private string GetMapField(DataTable dtSourceTableFiledList, string strFieldName)
        {
            // The match is by name through DataTable.Select, which compares strings
            // case-insensitively unless the table's CaseSensitive property is set; the returned
            // name is the caller's spelling, not the source row's.
            string strFillter = "name='" + strFieldName.Replace("'", "''") + "'";
            DataRow[] curRows = dtSourceTableFiledList.Select(strFillter);

            if (curRows.Length != 0)
            {
                return strFieldName;
            }
            else return "";
        }

        /// <summary>
        /// 获取目标表匹配表名
        /// </summary>
        /// <param name="strSourceTableName"></param>
        /// <returns></returns>
        private string GetAutoMatchTableName(string strSourceTableName)
        {
            // The target object list is loaded on first use and reused for later rows; if the
            // target database returns no objects, it is fetched again on every call.
            if (dtTargetDBTableList.Rows.Count == 0)
            {
                dtTargetDBTableList = DataBaseSystemHelper.GetAllObject(dbAccessTargetDB);
            }

            string strFillter = "name='" + strSourceTableName.Replace("'", "''") + "'";

            DataRow[] curRows = dtTargetDBTableList.Select(strFillter);
            // A hit returns the source name itself, so an auto-matched target always has the
            // source table's name.
            if (curRows.Length == 0)
            {
                return "";
            }
            else return strSourceTableName;
        }

        /// <summary>
        /// 初始匹配状态
        /// </summary>
        public void InitMatchState()
        {
            string strSourceTableID = "";
            string strTargetTableID = "";

            string strSourceTableName = "";

            TableMatchState curMatchState = TableMatchState.UnMathch;

            // Unlike OpAutoMatch, this reads neither database and adds no field rows: a row gets
            // AllMatch or PartialMatch only when it names a target and has config rows, and every
            // other non-deleted row, including one with no source name, is set to UnMathch.
            foreach (DataRow dr in dtETL_TaskTableList.Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;

                strSourceTableID = dr["SourceTableName"].ToString();

                if (string.IsNullOrEmpty(strSourceTableID))
                {
                    dr["MatchState"] = (int)TableMatchState.UnMathch;
                    continue;
                }

                strSourceTableName = dr["ID"].ToString();
                strTargetTableID = dr["TargetTableName"].ToString();

                if (!string.IsNullOrEmpty(strTargetTableID))
                {
                    if (JugeFieldConfiged(strSourceTableName, ref curMatchState))
                    {
                        dr["MatchState"] = (int)curMatchState;
                        continue;
                    }
                    else
                    {
                        dr["MatchState"] = (int)TableMatchState.UnMathch;
                    }
                }
                else
                {
                    dr["MatchState"] = (int)TableMatchState.UnMathch;
                }
            }
        }
    }
}
