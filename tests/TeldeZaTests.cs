using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorlaLio.Components;
using LorlaLio.DBAccess;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    public class TeldeZaTests
    {
        static DBAccess SourceWithGoods(out string file)
        {
            file = TestDb.NewSQLiteFile();
            DBAccess db = new DBAccess(DBKind.SQLite, file);
            db.ExecSql("create table T_GOODS (ID int not null, CODE varchar(20) not null, NAME varchar(50), PRICE float, D datetime, primary key (ID, CODE))");
            db.ExecSql("create table T_SHOP (ID int)");
            return db;
        }

        static IEnumerable<string> Col(DataTable t, string name) => t.Rows.Cast<DataRow>().Select(r => r[name].ToString());

        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);


        [Theory]
        [InlineData(DBKind.SQLite, "", "", "{0}")]
        [InlineData(DBKind.SQLite, "", "pw", "{0}|pw")]
        [InlineData(DBKind.Oracle, "SID", "pw", "(SID=orcl)));User Id=u;Password=pw;")]
        [InlineData(DBKind.OracleDisUserClient, "SERVICE_NAME", "pw", "(SERVICE_NAME=orcl)));User Id=u;Password=pw;")]
        public void GetConnStrFromLinkConfig(DBKind kind, string mode, string pwd, string expectEnd)
        {
            string file = TestDb.NewSQLiteFile();
            DBLinkConfig cfg = new DBLinkConfig { CurDBKind = kind, DBIPPath = kind == DBKind.SQLite ? file : "h", DBUserName = "u", DBUserPwd = pwd };
            if (mode != "") cfg.LinkMode = (DBLinkConfig.OracleDBLinkMode)Enum.Parse(typeof(DBLinkConfig.OracleDBLinkMode), mode);
            DBKind outKind = DBKind.None;
            string conn = new DBConnOp(cfg).GetConnStr(ref outKind);
            Assert.EndsWith(string.Format(expectEnd, file), conn);
            Assert.Equal(kind == DBKind.SQLite ? DBKind.SQLite : DBKind.Oracle, outKind);
            if (kind == DBKind.SQLite && pwd == "")
                Assert.True(new DBAccess(outKind, conn).OpenConnection());
        }

        [Fact]
        public void TableListFieldsAndTitleOfSQLite()
        {
            DBAccess db = SourceWithGoods(out _);
            DBTableInfo info = new DBTableInfo(db);
            Assert.Equal(new[] { "T_GOODS", "T_SHOP" }, Col(info.GetAllObject(), "TABLENAME"));
            DataTable f = info.GetTableField("t_goods");
            Assert.Equal("", info.ErrMsg);
            Assert.Equal(new[] { "ID", "CODE", "NAME", "PRICE", "D" }, Col(f, "COLUMN_NAME"));
            Assert.Equal(new[] { "20", "50" }, new[] { f.Rows[1]["LENGTH"], f.Rows[2]["LENGTH"] });
            Assert.Equal(new[] { "N", "N", "Y", "Y", "Y" }, Col(f, "NULLABLE"));
            Assert.Equal("T_GOODS", info.GetTableTitle("T_GOODS"));
        }

        [Fact]
        public void CopiesTableStructureWithPrimaryKey()
        {
            DBAccess src = SourceWithGoods(out _);
            DBAccess dst = new DBAccess(DBKind.SQLite, TestDb.NewSQLiteFile());
            CreateTableFromDB op = new CreateTableFromDB(src, dst);
            Assert.True(op.CreateTable("T_GOODS"));
            DataTable cols = dst.GetDataTable("PRAGMA table_info(T_GOODS)");
            Assert.Equal(new[] { "ID", "CODE", "NAME", "PRICE", "D" }, Col(cols, "name"));
            Assert.Equal(new[] { "1", "2", "0", "0", "0" }, Col(cols, "pk"));
            Assert.False(op.CreateTable("T_GOODS"));

            DataTable t = new DataTable("T_NEW");
            t.Columns.Add("A", typeof(string));
            t.Columns.Add("B", typeof(decimal));
            Assert.True(op.CreateTableFromDataTableStuct(t));
            dst.NeedThrowException = false;
            Assert.False(op.CreateTableFromDataTableStuct(t));
        }

        [Fact]
        public void ImportsSQLiteTableIntoDictionary() => TestDb.RunUi(() =>
        {
            DBAccess db = SourceWithGoods(out _);
            db.ExecSql("create table BD_DICT_TABLE (TABLENAME varchar(50) primary key, CATEGORY varchar(50), ISVIRTUALTABLE int, ISENABLE int)");
            db.ExecSql("create table BD_DICT_FIELD (BM varchar(50), ZDDM varchar(50), XH int, MC varchar(100), LX varchar(20), KZ varchar(5), WIDTH varchar(10), MRXS int, ZM varchar(1), primary key (BM, ZDDM))");
            OpDataDic dic = new OpDataDic(db);
            // a dictionary table without TABLEMC fails the import, and the next import starts clean
            Assert.False(dic.ImportToDicEx(new List<string> { "T_GOODS[商品]" }, "业务"));
            Assert.NotEmpty(dic.strErr);
            db.ExecSql("alter table BD_DICT_TABLE add column TABLEMC varchar(100)");
            Assert.True(dic.ImportToDicEx(new List<string> { "T_GOODS[商品]" }, "业务"), dic.strErr);
            Assert.Equal("T_GOODS|业务|1", string.Join("|", db.GetDataTable("select TABLENAME, CATEGORY, ISENABLE from BD_DICT_TABLE").Rows.Cast<DataRow>().Single().ItemArray));
            DataTable fields = db.GetDataTable("select ZDDM, KZ from BD_DICT_FIELD where BM = 'T_GOODS' order by XH");
            Assert.Equal(new[] { "ID", "CODE", "NAME", "PRICE", "D" }, Col(fields, "ZDDM"));
            Assert.Equal(new[] { "N", "N", "Y", "Y", "Y" }, Col(fields, "KZ"));
        });

        [Fact]
        public void PastedTitleMergedToTheLastColumnKeepsItsChildren() => TestDb.RunUi(() =>
        {
            UCComplexColumnConfig uc = new UCComplexColumnConfig();
            MethodInfo newConfig = typeof(UCComplexColumnConfig).GetMethod("NewColumnHeadConfigTable", BindingFlags.Instance | BindingFlags.NonPublic);
            uc.dtComplexHeadConfig = (DataTable)newConfig.Invoke(uc, null);
            DataTable pasted = new DataTable();
            foreach (string c in new[] { "0", "1", "2" })
                pasted.Columns.Add(c);
            pasted.Rows.Add("编号", "数量", "");
            pasted.Rows.Add("", "计划", "实际");
            typeof(UCComplexColumnConfig).GetMethod("BuildTreeConfigFromDataTable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uc, new object[] { pasted });
            string parent = uc.dtComplexHeadConfig.Select("Title='数量'").Single()["ID"].ToString();
            Assert.Equal(new[] { "计划", "实际" }, uc.dtComplexHeadConfig.Select("ParentID='" + parent + "'").Select(r => r["Title"].ToString()));
            uc.Dispose();
        });

        [Fact]
        public void EncryptCompressAndFileHelpers()
        {
            string plain = "pwd|a,b;c 中文";
            string enc = MyMethod.GetEecryptStr(plain);
            Assert.DoesNotContain(enc, c => c == '|' || c == ',' || c == ';');
            Assert.NotEqual(plain, enc);
            Assert.Equal(plain, MyMethod.GetDecryptStr(enc));
            Assert.Equal("not encrypted", MyMethod.GetDecryptStr("not encrypted"));

            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("T");
            t.Columns.Add("A");
            t.Rows.Add("x");
            Assert.Equal("x", MyMethod.DecompressDataSet(MyMethod.CompressDataSet(ds)).Tables["T"].Rows[0]["A"]);

            string dir = Path.Combine(Path.GetTempPath(), "etltests", MyMethod.GetGUID(), "sub");
            Assert.True(MyMethod.CheckDectoryExists(dir) && Directory.Exists(dir));
            string file = Path.Combine(dir, "a.bin");
            Assert.Null(MyMethod.FileToByte(file));
            File.WriteAllBytes(file, new byte[] { 1, 2 });
            Assert.True(MyMethod.CheckFileExists(file));
            Assert.Equal(new byte[] { 1, 2 }, MyMethod.FileToByte(file));
            Assert.True(MyMethod.DelFile(file) && MyMethod.DelFile(file));
            Assert.False(MyMethod.CheckFileExists(file));
        }

        [Fact]
        public void ConditionsBecomeSqlText() => TestDb.RunUi(() =>
        {
            ArrayList fields = new ArrayList {
                new ConditionItem { Title = "名称", FieldName = "NAME" },
                new ConditionItem { Title = "价格", FieldName = "PRICE", curEditType = ConditionEditType.Number },
                new ConditionItem { Title = "日期", FieldName = "D", curEditType = ConditionEditType.Date } };
            DBAccess db = SourceWithGoods(out _);
            CustomConditionForm form = new CustomConditionForm(fields, db);
            string saved = "名称,like,%a'b%,,;价格,>=,5,,or;日期,<,2024-01-02,,and";
            form.InitUI(saved);
            string sql = form.GetSQLConditonStr();
            Assert.Equal("NAME like '%a''b%' or PRICE >= 5 and D < '2024-01-02'", sql);
            Assert.Equal(saved, form.GetSaveStr());
            Assert.True(db.ExecSql("select * from T_GOODS where " + sql));
        });

        [Fact]
        public void DBConfigPanelStoresSQLiteAndTestsTheFile() => TestDb.RunUi(() =>
        {
            string file = TestDb.NewSQLiteFile();
            new DBAccess(DBKind.SQLite, file).OpenConnection();
            UCDBConfig uc = new UCDBConfig();
            uc.Sqlite.PerformClick();
            uc.DBPath.Text = file;
            uc.UpdateData();
            Assert.Equal("", uc.strErrMsg);
            Assert.Equal(DBKind.SQLite, uc.DBConfigInfo.CurDBKind);
            Assert.Equal(file, uc.DBConfigInfo.DBIPPath);

            Button test = Field<Button>(uc, "TestBtn");
            Assert.Equal(new[] { "连接成功！" }, TestDb.Messages(test.PerformClick));
            uc.DBPath.Text = Path.ChangeExtension(file, ".bdcl");
            Assert.True(uc.JugeData());
            Assert.Equal(new[] { "连接失败！" }, TestDb.Messages(test.PerformClick));
            Assert.False(File.Exists(uc.DBPath.Text));
        });

        [Fact]
        public void ComboDataWindowPicksRow() => TestDb.RunUi(() =>
        {
            DataTable t = new DataTable();
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("NAME", typeof(string));
            t.Rows.Add(1, "甲");
            t.Rows.Add(2, "乙b");
            Form host = new Form();
            CombDataWindow combo = new CombDataWindow { Parent = host };
            combo.curCombSet = new D_CombDataWindowInfo { CurTable = t, DisplayField = "NAME", SaveTagField = "ID", ColumnFieldList = "ID|NAME", ColumnDisplayList = "编号|名称", ColumnWidthList = "50|100", PyQueryField = "NAME" };
            userValue picked = null;
            combo.opComb.SelectChangeEvent += (s, e) => picked = e.curvalue;
            ListView list = Field<UserControl>(combo.opComb, "lvDropDown").Controls.Find("listView_Info", true).OfType<ListView>().Single();
            Assert.Equal(2, list.Items.Count);
            Assert.Equal(new[] { "j", "yb" }, Col(t, "PY_Query"));
            Assert.NotEqual(IntPtr.Zero, list.Handle);
            list.Items[1].Selected = true;
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "2", "乙b" }, new[] { picked.MeberValue, picked.DisplayValue });
            Assert.Equal("2", combo.opComb.UserSelValue);
            Assert.Equal("乙b", combo.Text);
            // a name typed by hand is looked up when the box is left, also one with an apostrophe
            foreach (string typed in new[] { "乙'b", "甲" })
            {
                combo.Text = typed;
                typeof(C_FormComboBox).GetMethod("curCombo_DropDownClosed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo.opComb, new object[] { combo, new System.ComponentModel.CancelEventArgs() });
            }
            Assert.Equal("1", combo.opComb.UserSelValue);
        });

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void ExcelWriteAndReadBack(string ext)
        {
            DataTable t = new DataTable("T");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("NAME", typeof(string)).Caption = "名称";
            t.Rows.Add(1, "甲");
            t.Rows.Add(2, null);
            string file = Path.ChangeExtension(TestDb.NewSQLiteFile(), ext);
            MyMethod.DataTableToExcelFile(file, t);
            DataTable back = MyMethod.ExcelFileToDataTable(file);
            Assert.Equal(new[] { "ID", "NAME" }, back.Columns.Cast<DataColumn>().Select(c => c.Caption));
            Assert.Equal(new[] { "1", "甲", "2", "" }, back.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Select(v => v.ToString())));

            TreeHeadDataGridView grid = new TreeHeadDataGridView();
            DataGridViewColumnNode root = new DataGridViewColumnNode(), group = new DataGridViewColumnNode("物品");
            root.AddChildColumn(new DataGridViewColumnNode("编号") { DataPropertyName = "ID" });
            group.AddChildColumn(new DataGridViewColumnNode("名称") { DataPropertyName = "NAME" });
            root.AddChildColumn(group);
            grid.SetTreeHeadRootColumn(root);
            grid.DataSource = t;
            MyMethod.DataGridViewToExcelFile(file, grid);
            DataTable rows = MyMethod.ExcelFileToDataTable(file, grid);
            Assert.Equal(new[] { "1", "2" }, Col(rows, "ID"));
            Assert.Equal(new[] { "甲", "" }, Col(rows, "NAME"));
        }
    }
}
