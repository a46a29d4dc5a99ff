using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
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
        DBAccess wh = TestDb.Open(DBKind.SQLite), src = TestDb.Open(DBKind.SQLite), dst = TestDb.Open(DBKind.SQLite);

        public SyveNiaRunTests()
        {
            Assert.True(wh.ExecSql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Warehouse.sql"))), wh.ErrMsg);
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

        /// <summary>Stores the task, runs it as MainForm does and waits until the run has ended (MainForm: no thread left; UCTaskRunState: End).</summary>
        CTaskRunInfoStruct Run(TaskConfigInfo task)
        {
            string err = "";
            Assert.True(new TaskSaveAndLoad(wh).UpdateTaskInfo(task, ref err), err);
            CTaskExecuteEngine engine = new CTaskExecuteEngine(task.TaskBaseInfoConfig.TaskID, wh);
            engine.BeginExecute(true);
            CTaskRunStateInfo s = engine.curTaskStruct.curRunState;
            for (int i = 0; i < 600 && !((s.taskRunMoments == TaskRunMoments.End || s.taskRunMoments == TaskRunMoments.TaskRunError) && s.ReadThreadCount == 0 && s.UpdateThreadCount == 0); i++)
                Thread.Sleep(100);
            Assert.True(s.taskRunMoments == TaskRunMoments.End || s.taskRunMoments == TaskRunMoments.TaskRunError, s.taskRunMoments + " " + s.ReadThreadCount + "/" + s.UpdateThreadCount);
            return engine.curTaskStruct;
        }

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
    }
}
