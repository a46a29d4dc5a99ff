/*
 * Builds a field mapping for one table mapping by matching each target table column to a source
 * column of the same name, with the work run on a BackgroundWorker while a topmost progress window
 * is shown. BeginOp starts the worker and pumps messages until it ends, then closes the window and
 * rethrows any error stored by bgwOp_DoWork. AutoMatchOp loads the source column list, clears the
 * existing field mappings and adds one enabled TableField mapping per target column. GetMapField
 * searches the loaded source list, so the source list must be loaded before any target column is
 * processed.
 */
using System;
using LorlaLio.DBAccess;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using LANBEREX.ETLDatabaseService;

namespace SyveNia
{
    public class AutoMapTableFiled
    {
        /// <summary>
        /// Used only to read the source table's column list.
        /// </summary>
        private LorlaLio.DBAccess.DBAccess dbaSourceDB = null;
        private LorlaLio.DBAccess.DBAccess dbaTargetDB = null;

        /// <summary>
        /// Filled by AutoMatchOp and searched by GetMapField; until AutoMatchOp runs, it is an
        /// empty table.
        /// </summary>
        private DataTable dtSourceTableFiledList = new DataTable();

        private ProgressForm frmProgress = null;

        private ETLWebInterface.TableMapping curTableMapping = null;

        /// <summary>
        /// Written on the worker thread and read by BeginOp after the worker stops; BeginOp resets
        /// it first so an error from an earlier run is not reported again.
        /// </summary>
        private Exception opError = null;

        public AutoMapTableFiled(ETLWebInterface.TableMapping curTableMapping, LorlaLio.DBAccess.DBAccess dbaSourceDB, LorlaLio.DBAccess.DBAccess dbaTargetDB)
        {
            this.dbaSourceDB = dbaSourceDB;
            this.dbaTargetDB = dbaTargetDB;
            this.curTableMapping = curTableMapping;
        }

        public void BeginOp()
        {
            frmProgress = new ProgressForm("正在处理中……");
            frmProgress.TopMost = true;
            frmProgress.Show();
            opError = null;
            BackgroundWorker bgwOp = new BackgroundWorker();
            bgwOp.DoWork += new DoWorkEventHandler(bgwOp_DoWork);
            bgwOp.WorkerSupportsCancellation = true;
            bgwOp.RunWorkerAsync();          

            // Polling IsBusy with DoEvents makes this call synchronous. An exception in DoWork
            // ends the worker and is rethrown here once the progress window closes.
            while (bgwOp.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }

            frmProgress.Close();

            if (opError != null)
            {
                // The worker's exception becomes the InnerException, so its type and stack trace
                // are kept under the same message.
                throw new Exception(opError.Message, opError);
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
                // Storing the error here keeps it for BeginOp, since no RunWorkerCompleted handler
                // is attached to read e.Error.
                opError = ex;
            }
        }

        private void AutoMatchOp()
        {
            //源表字段 
            bool bHaveSourceDic = DataBaseDictionaryHelper.IfHaveDic(dbaSourceDB);
            dtSourceTableFiledList = DataBasesCommon.GetTableField(dbaSourceDB,
                curTableMapping.TaskSourceTableConfig.SourceTableName, bHaveSourceDic);


            //清除目标表已有的字段配置
            curTableMapping.TaskTableFieldMappingConfig.Clear();

            //目标表字段
            bool bHaveTargetDic = DataBaseDictionaryHelper.IfHaveDic(dbaTargetDB);
            DataTable dtTargetTableFiledList = DataBasesCommon.GetTableField(dbaTargetDB, curTableMapping.TaskTargetTableConfig.TargetTableName, bHaveTargetDic);

            // An empty filter with sort "字段名" returns every target column ordered by that column,
            // so mappings are added in name order, and each target column yields exactly one
            // mapping whether or not it matched.
            foreach (DataRow drTargetFiled in dtTargetTableFiledList.Select("", "字段名"))
            {
                ETLWebInterface.TableFieldMapping curTableFieldMapping = new ETLWebInterface.TableFieldMapping();

                curTableFieldMapping.TagetFiledName = drTargetFiled["字段名"].ToString();
                curTableFieldMapping.TagetFiledMC = drTargetFiled["字段中文描述"].ToString();
                curTableFieldMapping.FiledMappingType = ETLWebInterface.FiledMapType.TableField;
                curTableFieldMapping.Enable = true;
                // For a target column named ID, SourceValue is "ID" if the source list has a row
                // whose 字段名 is ID, otherwise an empty string.
                curTableFieldMapping.SourceValue = GetMapField(drTargetFiled["字段名"].ToString());

                curTableMapping.TaskTableFieldMappingConfig.Add(curTableFieldMapping);
            }
        }

        /// <summary>
        /// 查找字段是否存在
        /// </summary>
        private string GetMapField(string strFieldName)
        {
            // Single quotes are doubled so a name such as O'Name still forms a valid DataTable
            // filter literal.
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
