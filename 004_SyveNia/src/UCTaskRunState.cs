using System;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 显示正在运行的任务的进度
    /// </summary>
    public class UCTaskRunState : UCBaseGuideControl
    {
        /// <summary>
        /// 任务运行结束事件
        /// </summary>
        public delegate void TaskRunOverHandler(object sender, EventArgs e);
        public event TaskRunOverHandler OnTaskRunOver;

        private static readonly string[] MomentsText = { "初始化", "开始运行", "判断是否运行", "不需要运行", "提取任务参数", "开始执行", "准备执行", "检查数据表", "准备数据", "正在执行", "执行完成", "执行出错" };

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Label labMoments;
        private System.Windows.Forms.Label labTime;
        private System.Windows.Forms.Label labTable;
        private System.Windows.Forms.Label labCount;
        private System.Windows.Forms.Label labInfo;
        private CTaskRunInfoStruct _CurTaskStruct = null;

        /// <summary>
        /// 当前运行的任务，设置后开始刷新显示
        /// </summary>
        public CTaskRunInfoStruct CurTaskStruct
        {
            get { return _CurTaskStruct; }
            set
            {
                _CurTaskStruct = value;
                if (value != null)
                {
                    RefreshState();
                    timerRefresh.Start();
                }
            }
        }

        public UCTaskRunState()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 强制中止任务
        /// </summary>
        public void ForceStop()
        {
            _CurTaskStruct.curRunState.ForceStop = true;
        }

        private void RefreshState()
        {
            CTaskRunStateInfo state = _CurTaskStruct.curRunState;
            labMoments.Text = "运行阶段：" + MomentsText[(int)state.taskRunMoments];
            labTime.Text = "开始时间：" + state.TaskBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "    已用时：" + (DateTime.Now - state.TaskBeginTime).ToString(@"hh\:mm\:ss");
            labTable.Text = "数据表：" + state.OpTableCount + "    表分析：" + state.strTableAnalys + "    读线程：" + state.ReadThreadCount + "    写线程：" + state.UpdateThreadCount;
            labCount.Text = string.Format("读取：{0}    插入：{1}    更新：{2}    删除：{3}    忽略：{4}    错误：{5}",
                state.OpRowCount, state.OpInsertCount, state.OpUpdateCount, state.OpDeleteCount, state.OPIgnoreCount, state.OpErrCount);
            labInfo.Text = state.strInfoTip;
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            RefreshState();
            if (_CurTaskStruct.curRunState.RunEnded)
            {
                timerRefresh.Stop();
                if (OnTaskRunOver != null) OnTaskRunOver(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.labMoments = new System.Windows.Forms.Label();
            this.labTime = new System.Windows.Forms.Label();
            this.labTable = new System.Windows.Forms.Label();
            this.labCount = new System.Windows.Forms.Label();
            this.labInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 1000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // labMoments
            // 
            this.labMoments.AutoSize = true;
            this.labMoments.Location = new System.Drawing.Point(20, 20);
            this.labMoments.Name = "labMoments";
            // 
            // labTime
            // 
            this.labTime.AutoSize = true;
            this.labTime.Location = new System.Drawing.Point(20, 56);
            this.labTime.Name = "labTime";
            // 
            // labTable
            // 
            this.labTable.AutoSize = true;
            this.labTable.Location = new System.Drawing.Point(20, 92);
            this.labTable.Name = "labTable";
            // 
            // labCount
            // 
            this.labCount.AutoSize = true;
            this.labCount.Location = new System.Drawing.Point(20, 128);
            this.labCount.Name = "labCount";
            // 
            // labInfo
            // 
            this.labInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labInfo.Location = new System.Drawing.Point(20, 164);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(740, 100);
            // 
            // UCTaskRunState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labMoments);
            this.Controls.Add(this.labTime);
            this.Controls.Add(this.labTable);
            this.Controls.Add(this.labCount);
            this.Controls.Add(this.labInfo);
            this.Name = "UCTaskRunState";
            this.Size = new System.Drawing.Size(783, 299);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
