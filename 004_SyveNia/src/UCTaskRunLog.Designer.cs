namespace SyveNia
{
    partial class UCTaskRunLog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolTaskName = new System.Windows.Forms.ToolStripLabel();
            this.toolClose = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvRunList = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTableLog = new System.Windows.Forms.TabPage();
            this.dgvTableLog = new System.Windows.Forms.DataGridView();
            this.tabErrList = new System.Windows.Forms.TabPage();
            this.dgvErrList = new System.Windows.Forms.DataGridView();
            this.tabErrData = new System.Windows.Forms.TabPage();
            this.dgvErrData = new System.Windows.Forms.DataGridView();
            this.lstErrTable = new System.Windows.Forms.ListBox();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRunList)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabTableLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableLog)).BeginInit();
            this.tabErrList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrList)).BeginInit();
            this.tabErrData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrData)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTaskName,
            this.toolClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolTaskName
            // 
            this.toolTaskName.Name = "toolTaskName";
            this.toolTaskName.Size = new System.Drawing.Size(0, 22);
            // 
            // toolClose
            // 
            this.toolClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new System.Drawing.Size(36, 22);
            this.toolClose.Text = "关闭";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvRunList);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(900, 475);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 1;
            // 
            // dgvRunList
            // 
            this.dgvRunList.AllowUserToAddRows = false;
            this.dgvRunList.AllowUserToDeleteRows = false;
            this.dgvRunList.BackgroundColor = System.Drawing.Color.White;
            this.dgvRunList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRunList.Name = "dgvRunList";
            this.dgvRunList.ReadOnly = true;
            this.dgvRunList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRunList.TabIndex = 0;
            this.dgvRunList.SelectionChanged += new System.EventHandler(this.dgvRunList_SelectionChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTableLog);
            this.tabControl1.Controls.Add(this.tabErrList);
            this.tabControl1.Controls.Add(this.tabErrData);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // tabTableLog
            // 
            this.tabTableLog.Controls.Add(this.dgvTableLog);
            this.tabTableLog.Name = "tabTableLog";
            this.tabTableLog.Text = "表运行汇总";
            // 
            // dgvTableLog
            // 
            this.dgvTableLog.AllowUserToAddRows = false;
            this.dgvTableLog.BackgroundColor = System.Drawing.Color.White;
            this.dgvTableLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTableLog.Name = "dgvTableLog";
            this.dgvTableLog.ReadOnly = true;
            this.dgvTableLog.TabIndex = 0;
            // 
            // tabErrList
            // 
            this.tabErrList.Controls.Add(this.dgvErrList);
            this.tabErrList.Name = "tabErrList";
            this.tabErrList.Text = "运行错误";
            // 
            // dgvErrList
            // 
            this.dgvErrList.AllowUserToAddRows = false;
            this.dgvErrList.BackgroundColor = System.Drawing.Color.White;
            this.dgvErrList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErrList.Name = "dgvErrList";
            this.dgvErrList.ReadOnly = true;
            this.dgvErrList.TabIndex = 0;
            // 
            // tabErrData
            // 
            this.tabErrData.Controls.Add(this.dgvErrData);
            this.tabErrData.Controls.Add(this.lstErrTable);
            this.tabErrData.Name = "tabErrData";
            this.tabErrData.Text = "数据异常";
            // 
            // dgvErrData
            // 
            this.dgvErrData.AllowUserToAddRows = false;
            this.dgvErrData.BackgroundColor = System.Drawing.Color.White;
            this.dgvErrData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErrData.Name = "dgvErrData";
            this.dgvErrData.ReadOnly = true;
            this.dgvErrData.TabIndex = 1;
            // 
            // lstErrTable
            // 
            this.lstErrTable.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstErrTable.Name = "lstErrTable";
            this.lstErrTable.Size = new System.Drawing.Size(180, 240);
            this.lstErrTable.TabIndex = 0;
            this.lstErrTable.SelectedIndexChanged += new System.EventHandler(this.lstErrTable_SelectedIndexChanged);
            // 
            // UCTaskRunLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UCTaskRunLog";
            this.Size = new System.Drawing.Size(900, 500);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRunList)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabTableLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableLog)).EndInit();
            this.tabErrList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrList)).EndInit();
            this.tabErrData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolTaskName;
        public System.Windows.Forms.ToolStripButton toolClose;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvRunList;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabTableLog;
        private System.Windows.Forms.DataGridView dgvTableLog;
        private System.Windows.Forms.TabPage tabErrList;
        private System.Windows.Forms.DataGridView dgvErrList;
        private System.Windows.Forms.TabPage tabErrData;
        private System.Windows.Forms.DataGridView dgvErrData;
        private System.Windows.Forms.ListBox lstErrTable;
    }
}
