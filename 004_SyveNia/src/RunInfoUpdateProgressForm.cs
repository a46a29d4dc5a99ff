using System;
using System.Windows.Forms;
using ETLWebInterface;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 定时把运行信息(RunInfo)显示到进度窗体上
    /// </summary>
    public class RunInfoUpdateProgressForm
    {
        public RunInfo curRunInfo;
        private ProgressForm frmProgress;
        private Timer timerUpdate = new Timer();

        public RunInfoUpdateProgressForm(RunInfo curRunInfo, ProgressForm frmProgress)
        {
            this.curRunInfo = curRunInfo;
            this.frmProgress = frmProgress;
            timerUpdate.Interval = 200;
            timerUpdate.Tick += new EventHandler(timerUpdate_Tick);
        }

        public void Begin()
        {
            timerUpdate.Start();
        }

        public void Stop()
        {
            timerUpdate.Stop();
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            RunInfo info = curRunInfo;
            if (info == null || frmProgress == null || frmProgress.IsDisposed) return;
            frmProgress.ModifyProgress(ProgressForm.OPProgressKind.ModifyMaxValue, info.TotalValue);
            frmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetCurValue, info.CurValue);
            frmProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, info.HitMsg);
        }
    }
}
