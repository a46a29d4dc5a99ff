using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using SyveNia;
using Xunit;

namespace ETL.Tests
{
    public class SyveNiaWizardTests
    {
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);


        [Fact]
        public void NewTaskWizardChecksStep1AndMovesOn() => TestDb.RunUi(() =>
        {
            TaskGuideConfigForm form = new TaskGuideConfigForm(new DBAccess(DBKind.SQLite, TestDb.NewSQLiteFile()));
            form.Show();
            UCTaskBaseInfo step1 = Field<UCTaskBaseInfo>(form, "ucTaskBaseInfo");
            for (int i = 0; i < 200 && step1.TaskConfigStructInfo == null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Button btnNext = Field<Button>(form, "btnNext");

            Assert.Equal(new[] { "请输入任务名称！" }, TestDb.Messages(btnNext.PerformClick));
            Assert.True(Field<Panel>(form, "palStep1").Visible);

            Field<TextBox>(step1, "txtTaskName").Text = "任务一";
            Assert.Empty(TestDb.Messages(btnNext.PerformClick));
            Assert.True(Field<Panel>(form, "palStep2").Visible);
            Assert.Equal("任务一", form.TaskConfigStructInfo.TaskBaseInfoConfig.TaskName);
            Assert.Equal(TaskType.Normal, form.TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName);
            form.Close();
        });
    }
}
