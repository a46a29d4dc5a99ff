using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    /// <summary>Manual runs as MainForm starts them: a task stored in a warehouse, SQLite source and target.</summary>
    public class SyveNiaRunTests
    {
        DBAccess wh = TestDb.Warehouse(), src = TestDb.Open(DBKind.SQLite), dst = TestDb.Open(DBKind.SQLite);

        public SyveNiaRunTests()
        {
            foreach (DBAccess db in new[] { src, dst })
                foreach (string t in new[] { "A", "B" })
                    db.ExecSql("create table " + t + " (ID integer primary key, NAME varchar(20), FLAG integer, UPD datetime)");
            src.ExecSql("insert into A values (1,'a1',0,'2024-01-01'),(2,'a2',0,'2024-01-01')");
            src.ExecSql("insert into B values (1,'b1',0,'2024-01-01')");
        }

        TaskConfigInfo NewTask(params string[] tables)
        {
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
            task.TaskBaseInfoConfig.TaskName = "运行";
            task.TaskDBSourceConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = src.ConnStr };
            task.TaskDBTargetConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = dst.ConnStr };
            foreach (string t in tables)
            {
                TableMapping m = new TableMapping();
                m.TaskSourceTableConfig.SourceTableName = t;
                m.TaskTargetTableConfig.TargetTableName = t;
                task.TaskTableMappingConfig.TableMappingList.Add(m);
            }
            return task;
        }

        CTaskRunInfoStruct Run(TaskConfigInfo task) => TestDb.RunTask(wh, task);

        static string Rows(DBAccess db, string sql) =>
            string.Join(";", db.GetDataTable(sql).Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));

        [Theory]
        [InlineData(DBUpdateType.ETLDataSetNormal)]
        [InlineData(DBUpdateType.ParseSQLNormal)]
        [InlineData(DBUpdateType.ForceInsert)]
        [InlineData(DBUpdateType.DeleteAndInsert)]
        public void NormalTaskCopiesTablesThenUpdatesAndInserts(DBUpdateType mode)
        {
            TaskConfigInfo task = NewTask("A", "B");
            task.TaskDBAdvanceConfig.TaskDBUpdateType = mode;
            Run(task);
            Assert.Equal("1,a1;2,a2", Rows(dst, "select ID,NAME from A order by ID"));
            Assert.Equal("1,b1", Rows(dst, "select ID,NAME from B order by ID"));
            src.ExecSql("update A set NAME='a1x' where ID=1");
            src.ExecSql("insert into A values (3,'a3',0,'2024-01-01')");
            CTaskRunInfoStruct run = Run(task);
            // ForceInsert (强制插入:不存在则插) leaves rows the target has
            Assert.Equal(mode == DBUpdateType.ForceInsert ? "1,a1;2,a2;3,a3" : "1,a1x;2,a2;3,a3", Rows(dst, "select ID,NAME from A order by ID"));
            Assert.Equal("1,b1", Rows(dst, "select ID,NAME from B order by ID"));
            Assert.Equal("", Rows(wh, "select ErrContent from ETL_TaskRunLogErrList"));
            Assert.Equal(4, run.curRunState.OpRowCount);
        }

        [Fact]
        public void LongTextAndBlobsReachATargetTableReadIntoTheBuffer()
        {
            foreach (DBAccess db in new[] { src, dst })
                db.ExecSql("create table L (ID integer primary key, MEMO text, B blob)");
            dst.ExecSql("insert into L (ID, MEMO) values (1, 'm')");
            src.ExecSql("insert into L (ID, MEMO) values (1, '" + new string('x', 5000) + "')");
            src.ExecSql("insert into L values (2, '" + new string('y', 4500) + "', x'0102')");
            TaskConfigInfo task = NewTask("L");
            task.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.ParseSQLNormal;
            Run(task);
            Assert.Equal("1,5000,;2,4500,2", Rows(dst, "select ID, length(MEMO), length(B) from L order by ID"));
        }

        [Fact]
        public void TargetWithoutPrimaryKeyTakesForceInsertOnlyAndOtherModesSkipIt()
        {
            dst.ExecSql("create table N (ID integer, NAME varchar(20))");
            TaskConfigInfo task = NewTask("A");
            task.TaskTableMappingConfig.TableMappingList[0].TaskTargetTableConfig.TargetTableName = "N";
            Run(task);
            Assert.Equal((int)ExecErrType.NoPrimaryKey + ",跳过表N无主键的表,不继续处理;" + (int)ExecErrType.TotalNoValisTable + ",检出来的数据表均不可用,执行中断", Rows(wh, "select ExecErrType,ErrContent from ETL_TaskRunLogErrList order by rowid"));
            Assert.Equal("", Rows(dst, "select ID,NAME from N"));
            task.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.ForceInsert;
            Run(task);
            Assert.Equal("1,a1;2,a2", Rows(dst, "select ID,NAME from N order by ID"));
            Assert.Equal(2, wh.GetDataTable("select * from ETL_TaskRunLogErrList").Rows.Count);
        }

        [Fact]
        public void TablesAfterOneTheRunCreatesAreCheckedAsTheyAre()
        {
            dst.ExecSql("drop table A");
            dst.ExecSql("drop table B");
            dst.ExecSql("create table B (ID integer, NAME varchar(20))");
            TaskConfigInfo task = NewTask("A", "B");
            task.TaskDBAdvanceConfig.AutoCreateTableStruct = true;
            Run(task);
            Assert.Equal("1,a1;2,a2", Rows(dst, "select ID,NAME from A order by ID"));
            Assert.Equal("", Rows(dst, "select ID,NAME from B"));
            Assert.Contains("跳过表B无主键的表,不继续处理", Rows(wh, "select ErrContent from ETL_TaskRunLogErrList"));
        }

        [Fact]
        public void TaskWhoseSettingsCannotBeLoadedEndsInError()
        {
            CTaskExecuteEngine engine = new CTaskExecuteEngine(Guid.NewGuid().ToString("N"), wh);
            engine.BeginExecute(true);
            for (int i = 0; i < 100 && !engine.curTaskStruct.curRunState.RunEnded; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(TaskRunMoments.TaskRunError, engine.curTaskStruct.curRunState.taskRunMoments);
        }

        [Theory]
        [InlineData(InncrementSynType.RowMarkUpdate, "FLAG")]
        [InlineData(InncrementSynType.TimeBlock, "UPD")]
        public void IncrementalSyncCopiesOnlyChangedRows(InncrementSynType type, string field)
        {
            TaskConfigInfo task = NewTask("A");
            task.TaskTableMappingConfig.TableMappingList[0].TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType = type;
            task.TaskTableMappingConfig.TableMappingList[0].TaskSourceTableConfig.TableInncrementConfig.InncrementSynField = field;
            Run(task);
            Assert.Equal("1,a1;2,a2", Rows(dst, "select ID,NAME from A order by ID"));
            // row 1 changes unmarked; row 2 changes with its flag cleared and a later time
            src.ExecSql("update A set NAME=NAME||'x'");
            src.ExecSql("update A set FLAG=0, UPD='2024-02-01' where ID=2");
            CTaskRunInfoStruct run = Run(task);
            Assert.Equal("1,a1;2,a2x", Rows(dst, "select ID,NAME from A order by ID"));
            Assert.Equal(1, run.curRunState.OpRowCount);
            Assert.Equal("", Rows(wh, "select ErrContent from ETL_TaskRunLogErrList"));
        }

        [Fact]
        public void FieldMappingsFillTargetColumns()
        {
            dst.ExecSql("create table M (ID integer primary key, NM varchar(20), FIX varchar(20), GID varchar(40), SQ varchar(20))");
            TaskConfigInfo task = NewTask("A");
            TableMapping m = task.TaskTableMappingConfig.TableMappingList[0];
            m.TaskTargetTableConfig.TargetTableName = "M";
            foreach (var f in new[] { (FiledMapType.TableField, "ID", "ID"), (FiledMapType.TableField, "NAME", "NM"), (FiledMapType.FixFieldValue, "X", "FIX"),
                (FiledMapType.GUID, "", "GID"), (FiledMapType.SQLFieldFromSource, "select NAME from B where ID=:ID", "SQ") })
                m.TaskTableFieldMappingConfig.Add(new TableFieldMapping { FiledMappingType = f.Item1, SourceValue = f.Item2, TagetFiledName = f.Item3 });
            Run(task);
            Assert.Equal("", Rows(wh, "select ErrContent from ETL_TaskRunLogErrList"));
            Assert.Equal("1,a1,X,b1;2,a2,X,", Rows(dst, "select ID,NM,FIX,SQ from M order by ID"));
            Assert.Equal(2, dst.GetDataTable("select distinct GID from M where length(GID)=36").Rows.Count);
        }

        [Fact]
        public void EventsRunAtTheirMomentsAndVariablesFillTableSql()
        {
            dst.ExecSql("create table EV (T varchar(20))");
            TaskConfigInfo task = NewTask("A", "VA");
            TableMapping v = task.TaskTableMappingConfig.TableMappingList[1];
            v.TaskTargetTableConfig.TargetTableName = "B";
            v.TaskSourceTableConfig.sourceTableType = TableType.VirtualTable;
            v.TaskSourceTableConfig.CustomSQL = "select * from A where ID>:MINID";
            task.TaskTableMappingConfig.VariableConfigList.Add(new VariableConfig { VarName = "MINID", VarDefaultValue = "1" });
            string ev(string moment) => "insert into EV select '" + moment + ":'||count(*) from A";
            task.TaskEvenInfoConfig.TaskRunEvent.Add(new TaskRunEvent { EventTigger = TaskEvent.TaskBefore, EventsTarget = DataDirectionType.Target, CurstomSQL = ev("before") });
            task.TaskEvenInfoConfig.TaskRunEvent.Add(new TaskRunEvent { EventTigger = TaskEvent.TaskRunEnd, EventsTarget = DataDirectionType.Target, CurstomSQL = ev("end") });
            task.TaskTableMappingConfig.TableMappingList[0].TaskTableEvenConfig.Add(new TableEvenConfig { EventTigger = TableEvent.TableRunBegin, EventsTarget = DataDirectionType.Target, CurstomSQL = ev("abegin") });
            task.TaskTableMappingConfig.TableMappingList[0].TaskTableEvenConfig.Add(new TableEvenConfig { EventTigger = TableEvent.TableRunEnd, EventsTarget = DataDirectionType.Target, CurstomSQL = ev("aend") });
            Run(task);
            Assert.Equal("before:0;abegin:0;aend:2;end:2", Rows(dst, "select T from EV order by rowid"));
            Assert.Equal("2,a2", Rows(dst, "select ID,NAME from B"));
        }

        [Fact]
        public void BadSourcesAndRowErrorsAreLoggedAndRunLogFormShowsThem()
        {
            dst.ExecSql("drop table A");
            dst.ExecSql("create table A (ID integer primary key, NAME varchar(20) not null, FLAG integer, UPD datetime)");
            src.ExecSql("insert into A values (3,null,0,'2024-01-01')");
            dst.ExecSql("create table K (ID integer primary key, NM varchar(20))");
            // a: a row the target refuses; NOPE: no such source table; B: SQL that fails; A to K: a mapping without the key the writer needs
            TaskConfigInfo task = NewTask("a", "NOPE", "B", "A");
            task.TaskTableMappingConfig.TableMappingList[2].TaskTableFieldMappingConfig.Add(new TableFieldMapping { SourceValue = "BAD", TagetFiledName = "NAME" });
            task.TaskTableMappingConfig.TableMappingList[3].TaskTargetTableConfig.TargetTableName = "K";
            task.TaskTableMappingConfig.TableMappingList[3].TaskTableFieldMappingConfig.Add(new TableFieldMapping { SourceValue = "NAME", TagetFiledName = "NM" });
            Run(task);
            Assert.Equal("1,a1;2,a2", Rows(dst, "select ID,NAME from A order by ID"));
            Assert.Equal("4,2,0,0,1,0,4,0,3", Rows(wh, "select OPTotalCount,OpInsertCount,OpUpdateCount,OpDeleteCount,OpErrCount,OPIgnoreCount,TableTotalCount,TableSuccessCount,TableErrCount from ETL_TaskRunLog"));
            Assert.Equal("A,3,2,1", Rows(wh, "select TableName,OPTotalCount,OpInsertCount,OpErrCount from ETL_TaskRunLog_Detail"));
            TestDb.RunUi(() =>
            {
                RunLogForm form = new RunLogForm(task.TaskBaseInfoConfig.TaskID, "运行", wh);
                form.Show();
                UCTaskRunLog uc = (UCTaskRunLog)typeof(RunLogForm).GetField("ucTaskRunLog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                T Get<T>(string name) => (T)typeof(UCTaskRunLog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(uc);
                string Grid(string name, params string[] cols) => string.Join(";", ((DataTable)Get<DataGridView>(name).DataSource).Rows.Cast<DataRow>()
                    .Select(r => string.Join(",", cols.Select(c => r[c]))).OrderBy(x => x));
                Assert.Equal("运行,4,1", Grid("dgvRunList", "TaskName", "OPTotalCount", "OpErrCount"));
                Assert.Equal("A,2", Grid("dgvTableLog", "TableName", "OpInsertCount"));
                Assert.Equal((int)ExecErrType.ProgramError + ",B;" + (int)ExecErrType.ProgramError + ",K;" + (int)ExecErrType.SourceTableNotExist + ",NOPE", Grid("dgvErrList", "ExecErrType", "OpTarget"));
                ListBox errTables = Get<ListBox>("lstErrTable");
                Assert.Equal(new object[] { "A" }, errTables.Items.Cast<object>());
                errTables.SelectedIndex = 0;
                Assert.Equal("3,", Grid("dgvErrData", "ID", "NAME"));
                form.Close();
            });
        }
    }
}
