using System;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 任务执行的高级设置（数据库更新方式、分页、线程等）
    /// </summary>
    public class DBOpConfigForm : BaseForm
    {
        private UCTaskDBUpdateModle ucTaskDBUpdateModle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public DBOpConfigForm(TaskConfigInfo TaskConfigStructInfo)
        {
            InitializeComponent();
            this.TaskConfigStructInfo = TaskConfigStructInfo;
            ucTaskDBUpdateModle.TaskConfigStructInfo = TaskConfigStructInfo;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ucTaskDBUpdateModle.Check()) return;
            ucTaskDBUpdateModle.UpdateData();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.ucTaskDBUpdateModle = new SyveNia.UCTaskDBUpdateModle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucTaskDBUpdateModle
            // 
            this.ucTaskDBUpdateModle.Location = new System.Drawing.Point(0, 0);
            this.ucTaskDBUpdateModle.Name = "ucTaskDBUpdateModle";
            this.ucTaskDBUpdateModle.Size = new System.Drawing.Size(311, 474);
            this.ucTaskDBUpdateModle.TabIndex = 0;
            this.ucTaskDBUpdateModle.TaskConfigStructInfo = null;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(120, 480);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(214, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DBOpConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(311, 516);
            this.Controls.Add(this.ucTaskDBUpdateModle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBOpConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高级设置";
            this.ResumeLayout(false);
        }
    }
}
