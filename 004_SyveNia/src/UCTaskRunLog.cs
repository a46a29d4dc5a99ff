using System;
using System.Data;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 任务运行记录:一个任务(任务ID为空时为全部任务)的每次运行,及所选运行的表汇总、错误与数据异常
    /// </summary>
    public partial class UCTaskRunLog : UserControl
    {
        //数据仓库
        public DBAccess opDB = null;
        //当前选中运行的日志查询
        private TaskRunLogQuery opLogQuery = null;

        public UCTaskRunLog()
        {
            InitializeComponent();
        }

        //任务ID
        public string StrTaskID { get; set; } = "";

        //任务名称
        public string TaskName
        {
            get { return toolTaskName.Text; }
            set { toolTaskName.Text = value; }
        }

        //读取运行记录,最近的在前
        public void InitData()
        {
            string strSql = "select b.TaskName,a.TaskBeginTime,a.TaskEndTime,a.OPTotalCount,a.OpInsertCount,a.OpUpdateCount,a.OpDeleteCount,a.OPIgnoreCount,a.OpErrCount,"
                + "a.TableTotalCount,a.TableSuccessCount,a.TableErrCount,a.Guid from ETL_TaskRunLog a left join BD_ETL_TaskListInfo b on a.TaskID=b.TaskID";
            if (!string.IsNullOrEmpty(StrTaskID))
                strSql += " where a.TaskID=:TaskID";
            strSql += " order by a.TaskBeginTime desc";
            SQLParams pTaskID = new SQLParams("TaskID", StrTaskID);
            pTaskID.curType = FieldType.VARCHAR;
            dgvRunList.DataSource = opDB.GetDataTable(opDB.GetStrSql(strSql, new SQLParams[] { pTaskID }));
        }

        //选中一次运行
        private void dgvRunList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvRunList.CurrentRow == null) return;
            opLogQuery = new TaskRunLogQuery(opDB, dgvRunList.CurrentRow.Cells["Guid"].Value.ToString());
            dgvTableLog.DataSource = opLogQuery.GetSpecTaskRunTableLogInfo();
            dgvErrList.DataSource = opLogQuery.GetRunErrTableList();
            lstErrTable.Items.Clear();
            foreach (DataRow dr in opLogQuery.GetRunExceptionTableList().Rows)
                lstErrTable.Items.Add(dr["OpTarget"].ToString());
            dgvErrData.DataSource = null;
        }

        //选中出现数据库异常的表,显示其出错的源数据
        private void lstErrTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstErrTable.SelectedItem == null) return;
            try
            {
                dgvErrData.DataSource = opLogQuery.GetSourceDBErrData(lstErrTable.SelectedItem.ToString());
            }
            catch (Exception ex)
            {
                MyMethod.ShowMessage(this, ex.Message);
            }
        }
    }
}
