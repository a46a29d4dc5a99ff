namespace SyveNia
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("未启用任务", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("手动执行任务", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("已启用任务", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("表结构设计任务", System.Windows.Forms.HorizontalAlignment.Left);
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolUnit = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bgwGetDataTable = new System.ComponentModel.BackgroundWorker();
            this.bgwDelTask = new System.ComponentModel.BackgroundWorker();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.timer_AutoRun = new System.Windows.Forms.Timer(this.components);
            this.timer_CheckReg = new System.Windows.Forms.Timer(this.components);
            this.tabControl_List = new TeldeZa.TabControlEx();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lsvTaskList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolFunction = new System.Windows.Forms.ToolStrip();
            this.tsbSysConfig = new System.Windows.Forms.ToolStripSplitButton();
            this.toolDBConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolRemotingConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAppReg = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSysConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTaskAdd = new System.Windows.Forms.ToolStripButton();
            this.btnTaskEdit = new System.Windows.Forms.ToolStripButton();
            this.btnTaskDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tooTaskRunSel = new System.Windows.Forms.ToolStripSplitButton();
            this.toolHandRun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBeginAutoRun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTaskRun = new System.Windows.Forms.ToolStripButton();
            this.toolStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSevice = new System.Windows.Forms.ToolStripSplitButton();
            this.menu_RegService = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_StarService = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_StopSevice = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DelService = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTools = new System.Windows.Forms.ToolStripSplitButton();
            this.menuchartSetRepair = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolShowTaskLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAbout = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1.SuspendLayout();
            this.tabControl_List.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolFunction.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 56);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolUnit});
            this.statusStrip1.Location = new System.Drawing.Point(0, 532);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1108, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolUnit
            // 
            this.toolUnit.BackColor = System.Drawing.Color.Transparent;
            this.toolUnit.Name = "toolUnit";
            this.toolUnit.Size = new System.Drawing.Size(131, 17);
            this.toolUnit.Text = "运行状态";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1108, 5);
            this.panel1.TabIndex = 9;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Image00");
            this.imageList1.Images.SetKeyName(1, "Image01");
            this.imageList1.Images.SetKeyName(2, "Image02");
            this.imageList1.Images.SetKeyName(3, "Image03");
            this.imageList1.Images.SetKeyName(4, "Image04");
            this.imageList1.Images.SetKeyName(5, "Image05");
            this.imageList1.Images.SetKeyName(6, "Image06");
            this.imageList1.Images.SetKeyName(7, "Image07");
            this.imageList1.Images.SetKeyName(8, "Image08");
            this.imageList1.Images.SetKeyName(9, "Image09");
            this.imageList1.Images.SetKeyName(10, "Image10");
            this.imageList1.Images.SetKeyName(11, "Image11");
            this.imageList1.Images.SetKeyName(12, "Image12");
            this.imageList1.Images.SetKeyName(13, "Image13");
            this.imageList1.Images.SetKeyName(14, "Image14");
            // 
            // bgwGetDataTable
            // 
            this.bgwGetDataTable.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetDataTable_DoWork);
            this.bgwGetDataTable.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetDataTable_RunWorkerCompleted);
            // 
            // bgwDelTask
            // 
            this.bgwDelTask.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDelTask_DoWork);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 3000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // timer_AutoRun
            // 
            this.timer_AutoRun.Interval = 60000;
            this.timer_AutoRun.Tick += new System.EventHandler(this.timer_AutoRun_Tick);
            // 
            // timer_CheckReg
            // 
            this.timer_CheckReg.Tick += new System.EventHandler(this.timer_CheckReg_Tick);
            // 
            // tabControl_List
            // 
            this.tabControl_List.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(125)))));
            this.tabControl_List.BackColor = System.Drawing.Color.Transparent;
            this.tabControl_List.BaseColor = System.Drawing.Color.White;
            this.tabControl_List.BorderColor = System.Drawing.Color.Gray;
            this.tabControl_List.Controls.Add(this.tabPage2);
            this.tabControl_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_List.Location = new System.Drawing.Point(0, 61);
            this.tabControl_List.Multiline = true;
            this.tabControl_List.Name = "tabControl_List";
            this.tabControl_List.SelectedIndex = 0;
            this.tabControl_List.Size = new System.Drawing.Size(1108, 471);
            this.tabControl_List.TabIndex = 10;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lsvTaskList);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1100, 441);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "任务列表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lsvTaskList
            // 
            this.lsvTaskList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lsvTaskList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader1});
            this.lsvTaskList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsvTaskList.FullRowSelect = true;
            listViewGroup1.Header = "未启用任务";
            listViewGroup1.Name = "noUse";
            listViewGroup2.Header = "手动执行任务";
            listViewGroup2.Name = "ManualAutoTask";
            listViewGroup3.Header = "已启用任务";
            listViewGroup3.Name = "useTask";
            listViewGroup4.Header = "表结构设计任务";
            listViewGroup4.Name = "barTask";
            this.lsvTaskList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4});
            this.lsvTaskList.Location = new System.Drawing.Point(3, 3);
            this.lsvTaskList.Name = "lsvTaskList";
            this.lsvTaskList.Size = new System.Drawing.Size(1094, 435);
            this.lsvTaskList.SmallImageList = this.imageList1;
            this.lsvTaskList.TabIndex = 0;
            this.lsvTaskList.UseCompatibleStateImageBehavior = false;
            this.lsvTaskList.View = System.Windows.Forms.View.Details;
            this.lsvTaskList.DoubleClick += new System.EventHandler(this.lsvTaskList_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "任务名称";
            this.columnHeader2.Width = 460;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "最近完成时间";
            this.columnHeader3.Width = 160;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "运行状态";
            this.columnHeader4.Width = 260;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "执行方式";
            this.columnHeader1.Width = 100;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "数据迁移同步";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // toolFunction
            // 
            this.toolFunction.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolFunction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSysConfig,
            this.btnSysConfig,
            this.toolStripSeparator1,
            this.btnTaskAdd,
            this.btnTaskEdit,
            this.btnTaskDel,
            this.toolStripSeparator2,
            this.tooTaskRunSel,
            this.toolTaskRun,
            this.toolStop,
            this.toolStripSeparator3,
            this.toolSevice,
            this.toolStripSeparator4,
            this.toolTools,
            this.toolStripSeparator5,
            this.toolShowTaskLog,
            this.toolStripSeparator6,
            this.toolAbout});
            this.toolFunction.Location = new System.Drawing.Point(0, 0);
            this.toolFunction.Name = "toolFunction";
            this.toolFunction.Size = new System.Drawing.Size(1108, 56);
            this.toolFunction.TabIndex = 7;
            this.toolFunction.Text = "toolFunction";
            // 
            // tsbSysConfig
            // 
            this.tsbSysConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDBConfig,
            this.toolRemotingConfig,
            this.toolStripMenuItem3,
            this.toolAppReg});
            this.tsbSysConfig.Image = ((System.Drawing.Image)(resources.GetObject("tsbSysConfig.Image")));
            this.tsbSysConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSysConfig.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbSysConfig.Name = "tsbSysConfig";
            this.tsbSysConfig.Size = new System.Drawing.Size(72, 53);
            this.tsbSysConfig.Text = "系统配置";
            this.tsbSysConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSysConfig.ButtonClick += new System.EventHandler(this.tsbSysConfig_ButtonClick);
            // 
            // toolDBConfig
            // 
            this.toolDBConfig.Name = "toolDBConfig";
            this.toolDBConfig.Size = new System.Drawing.Size(160, 22);
            this.toolDBConfig.Text = "数据仓库设置";
            this.toolDBConfig.Click += new System.EventHandler(this.toolDBConfig_Click);
            // 
            // toolRemotingConfig
            // 
            this.toolRemotingConfig.Name = "toolRemotingConfig";
            this.toolRemotingConfig.Size = new System.Drawing.Size(160, 22);
            this.toolRemotingConfig.Text = "远程调用设置";
            this.toolRemotingConfig.Click += new System.EventHandler(this.toolRemotingConfig_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // toolAppReg
            // 
            this.toolAppReg.Name = "toolAppReg";
            this.toolAppReg.Size = new System.Drawing.Size(160, 22);
            this.toolAppReg.Text = "系统注册";
            this.toolAppReg.Click += new System.EventHandler(this.toolAppReg_Click);
            // 
            // btnSysConfig
            // 
            this.btnSysConfig.AutoSize = false;
            this.btnSysConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnSysConfig.Image")));
            this.btnSysConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSysConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSysConfig.Name = "btnSysConfig";
            this.btnSysConfig.Size = new System.Drawing.Size(60, 50);
            this.btnSysConfig.Text = "设置";
            this.btnSysConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSysConfig.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            // 
            // btnTaskAdd
            // 
            this.btnTaskAdd.AutoSize = false;
            this.btnTaskAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnTaskAdd.Image")));
            this.btnTaskAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTaskAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTaskAdd.Name = "btnTaskAdd";
            this.btnTaskAdd.Size = new System.Drawing.Size(60, 53);
            this.btnTaskAdd.Text = "新增";
            this.btnTaskAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTaskAdd.Click += new System.EventHandler(this.btnTaskAdd_Click);
            // 
            // btnTaskEdit
            // 
            this.btnTaskEdit.AutoSize = false;
            this.btnTaskEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnTaskEdit.Image")));
            this.btnTaskEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTaskEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTaskEdit.Name = "btnTaskEdit";
            this.btnTaskEdit.Size = new System.Drawing.Size(60, 53);
            this.btnTaskEdit.Text = "编辑";
            this.btnTaskEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTaskEdit.Click += new System.EventHandler(this.btnTaskEdit_Click);
            // 
            // btnTaskDel
            // 
            this.btnTaskDel.AutoSize = false;
            this.btnTaskDel.Image = ((System.Drawing.Image)(resources.GetObject("btnTaskDel.Image")));
            this.btnTaskDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTaskDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTaskDel.Name = "btnTaskDel";
            this.btnTaskDel.Size = new System.Drawing.Size(60, 53);
            this.btnTaskDel.Text = "删除";
            this.btnTaskDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTaskDel.Click += new System.EventHandler(this.btnTaskDel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 56);
            // 
            // tooTaskRunSel
            // 
            this.tooTaskRunSel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolHandRun,
            this.toolBeginAutoRun});
            this.tooTaskRunSel.Image = ((System.Drawing.Image)(resources.GetObject("tooTaskRunSel.Image")));
            this.tooTaskRunSel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tooTaskRunSel.ImageTransparentColor = System.Drawing.Color.White;
            this.tooTaskRunSel.Name = "tooTaskRunSel";
            this.tooTaskRunSel.Size = new System.Drawing.Size(72, 53);
            this.tooTaskRunSel.Text = "执行任务";
            this.tooTaskRunSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tooTaskRunSel.ButtonClick += new System.EventHandler(this.tooTaskRunSel_ButtonClick);
            // 
            // toolHandRun
            // 
            this.toolHandRun.Name = "toolHandRun";
            this.toolHandRun.Size = new System.Drawing.Size(172, 22);
            this.toolHandRun.Text = "手动执行当前任务";
            this.toolHandRun.Click += new System.EventHandler(this.toolHandRun_Click);
            // 
            // toolBeginAutoRun
            // 
            this.toolBeginAutoRun.Name = "toolBeginAutoRun";
            this.toolBeginAutoRun.Size = new System.Drawing.Size(172, 22);
            this.toolBeginAutoRun.Text = "开启自动运行";
            this.toolBeginAutoRun.Click += new System.EventHandler(this.toolBeginAutoRun_Click);
            // 
            // toolTaskRun
            // 
            this.toolTaskRun.AutoSize = false;
            this.toolTaskRun.Image = ((System.Drawing.Image)(resources.GetObject("toolTaskRun.Image")));
            this.toolTaskRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolTaskRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTaskRun.Name = "toolTaskRun";
            this.toolTaskRun.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolTaskRun.Size = new System.Drawing.Size(60, 53);
            this.toolTaskRun.Text = "执行任务";
            this.toolTaskRun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTaskRun.Visible = false;
            // 
            // toolStop
            // 
            this.toolStop.AutoSize = false;
            this.toolStop.Enabled = false;
            this.toolStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStop.Image")));
            this.toolStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStop.Name = "toolStop";
            this.toolStop.Size = new System.Drawing.Size(60, 53);
            this.toolStop.Text = "停止";
            this.toolStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStop.Click += new System.EventHandler(this.toolStop_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 56);
            // 
            // toolSevice
            // 
            this.toolSevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_RegService,
            this.menu_StarService,
            this.menu_StopSevice,
            this.menu_DelService});
            this.toolSevice.Image = ((System.Drawing.Image)(resources.GetObject("toolSevice.Image")));
            this.toolSevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolSevice.ImageTransparentColor = System.Drawing.Color.White;
            this.toolSevice.Name = "toolSevice";
            this.toolSevice.Size = new System.Drawing.Size(72, 53);
            this.toolSevice.Text = "系统服务";
            this.toolSevice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSevice.ButtonClick += new System.EventHandler(this.toolSevice_ButtonClick);
            // 
            // menu_RegService
            // 
            this.menu_RegService.Name = "menu_RegService";
            this.menu_RegService.Size = new System.Drawing.Size(124, 22);
            this.menu_RegService.Text = "注册服务";
            this.menu_RegService.Click += new System.EventHandler(this.menu_RegService_Click);
            // 
            // menu_StarService
            // 
            this.menu_StarService.Name = "menu_StarService";
            this.menu_StarService.Size = new System.Drawing.Size(124, 22);
            this.menu_StarService.Text = "启动服务";
            this.menu_StarService.Click += new System.EventHandler(this.menu_StarService_Click);
            // 
            // menu_StopSevice
            // 
            this.menu_StopSevice.Name = "menu_StopSevice";
            this.menu_StopSevice.Size = new System.Drawing.Size(124, 22);
            this.menu_StopSevice.Text = "停止服务";
            this.menu_StopSevice.Click += new System.EventHandler(this.menu_StopSevice_Click);
            // 
            // menu_DelService
            // 
            this.menu_DelService.Name = "menu_DelService";
            this.menu_DelService.Size = new System.Drawing.Size(124, 22);
            this.menu_DelService.Text = "卸载服务";
            this.menu_DelService.Click += new System.EventHandler(this.menu_DelService_Click);
            // 
            // toolTools
            // 
            this.toolTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuchartSetRepair,
            this.menuTest});
            this.toolTools.Image = ((System.Drawing.Image)(resources.GetObject("toolTools.Image")));
            this.toolTools.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolTools.ImageTransparentColor = System.Drawing.Color.White;
            this.toolTools.Name = "toolTools";
            this.toolTools.Size = new System.Drawing.Size(72, 53);
            this.toolTools.Text = "系统工具";
            this.toolTools.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTools.ButtonClick += new System.EventHandler(this.toolTools_ButtonClick);
            // 
            // menuchartSetRepair
            // 
            this.menuchartSetRepair.Name = "menuchartSetRepair";
            this.menuchartSetRepair.Size = new System.Drawing.Size(208, 22);
            this.menuchartSetRepair.Text = "字符集修复工具";
            this.menuchartSetRepair.Click += new System.EventHandler(this.menuchartSetRepair_Click);
            // 
            // menuTest
            // 
            this.menuTest.Name = "menuTest";
            this.menuTest.Size = new System.Drawing.Size(208, 22);
            this.menuTest.Text = "系统测试";
            this.menuTest.Click += new System.EventHandler(this.menuTest_Click);
            // 
            // toolShowTaskLog
            // 
            this.toolShowTaskLog.AutoSize = false;
            this.toolShowTaskLog.Image = ((System.Drawing.Image)(resources.GetObject("toolShowTaskLog.Image")));
            this.toolShowTaskLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolShowTaskLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolShowTaskLog.Name = "toolShowTaskLog";
            this.toolShowTaskLog.Size = new System.Drawing.Size(60, 53);
            this.toolShowTaskLog.Text = "运行日记";
            this.toolShowTaskLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolShowTaskLog.Click += new System.EventHandler(this.toolShowTaskLog_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 56);
            // 
            // toolAbout
            // 
            this.toolAbout.AutoSize = false;
            this.toolAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolAbout.Image")));
            this.toolAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolAbout.ImageTransparentColor = System.Drawing.Color.White;
            this.toolAbout.Name = "toolAbout";
            this.toolAbout.Size = new System.Drawing.Size(60, 53);
            this.toolAbout.Text = "关于";
            this.toolAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAbout.Click += new System.EventHandler(this.toolAbout_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1108, 554);
            this.Controls.Add(this.tabControl_List);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolFunction);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据迁移同步";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl_List.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.toolFunction.ResumeLayout(false);
            this.toolFunction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuchartSetRepair;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolShowTaskLog;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolUnit;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.BackgroundWorker bgwGetDataTable;
        private System.Windows.Forms.ToolStripSplitButton toolTools;
        private System.ComponentModel.BackgroundWorker bgwDelTask;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Timer timer_AutoRun;
        private System.Windows.Forms.Timer timer_CheckReg;
        private TeldeZa.TabControlEx tabControl_List;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lsvTaskList;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem menu_DelService;
        private System.Windows.Forms.ToolStrip toolFunction;
        private System.Windows.Forms.ToolStripSplitButton tsbSysConfig;
        private System.Windows.Forms.ToolStripMenuItem toolDBConfig;
        private System.Windows.Forms.ToolStripMenuItem toolRemotingConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolAppReg;
        private System.Windows.Forms.ToolStripButton btnSysConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnTaskAdd;
        private System.Windows.Forms.ToolStripButton btnTaskEdit;
        private System.Windows.Forms.ToolStripButton btnTaskDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSplitButton tooTaskRunSel;
        private System.Windows.Forms.ToolStripMenuItem toolHandRun;
        private System.Windows.Forms.ToolStripMenuItem toolBeginAutoRun;
        private System.Windows.Forms.ToolStripButton toolTaskRun;
        private System.Windows.Forms.ToolStripButton toolStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton toolSevice;
        private System.Windows.Forms.ToolStripMenuItem menu_RegService;
        private System.Windows.Forms.ToolStripMenuItem menu_StarService;
        private System.Windows.Forms.ToolStripMenuItem menu_StopSevice;
        private System.Windows.Forms.ToolStripMenuItem menuTest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolAbout;
    }
}
