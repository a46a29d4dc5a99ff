/*
 * Edits a task's run schedule in the shared TaskConfigStructInfo as one page of a guide built on
 * UCBaseGuideControl. InitUI copies the stored settings into the radio buttons, pickers and
 * checkbox, and UpdateData writes them back, so the two must stay mirror images of each other. The
 * CheckedChanged and Click handlers only enable, disable, show or hide control groups and change
 * the start-time display format; they never touch the configuration. ShowTaskRunControl switches
 * the page into a run-status view, and the embedded ucTaskRunState's OnTaskRunOver event restores
 * the run button afterwards. Automatic running is kept disabled in the limited edition and for
 * Elasticsearch targets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia {

    public class UCTaskRunCycleConfig : UCBaseGuideControl {
        /// <summary>
        /// Owns the non-control components created with it (imageList1), which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox grpCount;
        private NumericUpDown numRunInterval;
        private Label label6;
        private Label label5;
        private RadioButton radMultiple;
        private RadioButton radOnce;
        private GroupBox grpCycle;
        private RadioButton radMonthly;
        private RadioButton radYearly;
        private RadioButton radEveryDay;
        private RadioButton radloop;
        private GroupBox groupBox4;
        private RadioButton radManualRun;
        private RadioButton radAutoRun;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton btnTableAdvance;
        private Panel pnlTableAdvance;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel2;
        private Panel panel2;
        private ImageList imageList1;
        private GroupBox grpTaskRunState;
        /// <summary>
        /// Public so code outside this page can reach the run button; its image index 0 or 1 picks
        /// the "run.png" or "close.png" entry of imageList1.
        /// </summary>
        public Button btnAtonceRun;
        /// <summary>
        /// Public so code outside this page can drive the status view; the handler subscribed in
        /// the constructor listens for its OnTaskRunOver event.
        /// </summary>
        public UCTaskRunState ucTaskRunState;
        private GroupBox grpDelDataOp;
        private RadioButton radDelFromDB;
        private RadioButton radWriteLog;
        private DateTimePicker timeRunBeginDataTime;
        private Label label1;
        private GroupBox grpFailureTime;
        private DateTimePicker dtpFailureTime;
        private CheckBox chkFailureTime;
        private Label labFailureTime;

        /// <summary>
        /// 配置界面
        /// </summary>
        public UCTaskRunCycleConfig() {
            InitializeComponent();
            // The advanced panel stays hidden; advanced settings are edited through the
            // DBOpConfigForm dialog opened by btnTableAdvance instead.
            pnlTableAdvance.Visible = false;
            grpTaskRunState.Visible = false;
            // Subscribed once here rather than in InitUI, so calling InitUI repeatedly does not
            // stack handlers.
            this.ucTaskRunState.OnTaskRunOver += new UCTaskRunState.TaskRunOverHandler(ucTaskRunState_OnTaskRunOver);
            if (MainForm.FunctionLimited) {
                radAutoRun.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void InitUI() {
            // Re-enabled unconditionally first; the Elasticsearch and FunctionLimited checks
            // further down run later so they can override it.
            radAutoRun.Enabled = true;

            #region 运行控制状态配置
            // Enum values not listed here leave whichever radio button is currently checked, the
            // designer default being automatic.
            switch (TaskConfigStructInfo.TaskRunCycleConfig.taskRunModel) {
                case RunModel.Auto:
                    radAutoRun.Checked = true;
                    break;
                case RunModel.ManualRun:
                    radManualRun.Checked = true;
                    break;
            }
            #endregion

            #region 任务运行周期设置

            // The picker's format follows the cycle: monthly shows a day-of-month plus time, the
            // other cycles show only a time, and Loop keeps the current format.
            switch (TaskConfigStructInfo.TaskRunCycleConfig.taskRunCycle) {
                case RunCycle.EveryDay:
                    radEveryDay.Checked = true;
                    timeRunBeginDataTime.CustomFormat = "今天HH:mm";
                    break;
                case RunCycle.Loop:
                    radloop.Checked = true;
                    break;
                case RunCycle.Monthly:
                    radMonthly.Checked = true;
                    timeRunBeginDataTime.CustomFormat = "本月d日HH:mm";
                    break;
                case RunCycle.Yearly:
                    radYearly.Checked = true;
                    timeRunBeginDataTime.CustomFormat = "今天HH:mm";
                    break;
            }

            // The stored value must fall inside the picker's MinDate to MaxDate range, otherwise
            // DateTimePicker throws.
            this.timeRunBeginDataTime.Value = TaskConfigStructInfo.TaskRunCycleConfig.taskRunBeginDataTime;

            switch (TaskConfigStructInfo.TaskRunCycleConfig.taskRunCount) {
                case RunCount.Multiple:
                    radMultiple.Checked = true;
                    break;
                case RunCount.Once:
                    radOnce.Checked = true;
                    break;
            }
            // NumericUpDown throws for a value outside Minimum..Maximum, and the designer leaves
            // these at their defaults of 0 and 100.
            numRunInterval.Value = TaskConfigStructInfo.TaskRunCycleConfig.taskRunInterval;

            // An empty string means no failure time; otherwise the string is the "HH:mm:ss" text
            // written by UpdateData, and Convert.ToDateTime attaches today's date, so "08:30:00"
            // becomes 08:30 today.
            if (string.IsNullOrEmpty(TaskConfigStructInfo.TaskRunCycleConfig.FailureTime)) {
                this.chkFailureTime.Checked = false;
            } else {
                this.chkFailureTime.Checked = true;
                dtpFailureTime.Value = Convert.ToDateTime(TaskConfigStructInfo.TaskRunCycleConfig.FailureTime);
            }
            #endregion

            #region 如果是Elasticsearch模块 则锁定为手动运行
            // Runs after the run-mode switch so it overrides a stored Auto mode.
            if (TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.MSElasticsearch) {
                radManualRun.Checked = true;
                radAutoRun.Enabled = false;
            }
            #endregion

            #region  DB实时同步操作 删除数据操作

            // The delete-handling choice applies only to ScreenDelData tasks, so the group is
            // hidden for every other task type.
            if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName == TaskType.ScreenDelData) {
                this.grpDelDataOp.Visible = true;
                switch (TaskConfigStructInfo.TaskDBAdvanceConfig.TaskScreenDelDataOP) {
                    case ScreenDelDataOp.WriteLog:
                        radWriteLog.Checked = true;
                        break;
                    case ScreenDelDataOp.DelFromDB:
                        radDelFromDB.Checked = true;
                        break;
                }
            } else {
                this.grpDelDataOp.Visible = false;
            }

            #endregion
            if (MainForm.FunctionLimited) {
                radManualRun.Checked = true;
                radAutoRun.Enabled = false;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public override void UpdateData() {
            //更新任务运行周期
            if (radAutoRun.Checked) {
                // Any state other than automatic, including both radios cleared, is saved as
                // ManualRun.
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunModel = RunModel.Auto;
            } else {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunModel = RunModel.ManualRun;
            }

            //设置周期
            if (radloop.Checked) {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunCycle = RunCycle.Loop;
            } else if (radEveryDay.Checked) {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunCycle = RunCycle.EveryDay;
            } else if (radMonthly.Checked) {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunCycle = RunCycle.Monthly;
            } else if (radYearly.Checked) {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunCycle = RunCycle.Yearly;
            }

            //设置次数
            if (radOnce.Checked) {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunCount = RunCount.Once;
            } else {
                TaskConfigStructInfo.TaskRunCycleConfig.taskRunCount = RunCount.Multiple;
            }

            //设置周期循环时间间隔
            TaskConfigStructInfo.TaskRunCycleConfig.taskRunInterval = (int)numRunInterval.Value;

            #region  DB实时同步操作  删除数据操作
            // For other task types the stored delete operation is kept untouched, mirroring InitUI
            // hiding the group.
            if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName == TaskType.ScreenDelData) {
                if (radWriteLog.Checked) {
                    TaskConfigStructInfo.TaskDBAdvanceConfig.TaskScreenDelDataOP = ScreenDelDataOp.WriteLog;
                } else {
                    TaskConfigStructInfo.TaskDBAdvanceConfig.TaskScreenDelDataOP = ScreenDelDataOp.DelFromDB;
                }
            }
            #endregion

            #region 任务失败时间
            if (chkFailureTime.Checked) {
                // Stores only the time of day; "HH:mm:ss" keeps the string readable by
                // Convert.ToDateTime in InitUI.
                TaskConfigStructInfo.TaskRunCycleConfig.FailureTime = dtpFailureTime.Value.ToString("HH:mm:ss");
            } else {
                TaskConfigStructInfo.TaskRunCycleConfig.FailureTime = "";
            }
            #endregion

            TaskConfigStructInfo.TaskRunCycleConfig.taskRunBeginDataTime = this.timeRunBeginDataTime.Value;
        }


        /// <summary>
        /// 校验
        /// </summary>
        /// <returns></returns>
        public override bool Check() {
            // Every state of this page is accepted; no field is validated.
            return true;
        }

        #region 高级配置
        //高级配置
        private void btnTableAdvance_Click(object sender, EventArgs e) {
            // The dialog edits the same TaskConfigStructInfo object this page uses, and it is
            // disposed explicitly because a form shown with ShowDialog is not disposed when it
            // closes.
            DBOpConfigForm dbOpConfigForm = new DBOpConfigForm(TaskConfigStructInfo);
            dbOpConfigForm.ShowDialog(this);
            dbOpConfigForm.Dispose();
        }
        #endregion
        /// <summary>
        /// 任务执行控制方案选择
        /// </summary>
        private void radAutoRun_CheckedChanged(object sender, EventArgs e) {
            // Makes the failure-time group visible again after ShowTaskRunControl hid it.
            if (!grpFailureTime.Visible)
                this.grpFailureTime.Visible = true;
            // Runs on both check and uncheck, so choosing manual disables the cycle, count and
            // failure-time groups while automatic enables them.
            if (radAutoRun.Checked) {
                grpCycle.Enabled = true;
                grpCount.Enabled = true;
                grpFailureTime.Enabled = true;
            } else {
                grpFailureTime.Enabled = false;
                grpCycle.Enabled = false;
                grpCount.Enabled = false;
            }
        }

        /// <summary>
        /// 运行一次
        /// </summary>
        private void radOnce_CheckedChanged(object sender, EventArgs e) {
            // The interval picker and its two labels are usable only when running more than once.
            numRunInterval.Enabled = !radOnce.Checked;
            label5.Enabled = !radOnce.Checked;
            label6.Enabled = !radOnce.Checked;
        }

        #region 手动运行
        /// <summary>
        /// 立即运行
        /// </summary>
        private void btnAtonceRun_Click(object sender, EventArgs e) {

        }

        private void radManualRun_CheckedChanged(object sender, EventArgs e) {
            // The run-now button appears only in manual mode; this also brings back the cycle and
            // count groups and hides the status group that ShowTaskRunControl swapped in.
            btnAtonceRun.Visible = radManualRun.Checked;
            grpCycle.Visible = true;
            grpCount.Visible = true;
            grpTaskRunState.Visible = false;
        }

        /// <summary>
        /// Restores the run button after a run ends. Auto run is re-enabled only outside the
        /// limited edition, and never for an Elasticsearch target.
        /// </summary>
        void ucTaskRunState_OnTaskRunOver(object sender, EventArgs e) {
            // Index 0 and the text return the button to its "run.png" state set up in the
            // designer.
            btnAtonceRun.ImageIndex = 0;
            btnAtonceRun.Text = "立即运行";
            if (!MainForm.FunctionLimited)
                radAutoRun.Enabled = true;
            if (TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.MSElasticsearch)
                radAutoRun.Enabled = false;
            radAutoRun.ImageIndex = 0;
            btnAtonceRun.Enabled = true;
        }

        /// <summary>
        /// Turns the page into a status view: the button shows index 1, "close.png", the settings
        /// groups are hidden, and the status group is moved onto grpCycle's position so it appears
        /// where the settings were.
        /// </summary>
        public void ShowTaskRunControl() {
            btnAtonceRun.ImageIndex = 1;
            btnAtonceRun.Text = "关闭该对话框";
            grpCycle.Visible = false;
            grpCount.Visible = false;
            grpDelDataOp.Visible = false;
            radAutoRun.Enabled = false;
            grpFailureTime.Visible = false;
            grpTaskRunState.Visible = true;
            grpTaskRunState.Top = grpCycle.Top;
            grpTaskRunState.Left = grpCycle.Left;
        }
        #endregion

        #region  每天每月每年等循环区域
        /// <summary>
        /// 每天，每月，每年
        /// </summary>
        private void radloop_Click(object sender, EventArgs e) {
            // Shared Click handler of the four cycle radios; because only one can be checked,
            // monthly ends with the day-of-month format and every other choice with the time-only
            // format.
            if (radloop.Checked) {
                timeRunBeginDataTime.CustomFormat = "今天HH:mm";
            } if (radEveryDay.Checked) {
                timeRunBeginDataTime.CustomFormat = "今天HH:mm";
            }else
                if (radMonthly.Checked) {
                    timeRunBeginDataTime.CustomFormat = "本月d日HH:mm";
                } if (radYearly.Checked) {
                    timeRunBeginDataTime.CustomFormat = "今天HH:mm";
                }
        }
        #endregion

        #region 任务失败时间
        /// <summary>
        /// 是否启用任务失败时间
        /// </summary>
        private void chkFailureTime_CheckedChanged(object sender, EventArgs e) {
            // The failure-time label and picker are usable only while the checkbox is ticked; the
            // designer starts both disabled to match the unchecked box.
            labFailureTime.Enabled = this.chkFailureTime.Checked;
            dtpFailureTime.Enabled = this.chkFailureTime.Checked;
        }
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the components container is released here; child controls are disposed by
            // base.Dispose.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// The designer defaults select automatic, loop, run once and write-log, so a page shown
        /// before InitUI starts in that state.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCTaskRunCycleConfig));
            this.grpCount = new GroupBox();
            this.numRunInterval = new NumericUpDown();
            this.label6 = new Label();
            this.label5 = new Label();
            this.radMultiple = new RadioButton();
            this.radOnce = new RadioButton();
            this.timeRunBeginDataTime = new DateTimePicker();
            this.label1 = new Label();
            this.grpCycle = new GroupBox();
            this.radMonthly = new RadioButton();
            this.radYearly = new RadioButton();
            this.radEveryDay = new RadioButton();
            this.radloop = new RadioButton();
            this.groupBox4 = new GroupBox();
            this.btnAtonceRun = new Button();
            this.imageList1 = new ImageList(this.components);
            this.radManualRun = new RadioButton();
            this.radAutoRun = new RadioButton();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.btnTableAdvance = new ToolStripButton();
            this.pnlTableAdvance = new Panel();
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.panel2 = new Panel();
            this.grpTaskRunState = new GroupBox();
            this.ucTaskRunState = new UCTaskRunState();
            this.grpDelDataOp = new GroupBox();
            this.radDelFromDB = new RadioButton();
            this.radWriteLog = new RadioButton();
            this.grpFailureTime = new GroupBox();
            this.dtpFailureTime = new DateTimePicker();
            this.chkFailureTime = new CheckBox();
            this.labFailureTime = new Label();
            this.grpCount.SuspendLayout();
            ((ISupportInitialize)(this.numRunInterval)).BeginInit();
            this.grpCycle.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlTableAdvance.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.grpTaskRunState.SuspendLayout();
            this.grpDelDataOp.SuspendLayout();
            this.grpFailureTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCount
            // 
            this.grpCount.Controls.Add(this.numRunInterval);
            this.grpCount.Controls.Add(this.label6);
            this.grpCount.Controls.Add(this.label5);
            this.grpCount.Controls.Add(this.radMultiple);
            this.grpCount.Controls.Add(this.radOnce);
            this.grpCount.Location = new Point(29, 196);
            this.grpCount.Margin = new Padding(4);
            this.grpCount.Name = "grpCount";
            this.grpCount.Padding = new Padding(4);
            this.grpCount.Size = new Size(836, 64);
            this.grpCount.TabIndex = 1;
            this.grpCount.TabStop = false;
            this.grpCount.Text = "运行次数";
            // 
            // numRunInterval
            // 
            this.numRunInterval.Enabled = false;
            this.numRunInterval.Location = new Point(381, 22);
            this.numRunInterval.Margin = new Padding(4);
            this.numRunInterval.Name = "numRunInterval";
            this.numRunInterval.Size = new Size(81, 25);
            this.numRunInterval.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new Point(471, 28);
            this.label6.Margin = new Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(37, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "分钟";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new Point(287, 28);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(82, 15);
            this.label5.TabIndex = 1;
            this.label5.Text = "间隔时间：";
            // 
            // radMultiple
            // 
            this.radMultiple.AutoSize = true;
            this.radMultiple.Location = new Point(153, 26);
            this.radMultiple.Margin = new Padding(4);
            this.radMultiple.Name = "radMultiple";
            this.radMultiple.Size = new Size(88, 19);
            this.radMultiple.TabIndex = 1;
            this.radMultiple.Text = "多次运行";
            this.radMultiple.UseVisualStyleBackColor = true;
            // 
            // radOnce
            // 
            this.radOnce.AutoSize = true;
            this.radOnce.Checked = true;
            this.radOnce.Location = new Point(21, 26);
            this.radOnce.Margin = new Padding(4);
            this.radOnce.Name = "radOnce";
            this.radOnce.Size = new Size(103, 19);
            this.radOnce.TabIndex = 1;
            this.radOnce.TabStop = true;
            this.radOnce.Text = "只运行一次";
            this.radOnce.UseVisualStyleBackColor = true;
            this.radOnce.CheckedChanged += new EventHandler(this.radOnce_CheckedChanged);
            // 
            // timeRunBeginDataTime
            // 
            this.timeRunBeginDataTime.CustomFormat = "今天HH:mm";
            this.timeRunBeginDataTime.Format = DateTimePickerFormat.Custom;
            this.timeRunBeginDataTime.Location = new Point(641, 22);
            this.timeRunBeginDataTime.Margin = new Padding(4);
            this.timeRunBeginDataTime.Name = "timeRunBeginDataTime";
            this.timeRunBeginDataTime.ShowUpDown = true;
            this.timeRunBeginDataTime.Size = new Size(161, 25);
            this.timeRunBeginDataTime.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(556, 28);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(82, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "开始时间：";
            // 
            // grpCycle
            // 
            this.grpCycle.Controls.Add(this.timeRunBeginDataTime);
            this.grpCycle.Controls.Add(this.radMonthly);
            this.grpCycle.Controls.Add(this.radYearly);
            this.grpCycle.Controls.Add(this.label1);
            this.grpCycle.Controls.Add(this.radEveryDay);
            this.grpCycle.Controls.Add(this.radloop);
            this.grpCycle.Location = new Point(29, 120);
            this.grpCycle.Margin = new Padding(4);
            this.grpCycle.Name = "grpCycle";
            this.grpCycle.Padding = new Padding(4);
            this.grpCycle.Size = new Size(836, 64);
            this.grpCycle.TabIndex = 2;
            this.grpCycle.TabStop = false;
            this.grpCycle.Text = "运行周期";
            // 
            // radMonthly
            // 
            this.radMonthly.AutoSize = true;
            this.radMonthly.Location = new Point(288, 25);
            this.radMonthly.Margin = new Padding(4);
            this.radMonthly.Name = "radMonthly";
            this.radMonthly.Size = new Size(88, 19);
            this.radMonthly.TabIndex = 1;
            this.radMonthly.Text = "每月运行";
            this.radMonthly.UseVisualStyleBackColor = true;
            this.radMonthly.Click += new EventHandler(this.radloop_Click);
            // 
            // radYearly
            // 
            this.radYearly.AutoSize = true;
            this.radYearly.Location = new Point(424, 25);
            this.radYearly.Margin = new Padding(4);
            this.radYearly.Name = "radYearly";
            this.radYearly.Size = new Size(88, 19);
            this.radYearly.TabIndex = 1;
            this.radYearly.Text = "每年运行";
            this.radYearly.UseVisualStyleBackColor = true;
            this.radYearly.Click += new EventHandler(this.radloop_Click);
            // 
            // radEveryDay
            // 
            this.radEveryDay.AutoSize = true;
            this.radEveryDay.Location = new Point(153, 25);
            this.radEveryDay.Margin = new Padding(4);
            this.radEveryDay.Name = "radEveryDay";
            this.radEveryDay.Size = new Size(88, 19);
            this.radEveryDay.TabIndex = 1;
            this.radEveryDay.Text = "每天运行";
            this.radEveryDay.UseVisualStyleBackColor = true;
            this.radEveryDay.Click += new EventHandler(this.radloop_Click);
            // 
            // radloop
            // 
            this.radloop.AutoSize = true;
            this.radloop.Checked = true;
            this.radloop.Location = new Point(21, 25);
            this.radloop.Margin = new Padding(4);
            this.radloop.Name = "radloop";
            this.radloop.Size = new Size(88, 19);
            this.radloop.TabIndex = 1;
            this.radloop.TabStop = true;
            this.radloop.Text = "循环运行";
            this.radloop.UseVisualStyleBackColor = true;
            this.radloop.Click += new EventHandler(this.radloop_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnAtonceRun);
            this.groupBox4.Controls.Add(this.radManualRun);
            this.groupBox4.Controls.Add(this.radAutoRun);
            this.groupBox4.Location = new Point(29, 44);
            this.groupBox4.Margin = new Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new Padding(4);
            this.groupBox4.Size = new Size(836, 64);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "运行控制";
            // 
            // btnAtonceRun
            // 
            this.btnAtonceRun.ImageIndex = 0;
            this.btnAtonceRun.ImageList = this.imageList1;
            this.btnAtonceRun.Location = new Point(283, 21);
            this.btnAtonceRun.Margin = new Padding(4);
            this.btnAtonceRun.Name = "btnAtonceRun";
            this.btnAtonceRun.Size = new Size(121, 29);
            this.btnAtonceRun.TabIndex = 2;
            this.btnAtonceRun.Text = "立即运行";
            this.btnAtonceRun.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAtonceRun.UseVisualStyleBackColor = true;
            this.btnAtonceRun.Click += new EventHandler(this.btnAtonceRun_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "run.png");
            this.imageList1.Images.SetKeyName(1, "close.png");
            // 
            // radManualRun
            // 
            this.radManualRun.AutoSize = true;
            this.radManualRun.Location = new Point(153, 25);
            this.radManualRun.Margin = new Padding(4);
            this.radManualRun.Name = "radManualRun";
            this.radManualRun.Size = new Size(88, 19);
            this.radManualRun.TabIndex = 1;
            this.radManualRun.Text = "手动运行";
            this.radManualRun.UseVisualStyleBackColor = true;
            this.radManualRun.CheckedChanged += new EventHandler(this.radManualRun_CheckedChanged);
            // 
            // radAutoRun
            // 
            this.radAutoRun.AutoSize = true;
            this.radAutoRun.Checked = true;
            this.radAutoRun.Location = new Point(21, 25);
            this.radAutoRun.Margin = new Padding(4);
            this.radAutoRun.Name = "radAutoRun";
            this.radAutoRun.Size = new Size(88, 19);
            this.radAutoRun.TabIndex = 1;
            this.radAutoRun.TabStop = true;
            this.radAutoRun.Text = "自动运行";
            this.radAutoRun.UseVisualStyleBackColor = true;
            this.radAutoRun.CheckedChanged += new EventHandler(this.radAutoRun_CheckedChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.btnTableAdvance});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1229, 27);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(99, 24);
            this.toolStripLabel1.Text = "任务运行周期";
            // 
            // btnTableAdvance
            // 
            this.btnTableAdvance.Alignment = ToolStripItemAlignment.Right;
            this.btnTableAdvance.Image = ((Image)(resources.GetObject("btnTableAdvance.Image")));
            this.btnTableAdvance.ImageTransparentColor = Color.Magenta;
            this.btnTableAdvance.Name = "btnTableAdvance";
            this.btnTableAdvance.Size = new Size(168, 24);
            this.btnTableAdvance.Text = "高级配置";
            this.btnTableAdvance.Click += new EventHandler(this.btnTableAdvance_Click);
            // 
            // pnlTableAdvance
            // 
            this.pnlTableAdvance.Controls.Add(this.toolStrip2);
            this.pnlTableAdvance.Controls.Add(this.panel2);
            this.pnlTableAdvance.Dock = DockStyle.Right;
            this.pnlTableAdvance.Location = new Point(897, 27);
            this.pnlTableAdvance.Margin = new Padding(4);
            this.pnlTableAdvance.Name = "pnlTableAdvance";
            this.pnlTableAdvance.Size = new Size(332, 709);
            this.pnlTableAdvance.TabIndex = 5;
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new Size(20, 20);
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel2});
            this.toolStrip2.Location = new Point(7, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(325, 25);
            this.toolStrip2.TabIndex = 4;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(144, 22);
            this.toolStripLabel2.Text = "高级配置";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.LightSteelBlue;
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(7, 709);
            this.panel2.TabIndex = 0;
            // 
            // grpTaskRunState
            // 
            this.grpTaskRunState.Controls.Add(this.ucTaskRunState);
            this.grpTaskRunState.Location = new Point(29, 423);
            this.grpTaskRunState.Margin = new Padding(4);
            this.grpTaskRunState.Name = "grpTaskRunState";
            this.grpTaskRunState.Padding = new Padding(4);
            this.grpTaskRunState.Size = new Size(836, 344);
            this.grpTaskRunState.TabIndex = 1;
            this.grpTaskRunState.TabStop = false;
            this.grpTaskRunState.Text = "任务运行状态";
            // 
            // ucTaskRunState
            // 
            this.ucTaskRunState.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ucTaskRunState.BackColor = Color.White;
            this.ucTaskRunState.CurTaskStruct = null;
            this.ucTaskRunState.Location = new Point(21, 25);
            this.ucTaskRunState.Margin = new Padding(3, 2, 3, 2);
            this.ucTaskRunState.Name = "ucTaskRunState";
            this.ucTaskRunState.Size = new Size(783, 299);
            this.ucTaskRunState.TabIndex = 0;
            this.ucTaskRunState.TaskConfigStructInfo = null;
            // 
            // grpDelDataOp
            // 
            this.grpDelDataOp.Controls.Add(this.radDelFromDB);
            this.grpDelDataOp.Controls.Add(this.radWriteLog);
            this.grpDelDataOp.Location = new Point(29, 351);
            this.grpDelDataOp.Margin = new Padding(4);
            this.grpDelDataOp.Name = "grpDelDataOp";
            this.grpDelDataOp.Padding = new Padding(4);
            this.grpDelDataOp.Size = new Size(836, 64);
            this.grpDelDataOp.TabIndex = 1;
            this.grpDelDataOp.TabStop = false;
            this.grpDelDataOp.Text = "删除数据操作";
            // 
            // radDelFromDB
            // 
            this.radDelFromDB.AutoSize = true;
            this.radDelFromDB.Location = new Point(288, 26);
            this.radDelFromDB.Margin = new Padding(4);
            this.radDelFromDB.Name = "radDelFromDB";
            this.radDelFromDB.Size = new Size(163, 19);
            this.radDelFromDB.TabIndex = 1;
            this.radDelFromDB.Text = "从目标库中删除";
            this.radDelFromDB.UseVisualStyleBackColor = true;
            // 
            // radWriteLog
            // 
            this.radWriteLog.AutoSize = true;
            this.radWriteLog.Checked = true;
            this.radWriteLog.Location = new Point(21, 26);
            this.radWriteLog.Margin = new Padding(4);
            this.radWriteLog.Name = "radWriteLog";
            this.radWriteLog.Size = new Size(208, 19);
            this.radWriteLog.TabIndex = 1;
            this.radWriteLog.TabStop = true;
            this.radWriteLog.Text = "只写入日志";
            this.radWriteLog.UseVisualStyleBackColor = true;
            this.radWriteLog.CheckedChanged += new EventHandler(this.radOnce_CheckedChanged);
            // 
            // grpFailureTime
            // 
            this.grpFailureTime.Controls.Add(this.dtpFailureTime);
            this.grpFailureTime.Controls.Add(this.chkFailureTime);
            this.grpFailureTime.Controls.Add(this.labFailureTime);
            this.grpFailureTime.Location = new Point(29, 272);
            this.grpFailureTime.Margin = new Padding(4);
            this.grpFailureTime.Name = "grpFailureTime";
            this.grpFailureTime.Padding = new Padding(4);
            this.grpFailureTime.Size = new Size(836, 66);
            this.grpFailureTime.TabIndex = 6;
            this.grpFailureTime.TabStop = false;
            this.grpFailureTime.Text = "任务失败时间";
            // 
            // dtpFailureTime
            // 
            this.dtpFailureTime.CustomFormat = "HH:mm:ss";
            this.dtpFailureTime.Enabled = false;
            this.dtpFailureTime.Format = DateTimePickerFormat.Custom;
            this.dtpFailureTime.Location = new Point(381, 22);
            this.dtpFailureTime.Margin = new Padding(4);
            this.dtpFailureTime.Name = "dtpFailureTime";
            this.dtpFailureTime.ShowUpDown = true;
            this.dtpFailureTime.Size = new Size(161, 25);
            this.dtpFailureTime.TabIndex = 2;
            // 
            // chkFailureTime
            // 
            this.chkFailureTime.AutoSize = true;
            this.chkFailureTime.Location = new Point(24, 29);
            this.chkFailureTime.Margin = new Padding(4);
            this.chkFailureTime.Name = "chkFailureTime";
            this.chkFailureTime.Size = new Size(119, 19);
            this.chkFailureTime.TabIndex = 0;
            this.chkFailureTime.Text = "启用失败时间";
            this.chkFailureTime.UseVisualStyleBackColor = true;
            this.chkFailureTime.CheckedChanged += new EventHandler(this.chkFailureTime_CheckedChanged);
            // 
            // labFailureTime
            // 
            this.labFailureTime.AutoSize = true;
            this.labFailureTime.Enabled = false;
            this.labFailureTime.Location = new Point(287, 29);
            this.labFailureTime.Margin = new Padding(4, 0, 4, 0);
            this.labFailureTime.Name = "labFailureTime";
            this.labFailureTime.Size = new Size(82, 15);
            this.labFailureTime.TabIndex = 1;
            this.labFailureTime.Text = "失败时间：";
            // 
            // UCTaskRunCycleConfig
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.grpFailureTime);
            this.Controls.Add(this.pnlTableAdvance);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.grpTaskRunState);
            this.Controls.Add(this.grpDelDataOp);
            this.Controls.Add(this.grpCount);
            this.Controls.Add(this.grpCycle);
            this.Controls.Add(this.groupBox4);
            this.Margin = new Padding(4);
            this.Name = "UCTaskRunCycleConfig";
            this.Size = new Size(1229, 736);
            this.grpCount.ResumeLayout(false);
            this.grpCount.PerformLayout();
            ((ISupportInitialize)(this.numRunInterval)).EndInit();
            this.grpCycle.ResumeLayout(false);
            this.grpCycle.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlTableAdvance.ResumeLayout(false);
            this.pnlTableAdvance.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.grpTaskRunState.ResumeLayout(false);
            this.grpDelDataOp.ResumeLayout(false);
            this.grpDelDataOp.PerformLayout();
            this.grpFailureTime.ResumeLayout(false);
            this.grpFailureTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
