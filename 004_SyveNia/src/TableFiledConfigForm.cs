/*
 * Edits one table mapping: its source table, target table, field mappings, incremental pull
 * settings, a per-table source database connection, and its virtual table definition. The caller
 * sets the public fields (source and target kinds, database accesses, field tables, enable flags,
 * dbOp) after construction and before showing the form. On Shown, FormShowInit copies
 * curTableMapping into the controls and removes tab pages that do not apply. Field mapping add,
 * edit and delete, auto-configuration and the source-config checkbox change curTableMapping at
 * once. UpdateData writes the remaining controls back only on OK. The two field tables are handed
 * to each TableFieldMapConfig dialog and taken back afterwards, so loaded column lists carry over
 * between dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LANBEREX.ETLDatabaseService;
using TeldeZa;
using LorlaLio.DBAccess;
using ETLWebInterface;
using System.Runtime.CompilerServices;

namespace SyveNia
{
    public partial class TableFiledConfigForm : BaseForm
    {
        /// <summary>
        /// Source kind. It is read only in FormShowInit, where any non-DB source removes the
        /// incremental pull tab.
        /// </summary>
        public DataSourceType dstSource = DataSourceType.DB;
        public DBAccess dbAccessSourceDB = null;
        /// <summary>
        /// Target kind. DB turns on the bound target table list and field editing. Any other kind
        /// disables the target combo, shows the source table name in it, and hides the add and edit
        /// buttons.
        /// </summary>
        public DataSourceType dstTarget = DataSourceType.DB;
        public DBAccess dbAccessTargetDB = null;
        /// <summary>
        /// Write-only. It stores the access that BtnSelDBConfig_Click passes to DBConfigSelForm. A
        /// non-null value reveals the pick button that the constructor hides, and setting null does
        /// not hide it again.
        /// </summary>
        public DBAccess dbOp
        {
            set
            {
                opDB = value;
                if (value != null)
                {
                    ucdbConfig.btnSelDBConfig.Visible = true;
                }
            }
        }
        /// <summary>
        /// Cached source column list. FormShowInit loads it only when it has no rows, then merges
        /// MC labels into it. After each field dialog it is replaced by the dialog's table.
        /// </summary>
        public DataTable dtSourceTableField = new DataTable();
        /// <summary>
        /// Cached target column list. Its rows are cleared whenever the target combo gets non-empty
        /// text, so columns from a previously chosen table are not passed to the next field dialog.
        /// </summary>
        public DataTable dtTargetTableFiled = new DataTable();
        /// <summary>
        /// When false, BindDataTableList leaves the target combo unbound and disables
        /// auto-configuration. The typed combo text is then used as the target table name.
        /// </summary>
        public bool TargetDBEnable = true;
        /// <summary>
        /// When false, auto-configuration is refused and the source columns for the incremental
        /// field combo are not loaded.
        /// </summary>
        public bool SourceDBEnable = true;


        /// <summary>
        /// Written on the worker thread by InitAllDBTable. A null value tells BindDataTableList
        /// that loading failed and the combo must stay unbound.
        /// </summary>
        private DataTable dtTargetTable = new DataTable();
        /// <summary>
        /// Held by reference. Field mapping changes and source-config clearing reach the caller
        /// even if the dialog is cancelled, because btnCancel_Click only sets DialogResult.
        /// </summary>
        private TableMapping curTableMapping = null;
        private DBAccess opDB = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableFiledConfigForm(TableMapping curTableConfig)
        {
            // Must run first, because every following line touches controls that it creates.
            InitializeComponent();

            // Setting Parent to null removes the page from the tab control. FormShowInit puts it
            // back only for virtual-table sources.
            tbpVitrulTableEdit.Parent = null;
            ucVirtualTableEdit.ucShowVariable.Height = 250;
            ucVirtualTableEdit.txtSQL.Height = 250;
            toolScreenDelTip.Visible = false;
            rdoZZ.Visible = false;
            curTableMapping = curTableConfig;
            // The handler is attached here but stays unreachable until a non-null dbOp makes the
            // button visible.
            ucdbConfig.btnSelDBConfig.Click += BtnSelDBConfig_Click;
            ucdbConfig.btnSelDBConfig.Visible = false;
        }

        /// <summary>
        /// Lists tables through dbAccessTargetDB's kind and connection string, so that field must
        /// be set. Assigning the chosen name to the combo text fires
        /// combSelTargetTable_TextChanged, which enables the toolbar and clears the target field
        /// rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelTable_Click(object sender, EventArgs e)
        {
            //从目标库中选择数据表
            //获取选择的数据表名
            TableAddForm FormAddTable = new TableAddForm(dbAccessTargetDB.curDBKind, dbAccessTargetDB.ConnStr, null);
            // Single selection only: the result is one name, read from SelectedTableName.
            FormAddTable.ShowCheckBox = false;
            FormAddTable.ShowDialog(this);
            if (FormAddTable.DialogResult == DialogResult.OK)
            {
                //点击确认按钮后填充数据表
                combSelTargetTable.Text = FormAddTable.SelectedTableName;
            }
            // ShowDialog does not dispose a modal form, so it is released here after its result
            // has been read.
            FormAddTable.Dispose();
        }

        /// <summary>
        /// Only closes the dialog. Nothing already written into curTableMapping is rolled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //取消按钮
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The order matters: UpdateData copies the controls into curTableMapping before
        /// DialogResult closes the form. JugeInput returns true in all cases, so OK always saves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            //点击确定按钮后判定字段映射、目标数据表是否为空
            //没有为空则关闭窗口，传相应数据
            if (JugeInput() == false)
            {
                return;
            }
            UpdateData();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Also wired to the list's DoubleClick. It edits the selected mapping object in place, so
        /// on OK the list only needs rebuilding and the object needs no re-adding. The field tables
        /// are taken back from the dialog whatever its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnEdit_Click(object sender, EventArgs e)
        {
            //只有采集存储类型的表才能做字段编辑
            if (dstTarget != DataSourceType.DB)
            {
                return;
            }
            //必须先选择字段
            if (lvMapFieldList.SelectedItems.Count == 0)
                return;
            //没有选择目标表则不让编辑
            if (string.IsNullOrEmpty(combSelTargetTable.Text))
            {
                //没有选择目标数据表
                MyMethod.ShowMessage(this, "请选择目标数据表");
                return;
            }

            // Only the first selected row is edited, even when several are selected.
            TableFieldMapping mapFiled = (TableFieldMapping)lvMapFieldList.SelectedItems[0].Tag;
            TableFieldMapConfig FormMapConfig = new TableFieldMapConfig(mapFiled);
            FormMapConfig.dtSourceTableField = dtSourceTableField;
            FormMapConfig.dtTargetTableFiled = dtTargetTableFiled;
            FormMapConfig.dbAccessSourceDB = dbAccessSourceDB;
            FormMapConfig.dbAccessTargetDB = dbAccessTargetDB;
            FormMapConfig.strSourceTable = txtSourceTable.Text;
            // A typed name that matches no bound item, or an unbound combo, gives the text.
            // Editing is already limited to database targets.
            FormMapConfig.strTargetTable = (combSelTargetTable.SelectedValue ?? combSelTargetTable.Text).ToString();
            FormMapConfig.labSourceTableName.Text = txtSourceTable.Text;
            FormMapConfig.labTargetTableName.Text = combSelTargetTable.Text;
            FormMapConfig.TargetDBEnable = TargetDBEnable;
            FormMapConfig.SourceDBEnable = SourceDBEnable;
            FormMapConfig.TaskConfigStructInfo = TaskConfigStructInfo;
            FormMapConfig.ShowDialog(this);
            if (FormMapConfig.DialogResult == DialogResult.OK)
            {
                FillFiledList();
            }
            // These run after any result, so columns the dialog loaded are kept for the next
            // dialog.
            dtSourceTableField = FormMapConfig.dtSourceTableField;
            dtTargetTableFiled = FormMapConfig.dtTargetTableFiled;
            FormMapConfig.Dispose();
        }

        /// <summary>
        /// Wired to both toolAdd and the hidden split button. A fresh TableFieldMapping is filled
        /// by the dialog and appended to curTableMapping only on OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnFieldAdd_ButtonClick(object sender, EventArgs e)
        {
            //没有选择目标表则不让编辑
            if (string.IsNullOrEmpty(combSelTargetTable.Text))
            {
                //没有选择目标数据表
                MyMethod.ShowMessage(this, "请选择目标数据表");
                return;
            }
            //这个类是用来新增映射字段关系使用的
            TableFieldMapping mapFiled = new TableFieldMapping();

            //传入参数
            TableFieldMapConfig FormMapConfig = new TableFieldMapConfig(mapFiled);
            FormMapConfig.dtSourceTableField = dtSourceTableField;
            FormMapConfig.dtTargetTableFiled = dtTargetTableFiled;
            FormMapConfig.dbAccessSourceDB = dbAccessSourceDB;
            FormMapConfig.strSourceTable = txtSourceTable.Text;
            //如果目标数据源是数据表则将选择的目标表名传入
            if (dstTarget == DataSourceType.DB)
            {
                // With a disabled target database the combo is unbound, so its text is the table
                // name. Otherwise SelectedValue gives TABLENAME rather than the merged
                // "name:label" display text.
                FormMapConfig.dbAccessTargetDB = dbAccessTargetDB;
                if (TargetDBEnable)
                    FormMapConfig.strTargetTable = (combSelTargetTable.SelectedValue ?? combSelTargetTable.Text).ToString();
                else
                    FormMapConfig.strTargetTable = combSelTargetTable.Text;
            }
            else
            {
                //如果目标是COM组件，因为COM不管字段元数据，所以以采集表为准，因此用采集表
                //充当目标的元数据
                FormMapConfig.dbAccessTargetDB = dbAccessSourceDB;
                // Source access and source table stand in for target metadata, as the branch
                // comment explains.
                FormMapConfig.strTargetTable = txtSourceTable.Text;
            }

            FormMapConfig.TaskConfigStructInfo = TaskConfigStructInfo;
            FormMapConfig.labSourceTableName.Text = txtSourceTable.Text;
            FormMapConfig.labTargetTableName.Text = combSelTargetTable.Text;
            FormMapConfig.TargetDBEnable = TargetDBEnable;
            FormMapConfig.SourceDBEnable = SourceDBEnable;
            FormMapConfig.ShowDialog(this);
            if (FormMapConfig.DialogResult == DialogResult.OK)
            {
                // The new mapping goes to the end of the list, so the rebuilt list shows it last.
                curTableMapping.TaskTableFieldMappingConfig.Add(mapFiled);
                FillFiledList()
                    ;
            }
            dtSourceTableField = FormMapConfig.dtSourceTableField;
            dtTargetTableFiled = FormMapConfig.dtTargetTableFiled;
            FormMapConfig.Dispose();
        }

        /// <summary>
        /// Rebuilds the list from curTableMapping. Each row holds the target field name, the source
        /// value, a type label and the target field description, in that order. For example, a
        /// FixFieldValue mapping goes into the HaveVariable group with four cells. The row's Tag
        /// keeps the mapping object, which edit and delete use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFiledList()
        {
            // BeginUpdate and EndUpdate stop the list from redrawing for each item added.
            lvMapFieldList.BeginUpdate();
            // Clearing first makes the list mirror the mapping collection exactly after any add,
            // edit, delete or auto-configuration.
            lvMapFieldList.Items.Clear();
            foreach (TableFieldMapping mapFiled in curTableMapping.TaskTableFieldMappingConfig)
            {
                //新建行类
                ListViewItem newItem = new ListViewItem();
                //开始显示
                newItem.Text = mapFiled.TagetFiledName;
                newItem.SubItems.Add(mapFiled.SourceValue);
                switch (mapFiled.FiledMappingType)
                {
                    case FiledMapType.TableField:
                        newItem.SubItems.Add("字段对应");
                        // Only plain column-to-column mappings go into the NoVariable group. Every
                        // other listed type goes into HaveVariable.
                        newItem.Group = lvMapFieldList.Groups["NoVariable"];
                        break;
                    case FiledMapType.FixFieldValue:
                        newItem.SubItems.Add("静态赋值");
                        newItem.Group = lvMapFieldList.Groups["HaveVariable"];
                        break;
                    case FiledMapType.GUID:
                        newItem.SubItems.Add("GUID值");
                        newItem.Group = lvMapFieldList.Groups["HaveVariable"];
                        break;
                    case FiledMapType.SQLFieldFromSource:
                        newItem.SubItems.Add("字段转换");
                        newItem.Group = lvMapFieldList.Groups["HaveVariable"];
                        break;
                    case FiledMapType.SystemDataMap:
                        newItem.SubItems.Add("系统时间");
                        newItem.Group = lvMapFieldList.Groups["HaveVariable"];
                        break;
                    case FiledMapType.SQLFieldFromTarget:
                        newItem.SubItems.Add("脚本转换");
                        newItem.Group = lvMapFieldList.Groups["HaveVariable"];
                        break;
                    // An unlisted type adds no label and no group, so its description shifts into
                    // the third column and the row shows outside both groups.
                    default:
                        break;
                }
                newItem.SubItems.Add(mapFiled.TagetFiledMC);
                newItem.Tag = mapFiled;
                // Uses image 1 of imageList1. Image 0 is the icon of btnSelTable.
                newItem.ImageIndex = 1;
                lvMapFieldList.Items.Add(newItem);
            }
            lvMapFieldList.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillNeedLessMathchFiledList()
        {
        }

        /// <summary>
        /// OK stays disabled during initialisation because BindDataTableList pumps messages with
        /// Application.DoEvents, so a click could otherwise save a half-filled form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TableFiledConfigForm_Shown(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            FormShowInit();

            btnOK.Enabled = true;
        }

        /// <summary>
        /// Copies curTableMapping into the controls. It then decides by source type, target kind
        /// and task type which tab pages stay attached, and UpdateData later checks those Parent
        /// values to know what to save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormShowInit()
        {
            txtSourceTable.Text = curTableMapping.TaskSourceTableConfig.SourceTableName;
            ckbEnable.Checked = curTableMapping.Enable;
            if (curTableMapping.TaskSourceTableConfig.SourceDBConfig != null)
            {
                // Setting Checked fires checkDBSourceConfig_CheckedChanged, which enables
                // ucdbConfig. SourceDBConfig is non-null here, so that handler leaves it
                // unchanged.
                checkDBSourceConfig.Checked = true;
                ucdbConfig.DBConfigInfo = curTableMapping.TaskSourceTableConfig.SourceDBConfig;
            }

            //当目标类型是数据表时
            if (dstTarget == DataSourceType.DB)
            {
                //绑定目标表列表数据
                BindDataTableList();
                //显示目标表名
                if (string.IsNullOrEmpty(curTableMapping.TaskTargetTableConfig.TargetTableName))
                {
                    // An empty stored name leaves no item selected, so the user must choose a
                    // target.
                    combSelTargetTable.SelectedIndex = -1;
                }
                else
                {
                    // When bound, the stored TABLENAME is matched against ValueMember. When
                    // unbound, the name is shown as plain text.
                    if (TargetDBEnable)
                        combSelTargetTable.SelectedValue = curTableMapping.TaskTargetTableConfig.TargetTableName;
                    else
                        combSelTargetTable.Text = curTableMapping.TaskTargetTableConfig.TargetTableName;
                }
            }
            else//目标为COM组件时
            {
                //禁用目标表名
                combSelTargetTable.Enabled = false;
                //目标表名显示源表名
                combSelTargetTable.Text = txtSourceTable.Text;
                //禁用选择数据表
                btnSelTable.Visible = false;
                //禁用编辑功能
                btnEdit.Enabled = false;
                //禁用新增功能
                toolAdd.Enabled = false;
            }
            //显示字段映射列表
            FillFiledList();
            //当如果目标为COm，同时字段列表为空时就自动从源表中加载
            if (dstTarget != DataSourceType.DB)
            {
                // With a non-database target and no mappings, auto-configuration runs once.
                // Because dstTarget is not DB here, that call only refreshes the list
                // after the source and target-name checks.
                if (lvMapFieldList.Items.Count == 0)
                {
                    // Passing null sender and args is fine, because the handler reads neither.
                    btn_AutoConfigField_Click(null, null);
                }
            }

            //虚拟表操作
            //显示虚拟表字段编辑界面
            if (curTableMapping.TaskSourceTableConfig.sourceTableType == TableType.VirtualTable)
            {
                // Virtual-table sources swap the incremental tab for the virtual table editor. The
                // editor receives the task info and this mapping to work on.
                tbpVitrulTableEdit.Parent = tabControl_List;
                tabPageZL.Parent = null;
                ucVirtualTableEdit.TaskConfigStructInfo = TaskConfigStructInfo;
                ucVirtualTableEdit.vTableConfig = curTableMapping;
            }
            else
            {
                //实时库或COM时隐藏增量操作
                if (dstTarget == DataSourceType.Dst_RealTime || dstTarget == DataSourceType.Dst_GasCOM)
                {
                    // Real-time and gas COM targets never get the incremental tab, whatever the
                    // source.
                    tabPageZL.Parent = null;
                }
                else//页面级接口也隐藏增量同步
                {
                    //UI时判断
                    if (dstSource != DataSourceType.DB)
                    {
                        // Any non-database source also drops the incremental tab.
                        tabPageZL.Parent = null;
                    }
                    else
                    {
                        //SQL,UI时判断
                        if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName != TaskType.Normal)
                        {
                            // Tasks other than Normal lose both the incremental tab and the
                            // per-table source database tab. UpdateData then skips both kinds of
                            // settings.
                            tabPageZL.Parent = null;
                            tabPageSJY.Parent = null;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(txtSourceTable.Text))
                            {
                                if (SourceDBEnable)
                                {
                                    //往采集表中增量拉取字段中装填数据
                                    //先判断是否有数据字典
                                    //如果没有则采集原始表字段，为了方便界面显示显示中文名字
                                    if (dtSourceTableField.Rows.Count == 0)
                                    {
                                        // Whether a data dictionary exists decides what
                                        // GetTableField returns in the MC label column.
                                        bool bIfHaveDic = DataBaseDictionaryHelper.IfHaveDic(dbAccessSourceDB);
                                        dtSourceTableField = DataBasesCommon.GetTableField(dbAccessSourceDB, txtSourceTable.Text, bIfHaveDic);
                                    }
                                    // DataSource is set before the member names, so SelectedValue
                                    // reads COLUMN_NAME and the list shows MC.
                                    combInncrementSynField.DataSource = dtSourceTableField;
                                    combInncrementSynField.DisplayMember = "MC";
                                    combInncrementSynField.ValueMember = "COLUMN_NAME";
                                    string strValueMenber = "";
                                    string strDisplayMenber = "";
                                    // Rows in dtSourceTableField are rewritten in place with the
                                    // same "COLUMN_NAME:MC" rule as the target list. This table is also
                                    // handed to the field mapping dialog, which then sees the
                                    // merged labels.
                                    foreach (DataRow row in dtSourceTableField.Rows)
                                    {
                                        strValueMenber = row["COLUMN_NAME"].ToString();
                                        strDisplayMenber = row["MC"].ToString();
                                        if (string.IsNullOrEmpty(strDisplayMenber))
                                        {
                                            // A blank label takes the column name. For example,
                                            // COLUMN_NAME "AGE" with label "Years" becomes
                                            // "AGE:Years", while "AGE" with "AGE" stays as it is.
                                            row["MC"] = row["COLUMN_NAME"];
                                        }
                                        else
                                        {
                                            if (strValueMenber != strDisplayMenber)
                                                row["MC"] = strValueMenber + ":" + strDisplayMenber + "";
                                        }
                                    }
                                }
                            }
                            //增量拉取数据类型
                            switch (curTableMapping.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType)
                            {
                                //增量通常保存上次更新的最大字段和值，但在常规
                                //定时反向同步中，直接采用全表数据操作人员相应
                                //维护操作人员表即可
                                case InncrementSynType.None:
                                    // Setting Checked fires rdoAllData_CheckedChanged, so groupZL
                                    // is enabled or disabled to match the stored mode. An unlisted
                                    // type keeps the designer default, all data.
                                    rdoAllData.Checked = true;
                                    break;
                                case InncrementSynType.TimeBlock:
                                    rdoTime.Checked = true;
                                    break;
                                case InncrementSynType.RowMarkUpdate:
                                    rdoFlag.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                            //增量字段名
                            combInncrementSynField.SelectedValue = curTableMapping.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;

                            if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName == TaskType.ScreenDelData)
                            {
                                toolScreenDelTip.Visible = true;
                                tabPageSJY.Parent = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With a target database, this loads its table list on a BackgroundWorker while the UI
        /// thread shows a progress form and spins. It then merges the labels and binds the combo.
        /// Without a target database it only disables auto-configuration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindDataTableList()
        {
            if (!TargetDBEnable)
            {
                btn_AutoConfigField.Enabled = false;
            }
            else
            {
                if (!SourceDBEnable)
                {
                    // A target database without a source database still binds the table list, but
                    // auto-configuration stays off.
                    btn_AutoConfigField.Enabled = false;
                }
                ProgressForm ProForm = new ProgressForm("正在加载...");
                ProForm.Show(this);
                BackgroundWorker bwGetDBObject = new BackgroundWorker();
                bwGetDBObject.WorkerSupportsCancellation = true;
                bwGetDBObject.DoWork += new DoWorkEventHandler(BwGetDBObject_DoWork);
                bwGetDBObject.RunWorkerAsync();
                // Blocks this method until the worker finishes. DoEvents keeps the window painting
                // and lets other events run in the meantime.
                while (bwGetDBObject.IsBusy)
                {
                    Application.DoEvents();
                }
                ProForm.Dispose();

                //初始化是否成功
                if (dtTargetTable == null)
                {
                    // On failure the combo is left unbound, so the user can only type a table
                    // name.
                    return;
                }
                string strValueMenber = "";
                string strDisplayMenber = "";

                foreach (DataRow row in dtTargetTable.Rows)
                {
                    strValueMenber = row["TABLENAME"].ToString();
                    strDisplayMenber = row["TABLEMC"].ToString();

                    if (string.IsNullOrEmpty(strDisplayMenber))
                    {
                        // Same merge rule as the source columns. For example, TABLENAME "T_USER"
                        // with label "Users" is shown as "T_USER:Users".
                        row["TABLEMC"] = row["TABLENAME"];
                    }
                    else
                    {
                        if (strValueMenber != strDisplayMenber)
                            row["TABLEMC"] = strValueMenber + ":" + strDisplayMenber + "";
                    }
                }
                // DataSource is set before DisplayMember and ValueMember. SelectedValue then
                // returns the "TABLENAME" column, which later code reads as the real table name.
                combSelTargetTable.DataSource = dtTargetTable;
                combSelTargetTable.DisplayMember = "TABLEMC";
                combSelTargetTable.ValueMember = "TABLENAME";
            }
        }

        /// <summary>
        /// Runs on a worker thread. Its bool result is dropped, so callers learn of failure only
        /// through dtTargetTable being null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BwGetDBObject_DoWork(object sender, DoWorkEventArgs e)
        {
            InitAllDBTable();
        }

        /// <summary>
        /// Lists every object in the target database through a new DBAccessEx built from the target
        /// kind and connection string. Any exception from the listing becomes a null dtTargetTable
        /// and a false result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InitAllDBTable()
        {
            DBAccessEx dbAccessSourceDBTable = new DBAccessEx(dbAccessTargetDB.curDBKind, dbAccessTargetDB.ConnStr);
            dtTargetTable = new DataTable();
            try
            {
                dtTargetTable = DataBaseSystemHelper.GetAllObject(dbAccessSourceDBTable);
            }
            catch (Exception)
            {
                dtTargetTable = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns true, so OK never stops at validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool JugeInput()
        {
            return true;
        }

        /// <summary>
        /// Writes the controls into curTableMapping. It decides by the task's configured target
        /// type, not by dstTarget. It saves virtual-table and incremental settings only when their
        /// tab page is still attached, and it sets or clears the per-table source database config.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateData()
        {
            if (TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.DB)
            {
                // SelectedValue is read only when a target database is enabled and text is
                // present, and a typed name that matches no item is kept. Otherwise the typed
                // text, or the source table name for non-database targets, becomes the target name.
                if (TargetDBEnable && !string.IsNullOrEmpty(combSelTargetTable.Text))
                    curTableMapping.TaskTargetTableConfig.TargetTableName = (combSelTargetTable.SelectedValue ?? combSelTargetTable.Text).ToString();
                else
                    curTableMapping.TaskTargetTableConfig.TargetTableName = combSelTargetTable.Text;
            }
            else
            {
                // Targets other than a database always reuse the source table name as the target
                // name.
                curTableMapping.TaskTargetTableConfig.TargetTableName = curTableMapping.TaskSourceTableConfig.SourceTableName;
            }
            curTableMapping.Enable = ckbEnable.Checked;
            //将虚拟表数据写入到配置信息中
            if (tbpVitrulTableEdit.Parent != null)
            {
                // This path is reached only for virtual-table sources, the one case where
                // FormShowInit reattaches the page.
                ucVirtualTableEdit.UpdateData();
            }
            //将增量拉取数据写道配置信息中
            if (tabPageZL.Parent != null)
            {
                // The radio buttons are exclusive within groupBox1, so at most one assignment
                // runs. If none is checked, the stored type stays as it was.
                if (rdoAllData.Checked)
                    curTableMapping.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType = InncrementSynType.None;
                if (rdoTime.Checked)
                    curTableMapping.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType = InncrementSynType.TimeBlock;
                if (rdoFlag.Checked)
                    curTableMapping.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType = InncrementSynType.RowMarkUpdate;
                // A null value, meaning nothing is picked or the combo is unbound, keeps the
                // previous incremental field.
                if (combInncrementSynField.SelectedValue != null)
                    curTableMapping.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField = combInncrementSynField.SelectedValue.ToString();
            }
            if (checkDBSourceConfig.Checked)
            {
                // The control saves its own fields. The mapping's config was set either by
                // FormShowInit or by the checkbox handler.
                ucdbConfig.UpdateData();
            }
            else
            {
                // Clearing it here as well covers the tab being removed while the box is
                // unchecked.
                curTableMapping.TaskSourceTableConfig.SourceDBConfig = null;
            }
        }

        /// <summary>
        /// 删除字段映射关系
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnDel_Click(object sender, EventArgs e)
        {
            //必须先选择字段
            if (lvMapFieldList.SelectedItems.Count == 0)
                return;
            //列出需要删除的字段

            if (!MyMethod.GetUserSel(this, "是否确认删除您选择的" + lvMapFieldList.SelectedItems.Count.ToString() + "个字段映射关系？"))
            {
                // If the user declines the confirmation, nothing is removed.
                return;
            }
            // Items are removed from the mapping collection, not from the ListView, so enumerating
            // SelectedItems is not disturbed. The list is then rebuilt from the collection.
            foreach (ListViewItem item in lvMapFieldList.SelectedItems)
            {
                TableFieldMapping curMap = (TableFieldMapping)item.Tag;
                curTableMapping.TaskTableFieldMappingConfig.Remove(curMap);
            }
            FillFiledList();
        }

        /// <summary>
        /// 自动配置字段
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_AutoConfigField_Click(object sender, EventArgs e)
        {
            // The checks run in order: source database, then target text, then target kind. Each
            // failed check shows a message and changes nothing.
            if (!SourceDBEnable)
            {
                MyMethod.ShowMessage(this, "没有采集数据库，您不能自动配置");
                return;
            }
            if (string.IsNullOrEmpty(combSelTargetTable.Text))
            {
                //没有选择目标数据表
                MyMethod.ShowMessage(this, "请选择目标数据表");
                return;
            }

            if (dstTarget == DataSourceType.DB)
            {
                if (TargetDBEnable)
                {
                    // The target name is stored on curTableMapping before BeginMapping runs.
                    // BeginMapping receives only the task info and the source table name.
                    curTableMapping.TaskTargetTableConfig.TargetTableName = (combSelTargetTable.SelectedValue ?? combSelTargetTable.Text).ToString();
                    TableMappingAutoConfig autoConfig = new TableMappingAutoConfig(TaskConfigStructInfo);
                    autoConfig.BeginMapping(curTableMapping.TaskSourceTableConfig.SourceTableName);
                }
                else
                {
                    MyMethod.ShowMessage(this, "没有数据库，您不能自动配置");
                    return;
                }
            }
            // For targets other than a database, no mapping is generated, and only the list is
            // refreshed.
            FillFiledList();
        }

        /// <summary>
        /// The toolbar is usable only while there is target text. Every non-empty change also
        /// clears the cached target columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void combSelTargetTable_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(combSelTargetTable.Text))
            {
                toolEdit.Enabled = false;
            }
            else
            {
                toolEdit.Enabled = true;
                dtTargetTableFiled.Rows.Clear();
            }
        }

        /// <summary>
        /// Shared by all four radio buttons. It fires for both the button being cleared and the
        /// button being set, and the last call leaves the right state. Time and flag modes set the
        /// same label text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoAllData_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAllData.Checked)
            {
                groupZL.Enabled = false;
            }
            else
            {
                groupZL.Enabled = true;
                if (rdoTime.Checked)
                {
                    labTBField.Text = "增量字段";
                }
                if (rdoFlag.Checked)
                {
                    labTBField.Text = "增量字段";
                }
            }
        }

        /// <summary>
        /// Takes effect at once, not on OK. Checking adopts the control's config only when the
        /// mapping has none, and unchecking removes the mapping's config.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void checkDBSourceConfig_CheckedChanged(object sender, EventArgs e)
        {
            ucdbConfig.Enabled = checkDBSourceConfig.Checked;
            if (checkDBSourceConfig.Checked)
            {
                if (curTableMapping.TaskSourceTableConfig.SourceDBConfig == null)
                {
                    curTableMapping.TaskSourceTableConfig.SourceDBConfig = ucdbConfig.DBConfigInfo;
                }
            }
            else
            {
                curTableMapping.TaskSourceTableConfig.SourceDBConfig = null;
            }
        }

        /// <summary>
        /// Writes through SourceDBConfig, so it relies on the checkbox having set one. The button
        /// sits inside ucdbConfig, which is enabled only while that box is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnSelDBConfig_Click(object sender, EventArgs e)
        {
            //显示
            DBConfigSelForm FormSel = new DBConfigSelForm(opDB);
            // Cancelling changes nothing. On OK the selected row's connection fields replace the
            // current ones.
            if (FormSel.ShowDialog() == DialogResult.OK)
            {
                DataRow row = FormSel.curRow;
                switch (row["数据库类型"].ToString())
                {
                    case "Oracle":
                        curTableMapping.TaskSourceTableConfig.SourceDBConfig.CurDBKind = DBKind.Oracle;
                        break;
                    case "SQLServer":
                        curTableMapping.TaskSourceTableConfig.SourceDBConfig.CurDBKind = DBKind.SQLServer;
                        break;
                    case "MySql":
                        curTableMapping.TaskSourceTableConfig.SourceDBConfig.CurDBKind = DBKind.MySQL;
                        break;
                    case "Access":
                        curTableMapping.TaskSourceTableConfig.SourceDBConfig.CurDBKind = DBKind.Access;
                        break;
                    case "DM7":
                        curTableMapping.TaskSourceTableConfig.SourceDBConfig.CurDBKind = DBKind.Dameng;
                        break;
                    default:
                        curTableMapping.TaskSourceTableConfig.SourceDBConfig.CurDBKind = DBKind.Oracle;
                        break;
                }
                // The selected connection's fields, kind included, are written into the per-table
                // SourceDBConfig; unknown type names fall back to Oracle.
                curTableMapping.TaskSourceTableConfig.SourceDBConfig.DBDataBaseName = row["数据库名称"].ToString();
                curTableMapping.TaskSourceTableConfig.SourceDBConfig.DBUserName = row["用户名"].ToString();
                curTableMapping.TaskSourceTableConfig.SourceDBConfig.DBUserPwd = row["用户密码"].ToString();
                curTableMapping.TaskSourceTableConfig.SourceDBConfig.DBIPPath = row["IP地址"].ToString();
                // A connection mode of "1" selects SID, and any other value selects service name.
                if (row["连接方式"].ToString() != "1")
                    curTableMapping.TaskSourceTableConfig.SourceDBConfig.LinkMode = TeldeZa.DBLinkConfig.OracleDBLinkMode.SERVICE_NAME;
                else
                    curTableMapping.TaskSourceTableConfig.SourceDBConfig.LinkMode = TeldeZa.DBLinkConfig.OracleDBLinkMode.SID;
                // Convert.ToInt32 throws FormatException if the port text is not a whole number.
                curTableMapping.TaskSourceTableConfig.SourceDBConfig.Port = Convert.ToInt32(row["端口"].ToString());
                // Redraws the control so it shows the values just copied in.
                ucdbConfig.RefreshUI();
            }
            // The selection form is disposed after either result.
            FormSel.Dispose();
        }
    }
}
