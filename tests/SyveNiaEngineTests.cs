using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;
using Xunit;

namespace ETL.Tests
{
    public class SyveNiaEngineTests
    {
        [Fact]
        public void EveryDayMonthlyAndYearlyTasksAreDueOncePerPeriod()
        {
            RunCycleConfig cycle = new RunCycleConfig { taskRunModel = RunModel.Auto };
            Assert.True(new JugeTaskEnRun(DateTime.Today.AddMinutes(-1).ToString(), cycle).NeedRun());
            Assert.False(new JugeTaskEnRun(DateTime.Now.ToString(), cycle).NeedRun());
            DateTime month = DateTime.Today.AddDays(1 - DateTime.Today.Day), year = month.AddMonths(1 - month.Month);
            foreach (var c in new[] { (RunCycle.Monthly, month), (RunCycle.Yearly, year) })
            {
                cycle.taskRunCycle = c.Item1;
                Assert.True(new JugeTaskEnRun(c.Item2.AddMinutes(-1).ToString(), cycle).NeedRun());
                Assert.False(new JugeTaskEnRun(c.Item2.AddMinutes(1).ToString(), cycle).NeedRun());
            }
        }

        [Fact]
        public async Task SocketServerAnswersStateAndPassesRunStop()
        {
            // as MainForm.configSys: the warehouse DBAccess, the shown task list and the run table
            DBAccess db = TestDb.Open(DBKind.SQLite);
            db.ExecSql("create table BD_ETL_TaskListInfo (TaskID varchar(50) primary key, TaskName varchar(50))");
            db.ExecSql("insert into BD_ETL_TaskListInfo values ('T3', 'c')");
            DataTable dtTaskList = new DataTable();
            dtTaskList.Columns.Add("TaskID");
            dtTaskList.Rows.Add("T1");
            dtTaskList.Rows.Add("T2");
            CTaskRunInfoStruct running = new CTaskRunInfoStruct();
            running.curRunState.ReadThreadCount = 1;
            running.curRunState.TaskBeginTime = DateTime.Now.AddMinutes(-90);
            Hashtable runs = new Hashtable { { "T2", running } };
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            CSocketServer server = new CSocketServer(port, db, dtTaskList, runs);
            List<string> commands = new List<string>();
            server.TaskRemotingCommandChanged += (s, e) => commands.Add(e.strTaskID + ":" + e.curTaskOpType);
            server.start();

            using (ClientWebSocket ws = new ClientWebSocket())
            {
                await ws.ConnectAsync(new Uri("ws://127.0.0.1:" + port), CancellationToken.None);
                async Task<string> ask(string m)
                {
                    await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(m)), WebSocketMessageType.Text, true, CancellationToken.None);
                    byte[] buf = new byte[4096];
                    return Encoding.UTF8.GetString(buf, 0, (await ws.ReceiveAsync(new ArraySegment<byte>(buf), CancellationToken.None)).Count);
                }
                Assert.Equal("OK:未运行", await ask("T1,curstate"));
                Assert.Equal("OK:运行中1时30分,0,0,0,0,0,0,0&nbsp;&nbsp;累计运行时间", await ask("T2,curstate"));
                await Task.Delay(65000); // the client idles past a minute (no ping answered meanwhile) and keeps its connection
                Assert.Equal("OK:指令已发送,等待响应......", await ask("T1,run"));
                Assert.Equal("OK:该任务已停止", await ask("T1,stop"));
                Assert.Equal("OK:指令已发送,等待响应......", await ask("T2,stop"));
                Assert.Equal("OK:该任务正在运行", await ask("T2,run"));
                Assert.Equal("OK:未运行", await ask("T3,curstate")); // loaded from the warehouse
                Assert.Equal("Err:任务ID为新建任务:数据库中没有该任务ID", await ask("T9,curstate"));
                Assert.Equal("Err:指令长度不够", await ask("T1"));
            }
            Assert.Equal(new[] { "T1:Start", "T2:Stop" }, commands);
            Assert.Equal(3, dtTaskList.Rows.Count);
        }
    }
}
