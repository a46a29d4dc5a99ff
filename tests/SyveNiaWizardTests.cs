using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    /// <summary>The task wizard driven through its controls, on a SQLite warehouse, source and target.</summary>
    public class SyveNiaWizardTests
    {
        DBAccess wh = TestDb.Warehouse(), src = TestDb.Open(DBKind.SQLite), dst = TestDb.Open(DBKind.SQLite);

        public SyveNiaWizardTests()
        {
            src.ExecSql("create table A (ID integer primary key, NAME varchar(20), VAL integer)");
            src.ExecSql("create table B (ID integer primary key, TITLE varchar(20))");
            src.ExecSql("insert into A values (1,'a1',10),(2,'a2',20)");
            src.ExecSql("insert into B values (1,'b1')");
            dst.ExecSql("create table A (ID integer primary key, NAME varchar(20), V2 integer)");
            dst.ExecSql("create table B (ID integer primary key, TITLE varchar(20))");
        }

        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>Runs act; the first open T for which answer returns true (ready and answered) is answered, as a user does (closed unanswered after 10 s).</summary>
        static void Answer<T>(Action act, Func<T, bool> answer) where T : Form
        {
            bool busy = false, done = false;
            int ticks = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (busy || done || f == null) return;
                if (++ticks > 200) { f.Close(); return; }
                busy = true;
                done = answer(f);
                busy = false;
            };
            timer.Start();
            act();
            timer.Dispose();
            Assert.True(done, typeof(T).Name + " not answered");
        }

        static bool Loaded(TaskGuideConfigForm w) => Field<UCTaskBaseInfo>(w, "ucTaskBaseInfo").TaskConfigStructInfo != null;
        static Button Next(TaskGuideConfigForm w) => Field<Button>(w, "btnNext");
        static UCDBConfig DBPanel(TaskGuideConfigForm w, string step) => Field<UCDBConfig>(Field<object>(w, step), "ucDBConfig");
        static ListView Tables(TaskGuideConfigForm w) => Field<ListView>(Field<UCSelTableList>(w, "ucSelTableList"), "lvwSelDataTableList");
        static ToolStripItem Tool(object o, string name) => Field<ToolStripItem>(o, name);

        TaskConfigInfo Stored(string id) { string err = ""; return new TaskSaveAndLoad(wh).GetTaskConfigInfo(id, ref err); }

        /// <summary>A task stored as the wizard stores it: SQLite source and target, the given tables mapped by name.</summary>
        TaskConfigInfo Store(string name, params string[] tables)
        {
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString();
            task.TaskBaseInfoConfig.TaskName = name;
            task.TaskDBSourceConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = src.ConnStr };
            task.TaskDBTargetConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = dst.ConnStr };
            foreach (string t in tables)
            {
                TableMapping m = new TableMapping();
                m.TaskSourceTableConfig.SourceTableName = m.TaskTargetTableConfig.TargetTableName = t;
                m.TaskTableFieldMappingConfig.Add(new TableFieldMapping { TagetFiledName = "ID", SourceValue = "ID", Enable = true });
                task.TaskTableMappingConfig.TableMappingList.Add(m);
            }
            string err = "";
            Assert.True(new TaskSaveAndLoad(wh).UpdateTaskInfo(task, ref err), err);
            return task;
        }

        string[] mapRows;

        /// <summary>A new task through every step: tables A (a field and a GUID mapped by hand, the field list's rows kept) and B (auto-matched), advanced setting, saved.</summary>
        bool NewTask(TaskGuideConfigForm w)
        {
            if (!Loaded(w)) return false;
            UCTaskBaseInfo s1 = Field<UCTaskBaseInfo>(w, "ucTaskBaseInfo");
            Field<TextBox>(s1, "txtTaskName").Text = "任务一";
            Field<TextBox>(s1, "txtTaskRemark").Text = "备注";
            Next(w).PerformClick();
            foreach (var step in new[] { ("ucSourceDBConfig", src), ("ucTargetDBConfig", dst) })
            {
                DBPanel(w, step.Item1).Sqlite.PerformClick();
                DBPanel(w, step.Item1).DBPath.Text = step.Item2.ConnStr;
                Next(w).PerformClick();
            }
            UCSelTableList s4 = Field<UCSelTableList>(w, "ucSelTableList");
            Answer<TableAddForm>(Tool(s4, "btnAddTable").PerformClick, f =>
            {
                TreeView tree = Field<TreeView>(Field<object>(Field<UCTableAdd>(f, "ucTableAdd"), "ucTableDB"), "tv_table");
                foreach (TreeNode letter in tree.Nodes[0].Nodes)
                    foreach (TreeNode table in letter.Nodes) table.Checked = true;
                Field<Button>(f, "btnOK").PerformClick();
                return true;
            });
            Tables(w).Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("A")).Selected = true;
            Answer<TableFiledConfigForm>(Tool(s4, "btnFieldConfig").PerformClick, f =>
            {
                ComboBox target = Field<ComboBox>(f, "combSelTargetTable");
                if (target.DataSource == null || !Field<Button>(f, "btnOK").Enabled) return false;
                target.SelectedValue = "A";
                foreach (var map in new[] { ("V2", "字段对应", "VAL"), ("NAME", "GUID值", "") })
                    Answer<TableFieldMapConfig>(Tool(f, "toolAdd").PerformClick, m =>
                    {
                        if (Field<ComboBox>(m, "cmbSourceValue").Items.Count == 0) return false;
                        Field<ComboBox>(m, "cmbTargetField").Text = map.Item1;
                        Field<ComboBox>(m, "cmbMapType").SelectedItem = map.Item2;
                        Field<ComboBox>(m, "cmbSourceValue").Text = map.Item3;
                        Field<Button>(m, "btnOK").PerformClick();
                        return true;
                    });
                mapRows = Field<ListView>(f, "lvMapFieldList").Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[2].Text + ":" + i.Group?.Name).ToArray();
                Field<Button>(f, "btnOK").PerformClick();
                return true;
            });
            Tool(s4, "btn_AutoMapping").PerformClick();
            Next(w).PerformClick();
            Answer<DBOpConfigForm>(Tool(Field<object>(w, "ucTaskRunCycleConfig"), "btnTableAdvance").PerformClick, f =>
            {
                Field<RadioButton>(Field<object>(f, "ucTaskDBUpdateModle"), "radForceInsert").Checked = true;
                Field<Button>(f, "btnOK").PerformClick();
                return true;
            });
            Assert.Equal("保存", Next(w).Text);
            Next(w).PerformClick();
            return true;
        }

        /// <summary>An edited task shows what was saved in every step; its name is changed and saved.</summary>
        bool EditTask(TaskGuideConfigForm w)
        {
            if (!Loaded(w)) return false;
            UCTaskBaseInfo s1 = Field<UCTaskBaseInfo>(w, "ucTaskBaseInfo");
            Assert.Equal("任务一", Field<TextBox>(s1, "txtTaskName").Text);
            Assert.Equal("备注", Field<TextBox>(s1, "txtTaskRemark").Text);
            Field<TextBox>(s1, "txtTaskName").Text = "任务二";
            Next(w).PerformClick();
            foreach (var step in new[] { ("ucSourceDBConfig", src), ("ucTargetDBConfig", dst) })
            {
                Assert.True(DBPanel(w, step.Item1).Sqlite.Checked);
                Assert.Equal(step.Item2.ConnStr, DBPanel(w, step.Item1).DBPath.Text);
                Next(w).PerformClick();
            }
            Assert.Equal(new[] { "A(A):A", "B(B):B" }, Tables(w).Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[1].Text).OrderBy(x => x));
            Assert.Equal(new[] { "匹配成功的表", "匹配成功的表" }, Tables(w).Items.Cast<ListViewItem>().Select(i => i.Group.Header));
            Next(w).PerformClick();
            Assert.True(Field<RadioButton>(Field<object>(w, "ucTaskRunCycleConfig"), "radManualRun").Checked);
            Next(w).PerformClick();
            return true;
        }

        [Fact]
        public void WizardAddsEditsAndDeletesATaskFromTheMainWindow()
        {
            string dbConfig = Path.Combine(Application.StartupPath, "DBConfig.xml");
            string sysConfig = Path.Combine(Application.StartupPath, "ConfigFile.xml");
            ManageDBConfig.Save(new List<DBConfigStruct> { new DBConfigStruct { dbtype = "sqlite", DBIP = wh.ConnStr, IsDefault = true } }, dbConfig);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigFile.xml"), sysConfig, true);
            try
            {
                TestDb.RunUi(() =>
                {
                    MainForm main = new MainForm();
                    ListView list = Field<ListView>(main, "lsvTaskList");
                    main.Show();
                    Answer<TaskGuideConfigForm>(Tool(main, "btnTaskAdd").PerformClick, NewTask);
                    TestDb.WaitFor(() => list.Items.Count == 1 && list.Items[0].Text == "任务一");
                    string id = ((DataRow)list.Items[0].Tag)["TaskID"].ToString();
                    TaskConfigInfo task = Stored(id);
                    Assert.Equal("备注", task.TaskBaseInfoConfig.TaskRemark);
                    Assert.Equal(new[] { DBKind.SQLite, DBKind.SQLite }, new[] { task.TaskDBSourceConfig.DBConfig.CurDBKind, task.TaskDBTargetConfig.DBConfig.CurDBKind });
                    Assert.Equal(src.ConnStr + ">" + dst.ConnStr, task.TaskDBSourceConfig.DBConfig.DBIPPath + ">" + task.TaskDBTargetConfig.DBConfig.DBIPPath);
                    Assert.Equal(new[] { "V2:字段对应:NoVariable", "NAME:GUID值:HaveVariable" }, mapRows);
                    Assert.Equal(new[] { "A>A:V2=VAL,NAME=", "B>B:ID=ID,TITLE=TITLE" }, task.TaskTableMappingConfig.TableMappingList.Select(m =>
                        m.TaskSourceTableConfig.SourceTableName + ">" + m.TaskTargetTableConfig.TargetTableName + ":" +
                        string.Join(",", m.TaskTableFieldMappingConfig.Select(f => f.TagetFiledName + "=" + f.SourceValue))));
                    Assert.Equal(DBUpdateType.ForceInsert, task.TaskDBAdvanceConfig.TaskDBUpdateType);
                    Assert.Equal(RunModel.ManualRun, task.TaskRunCycleConfig.taskRunModel);

                    list.Items[0].Selected = true;
                    Answer<TaskGuideConfigForm>(Tool(main, "btnTaskEdit").PerformClick, EditTask);
                    TestDb.WaitFor(() => list.Items.Count == 1 && list.Items[0].Text == "任务二");
                    Assert.Equal("任务二", Stored(id).TaskBaseInfoConfig.TaskName);
                    Assert.Equal(2, Stored(id).TaskTableMappingConfig.TableMappingList.Count);

                    wh.ExecSql("insert into ETL_TaskRunLog (Guid, TaskID) values ('L1', '" + id + "')");
                    wh.ExecSql("insert into ETL_TaskRunLogErrList (Guid, TaskID) values ('E1', '" + id + "')");
                    list.Items[0].Selected = true;
                    Assert.Equal(new[] { "确认要删除该信息吗？" }, TestDb.Messages(Tool(main, "btnTaskDel").PerformClick));
                    Assert.Empty(list.Items);
                    Assert.Equal("0", wh.GetDataTable("select (select count(*) from BD_ETL_TaskListInfo) + (select count(*) from ETL_TaskRunLog) + (select count(*) from ETL_TaskRunLogErrList)").Rows[0][0].ToString());
                    main.Dispose();
                });
            }
            finally
            {
                File.Delete(dbConfig);
                File.Delete(sysConfig);
            }
        }

        [Fact]
        public void RunNowSavesAndRunsTheTaskShowingItsProgress() => TestDb.RunUi(() =>
        {
            TaskConfigInfo task = Store("运行", "A", "B");
            TaskGuideConfigForm w = new TaskGuideConfigForm(wh, task.TaskBaseInfoConfig.TaskID);
            w.Show();
            TestDb.WaitFor(() => Loaded(w));
            Field<TextBox>(Field<UCTaskBaseInfo>(w, "ucTaskBaseInfo"), "txtTaskRemark").Text = "立即运行前保存";
            for (int i = 0; i < 4; i++) Next(w).PerformClick();
            UCTaskRunCycleConfig s5 = Field<UCTaskRunCycleConfig>(w, "ucTaskRunCycleConfig");
            Assert.Equal("立即运行", s5.btnAtonceRun.Text);
            s5.btnAtonceRun.PerformClick();
            Assert.Equal("停止任务", s5.btnAtonceRun.Text);
            Assert.Equal("立即运行前保存", Stored(task.TaskBaseInfoConfig.TaskID).TaskBaseInfoConfig.TaskRemark);
            TestDb.WaitFor(() => s5.btnAtonceRun.Text == "立即运行");
            Assert.Equal("运行阶段：执行完成", Field<Label>(s5.ucTaskRunState, "labMoments").Text);
            Assert.Contains("插入：3", Field<Label>(s5.ucTaskRunState, "labCount").Text);
            Assert.Equal("1,2;1", string.Join(";", new[] { "A", "B" }.Select(t => string.Join(",", dst.GetDataTable("select ID from " + t + " order by ID").Rows.Cast<DataRow>().Select(r => r[0])))));
            Assert.True(Next(w).Enabled);
            w.Close();
        });

        [Fact]
        public void FieldConfigSavesATypedTargetTable() => TestDb.RunUi(() =>
        {
            TaskConfigInfo task = Store("目标表", "A");
            TaskGuideConfigForm w = new TaskGuideConfigForm(wh, task.TaskBaseInfoConfig.TaskID);
            w.Show();
            TestDb.WaitFor(() => Loaded(w));
            for (int i = 0; i < 3; i++) Next(w).PerformClick();
            Tables(w).Items[0].Selected = true;
            Answer<TableFiledConfigForm>(Tool(Field<UCSelTableList>(w, "ucSelTableList"), "btnFieldConfig").PerformClick, f =>
            {
                ComboBox target = Field<ComboBox>(f, "combSelTargetTable");
                if (target.DataSource == null || !Field<Button>(f, "btnOK").Enabled) return false;
                target.SelectedIndex = -1;
                target.Text = "A_NEW";
                try { Field<Button>(f, "btnOK").PerformClick(); } finally { f.Close(); }
                return true;
            });
            Next(w).PerformClick();
            Next(w).PerformClick();
            Assert.Equal("A_NEW", Stored(task.TaskBaseInfoConfig.TaskID).TaskTableMappingConfig.TableMappingList.Single().TaskTargetTableConfig.TargetTableName);
            w.Close();
        });

        [Fact]
        public void ImportCopiesTheTableMappingsOfAnotherTask() => TestDb.RunUi(() =>
        {
            Store("来源任务", "A", "B");
            TaskConfigInfo task = Store("导入");
            TaskGuideConfigForm w = new TaskGuideConfigForm(wh, task.TaskBaseInfoConfig.TaskID);
            w.Show();
            TestDb.WaitFor(() => Loaded(w));
            for (int i = 0; i < 3; i++) Next(w).PerformClick();
            Answer<ImportTableConfigFromOtherTaskForm>(Tool(Field<UCSelTableList>(w, "ucSelTableList"), "toolImportFromOtherTask").PerformClick, f =>
            {
                TreeView tree = Field<TreeView>(f, "treeTask");
                if (tree.Nodes.Count == 0) return false;
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "来源任务");
                Tool(f, "toolViewTableList").PerformClick();
                foreach (ListViewItem item in Field<ListView>(f, "lvSelTableList").Items) item.Selected = true;
                Field<Button>(f, "btnOK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "A", "B" }, Tables(w).Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(x => x));
            Next(w).PerformClick();
            Next(w).PerformClick();
            Assert.Equal(new[] { "A>A:ID=ID", "B>B:ID=ID" }, Stored(task.TaskBaseInfoConfig.TaskID).TaskTableMappingConfig.TableMappingList.Select(m =>
                m.TaskSourceTableConfig.SourceTableName + ">" + m.TaskTargetTableConfig.TargetTableName + ":" +
                string.Join(",", m.TaskTableFieldMappingConfig.Select(f => f.TagetFiledName + "=" + f.SourceValue))));
            w.Close();
        });

        [Theory]
        [InlineData(1, "请输入任务名称！")]
        [InlineData(2, "数据库路径不能为空！")]
        [InlineData(3, "请选择对应的文件或文件夹！")]
        public void StepWithARequiredFieldEmptyRefusesNext(int step, string message) => TestDb.RunUi(() =>
        {
            TaskGuideConfigForm w = new TaskGuideConfigForm(wh);
            w.Show();
            TestDb.WaitFor(() => Loaded(w));
            if (step > 1)
            {
                Field<TextBox>(Field<UCTaskBaseInfo>(w, "ucTaskBaseInfo"), "txtTaskName").Text = "任务一";
                Next(w).PerformClick();
            }
            if (step > 2)
            {
                DBPanel(w, "ucSourceDBConfig").Sqlite.PerformClick();
                DBPanel(w, "ucSourceDBConfig").DBPath.Text = src.ConnStr;
                Next(w).PerformClick();
                Field<RadioButton>(Field<object>(w, "ucTargetDBConfig"), "radExcel").Checked = true;
            }
            Assert.Equal(new[] { message }, TestDb.Messages(Next(w).PerformClick));
            Assert.True(Field<Panel>(w, "palStep" + step).Visible);
            w.Close();
        });
    }
}
