using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using LorlaLio.DBAccess;
using LorlaLio.PTApi;
using Xunit;

namespace ETL.Tests
{
    /// <summary>
    /// The platform classes find their database as the program does: StartupInfo.xml (DbId) and
    /// SysDB.hwdb next to LorlaLio.PTApi point at a new SQLite file with the GT* tables.
    /// </summary>
    public class PTApiTests
    {
        static readonly string[] Tables = {
            "create table GTUNIT (dwdm varchar(20) primary key, dwscgs varchar(100), sjdwdm varchar(20), leader varchar(20), tel varchar(20), fax varchar(20), zipcode varchar(10), email varchar(50), website varchar(50), xh int)",
            "create table GTROLE (xh int, rolename varchar(50) primary key, roleinfo varchar(100), isenable varchar(1), roletype varchar(10), ownerguid varchar(36))",
            "create table GTUSER (login varchar(20) primary key, passwd varchar(50), name varchar(50), xh int, appointment varchar(50), bz varchar(100), dwdm varchar(20), email varchar(50), expireddatetime varchar(20), dwadmin varchar(1), islocked varchar(1), virtualuser varchar(1), lastalterdate datetime, mobile varchar(20), qq varchar(20), rtx varchar(20), sex varchar(2), reason varchar(100), userip varchar(50), idcard varchar(20), phone varchar(20))",
            "create table GTUSERPOWER_ROLE (login varchar(20), managerole varchar(50))",
            "create table GTIPUSERBIND (login varchar(20), ip varchar(50), isenable varchar(1), islock varchar(1))",
            "create table GTMODULE (subsysid varchar(36), moduleguid varchar(36), modulename varchar(50), moudelinfo varchar(100), moduletype int, sendargstype int, startname varchar(100), namespaceandclass varchar(100), funtionname varchar(50), args varchar(100), newprocess varchar(5), modulehelppage varchar(100), canrightlink varchar(5), rightlinkpara varchar(100), adddate datetime, ico varchar(100), formviewtype varchar(5), tag varchar(36))",
            "create table GTSUBMODULE (moduleguid varchar(36), submoduleguid varchar(36), submodulename varchar(50), submoudelinfo varchar(100))",
            "create table GTROLEMODULEPOWER (rolename varchar(50), moduleguid varchar(36))",
            "create table GTROLESUBMODULEPOWER (rolename varchar(50), submoduleguid varchar(36))",
            "create table GTSUBSYSTEM (subsysid varchar(36), subsysname varchar(50))",
            "create table GTDBCONFIGLIST (dbconfigid varchar(36), name varchar(50), dbtype varchar(20), userid varchar(20), password varchar(50), dbname varchar(50), dbserver varchar(200), port int, remark varchar(100), dbsid varchar(20))" };

        static string RunPath => PTPublicInfo.GetCurRunPath();
        static string ptFile;

        /// <summary>A new platform database, made the one StartupInfo.xml's DbId names in SysDB.hwdb.</summary>
        static DBAccess NewPtDb()
        {
            string file = ptFile = TestDb.NewSQLiteFile();
            DBAccess db = new DBAccess(DBKind.SQLite, file);
            foreach (string sql in Tables)
                Assert.True(db.ExecSql(sql), db.ErrMsg);
            ManageDBConfig.Save(new List<DBConfigStruct> { new DBConfigStruct { TempleateName = "平台库", dbtype = "SQLite", DBIP = file, IsDefault = true } }, RunPath + "SysDB.hwdb");
            File.Delete(RunPath + "StartupInfo.xml");
            new OpConfigFileClass(RunPath + "StartupInfo.xml").SetStartConfigFileItem("DbId", "平台库");
            return db;
        }

        [Fact]
        public void UnitsByLevelGetChildrenSaveDelete()
        {
            NewPtDb();
            PtUnitClass units = new PtUnitClass();
            units.Save(new UnitInfo { UnitCode = "01", UnitName = "总部", SjDwdm = "0" });
            units.Save(new UnitInfo { UnitCode = "0101", UnitName = "一部", SjDwdm = "01" });
            units.Save(new UnitInfo { UnitCode = "0102", UnitName = "二部", SjDwdm = "01", Tel = "1" });
            units.Save(new UnitInfo { UnitCode = "0102", UnitName = "二部甲", SjDwdm = "01", Tel = "2" });

            Assert.Equal(new[] { "01" }, units.GetUnitInfoListByLevel(1).Select(u => u.UnitCode));
            Assert.Equal(new[] { "0101", "0102" }, units.GetUnitInfoListByLevel(2).Select(u => u.UnitCode).OrderBy(c => c));
            Assert.Equal("二部甲2", units.Get("0102").UnitName + units.Get("0102").Tel);
            Assert.Equal(2, units.GetChildren("01").Count);
            units.Delete("0101");
            Assert.Equal("0102", units.GetChildren("01").Single().UnitCode);
            Assert.Throws<Exception>(() => units.Delete("0101"));
        }

