/*
 * Lets the user choose which source tables a task copies and how each one maps to a target table,
 * keeping every choice in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList. InitUI
 * sets control states from the source type, target type and task type. It opens database access at
 * most once through InitDBAccessObject and fills lvwSelDataTableList with one row per
 * TableMapping, with the mapping object kept in the row's Tag. Toolbar buttons and picture tiles
 * open modal dialogs that edit either the whole task config or the mapping in the selected row.
 * Most of them call InitUI after an OK result, so the list is rebuilt from the changed config.
 * UpdateData writes the auto-create radio back into TaskDBAdvanceConfig, and InitUI reads it again
 * on the next pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LANBEREX.ETLDatabaseService;

using LorlaLio.DBAccess;

using TeldeZa;

using ETLWebInterface;

namespace SyveNia
{
    public partial class UCSelTableList : SyveNia.UCBaseGuideControl
    {
        /// <summary>
        /// Matcher rebuilt by InitUI from the current task config and both access objects;
        /// InitMatchState is run on it each time the list is refilled for a DB target.
        /// </summary>
        AutoMapTableAndField opAutoMathc = null;
        /// <summary>
        /// Handed on to the field config form and the import form; this class itself only passes it
        /// along.
        /// </summary>
        public  LorlaLio.DBAccess.DBAccess opDB = null;
        /// <summary>
        /// Source and target access objects are created only inside InitDBAccess; once either is
        /// non-null, InitDBAccessObject returns at once, so every later dialog reuses the same
        /// objects.
        /// </summary>
        private LorlaLio.DBAccess.DBAccess dbAccessSourceDB = null;
        /// <summary>
        /// Stays null when the target is neither DB nor File, or when the connection attempt threw.
        /// </summary>
        private LorlaLio.DBAccess.DBAccess dbAccessTargetDB = null;
        /// <summary>
        /// Progress window shown while connections open; it has to exist before the worker starts,
        /// because InitDBAccess sets its title.
        /// </summary>
        private ProgressForm formProgress = null;

        /// <summary>
        /// Both flags start false and change only in InitDBAccess: true for a database that
        /// connected within its time limit or for a file path that exists. They gate adding tables
        /// and are passed to the field config form.
        /// </summary>
        private bool TargetDBEnable = false;
        private bool SourceDBEnable = false;
        public UCSelTableList()
        {
            InitializeComponent();

            // The advanced panel starts hidden; btnTableAdvance_Click and InitUI show it later.
            pnlTableAdvance.Visible = false;
        }

        private void btnTableAdvance_Click(object sender, EventArgs e)
        {
            // The button's checked state drives the panel's visibility, so each click flips both;
            // for example, an unchecked button becomes checked and the panel appears.
            btnTableAdvance.Checked = !btnTableAdvance.Checked;
            pnlTableAdvance.Visible = btnTableAdvance.Checked;
            // BringToFront keeps the right-docked panel drawn above the fill-docked list.
            pnlTableAdvance.BringToFront();
        }

        /// <summary>
        /// Everything here is set again on each call: button states, panel visibility, list
        /// contents and the radio. That is why dialogs that change the config call it to refresh.
        /// </summary>
        public override void InitUI()
        {
            //处理数据源
            if (this.TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.DB ||
                this.TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.File)
            {
                

                // For DB or File sources all editing tools start enabled with the advanced panel
                // closed; the target check below may switch some of them off again.
                btnFieldConfig.Enabled = true;
                btnAddTable.Enabled = true;
                this.btn_AutoMapping.Enabled = true;
                btnDel.Enabled = true;
                this.toolImportFromOtherTask.Enabled = true;
                pnlAdvanceBtn.Enabled = true;
                btnTableAdvance.Checked = false;
                pnlTableAdvance.Visible = false;


                
                if (this.TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.File)
                {
                    radAutoCreateTable.Checked = true;

                }


                // The info panel is only shown in the branch for other source types.
                this.panelInfo.Visible = false;



                if (this.TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.DB)
                {
                    // Connections are opened before the matcher is built; if opening threw, the
                    // null fields are passed to it as they are.
                    InitDBAccessObject();
                    opAutoMathc = new AutoMapTableAndField(this.TaskConfigStructInfo, dbAccessSourceDB, dbAccessTargetDB);
                    
                    // Runs before FillUserSelTableList, because the grouping there reads each
                    // mapping's TableMatchStateInfo.
                    opAutoMathc.InitMatchState();//初始化匹配方式.

                    FillUserSelTableList();//填充表
                }
                else //目标没有指定数据源.
                {
                    // Without a DB target, mapping, field config and import are turned off, and
                    // rows are listed without match groups.
                    this.btn_AutoMapping.Enabled = false;
                    btnFieldConfig.Enabled = false;
                    this.toolImportFromOtherTask.Enabled = false;
                    this.FillNeedlessMatchTableList();//填充表
                }
               
            }
            else //非数据库的情况下.
            {
                // Source is neither DB nor File: all editing is off, the advanced panel is opened
                // and brought forward, and the info panel with a fixed message in labInfo covers
                // the list.
                btnFieldConfig.Enabled = false;
                btnAddTable.Enabled = false;
                this.btn_AutoMapping.Enabled = false;
                btnDel.Enabled = false;
                pnlAdvanceBtn.Enabled = false;
                this.toolImportFromOtherTask.Enabled = false;
                btnTableAdvance.Checked = true;
                pnlTableAdvance.Visible = true;
                pnlTableAdvance.BringToFront();

                this.panelInfo.Visible = true;
                this.labInfo.Text = "当前数据源为文件数据源\r\n不需要进行分表设置";
                this.panelInfo.BringToFront();


            }

            // Runs on every branch, so the stored AutoCreateTableStruct sets the radio last;
            // UpdateData writes it back.
            radAutoCreateTable.Checked = TaskConfigStructInfo.TaskDBAdvanceConfig.AutoCreateTableStruct;
            
            //如果是虚增任务.
            if (this.TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName != TaskType.Normal)
            {
                // Adding virtual tables and table events is only allowed for a Normal task.
                this.picAddVitrulTable.Enabled = false;
                this.labAddVitrulTable.Enabled = false;
                this.labTableEven.Enabled = false;
                this.picTableEven.Enabled = false;
            }
            else
            {
                this.picAddVitrulTable.Enabled = true;
                this.labAddVitrulTable.Enabled = true;
                this.picTableEven.Enabled = true;
                this.labTableEven.Enabled = true;
            }

        }

        private void FillNeedlessMatchTableList()
        {
            // BeginUpdate and EndUpdate stop redraws while every row is rebuilt; Items.Clear means
            // no row from an earlier fill remains.
            lvwSelDataTableList.BeginUpdate();
            lvwSelDataTableList.Items.Clear();

            string strVirtrualSourceTableName = "";

            foreach (var TableMappingConfig in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                ListViewItem lvi = null;
                // Virtual tables go to group VI and show only their title; every other table goes
                // to group NM.
                if (TableMappingConfig.TaskSourceTableConfig.sourceTableType == TableType.VirtualTable)
                {
                    lvi = new ListViewItem(lvwSelDataTableList.Groups["VI"]);
                    lvi.Text = TableMappingConfig.TaskSourceTableConfig.SourseTableTitle; 
                }
                else
                {
                    lvi = new ListViewItem(lvwSelDataTableList.Groups["NM"]);
                    strVirtrualSourceTableName = TableMappingConfig.TaskSourceTableConfig.SourseTableTitle;
                    if (string.IsNullOrEmpty(TableMappingConfig.TaskSourceTableConfig.SourseTableTitle))
                    {
                        // Example: name ORDERS with title Sales shows "ORDERS(Sales)"; a null or
                        // empty title shows just ORDERS.
                        lvi.Text = TableMappingConfig.TaskSourceTableConfig.SourceTableName;
                    }
                    else
                    {
                        lvi.Text = TableMappingConfig.TaskSourceTableConfig.SourceTableName + "(" + TableMappingConfig.TaskSourceTableConfig.SourseTableTitle + ")";
                    }
                }
                


                // There is no target table in this mode, so the second column repeats the source
                // table name.
                lvi.SubItems.Add(TableMappingConfig.TaskSourceTableConfig.SourceTableName);
                // A check mark appears when the source has a query condition, which
                // picTableCondition_Click sets.
                if (string.IsNullOrEmpty(TableMappingConfig.TaskSourceTableConfig.QueryCondtion))
                    lvi.SubItems.Add("");
                else
                    lvi.SubItems.Add("✓");

                // A check mark appears when at least one table event is configured for the
                // mapping.
                if (TableMappingConfig.TaskTableEvenConfig.Count > 0)
                {
                    lvi.SubItems.Add("✓");                    
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                // The Tag holds the TableMapping itself; the field config, delete, condition and
                // event handlers cast it back and edit it in place.
                lvi.Tag = TableMappingConfig;
                // Index 0 of imageList2, the list's SmallImageList, is used for every row.
                lvi.ImageIndex = 0;
                lvwSelDataTableList.Items.Add(lvi);
            }

            lvwSelDataTableList.EndUpdate();
        }

        /// <summary>
        /// Fills the list with target columns and groups each real table by its match state. Group
        /// names come from the designer: NL is matched, WN is partial, LANBEREX is failed, CB is
        /// unmatched.
        /// </summary>
        private void FillUserSelTableList()
        {
            lvwSelDataTableList.BeginUpdate();
            lvwSelDataTableList.Items.Clear();

            foreach (var TableMappingConfig in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                ListViewItem lvi = null;
                if (TableMappingConfig.TaskSourceTableConfig.sourceTableType == TableType.VirtualTable)
                {
                    lvi = new ListViewItem(lvwSelDataTableList.Groups["VI"]);
                    lvi.Text = TableMappingConfig.TaskSourceTableConfig.SourseTableTitle; 
                }
                else
                {
                    // The default case also uses CB, so any state not listed is shown with the
                    // unmatched tables.
                    switch (TableMappingConfig.TableMatchStateInfo)
                    {
                        case TableMatchState.AllMatch:
                            lvi = new ListViewItem(lvwSelDataTableList.Groups["NL"]);
                            break;
                        case TableMatchState.PartialMatch:
                            lvi = new ListViewItem(lvwSelDataTableList.Groups["WN"]);
                            break;
                        case TableMatchState.ErrMatch:
                            lvi = new ListViewItem(lvwSelDataTableList.Groups["LANBEREX"]);
                            break;
                        case TableMatchState.UnMathch:
                            lvi = new ListViewItem(lvwSelDataTableList.Groups["CB"]);
                            break;
                        default:
                            lvi = new ListViewItem(lvwSelDataTableList.Groups["CB"]);
                            break;
                    }
                    if (string.IsNullOrEmpty(TableMappingConfig.TaskSourceTableConfig.SourseTableTitle))
                    {
                        lvi.Text = TableMappingConfig.TaskSourceTableConfig.SourceTableName;
                    }
                    else
                    {
                        lvi.Text = TableMappingConfig.TaskSourceTableConfig.SourceTableName + "(" + TableMappingConfig.TaskSourceTableConfig.SourseTableTitle + ")";
                    }
                }

                // The target column shows the name alone, or name(title) when a title is set,
                // following the same pattern as the source text.
                if (string.IsNullOrEmpty(TableMappingConfig.TaskTargetTableConfig.TargetTableTitle))
                {
                    lvi.SubItems.Add(TableMappingConfig.TaskTargetTableConfig.TargetTableName);
                }
                else
                {
                    lvi.SubItems.Add(TableMappingConfig.TaskTargetTableConfig.TargetTableName + "(" + TableMappingConfig.TaskTargetTableConfig.TargetTableTitle + ")");
                }

                if (string.IsNullOrEmpty(TableMappingConfig.TaskSourceTableConfig.QueryCondtion))
                    lvi.SubItems.Add("");
                else
                    lvi.SubItems.Add("✓");

                if (TableMappingConfig.TaskTableEvenConfig.Count > 0)
                {
                    lvi.SubItems.Add("✓");                    
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                // Disabled mappings stay in the list but are drawn in gray.
                if (!TableMappingConfig.Enable)
                {
                    lvi.ForeColor = Color.Gray;
                    
                }

                lvi.Tag = TableMappingConfig;
                lvi.ImageIndex = 0;
                lvwSelDataTableList.Items.Add(lvi);
            }

            lvwSelDataTableList.EndUpdate();
        }

        /// <summary>
        /// Takes the first selected item of the hidden lvAdvanceBtn list and switches on its
        /// caption; every caption, and an empty selection, ends in a plain return.
        /// </summary>
        private void lvAdvanceBtn_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvAdvanceBtn.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem lvi = this.lvAdvanceBtn.SelectedItems[0];
            switch (lvi.Text)
            {
                case "表配置":
                    {
                        
                        return;
                    }
                case "变量配置":
                    {
                        return;
                    }
                case "数据过滤":
                    {
                        return;
                    }
                case "任务事件":
                    {
                        return;
                    }
                case "表格处理":
                    {
                        return;
                    }
                case "表事件":
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// For a non-DB target it locks the whole toolbar, empties the list and calls
        /// btnTableAdvance_Click. That call toggles, so a hidden panel is shown and a shown one is
        /// hidden.
        /// </summary>
        public void InitUIEx()
        {
            if (TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType != DataSourceType.DB)
            {
                toolEdit.Enabled = false;

                lvwSelDataTableList.Items.Clear();
                btnTableAdvance_Click(null, null);
            }
            // Same radio sync as at the end of InitUI.
            radAutoCreateTable.Checked = TaskConfigStructInfo.TaskDBAdvanceConfig.AutoCreateTableStruct;
            return;
        }

        //自动配置映射
        private void btn_AutoMapping_Click(object sender, EventArgs e)
        {
            // Connects first; the matcher is then a new local instance, separate from the
            // opAutoMathc field.
            InitDBAccessObject();
            AutoMapTableAndField opAutoMathc = new AutoMapTableAndField(this.TaskConfigStructInfo, dbAccessSourceDB, dbAccessTargetDB);
            // BeginOp runs before the refill, so the new match states decide each row's group.
            opAutoMathc.BeginOp();
            FillUserSelTableList();

        }


        //源数据库连接.
        private void InitDBAccessObject()
        {
            // One non-null field ends the call. For example, with a File source and a target that
            // is neither DB nor File, only the source is set, and every later call returns here.
            if (this.dbAccessSourceDB != null || this.dbAccessTargetDB != null)
            {
                return;
            }
           
            // The worker runs InitDBAccess off the UI thread, while the loop below keeps this
            // thread pumping messages with DoEvents until IsBusy clears. The caller waits as if
            // the call were synchronous, yet the progress form still repaints.
            System.ComponentModel.BackgroundWorker bwInitDB = new BackgroundWorker();

            bwInitDB.WorkerSupportsCancellation = true;
            bwInitDB.DoWork += new DoWorkEventHandler(BwInitDB_DoWork);
            Exception initError = null;
            // Captures any exception from InitDBAccess so it can be read once the loop ends.
            bwInitDB.RunWorkerCompleted += (s, e) => initError = e.Error;
            this.formProgress = new ProgressForm("正在处理数据源,请稍候...");
            // Shown with this control as owner before RunWorkerAsync, because InitDBAccess calls
            // ModifyProgress on it.
            this.formProgress.Show(this);
            bwInitDB.RunWorkerAsync(); 

            while (bwInitDB.IsBusy)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            // This is reached even if InitDBAccess threw, because BackgroundWorker catches the
            // exception into RunWorkerCompleted. In that case its message is shown, and the
            // fields can be left null.
            this.formProgress.Close();
            if (initError != null) MyMethod.ShowMessage(this, initError.Message);
        }

        private void BwInitDB_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and sets the access fields and flags that the caller reads
            // after the wait loop.
            InitDBAccess();
        }
        //初始化数据库连接.
        private void InitDBAccess()
        {
            //源数据库
            if (this.TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.DB)
            {
                // DB source: the connection string and the database kind both come from a DBConnOp
                // built on the stored DBConfig.
                this.formProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在连接源数据库...");
                LorlaLio.DBAccess.DBKind curDBKind = DBKind.SQLServer;
                string ConnStr = "";
                DBConnOp opDBConnOp = new DBConnOp(this.TaskConfigStructInfo.TaskDBSourceConfig.DBConfig);
                // GetConnStr may replace the SQLServer default through the ref argument, so
                // curDBKind must be read only after this call.
                ConnStr = opDBConnOp.GetConnStr(ref curDBKind);


                // Times the DBAccess construction. Over 4 seconds counts as not usable, so 4.2 s
                // gives false and 3.9 s gives true. The object is stored either way.
                DateTime startTime = DateTime.Now;
                dbAccessSourceDB = new LorlaLio.DBAccess.DBAccess(curDBKind, ConnStr);
                DateTime childTime = DateTime.Now;
                if ((childTime - startTime).TotalSeconds > 4)
                {
                    SourceDBEnable = false;
                }
                else
                {
                    SourceDBEnable = true;
                }
            }
            else if(this.TaskConfigStructInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.File)
            {
                // File source: the selected path serves both as the connection string and as the
                // path CheckFileExists tests. A source that is neither DB nor File sets nothing,
                // and the flag keeps its value.
                LorlaLio.DBAccess.DBKind curDBKind = DBKind.FileDb;
                string SelPath = this.TaskConfigStructInfo.TaskDBSourceConfig.SelFileOrFolderPath;
                this.SourceDBEnable = MyMethod.CheckFileExists(SelPath);
                string ConnStr = SelPath;
                dbAccessSourceDB = new LorlaLio.DBAccess.DBAccess(curDBKind, ConnStr);
            }

            //目标数据库.
            if (this.TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.DB)
            {
                // The target follows the same steps as the source, with a 5-second limit deciding
                // TargetDBEnable.
                this.formProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在连接目标数据库...");
                LorlaLio.DBAccess.DBKind curDBKind = DBKind.SQLServer;
                string ConnStr = "";
                DBConnOp opDBConnOp = new DBConnOp(this.TaskConfigStructInfo.TaskDBTargetConfig.DBConfig); 
                ConnStr = opDBConnOp.GetConnStr(ref curDBKind);
                DateTime startTime = DateTime.Now;
                dbAccessTargetDB = new LorlaLio.DBAccess.DBAccess(curDBKind, ConnStr);
                DateTime childTime = DateTime.Now;
                if ((childTime - startTime).TotalSeconds > 5)
                {
                    TargetDBEnable = false;
                }
                else
                {
                    TargetDBEnable = true;
                }
            }
            else if (this.TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.File)
            {
                // A File target mirrors the file source branch, with existence deciding
                // TargetDBEnable.
                LorlaLio.DBAccess.DBKind curDBKind = DBKind.FileDb;
                string SelPath = this.TaskConfigStructInfo.TaskDBTargetConfig.SelFileOrFolderPath;
                this.TargetDBEnable = MyMethod.CheckFileExists(SelPath);
                string ConnStr = SelPath;

                dbAccessTargetDB = new LorlaLio.DBAccess.DBAccess(curDBKind, ConnStr);
            }

        }

        private void DataTableMappingOp()
        {

        }

        public override void UpdateData()
        {
            // The only value this step saves; table mappings are already edited directly in
            // TaskConfigStructInfo by the dialogs and list handlers.
            TaskConfigStructInfo.TaskDBAdvanceConfig.AutoCreateTableStruct = radAutoCreateTable.Checked;
        }

        public override bool Check()
        {
            // Always lets the step proceed.
            return true;
        }

        /// <summary>
        /// Each entry is a name, optionally followed by a bracketed title. For "ORDERS[Sales
        /// orders]", IndexOf gives 6, the name is ORDERS, and the rest loses its trailing bracket.
        /// With no bracket (IndexOf is -1), or a bracket at index 0, the whole string becomes the
        /// name and the title is empty.
        /// </summary>
        private void InsertUserSelTable(List<string> lstUserAddTable)
        {
            int iPos = 0;
            string strSourceTableEName = "";
            string strSourceTableCName = "";
            foreach (var strTable in lstUserAddTable)
            {
                iPos = strTable.IndexOf('[');
                if (iPos > 0)
                {
                    strSourceTableEName = strTable.Substring(0, iPos);
                    strSourceTableCName = strTable.Substring(iPos + 1);
                    strSourceTableCName = strSourceTableCName.TrimEnd(']');
                }
                else
                {
                    strSourceTableEName = strTable;
                    strSourceTableCName = "";
                }
                // Each entry becomes a new enabled Normal mapping appended to the list, with no
                // check for an existing mapping of the same name.
                ETLWebInterface.TableMapping tableMapping = new ETLWebInterface.TableMapping();
                tableMapping.TaskSourceTableConfig.SourceTableName = strSourceTableEName;
                tableMapping.TaskSourceTableConfig.SourseTableTitle = strSourceTableCName;
                tableMapping.TaskSourceTableConfig.sourceTableType = ETLWebInterface.TableType.Normal;
                tableMapping.Enable = true;
                TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Add(tableMapping);
            }
        }

        private void btnAddTable_Click(object sender, EventArgs e)
        {
            InitDBAccessObject();
            // The flag reflects the first connection attempt, since InitDBAccessObject returns
            // early once a field is set; a false flag stops here with a timeout message.
            if (!this.SourceDBEnable)
            {
                MyMethod.ShowMessage(this, "连接源数据库超时.");
                return;
            }
            // The form receives the source kind, the connection string and the current selection
            // from GetCurSelTableList.
            TableAddForm fmTableAdd = new  TableAddForm(dbAccessSourceDB.curDBKind, dbAccessSourceDB.ConnStr, TaskConfigStructInfo.TaskTableMappingConfig.GetCurSelTableList());
            fmTableAdd.ShowDialog(this);
            if (fmTableAdd.DialogResult == DialogResult.OK)
            {
                this.InsertUserSelTable(fmTableAdd.lsSelAddTable);
                // InitUI rebuilds the list so the new rows appear; a cancelled dialog leaves the
                // config unchanged.
                InitUI();
            }
            // Disposed after the modal dialog closes, whatever its result.
            fmTableAdd.Dispose();
        }

        private void btnFieldConfig_Click(object sender, EventArgs e)
        {
            // Also wired to the list's DoubleClick in the designer; only the first selected row is
            // opened.
            if (lvwSelDataTableList.SelectedItems.Count == 0)
            {
                return;
            }
            InitDBAccessObject();
            ETLWebInterface.TableMapping curTableMaping = (ETLWebInterface.TableMapping)lvwSelDataTableList.SelectedItems[0].Tag;
            TableFiledConfigForm fmTableFiledConfig = new TableFiledConfigForm(curTableMaping);
            // The form gets the shared task config, both flags and both access objects, so it
            // works with the same connections as this control.
            fmTableFiledConfig.dbOp = this.opDB;
            fmTableFiledConfig.TaskConfigStructInfo = TaskConfigStructInfo;
            fmTableFiledConfig.SourceDBEnable = this.SourceDBEnable;
            fmTableFiledConfig.TargetDBEnable = this.TargetDBEnable;
            fmTableFiledConfig.dbAccessSourceDB = dbAccessSourceDB;
            fmTableFiledConfig.dbAccessTargetDB = dbAccessTargetDB;
            fmTableFiledConfig.ShowDialog(this);
            if (fmTableFiledConfig.DialogResult == DialogResult.OK)
            {
                InitUI();
            }
            fmTableFiledConfig.Dispose();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lvwSelDataTableList.SelectedItems.Count == 0)
                return;

            // The prompt names the row's text for one selection and gives the count for more;
            // declining leaves everything as it is.
            string Prompt = "您选中了 "+ lvwSelDataTableList.SelectedItems.Count.ToString()+ " 项\n是否从列表中删除?";
            if (lvwSelDataTableList.SelectedItems.Count == 1)
            {
                Prompt = "您选中了 " + lvwSelDataTableList.SelectedItems[0].Text +"\n是否从列表中删除?";
            }
            if(!MyMethod.GetUserSel(this, Prompt))
                return;

            // Each selected row's mapping is removed from the config list by reference and the row
            // is removed from the view; InitUI is not called, so the remaining rows keep their
            // groups.
            foreach (ListViewItem lvSelFiled in lvwSelDataTableList.SelectedItems)
            {
                ETLWebInterface.TableMapping curTableMaping = (ETLWebInterface.TableMapping)lvSelFiled.Tag;
                this.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Remove(curTableMaping);
                lvSelFiled.Remove();
            }

        }
        private void PicTaskEven_Click(object sender, EventArgs e)
        {
            // The task event, variable and plug-in tiles each hand the shared config to their
            // form, and the list is not refreshed afterwards.
            TaskEvenConfigForm fmTaskEvenConfig = new TaskEvenConfigForm();
            fmTaskEvenConfig.TaskConfigStructInfo = TaskConfigStructInfo;


            fmTaskEvenConfig.ShowDialog(this);

            fmTaskEvenConfig.Dispose();
        }

        private void picVariableConfig_Click(object sender, EventArgs e)
        {
            VariableConfigForm fmVariableConfig = new VariableConfigForm();
            fmVariableConfig.TaskConfigStructInfo = TaskConfigStructInfo;


            fmVariableConfig.ShowDialog(this);

            fmVariableConfig.Dispose();
        }

        private void toolImportFromOtherTask_Click(object sender, EventArgs e)
        {
            // The import form gets the task config and opDB; an OK result means the config may
            // have changed, so the list is rebuilt.
            ImportTableConfigFromOtherTaskForm fmImporFromOtherTask = new ImportTableConfigFromOtherTaskForm(this.TaskConfigStructInfo, this.opDB);
            fmImporFromOtherTask.ShowDialog(this);
            if (fmImporFromOtherTask.DialogResult == DialogResult.OK)
            {
                //加载成功 需重新加载..
                InitUI();
            }
            fmImporFromOtherTask.Dispose();
        }

        private void picAddVitrulTable_Click(object sender, EventArgs e)
        {

            // The new mapping is marked VirtualTable before the form edits it; it joins the list
            // only on OK and is otherwise dropped.
            ETLWebInterface.TableMapping curTableMaping = new ETLWebInterface.TableMapping();
            curTableMaping.TaskSourceTableConfig.sourceTableType = ETLWebInterface.TableType.VirtualTable;
            VirtrualTableAddForm fmVirtrualTable = new VirtrualTableAddForm(curTableMaping);

            fmVirtrualTable.TaskConfigStructInfo = TaskConfigStructInfo;

            fmVirtrualTable.ShowDialog(this);
            if (fmVirtrualTable.DialogResult == DialogResult.OK)
            {
                this.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Add(curTableMaping);
                InitUI();
            }
            fmVirtrualTable.Dispose();
        }

        

        private void picExcelEdit_Click(object sender, EventArgs e)
        {


            LoadDllConfigForm fmLoadDllConfig = new LoadDllConfigForm();
            fmLoadDllConfig.TaskConfigStructInfo = TaskConfigStructInfo;

            fmLoadDllConfig.ShowDialog(this);

            fmLoadDllConfig.Dispose();
        }

        private void picTableCondition_Click(object sender, EventArgs e)
        {
            // Needs a selected row, because the condition belongs to that row's mapping.
            if (this.lvwSelDataTableList.SelectedItems.Count == 0)
            {
                MyMethod.ShowMessage(this, "请选中一个源表!");
                return;
            }
            ETLWebInterface.TableMapping curTableMaping = (ETLWebInterface.TableMapping)lvwSelDataTableList.SelectedItems[0].Tag;
            // Virtual rows are rejected with a message before any field lookup.
            if (curTableMaping.TaskSourceTableConfig.sourceTableType == ETLWebInterface.TableType.VirtualTable)
            {
                MyMethod.ShowMessage(this, "当前表是虚拟表.\r\n不能进行设置!!");
                return;
            }
            string strSourceTableName = curTableMaping.TaskSourceTableConfig.SourceTableName;
            string HCCondition = curTableMaping.TaskSourceTableConfig.QueryCondtion;

            // Condition items come from the source table's columns, or from the saved condition
            // when the table returns no columns.
            ArrayList lstConditonItem = GetTableFiledList(strSourceTableName, HCCondition);

            UCShowVariable ucShowVariable = new UCShowVariable();
            ucShowVariable.TaskConfigStructInfo = TaskConfigStructInfo;
            TeldeZa.CustomConditionForm fmCustomCondition = new TeldeZa.CustomConditionForm(lstConditonItem,null);
            fmCustomCondition.Text = "【"+this.lvwSelDataTableList.SelectedItems[0].Text+"】" + "中条件";

            // The variable picker fills the form's panelVar, so task variables can be inserted
            // into the condition.
            fmCustomCondition.panelVar.Controls.Add(ucShowVariable);
            ucShowVariable.Dock = DockStyle.Fill;


            // UseVarConfig is true only when the task defines at least one variable.
            if (TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList.Count > 0)
            {
                fmCustomCondition.UseVarConfig = true;
            }
            else
            {
                fmCustomCondition.UseVarConfig = false;
            }
            if (lstConditonItem.Count > 0)
            {
                // NoTable is set when the first item carries the NoExists tag, which
                // GetTableFiledList gives to every item once the table returned no columns.
                ConditionItem item = (ConditionItem)lstConditonItem[0];
                if (item.Tag.ToString() == "NoExists")
                {
                    fmCustomCondition.NoTable = true;
                }
            }
            

            // The saved condition is loaded into the form only when it is non-empty.
            if (!string.IsNullOrEmpty(HCCondition))
            {
                fmCustomCondition.InitUI(HCCondition);
            }

            // On OK the saved string replaces QueryCondtion in the mapping, and InitUI refreshes
            // the condition check mark.
            fmCustomCondition.ShowDialog();
            if (fmCustomCondition.DialogResult == DialogResult.OK)
            {
                HCCondition = fmCustomCondition.GetSaveStr();
                curTableMaping.TaskSourceTableConfig.QueryCondtion = HCCondition;
                InitUI();

            }
        }

        private ArrayList GetTableFiledList(string strTableName, string HCCondition)
        {
            InitDBAccessObject();
            ArrayList lstConditonItem = new ArrayList();
            bool IfHaveDic = false;

            IfHaveDic = DataBaseDictionaryHelper.IfHaveDic(this.dbAccessSourceDB);




            DataTable dtAllField = DataBasesCommon.GetTableField(this.dbAccessSourceDB, strTableName, IfHaveDic);
            // No columns: items are rebuilt from the saved condition. Each ';' piece gives one
            // item named by its first ',' part and tagged NoExists, so "A,x;B,y" gives items A and
            // B. An empty condition yields one item with an empty name.
            if (dtAllField.Rows.Count == 0)
            {
                string[] ArrField = HCCondition.Split(';');
                foreach (var strField in ArrField)
                {
                    string[] ArrFieldKV = strField.Split(',');
                    ConditionItem item = new ConditionItem();
                    item.Title = ArrFieldKV[0];
                    item.FieldName = ArrFieldKV[0];
                    item.curEditType = TeldeZa.ConditionEditType.String;
                    item.Tag = "NoExists";
                    lstConditonItem.Add(item);
                }
                return lstConditonItem;

            }
            string FieldTypeStr = "";
            string FieldTitle = "";
            foreach (DataRow dr in dtAllField.Rows)
            {
                ConditionItem item = new ConditionItem();
                // The title is MC(COLUMN_NAME) when MC has text, otherwise just COLUMN_NAME.
                FieldTitle = dr["MC"].ToString();
                if (string.IsNullOrEmpty(FieldTitle))
                {
                    item.Title = dr["COLUMN_NAME"].ToString();
                }
                else
                {
                    FieldTitle = FieldTitle + "(" + dr["COLUMN_NAME"].ToString() + ")";
                    item.Title = FieldTitle;
                }
                item.FieldName = dr["COLUMN_NAME"].ToString();
                item.curEditType = TeldeZa.ConditionEditType.String;

                // DATA_TYPE is lowercased and trimmed before the switch, so "INT " matches int.
                FieldTypeStr = dr["DATA_TYPE"].ToString().ToLower().Trim();
                switch (FieldTypeStr)
                {
                    case "datetime":
                        item.curEditType = TeldeZa.ConditionEditType.String;
                        break;
                    case "date":
                        item.curEditType = TeldeZa.ConditionEditType.String;
                        break;
                    case "int":
                        item.curEditType = TeldeZa.ConditionEditType.Number;
                        break;
                    case "decimal":
                        item.curEditType = TeldeZa.ConditionEditType.Number;
                        break;
                    
                    // Any other type reaches continue, so that column is not added and its JLDW is
                    // not read; only datetime, date, int and decimal columns reach the list.
                    default://字符串就什么都不干.
                        continue;
                        
                        
                }
                // The unit shown for the item comes from the JLDW column.
                item.Unit = dr["JLDW"].ToString();
                lstConditonItem.Add(item);
            }
            return lstConditonItem; 
        }

        private void picTableEven_Click(object sender, EventArgs e)
        {
            // Needs a selected row, because events are stored on that row's mapping.
            if (this.lvwSelDataTableList.SelectedItems.Count == 0)
            {
                MyMethod.ShowMessage(this, "请选中一个源表!");
                return;
            }
            // Connects first, since the event form receives dbAccessSourceDB.
            InitDBAccessObject();
            ETLWebInterface.TableMapping curTableMaping = (ETLWebInterface.TableMapping)lvwSelDataTableList.SelectedItems[0].Tag;
            TableEventConfigForm fmTableEventConfig = new TableEventConfigForm(curTableMaping);
            fmTableEventConfig.dbAccessSourceDB = dbAccessSourceDB;
            fmTableEventConfig.TaskConfigStructInfo = TaskConfigStructInfo;


            fmTableEventConfig.ShowDialog(this);

            if (fmTableEventConfig.DialogResult == DialogResult.OK)
            {
                // The rebuild updates the event check mark for the edited mapping.
                InitUI();
            }

            fmTableEventConfig.Dispose();
        }

        private void AutoMapping()
        {

        }
    }
}
