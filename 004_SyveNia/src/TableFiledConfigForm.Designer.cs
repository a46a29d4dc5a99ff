namespace SyveNia
{
    partial class TableFiledConfigForm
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
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableFiledConfigForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ckbEnable = new System.Windows.Forms.CheckBox();
            this.tabControl_List = new TeldeZa.TabControlEx();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lvMapFieldList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolEdit = new System.Windows.Forms.ToolStrip();
            this.toolAdd = new System.Windows.Forms.ToolStripButton();
            this.btnFieldAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.btnFieldSelAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFieldAllAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_Edit = new System.Windows.Forms.ToolStripTextBox();
            this.btn_AutoConfigField = new System.Windows.Forms.ToolStripButton();
            this.toolScreenDelTip = new System.Windows.Forms.ToolStripLabel();
            this.tbpVitrulTableEdit = new System.Windows.Forms.TabPage();
            this.ucVirtualTableEdit = new UCVirtualTableEdit();
            this.tabPageZL = new System.Windows.Forms.TabPage();
            this.groupZL = new System.Windows.Forms.GroupBox();
            this.palFiled = new System.Windows.Forms.Panel();
            this.combInncrementSynField = new System.Windows.Forms.ComboBox();
            this.labTBField = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoZZ = new System.Windows.Forms.RadioButton();
            this.rdoFlag = new System.Windows.Forms.RadioButton();
            this.rdoTime = new System.Windows.Forms.RadioButton();
            this.rdoAllData = new System.Windows.Forms.RadioButton();
            this.tabPageSJY = new System.Windows.Forms.TabPage();
            this.checkDBSourceConfig = new System.Windows.Forms.CheckBox();
            this.ucdbConfig = new TeldeZa.UCDBConfig();
            this.combSelTargetTable = new System.Windows.Forms.ComboBox();
            this.txtSourceTable = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelTable = new System.Windows.Forms.Button();
            this.tabControl_List.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.toolEdit.SuspendLayout();
            this.tbpVitrulTableEdit.SuspendLayout();
            this.tabPageZL.SuspendLayout();
            this.groupZL.SuspendLayout();
            this.palFiled.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageSJY.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(794, 453);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(874, 453);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ckbEnable
            // 
            this.ckbEnable.AutoSize = true;
            this.ckbEnable.Checked = true;
            this.ckbEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbEnable.ForeColor = System.Drawing.Color.Red;
            this.ckbEnable.Location = new System.Drawing.Point(27, 452);
            this.ckbEnable.Name = "ckbEnable";
            this.ckbEnable.Size = new System.Drawing.Size(48, 16);
            this.ckbEnable.TabIndex = 18;
            this.ckbEnable.Text = "";
            this.ckbEnable.UseVisualStyleBackColor = true;
            // 
            // tabControl_List
            // 
            this.tabControl_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_List.ArrowColor = System.Drawing.Color.FromArgb(0, 79, 125);
            this.tabControl_List.BackColor = System.Drawing.Color.Transparent;
            this.tabControl_List.BaseColor = System.Drawing.Color.White;
            this.tabControl_List.Controls.Add(this.tabPage3);
            this.tabControl_List.Controls.Add(this.tbpVitrulTableEdit);
            this.tabControl_List.Controls.Add(this.tabPageZL);
            this.tabControl_List.Controls.Add(this.tabPageSJY);
            this.tabControl_List.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_List.Location = new System.Drawing.Point(27, 85);
            this.tabControl_List.Multiline = true;
            this.tabControl_List.Name = "tabControl_List";
            this.tabControl_List.SelectedIndex = 0;
            this.tabControl_List.Size = new System.Drawing.Size(922, 362);
            this.tabControl_List.TabIndex = 17;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lvMapFieldList);
            this.tabPage3.Controls.Add(this.toolEdit);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(914, 332);
            this.tabPage3.TabIndex = 4;
            this.tabPage3.Text = "";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lvMapFieldList
            // 
            this.lvMapFieldList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvMapFieldList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2,
            this.columnHeader4});
            this.lvMapFieldList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMapFieldList.FullRowSelect = true;
            listViewGroup1.Header = "";
            listViewGroup1.Name = "NoVariable";
            listViewGroup2.Header = "";
            listViewGroup2.Name = "HaveVariable";
            this.lvMapFieldList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvMapFieldList.Location = new System.Drawing.Point(3, 30);
            this.lvMapFieldList.Name = "lvMapFieldList";
            this.lvMapFieldList.Size = new System.Drawing.Size(908, 299);
            this.lvMapFieldList.SmallImageList = this.imageList1;
            this.lvMapFieldList.TabIndex = 5;
            this.lvMapFieldList.UseCompatibleStateImageBehavior = false;
            this.lvMapFieldList.View = System.Windows.Forms.View.Details;
            this.lvMapFieldList.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 230;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 230;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 260;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // toolEdit
            // 
            this.toolEdit.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolEdit.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAdd,
            this.btnFieldAdd,
            this.btnEdit,
            this.btnDel,
            this.toolStripSeparator4,
            this.tool_Edit,
            this.btn_AutoConfigField,
            this.toolScreenDelTip});
            this.toolEdit.Location = new System.Drawing.Point(3, 3);
            this.toolEdit.Name = "toolEdit";
            this.toolEdit.Size = new System.Drawing.Size(908, 27);
            this.toolEdit.TabIndex = 4;
            this.toolEdit.Text = "";
            // 
            // toolAdd
            // 
            this.toolAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolAdd.Image")));
            this.toolAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.toolAdd.Name = "toolAdd";
            this.toolAdd.Size = new System.Drawing.Size(53, 24);
            this.toolAdd.Text = "";
            this.toolAdd.Click += new System.EventHandler(this.btnFieldAdd_ButtonClick);
            // 
            // btnFieldAdd
            // 
            this.btnFieldAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFieldSelAdd,
            this.btnFieldAllAdd});
            this.btnFieldAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldAdd.Image")));
            this.btnFieldAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFieldAdd.Name = "btnFieldAdd";
            this.btnFieldAdd.Size = new System.Drawing.Size(65, 24);
            this.btnFieldAdd.Text = "";
            this.btnFieldAdd.Visible = false;
            this.btnFieldAdd.ButtonClick += new System.EventHandler(this.btnFieldAdd_ButtonClick);
            // 
            // btnFieldSelAdd
            // 
            this.btnFieldSelAdd.Name = "btnFieldSelAdd";
            this.btnFieldSelAdd.Size = new System.Drawing.Size(118, 22);
            this.btnFieldSelAdd.Text = "";
            // 
            // btnFieldAllAdd
            // 
            this.btnFieldAllAdd.Name = "btnFieldAllAdd";
            this.btnFieldAllAdd.Size = new System.Drawing.Size(118, 22);
            this.btnFieldAllAdd.Text = "";
            // 
            // btnEdit
            // 
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.White;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(53, 24);
            this.btnEdit.Text = "";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(53, 24);
            this.btnDel.Text = "";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // tool_Edit
            // 
            this.tool_Edit.Name = "tool_Edit";
            this.tool_Edit.Size = new System.Drawing.Size(1, 27);
            // 
            // btn_AutoConfigField
            // 
            this.btn_AutoConfigField.Image = ((System.Drawing.Image)(resources.GetObject("btn_AutoConfigField.Image")));
            this.btn_AutoConfigField.ImageTransparentColor = System.Drawing.Color.White;
            this.btn_AutoConfigField.Name = "btn_AutoConfigField";
            this.btn_AutoConfigField.Size = new System.Drawing.Size(113, 24);
            this.btn_AutoConfigField.Text = "";
            this.btn_AutoConfigField.Click += new System.EventHandler(this.btn_AutoConfigField_Click);
            // 
            // toolScreenDelTip
            // 
            this.toolScreenDelTip.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolScreenDelTip.ForeColor = System.Drawing.Color.Red;
            this.toolScreenDelTip.Name = "toolScreenDelTip";
            this.toolScreenDelTip.Size = new System.Drawing.Size(197, 24);
            this.toolScreenDelTip.Text = "";
            // 
            // tbpVitrulTableEdit
            // 
            this.tbpVitrulTableEdit.Controls.Add(this.ucVirtualTableEdit);
            this.tbpVitrulTableEdit.Location = new System.Drawing.Point(4, 26);
            this.tbpVitrulTableEdit.Margin = new System.Windows.Forms.Padding(2);
            this.tbpVitrulTableEdit.Name = "tbpVitrulTableEdit";
            this.tbpVitrulTableEdit.Padding = new System.Windows.Forms.Padding(2);
            this.tbpVitrulTableEdit.Size = new System.Drawing.Size(914, 332);
            this.tbpVitrulTableEdit.TabIndex = 5;
            this.tbpVitrulTableEdit.Text = "";
            this.tbpVitrulTableEdit.UseVisualStyleBackColor = true;
            // 
            // ucVirtualTableEdit
            // 
            this.ucVirtualTableEdit.BackColor = System.Drawing.Color.White;
            this.ucVirtualTableEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucVirtualTableEdit.Location = new System.Drawing.Point(2, 2);
            this.ucVirtualTableEdit.Margin = new System.Windows.Forms.Padding(4);
            this.ucVirtualTableEdit.Name = "ucVirtualTableEdit";
            this.ucVirtualTableEdit.Size = new System.Drawing.Size(910, 328);
            this.ucVirtualTableEdit.TabIndex = 0;
            this.ucVirtualTableEdit.TaskConfigStructInfo = null;
            this.ucVirtualTableEdit.vTableConfig = null;
            // 
            // tabPageZL
            // 
            this.tabPageZL.Controls.Add(this.groupZL);
            this.tabPageZL.Controls.Add(this.groupBox1);
            this.tabPageZL.Location = new System.Drawing.Point(4, 26);
            this.tabPageZL.Name = "tabPageZL";
            this.tabPageZL.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageZL.Size = new System.Drawing.Size(914, 332);
            this.tabPageZL.TabIndex = 7;
            this.tabPageZL.Text = "";
            this.tabPageZL.UseVisualStyleBackColor = true;
            // 
            // groupZL
            // 
            this.groupZL.Controls.Add(this.palFiled);
            this.groupZL.Enabled = false;
            this.groupZL.Location = new System.Drawing.Point(19, 91);
            this.groupZL.Name = "groupZL";
            this.groupZL.Size = new System.Drawing.Size(861, 198);
            this.groupZL.TabIndex = 1;
            this.groupZL.TabStop = false;
            this.groupZL.Text = "";
            // 
            // palFiled
            // 
            this.palFiled.Controls.Add(this.combInncrementSynField);
            this.palFiled.Controls.Add(this.labTBField);
            this.palFiled.Location = new System.Drawing.Point(15, 22);
            this.palFiled.Name = "palFiled";
            this.palFiled.Size = new System.Drawing.Size(407, 35);
            this.palFiled.TabIndex = 18;
            // 
            // combInncrementSynField
            // 
            this.combInncrementSynField.FormattingEnabled = true;
            this.combInncrementSynField.Location = new System.Drawing.Point(176, 3);
            this.combInncrementSynField.Name = "combInncrementSynField";
            this.combInncrementSynField.Size = new System.Drawing.Size(203, 20);
            this.combInncrementSynField.TabIndex = 17;
            // 
            // labTBField
            // 
            this.labTBField.AutoSize = true;
            this.labTBField.Location = new System.Drawing.Point(9, 7);
            this.labTBField.Name = "labTBField";
            this.labTBField.Size = new System.Drawing.Size(161, 12);
            this.labTBField.TabIndex = 0;
            this.labTBField.Text = "增量字段";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoZZ);
            this.groupBox1.Controls.Add(this.rdoFlag);
            this.groupBox1.Controls.Add(this.rdoTime);
            this.groupBox1.Controls.Add(this.rdoAllData);
            this.groupBox1.Location = new System.Drawing.Point(19, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(861, 58);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // rdoZZ
            // 
            this.rdoZZ.AutoSize = true;
            this.rdoZZ.Enabled = false;
            this.rdoZZ.Location = new System.Drawing.Point(494, 25);
            this.rdoZZ.Name = "rdoZZ";
            this.rdoZZ.Size = new System.Drawing.Size(119, 16);
            this.rdoZZ.TabIndex = 0;
            this.rdoZZ.Text = "";
            this.rdoZZ.UseVisualStyleBackColor = true;
            this.rdoZZ.CheckedChanged += new System.EventHandler(this.rdoAllData_CheckedChanged);
            // 
            // rdoFlag
            // 
            this.rdoFlag.AutoSize = true;
            this.rdoFlag.Location = new System.Drawing.Point(323, 25);
            this.rdoFlag.Name = "rdoFlag";
            this.rdoFlag.Size = new System.Drawing.Size(143, 16);
            this.rdoFlag.TabIndex = 0;
            this.rdoFlag.Text = "";
            this.rdoFlag.UseVisualStyleBackColor = true;
            this.rdoFlag.CheckedChanged += new System.EventHandler(this.rdoAllData_CheckedChanged);
            // 
            // rdoTime
            // 
            this.rdoTime.AutoSize = true;
            this.rdoTime.Location = new System.Drawing.Point(156, 25);
            this.rdoTime.Name = "rdoTime";
            this.rdoTime.Size = new System.Drawing.Size(143, 16);
            this.rdoTime.TabIndex = 0;
            this.rdoTime.Text = "";
            this.rdoTime.UseVisualStyleBackColor = true;
            this.rdoTime.CheckedChanged += new System.EventHandler(this.rdoAllData_CheckedChanged);
            // 
            // rdoAllData
            // 
            this.rdoAllData.AutoSize = true;
            this.rdoAllData.Checked = true;
            this.rdoAllData.Location = new System.Drawing.Point(25, 25);
            this.rdoAllData.Name = "rdoAllData";
            this.rdoAllData.Size = new System.Drawing.Size(107, 16);
            this.rdoAllData.TabIndex = 0;
            this.rdoAllData.TabStop = true;
            this.rdoAllData.Text = "";
            this.rdoAllData.UseVisualStyleBackColor = true;
            this.rdoAllData.CheckedChanged += new System.EventHandler(this.rdoAllData_CheckedChanged);
            // 
            // tabPageSJY
            // 
            this.tabPageSJY.Controls.Add(this.checkDBSourceConfig);
            this.tabPageSJY.Controls.Add(this.ucdbConfig);
            this.tabPageSJY.Location = new System.Drawing.Point(4, 26);
            this.tabPageSJY.Name = "tabPageSJY";
            this.tabPageSJY.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSJY.Size = new System.Drawing.Size(914, 332);
            this.tabPageSJY.TabIndex = 8;
            this.tabPageSJY.Text = "";
            this.tabPageSJY.UseVisualStyleBackColor = true;
            // 
            // checkDBSourceConfig
            // 
            this.checkDBSourceConfig.AutoSize = true;
            this.checkDBSourceConfig.Location = new System.Drawing.Point(35, 20);
            this.checkDBSourceConfig.Name = "checkDBSourceConfig";
            this.checkDBSourceConfig.Size = new System.Drawing.Size(120, 16);
            this.checkDBSourceConfig.TabIndex = 1;
            this.checkDBSourceConfig.Text = "";
            this.checkDBSourceConfig.UseVisualStyleBackColor = true;
            this.checkDBSourceConfig.CheckedChanged += new System.EventHandler(this.checkDBSourceConfig_CheckedChanged);
            // 
            // ucdbConfig
            // 
            this.ucdbConfig.BackColor = System.Drawing.Color.White;
            this.ucdbConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucdbConfig.CurRow = null;
            this.ucdbConfig.DBConfigInfo = ((TeldeZa.DBLinkConfig)(resources.GetObject("ucdbConfig.DBConfigInfo")));
            this.ucdbConfig.Enabled = false;
            this.ucdbConfig.Location = new System.Drawing.Point(35, 42);
            this.ucdbConfig.Margin = new System.Windows.Forms.Padding(4);
            this.ucdbConfig.Name = "ucdbConfig";
            this.ucdbConfig.Size = new System.Drawing.Size(487, 207);
            this.ucdbConfig.TabIndex = 0;
            // 
            // combSelTargetTable
            // 
            this.combSelTargetTable.FormattingEnabled = true;
            this.combSelTargetTable.Location = new System.Drawing.Point(137, 48);
            this.combSelTargetTable.Name = "combSelTargetTable";
            this.combSelTargetTable.Size = new System.Drawing.Size(308, 20);
            this.combSelTargetTable.TabIndex = 16;
            this.combSelTargetTable.TextChanged += new System.EventHandler(this.combSelTargetTable_TextChanged);
            // 
            // txtSourceTable
            // 
            this.txtSourceTable.Location = new System.Drawing.Point(137, 19);
            this.txtSourceTable.Name = "txtSourceTable";
            this.txtSourceTable.ReadOnly = true;
            this.txtSourceTable.Size = new System.Drawing.Size(211, 21);
            this.txtSourceTable.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "";
            // 
            // btnSelTable
            // 
            this.btnSelTable.FlatAppearance.BorderSize = 0;
            this.btnSelTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelTable.ImageIndex = 0;
            this.btnSelTable.ImageList = this.imageList1;
            this.btnSelTable.Location = new System.Drawing.Point(449, 48);
            this.btnSelTable.Name = "btnSelTable";
            this.btnSelTable.Size = new System.Drawing.Size(23, 20);
            this.btnSelTable.TabIndex = 19;
            this.btnSelTable.UseVisualStyleBackColor = true;
            this.btnSelTable.Click += new System.EventHandler(this.btnSelTable_Click);
            // 
            // TableFiledConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(975, 506);
            this.Controls.Add(this.btnSelTable);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.ckbEnable);
            this.Controls.Add(this.tabControl_List);
            this.Controls.Add(this.combSelTargetTable);
            this.Controls.Add(this.txtSourceTable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableFiledConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.TableFiledConfigForm_Shown);
            this.tabControl_List.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.toolEdit.ResumeLayout(false);
            this.toolEdit.PerformLayout();
            this.tbpVitrulTableEdit.ResumeLayout(false);
            this.tabPageZL.ResumeLayout(false);
            this.groupZL.ResumeLayout(false);
            this.palFiled.ResumeLayout(false);
            this.palFiled.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageSJY.ResumeLayout(false);
            this.tabPageSJY.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox ckbEnable;
        private TeldeZa.TabControlEx tabControl_List;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListView lvMapFieldList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStrip toolEdit;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripTextBox tool_Edit;
        private System.Windows.Forms.ToolStripButton btn_AutoConfigField;
        private System.Windows.Forms.ComboBox combSelTargetTable;
        private System.Windows.Forms.TextBox txtSourceTable;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tbpVitrulTableEdit;
        private System.Windows.Forms.Button btnSelTable;
        private System.Windows.Forms.ToolStripSplitButton btnFieldAdd;
        private System.Windows.Forms.ToolStripMenuItem btnFieldSelAdd;
        private System.Windows.Forms.ToolStripMenuItem btnFieldAllAdd;
        private UCVirtualTableEdit ucVirtualTableEdit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ToolStripButton toolAdd;
        private System.Windows.Forms.TabPage tabPageZL;
        private System.Windows.Forms.GroupBox groupZL;
        private System.Windows.Forms.Panel palFiled;
        private System.Windows.Forms.ComboBox combInncrementSynField;
        private System.Windows.Forms.Label labTBField;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoFlag;
        private System.Windows.Forms.RadioButton rdoTime;
        private System.Windows.Forms.RadioButton rdoAllData;
        private System.Windows.Forms.RadioButton rdoZZ;
        private System.Windows.Forms.ToolStripLabel toolScreenDelTip;
        private System.Windows.Forms.TabPage tabPageSJY;
        private System.Windows.Forms.CheckBox checkDBSourceConfig;
        private TeldeZa.UCDBConfig ucdbConfig;
    }
}
