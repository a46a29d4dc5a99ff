using System;
using System.Data;
using System.Windows.Forms;
using ETLWebInterface;
using LorlaLio.DBAccess;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 从已保存任务的数据库连接中选择一个作为模板
    /// </summary>
    public class DBConfigSelForm : Form
    {
        private DBAccess opDB = null;
        private DataTable dtConfig = new DataTable();
        private System.Windows.Forms.DataGridView dgvConfig;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 选中的连接：任务名称、数据库类型、数据库名称、用户名、用户密码、IP地址、连接方式（1为SID）、端口
        /// </summary>
        public DataRow curRow = null;

        public DBConfigSelForm(DBAccess opDB)
        {
            InitializeComponent();
            this.opDB = opDB;
            foreach (string col in new string[] { "任务名称", DBLinkConfig.cDBLinkType, "数据库名称", "用户名", "用户密码", "IP地址", "连接方式", "端口" })
                dtConfig.Columns.Add(col);
        }

        private void DBConfigSelForm_Shown(object sender, EventArgs e)
        {
            string strErrMsg = "";
            TaskSaveAndLoad opTask = new TaskSaveAndLoad(opDB);
            DataTable dtTask = new DataTable();
            if (!opTask.GetTaskList(dtTask, ref strErrMsg))
            {
                MyMethod.ShowMessage(this, strErrMsg);
                return;
            }
            foreach (DataRow row in dtTask.Rows)
            {
                TaskConfigInfo taskInfo = opTask.GetTaskConfigInfo(row["TaskID"].ToString(), ref strErrMsg);
                if (taskInfo == null) continue;
                if (taskInfo.TaskDBSourceConfig.TaskDataSourceType == DataSourceType.DB) AddConfigRow(row["TaskName"] + "(源)", taskInfo.TaskDBSourceConfig.DBConfig);
                if (taskInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.DB) AddConfigRow(row["TaskName"] + "(目标)", taskInfo.TaskDBTargetConfig.DBConfig);
            }
            dgvConfig.DataSource = dtConfig;
            dgvConfig.Columns["用户密码"].Visible = false;
        }

        private void AddConfigRow(string strTaskName, DBLinkConfig dbConfig)
        {
            string strDBKind = dbConfig.CurDBKind.ToString();
            switch (dbConfig.CurDBKind)
            {
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                    strDBKind = DBLinkConfig.strDBKindOracle;
                    break;
                case DBKind.SQLServer:
                    strDBKind = DBLinkConfig.strDBKindSqlServer;
                    break;
                case DBKind.MySQL:
                    strDBKind = DBLinkConfig.strDBKindMysql;
                    break;
                case DBKind.OLEDB:
                    strDBKind = DBLinkConfig.strDBKindOleDB;
                    break;
                case DBKind.Dameng:
                    strDBKind = "DM7";
                    break;
            }
            dtConfig.Rows.Add(strTaskName, strDBKind, dbConfig.DBDataBaseName, dbConfig.DBUserName, dbConfig.DBUserPwd,
                dbConfig.DBIPPath, ((int)dbConfig.LinkMode).ToString(), dbConfig.Port.ToString());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvConfig.CurrentRow == null)
            {
                MyMethod.ShowMessage(this, "请选择一个数据库连接！");
                return;
            }
            curRow = ((DataRowView)dgvConfig.CurrentRow.DataBoundItem).Row;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgvConfig = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvConfig
            // 
            this.dgvConfig.AllowUserToAddRows = false;
            this.dgvConfig.AllowUserToDeleteRows = false;
            this.dgvConfig.BackgroundColor = System.Drawing.Color.White;
            this.dgvConfig.Location = new System.Drawing.Point(12, 12);
            this.dgvConfig.MultiSelect = false;
            this.dgvConfig.Name = "dgvConfig";
            this.dgvConfig.ReadOnly = true;
            this.dgvConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConfig.Size = new System.Drawing.Size(760, 360);
            this.dgvConfig.TabIndex = 0;
            this.dgvConfig.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(562, 385);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(672, 385);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DBConfigSelForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 426);
            this.Controls.Add(this.dgvConfig);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBConfigSelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择数据库连接";
            this.Shown += new System.EventHandler(this.DBConfigSelForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
