/*
 * Runs the table-mapping auto configuration on a background worker while a topmost progress form
 * stays on screen, and offers a match-state reset that reuses or creates the same mapper. BeginOp
 * builds the progress form and its run-info updater before it starts the worker, because the
 * worker hands the mapper's run info to that updater. It then pumps UI messages until the worker
 * finishes, closes the form, stops the updater and shows any error message.
 */
using System.Data;
using LorlaLio.DBAccess;
using System.ComponentModel;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 自动设置表字段
    /// </summary>
    public class AutoMapTableAndField
    {
        private DataTable dtTargetDBTableList = new DataTable();
        private DBAccess dbAccessSourceDB = null;
        private DBAccess dbAccessTargetDB = null;
        private TaskConfigInfo TaskConfigStructInfo = null;
        ProgressForm frmProgress = null;


        TableMappingAutoConfig opAutoMap = null;

        LorlaLio.DBAccess.RunInfoUpdateProgressForm opPregress = null;

        public AutoMapTableAndField(TaskConfigInfo TaskConfigStructInfo, DBAccess dbAccessSourceDB, DBAccess dbAccessTargetDB)
        {
            this.TaskConfigStructInfo = TaskConfigStructInfo;

            this.dbAccessSourceDB = dbAccessSourceDB;
            this.dbAccessTargetDB = dbAccessTargetDB;
        }

        public void BeginOp()
        {
            frmProgress = new ProgressForm("数据加载中，请稍等...");
            frmProgress.TopMost = true;

            frmProgress.Show();

            opPregress = new RunInfoUpdateProgressForm(null, frmProgress);
            opPregress.Begin();

            BackgroundWorker bgwOp = new BackgroundWorker();
            System.Exception opError = null;
            // The completed event delivers any exception thrown by the mapper, and the DoEvents
            // loop below lets this handler run before BeginOp reads opError.
            bgwOp.RunWorkerCompleted += (s, args) => { opError = args.Error; };
            bgwOp.DoWork += new DoWorkEventHandler(bgwOp_DoWork);
            bgwOp.WorkerSupportsCancellation = true;
            bgwOp.RunWorkerAsync();

            while (bgwOp.IsBusy)
            {
                Application.DoEvents();
            }
            frmProgress.Close();

            opPregress.Stop();

            if (opError != null) TeldeZa.MyMethod.ShowMessage(opError.Message);
        }

        private void bgwOp_DoWork(object sender, DoWorkEventArgs e)
        {
            opAutoMap = new TableMappingAutoConfig(TaskConfigStructInfo, dbAccessSourceDB, dbAccessTargetDB);
            opPregress.curRunInfo = opAutoMap.curRunInfo;
            opAutoMap.BeginMapping();
        }

        public void InitMatchState()
        {
            // The mapper is created here only when BeginOp has not run yet; otherwise the instance
            // BeginOp built is reused.
            if (opAutoMap == null) opAutoMap = new TableMappingAutoConfig(TaskConfigStructInfo, dbAccessSourceDB, dbAccessTargetDB);

            opAutoMap.InitMatchState();
        }
    }
}
