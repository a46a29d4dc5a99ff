#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 导入合并时选择SQL语句的窗体：勾选要合并的SQL语句，确定后返回所选ID
    /// </summary>
    public partial class UnitSqlSelectForm : System.Windows.Forms.Form
    {
        #region 属性

        /// <summary>
        /// 所选SQL语句的ID（已去除首尾空格）
        /// </summary>
        public List<string> SelectIdList = new List<string>();

        #endregion

        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="SQLList">待合并文件的SQLList表</param>
        public UnitSqlSelectForm(DataTable SQLList)
        {
            InitializeComponent();
            listView_SQLList.BeginUpdate();
            foreach (DataRow curRow in SQLList.Rows)
            {
                if (curRow.RowState == DataRowState.Deleted) continue;
                ListViewItem tempItem = new ListViewItem(curRow["Name"].ToString());
                tempItem.SubItems.Add(SQLList.Columns.Contains("UpdateTime") ? curRow["UpdateTime"].ToString() : "");
                // The caller matches rows on the trimmed ID.
                tempItem.Tag = curRow["ID"].ToString().Trim();
                listView_SQLList.Items.Add(tempItem);
            }
            listView_SQLList.EndUpdate();
        }

        /// <summary>
        /// 全选/全不选
        /// </summary>
        private void check_All_CheckedChanged(object sender, EventArgs e)
        {
            listView_SQLList.BeginUpdate();
            foreach (ListViewItem tempItem in listView_SQLList.Items)
            {
                tempItem.Checked = check_All.Checked;
            }
            listView_SQLList.EndUpdate();
        }

        /// <summary>
        /// 确定：收集勾选项的ID
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            SelectIdList = new List<string>();
            foreach (ListViewItem tempItem in listView_SQLList.CheckedItems)
            {
                SelectIdList.Add(tempItem.Tag.ToString());
            }
            if (SelectIdList.Count == 0)
            {
                MessageBox.Show(this, "请勾选需要导入合并的SQL语句！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

    #region Windows Form Designer generated code
    partial class UnitSqlSelectForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView_SQLList;
        private System.Windows.Forms.ColumnHeader column_Name;
        private System.Windows.Forms.ColumnHeader column_UpdateTime;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.CheckBox check_All;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        private void InitializeComponent()
        {
            this.listView_SQLList = new System.Windows.Forms.ListView();
            this.column_Name = new System.Windows.Forms.ColumnHeader();
            this.column_UpdateTime = new System.Windows.Forms.ColumnHeader();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.check_All = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_SQLList
            // 
            this.listView_SQLList.CheckBoxes = true;
            this.listView_SQLList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column_Name,
            this.column_UpdateTime});
            this.listView_SQLList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_SQLList.FullRowSelect = true;
            this.listView_SQLList.GridLines = true;
            this.listView_SQLList.Location = new System.Drawing.Point(0, 0);
            this.listView_SQLList.Name = "listView_SQLList";
            this.listView_SQLList.Size = new System.Drawing.Size(484, 381);
            this.listView_SQLList.TabIndex = 0;
            this.listView_SQLList.UseCompatibleStateImageBehavior = false;
            this.listView_SQLList.View = System.Windows.Forms.View.Details;
            // 
            // column_Name
            // 
            this.column_Name.Text = "标识名称";
            this.column_Name.Width = 300;
            // 
            // column_UpdateTime
            // 
            this.column_UpdateTime.Text = "修改时间";
            this.column_UpdateTime.Width = 140;
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.check_All);
            this.panel_Bottom.Controls.Add(this.btn_OK);
            this.panel_Bottom.Controls.Add(this.btn_Cancel);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 381);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(484, 40);
            this.panel_Bottom.TabIndex = 1;
            // 
            // check_All
            // 
            this.check_All.AutoSize = true;
            this.check_All.Location = new System.Drawing.Point(12, 12);
            this.check_All.Name = "check_All";
            this.check_All.Size = new System.Drawing.Size(48, 16);
            this.check_All.TabIndex = 0;
            this.check_All.Text = "全选";
            this.check_All.UseVisualStyleBackColor = true;
            this.check_All.CheckedChanged += new System.EventHandler(this.check_All_CheckedChanged);
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(316, 8);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(397, 8);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // UnitSqlSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(484, 421);
            this.Controls.Add(this.listView_SQLList);
            this.Controls.Add(this.panel_Bottom);
            this.MinimizeBox = false;
            this.Name = "UnitSqlSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择要导入合并的SQL语句";
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
    #endregion
}
