/*
 * Copies table mappings, and optionally variables, from another saved task into the current task's
 * configuration. When the dialog is shown it loads the task list through a TaskSaveAndLoad built
 * on the given DBAccess and fills a tree grouped by task type, leaving out the current task.
 * Viewing a task swaps the tree tab for a table tab that lists that task's source tables not yet
 * mapped in the current task. On OK, the tables selected in that list are trimmed by the four
 * check boxes and appended to the current task's TableMappingList, which the caller passed in and
 * sees changed in place.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ETLWebInterface;
using LorlaLio.DBAccess;
using TeldeZa;

namespace SyveNia
{
    public partial class ImportTableConfigFromOtherTaskForm : Form
    {
        /// <summary>
        /// Created in InitData when the form is first shown; FillTaskTableList calls it, so tables
        /// can only be listed after Shown has run.
        /// </summary>
        TaskSaveAndLoad opTask;
        /// <summary>
        /// Receives the imported mappings and variables; its TaskID is left out of the tree and its
        /// TableMappingList decides which source tables are hidden.
        /// </summary>
        private TaskConfigInfo TaskConfigStructInfo;//当前任务配置
        DBAccess opDB;
        /// <summary>
        /// ID of the task whose tables are listed, compared in toolViewTableList_Click to avoid
        /// reloading; it starts empty so the first view always loads.
        /// </summary>
        string curSelTaskID;
        string strErrMsg;
        /// <summary>
        /// Filled by GetTaskList; FillTaskTree reads its TaskID, TaskName, TaskRemark, TaskType and
        /// Enable columns.
        /// </summary>
        DataTable dtTask;
        /// <summary>
        /// Stays null until some task's tables have been listed, and while null BeginImport imports
        /// nothing.
        /// </summary>
        TaskConfigInfo CurSelTaskConfigInfo;

        public ImportTableConfigFromOtherTaskForm(TaskConfigInfo TaskConfigStructInfo,DBAccess opDB)
        {
            InitializeComponent();
            opTask = null;
            this.TaskConfigStructInfo = null;
            this.opDB = null;
            curSelTaskID = "";
            strErrMsg = "";
            dtTask = new DataTable();
            CurSelTaskConfigInfo = null;

            this.TaskConfigStructInfo = TaskConfigStructInfo;
            this.opDB = opDB;
            // Setting Parent to null takes the table tab off the tab control, so only the task
            // tree shows at first; the two tabs are swapped this way from then on.
            tabPageTableList.Parent = null;
            panel1.Visible = false;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            opTask = new TaskSaveAndLoad(opDB);
            // If loading fails the message is shown, but FillTaskTree still runs on whatever rows
            // dtTask holds.
            if (!opTask.GetTaskList(dtTask, ref strErrMsg))
            {
                MyMethod.ShowMessage(strErrMsg);
            }
        }
        /// <summary>
        /// 填充任务树
        /// </summary>
        private void FillTaskTree()
        {
            treeTask.BeginUpdate();
            string sTaskType = "";
            string sIsValide = "";
            // Root node; each type node is attached only when it received at least one task, so
            // empty categories never appear.
            TreeNode node0 = new TreeNode("任务列表");
            node0.ImageIndex = 0;
            node0.SelectedImageIndex = 0;

            TreeNode node1 = new TreeNode("数据库间表导入");
            node1.ImageIndex = 1;
            node1.SelectedImageIndex = 1;

            TreeNode node2 = new TreeNode("数据文件导入");
            node2.ImageIndex = 1;
            node2.SelectedImageIndex = 1;

            TreeNode node3 = new TreeNode("数据文件导出");
            node3.ImageIndex = 1;
            node3.SelectedImageIndex = 1;

            string TaskID = "";
            foreach (DataRow row in dtTask.Rows)
            {
                TaskID = row["TaskID"].ToString();
                // The current task is skipped so it cannot be picked as its own source.
                if (TaskID == TaskConfigStructInfo.TaskBaseInfoConfig.TaskID)
                {
                    continue;
                }
                TreeNode node = new TreeNode(row["TaskName"].ToString());
                node.ImageIndex = 2;
                node.SelectedImageIndex = 3;
                // The task ID lives in Tag; the root and category nodes keep a null Tag, which the
                // click handlers treat as no task selected.
                node.Tag = TaskID;
                node.ToolTipText = row["TaskRemark"].ToString();
                sTaskType = row["TaskType"].ToString();
                // Task types other than Normal and TableToFile all go under the file-import
                // node.
                if (sTaskType == ((int)TaskType.Normal).ToString())
                {
                    node1.Nodes.Add(node);
                }
                else if (sTaskType == ((int)TaskType.TableToFile).ToString())
                {
                    node3.Nodes.Add(node);
                }
                else
                {
                    node2.Nodes.Add(node);
                }

                sIsValide = row["Enable"].ToString();
                // Disabled tasks are only greyed out and can still be chosen.
                if (sIsValide == ((int)IsValide.No).ToString())
                {
                    node.ForeColor = Color.Gray;
                }
            }

            if (node1.Nodes.Count > 0)
            {
                node0.Nodes.Add(node1);
            }
            if (node2.Nodes.Count > 0)
            {
                node0.Nodes.Add(node2);
            }
            if (node3.Nodes.Count > 0)
            {
                node0.Nodes.Add(node3);
            }
             treeTask.Nodes.Add(node0);
            node0.Expand();
            treeTask.EndUpdate();
        }
        /// <summary>
        /// 填充任务表列表
        /// </summary>
        private void FillTaskTableList()
        {
            lableTip.Visible = true;
            CurSelTaskConfigInfo = opTask.GetTaskConfigInfo(curSelTaskID, ref strErrMsg);
            lvSelTableList.BeginUpdate();
            lvSelTableList.Items.Clear();

            int No = 0;
            string sSourceTableName = "";
            string sSourceTableTitle = "";
            ListViewGroup group = null;
            string Header = "";
            string curHeader = "";
            foreach (TableMapping TableMappingInfo in CurSelTaskConfigInfo.TaskTableMappingConfig.TableMappingList)
            {
                sSourceTableName = TableMappingInfo.TaskSourceTableConfig.SourceTableName;
                if (string.IsNullOrEmpty(sSourceTableName))
                {
                    continue;
                }                
                // Tables the current task already maps are hidden; the match ignores case and
                // surrounding spaces, so "orders" here is hidden by "ORDERS " there.
                if (TableConfiged(TableMappingInfo.TaskSourceTableConfig.SourceTableName))
                {
                    continue;
                }

                // Groups are keyed on the first character and a new one starts whenever it differs
                // from the previous item's; for names A1, A2, B1 this gives groups "A" and "B".
                curHeader = sSourceTableName.Substring(0, 1);
                if (curHeader != Header)
                {
                    group = new ListViewGroup(curHeader);
                    lvSelTableList.Groups.Add(group);
                    Header = curHeader;
                }

                ListViewItem item = new ListViewItem(group);
                // Numbering counts only the tables actually listed, starting at 1.
                item.Text=(++No).ToString();
                item.ImageIndex = 4;
                sSourceTableTitle = TableMappingInfo.TaskSourceTableConfig.SourseTableTitle;

                if (string.IsNullOrEmpty(sSourceTableTitle))
                {
                    // curHeader is reused for the display text while Header keeps the group
                    // letter, so grouping is unaffected; ORDERS with title Sales shows as
                    // "ORDERS(Sales)".
                    curHeader = sSourceTableName;
                }
                else
                {
                    curHeader = string.Format("{0}({1})",sSourceTableName, sSourceTableTitle);
                }
                item.SubItems.Add(curHeader);
                // The mapping object itself is kept; BeginImport edits and appends this same
                // instance.
                item.Tag = TableMappingInfo;
                lvSelTableList.Items.Add(item);
            }
            lvSelTableList.EndUpdate();
        }

        /// <summary>
        /// 窗口载入后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportTableConfigFromOtherTaskForm_Shown(object sender, EventArgs e)
        {
            InitData();
            FillTaskTree();
            // Event import is only offered when the current task is Normal; for other task
            // types events are always stripped.
            if (TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName != TaskType.Normal)
            {
                chkImprtEven.Checked = false;
                chkImprtEven.Enabled = false;
            }
        }
        /// <summary>
        /// 查看任务中的表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolViewTableList_Click(object sender, EventArgs e)
        {
            if (treeTask.SelectedNode == null || treeTask.SelectedNode.Tag == null)
            {
                return;
            }
            lableTip.Visible = true;
            tabPageTaskList.Parent = null;
            tabPageTableList.Parent = tabControl_List;

            // Picking the task already listed only switches tabs, keeping the list and its
            // selection.
            if (curSelTaskID == treeTask.SelectedNode.Tag.ToString())
            {
                return;
            }
            toolSelTaskTitle.Text = treeTask.SelectedNode.Text;
            curSelTaskID = treeTask.SelectedNode.Tag.ToString();
            FillTaskTableList();
        }
        /// <summary>
        /// 返回上一级列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolReturn_Click(object sender, EventArgs e)
        {
            tabPageTableList.Parent = null;
            tabPageTaskList.Parent = tabControl_List;
            lableTip.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (treeTask.SelectedNode == null || treeTask.SelectedNode.Tag == null)
            {
                MyMethod.ShowMessage(this, "请先选择相关任务！");
                return;
            }
            // BeginImport works from CurSelTaskConfigInfo and the selected list items, both set
            // when a task's tables were last listed.
            curSelTaskID = treeTask.SelectedNode.Tag.ToString();
            BeginImport();
            // Setting DialogResult closes the modal dialog and returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 表是否配置过
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool TableConfiged(string TableName)
        {
            // Normalised once here so each comparison only has to upper-case and trim the mapped
            // name.
            TableName = TableName.ToUpper().Trim();
            foreach (TableMapping TableMappingInfo in TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
            {
                if (TableName == TableMappingInfo.TaskSourceTableConfig.SourceTableName.ToUpper().Trim()) return true;
            }
            return false;
        }

        /// <summary>
        /// 开始导入
        /// </summary>
        private void BeginImport()
        {
            if (CurSelTaskConfigInfo == null)
            {
                return;
            }

            // Variables are imported before tables and regardless of which tables are selected.
            if (chkVarConfig.Checked)
            {
                ImportVarConfig();
            }

            TableMapping TableMappingInfo = null;
            foreach (ListViewItem item in lvSelTableList.SelectedItems)
            {
                // Each unticked box strips that part from the mapping before it is added.
                TableMappingInfo = (TableMapping)item.Tag;

                // Dropping field mappings also moves an AllMatch table back to UnMathch, so the table
                // does not report as matched with an empty field mapping list.
                if (!chkImportFieldConfig.Checked)
                {
                    TableMappingInfo.TaskTableFieldMappingConfig.Clear();
                    if (TableMappingInfo.TableMatchStateInfo == LANBEREX.ETLDatabaseService.TableMatchState.AllMatch) TableMappingInfo.TableMatchStateInfo = LANBEREX.ETLDatabaseService.TableMatchState.UnMathch;
                }
                if (!chkImportCondition.Checked)
                {
                    // An empty condition drops the source query filter for this table.
                    TableMappingInfo.TaskSourceTableConfig.QueryCondtion = "";
                }
                if (!chkImprtEven.Checked)
                {
                    TableMappingInfo.TaskTableEvenConfig.Clear();
                }
                // No duplicate check is done here; hiding already-mapped tables in
                // FillTaskTableList is what keeps repeats out of the list.
                TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Add(TableMappingInfo);
            }
        }

        //导入变量配置
        private void ImportVarConfig()
        {
            // Set per imported variable to record whether the current task already has one of that
            // name.
            bool Configed;
            foreach (VariableConfig varInfoImport in CurSelTaskConfigInfo.TaskTableMappingConfig.VariableConfigList)
            {
                Configed = false;
                foreach (VariableConfig varInfo in this.TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList)
                {
                    // Names are compared exactly, case included; if the current task has X and the
                    // source has X and Y, only Y is added and the current X stays as it is.
                    if (varInfoImport.VarName == varInfo.VarName)
                    {
                        Configed = true;
                        break;
                    }
                }
                if (!Configed)
                {
                    // The source task's variable instance is added as is.
                    this.TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList.Add(varInfoImport);
                }
            }
        }


    }
}
