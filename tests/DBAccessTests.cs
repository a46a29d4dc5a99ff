using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using Xunit;

namespace ETL.Tests
{
    public class DBAccessTests
    {
        [Theory]
        [InlineData(DBKind.SQLite)]
        [InlineData(DBKind.MySQL)]
        public void RunsSqlAndReadsBack(DBKind kind)
        {
            DBAccess db = TestDb.Open(kind, "T_ITEM");
            Assert.True(db.ExecSql("create table T_ITEM (ID int not null primary key, NAME varchar(50), MEMO text, D datetime, B blob)"));
            DateTime d = new DateTime(2024, 5, 6, 7, 8, 9);
            Assert.True(db.ExecSql("insert into T_ITEM (ID, NAME, MEMO, D, B) values (@ID, @NAME, @MEMO, @D, @B)", new[] {
                TestDb.Param(":ID", ParamType.Int32, 1), TestDb.Param(":NAME", ParamType.VarChar, "甲'乙"),
                TestDb.Param(":MEMO", ParamType.Oracle_Clob, new string('x', 5000)),
                TestDb.Param(":D", ParamType.DateTime, d), TestDb.Param(":B", ParamType.Oracle_Blob, new byte[] { 1, 2, 3 }) }));
            for (int i = 2; i <= 5; i++)
                db.ExecSql("insert into T_ITEM (ID, NAME) values (" + i + ", 'N" + i + "')");

            DataTable t = db.GetDataTable("select * from T_ITEM order by ID");
            Assert.Equal(5, t.Rows.Count);
            Assert.Equal("甲'乙", t.Rows[0]["NAME"]);
            Assert.Equal(5000, t.Rows[0]["MEMO"].ToString().Length);
            Assert.Equal(d, Convert.ToDateTime(t.Rows[0]["D"]));
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])t.Rows[0]["B"]);

            DataTable page = db.GetDataTable("select ID from T_ITEM order by ID", 2, 2);
            Assert.Equal(new[] { 3, 4 }, page.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
            Assert.Single(db.GetDataSet("select * from T_ITEM").Tables);
            // an empty item in the query list takes no table name
            Assert.Equal(new[] { "A", "B" }, db.GetDataSet("select 1 as X;;select 2 as X", "A;B", ";").Tables.Cast<DataTable>().Select(x => x.TableName));
            Assert.Equal(5, Convert.ToInt32(db.ExecuteScalar("select count(*) from T_ITEM")));
            Assert.Equal(4, db.GetSqlRecordCount("select * from T_ITEM where ID > 1 order by ID"));
            Assert.Equal(2, db.ExecSqlReturnCount("delete from T_ITEM where ID > 3"));
            // the builder of a query makes the table's write commands
            Assert.StartsWith("INSERT INTO", db.CommandBuilder("select ID, NAME from T_ITEM").GetInsertCommand().CommandText, StringComparison.OrdinalIgnoreCase);
        }

        [Theory]
        [InlineData(DBKind.SQLite, UpdateTableType.Normal)]
        [InlineData(DBKind.SQLite, UpdateTableType.ParseSqlUpdate)]
        [InlineData(DBKind.SQLite, UpdateTableType.ForceUpdate)]
        [InlineData(DBKind.SQLite, UpdateTableType.ForceParseSqlUpdate)]
        [InlineData(DBKind.MySQL, UpdateTableType.Normal)]
        [InlineData(DBKind.MySQL, UpdateTableType.ParseSqlUpdate)]
        [InlineData(DBKind.MySQL, UpdateTableType.ForceUpdate)]
        [InlineData(DBKind.MySQL, UpdateTableType.ForceParseSqlUpdate)]
        public void UpdatesChangedTableBack(DBKind kind, UpdateTableType mode)
        {
            DBAccess db = TestDb.Open(kind, "T_UPD");
            db.ExecSql("create table T_UPD (ID int not null primary key, NAME varchar(20))");
            db.ExecSql("insert into T_UPD values (1, 'a')");
            db.ExecSql("insert into T_UPD values (2, 'b')");
            DataTable t = db.GetDataTable("select * from T_UPD", true);
            t.TableName = "T_UPD";
            t.Rows.Find(1)["NAME"] = "a2";
            t.Rows.Find(2).Delete();
            t.Rows.Add(3, "c");

            db.CurUpdateType = mode;
            db.IsMarkOperation = true;
            Assert.True(db.UpdateDateTable(t, "select * from T_UPD"), db.ErrMsg);
            if (mode == UpdateTableType.Normal)
                Assert.Equal("Add,Delete,Modify", string.Join(",", db.LastOperationMsgInfo.Records.Select(r => r.Type).OrderBy(x => x)));

            db.CurUpdateType = UpdateTableType.Normal;
            DataTable back = db.GetDataTable("select ID, NAME from T_UPD order by ID");
            // ForceParseSqlUpdate writes inserts and updates only; deleted rows stay in the database
            string[] expected = mode == UpdateTableType.ForceParseSqlUpdate ? new[] { "1a2", "2b", "3c" } : new[] { "1a2", "3c" };
            Assert.Equal(expected, back.Rows.Cast<DataRow>().Select(r => r[0] + "" + r[1]));
        }

        [Theory]
        [InlineData(DBKind.SQLite)]
        [InlineData(DBKind.MySQL)]
        public void TransactionCommitsOrRollsBack(DBKind kind)
        {
            DBAccess db = TestDb.Open(kind, "T_TRS");
            db.ExecSql("create table T_TRS (ID int not null primary key, NAME varchar(20))");

            db.BeginTransaction();
            DataTable t = db.GetDataTable("select * from T_TRS", true);
            t.Rows.Add(1, "kept");
            Assert.True(db.UpdateDateTable(t, "select * from T_TRS"));
            db.Commit();

            db.BeginTransaction();
            db.ExecSql("insert into T_TRS values (2, 'dropped')");
            db.RollBack();

            Assert.Equal(new object[] { "kept" }, db.GetDataTable("select NAME from T_TRS").Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
        }

        [Theory]
        [InlineData(DBKind.SQLite)]
        [InlineData(DBKind.MySQL)]
        public void ReadsPrimaryKeyOfTable(DBKind kind)
        {
            DBAccess db = TestDb.Open(kind, "T_KEY");
            db.ExecSql("create table T_KEY (A varchar(10) not null, B int not null, C varchar(10), primary key (A, B))");
            TablePrimaryInfo info = db.GetSpecTablePrimaryInfo("T_KEY");
            Assert.Equal(new[] { "A", "B" }, info.PrimaryFieldList.Select(f => f.FieldName).OrderBy(n => n));
            Assert.Equal("'", info.PrimaryFieldList.Single(f => f.FieldName == "A").HeadStr);
        }

        [Fact]
        public void OpensDefaultProfileOfConfigFile()
        {
            string dataFile = TestDb.NewSQLiteFile();
            new DBAccess(DBKind.SQLite, dataFile).ExecSql("create table T_CFG (ID int)");

            DataTable dt = new DataTable("DBConfig");
            foreach (string c in new[] { "LocalUnitCode", "LocalUnitName", "DbType", "DbUserName", "DbUserPwd", "DbDataBaseName", "DbLocalServer", "Port", "TempleateName", "ServerNameMode", "Default", "IsMSDE2005", "UseODAC", "WebDBAccessPath", "SID" })
                dt.Columns.Add(c, typeof(string));
            dt.Rows.Add("", "", MySecurity.SEncryptString("Oracle"), "", "", "", "", MySecurity.SEncryptString("1521"), "默认", MySecurity.SEncryptString("0"), "0", MySecurity.SEncryptString("0"), "", "", "0");
            dt.Rows.Add("", "", MySecurity.SEncryptString("SQLite"), "", "", "", MySecurity.SEncryptString(dataFile), "", "仓库", MySecurity.SEncryptString("0"), "1", MySecurity.SEncryptString("0"), "", "", "0");
            string cfg = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".bddb");
            dt.WriteXml(cfg, XmlWriteMode.WriteSchema);
            Assert.DoesNotContain("SQLite", File.ReadAllText(cfg));

            DBAccess db = new DBAccess(cfg);
            Assert.Equal(DBKind.SQLite, db.curDBKind);
            Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("select count(*) from T_CFG")));
        }

        [Fact]
        public void DamagedConfigFileIsRefilledInTheDialogAndRead() => TestDb.RunUi(() =>
        {
            string dataFile = TestDb.NewSQLiteFile();
            new DBAccess(DBKind.SQLite, dataFile).ExecSql("create table T_CFG (ID int)");
            string cfg = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".bddb");
            File.WriteAllText(cfg, "not xml");
            // the user picks SQLite in the dialog, names the file and saves
            int ticks = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                DBConfigForm f = Application.OpenForms.OfType<DBConfigForm>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                if (f.TempleateList.Items.Count == 0) { if (++ticks > 200) f.Close(); return; }
                f.SQLite.PerformClick();
                f.DBPath.Text = dataFile;
                f.SaveBtn.PerformClick();
            };
            timer.Start();
            DBAccess db = null;
            try { Assert.Equal(new[] { "载入配置文件出错，可能文件被破坏，请重新添写！" }, TestDb.Messages(() => db = new DBAccess(cfg))); }
            finally { timer.Dispose(); }
            Assert.Equal(DBKind.SQLite, db.curDBKind);
            Assert.Equal(0, Convert.ToInt32(db.ExecuteScalar("select count(*) from T_CFG")));
        });

        [Fact]
        public void RunsNamedSqlOfSqlFileWithParameters()
        {
            string dataFile = TestDb.NewSQLiteFile();
            DataSet file = new DataSet("SQLFile");
            DataTable list = file.Tables.Add("SQLList");
            foreach (string c in new[] { "ID", "Name", "Oracle", "SQLServer", "Access", "SQLite", "Normal", "EnCrypt", "UpdateTime" })
                list.Columns.Add(c, typeof(string));
            list.Rows.Add(Guid.NewGuid().ToString(), "新增", "", "", "", "insert into T_SQL values (:ID, :NAME)", "", "0", "");
            list.Rows.Add(Guid.NewGuid().ToString(), "查询", "", "", "", "", MySecurity.SEncryptString("select NAME from T_SQL where ID = :ID\n-- 按编号查询"), "1", "");
            DataTable param = file.Tables.Add("ParameList");
            foreach (string c in new[] { "Name", "Kind", "DefaultValue", "Remark" })
                param.Columns.Add(c, typeof(string));
            param.Rows.Add("ID", "数字", "", "");
            param.Rows.Add("NAME", "字符", "", "");
            param.Rows.Add("D", "无类型", "本周一", "");
            string sqlFile = Path.ChangeExtension(dataFile, ".bdsql");
            file.WriteXml(sqlFile, XmlWriteMode.WriteSchema);

            DBAccessEx db = new DBAccessEx(sqlFile, DBKind.SQLite, dataFile);
            db.ExecSql("create table T_SQL (ID int, NAME varchar(20))");
            Assert.True(db.ExecSqlEx("新增", new[] { new SQLParams("ID", 7), new SQLParams("NAME", "O'Neil") }));
            DataTable t = db.GetDataTableEx("查询", new[] { new SQLParams("ID", 7) });
            Assert.Equal("O'Neil", t.Rows.Cast<DataRow>().Single()[0]);
            // without a SQL file the parameters take their own types; a number that is none is compared as text
            DBAccessEx plain = new DBAccessEx(DBKind.SQLite, dataFile);
            Assert.Equal("O'Neil", plain.GetDataSet("select NAME from T_SQL where ID = :ID", new[] { new SQLParams("ID", 7) { curType = FieldType.NUMBER } }).Tables[0].Rows[0][0]);
            Assert.Empty(plain.GetDataSet("select NAME from T_SQL where ID = :ID", new[] { new SQLParams("ID", "7a") { curType = FieldType.NUMBER } }).Tables[0].Rows);
            // a parameter left out takes its default, here this week's Monday
            Assert.EndsWith(DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7)).ToShortDateString(), db.GetOPParamStr("select * from T_SQL where D >= :D", new SQLParams[0]));
        }

        [Fact]
        public void GuidKeyIsWrittenBack()
        {
            DBAccess db = TestDb.Open(DBKind.MySQL, "T_GUID");
            db.ExecSql("create table T_GUID (ID char(36) not null primary key, NAME varchar(20))");
            DataTable t = db.GetDataTable("select * from T_GUID", true);
            t.TableName = "T_GUID";
            Guid id = Guid.NewGuid();
            t.Rows.Add(id, "a");
            db.CurUpdateType = UpdateTableType.ParseSqlUpdate;
            Assert.True(db.UpdateDateTable(t, "select * from T_GUID"), db.ErrMsg);
            Assert.Equal(id.ToString(), db.ExecuteScalar("select ID from T_GUID").ToString());
        }

        [Fact]
        public void OracleClientReadsHexBinaryOfSavedFile()
        {
            string file = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".xml");
            File.WriteAllText(file, "<xml xmlns:s='uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882' xmlns:dt='uuid:C2F41010-65B3-11d1-A29F-00AA00C14882' xmlns:rs='urn:schemas-microsoft-com:rowset' xmlns:z='#RowsetSchema'>"
                + "<s:Schema id='RowsetSchema'><s:ElementType name='row'>"
                + "<s:AttributeType name='ID' rs:basecolumn='ID' rs:basetable='T'><s:datatype dt:type='string'/></s:AttributeType>"
                + "<s:AttributeType name='B' rs:basecolumn='B' rs:basetable='T'><s:datatype dt:type='bin.hex'/></s:AttributeType>"
                + "</s:ElementType></s:Schema><rs:data><z:row ID='1' B='0A0BFF'/></rs:data></xml>");
            DataTable t = new OracleAccessDisUserClientClass("u", "p", "127.0.0.1", "1521", "s").GetDataSetFromFile(file).Tables[0];
            Assert.Equal(new byte[] { 10, 11, 255 }, (byte[])t.Rows[0]["B"]);
        }

        [Fact]
        public void SqlManagerSavesOwnParametersOfItsLibrary() => TestDb.RunUi(() =>
        {
            string sqlFile = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".bdsql");
            SQLManageForm form = new SQLManageForm(new[] { sqlFile });
            form.Show();
            Application.DoEvents();
            // 参数配置 → 当前自带参数 opens the parameters of the library; the user saves them
            Exception error = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                ParameConfigForm f = Application.OpenForms.OfType<ParameConfigForm>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                try { f.UpdateBtn.PerformClick(); }
                catch (Exception ex) { error = ex; }
                f.Close();
            };
            timer.Start();
            List<string> messages;
            try { messages = TestDb.Messages(form.Tool_OwnParame.PerformClick); }
            finally { timer.Dispose(); form.Dispose(); }
            Assert.Null(error);
            Assert.Equal(new[] { "保存成功！" }, messages);
            DataSet back = new DataSet();
            back.ReadXml(sqlFile);
            Assert.True(back.Tables.Contains("ParameList"));
        });
    }
}
