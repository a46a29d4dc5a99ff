using System.Windows.Forms;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 任务基本信息配置（向导第一步）
    /// </summary>
    public class UCTaskBaseInfo : UCBaseGuideControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTaskName;
        private System.Windows.Forms.ComboBox cmbTaskType;
        private System.Windows.Forms.TextBox txtTaskRemark;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.CheckBox chkEnWebMonitor;
        private System.Windows.Forms.CheckBox chkEnWebEdit;

        public UCTaskBaseInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 从任务配置加载
        /// </summary>
        public override void InitUI()
        {
            txtTaskName.Text = TaskConfigStructInfo.TaskBaseInfoConfig.TaskName;
            // 下拉项的顺序即任务类型的值
            cmbTaskType.SelectedIndex = (int)TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName;
            txtTaskRemark.Text = TaskConfigStructInfo.TaskBaseInfoConfig.TaskRemark;
            chkEnable.Checked = TaskConfigStructInfo.TaskBaseInfoConfig.Enable;
            chkEnWebMonitor.Checked = TaskConfigStructInfo.TaskBaseInfoConfig.EnWebMonitor;
            chkEnWebEdit.Checked = TaskConfigStructInfo.TaskBaseInfoConfig.EnWebEdit;
        }

        /// <summary>
        /// 写回任务配置
        /// </summary>
        public override void UpdateData()
        {
            TaskConfigStructInfo.TaskBaseInfoConfig.TaskName = txtTaskName.Text.Trim();
            TaskConfigStructInfo.TaskBaseInfoConfig.TaskTypeName = (TaskType)cmbTaskType.SelectedIndex;
            TaskConfigStructInfo.TaskBaseInfoConfig.TaskRemark = txtTaskRemark.Text;
            TaskConfigStructInfo.TaskBaseInfoConfig.Enable = chkEnable.Checked;
            TaskConfigStructInfo.TaskBaseInfoConfig.EnWebMonitor = chkEnWebMonitor.Checked;
            TaskConfigStructInfo.TaskBaseInfoConfig.EnWebEdit = chkEnWebEdit.Checked;
        }

        /// <summary>
        /// 任务名称不能为空
        /// </summary>
        public override bool Check()
        {
            if (string.IsNullOrEmpty(txtTaskName.Text.Trim()))
            {
                MyMethod.ShowMessage(this, "请输入任务名称！");
                txtTaskName.Focus();
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.cmbTaskType = new System.Windows.Forms.ComboBox();
            this.txtTaskRemark = new System.Windows.Forms.TextBox();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.chkEnWebMonitor = new System.Windows.Forms.CheckBox();
            this.chkEnWebEdit = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 44);
            this.label1.Name = "label1";
            this.label1.Text = "任务名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 92);
            this.label2.Name = "label2";
            this.label2.Text = "任务类型：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(60, 140);
            this.label3.Name = "label3";
            this.label3.Text = "任务备注：";
            // 
            // txtTaskName
            // 
            this.txtTaskName.Location = new System.Drawing.Point(150, 40);
            this.txtTaskName.MaxLength = 100;
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(420, 25);
            this.txtTaskName.TabIndex = 0;
            // 
            // cmbTaskType
            // 
            this.cmbTaskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaskType.Items.AddRange(new object[] {
            "数据库间表导入",
            "Oracle归档日志同步",
            "屏蔽删除数据同步",
            "数据文件导出"});
            this.cmbTaskType.Location = new System.Drawing.Point(150, 88);
            this.cmbTaskType.Name = "cmbTaskType";
            this.cmbTaskType.Size = new System.Drawing.Size(420, 23);
            this.cmbTaskType.TabIndex = 1;
            // 
            // txtTaskRemark
            // 
            this.txtTaskRemark.Location = new System.Drawing.Point(150, 136);
            this.txtTaskRemark.Multiline = true;
            this.txtTaskRemark.Name = "txtTaskRemark";
            this.txtTaskRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTaskRemark.Size = new System.Drawing.Size(420, 100);
            this.txtTaskRemark.TabIndex = 2;
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Location = new System.Drawing.Point(150, 260);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.TabIndex = 3;
            this.chkEnable.Text = "启用此任务";
            // 
            // chkEnWebMonitor
            // 
            this.chkEnWebMonitor.AutoSize = true;
            this.chkEnWebMonitor.Location = new System.Drawing.Point(290, 260);
            this.chkEnWebMonitor.Name = "chkEnWebMonitor";
            this.chkEnWebMonitor.TabIndex = 4;
            this.chkEnWebMonitor.Text = "Web端监控";
            // 
            // chkEnWebEdit
            // 
            this.chkEnWebEdit.AutoSize = true;
            this.chkEnWebEdit.Location = new System.Drawing.Point(430, 260);
            this.chkEnWebEdit.Name = "chkEnWebEdit";
            this.chkEnWebEdit.TabIndex = 5;
            this.chkEnWebEdit.Text = "Web端编辑";
            // 
            // UCTaskBaseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTaskName);
            this.Controls.Add(this.cmbTaskType);
            this.Controls.Add(this.txtTaskRemark);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.chkEnWebMonitor);
            this.Controls.Add(this.chkEnWebEdit);
            this.Name = "UCTaskBaseInfo";
            this.Size = new System.Drawing.Size(929, 382);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
