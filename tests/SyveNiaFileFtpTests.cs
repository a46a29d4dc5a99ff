using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ETLWebInterface;
using LANBEREX.ETLDatabaseService;
using LorlaLio.DBAccess;
using SyveNia;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    /// <summary>Manual runs with an FTP or text-file target, or a file or folder source.</summary>
    public class SyveNiaFileFtpTests
    {
        DBAccess wh = TestDb.Warehouse(), src = TestDb.Open(DBKind.SQLite), dst = TestDb.Open(DBKind.SQLite);

        public SyveNiaFileFtpTests()
        {
            src.ExecSql("create table T_SRC (ID integer primary key, NAME varchar(20))");
            src.ExecSql("insert into T_SRC values (1,'a'),(2,'b'),(3,'c')");
            dst.ExecSql("create table T_SRC (ID integer primary key, NAME varchar(20))");
        }

        TaskConfigInfo NewTask()
        {
            TaskConfigInfo task = new TaskConfigInfo();
            task.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
            task.TaskDBSourceConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = src.ConnStr };
            task.TaskDBTargetConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = dst.ConnStr };
            TableMapping m = new TableMapping();
            m.TaskSourceTableConfig.SourceTableName = "T_SRC";
            task.TaskTableMappingConfig.TableMappingList.Add(m);
            return task;
        }

        /// <summary>Stores the task, runs it by hand as MainForm does, waits for its end; returns the logged errors.</summary>
        string Run(TaskConfigInfo task)
        {
            TestDb.RunTask(wh, task);
            Assert.Equal("1", wh.GetDataTable("select count(*) from ETL_TaskRunLog where TaskID='" + task.TaskBaseInfoConfig.TaskID + "'").Rows[0][0].ToString());
            return string.Join(";", wh.GetDataTable("select ExecErrType from ETL_TaskRunLogErrList where TaskID='" + task.TaskBaseInfoConfig.TaskID + "'").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void FtpTargetUploadsBlocksThatAFolderSourceWritesAndAStoppedServerIsLogged()
        {
            string root = Path.Combine(Path.GetTempPath(), "etltests", "ftp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Process Serve(string write)
            {
                Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + write + " -u etl -P etl -d " + root) { UseShellExecute = false, RedirectStandardError = true });
                for (int i = 0; i < 50 && !FileHandle.CheckConn("127.0.0.1", port.ToString(), "etl", "etl"); i++)
                    Thread.Sleep(100);
                return p;
            }
            Process ftp = Serve(" -w");
            TaskConfigInfo up = NewTask();
            up.TaskDBTargetConfig.CurDataTargetType = DataSourceType.FTP;
            up.TaskDBTargetConfig.TargetFTPConfig = new FTPConfig { IP = "127.0.0.1", Port = port, UserName = "etl", UserPwd = "etl" };
            try
            {
                Assert.Equal("", Run(up));
            }
            finally
            {
                ftp.Kill();
                ftp.WaitForExit();
            }
            Assert.Single(Directory.GetFiles(Path.Combine(root, DateTime.Now.ToString("yyyyMMdd")), "*.ods"));

            TaskConfigInfo down = NewTask();
            down.TaskDBSourceConfig.TaskDataSourceType = DataSourceType.FileFolder;
            down.TaskDBSourceConfig.SelFileOrFolderPath = root;
            Assert.Equal("", Run(down));
            Assert.Equal("1,a;2,b;3,c", string.Join(";", dst.GetDataTable("select ID,NAME from T_SRC order by ID").Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray))));

            // a server that refuses the upload, then none
            ftp = Serve("");
            try
            {
                up.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
                Assert.Equal(((int)ExecErrType.FtpServerError).ToString(), Run(up));
            }
            finally
            {
                ftp.Kill();
                ftp.WaitForExit();
            }
            up.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
            Assert.Equal(((int)ExecErrType.FtpServerError).ToString(), Run(up));
        }

        [Fact]
        public void TextFileTargetGetsTheStatementsOfTheRun()
        {
            TaskConfigInfo task = NewTask();
            task.TaskDBTargetConfig.CurDataTargetType = DataSourceType.File;
            string file = task.TaskDBTargetConfig.SelFileOrFolderPath = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".txt");
            File.WriteAllText(file, "old");
            Assert.Equal("", Run(task));
            string[] lines = File.ReadAllLines(file);
            Assert.StartsWith("create table T_SRC (", lines.Single(l => l.StartsWith("create")));
            Assert.Equal(new[] { "Insert into T_SRC(ID,NAME) values (1,'a');", "Insert into T_SRC(ID,NAME) values (2,'b');", "Insert into T_SRC(ID,NAME) values (3,'c');" },
                lines.Where(l => l.StartsWith("Insert")));
            Assert.DoesNotContain("old", lines);
        }

        [Fact]
        public void FileSourceWithoutAReaderEndsWithALoggedError()
        {
            string csv = Path.ChangeExtension(TestDb.NewSQLiteFile(), ".csv");
            File.WriteAllText(csv, "ID,NAME\n1,a\n");
            TaskConfigInfo task = NewTask();
            task.TaskDBSourceConfig.TaskDataSourceType = DataSourceType.File;
            task.TaskDBSourceConfig.SelFileOrFolderPath = csv;
            Assert.Equal(((int)ExecErrType.ProgramError).ToString(), Run(task));
            Assert.Equal("1,0,1", string.Join(",", wh.GetDataTable("select TableTotalCount,TableSuccessCount,TableErrCount from ETL_TaskRunLog").Rows[0].ItemArray));
        }
    }
}
