using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANBEREX.ETLDatabaseService;
using LorlaLio.DBAccess;
using Xunit;

namespace ETL.Tests
{
    public class ETLDatabaseServiceTests
    {
        static DBAccess SourceWithGoods()
        {
            DBAccess db = TestDb.Open(DBKind.SQLite);
            db.ExecSql("create table T_GOODS (ID int not null primary key, NAME varchar(50) not null, PRICE float, D datetime)");
            db.ExecSql("create table T_SHOP (ID int)");
            return db;
        }

        static ToolStripTextBox Search(Control picker) => picker.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripTextBox>().Single();

        static IEnumerable<string> Col(DataTable t, string name) => t.Rows.Cast<DataRow>().Select(r => r[name].ToString());

        [Fact]
        public void ListsTablesAndFields()
        {
            DBAccess db = SourceWithGoods();
            Assert.Equal(new[] { "T_GOODS", "T_SHOP" }, Col(DataBaseSystemHelper.GetAllObject(db), "TABLENAME"));

            DataTable f = DataBasesCommon.GetTableField(db, "t_goods", DataBaseDictionaryHelper.IfHaveDic(db));
            Assert.Equal(new[] { "ID", "NAME", "PRICE", "D" }, Col(f, "COLUMN_NAME"));
            Assert.Equal(new[] { "int", "varchar", "float", "date" }, Col(f, "DATA_TYPE"));
            Assert.Equal(new[] { "N", "N", "Y", "Y" }, Col(f, "NULLABLE"));
        }

        [Theory]
        [InlineData(DBKind.SQLite, true)]
        [InlineData(DBKind.SQLite, false)]
        [InlineData(DBKind.MySQL, true)]
        [InlineData(DBKind.MySQL, false)]
        public void ChecksForDictionary(DBKind kind, bool throws)
        {
            DBAccess db = TestDb.Open(kind, CDicTableNameMappingDefine.DicTableName);
            db.NeedThrowException = throws;
            Assert.False(DataBaseDictionaryHelper.IfHaveDic(db));
            db.ExecSql("create table BD_DICT_TABLE (TABLENAME varchar(50), TABLEMC varchar(50), CATEGORY varchar(50))");
            Assert.True(DataBaseDictionaryHelper.IfHaveDic(db));
        }

        [Fact]
        public void FieldsTakeTitlesFromDictionary()
        {
            DBAccess db = SourceWithGoods();
            db.ExecSql("create table BD_DICT_TABLE (TABLENAME varchar(50), TABLEMC varchar(50), CATEGORY varchar(50))");
            db.ExecSql("create table BD_DICT_FIELD (BM varchar(50), ZDDM varchar(50), MC varchar(50), JLDW varchar(10), XSW varchar(10))");
            db.ExecSql("insert into BD_DICT_FIELD values ('T_GOODS', 'PRICE', '单价', '元', '2')");

            DataRow price = DataBasesCommon.GetTableField(db, "T_GOODS", DataBaseDictionaryHelper.IfHaveDic(db)).Rows[2];
            Assert.Equal(new object[] { "单价", "元", "2" }, new[] { price["MC"], price["JLDW"], price["XSW"] });
        }

        [Theory]
        [InlineData(DBKind.SQLite)]
        [InlineData(DBKind.MySQL)]
        public void CreatesTableFromFieldList(DBKind kind)
        {
            DBAccess src = SourceWithGoods();
            DBAccess dest = TestDb.Open(kind, "T_GOODS");
            Assert.True(DataBaseSystemHelper.CreateTable(src, dest, "t_goods", false), dest.ErrMsg);

            Assert.True(dest.ExecSql("insert into T_GOODS (ID, NAME, PRICE, D) values (1, 'a', 2.5, '2024-01-02 03:04:05')"), dest.ErrMsg);
            Assert.Equal(new[] { "ID" }, dest.GetSpecTablePrimaryInfo("T_GOODS").PrimaryFieldList.Select(p => p.FieldName));
        }

        [Fact]
        public void TablePickersListTables() => TestDb.RunUi(() =>
        {
            DBAccess db = SourceWithGoods();
            db.ExecSql("create table T_AREA (ID int)");
            UctTableFromDb fromDb = new UctTableFromDb(db);
            fromDb.InitTreeData(new List<string> { "t_shop" }, new List<string> { "T_AREA" });
            TreeNode letter = fromDb.Controls.OfType<TreeViewEx>().Single().Nodes[0].Nodes[0];
            Assert.Equal(new[] { "T_GOODS", "T_SHOP" }, letter.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(new[] { "T_SHOP[T_SHOP]" }, fromDb.GetTableNames());
            // a search keeps the table picked by its bare name, and a table unticked in the search stays unticked
            Search(fromDb).Text = "T_S";
            Assert.Equal(new[] { "T_SHOP[T_SHOP]" }, fromDb.GetTableNames());
            fromDb.Controls.OfType<TreeViewEx>().Single().Nodes.Find("T_SHOP", true).Single().Checked = false;
            Search(fromDb).Text = "T_SH";
            Assert.Empty(fromDb.GetTableNames());

            db.ExecSql("create table BD_DICT_CATEGORY (CATEGORY varchar(50), SUPERCATEGORY varchar(50))");
            db.ExecSql("create table BD_DICT_TABLE (TABLENAME varchar(50), TABLEMC varchar(50), CATEGORY varchar(50))");
            db.ExecSql("insert into BD_DICT_CATEGORY values ('商品', '0')");
            db.ExecSql("insert into BD_DICT_TABLE values ('T_GOODS', '货物', '商品')");
            db.ExecSql("insert into BD_DICT_TABLE values ('T_SHOP', '', '商品')");
            UctTableFromDic fromDic = new UctTableFromDic(db);
            fromDic.InitTreeData(new List<string> { "T_GOODS" }, null);
            TreeNode folder = fromDic.Controls.OfType<TreeViewEx>().Single().Nodes[0].Nodes[0];
            Assert.Equal("商品", folder.Text);
            Assert.Equal(new[] { "T_GOODS[货物]", "T_SHOP" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "T_GOODS[货物]" }, fromDic.GetTableNames());
            // a search keeps both the table picked by its bare name and a ticked table without MC
            folder.Nodes[1].Checked = true;
            Search(fromDic).Text = "T_";
            Assert.Equal(new[] { "T_GOODS[货物]", "T_SHOP" }, fromDic.GetTableNames());
        });

        [Fact]
        public void FinishLogAndFilePermissionReportFailures()
        {
            string dir = Path.Combine(Path.GetTempPath(), "etltests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            DataTable log = new DataTable();
            log.Columns.Add("SCN");
            log.Columns.Add("TABLENAME");
            log.Rows.Add("100", "T_GOODS");
            LogMiner.WriteFinishLog(log, dir);
            Assert.Contains("<SCN>100</SCN>", File.ReadAllText(Path.Combine(dir, "updatelog.xml")));
            // a log row without SCN is not saved, and the caller learns of it
            log.Columns.Remove("SCN");
            Assert.ThrowsAny<Exception>(() => LogMiner.WriteFinishLog(log, dir));
            Assert.False(FileHandle.IfHaveFilePermission(Path.Combine(dir, "missing.txt")));
        }
    }
}
