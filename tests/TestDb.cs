using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;

// the tests share files beside the test host (profiles, StartupInfo.xml) and open forms: run them one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ETL.Tests
{
    /// <summary>
    /// Databases the tests run on: a new SQLite file, or the MariaDB test database
    /// (ETL_TEST_MYSQL, by default the one .ci/run creates on 127.0.0.1).
    /// </summary>
    public static class TestDb
    {
        public static string MySqlConnStr =>
            Environment.GetEnvironmentVariable("ETL_TEST_MYSQL") ?? "Server=127.0.0.1;Port=3306;uid=etltest;pwd=etltest;database=etltest";

        public static string NewSQLiteFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "etltests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + ".db");
        }

        /// <summary>A DBAccess over a new SQLite file, or over MariaDB with the given tables dropped.</summary>
        public static DBAccess Open(DBKind kind, params string[] tables)
        {
            if (kind == DBKind.SQLite)
                return new DBAccess(DBKind.SQLite, NewSQLiteFile());
            DBAccess db = new DBAccess(DBKind.MySQL, MySqlConnStr);
            foreach (string t in tables)
                db.ExecSql("drop table if exists " + t);
            return db;
        }

        /// <summary>A new SQLite warehouse created from the schema that ships with SyveNia.</summary>
        public static DBAccess Warehouse()
        {
            DBAccess db = Open(DBKind.SQLite);
            Xunit.Assert.True(db.ExecSql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Warehouse.sql"))), db.ErrMsg);
            return db;
        }

        /// <summary>Stores the task, runs it by hand as MainForm does and waits until the run has ended (MainForm: no thread left; UCTaskRunState: End or TaskRunError).</summary>
        public static CTaskRunInfoStruct RunTask(DBAccess warehouse, TaskConfigInfo task)
        {
            string err = "";
            Xunit.Assert.True(new TaskSaveAndLoad(warehouse).UpdateTaskInfo(task, ref err), err);
            CTaskExecuteEngine engine = new CTaskExecuteEngine(task.TaskBaseInfoConfig.TaskID, warehouse);
            engine.BeginExecute(true);
            CTaskRunStateInfo s = engine.curTaskStruct.curRunState;
            for (int i = 0; i < 600 && !((s.taskRunMoments == TaskRunMoments.End || s.taskRunMoments == TaskRunMoments.TaskRunError) && s.ReadThreadCount == 0 && s.UpdateThreadCount == 0); i++)
                Thread.Sleep(100);
            Xunit.Assert.True(s.taskRunMoments == TaskRunMoments.End || s.taskRunMoments == TaskRunMoments.TaskRunError, s.taskRunMoments + " " + s.ReadThreadCount + "/" + s.UpdateThreadCount);
            return engine.curTaskStruct;
        }

        private static Control uiThread;

        /// <summary>
        /// Runs a test of forms on the one thread that runs a WinForms message loop, as the
        /// program's windows run under Application.Run. Mono's WindowsFormsSynchronizationContext
        /// posts through one static control, made on the first thread that made a control (maybe
        /// one of another test): it is pointed at this thread, so background loads report back.
        /// </summary>
        public static void RunUi(Action body)
        {
            if (uiThread == null)
            {
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread thread = new Thread(() =>
                {
                    uiThread = new Control();
                    uiThread.CreateControl();
                    typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)?.SetValue(null, uiThread);
                    ready.Set();
                    Application.Run();
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
            }
            Exception error = null;
            uiThread.Invoke(new Action(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps the window's messages until done holds (at most 12 s), then asserts it.</summary>
        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++) { Application.DoEvents(); Thread.Sleep(20); }
            Xunit.Assert.True(done());
        }

        /// <summary>Runs act and closes each message box it shows; returns their texts.</summary>
        public static List<string> Messages(Action act)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f));
                    f.Close();
                }
            };
            timer.Start();
            act();
            timer.Dispose();
            return texts;
        }

        public static DBParams Param(string name, ParamType type, object value)
        {
            DBParams p = new DBParams();
            p.ParamName = name;
            p.curType = type;
            p.ParamValue = value;
            return p;
        }
    }
}
