/*
 * Runs a five-step wizard that creates or edits a task configuration. It shows one step panel at a
 * time and copies each step's input into the shared TaskConfigStructInfo before moving on. intStep
 * holds the visible step, and maxStep is the furthest step the user may jump to by clicking the
 * guide-image panels; a new task starts with 2, an existing one with 5. When the form is first
 * shown, a background worker loads or initialises the configuration, and the step controls are
 * bound only if that succeeds. On step 5 the Next button saves through a second worker, and the
 * run button saves and then starts the task engine, locking navigation until the run reports it is
 * over.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using ETLWebInterface;

namespace SyveNia
{
    public partial class TaskGuideConfigForm : BaseForm
    {
        /// <summary>
        /// A DBAccess built in the constructor from the caller's database kind and connection
        /// string; it is passed to the step controls in BindControl, to the loader and saver, and
        /// to the execution engine.
        /// </summary>
        private DBAccess dbOP = null;
        /// <summary>
        /// ID of the task being edited, or a freshly generated ID for a new task.
        /// </summary>
        private string strTaskID = "";
        /// <summary>
        /// Shared error channel: the load and save paths write into it, and callers treat an empty
        /// value as success.
        /// </summary>
        private string strErrMsg = "";
        private ProgressForm frmProgress = null;

        private TaskSaveAndLoad opTask = null;
        private bool IsNewTask = false;

        /// <summary>
        /// Current step, 1 to 5; it selects the panel, the check and the data copy.
        /// </summary>
        private int intStep = 1;
        /// <summary>
        /// Furthest step reachable from the guide image, raised as the user advances.
        /// </summary>
        private int maxStep = 2;

        public TaskGuideConfigForm(DBAccess dbOP,string strTaskID="")
        {
            InitializeComponent();

            // A new DBAccess object is built rather than keeping the caller's instance.
            this.dbOP = new DBAccess(dbOP.curDBKind, dbOP.ConnStr);
            this.strTaskID = strTaskID;

            if (string.IsNullOrEmpty(strTaskID))
            {
                // A new task gets its ID here; InitTaskConfigInfo later stamps it into the
                // configuration.
                this.strTaskID = TeldeZa.MyMethod.GetGUID();
                IsNewTask = true;
            }
            else//修改状态
            {
                // When editing, every step is reachable from the guide image at once.
                maxStep = 5;

            }

            // Hooks controls inside the run-cycle step so this form can start or stop a run and
            // unlock navigation when the run ends.
            ucTaskRunCycleConfig.btnAtonceRun.Click += new EventHandler(btnAtonceRun_Click);
            ucTaskRunCycleConfig.ucTaskRunState.OnTaskRunOver += new UCTaskRunState.TaskRunOverHandler(ucTaskRunState_OnTaskRunOver);
       
        }


        /// <summary>
        /// Shows step 1 first, then loads in the background; the completed handler closes the
        /// progress dialog.
        /// </summary>
        private void TaskGuideConfigForm_Shown(object sender, EventArgs e)
        {
            ShowConfigControl();

            frmProgress = new ProgressForm("正在读取任务信息,请稍等...");
            frmProgress.Show(this);
            bgwInitDataTable.RunWorkerAsync();         
        }

        private void TaskGuideConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Hides every step panel, resets Prev and the Next text, then shows only the panel for
        /// intStep. Step 1 disables Prev. Step 5 renames Next to "保存", and btnNext_Click compares
        /// against that text to decide whether to save. Steps 2 to 5 reassign TaskConfigStructInfo
        /// to their control each time they are entered, so each one sees the current shared object.
        /// </summary>
        private void ShowConfigControl()
        {
            labelHit.Visible=false;
            palStep1.Visible = false;
            palStep2.Visible = false;
            palStep3.Visible = false;
            palStep4.Visible = false;
            palStep5.Visible = false;

            btnPre.Enabled = true;
            btnNext.Text = "下一步";

            switch (intStep)
            {
                case 1:
                    {
                        ConfigShowControlState(palStep1);

                        btnPre.Enabled = false;

                        palGuidePic.BackgroundImage = global::SyveNia.Properties.Resources.Step1;

                        break;
                    }
                case 2:
                    {
                        ConfigShowControlState(palStep2);

                        palGuidePic.BackgroundImage = global::SyveNia.Properties.Resources.Step2;

                        ucSourceDBConfig.TaskConfigStructInfo = TaskConfigStructInfo;

                        break;
                    }
                case 3:
                    {
                        ConfigShowControlState(palStep3);

                        palGuidePic.BackgroundImage = global::SyveNia.Properties.Resources.Step3;

                        ucTargetDBConfig.TaskConfigStructInfo = TaskConfigStructInfo;

                        break;
                    }
                case 4:
                    {
                        ConfigShowControlState(palStep4);

                        palGuidePic.BackgroundImage = global::SyveNia.Properties.Resources.Step4;

                        ucSelTableList.TaskConfigStructInfo = TaskConfigStructInfo;
                        labelHit.Visible = true;
                        break;
                    }
                case 5:
                    {
                        ConfigShowControlState(palStep5);

                        palGuidePic.BackgroundImage = global::SyveNia.Properties.Resources.Step5;

                        ucTaskRunCycleConfig.TaskConfigStructInfo = TaskConfigStructInfo;

                        btnNext.Text = "保存";

                        break;
                    }
            }
            
        }

        /// <summary>
        /// Puts the chosen panel at fixed bounds, so every step occupies the same area whatever its
        /// designer position.
        /// </summary>
        private void ConfigShowControlState(Panel palCur)
        {
            palCur.Visible=true;
            palCur.Top=88;
            palCur.Left=21;
            palCur.Width = 929;
            palCur.Height = 382;

        }

        /// <summary>
        /// Invalid input keeps the user on the current step, and valid input is copied into the
        /// configuration before any navigation or save.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if(CheckUserInput()) UpdateToDataTable();
            else return;

            if (btnNext.Text == "保存")
            {
                // Save returns only once the worker has finished, so strErrMsg is final here; on
                // an error the dialog stays open.
                Save();
                if (!string.IsNullOrEmpty(strErrMsg))
                {
                    TeldeZa.MyMethod.ShowMessage(this, strErrMsg); return;
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // For a new task, going from step 2 to 3 makes intStep 3, which is greater than 2,
                // so maxStep becomes 3.
                intStep++;
                if (intStep > maxStep)
                {
                    maxStep = intStep;
                }
                ShowConfigControl();
            }
        }

        /// <summary>
        /// Moves back without checking or copying the current step's input. Prev is disabled on
        /// step 1, so this never goes below 1.
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            intStep--;
            ShowConfigControl();
        }

        /// <summary>
        /// Only steps 1 to 3 validate; steps 4 and 5 always pass.
        /// </summary>
        private bool CheckUserInput()
        {
            bool blnCheck=true;
            switch (intStep)
            {
                case 1:
                    {
                        blnCheck = ucTaskBaseInfo.Check();
                        break;
                    }
                case 2:
                    {
                        blnCheck = ucSourceDBConfig.Check();
                        break;
                    }
                case 3:
                    {
                        blnCheck = ucTargetDBConfig.Check();
                        break;
                    }
                case 4:
                    {
                        break;
                    }
                case 5:
                    {
                        break;
                    }
            }

            return blnCheck;
        }

        /// <summary>
        /// Each step control writes its edited values back into its bound configuration object.
        /// </summary>
        private void UpdateToDataTable()
        {
            switch (intStep)
            {
                case 1:
                    {
                        ucTaskBaseInfo.UpdateData();
                        break;
                    }
                case 2:
                    {
                        ucSourceDBConfig.UpdateData();
                        break;
                    }
                case 3:
                    {
                        ucTargetDBConfig.UpdateData();
                        break;
                    }
                case 4:
                    {
                        ucSelTableList.UpdateData();
                        break;
                    }
                case 5:
                    {
                        ucTaskRunCycleConfig.UpdateData();
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs only after a successful load. The table-list step gets database access here, but
        /// its configuration only when step 4 is shown.
        /// </summary>
        private void BindControl()
        {
            ucTaskBaseInfo.TaskConfigStructInfo = TaskConfigStructInfo;
            ucSourceDBConfig.TaskConfigStructInfo = TaskConfigStructInfo;
            ucSourceDBConfig.dbOp = dbOP;
            ucTargetDBConfig.TaskConfigStructInfo = TaskConfigStructInfo;
            ucTargetDBConfig.dbOp = dbOP;
            ucTaskRunCycleConfig.TaskConfigStructInfo = TaskConfigStructInfo;
            ucTaskRunCycleConfig.TaskConfigStructInfo = TaskConfigStructInfo;

            ucSelTableList.opDB = dbOP;
        }

        /// <summary>
        /// Each guide panel first checks and copies the current step, just like Next, and returns
        /// without moving if the check fails.
        /// </summary>
        private void panCurson1_Click(object sender, EventArgs e)
        {
            if (CheckUserInput()) UpdateToDataTable();
            else return;

            intStep = 1;
            ShowConfigControl();

            
        }

        /// <summary>
        /// Step 2 is always reachable, and visiting it unlocks step 3.
        /// </summary>
        private void panCurson2_Click(object sender, EventArgs e)
        {
            if (CheckUserInput()) UpdateToDataTable();
            else return;

            intStep = 2;
            if (maxStep < 3) maxStep = 3;

            ShowConfigControl();
        }

        /// <summary>
        /// Step 3 needs maxStep of at least 3. For a new task that has only reached step 2 through
        /// Next, maxStep is still 2, so this shows a message; clicking the step 2 panel first
        /// raises it to 3.
        /// </summary>
        private void panCurson3_Click(object sender, EventArgs e)
        {
            if (CheckUserInput()) UpdateToDataTable();
            else return;

            if (maxStep < 3)
            {
                TeldeZa.MyMethod.ShowMessage(this, "请依次查看配置项");
            }
            else
            {
                intStep = 3;
                if (maxStep < 4) maxStep = 4;

                ShowConfigControl();
            }
        }

        /// <summary>
        /// Same rule for step 4: maxStep of at least 4 is needed, and visiting unlocks step 5.
        /// </summary>
        private void panCurson4_Click(object sender, EventArgs e)
        {
            if (CheckUserInput()) UpdateToDataTable();
            else return;

            if (maxStep < 4)
            {
                TeldeZa.MyMethod.ShowMessage(this, "请依次查看配置项");
            }
            else
            {
                intStep = 4;
                if (maxStep < 5) maxStep = 5;

                ShowConfigControl(); 
            }
        }

        /// <summary>
        /// Same rule for step 5; maxStep is raised to 6.
        /// </summary>
        private void panCurson5_Click(object sender, EventArgs e)
        {
            if (CheckUserInput()) UpdateToDataTable();
            else return;

            if (maxStep < 5)
            {
                TeldeZa.MyMethod.ShowMessage(this, "请依次查看配置项");
            }
            else 
            {
                intStep = 5;
                if (maxStep < 6) maxStep = 6;

                ShowConfigControl();
            }
        }

        /// <summary>
        /// Runs on a worker thread and reports problems through strErrMsg or the worker's Error.
        /// </summary>
        private void bgwInitDataTable_DoWork(object sender, DoWorkEventArgs e)
        {
            InitTaskConfigInfo();
        }

        /// <summary>
        /// An existing task replaces TaskConfigStructInfo with the loaded object. A new task keeps
        /// the current object and only sets its task ID.
        /// </summary>
        private void InitTaskConfigInfo()
        {
            opTask = new TaskSaveAndLoad(dbOP);
            strErrMsg = "";
            if (!IsNewTask)
            {  
                TaskConfigStructInfo = opTask.GetTaskConfigInfo(strTaskID, ref strErrMsg);
            }
            else
            {
                TaskConfigStructInfo.TaskBaseInfoConfig.TaskID = strTaskID;
            }
        }

        /// <summary>
        /// Uses the exception message only when the loader set no message of its own. On failure
        /// the step controls are left unbound.
        /// </summary>
        private void bgwInitDataTable_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            frmProgress.Close();
            if (e.Error != null && string.IsNullOrEmpty(strErrMsg)) strErrMsg = e.Error.Message;
            if (string.IsNullOrEmpty(strErrMsg) )
            {
                BindControl();
            }
            else 
            {
                TeldeZa.MyMethod.ShowMessage(this, strErrMsg);
            }
        }

        /// <summary>
        /// Writes the whole configuration for all steps in one call.
        /// </summary>
        private void bgwUpdateDataTable_DoWork(object sender, DoWorkEventArgs e)
        {
            opTask.UpdateTaskInfo(TaskConfigStructInfo, ref strErrMsg);
        }

        /// <summary>
        /// Passes any exception text into strErrMsg so Save's caller can report it.
        /// </summary>
        private void bgwUpdateDataTable_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            frmProgress.Close();
            if (e.Error != null && string.IsNullOrEmpty(strErrMsg)) strErrMsg = e.Error.Message;
        }

        /// <summary>
        /// Does nothing if a save is already running. Messages are pumped until the worker is done,
        /// which keeps the UI responsive and lets the completed handler run before the caller reads
        /// strErrMsg.
        /// </summary>
        private void Save()
        {
            if (bgwUpdateDataTable.IsBusy) return;

            strErrMsg = "";
            frmProgress = new ProgressForm("正在保存配置信息,请稍等...");
            frmProgress.Show(this);
            bgwUpdateDataTable.RunWorkerAsync();

            while (bgwUpdateDataTable.IsBusy)
            {
                Application.DoEvents();
            }

            frmProgress.Close();
        }

        private void btnAtonceRun_Click(object sender, EventArgs e)
        {
            // The button text selects between start and stop. It becomes "停止任务" after a start, and
            // "立即运行" again when the run is over.
            if (ucTaskRunCycleConfig.btnAtonceRun.Text.Trim() == "立即运行")
            {
                // Copies and saves step 5 before starting, so the engine runs what was just
                // entered.
                UpdateToDataTable();
                Save();

                if (!string.IsNullOrEmpty(strErrMsg))
                {
                    TeldeZa.MyMethod.ShowMessage(this, strErrMsg);
                }
                else
                {
                    ucTaskRunCycleConfig.ShowTaskRunControl();

                    // Gives the engine the saved task's ID; its curTaskStruct is handed to the
                    // state control to display the run.
                    CTaskExecuteEngine eng = new CTaskExecuteEngine(strTaskID,dbOP);
                    eng.BeginExecute(true);
                    ucTaskRunCycleConfig.ucTaskRunState.CurTaskStruct = eng.curTaskStruct;

                    // Navigation stays locked until OnTaskRunOver fires.
                    btnPre.Enabled = false;
                    btnNext.Enabled = false;

                    ucTaskRunCycleConfig.btnAtonceRun.Text = "停止任务";
                    ucTaskRunCycleConfig.btnAtonceRun.ImageIndex = 1;
                }

            }
            else 
            {
                // Requests a forced stop and disables the button until the state control finishes.
                ucTaskRunCycleConfig.ucTaskRunState.ForceStop();
                ucTaskRunCycleConfig.btnAtonceRun.Enabled = false;
            }
        }

        /// <summary>
        /// Raised by the run-state control when the run ends; it restores Prev and Next.
        /// </summary>
        private void ucTaskRunState_OnTaskRunOver(object sender, EventArgs e)
        {
            btnPre.Enabled = true;
            btnNext.Enabled = true;
        }

        /// <summary>
        /// Saves the configuration directly through opTask, on the calling thread, with no progress
        /// dialog.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            opTask.UpdateTaskInfo(TaskConfigStructInfo, ref strErrMsg);
        }



    }
}
