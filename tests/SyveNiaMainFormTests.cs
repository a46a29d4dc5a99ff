using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;
using Xunit;

namespace ETL.Tests
{
    public class SyveNiaMainFormTests
    {
        [Fact]
        public void MainFormListsTheWarehouseTasks()
        {
            DBAccess db = TestDb.Warehouse();
            string err = "";
            foreach (string name in new[] { "任务甲", "任务乙" })
            {
                TaskConfigInfo task = new TaskConfigInfo();
                task.TaskBaseInfoConfig.TaskID = Guid.NewGuid().ToString("N");
                task.TaskBaseInfoConfig.TaskName = name;
                Assert.True(new TaskSaveAndLoad(db).UpdateTaskInfo(task, ref err), err);
            }
            // MainForm reads DBConfig.xml and ConfigFile.xml beside the program (here: the test host),
            // as it does when Program starts it; both are removed afterwards.
            string dbConfig = Path.Combine(Application.StartupPath, "DBConfig.xml");
            string sysConfig = Path.Combine(Application.StartupPath, "ConfigFile.xml");
            DBConfigStruct profile = new DBConfigStruct { dbtype = "sqlite", DBIP = db.ConnStr, IsDefault = true };
            ManageDBConfig.Save(new List<DBConfigStruct> { profile }, dbConfig);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigFile.xml"), sysConfig, true);
            try
            {
                TestDb.RunUi(() =>
                {
                    MainForm form = new MainForm();
                    ListView list = (ListView)typeof(MainForm).GetField("lsvTaskList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    form.Show();
                    for (int i = 0; i < 200 && list.Items.Count < 2; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.Equal(new[] { "任务乙", "任务甲" }, list.Items.Cast<ListViewItem>().Select(x => x.Text));
                    form.Dispose();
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
