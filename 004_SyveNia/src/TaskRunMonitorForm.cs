using System;
using System.Windows.Forms;

namespace SyveNia
{
    /// <summary>
    /// 任务运行监控:定时显示运行中任务的各项计数
    /// </summary>
    public partial class TaskRunMonitorForm : Form
    {
        private CTaskRunInfoStruct curTaskStruct = null;

        public TaskRunMonitorForm()
        {
            InitializeComponent();
        }

        public TaskRunMonitorForm(CTaskRunInfoStruct curTaskStruct)
        {
            InitializeComponent();
            this.CurTaskStruct = curTaskStruct;
        }

        //监控的任务运行信息,设置后开始刷新
        public CTaskRunInfoStruct CurTaskStruct
        {
            set
            {
                curTaskStruct = value;
                ShowRunInfo();
                timerRefresh.Enabled = true;
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            ShowRunInfo();
        }

        //显示当前运行状态
        private void ShowRunInfo()
        {
            if (curTaskStruct == null) return;
            if (string.IsNullOrEmpty(toolTaskName.Text) && curTaskStruct.TaskConfigStructInfo != null)
                toolTaskName.Text = curTaskStruct.TaskConfigStructInfo.TaskBaseInfoConfig.TaskName;
            CTaskRunStateInfo s = curTaskStruct.curRunState;
            lvInfo.BeginUpdate();
            lvInfo.Items.Clear();
            AddInfo("运行阶段", s.taskRunMoments.ToString());
            AddInfo("开始时间", s.TaskBeginTime.ToString("yyyy-MM-dd HH:mm:ss"));
            AddInfo("读取线程", s.ReadThreadCount.ToString());
            AddInfo("写入线程", s.UpdateThreadCount.ToString());
            AddInfo("操作表数", s.OpTableCount.ToString());
            AddInfo("忽略表数", s.IgnoreTableCount.ToString());
            AddInfo("表分析", s.strTableAnalys);
            AddInfo("操作记录", s.OpRowCount.ToString());
            AddInfo("插入", s.OpInsertCount.ToString());
            AddInfo("更新", s.OpUpdateCount.ToString());
            AddInfo("删除", s.OpDeleteCount.ToString());
            AddInfo("忽略", s.OPIgnoreCount.ToString());
            AddInfo("出错", s.OpErrCount.ToString());
            AddInfo("提示", s.strInfoTip);
            lvInfo.EndUpdate();
        }

        private void AddInfo(string strName, string strValue)
        {
            lvInfo.Items.Add(strName).SubItems.Add(strValue);
        }
    }
}
