/*
 * Performs the same auto-mapping as AutoMapTableFiled, but writes rows into a caller-supplied
 * config DataTable instead of mapping objects. The constructor takes the task and data table IDs,
 * both connections, the config table and both table names. AutoMatchOp loads the source columns,
 * deletes the existing type-0 rows for this DataTableID, and then appends one new row per target
 * column. The changes are made only in memory to the caller's table. BeginOp runs the work on a
 * worker behind a progress window and rethrows failures as ApplicationException.
 */
using System;
using LorlaLio.DBAccess;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using LANBEREX.ETLDatabaseService;
using TeldeZa;

namespace SyveNia
{
    public class AutoMapTableFiled_Table
    {
        private string strTaskID = "";
        private string strDataTableID = "";
        private LorlaLio.DBAccess.DBAccess dbaSourceDB = null;
        private LorlaLio.DBAccess.DBAccess dbaTargetDB = null;
        /// <summary>
        /// Belongs to the caller; rows are deleted and added in place, so the caller sees the
        /// result through the same reference.
        /// </summary>
        private DataTable dtETL_TaskTableFieldConfig = null;
        private string SourceTableName = "";
        private string TargetTableName = "";

        private DataTable dtSourceTableFiledList = new DataTable();
        private ProgressForm frmProgress = null;
        /// <summary>
        /// Holds an error captured on the worker thread; it is cleared before the progress window
        /// opens.
        /// </summary>
        private Exception exOp = null;

        public AutoMapTableFiled_Table(string strTaskID, string strDataTableID, LorlaLio.DBAccess.DBAccess dbaSourceDB, LorlaLio.DBAccess.DBAccess dbaTargetDB,
            DataTable dtETL_TaskTableFieldConfig, string SourceTableName, string TargetTableName)
        {
            this.dbaSourceDB = dbaSourceDB;
            this.dbaTargetDB = dbaTargetDB;
            this.dtETL_TaskTableFieldConfig = dtETL_TaskTableFieldConfig;
            this.SourceTableName = SourceTableName;
            this.TargetTableName = TargetTableName;
            this.strTaskID = strTaskID;
            this.strDataTableID = strDataTableID;
        }

        public void BeginOp()
        {
            exOp = null;
            frmProgress = new ProgressForm("正在处理中……");
            frmProgress.TopMost = true;
            frmProgress.Show();
            BackgroundWorker bgwOp = new BackgroundWorker();
            bgwOp.DoWork += new DoWorkEventHandler(bgwOp_DoWork);
            bgwOp.WorkerSupportsCancellation = true;
            bgwOp.RunWorkerAsync();          

            // DoEvents keeps the progress window painting while this thread waits, but it also
            // lets other queued UI input run during the operation.
            while (bgwOp.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }

            frmProgress.Close();

            if (exOp != null)
            {
                // The worker's error keeps its message and becomes the inner exception of an
                // ApplicationException.
                throw new ApplicationException(exOp.Message, exOp);
            }
        }

        void bgwOp_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AutoMatchOp();
            }
            catch (Exception ex)
            {
                exOp = ex;
            }
        }

        private void AutoMatchOp()
        {
            //源表字段             
            bool bHaveSourceDic = DataBaseDictionaryHelper.IfHaveDic(dbaSourceDB);
            dtSourceTableFiledList = DataBasesCommon.GetTableField(dbaSourceDB, this.SourceTableName, bHaveSourceDic);


            //清除目标表已有的字段配置
            string sqlCondition = "FiledMappingType=0 and DataTableID='" + strDataTableID + "'";
            // The value 0 matches the FiledMappingType written for new rows below, so only
            // auto-mapped rows of this DataTableID are replaced, and rows of other mapping types
            // stay.
            DataRow[] drsTaskDataTableFilterConfig = dtETL_TaskTableFieldConfig.Select(sqlCondition);
            // The loop walks backwards over a snapshot array returned by Select, so deleting rows
            // does not disturb the iteration. Only rows of this DataTableID with mapping type 0
            // are removed.
            for (int i = drsTaskDataTableFilterConfig.Length - 1; i >= 0; i--)
            {
                if (drsTaskDataTableFilterConfig[i].RowState == DataRowState.Deleted)
                {
                    continue;
                }
                else
                {
                    // Delete removes a row added since the last AcceptChanges outright, but only
                    // marks an unchanged row as Deleted so a later save can remove it from the
                    // database.
                    drsTaskDataTableFilterConfig[i].Delete();
                }
            }

            //目标表字段
            bool bHaveTargetDic = DataBaseDictionaryHelper.IfHaveDic(dbaTargetDB);
            DataTable dtTargetTableFiledList = DataBasesCommon.GetTableField(dbaTargetDB, TargetTableName, bHaveTargetDic);

            // Rows follow the target list's 序号 order, whereas AutoMapTableFiled uses name order.
            foreach (DataRow drTargetFiled in dtTargetTableFiledList.Select("", "序号"))
            {
                DataRow dr = dtETL_TaskTableFieldConfig.NewRow();
                dr["TaskID"] = this.strTaskID;
                // DataID is taken from MyMethod.GetGUID, called once for each new row.
                dr["DataID"] = MyMethod.GetGUID();
                dr["DataTableID"] = this.strDataTableID;
                dr["TagetFiledName"] = drTargetFiled["字段名"].ToString();
                dr["TagetFiledMC"] = drTargetFiled["字段中文描述"].ToString();
                dr["FiledMappingType"] =0;
                dr["Enable"] = 1;
                // An empty SourceValue marks a target column with no same-named source column, and
                // the row is still added with Enable set to 1.
                dr["SourceValue"] = GetMapField(drTargetFiled["字段名"].ToString());

                dtETL_TaskTableFieldConfig.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 查找字段是否存在
        /// </summary>
        private string GetMapField(string strFieldName)
        {
            // This lookup uses the same exact-name match and quote doubling as AutoMapTableFiled;
            // a match returns the target name itself as the source value.
            string sqlFind = "字段名='" + strFieldName.Replace("'", "''") + "'";
            DataRow[] drs = dtSourceTableFiledList.Select(sqlFind);

            if (drs.Length == 0)
            {
                return "";
            }
            else
            {
                return strFieldName;
            }
        }
    }
}