        [Fact]
        public void UnitSortSwapsWithSiblingAndKeepsTheEndsInPlace()
        {
            DBAccess db = NewPtDb();
            db.ExecSql("insert into GTUNIT (dwdm, dwscgs, sjdwdm, xh) values ('01', '一部', '0', 1), ('02', '二部', '0', 2)");
            PtUnitClass units = new PtUnitClass();
            units.UnitSort("02", 0);
            units.UnitSort("01", 1);
            Assert.Equal("1,2", units.Get("01").XH + "," + units.Get("02").XH);
            units.UnitSort("01", 0);
            Assert.Equal("2,1", units.Get("01").XH + "," + units.Get("02").XH);
        }

        [Fact]
        public void UserMailConfigIsFoundByDocid()
        {
            DBAccess db = NewPtDb();
            db.ExecSql("create table GTUSEREMAIL (docid varchar(36), emailname varchar(50), emailpwd varchar(50), emailserver varchar(50), serverport int, proxyip varchar(50), proxypassword varchar(50), proxyport int, proxyuser varchar(50), type int, userlgoin varchar(20), state int)");
            new PtPowerClass().SaveUserMail("u1", new PtEmailInfo { Docid = "m1", EmailName = "u1@x", EmailServer = "smtp.x", ServerPort = 25, UserLgoin = "u1" });
            PtEmailInfo mail = new PtPowerClass().GetUserMailByDocid("m1");
            Assert.Equal("u1@x smtp.x:25", mail.EmailName + " " + mail.EmailServer + ":" + mail.ServerPort);
        }

        [Fact]
        public void RolesMembersAndRights()
        {
            DBAccess db = NewPtDb();
            db.ExecSql("insert into GTUSER (login, name) values ('u1', '用户')");
            db.ExecSql("insert into GTMODULE (subsysid, moduleguid, modulename, moduletype, sendargstype) values ('s1', 'm1', '模块', 0, 0)");
            db.ExecSql("insert into GTSUBMODULE values ('m1', 'sm1', '子模块', '')");
            PtRoleClass roles = new PtRoleClass();
            roles.Add(new RoleInfo { XH = 1, RoleName = "管理员", IsEnable = "1" });
            roles.Add(new RoleInfo { XH = 2, RoleName = "访客", IsEnable = "1" });
            roles.Update(new RoleInfo { XH = 3, RoleName = "访客", RoleInfoEx = "只读", IsEnable = "0" });

            RoleInfo guest = roles.GetRole("访客");
            Assert.Equal("3只读0", guest.XH + guest.RoleInfoEx + guest.IsEnable);
            Assert.Equal(new[] { "管理员" }, roles.GetRoleList("isenable='1'").Select(r => r.RoleName));

            roles.AddRoleInUser("u1", "管理员");
            roles.AddRoleModulePower(new List<string> { "m1" }, "管理员");
            roles.AddRoleSubModulePower(new List<string> { "sm1" }, "管理员");
            Assert.Equal("u1", roles.GetUserInfoList("管理员").Single().Login);
            Assert.Equal("模块", roles.GetModuleConfigInfoListEx("管理员").Single().ModuleName);
            // a user's modules come through the roles the user is in
            Assert.Equal("模块", roles.GetModuleConfigInfoList("u1", "s1").Single().ModuleName);
            Assert.Throws<Exception>(() => roles.GetModuleConfigInfoList("u2", "s1"));
            Assert.Equal("子模块", roles.GetSubModuleInfoListEx("管理员").Single().SubName);
            roles.DeleteRoleInUser("u1", "管理员");
            roles.DelRoleModulePower(new List<string> { "m1" }, "管理员");
            roles.DelRoleSubModulePower(new List<string> { "sm1" }, "管理员");
            Assert.Empty(roles.GetUserInfoList("管理员"));
            Assert.Empty(roles.GetModuleConfigInfoListEx("管理员"));
            Assert.Empty(roles.GetSubModuleInfoListEx("管理员"));

            roles.Delete("访客");
            Assert.Throws<Exception>(() => roles.GetRole("访客"));
        }

        [Fact]
        public void SysLogIsWrittenUnderTheLoginTheLogClassWasGiven()
        {
            DBAccess db = NewPtDb();
            // the log class asks Oracle's dictionary view for the type of LOGID
            db.ExecSql("create table user_tab_columns (table_name varchar(30), column_name varchar(30), data_type varchar(30))");
            db.ExecSql("insert into user_tab_columns values ('GTSYSLOG', 'LOGID', 'NUMBER')");
            db.ExecSql("create table GTSYSLOG (logid int, login varchar(20), userip varchar(50), loginfo varchar(200), logtime datetime, logtype varchar(5), moduleguid varchar(36), isptlog varchar(1))");
            new PtLogClass("u1").WriteSysLog("启动", LogType.StartModule);
            DataRow row = db.GetDataTable("select login, loginfo, isptlog from GTSYSLOG").Rows.Cast<DataRow>().Single();
            Assert.Equal("u1|启动|1", string.Join("|", row.ItemArray));
        }

