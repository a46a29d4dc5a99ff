using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;
using TeldeZa;
using Xunit;

namespace ETL.Tests
{
    public class SyveNiaMainFormTests
    {
        [Fact]
        public void MainFormListsTheWarehouseTasksAndShowsTheEndOfEachRemoteRunThatFails()
        {
            DBAccess db = TestDb.Warehouse();
            string err = "";
            TaskConfigInfo failing = null;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            foreach (string name in new[] { "任务甲", "任务乙" })
            {
                TaskConfigInfo task = new TaskConfigInfo();
                task.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
                task.TaskBaseInfoConfig.TaskName = name;
                // an FTP target with no server (port 1): the run ends with TaskRunError
                task.TaskDBSourceConfig.DBConfig = new DBLinkConfig { CurDBKind = DBKind.SQLite, DBIPPath = TestDb.Open(DBKind.SQLite).ConnStr };
                task.TaskDBTargetConfig.CurDataTargetType = DataSourceType.FTP;
                task.TaskDBTargetConfig.TargetFTPConfig = new FTPConfig { IP = "127.0.0.1", Port = 1, UserName = "etl", UserPwd = "etl" };
                Assert.True(new TaskSaveAndLoad(db).UpdateTaskInfo(task, ref err), err);
                failing = failing ?? task;
            }
            // MainForm reads DBConfig.xml and ConfigFile.xml beside the program (here: the test host),
            // as it does when Program starts it; both are removed afterwards.
            string dbConfig = Path.Combine(Application.StartupPath, "DBConfig.xml");
            string sysConfig = Path.Combine(Application.StartupPath, "ConfigFile.xml");
            DBConfigStruct profile = new DBConfigStruct { dbtype = "sqlite", DBIP = db.ConnStr, IsDefault = true };
            ManageDBConfig.Save(new List<DBConfigStruct> { profile }, dbConfig);
            File.WriteAllText(sysConfig, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigFile.xml"))
                .Replace("<ItemName>EnRemoting</ItemName>\n    <Value>0", "<ItemName>EnRemoting</ItemName>\n    <Value>1").Replace("8080", port.ToString()));
            try
            {
                TestDb.RunUi(() =>
                {
                    MainForm form = new MainForm();
                    ListView list = (ListView)typeof(MainForm).GetField("lsvTaskList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    form.Show();
                    TestDb.WaitFor(() => list.Items.Count == 2);
                    Assert.Equal(new[] { "任务乙", "任务甲" }, list.Items.Cast<ListViewItem>().Select(x => x.Text));
                    // the remote command comes on the socket's thread; the list shows the run's end
                    Action run = () => Task.Run(async () =>
                    {
                        using (ClientWebSocket ws = new ClientWebSocket())
                        {
                            await ws.ConnectAsync(new Uri("ws://127.0.0.1:" + port), CancellationToken.None);
                            await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(failing.TaskBaseInfoConfig.TaskID + ",run")), WebSocketMessageType.Text, true, CancellationToken.None);
                            await ws.ReceiveAsync(new ArraySegment<byte>(new byte[4096]), CancellationToken.None);
                        }
                    }).Wait();
                    run();
                    ListViewItem item = list.Items[1];
                    TestDb.WaitFor(() => item.ImageIndex == 2);
                    Assert.Equal(2, item.ImageIndex);
                    Assert.Equal("", item.SubItems[2].Text);
                    Assert.False(((System.Windows.Forms.Timer)typeof(MainForm).GetField("timerRefresh", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
                    // a second run's end replaces the first one's in the row
                    string firstEnd = item.SubItems[1].Text;
                    Thread.Sleep(1100);
                    run();
                    TestDb.WaitFor(() => item.SubItems[1].Text != firstEnd);
                    CTaskRunInfoStruct second = (CTaskRunInfoStruct)((System.Collections.Hashtable)typeof(MainForm).GetField("hashTaskRunInfoStruct", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form))[failing.TaskBaseInfoConfig.TaskID];
                    Assert.Equal(second.curRunState.TaskEndTime.ToString("yyyy-MM-dd HH:mm:ss"), item.SubItems[1].Text);
                    // answering yes to the close prompt closes the window
                    Assert.Single(TestDb.Messages(() => form.Close()));
                    Assert.True(form.IsDisposed);
                });
            }
            finally
            {
                File.Delete(dbConfig);
                File.Delete(sysConfig);
            }
        }
    }
}
