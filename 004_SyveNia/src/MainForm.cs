/*
 * Drives the main window of a task-based data migration tool. It loads the task list and the last
 * finish times from the database on a background worker, shows each task in a grouped list view,
 * and starts runs by hand, on a 60000 ms schedule, or on Start and Stop commands from a socket
 * server. Every started run is stored in hashTaskRunInfoStruct under its TaskID. The schedule
 * tick, the 3000 ms refresh tick, the double-click handler and the remote commands all read that
 * table to decide whether a task is still running, and a finished entry is removed before a new
 * run of the same task is added. The socket server is handed the same task table and run table, so
 * its commands act on the same state. Configuration files are read in the constructor; the
 * database object, the service menus and the socket server are set up only after the form is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using System.Collections;
using TeldeZa;
using System.ServiceProcess;
using ETLWebInterface;
using Fleck;
using LANBEREX.ETLDatabaseService;
using LorlaLio.PTApi;

namespace SyveNia
{
    public partial class MainForm : Form
    {
        #region === 全局变量 ===
        //数据仓库配置文件路径
        private string strDBConfigPath = "";
        //数据仓库访问实体
        private DBAccess opDB = null;
        //进度条窗体
        private ProgressForm frmProgress = null;
        //出错信息
        private string strErrMsg = "";
        //任务运行内存集合
        private Hashtable hashTaskRunInfoStruct = new Hashtable();
        //系统配置文件
        private OpConfigFileClass opConfig = null;
        //任务集操作实体对象
        private TaskSaveAndLoad opTaskObject = null;
        //套结字服务端对象
        private CSocketServer opSocket = null;
        //软件功能限制标志
        public static bool FunctionLimited = true;
        //任务列表
        private DataTable dtTaskList = new DataTable();
        //任务运行记录表
        private DataTable dtTaskRunLoge = new DataTable();
        //完成同步的执行计数器
        private int RefreshCount = 0;

        //获取服务 
        InstallService InastalService;
        //服务安装状态存储器
        System.Collections.IDictionary stateSaver = new Hashtable();
        //获取服务状态 
        string servername = "EtlTaskRemotingService";
        //服务exe文件路径
        string ServerExePath = "";

        //系统客户信息 
        private RegInfoStruct curRegInfoStruct = new RegInfoStruct();
        #endregion

        #region === 窗口初始化 ===
        /// <summary>
        /// Both XML paths are built from the program folder. The ConfigFile.xml reader is kept in
        /// opConfig because MainForm_Shown and configSys read AutoRun, EnRemoting and Port from it
        /// later. No database object is created here; opDB stays null until MainForm_Shown or
        /// InitDataTable assigns it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            //数据仓库配置文件路径
            strDBConfigPath = Application.StartupPath + "\\DBConfig.xml";
            //系统配置文件路径
            string strConfigFile = Application.StartupPath + "\\ConfigFile.xml";
            opConfig = new OpConfigFileClass(strConfigFile);
            //系统名称:如果没有配置,则使用默认名称
            string strName = opConfig.GetStartConfigFileItem("SysName");
            // An empty SysName keeps the designer title for both the window and the tray tooltip.
            // The version suffix is appended in either case, so the title reads name, two spaces,
            // Ver: and the product version.
            if (!string.IsNullOrEmpty(strName))
            {
                this.Text = strName;
                notifyIcon1.Text= strName;
            }
            //附加版本信息
            this.Text = this.Text + "  Ver:" + Application.ProductVersion.ToString();

            //运行状态信息
            toolUnit.Text = "";
            //强制禁止以下功能
            toolAppReg.Visible = false; ;
            // The registration item, its separator and the whole service split button are hidden
            // whatever FunctionLimited holds, so the service and registration menus cannot be
            // opened from the toolbar.
            toolStripMenuItem3.Visible = false;
            toolSevice.Visible = false;
            toolStripSeparator4.Visible = false;

            //如果是作特殊限制,则隐藏部分功能
            if (FunctionLimited == true)
            {
                // FunctionLimited is read once here, so changing it after the form is built does
                // not re-show these items; toolBeginAutoRun_Click checks it again on every click.
                toolTools.Visible = false;
                toolStripSeparator5.Visible = false;

                //关于按钮显示出来
                toolAbout.Visible = true;
                //自动运行禁止使用
                toolBeginAutoRun.Enabled = false;

                //系统强制 不显示
                tsbSysConfig.Visible = false;
                toolStripSeparator1.Visible = false;
            }
            else
            {
                // In the unlimited case the About button and its separator are hidden instead,
                // while the tools and configuration buttons stay as the designer set them.
                toolAbout.Visible = false;
                toolStripSeparator6.Visible = false;
            }
        }
        #endregion

        #region === 启动初始条件验证判断 ===
        /// <summary>
        /// The progress window opened here stays up until bgwGetDataTable_RunWorkerCompleted closes
        /// it. Service state, the database object and the socket server are prepared on the UI
        /// thread while the load runs, and the AutoRun prompt comes last.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            frmProgress = new ProgressForm("请稍候,正在初始化任务信息...");
            frmProgress.Show(this);
            this.bgwGetDataTable.RunWorkerAsync();

            //初始化自制服务信息
            this.InitServiceStatu();
            
            // A DBAccess is built from DBConfig.xml here so that configSys, called next, hands a
            // non-null database object to the socket server.
            opDB = new DBAccess(strDBConfigPath); 
            //配置远程过程调用 
            configSys();

            //开启注册验证
            this.timer_CheckReg.Enabled = true;

            //配置自动运行
            string strAutoRun = opConfig.GetStartConfigFileItem("AutoRun");
            // Only the exact value 1 triggers the prompt. After the user confirms, auto-run is
            // started only if the run selector is still enabled, and toolBeginAutoRun_Click still
            // refuses when FunctionLimited is true.
            if (strAutoRun == "1")
            {
                AutoRunHitForm frm = new AutoRunHitForm();
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    if (tooTaskRunSel.Enabled == true)
                    {
                        this.toolBeginAutoRun_Click(null, null);
                    }
                }
                frm.Dispose();
            }
        }     
        #endregion

        #region === 配置数据仓库 ===
        //配置数据仓库 
        private void toolDBConfig_Click(object sender, EventArgs e)
        {
            DBConfigForm frm = new DBConfigForm(strDBConfigPath);
            frm.ShowIcon = false;
            frm.Text = "数据仓库(公关数据库)设置";
            if (frm.ShowDialog(this) == DialogResult.OK)
            {               
                // Clearing both objects makes InitDataTable build a new DBAccess from the edited
                // DBConfig.xml and a new TaskSaveAndLoad on top of it, instead of reusing objects
                // bound to the old settings.
                opDB = null;
                opTaskObject = null;
                frmProgress = new ProgressForm("请稍候,正在初始化任务信息...");
                frmProgress.Show(this);
                // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker
                // is still busy with an earlier load; the same holds for the reloads after the add
                // and edit wizards.
                this.bgwGetDataTable.RunWorkerAsync();
            }
            frm.Dispose();
        }
        #endregion

        #region === 系统参数配置及信息显示 ===

        //配置系统参数
        private void tsbSysConfig_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button opens the same drop-down as its arrow, so
            // the button has no action of its own; the run, tools and service split buttons work
            // the same way.
            tsbSysConfig.ShowDropDown();
        }
       
        #endregion
        #region === 任务执行状态跟踪 ===
        //查看运行日记
        private void toolShowTaskLog_Click(object sender, EventArgs e)
        {
            // With nothing selected, empty strings are passed as the task ID and name and the log
            // window gets a general title; with a selection both values come from the DataRow that
            // FillTaskListView stored in the item's Tag.
            string strTaskID = "";
            string strTaskName = "";
            if (lsvTaskList.SelectedItems.Count == 0)
            {
                strTaskID = "";
                strTaskName = "";
            }
            else
            {
                DataRow dr = (DataRow)(lsvTaskList.SelectedItems[0].Tag);
                strTaskID = dr["TaskID"].ToString();
                strTaskName = dr["TaskName"].ToString();
            }
            RunLogForm frmLog = new RunLogForm(strTaskID, strTaskName, opDB);
            if (lsvTaskList.SelectedItems.Count == 0)
            {
                frmLog.Text = "查看任务运行记录";
            }
            else
            {
                frmLog.Text = lsvTaskList.SelectedItems[0].Text + "--查看任务运行记录";
                frmLog.lableTip.Text = "任务名称:" + lsvTaskList.SelectedItems[0].Text;
            }
            // The log window takes the main window's current size before it is shown modally.
            frmLog.Width = this.Width;
            frmLog.Height = this.Height;
            frmLog.ShowDialog(this);
            frmLog.Dispose();
        }
        #endregion

        #region === 窗口关闭前事件 ===
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //将程序转为后台运行
            if (MyMethod.GetUserSel(this, "关闭窗体将使后面的任务自动运行无法继续执行,确定要执行关闭吗?") == false)
            {
                // Answering no hides the window and shows the tray icon instead of closing;
                // notifyIcon1_Click brings the window back.
                this.Visible = false;
                notifyIcon1.Visible = true;
                // Cancelling the close keeps the process alive in the tray. The timers and socket
                // keep running until the user answers yes and the form really closes.
                e.Cancel = true;    
            }
            else
            {
                //关闭定时器
                this.timer_AutoRun.Enabled = false;
                // On yes, the schedule and refresh timers are stopped and the socket server is
                // stopped before the form closes; this branch sets no ForceStop flag on the runs
                // held in hashTaskRunInfoStruct.
                this.timerRefresh.Enabled = false;
                //关闭套结字服务
                if (opSocket != null)
                {
                    opSocket.Stop();
                }
            }
        }

        #endregion

        #region === 系统图标事件 ===
        //使通知图标可见
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // Restores the hidden window to normal size and gives it focus. The tray icon is
            // hidden while the window is visible and shown again by MainForm_SizeChanged or by a
            // cancelled close.
            this.Visible = true;
            notifyIcon1.Visible = false;
            this.WindowState = FormWindowState.Normal;
            this.Activate();
            notifyIcon1.Visible = false;
        }
        //当窗体的大小发生变化后触发该事件
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the window and leaves only the tray icon, the same state a
            // cancelled close produces.
            if (this.WindowState.Equals(FormWindowState.Minimized))
            {
                this.Visible = false;
                notifyIcon1.Visible = true;
            }
        }
        #endregion

        #region === 关于信息 ===
        private void toolAbout_Click(object sender, EventArgs e)
        {
            // Like every dialog opened in this form, it is shown modally with this window as owner
            // and disposed as soon as it closes.
            AboutForm frm = new AboutForm();
            frm.ShowDialog(this);
            frm.Dispose();
        }
        #endregion

        #region === 界面初始化方法 ===
        //填充树列表控件
        private void FillTaskListView()
        {
            // Rebuilds every list item from dtTaskList on the UI thread after the load worker
            // finishes; BeginUpdate and EndUpdate hold back repainting until all rows are added.
            // Each item's Tag keeps its DataRow, which the edit, delete, log, run and refresh
            // handlers read back to get the TaskID.
            lsvTaskList.BeginUpdate();
            lsvTaskList.Items.Clear();

            string strIsUse;
            string strRunXml;
            string strImageFlag;
            //查看是否有其它任务
            foreach (DataRow dr in dtTaskList.Rows)
            {
                ListViewItem lmid;
                lmid = new ListViewItem();
                strIsUse = dr["Enable"].ToString();
                // Image 0 is the default. The refresh tick sets 1 while a run is active and 2 once
                // it has ended, and sets non-manual items back to 0 when the refresh timer shuts
                // down.
                lmid.ImageIndex = 0;
                strRunXml = dr["RunCycleConfig"].ToString();
                //获取运行模式
                RunCycleConfig curRunCycleConfig = new RunCycleConfig();
                // An empty RunCycleConfig leaves the freshly constructed config unchanged. A parse
                // failure shows one message box for that row, but the row is still added using
                // whatever the config then holds.
                if (!string.IsNullOrEmpty(strRunXml))
                {
                    if (!opTaskObject.InitTaskRunCycleConfigFromStr(strRunXml, ref curRunCycleConfig))
                    {
                        MyMethod.ShowMessage(opTaskObject.ErrMsg);
                    }
                }

                // Enable "0" goes to noUse when scheduled (Auto), otherwise to ManualAutoTask
                // with image 7. "2" goes to barTask with image 8. Any other value, including
                // empty, goes to useTask.
                if (strIsUse == "0")
                {
                    if (curRunCycleConfig.taskRunModel == RunModel.Auto)
                    {
                        lmid.Group = lsvTaskList.Groups["noUse"];
                    }
                    else
                    {
                        lmid.Group = lsvTaskList.Groups["ManualAutoTask"];
                        //2010.911 增加手动执行的图标标识
                        lmid.ImageIndex = 7;
                    }
                }
                else if (strIsUse == "2")
                {
                    //因增加表结构设计设为2
                    lmid.Group = lsvTaskList.Groups["barTask"];
                    lmid.ImageIndex = 8;
                }
                else
                {
                    lmid.Group = lsvTaskList.Groups["useTask"];
                }

                // Subitems must be added in this order because later code reads them by index: 1
                // is the finish time, 2 the run state and 3 the run mode, matching the four
                // designer columns.
                lmid.Text = dr["TaskName"].ToString();
                //确定任务是否已经运行过，如已运行过则从运行日记表中取最后运行日期做为任务的最近一次的完成时间
                lmid.SubItems.Add(GetTaskEndRunTime(dr["TaskID"].ToString()));

                //默认设置成运行结束标识
                lmid.SubItems.Add("");

                strImageFlag = dr["EnMonitor"].ToString();
                if (strImageFlag == "0")
                {
                    lmid.ForeColor = Color.Gray;
                }

                //确定执行运行模式
                if (curRunCycleConfig.taskRunModel == ETLWebInterface.RunModel.Auto)
                {
                    switch (curRunCycleConfig.taskRunCycle)
                    {
                        case ETLWebInterface.RunCycle.Loop:
                            lmid.SubItems.Add("每小时执行");
                            break;
                        case ETLWebInterface.RunCycle.EveryDay:
                            lmid.SubItems.Add("每天执行");
                            break;
                        case ETLWebInterface.RunCycle.Week:
                            lmid.SubItems.Add("每周执行");
                            break;
                        case ETLWebInterface.RunCycle.Monthly:
                            lmid.SubItems.Add("每月执行");
                            break;
                    }
                    lmid.ForeColor = Color.Blue;
                }
                else
                {
                    // This literal is what the schedule tick and the refresh tick compare column 3
                    // against, so the text there must match exactly for a task to be treated as
                    // manual.
                    lmid.SubItems.Add("手动执行");
                }

                // Repeated after the run-mode block because the Auto branch overwrites the colour
                // with blue; with EnMonitor 0 the item ends up grey in both modes.
                if (strImageFlag == "0")
                {
                    lmid.ForeColor = Color.Gray;
                }
                lmid.Tag = dr;
                lsvTaskList.Items.Add(lmid);
            }
            lsvTaskList.EndUpdate();
        }
        //用DataTable格式存储最近任务完成情况
        private string GetTaskEndRunTime(string TaskID)
        {
            // Single quotes in the ID are doubled so the value stays one literal inside the
            // DataTable.Select filter, e.g. O'Brien becomes 'O''Brien'.
            string strSelName = "[TaskID]='" + (TaskID ?? "").Replace("'", "''") + "'";
            // dtTaskRunLoge is filled by InitDataTable. A task with no finished run gets an empty
            // string, which shows as a blank finish time.
            DataRow[] dr = dtTaskRunLoge.Select(strSelName);
            if (dr.Length == 0)
                return "";
            else
            {
                // The load query sorts by end time, latest first, so this is the last finished run.
                string strRunTime = dr[0]["TaskEndTime"].ToString();
                return strRunTime;
            }
        }

        //初始设置数据构架
        private void InitDataTable()
        {
            // Runs on the bgwGetDataTable worker thread, so it only fills fields and strErrMsg,
            // and the list is updated later in RunWorkerCompleted. The two objects are created
            // only when null: a load after toolDBConfig_Click rebuilds them, while other loads
            // reuse them.
            if (this.opDB == null)
            {
                this.opDB = new DBAccess(this.strDBConfigPath);
            }
            if (this.opTaskObject == null)
            {
                this.opTaskObject = new TaskSaveAndLoad(this.opDB);
            }
            // Both calls below are checked by their bool result, and their messages are collected
            // in strErrMsg rather than shown, because this code runs off the UI thread.
            opDB.NeedThrowException = false;
            strErrMsg = "";
        
            string strGetSql = "";
            //得到任务列表数据表结构
            if (!opTaskObject.GetTaskList(dtTaskList, ref strGetSql))
            {
                // The ref argument carries the failure text back from GetTaskList; the variable is
                // then reused for the run log query.
                this.strErrMsg = "初始化系统失败，原因:" + strGetSql;
            }
            //读取最后运行时间
            strGetSql = "Select TaskID,TaskEndTime from ETL_TaskRunLog  Where TaskEndTime is not null order by TaskEndTime desc" ;
            // The query keeps only rows with an end time, newest first. A failure is appended
            // after any task list failure, two spaces apart, so one message can report both.
            if (!opDB.GetDataTable(strGetSql,ref dtTaskRunLoge))
            {
                this.strErrMsg = this.strErrMsg + "  " + "初始化任务运行日记时失败，原因:" + opDB.ErrMsg;
            }
        }
        #endregion

        #region === 系统数据加载处理 ===
        private void bgwGetDataTable_DoWork(object sender, DoWorkEventArgs e)
        {
            InitDataTable();
        }

        private void bgwGetDataTable_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. The progress window opened by the caller is closed before any
            // message box appears. Any text in strErrMsg skips FillTaskListView, so the list keeps
            // its previous items.
            frmProgress.Close();

            if(!string.IsNullOrEmpty(strErrMsg))
            {
                MyMethod.ShowHitInfo("DBConfig.xml 文件错误", strErrMsg);               
            }
            else
            {
                //填充树列表控件
                FillTaskListView();
            }
        }
        #endregion

        #region === 添加任务向导 ===
        private void btnTaskAdd_Click(object sender, EventArgs e)
        {
            // A fresh DBAccess replaces opDB before the wizard opens; opTaskObject keeps the one
            // it was created with until toolDBConfig_Click clears it.
            this.opDB = new DBAccess(this.strDBConfigPath);

            TaskGuideConfigForm frm = new TaskGuideConfigForm(this.opDB,"");
            // Only an OK result reloads the whole list on the background worker; any other result
            // leaves the list as it was.
            frm.ShowDialog(this);
            //如果是ok，则刷新界面
            if (frm.DialogResult == DialogResult.OK)
            {
                frmProgress = new ProgressForm("请稍候,正在初始化任务信息...");
                frmProgress.Show(this);
                this.bgwGetDataTable.RunWorkerAsync();
            }

            frm.Dispose();
        }
        #endregion

        #region === 编辑任务向导 ===
        private void btnTaskEdit_Click(object sender, EventArgs e)
        {
            // Also called from lsvTaskList_DoubleClick with null arguments, which works because it
            // reads only the selection and never sender or e.
            if (lsvTaskList.SelectedItems.Count == 0)
            {            
                return;
            }
            DataRow dr = (DataRow)(lsvTaskList.SelectedItems[0].Tag);
            string strTaskID = dr["TaskID"].ToString();

            this.opDB = new DBAccess(this.strDBConfigPath);

            // The selected row's TaskID tells the wizard which task to load; the add button passes
            // an empty string instead.
            TaskGuideConfigForm frm = new TaskGuideConfigForm(this.opDB,strTaskID);
            frm.ShowDialog(this);
            //如果是ok，则刷新界面
            if (frm.DialogResult == DialogResult.OK)
            {
                frmProgress = new ProgressForm("请稍候,正在初始化任务信息...");
                frmProgress.Show(this);
                this.bgwGetDataTable.RunWorkerAsync();
            }
            frm.Dispose();
        }
        #endregion
  
        #region === 删除任务向导 ===
        private void btnTaskDel_Click(object sender, EventArgs e)
        {
            if (lsvTaskList.SelectedItems.Count == 0)
            {
                return;
            }
            //操作上次，防止误删除
            if (MyMethod.GetUserSel("确认要删除该信息吗？") == false)
            {
                return;
            }
            
            //显示操作进度条
            strErrMsg = "";
            frmProgress = new ProgressForm("正在执行删除任务向导操作过程,请稍候...");
            frmProgress.Show(this);

            //在后台进行循环读取源操作
            this.bgwDelTask.RunWorkerAsync(lsvTaskList.SelectedItems[0].Tag);
            // DoEvents keeps the form painting and the progress window responsive while the delete
            // worker runs. The selection must not change until the worker finishes, because the
            // removal below reads SelectedItems[0].
            while (this.bgwDelTask.IsBusy)
            {
                Application.DoEvents();
            }
            //6.彻底删除操作完毕，关闭进度条
            frmProgress.Close();
            //显示错误信息 或者 告知用户操作成功
            if (string.IsNullOrEmpty(strErrMsg))
            {
                // The row and the list item are removed only when the worker left strErrMsg empty.
                // strErrMsg is cleared before the worker starts so that an earlier error is not
                // reported again. The row is marked deleted in dtTaskList here, on the UI thread.
                ((DataRow)lsvTaskList.SelectedItems[0].Tag).Delete();
                lsvTaskList.SelectedItems[0].Remove();               
            }
            else
            {
                MyMethod.ShowMessage(this, strErrMsg);
            }
        }

        private void bgwDelTask_DoWork(object sender, DoWorkEventArgs e)
        {
            // The row is handed over by the UI thread, which also marks it deleted afterwards.
            DataRow dr = (DataRow)e.Argument;
            // strErrMsg is written by ref on the worker thread; the UI thread reads it only after
            // the DoEvents loop has seen IsBusy turn false.
            opTaskObject.DelSpecTask(dr["TaskID"].ToString(), ref strErrMsg);
        }
        #endregion

        #region === 手动执行 ===
      
        //手动执行当前任务(由于改为了线程处理，不会很卡)
        private void toolHandRun_Click(object sender, EventArgs e)
        {
            // Opens a monitor window for the selected task. If the task already has live read or
            // update threads, the existing run is shown instead of starting another; otherwise any
            // stale entry is dropped and a new run is started and recorded.
            if (lsvTaskList.SelectedItems.Count == 0)
            {
                MyMethod.ShowMessage("请选定要执行的任务...");
                return;
            }
            //当前任务执行中的任一线程没有执行完，则提示线程运行信息
            toolStop.Enabled = true;
            TaskRunMonitorForm frm = null;
            DataRow dr = (DataRow)(lsvTaskList.SelectedItems[0].Tag);
            string strTaskID = dr["TaskID"].ToString();
            //加入恢复标识
            if (hashTaskRunInfoStruct.Contains(strTaskID))
            {
                CTaskRunInfoStruct tTaskRunInfo = (CTaskRunInfoStruct)(hashTaskRunInfoStruct[strTaskID]);
                //判断是否用户强制停止 还是自动停止
                if (tTaskRunInfo.curRunState.ReadThreadCount > 0 || tTaskRunInfo.curRunState.UpdateThreadCount > 0)
                {
                    frm = new TaskRunMonitorForm(tTaskRunInfo);
                    frm.ShowDialog();
                    frm.Dispose();
                    return;
                }
                else
                {
                    hashTaskRunInfoStruct.Remove(strTaskID);
                }
            }

            frm = new TaskRunMonitorForm();
            frm.toolTaskName.Text = lsvTaskList.SelectedItems[0].Text;
            CTaskExecuteEngine opTask = new CTaskExecuteEngine(strTaskID, this.opDB);
            // BeginExecute(true) is the immediate run also used by remote Start commands, while
            // the schedule tick passes false.
            opTask.BeginExecute(true);

            //记录到全局变量,界面上只反馈本机运行情况
            hashTaskRunInfoStruct.Add(strTaskID, opTask.curTaskStruct);

            // The monitor dialog gets the same run structure object that is stored in the table,
            // so it follows the run just started.
            frm.CurTaskStruct = opTask.curTaskStruct;
            //显示该窗口
            frm.ShowDialog(this);
            frm.Dispose();
            
            // The refresh timer is turned on only after the dialog closes, so the list shows the
            // running state from the next 3000 ms tick.
            this.timerRefresh.Enabled = true;
        }

        #endregion

        #region === 运行方式选择 === 
        //运行方式选择
        private void tooTaskRunSel_ButtonClick(object sender, EventArgs e)
        {
            tooTaskRunSel.ShowDropDown();            
        }

        //停止自动运行 
        private void toolStop_Click(object sender, EventArgs e)
        {
            // Stops scheduling and sets ForceStop on every recorded run with live threads; ended
            // runs are left alone. Entries stay in hashTaskRunInfoStruct, and the refresh tick
            // re-enables the run selector once no entry reports RunEnded false.
            toolUnit.Text = "";
            //不再让自动执行任务
            this.timer_AutoRun.Enabled = false;
            //标识停止运行
            toolStop.Enabled = false;
            // Checked keeps the button shown as pressed until the refresh tick clears it on
            // shutdown.
            toolStop.Checked = true;
            //强制所有运行线程必须中止
            foreach (CTaskRunInfoStruct curRunInfoStruct in hashTaskRunInfoStruct.Values)
            {
                if (curRunInfoStruct.curRunState.ReadThreadCount > 0 || curRunInfoStruct.curRunState.UpdateThreadCount > 0)
                {
                    curRunInfoStruct.curRunState.ForceStop = true;
                    curRunInfoStruct.logInfo.WriteLog(ExecErrType.InfoTip, "系统任务被强制停止运行.");
                }
            }
        }

        //自动顺序执行
        private void toolBeginAutoRun_Click(object sender, EventArgs e)
        {            
            //当系统未正式授权时,这里禁止.
            if (FunctionLimited == true)
            {
                // FunctionLimited is checked on every click, including the call from
                // MainForm_Shown.
                MyMethod.ShowMessage(this, "系统未授权,定时器不能被开启....");
                return;
            }
            toolUnit.Text = "任务调度运行中...";
            //禁止任务选择执行
            tooTaskRunSel.Enabled = false;
            toolStop.Enabled = true;
            this.timer_AutoRun.Enabled = true;
            //只要开启该功能，则必须把Refresh界面的时钟开启
            this.timerRefresh.Enabled = true;
        }

        //自动运行事件
        private void timer_AutoRun_Tick(object sender, EventArgs e)
        {
            // Each 60000 ms tick walks the whole list and starts a run for every non-manual task
            // with no run in progress. A task whose last run has RunEnded set gets a new run, and
            // one still running is skipped. The task's cycle is not checked here; each such task
            // is handed to BeginExecute(false) on every tick after its last run ends.
            toolUnit.Text = "任务调度运行中...";
            RefreshCount = RefreshCount + 1;
            //循环查找要执行的任务
            foreach (ListViewItem li in lsvTaskList.Items)
            {
                //手动执行的任务不参与自动调度
                if (li.SubItems[3].Text == "手动执行")
                {
                    continue;
                }
                DataRow dr = (DataRow)(li.Tag);
                string strTaskID = dr["TaskID"].ToString();
                //加入恢复标识
                if (hashTaskRunInfoStruct.Contains(strTaskID))
                {
                    CTaskRunInfoStruct tTaskRunInfo = (CTaskRunInfoStruct)(hashTaskRunInfoStruct[strTaskID]);
                    //判断是否用户强制停止 还是自动停止
                    if (tTaskRunInfo.curRunState.RunEnded)
                    {
                        hashTaskRunInfoStruct.Remove(strTaskID);
                    }
                    else
                    {
                        continue;
                    }
                }              

                //执行数据迁移任务
                CTaskExecuteEngine opTask = new CTaskExecuteEngine(strTaskID, this.opDB);
                // The engine's run structure is stored right after BeginExecute, so the next
                // schedule tick and the refresh tick can see it.
                opTask.BeginExecute(false);

                //记录到全局变量,界面上只反馈本机运行情况
                hashTaskRunInfoStruct.Add(strTaskID, opTask.curTaskStruct);   
            }
        }

        //刷新显示
        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            //判断窗口是否关闭
            if (!this.Visible) return;
            // While the window is hidden in the tray the tick returns at once, so nothing is
            // repainted and the timer is not shut down until the window is shown again. Otherwise
            // each item is redrawn from its entry in hashTaskRunInfoStruct.
            bool blHit = false;
            this.lsvTaskList.BeginUpdate();
            //循环查找已执行完成和正在执行的任务
            foreach (ListViewItem li in lsvTaskList.Items)
            {                
                DataRow dr = (DataRow)(li.Tag);
                string strTaskID = dr["TaskID"].ToString();
                //判断该任务是否存在,如果存在则绘制
                if (hashTaskRunInfoStruct.Contains(strTaskID))
                {
                    try
                    {
                        CTaskRunInfoStruct tTaskRunInfo = (CTaskRunInfoStruct)(hashTaskRunInfoStruct[strTaskID]);
                        //判断是否用户强制停止 还是自动停止
                        if (tTaskRunInfo.curRunState.RunEnded)
                        {
                            // The completed-state text is written once per run; checking the image
                            // and the end time avoids rewriting it every 3000 ms tick.
                            string strEndTime = tTaskRunInfo.curRunState.TaskEndTime.ToString("yyyy-MM-dd HH:mm:ss");
                            if (li.ImageIndex != 2 || li.SubItems[1].Text != strEndTime)
                            {
                                //用图片表示完成并且要显示完成时间
                                li.ImageIndex = 2;
                                // Column 1 now holds the run's own end time in place of the value
                                // loaded from ETL_TaskRunLog, and column 2 loses the running text.
                                li.SubItems[1].Text = strEndTime;
                                li.SubItems[2].Text = "";
                            }
                        }
                        else
                        {
                            // blHit records that at least one run is still active, which keeps the
                            // refresh timer alive below.
                            li.ImageIndex = 1;
                            li.SubItems[2].Text = "正在执行.";
                            blHit = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Non-manual tasks with no entry go back to image 0; manual tasks keep image 7
                    // from FillTaskListView.
                    if (li.SubItems[3].Text != "手动执行") li.ImageIndex = 0;
                }
            }
            this.lsvTaskList.EndUpdate();

            //当没有任务执行时,需要停止定时器的执行
            if (blHit == false)
            {
                // The refresh timer stops only when no run is active and the schedule is off;
                // while timer_AutoRun is on it keeps ticking between scheduled runs.
                if (timer_AutoRun.Enabled == false)
                { 
                    this.tooTaskRunSel.Enabled = true;
                    toolStop.Checked = false;
                    this.timerRefresh.Enabled = false;
                    toolStop.Enabled = false;
                    // Finished items lose their image 2 here, so that mark lasts only until the
                    // refresh timer shuts down, while the end time in column 1 stays.
                    foreach (ListViewItem li in lsvTaskList.Items)
                    {
                        if (li.SubItems[3].Text != "手动执行") li.ImageIndex = 0;
                    }
                }
            }
        }

        //双击运行
        private void lsvTaskList_DoubleClick(object sender, EventArgs e)
        {
            // Opens the edit wizard when the task has no entry or its entry has both thread counts
            // at zero, and the monitor window for a run with live threads.
            if (lsvTaskList.SelectedItems.Count == 0)
            {
                return;
            }
            DataRow dr = (DataRow)(lsvTaskList.SelectedItems[0].Tag);
            string strTaskID = dr["TaskID"].ToString();
            //判断是否有正在运行的线程执行,如果没有就编辑任务,否则就显示已运行的任务情况
            if (!hashTaskRunInfoStruct.Contains(strTaskID))
            {
                btnTaskEdit_Click(null, null);
            }
            else
            {
                CTaskRunInfoStruct tTaskRunInfo = (CTaskRunInfoStruct)(hashTaskRunInfoStruct[strTaskID]);
                //判断是否用户强制停止 还是自动停止
                if (tTaskRunInfo.curRunState.ReadThreadCount == 0 && tTaskRunInfo.curRunState.UpdateThreadCount == 0)
                {
                    btnTaskEdit_Click(null, null);
                }
                else
                {
                    TaskRunMonitorForm frm = new TaskRunMonitorForm(tTaskRunInfo);
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
        }
        #endregion

        #region === 创建Remoting ===

        //配置Remoting调用
        private void toolRemotingConfig_Click(object sender, EventArgs e)
        {
            RemotingConfigForm frm = new RemotingConfigForm();
            //如果系统名称没有初始化,则用主界面名称
            if (string.IsNullOrEmpty(frm.txtSysName.Text))
            {
                // The dialog's name field is filled from the window title only when the dialog did
                // not already hold a name.
                frm.txtSysName.Text = this.Text;
            }
            frm.ShowDialog(this);
            if (frm.DialogResult == DialogResult.OK)
            {
                // The title is rebuilt from the entered name plus the version suffix, which also
                // drops any authorization text that opRegCheck_RegCheckOver appended.
                this.Text = frm.txtSysName.Text;
                //附加版本信息
                this.Text = this.Text + "  Ver:" + Application.ProductVersion.ToString();
                if (!string.IsNullOrEmpty(this.Text))
                {
                    notifyIcon1.Text = this.Text;
                }

                // Checked restarts the socket server through configSys, stopping an existing one
                // first; unchecked stops it. configSys reads EnRemoting and Port again from
                // opConfig, not from the dialog's controls.
                if (frm.chkEnRemoting.Checked == true)
                {
                    //没有创建则重新创建
                    if (opSocket == null)
                    {
                        configSys();
                    }//创建则关闭重建
                    else
                    {
                        opSocket.Stop();
                        configSys();
                    }
                }
                else
                {
                    //有创建则关闭
                    if (opSocket != null)
                    {
                        opSocket.Stop();
                    }
                }
            }
            frm.Dispose();
        }
        private void configSys()
        {
            // A server is created and started only when EnRemoting is 1 and Port parses as an int.
            // A port such as abc makes int.Parse throw, a message is shown, and no server is
            // created.
            string strEnRemoting = opConfig.GetStartConfigFileItem("EnRemoting");
            if (strEnRemoting != "1")
            {
                return;
            }
            string strPort = opConfig.GetStartConfigFileItem("Port");
            int m_iPort = 8080;
            try
            {
                m_iPort = int.Parse(strPort);
            }
            catch(Exception)
            {
                MyMethod.ShowMessage(this, "远程通讯端口不正确,系统使用8080端口开启远程操作..");
                return;
            }

            // The server receives the same DataTable and Hashtable instances this form uses, so
            // remote commands see the tasks the form loaded and the runs it recorded.
            opSocket = new CSocketServer(m_iPort, this.opDB, dtTaskList, hashTaskRunInfoStruct);
            // Commands raised by the server arrive through OpSocket_TaskRemotingCommandChanged,
            // which moves them onto the UI thread.
            opSocket.TaskRemotingCommandChanged += new CSocketServer.TaskRemotingCommandHandle(OpSocket_TaskRemotingCommandChanged);
            //开启远程
            opSocket.start();
        }

        #endregion

        #region === 字符集修复对话 ===
        //系统升级字符集修复工具
        private void menuchartSetRepair_Click(object sender, EventArgs e)
        {
            CharacterSetCorrectForm frm = new CharacterSetCorrectForm();
            frm.ShowDialog(this);
            frm.Dispose();
        }
        #endregion

        #region === 系统工具 ===
        //系统工具
        private void toolTools_ButtonClick(object sender, EventArgs e)
        {
            toolTools.ShowDropDown();
        }

        //系统测试demo 
        private void menuTest_Click(object sender, EventArgs e)
        {
            TestForm frm = new TestForm(opDB);
            frm.ShowDialog(this);
            frm.Dispose();
        }
        #endregion      

        #region === 系统服务安装 ===
        //系统服务设置
        private void toolSevice_ButtonClick(object sender, EventArgs e)
        {
            toolSevice.ShowDropDown();
        }
        //开启服务
        private void menu_RegService_Click(object sender, EventArgs e)
        {            
            try
            {
                // On success the menus are set as if the service were running, with only stop and
                // uninstall enabled; any exception shows its message and leaves the menus
                // unchanged.
                InastalService.InstallServiceFunction(stateSaver, ServerExePath);
                menu_RegService.Enabled = false;
                menu_DelService.Enabled = true;
                menu_StarService.Enabled = false;
                menu_StopSevice.Enabled = true;
            }
            catch (Exception error)
            {
                MyMethod.ShowMessage(this, "服务注册出错:" + error.Message);
            }
        }
        //启动服务
        private void menu_StarService_Click(object sender, EventArgs e)
        {
            try
            {
                ServiceController servicecontroller = new ServiceController(servername);
                // Start is called only from Stopped or StopPending, and Refresh updates the cached
                // Status. From any other status the menus are still switched to the running
                // layout.
                if (servicecontroller.Status.Equals(ServiceControllerStatus.Stopped) || servicecontroller.Status.Equals(ServiceControllerStatus.StopPending))
                {
                   
                    servicecontroller.Start();
                    servicecontroller.Refresh();
                }
                menu_StarService.Enabled = false;
                menu_StopSevice.Enabled = true;
            }
            catch (Exception error)
            {
                MyMethod.ShowMessage(this, "服务注册出错:" + error.Message);
            }
        }
        //停止服务
        private void menu_StopSevice_Click(object sender, EventArgs e)
        {
            //弹出确认窗口
            if (MessageBox.Show(this, "是否要停止系统服务", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
            {
                try
                {
                    ServiceController servicecontroller = new ServiceController(servername);
                    // Stop is sent only when the status is Running; the menus switch to the
                    // stopped layout whenever no exception is thrown.
                    if (servicecontroller.Status.Equals(ServiceControllerStatus.Running))
                    {
                        servicecontroller.Stop();
                        servicecontroller.Refresh();
                    }
                    menu_StarService.Enabled = true;
                    menu_StopSevice.Enabled = false;
                }
                catch (Exception error)
                {
                    MyMethod.ShowMessage(this, "服务注册出错:" + error.Message);
                }
            }
        }
        //卸载服务
        private void menu_DelService_Click(object sender, EventArgs e)
        {
            //弹出确认窗口
            if (MessageBox.Show(this, "是否要卸载系统服务", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
            {
                try
                {
                    //卸载系统服务
                    InastalService.UnInstallService(ServerExePath);
                    // After uninstalling, only the register item stays enabled, the same layout
                    // InitServiceStatu uses when the service is missing.
                    menu_RegService.Enabled = true;
                    menu_DelService.Enabled = false;
                    menu_StarService.Enabled = false;
                    menu_StopSevice.Enabled = false;
                }
                catch (Exception error)
                {
                    MyMethod.ShowMessage(this, "服务注册出错:" + error.Message);
                }
            }

        }
        //初始化服务
        private void InitServiceStatu()
        { 
            //初始化服务管理器
            InastalService = new InstallService(servername,Application.StartupPath);
            //设置服务显示&管理状态
            if (InastalService.ServiceIsExisted())
            {
                // A missing service enables only register; an installed and Running service
                // enables stop and uninstall; an installed service in any other status enables
                // only start.
                menu_RegService.Enabled = false;
                ServiceController servicecontroller = new ServiceController(servername);
                if (servicecontroller.Status.Equals(ServiceControllerStatus.Running))
                {
                    menu_DelService.Enabled = true;
                    menu_StarService.Enabled = false;
                    menu_StopSevice.Enabled = true;
                }
                else
                {
                    menu_DelService.Enabled = false;
                    menu_StarService.Enabled = true;
                    menu_StopSevice.Enabled = false;
                }
            }
            else
            { 
                menu_RegService.Enabled = true;
                menu_DelService.Enabled = false;
                menu_StarService.Enabled = false;
                menu_StopSevice.Enabled = false;
            }
        }
        #endregion

        #region === 授权注册 ===
        //系统注册
        private void toolAppReg_Click(object sender, EventArgs e)
        {
            //直接调用离线注册窗口 
            OffLineRegForm frm = new OffLineRegForm();
            frm.ShowDialog(this);
            frm.Dispose();
        }
        //定时注册检查操作
        private void timer_CheckReg_Tick(object sender, EventArgs e)
        {
            // The tick only turns the timer off, so it fires once after MainForm_Shown enables it.
            this.timer_CheckReg.Enabled = false;
        }

        //当验证结束后,由该事件处理验证结果
        private void opRegCheck_RegCheckOver(object sender, EventArgs e)
        {
            // The EventArgs must be a RegCheckOverEventArgs, or the cast throws
            // InvalidCastException. The authorization text is appended to whatever the title
            // holds, so each call adds another suffix.
            RegCheckOverEventArgs t = (RegCheckOverEventArgs)e;
            //获取系统信息 
            curRegInfoStruct = t.curRegInfoStruct;

            //附加初始化子系统的 授权状态信息
            this.Text = this.Text+ "    授权:" + t.VerInfo;
            toolUnit.Text = t.HitInfo;
            //当系统正式授权时不显示授权状态
            if (t.NeedLockSystem == true)
            {
                // NeedLockSystem true shows the error and disables running and adding tasks;
                // otherwise ErrInfo is shown only when it is non-empty.
                MyMethod.ShowMessage(this, t.ErrInfo);
                //停止任务运算
                tooTaskRunSel.Enabled = false;
                btnTaskAdd.Enabled = false;                
            }
            else
            {
                if (!string.IsNullOrEmpty(t.ErrInfo))
                {
                    MyMethod.ShowMessage(this, t.ErrInfo);
                }
            }
        }
        #endregion

        #region === 接受远程调用 ===
        //当远程命令到达后,系统处理
        private void OpSocket_TaskRemotingCommandChanged(object sender, TaskOpEventArgs e)
        {
            //命令在Socket线程到达,转到窗口线程执行(界面定时器只在窗口线程运行)
            if (this.InvokeRequired) { this.BeginInvoke(new CSocketServer.TaskRemotingCommandHandle(OpSocket_TaskRemotingCommandChanged), sender, e); return; }
            // Runs on the UI thread after the BeginInvoke above; command types other than Start
            // and Stop are ignored.
            string strTaskID = e.strTaskID;
            switch (e.curTaskOpType)
            {
                case TaskOPType.Start:
                    {
                        StartTask(strTaskID);
                        break;
                    }
                case TaskOPType.Stop:
                    {
                        StopTask(strTaskID);
                        break;
                    }
            }
        }

        //启动一个任务的运行
        private void StartTask(string strTaskID)
        {
            //强制执行任何是否有存活线程，如果有则强制停止后再执行
            if (hashTaskRunInfoStruct.Contains(strTaskID))
            {
                // Works like toolHandRun_Click without the monitor window. A task with live read
                // or update threads keeps running and the Start command is dropped; an entry with
                // both counts at zero is removed so the Add below does not hit a duplicate key.
                CTaskRunInfoStruct tTaskRunInfo = (CTaskRunInfoStruct)(hashTaskRunInfoStruct[strTaskID]);
                //判断是否用户强制停止 还是自动停止
                if (tTaskRunInfo.curRunState.ReadThreadCount > 0 || tTaskRunInfo.curRunState.UpdateThreadCount > 0)
                {
                    return;
                }
                else
                {
                    hashTaskRunInfoStruct.Remove(strTaskID);
                }
            }
            //执行数据迁移任务
            CTaskExecuteEngine opTask = new CTaskExecuteEngine(strTaskID, this.opDB);
            //立即执行一次 相当于外部传入一条立即执行的命令
            opTask.BeginExecute(true);
            //记录到全局变量,界面上只反馈本机运行情况
            hashTaskRunInfoStruct.Add(strTaskID, opTask.curTaskStruct);
            // Timer.Start also sets Enabled to true, so the refresh timer is running after these
            // two lines and the list tracks the remote run from the next tick.
            if (this.timerRefresh.Enabled == false) this.timerRefresh.Enabled = true;
            this.timerRefresh.Start();
        }

        //强制停止一个任务的运行
        private void StopTask(string strTaskID)
        {
            //找到这个运行中的任务
            if (hashTaskRunInfoStruct.Contains(strTaskID))
            {
                // An unknown TaskID is ignored. Unlike toolStop_Click, the flag is set whatever
                // the thread counts are, no log line is written, and the entry stays in the table.
                CTaskRunInfoStruct tTaskRunInfo = (CTaskRunInfoStruct)(hashTaskRunInfoStruct[strTaskID]);
                //判断是否用户强制停止
                tTaskRunInfo.curRunState.ForceStop = true;
            }
        }
        #endregion
    }
}
