using System;
using System.Windows.Forms;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 添加虚拟表（以自定义SQL作为源表）
    /// </summary>
    public class VirtrualTableAddForm : BaseForm
    {
        private TableMapping curTableMapping = null;
        private UCVirtualTableEdit ucVirtualTableEdit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public VirtrualTableAddForm(TableMapping curTableMapping)
        {
            InitializeComponent();
            this.curTableMapping = curTableMapping;
        }

        private void VirtrualTableAddForm_Shown(object sender, EventArgs e)
        {
            ucVirtualTableEdit.TaskConfigStructInfo = TaskConfigStructInfo;
            ucVirtualTableEdit.vTableConfig = curTableMapping;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ucVirtualTableEdit.txtSQL.Text.Trim()))
            {
                MyMethod.ShowMessage(this, "请输入虚拟表的查询SQL语句！");
                return;
            }
            ucVirtualTableEdit.UpdateData();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.ucVirtualTableEdit = new SyveNia.UCVirtualTableEdit();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucVirtualTableEdit
            // 
            this.ucVirtualTableEdit.Location = new System.Drawing.Point(0, 0);
            this.ucVirtualTableEdit.Name = "ucVirtualTableEdit";
            this.ucVirtualTableEdit.Size = new System.Drawing.Size(900, 330);
            this.ucVirtualTableEdit.TabIndex = 0;
            this.ucVirtualTableEdit.TaskConfigStructInfo = null;
            this.ucVirtualTableEdit.vTableConfig = null;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(680, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(790, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VirtrualTableAddForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 380);
            this.Controls.Add(this.ucVirtualTableEdit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VirtrualTableAddForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加虚拟表";
            this.Shown += new System.EventHandler(this.VirtrualTableAddForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
