using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 任务事件的配置，每行一个事件；下拉项的顺序即枚举的顺序
    /// </summary>
    public class TaskEvenConfigForm : BaseForm
    {
        private System.Windows.Forms.DataGridView dgvEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEventName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEventsTarget;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEventTigger;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEventFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModifyObject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurstomSQL;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public TaskEvenConfigForm()
        {
            InitializeComponent();
        }

        private void TaskEvenConfigForm_Shown(object sender, EventArgs e)
        {
            foreach (TaskRunEvent curEvent in TaskConfigStructInfo.TaskEvenInfoConfig.TaskRunEvent)
            {
                dgvEvent.Rows.Add(curEvent.EventName, colEventsTarget.Items[(int)curEvent.EventsTarget], colEventTigger.Items[(int)curEvent.EventTigger],
                    colEventFunction.Items[(int)curEvent.EventFunction], curEvent.ModifyObject, curEvent.CurstomSQL);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvEvent.EndEdit();
            List<TaskRunEvent> lstEvent = new List<TaskRunEvent>();
            foreach (DataGridViewRow row in dgvEvent.Rows)
            {
                if (row.IsNewRow) continue;
                TaskRunEvent curEvent = new TaskRunEvent();
                curEvent.EventName = Convert.ToString(row.Cells[0].Value);
                if (row.Cells[1].Value != null) curEvent.EventsTarget = (DataDirectionType)colEventsTarget.Items.IndexOf(row.Cells[1].Value);
                if (row.Cells[2].Value != null) curEvent.EventTigger = (TaskEvent)colEventTigger.Items.IndexOf(row.Cells[2].Value);
                if (row.Cells[3].Value != null) curEvent.EventFunction = (EventFunction)colEventFunction.Items.IndexOf(row.Cells[3].Value);
                curEvent.ModifyObject = Convert.ToString(row.Cells[4].Value).Trim();
                curEvent.CurstomSQL = Convert.ToString(row.Cells[5].Value);
                lstEvent.Add(curEvent);
            }
            TaskConfigStructInfo.TaskEvenInfoConfig.TaskRunEvent.Clear();
            TaskConfigStructInfo.TaskEvenInfoConfig.TaskRunEvent.AddRange(lstEvent);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgvEvent = new System.Windows.Forms.DataGridView();
            this.colEventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEventsTarget = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEventTigger = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEventFunction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colModifyObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurstomSQL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvEvent
            // 
            this.dgvEvent.BackgroundColor = System.Drawing.Color.White;
            this.dgvEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEventName,
            this.colEventsTarget,
            this.colEventTigger,
            this.colEventFunction,
            this.colModifyObject,
            this.colCurstomSQL});
            this.dgvEvent.Location = new System.Drawing.Point(12, 12);
            this.dgvEvent.Name = "dgvEvent";
            this.dgvEvent.Size = new System.Drawing.Size(960, 380);
            this.dgvEvent.TabIndex = 0;
            // 
            // colEventName
            // 
            this.colEventName.HeaderText = "事件名称";
            this.colEventName.Name = "colEventName";
            this.colEventName.Width = 120;
            // 
            // colEventsTarget
            // 
            this.colEventsTarget.HeaderText = "作用方";
            this.colEventsTarget.Items.AddRange(new object[] {
            "源数据库",
            "目标数据库"});
            this.colEventsTarget.Name = "colEventsTarget";
            // 
            // colEventTigger
            // 
            this.colEventTigger.HeaderText = "触发时机";
            this.colEventTigger.Items.AddRange(new object[] {
            "任务开始前",
            "任务结束时",
            "任务成功时",
            "任务失败时"});
            this.colEventTigger.Name = "colEventTigger";
            // 
            // colEventFunction
            // 
            this.colEventFunction.HeaderText = "执行操作";
            this.colEventFunction.Items.AddRange(new object[] {
            "执行SQL语句",
            "查询结果赋给变量"});
            this.colEventFunction.Name = "colEventFunction";
            this.colEventFunction.Width = 130;
            // 
            // colModifyObject
            // 
            this.colModifyObject.HeaderText = "赋值的变量";
            this.colModifyObject.Name = "colModifyObject";
            // 
            // colCurstomSQL
            // 
            this.colCurstomSQL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCurstomSQL.HeaderText = "SQL语句";
            this.colCurstomSQL.Name = "colCurstomSQL";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(762, 405);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(872, 405);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TaskEvenConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(984, 446);
            this.Controls.Add(this.dgvEvent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskEvenConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "任务事件";
            this.Shown += new System.EventHandler(this.TaskEvenConfigForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
