/*
 * Dialog that shows a task's run log through the embedded UCTaskRunLog and closes with OK when
 * that control's close button is clicked.
 */
using System;
using System.Windows.Forms;
using LorlaLio.DBAccess;

namespace SyveNia
{
    public partial class RunLogForm : Form
    {
        public RunLogForm(string TaskID, string TaskName, DBAccess opDB)
        {
            InitializeComponent();
            // opDB and StrTaskID are assigned before InitData is called.
            this.ucTaskRunLog.opDB = opDB;
            this.ucTaskRunLog.StrTaskID = TaskID;
            ucTaskRunLog.InitData();
            ucTaskRunLog.toolClose.Click += new EventHandler(toolClose_Click);
            this.ucTaskRunLog.TaskName = TaskName;

        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            return;
        }
    }
}
