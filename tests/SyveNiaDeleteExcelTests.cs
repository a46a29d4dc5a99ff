using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SyveNia;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    public class SyveNiaDeleteExcelTests
    {
        static DBLinkConfig Sqlite(DBAccess db) => new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = db.ConnStr };

        static string Column(DBAccess db, string sql) => string.Join(",", db.GetDataTable(sql).Rows.Cast<DataRow>().Select(r => r[0]));

        /// <summary>Stores the task in a new warehouse, runs it by hand as MainForm does and waits for its end.</summary>
        static DBAccess Run(TaskConfigInfo task, DBAccess source, Action<DBAccess> before = null)
        {
            DBAccess warehouse = TestDb.Warehouse();
            task.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
            task.TaskDBSourceConfig.DBConfig = Sqlite(source);
            task.TaskDBAdvanceConfig.EnThread = false;
            before?.Invoke(warehouse);
            Assert.Equal(TaskRunMoments.End, TestDb.RunTask(warehouse, task).curRunState.taskRunMoments);
            return warehouse;
        }

        [Theory]
        [InlineData(ScreenDelDataOp.WriteLog, "k1,k2,k3,k9")]
        [InlineData(ScreenDelDataOp.DelFromDB, "k1,k3,k9")]
        public void ScreenDeleteLogsTargetRowsMissingFromSourceAndDeletesThemWhenSet(ScreenDelDataOp op, string left)
        {
            DBAccess source = TestDb.Open(DBKind.SQLite), target = TestDb.Open(DBKind.SQLite);
            source.ExecSql("create table T_SRC (ID varchar(10) primary key, NAME varchar(20))");
            source.ExecSql("insert into T_SRC values ('k1','a'),('k3','c'),('k9','z')");
            target.ExecSql("create table T_DST (ID varchar(10) primary key, NAME varchar(20))");
            target.ExecSql("insert into T_DST values ('k1','a'),('k2','b'),('k3','c'),('k9','z')");
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskBaseInfoConfig.TaskTypeName = TaskType.ScreenDelData;
            task.TaskDBTargetConfig.DBConfig = Sqlite(target);
            task.TaskDBAdvanceConfig.TaskScreenDelDataOP = op;
            TableMapping table = new TableMapping();
            table.TaskSourceTableConfig.SourceTableName = "T_SRC";
            table.TaskTargetTableConfig.TargetTableName = "T_DST";
            task.TaskTableMappingConfig.TableMappingList.Add(table);
            string xmlDir = Path.Combine(Application.StartupPath, "ScreenDelDataTable");
            if (Directory.Exists(xmlDir)) Directory.Delete(xmlDir, true);

            // a row an earlier run logged (k9 is in the source now) must not be deleted again
            DBAccess warehouse = Run(task, source, w => w.ExecSql("insert into ETL_DELLOG (DELLOG_GUID, DELLOG_TABLENAME, DELLOG_DELVALUE) values ('old', 'T_DST', 'ID=''k9''')"));

            Assert.Equal(left, Column(target, "select ID from T_DST order by ID"));
            Assert.Equal("T_DST:ID='k2'", Column(warehouse, "select DELLOG_TABLENAME||':'||DELLOG_DELVALUE from ETL_DELLOG where DELLOG_GUID<>'old'"));
            DataSet xml = new DataSet();
            xml.ReadXml(Directory.GetFiles(xmlDir, "T_SRC-*.xml", SearchOption.AllDirectories).Single());
            Assert.Equal("k2", xml.Tables[0].Rows.Cast<DataRow>().Single()["ID"]);
            Directory.Delete(xmlDir, true);
        }

        [Fact]
        public void ExcelTargetGetsEachRowOnceOnTheTablesSheet()
        {
            DBAccess source = TestDb.Open(DBKind.SQLite);
            source.ExecSql("create table T_BIG_ORDER_LINE_ITEMS (ID integer primary key, NAME varchar(20))");
            source.ExecSql("with recursive c(x) as (select 1 union all select x+1 from c where x<6500) insert into T_BIG_ORDER_LINE_ITEMS select x, 'n'||x from c");
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskDBTargetConfig.CurDataTargetType = DataSourceType.Excel;
            string xlsx = task.TaskDBTargetConfig.SelFileOrFolderPath = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".xlsx");
            // the same table twice: the second sheet name is cut to Excel's 31 characters
            for (int i = 0; i < 2; i++)
            {
                TableMapping table = new TableMapping();
                table.TaskSourceTableConfig.SourceTableName = "T_BIG_ORDER_LINE_ITEMS";
                task.TaskTableMappingConfig.TableMappingList.Add(table);
            }

            Run(task, source);

            using (FileStream f = File.OpenRead(xlsx))
            {
                // with two tables each sheet starts with its link back to the index sheet
                XSSFWorkbook book = new XSSFWorkbook(f);
                Assert.Equal(6501, book.GetSheet("T_BIG_ORDER_LINE_ITEMS_T_BIG_OR").LastRowNum);
                ISheet sheet = book.GetSheet("T_BIG_ORDER_LINE_ITEMS");
                Assert.Equal(6501, sheet.LastRowNum);
                Assert.Equal(new[] { "ID", "NAME" }, sheet.GetRow(1).Cells.Select(c => c.StringCellValue));
                Assert.Equal(new[] { "6500", "n6500" }, sheet.GetRow(6501).Cells.Select(c => c.StringCellValue));
            }
        }
    }
}
