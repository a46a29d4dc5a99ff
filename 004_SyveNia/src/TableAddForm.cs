using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorlaLio.DBAccess;

namespace SyveNia
{
    /// <summary>
    /// 从数据库（或数据字典）中选择表
    /// </summary>
    public class TableAddForm : Form
    {
        private UCTableAdd ucTableAdd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 用户勾选的表（"表名"或"表名[标题]"）
        /// </summary>
        public List<string> lsSelAddTable = new List<string>();

        /// <summary>
        /// 是否显示勾选框（多选）
        /// </summary>
        public bool ShowCheckBox
        {
            set { ucTableAdd.ShowCheckBox = value; }
        }

        /// <summary>
        /// 用户选中的表名
        /// </summary>
        public string SelectedTableName
        {
            get { return ucTableAdd.SelectedTableName; }
        }

        /// <param name="lstSelTable">已选择的表，不再列出</param>
        public TableAddForm(DBKind curDBKind, string ConnStr, List<string> lstSelTable)
        {
            InitializeComponent();
            ucTableAdd.Init(curDBKind, ConnStr, lstSelTable);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lsSelAddTable = ucTableAdd.UserSelTableList;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.ucTableAdd = new SyveNia.UCTableAdd();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucTableAdd
            // 
            this.ucTableAdd.Location = new System.Drawing.Point(0, 0);
            this.ucTableAdd.Name = "ucTableAdd";
            this.ucTableAdd.Size = new System.Drawing.Size(748, 709);
            this.ucTableAdd.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(510, 716);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(622, 716);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TableAddForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(748, 756);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ucTableAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableAddForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择数据表";
            this.ResumeLayout(false);
        }
    }
}
