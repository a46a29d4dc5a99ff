namespace SyveNia
{
    partial class ImportTableConfigFromOtherTaskForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTableConfigFromOtherTaskForm));
            this.tabControl_List = new TeldeZa.TabControlEx();
            this.tabPageTaskList = new System.Windows.Forms.TabPage();
            this.treeTask = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolViewTableList = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabPageTableList = new System.Windows.Forms.TabPage();
            this.lvSelTableList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolReturn = new System.Windows.Forms.ToolStripButton();
            this.toolSelTaskTitle = new System.Windows.Forms.ToolStripLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkImprtEven = new System.Windows.Forms.CheckBox();
            this.chkImportCondition = new System.Windows.Forms.CheckBox();
            this.chkImportFieldConfig = new System.Windows.Forms.CheckBox();
            this.chkVarConfig = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lableTip = new System.Windows.Forms.Label();
            this.tabControl_List.SuspendLayout();
            this.tabPageTaskList.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabPageTableList.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_List
            // 
            this.tabControl_List.ArrowColor = System.Drawing.Color.FromArgb(0, 79, 125);
            this.tabControl_List.BackColor = System.Drawing.Color.Transparent;
            this.tabControl_List.BaseColor = System.Drawing.Color.White;
            this.tabControl_List.BorderColor = System.Drawing.Color.Gray;
            this.tabControl_List.Controls.Add(this.tabPageTaskList);
            this.tabControl_List.Controls.Add(this.tabPageTableList);
            this.tabControl_List.Location = new System.Drawing.Point(10, 8);
            this.tabControl_List.Multiline = true;
            this.tabControl_List.Name = "tabControl_List";
            this.tabControl_List.SelectedIndex = 0;
            this.tabControl_List.Size = new System.Drawing.Size(475, 424);
            this.tabControl_List.TabIndex = 7;
            // 
            // tabPageTaskList
            // 
            this.tabPageTaskList.Controls.Add(this.treeTask);
            this.tabPageTaskList.Controls.Add(this.toolStrip2);
            this.tabPageTaskList.Controls.Add(this.panel1);
            this.tabPageTaskList.Location = new System.Drawing.Point(4, 26);
            this.tabPageTaskList.Name = "tabPageTaskList";
            this.tabPageTaskList.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTaskList.Size = new System.Drawing.Size(467, 394);
            this.tabPageTaskList.TabIndex = 1;
            this.tabPageTaskList.Text = "";
            this.tabPageTaskList.UseVisualStyleBackColor = true;
            // 
            // treeTask
            // 
            this.treeTask.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTask.ImageIndex = 0;
            this.treeTask.ImageList = this.imageList1;
            this.treeTask.ItemHeight = 19;
            this.treeTask.Location = new System.Drawing.Point(3, 28);
            this.treeTask.Name = "treeTask";
            this.treeTask.SelectedImageIndex = 0;
            this.treeTask.Size = new System.Drawing.Size(461, 294);
            this.treeTask.TabIndex = 1;
            this.treeTask.DoubleClick += new System.EventHandler(this.toolViewTableList_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolViewTableList});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(461, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolViewTableList
            // 
            this.toolViewTableList.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolViewTableList.Image = ((System.Drawing.Image)(resources.GetObject("toolViewTableList.Image")));
            this.toolViewTableList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolViewTableList.Name = "toolViewTableList";
            this.toolViewTableList.Size = new System.Drawing.Size(112, 22);
            this.toolViewTableList.Text = "";
            this.toolViewTableList.Click += new System.EventHandler(this.toolViewTableList_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 322);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(461, 69);
            this.panel1.TabIndex = 0;
            // 
            // tabPageTableList
            // 
            this.tabPageTableList.Controls.Add(this.lvSelTableList);
            this.tabPageTableList.Controls.Add(this.toolStrip1);
            this.tabPageTableList.Location = new System.Drawing.Point(4, 26);
            this.tabPageTableList.Name = "tabPageTableList";
            this.tabPageTableList.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTableList.Size = new System.Drawing.Size(467, 394);
            this.tabPageTableList.TabIndex = 2;
            this.tabPageTableList.Text = "";
            this.tabPageTableList.UseVisualStyleBackColor = true;
            // 
            // lvSelTableList
            // 
            this.lvSelTableList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvSelTableList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvSelTableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelTableList.FullRowSelect = true;
            this.lvSelTableList.Location = new System.Drawing.Point(3, 28);
            this.lvSelTableList.Name = "lvSelTableList";
            this.lvSelTableList.Size = new System.Drawing.Size(461, 363);
            this.lvSelTableList.SmallImageList = this.imageList1;
            this.lvSelTableList.TabIndex = 2;
            this.lvSelTableList.UseCompatibleStateImageBehavior = false;
            this.lvSelTableList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 360;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolReturn,
            this.toolSelTaskTitle});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(461, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolReturn
            // 
            this.toolReturn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolReturn.Image = ((System.Drawing.Image)(resources.GetObject("toolReturn.Image")));
            this.toolReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolReturn.Name = "toolReturn";
            this.toolReturn.Size = new System.Drawing.Size(52, 22);
            this.toolReturn.Text = "";
            this.toolReturn.Click += new System.EventHandler(this.toolReturn_Click);
            // 
            // toolSelTaskTitle
            // 
            this.toolSelTaskTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.toolSelTaskTitle.Name = "toolSelTaskTitle";
            this.toolSelTaskTitle.Size = new System.Drawing.Size(152, 22);
            this.toolSelTaskTitle.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkImprtEven);
            this.groupBox1.Controls.Add(this.chkImportCondition);
            this.groupBox1.Controls.Add(this.chkImportFieldConfig);
            this.groupBox1.Controls.Add(this.chkVarConfig);
            this.groupBox1.Location = new System.Drawing.Point(10, 438);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 55);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // chkImprtEven
            // 
            this.chkImprtEven.AutoSize = true;
            this.chkImprtEven.Checked = true;
            this.chkImprtEven.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImprtEven.Location = new System.Drawing.Point(324, 21);
            this.chkImprtEven.Name = "chkImprtEven";
            this.chkImprtEven.Size = new System.Drawing.Size(108, 16);
            this.chkImprtEven.TabIndex = 0;
            this.chkImprtEven.Text = "";
            this.chkImprtEven.UseVisualStyleBackColor = true;
            // 
            // chkImportCondition
            // 
            this.chkImportCondition.AutoSize = true;
            this.chkImportCondition.Checked = true;
            this.chkImportCondition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImportCondition.Location = new System.Drawing.Point(202, 21);
            this.chkImportCondition.Name = "chkImportCondition";
            this.chkImportCondition.Size = new System.Drawing.Size(108, 16);
            this.chkImportCondition.TabIndex = 0;
            this.chkImportCondition.Text = "";
            this.chkImportCondition.UseVisualStyleBackColor = true;
            // 
            // chkImportFieldConfig
            // 
            this.chkImportFieldConfig.AutoSize = true;
            this.chkImportFieldConfig.Checked = true;
            this.chkImportFieldConfig.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImportFieldConfig.Location = new System.Drawing.Point(104, 21);
            this.chkImportFieldConfig.Name = "chkImportFieldConfig";
            this.chkImportFieldConfig.Size = new System.Drawing.Size(84, 16);
            this.chkImportFieldConfig.TabIndex = 0;
            this.chkImportFieldConfig.Text = "";
            this.chkImportFieldConfig.UseVisualStyleBackColor = true;
            // 
            // chkVarConfig
            // 
            this.chkVarConfig.AutoSize = true;
            this.chkVarConfig.Checked = true;
            this.chkVarConfig.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVarConfig.Location = new System.Drawing.Point(18, 21);
            this.chkVarConfig.Name = "chkVarConfig";
            this.chkVarConfig.Size = new System.Drawing.Size(72, 16);
            this.chkVarConfig.TabIndex = 0;
            this.chkVarConfig.Text = "";
            this.chkVarConfig.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(418, 501);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(347, 501);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lableTip
            // 
            this.lableTip.AutoSize = true;
            this.lableTip.ForeColor = System.Drawing.Color.Red;
            this.lableTip.Location = new System.Drawing.Point(10, 500);
            this.lableTip.Name = "lableTip";
            this.lableTip.Size = new System.Drawing.Size(197, 12);
            this.lableTip.TabIndex = 9;
            this.lableTip.Text = "";
            this.lableTip.Visible = false;
            // 
            // ImportTableConfigFromOtherTaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(495, 548);
            this.Controls.Add(this.lableTip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl_List);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportTableConfigFromOtherTaskForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.ImportTableConfigFromOtherTaskForm_Shown);
            this.tabControl_List.ResumeLayout(false);
            this.tabPageTaskList.ResumeLayout(false);
            this.tabPageTaskList.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPageTableList.ResumeLayout(false);
            this.tabPageTableList.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TeldeZa.TabControlEx tabControl_List;
        private System.Windows.Forms.TabPage tabPageTaskList;
        private System.Windows.Forms.TreeView treeTask;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolViewTableList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkImprtEven;
        private System.Windows.Forms.CheckBox chkImportCondition;
        private System.Windows.Forms.CheckBox chkImportFieldConfig;
        private System.Windows.Forms.CheckBox chkVarConfig;
        private System.Windows.Forms.TabPage tabPageTableList;
        private System.Windows.Forms.ListView lvSelTableList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolReturn;
        private System.Windows.Forms.ToolStripLabel toolSelTaskTitle;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lableTip;
    }
}