        [Fact]
        public void RolePowerWritesModuleRows()
        {
            DBAccess db = NewPtDb();
            new PtRoleClass().UpdateRole_Power(new List<ModuleConfigInfo> { new ModuleConfigInfo { ViewSubSysId = "s1", ModuleGuid = "m1", ModuleName = "模块", RightLinkParams = "待办=1", IcoPath = "m.ico" } });
            DataRow row = db.GetDataTable("select modulename, rightlinkpara, ico from GTMODULE").Rows.Cast<DataRow>().Single();
            Assert.Equal("模块|待办=1|m.ico", string.Join("|", row.ItemArray));
        }

        [Fact]
        public void AddressBookRelationMovesToAnotherCategory()
        {
            DBAccess db = NewPtDb();
            db.ExecSql("create table GTAddressDirRelation (fileid varchar(36), userid varchar(20), fromtype int, primary key (fileid, userid))");
            PtAddressBook book = new PtAddressBook();
            book.AddRelation("d1", "u1", false);
            book.UpdateRelation("d2", "u1");
            Assert.Equal("d2", db.ExecuteScalar("select fileid from GTAddressDirRelation where userid = 'u1'"));
        }

        [Fact]
        public void UserRolesAddedAndDeletedThroughUserClass()
        {
            DBAccess db = NewPtDb();
            db.ExecSql("insert into GTUSER (login, name) values ('u1', '用户')");
            PtUserClass users = new PtUserClass();
            users.AddUserRole("管理员", "u1");
            Assert.Equal("u1", users.GetUserInfoListEx("管理员").Single().Login);
            users.DeleteUserRole("管理员", "u1");
            Assert.Empty(users.GetUserInfoListEx("管理员"));
        }

        [Fact]
        public void PasswordIsStoredEncryptedAndChecked()
        {
            DBAccess db = NewPtDb();
            db.ExecSql("insert into GTUSER (login, virtualuser) values ('u1', '0')");
            PtUserClass users = new PtUserClass();
            users.ModifyPwd("u1", "口令pw");
            Assert.NotEqual("口令pw", db.ExecuteScalar("select passwd from GTUSER"));
            string msg = "";
            Assert.True(users.CheckUserPwd("u1", "口令pw", "", ref msg));
            Assert.False(users.CheckUserPwd("u1", "pw", "", ref msg));
            Assert.Equal("密码不正确", msg);
        }

        [Fact]
        public void DbConfigListAndSQLiteConnStr()
        {
            NewPtDb();
            PtDbConfig configs = new PtDbConfig();
            DbConfigInfo info = new DbConfigInfo { DbConfigId = "d1", DbConfigName = "业务库", Dbserver = "data.db", DbPort = 0 };
            info.SetDbType("SQLite");
            configs.AddDbConfig(info);
            info.DbPwd = "secret";
            info.DbConfigName = "业务库2";
            configs.UpdateDbConfig(info);

            DbConfigInfo back = configs.GetDbConfig("d1");
            Assert.Equal(DBKind.SQLite, back.DbType);
            Assert.Equal(RunPath + "data.db|secret", back.DbConnStr);
            Assert.Equal("业务库2", configs.GetDbConfigList().Single().DbConfigName);
            configs.DeleteDbConfig("d1");
            Assert.Equal("", configs.GetDbConfigName("d1"));
        }

        [Fact]
        public void SubSystemNameAndConfigFiles()
        {
            NewPtDb().ExecSql("insert into GTSUBSYSTEM values ('s1', '数据迁移')");
            Assert.Equal("数据迁移", new PtSubSystemClass().GetSubSysName("s1"));

            OPPTConfigFileClass startup = new OPPTConfigFileClass();
            DBKind kind = DBKind.Oracle;
            Assert.Equal(ptFile, startup.GetCurDBConfig(ref kind));
            Assert.Equal(DBKind.SQLite, kind);
            Assert.Equal("1", startup.GetPTTemplateName());
            startup.SetConfigItemValue("DbTemplateName", "2");
            Assert.Equal("2", new OPPTConfigFileClass().GetConfigItemValue("DbTemplateName"));

            string file = Path.Combine(Path.GetDirectoryName(TestDb.NewSQLiteFile()), Guid.NewGuid().ToString("N"), "SysConfig.han");
            new OpConfigFileClass(file).SetStartConfigFileItem("AddLoginRole", "访客");
            Assert.Equal("访客", new OpConfigFileClass(file).GetStartConfigFileItem("AddLoginRole"));
            new OpConfigFileClass(file).DeleteStartConfigFileItem("AddLoginRole");
            Assert.Equal("", new OpConfigFileClass(file).GetStartConfigFileItem("AddLoginRole"));
            Assert.Equal("1", new OpConfigFileClass(file).GetStartConfigFileItem("FirstConfig"));
        }
    }
}
