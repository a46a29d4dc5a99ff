using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using ETLWebInterface;
using LANBEREX.ETLDatabaseService;
using LorlaLio.DBAccess;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    public class ETLWebInterfaceTests
    {

        /// <summary>Public fields, recursively, as text (the task model has no Equals).</summary>
        static string Dump(object o)
        {
            if (o == null || o is string || o is DateTime || o.GetType().IsPrimitive || o.GetType().IsEnum)
                return o == null ? "null" : o.ToString();
            if (o is IEnumerable e)
                return "[" + string.Join(",", e.Cast<object>().Select(Dump)) + "]";
            return "{" + string.Join(",", o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Dump(f.GetValue(o)))) + "}";
        }

        static DBLinkConfig SQLiteLink(string file, string pwd = "")
        {
            return new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = file, DBUserPwd = pwd };
        }

        static TaskConfigInfo NewTask(string sourceFile)
        {
            TaskConfigInfo t = new TaskConfigInfo();
            t.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
            t.TaskBaseInfoConfig.TaskName = "任务一";
            t.TaskBaseInfoConfig.TaskTypeName = TaskType.ScreenDelData;
            t.TaskBaseInfoConfig.EnWebEdit = false;
            t.TaskDBSourceConfig.DBConfig = SQLiteLink(sourceFile, "secret");
            t.TaskDBTargetConfig.CurDataTargetType = DataSourceType.FTP;
            t.TaskDBTargetConfig.DBConfig.DBUserPwd = "secret";
            t.TaskDBTargetConfig.TargetFTPConfig.IP = "10.0.0.1";
            t.TaskDBTargetConfig.TargetFTPConfig.UserPwd = "ftp";
            TableMapping m = new TableMapping();
            m.TaskSourceTableConfig.SourceTableName = "T_SRC";
            m.TaskSourceTableConfig.CustomSQL = "select * from T_SRC";
            m.TaskSourceTableConfig.SourceDBConfig = SQLiteLink(sourceFile);
            m.TaskTableFieldMappingConfig.Add(new TableFieldMapping { TagetFiledName = "ID", SourceValue = "ID" });
            m.TaskTableEvenConfig.Add(new TableEvenConfig { EventName = "e", CurstomSQL = "delete from T_SRC" });
            m.TableMatchStateInfo = TableMatchState.PartialMatch;
            t.TaskTableMappingConfig.TableMappingList.Add(m);
            t.TaskTableMappingConfig.VariableConfigList.Add(new VariableConfig { VarName = "v" });
            RunCycleConfig c = t.TaskRunCycleConfig;
            c.taskRunModel = RunModel.Auto;
            c.taskRunCycle = RunCycle.Monthly;
            c.taskRunCount = RunCount.Multiple;
            c.taskRunBeginDataTime = new DateTime(2024, 2, 3, 4, 5, 6);
            c.FailureTime = "23:00";
            c.taskRunInterval = 30;
            t.TaskEvenInfoConfig.TaskRunEvent.Add(new TaskRunEvent { EventName = "x", EventTigger = TaskEvent.TaskRunFaile, CurstomSQL = "update T set A=1 where B='x'" });
            t.TaskEvenInfoConfig.TaskAddtionDLL.DLLPath = "a.dll";
            t.TaskEvenInfoConfig.TaskAddtionDLL.Args = "k=v";
            t.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.ForceInsert;
            t.TaskDBAdvanceConfig.TaskScreenDelDataOP = ScreenDelDataOp.DelFromDB;
            t.TaskDBAdvanceConfig.EnThread = false;
            t.TaskDBAdvanceConfig.TableBufferReadCount = 1000;
            return t;
        }

        [Fact]
        public void TaskStorageSavesEditsLoadsListsAndDeletes()
        {
            DBAccess db = TestDb.Warehouse();
            TaskSaveAndLoad store = new TaskSaveAndLoad(db);
            TaskConfigInfo task = NewTask("/tmp/src.db");
            string id = task.TaskBaseInfoConfig.TaskID, err = "";
            Assert.True(store.UpdateTaskInfo(task, ref err), err);
            task.TaskBaseInfoConfig.TaskName = "任务二";
            task.TaskBaseInfoConfig.Enable = false;
            Assert.True(store.UpdateTaskInfo(task, ref err), err);

            TaskConfigInfo back = store.GetTaskConfigInfo(id, ref err);
            Assert.True(back != null, err);
            task.TaskBaseInfoConfig.CurEditState = TaskEditState.Edit;
            task.TaskTableMappingConfig.TableMappingList[0].CurTableUpdateLogInfo = null; // [NonSerialized]
            Assert.Equal(Dump(task), Dump(back));
            Assert.DoesNotContain("secret", string.Join("|", db.GetDataTable("select * from BD_ETL_TaskListInfo").Rows[0].ItemArray));

            DataTable list = new DataTable();
            Assert.True(store.GetTaskList(list, ref err), err);
            Assert.Equal("任务二|0", list.Rows.Cast<DataRow>().Single()["TaskName"] + "|" + list.Rows[0]["Enable"]);

            db.ExecSql("insert into ETL_TaskRunLog (Guid, TaskID) values ('L1', '" + id + "')");
            db.ExecSql("insert into ETL_DELLOG (DELLOG_GUID, DELLOG_TASKID) values ('D1', '" + id + "')");
            Assert.True(store.DelSpecTask(id, ref err), err);
            Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("select (select count(*) from ETL_TaskRunLog) + (select count(*) from ETL_DELLOG)")));
            Assert.Null(store.GetTaskConfigInfo(id, ref err));
        }

        [Fact]
        public void RunCycleSettingsReadBackFromTaskList()
        {
            DBAccess db = TestDb.Warehouse();
            TaskSaveAndLoad store = new TaskSaveAndLoad(db);
            TaskConfigInfo task = NewTask("");
            string err = "";
            Assert.True(store.UpdateTaskInfo(task, ref err), err);
            DataTable list = new DataTable();
            store.GetTaskList(list, ref err);

            RunCycleConfig back = new RunCycleConfig();
            Assert.True(store.InitTaskRunCycleConfigFromStr(list.Rows[0]["RunCycleConfig"].ToString(), ref back), store.ErrMsg);
            Assert.Equal(Dump(task.TaskRunCycleConfig), Dump(back));
            Assert.False(store.InitTaskRunCycleConfigFromStr("1,2,0,2024-01-01 00:00:00", ref back));
        }

        static DBAccess SQLiteDb(params string[] sql)
        {
            DBAccess db = TestDb.Open(DBKind.SQLite);
            foreach (string s in sql)
                Assert.True(db.ExecSql(s), db.ErrMsg);
            return db;
        }

        static TableMapping Map(string source, string target, params string[] fieldSources)
        {
            TableMapping m = new TableMapping();
            m.TaskSourceTableConfig.SourceTableName = source;
            m.TaskTargetTableConfig.TargetTableName = target;
            for (int i = 0; i < fieldSources.Length; i++)
                m.TaskTableFieldMappingConfig.Add(new TableFieldMapping { TagetFiledName = "F" + i, SourceValue = fieldSources[i] });
            return m;
        }

        static string Result(TableMapping m)
        {
            return m.TaskTargetTableConfig.TargetTableName + ":" + m.TableMatchStateInfo + ":"
                + string.Join(",", m.TaskTableFieldMappingConfig.Select(f => f.TagetFiledName.ToUpper() + "=" + f.SourceValue.ToUpper()));
        }

        [Fact]
        public void AutoMappingMatchesTablesAndFields()
        {
            DBAccess src = SQLiteDb("create table T_A (ID int, NAME text, MEMO text)", "create table T_B (ID int)", "create table T_C (ID int, V text)", "create table T_D (ID int)");
            DBAccess tgt = SQLiteDb("create table T_A (ID int, NAME text, OTHER text)", "create table T_B (Q int)", "create table T_C (ID int, V text)");
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskTableMappingConfig.TableMappingList.AddRange(new[] { Map("T_A", ""), Map("T_B", "T_B"), Map("T_C", "T_C", "ID", ""), Map("T_D", "") });

            new TableMappingAutoConfig(task, src, tgt).BeginMapping();

            Assert.Equal(new[] { "T_A:PartialMatch:ID=ID,NAME=NAME,OTHER=", "T_B:UnMathch:Q=", "T_C:AllMatch:ID=ID,V=V", ":UnMathch:" },
                task.TaskTableMappingConfig.TableMappingList.Select(Result));
        }

        [Fact]
        public void ScreeningQueryListsRowsOutsideTheConditions()
        {
            DBAccess db = SQLiteDb("create table T_S (ID int primary key, NAME text, N int)", "insert into T_S values (1, 'a''b', 1)", "insert into T_S values (2, 'c', 2)", "insert into T_S values (3, 'd', 3)");
            TableScreenCondition cond = new TableScreenCondition { TableName = "T_S" };
            cond.FieldConditionList.Add(new FieldCondition { ZDDM = "NAME", YSF = "=", CSZ = "a'b" });
            cond.FieldConditionList.Add(new FieldCondition { ZDDM = "N", YSF = "=", CSZ = "2", LJYS = "or" });
            Assert.Equal(new[] { "3" }, db.GetDataTable(new CDataScreeningQuery(db, cond).GetReverseScreeningQuerySql()).Rows.Cast<DataRow>().Select(r => r["ID"].ToString()));
        }

        [Fact]
        public void AutoMappingOfOneTableUsesTheTaskConnections()
        {
            DBAccess src = SQLiteDb("create table T_A (ID int, NAME text)");
            DBAccess tgt = SQLiteDb("create table T_A (ID int, NAME text)");
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskDBSourceConfig.DBConfig = SQLiteLink(src.ConnStr);
            task.TaskDBTargetConfig.DBConfig = SQLiteLink(tgt.ConnStr);
            TableMapping m = Map("T_A", "T_A");
            task.TaskTableMappingConfig.TableMappingList.Add(m);

            new TableMappingAutoConfig(task).BeginMapping("T_A");

            Assert.Equal("T_A:AllMatch:ID=ID,NAME=NAME", Result(m));
            Assert.Equal("T_A", m.TaskSourceTableConfig.SourseTableTitle, true);
        }

        [Fact]
        public void RunLogQueryReadsTotalTableAndErrorRowsOfARun()
        {
            DBAccess source = SQLiteDb("create table T_SRC (ID int, NAME text)", "insert into T_SRC values (1, 'a')", "insert into T_SRC values (2, 'b')", "insert into T_SRC values (3, 'c')");
            DBAccess db = TestDb.Warehouse();
            TaskConfigInfo task = NewTask(source.ConnStr);
            task.TaskDBSourceConfig.DBConfig.DBUserPwd = "";
            string id = task.TaskBaseInfoConfig.TaskID, err = "";
            Assert.True(new TaskSaveAndLoad(db).UpdateTaskInfo(task, ref err), err);
            // rows as SyveNia.CLogInfo writes them for run L1 (table names upper-cased)
            Assert.True(db.ExecSql("insert into ETL_TaskRunLog (Guid, TaskID, OPTotalCount) values ('L1', '" + id + "', 3)"));
            Assert.True(db.ExecSql("insert into ETL_TaskRunLog_Detail (Guid, TaskID, LogGuid, TableName) values ('D1', '" + id + "', 'L1', 'T_SRC')"));
            string sql = "insert into ETL_TaskRunLogErrList (Guid, TaskID, LogGuid, OpTarget, ExecErrType, QueryCondition) values ('{0}', '" + id + "', '{1}', 'T_SRC', {2}, '{3}')";
            int op = (int)ExecErrType.DBOpErr, other = (int)ExecErrType.SqlExecuteError;
            foreach (object[] r in new[] { new object[] { "E1", "L1", op, "ID=2" }, new object[] { "E2", "L1", op, "ID=3" }, new object[] { "E3", "L1", other, "" }, new object[] { "E4", "L2", op, "ID=1" } })
                Assert.True(db.ExecSql(string.Format(sql, r)), db.ErrMsg);

            TaskRunLogQuery q = new TaskRunLogQuery(db, "L1");
            Assert.Equal("3", q.GetSpecTaskRunTotalInfo().Rows.Cast<DataRow>().Single()["OPTotalCount"].ToString());
            Assert.Equal("T_SRC", q.GetSpecTaskRunTableLogInfo().Rows.Cast<DataRow>().Single()["TableName"]);
            Assert.Equal("E3", q.GetRunErrTableList().Rows.Cast<DataRow>().Single()["Guid"]);
            Assert.Equal("T_SRC", q.GetRunExceptionTableList().Rows.Cast<DataRow>().Single()[0]);
            Assert.Equal(new object[] { "b", "c" }, q.GetSourceDBErrData("t_src").Rows.Cast<DataRow>().Select(r => r["NAME"]));
            Assert.Equal(new object[] { "c" }, q.GetSourceDBErrData("t_src", 1, 1).Rows.Cast<DataRow>().Select(r => r["NAME"]));
        }
    }
}
