namespace SyveNia
{
    partial class UCSelTableList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSelTableList));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("匹配失败的表", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("虚拟表", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("匹配成功的表", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("未匹配的表", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("部分匹配的表", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("源表", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("表配置", 1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("变量配置", 4);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("数据过滤", 5);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("任务事件", 0);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("表格处理", 3);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("表事件", 2);
            this.toolEdit = new System.Windows.Forms.ToolStrip();
            this.btnAddTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFieldConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTableAdvance = new System.Windows.Forms.ToolStripButton();
            this.toolImportFromOtherTask = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_AutoMapping = new System.Windows.Forms.ToolStripButton();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lvwSelDataTableList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.pnlTableAdvance = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radIgnoreTable = new System.Windows.Forms.RadioButton();
            this.radAutoCreateTable = new System.Windows.Forms.RadioButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.pnlAdvanceBtn = new System.Windows.Forms.Panel();
            this.labExcelEdit = new System.Windows.Forms.Label();
            this.labTaskEven = new System.Windows.Forms.Label();
            this.labTableEven = new System.Windows.Forms.Label();
            this.labTableCondition = new System.Windows.Forms.Label();
            this.labAddVitrulTable = new System.Windows.Forms.Label();
            this.labVariableConfig = new System.Windows.Forms.Label();
            this.picTableEven = new System.Windows.Forms.PictureBox();
            this.picTableCondition = new System.Windows.Forms.PictureBox();
            this.picVariableConfig = new System.Windows.Forms.PictureBox();
            this.picAddVitrulTable = new System.Windows.Forms.PictureBox();
            this.picExcelEdit = new System.Windows.Forms.PictureBox();
            this.PicTaskEven = new System.Windows.Forms.PictureBox();
            this.lvAdvanceBtn = new System.Windows.Forms.ListView();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolEdit.SuspendLayout();
            this.pnlTableAdvance.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.pnlAdvanceBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTableEven)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTableCondition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVariableConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddVitrulTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExcelEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicTaskEven)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolEdit
            // 
            this.toolEdit.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddTable,
            this.toolStripSeparator1,
            this.btnFieldConfig,
            this.toolStripSeparator3,
            this.btnDel,
            this.toolStripSeparator2,
            this.btnTableAdvance,
            this.toolImportFromOtherTask,
            this.toolStripSeparator4,
            this.btn_AutoMapping});
            this.toolEdit.Location = new System.Drawing.Point(0, 0);
            this.toolEdit.Name = "toolEdit";
            this.toolEdit.Size = new System.Drawing.Size(1107, 25);
            this.toolEdit.TabIndex = 1;
            this.toolEdit.Text = "toolStrip1";
            // 
            // btnAddTable
            // 
            this.btnAddTable.Image = ((System.Drawing.Image)(resources.GetObject("btnAddTable.Image")));
            this.btnAddTable.ImageTransparentColor = System.Drawing.Color.White;
            this.btnAddTable.Name = "btnAddTable";
            this.btnAddTable.Size = new System.Drawing.Size(61, 22);
            this.btnAddTable.Text = "添加表";
            this.btnAddTable.Click += new System.EventHandler(this.btnAddTable_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFieldConfig
            // 
            this.btnFieldConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldConfig.Image")));
            this.btnFieldConfig.ImageTransparentColor = System.Drawing.Color.White;
            this.btnFieldConfig.Name = "btnFieldConfig";
            this.btnFieldConfig.Size = new System.Drawing.Size(73, 22);
            this.btnFieldConfig.Text = "字段配置";
            this.btnFieldConfig.Click += new System.EventHandler(this.btnFieldConfig_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDel
            // 
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.White;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(49, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnTableAdvance
            // 
            this.btnTableAdvance.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTableAdvance.Image = ((System.Drawing.Image)(resources.GetObject("btnTableAdvance.Image")));
            this.btnTableAdvance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTableAdvance.Name = "btnTableAdvance";
            this.btnTableAdvance.Size = new System.Drawing.Size(49, 22);
            this.btnTableAdvance.Text = "高级";
            this.btnTableAdvance.Click += new System.EventHandler(this.btnTableAdvance_Click);
            // 
            // toolImportFromOtherTask
            // 
            this.toolImportFromOtherTask.Image = ((System.Drawing.Image)(resources.GetObject("toolImportFromOtherTask.Image")));
            this.toolImportFromOtherTask.ImageTransparentColor = System.Drawing.Color.White;
            this.toolImportFromOtherTask.Name = "toolImportFromOtherTask";
            this.toolImportFromOtherTask.Size = new System.Drawing.Size(109, 22);
            this.toolImportFromOtherTask.Text = "从其他任务导入";
            this.toolImportFromOtherTask.Click += new System.EventHandler(this.toolImportFromOtherTask_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_AutoMapping
            // 
            this.btn_AutoMapping.Image = ((System.Drawing.Image)(resources.GetObject("btn_AutoMapping.Image")));
            this.btn_AutoMapping.ImageTransparentColor = System.Drawing.Color.White;
            this.btn_AutoMapping.Name = "btn_AutoMapping";
            this.btn_AutoMapping.Size = new System.Drawing.Size(73, 22);
            this.btn_AutoMapping.Text = "自动匹配";
            this.btn_AutoMapping.Click += new System.EventHandler(this.btn_AutoMapping_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "table.png");
            this.imageList2.Images.SetKeyName(1, "table_warn.png");
            this.imageList2.Images.SetKeyName(2, "table_bad.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "image0.png");
            this.imageList1.Images.SetKeyName(1, "image1.png");
            this.imageList1.Images.SetKeyName(2, "image2.png");
            // 
            // lvwSelDataTableList
            // 
            this.lvwSelDataTableList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwSelDataTableList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader5});
            this.lvwSelDataTableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwSelDataTableList.FullRowSelect = true;
            listViewGroup1.Header = "匹配失败的表";
            listViewGroup1.Name = "LANBEREX";
            listViewGroup2.Header = "虚拟表";
            listViewGroup2.Name = "VI";
            listViewGroup3.Header = "匹配成功的表";
            listViewGroup3.Name = "NL";
            listViewGroup4.Header = "未匹配的表";
            listViewGroup4.Name = "CB";
            listViewGroup5.Header = "部分匹配的表";
            listViewGroup5.Name = "WN";
            listViewGroup6.Header = "源表";
            listViewGroup6.Name = "NM";
            this.lvwSelDataTableList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5,
            listViewGroup6});
            this.lvwSelDataTableList.HideSelection = false;
            this.lvwSelDataTableList.Location = new System.Drawing.Point(0, 25);
            this.lvwSelDataTableList.Name = "lvwSelDataTableList";
            this.lvwSelDataTableList.Size = new System.Drawing.Size(869, 322);
            this.lvwSelDataTableList.SmallImageList = this.imageList2;
            this.lvwSelDataTableList.TabIndex = 2;
            this.lvwSelDataTableList.UseCompatibleStateImageBehavior = false;
            this.lvwSelDataTableList.View = System.Windows.Forms.View.Details;
            this.lvwSelDataTableList.DoubleClick += new System.EventHandler(this.btnFieldConfig_Click);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "源表";
            this.columnHeader2.Width = 250;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "目标表";
            this.columnHeader1.Width = 250;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "条件";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "事件";
            this.columnHeader5.Width = 80;
            // 
            // pnlTableAdvance
            // 
            this.pnlTableAdvance.Controls.Add(this.panel1);
            this.pnlTableAdvance.Controls.Add(this.toolStrip3);
            this.pnlTableAdvance.Controls.Add(this.pnlAdvanceBtn);
            this.pnlTableAdvance.Controls.Add(this.lvAdvanceBtn);
            this.pnlTableAdvance.Controls.Add(this.toolStrip2);
            this.pnlTableAdvance.Controls.Add(this.panel2);
            this.pnlTableAdvance.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTableAdvance.Location = new System.Drawing.Point(869, 25);
            this.pnlTableAdvance.Name = "pnlTableAdvance";
            this.pnlTableAdvance.Size = new System.Drawing.Size(238, 562);
            this.pnlTableAdvance.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radIgnoreTable);
            this.panel1.Controls.Add(this.radAutoCreateTable);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(5, 217);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 81);
            this.panel1.TabIndex = 6;
            // 
            // radIgnoreTable
            // 
            this.radIgnoreTable.AutoSize = true;
            this.radIgnoreTable.Location = new System.Drawing.Point(16, 39);
            this.radIgnoreTable.Name = "radIgnoreTable";
            this.radIgnoreTable.Size = new System.Drawing.Size(95, 16);
            this.radIgnoreTable.TabIndex = 0;
            this.radIgnoreTable.Text = "忽略不存在的表";
            this.radIgnoreTable.UseVisualStyleBackColor = true;
            // 
            // radAutoCreateTable
            // 
            this.radAutoCreateTable.AutoSize = true;
            this.radAutoCreateTable.Checked = true;
            this.radAutoCreateTable.Location = new System.Drawing.Point(16, 16);
            this.radAutoCreateTable.Name = "radAutoCreateTable";
            this.radAutoCreateTable.Size = new System.Drawing.Size(143, 16);
            this.radAutoCreateTable.TabIndex = 0;
            this.radAutoCreateTable.TabStop = true;
            this.radAutoCreateTable.Text = "自动创建不存在的目标表";
            this.radAutoCreateTable.UseVisualStyleBackColor = true;
            // 
            // toolStrip3
            // 
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2});
            this.toolStrip3.Location = new System.Drawing.Point(5, 192);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(233, 25);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(80, 22);
            this.toolStripLabel2.Text = "目标表处理";
            // 
            // pnlAdvanceBtn
            // 
            this.pnlAdvanceBtn.Controls.Add(this.labExcelEdit);
            this.pnlAdvanceBtn.Controls.Add(this.labTaskEven);
            this.pnlAdvanceBtn.Controls.Add(this.labTableEven);
            this.pnlAdvanceBtn.Controls.Add(this.labTableCondition);
            this.pnlAdvanceBtn.Controls.Add(this.labAddVitrulTable);
            this.pnlAdvanceBtn.Controls.Add(this.labVariableConfig);
            this.pnlAdvanceBtn.Controls.Add(this.picTableEven);
            this.pnlAdvanceBtn.Controls.Add(this.picTableCondition);
            this.pnlAdvanceBtn.Controls.Add(this.picVariableConfig);
            this.pnlAdvanceBtn.Controls.Add(this.picAddVitrulTable);
            this.pnlAdvanceBtn.Controls.Add(this.picExcelEdit);
            this.pnlAdvanceBtn.Controls.Add(this.PicTaskEven);
            this.pnlAdvanceBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvanceBtn.Location = new System.Drawing.Point(5, 25);
            this.pnlAdvanceBtn.Name = "pnlAdvanceBtn";
            this.pnlAdvanceBtn.Size = new System.Drawing.Size(233, 167);
            this.pnlAdvanceBtn.TabIndex = 7;
            // 
            // labExcelEdit
            // 
            this.labExcelEdit.AutoSize = true;
            this.labExcelEdit.Location = new System.Drawing.Point(7, 130);
            this.labExcelEdit.Name = "labExcelEdit";
            this.labExcelEdit.Size = new System.Drawing.Size(53, 12);
            this.labExcelEdit.TabIndex = 1;
            this.labExcelEdit.Text = "插件处理";
            // 
            // labTaskEven
            // 
            this.labTaskEven.AutoSize = true;
            this.labTaskEven.Location = new System.Drawing.Point(9, 60);
            this.labTaskEven.Name = "labTaskEven";
            this.labTaskEven.Size = new System.Drawing.Size(53, 12);
            this.labTaskEven.TabIndex = 1;
            this.labTaskEven.Text = "任务事件";
            // 
            // labTableEven
            // 
            this.labTableEven.AutoSize = true;
            this.labTableEven.Location = new System.Drawing.Point(163, 130);
            this.labTableEven.Name = "labTableEven";
            this.labTableEven.Size = new System.Drawing.Size(65, 12);
            this.labTableEven.TabIndex = 1;
            this.labTableEven.Text = "表事件";
            // 
            // labTableCondition
            // 
            this.labTableCondition.AutoSize = true;
            this.labTableCondition.Location = new System.Drawing.Point(82, 130);
            this.labTableCondition.Name = "labTableCondition";
            this.labTableCondition.Size = new System.Drawing.Size(65, 12);
            this.labTableCondition.TabIndex = 1;
            this.labTableCondition.Text = "表格处理";
            // 
            // labAddVitrulTable
            // 
            this.labAddVitrulTable.AutoSize = true;
            this.labAddVitrulTable.Location = new System.Drawing.Point(163, 60);
            this.labAddVitrulTable.Name = "labAddVitrulTable";
            this.labAddVitrulTable.Size = new System.Drawing.Size(65, 12);
            this.labAddVitrulTable.TabIndex = 1;
            this.labAddVitrulTable.Text = "数据过滤";
            // 
            // labVariableConfig
            // 
            this.labVariableConfig.AutoSize = true;
            this.labVariableConfig.Location = new System.Drawing.Point(88, 60);
            this.labVariableConfig.Name = "labVariableConfig";
            this.labVariableConfig.Size = new System.Drawing.Size(53, 12);
            this.labVariableConfig.TabIndex = 1;
            this.labVariableConfig.Text = "表配置";
            // 
            // picTableEven
            // 
            this.picTableEven.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTableEven.BackgroundImage")));
            this.picTableEven.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picTableEven.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picTableEven.Location = new System.Drawing.Point(175, 86);
            this.picTableEven.Name = "picTableEven";
            this.picTableEven.Size = new System.Drawing.Size(40, 38);
            this.picTableEven.TabIndex = 0;
            this.picTableEven.TabStop = false;
            this.picTableEven.Click += new System.EventHandler(this.picTableEven_Click);
            // 
            // picTableCondition
            // 
            this.picTableCondition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTableCondition.BackgroundImage")));
            this.picTableCondition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picTableCondition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picTableCondition.Location = new System.Drawing.Point(94, 86);
            this.picTableCondition.Name = "picTableCondition";
            this.picTableCondition.Size = new System.Drawing.Size(38, 38);
            this.picTableCondition.TabIndex = 0;
            this.picTableCondition.TabStop = false;
            this.picTableCondition.Click += new System.EventHandler(this.picTableCondition_Click);
            // 
            // picVariableConfig
            // 
            this.picVariableConfig.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picVariableConfig.BackgroundImage")));
            this.picVariableConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picVariableConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picVariableConfig.Location = new System.Drawing.Point(94, 15);
            this.picVariableConfig.Name = "picVariableConfig";
            this.picVariableConfig.Size = new System.Drawing.Size(40, 40);
            this.picVariableConfig.TabIndex = 0;
            this.picVariableConfig.TabStop = false;
            this.picVariableConfig.Click += new System.EventHandler(this.picVariableConfig_Click);
            // 
            // picAddVitrulTable
            // 
            this.picAddVitrulTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picAddVitrulTable.BackgroundImage")));
            this.picAddVitrulTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picAddVitrulTable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAddVitrulTable.Location = new System.Drawing.Point(175, 15);
            this.picAddVitrulTable.Name = "picAddVitrulTable";
            this.picAddVitrulTable.Size = new System.Drawing.Size(40, 40);
            this.picAddVitrulTable.TabIndex = 0;
            this.picAddVitrulTable.TabStop = false;
            this.picAddVitrulTable.Click += new System.EventHandler(this.picAddVitrulTable_Click);
            // 
            // picExcelEdit
            // 
            this.picExcelEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picExcelEdit.BackgroundImage")));
            this.picExcelEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picExcelEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExcelEdit.Location = new System.Drawing.Point(13, 85);
            this.picExcelEdit.Name = "picExcelEdit";
            this.picExcelEdit.Size = new System.Drawing.Size(40, 40);
            this.picExcelEdit.TabIndex = 0;
            this.picExcelEdit.TabStop = false;
            this.picExcelEdit.Click += new System.EventHandler(this.picExcelEdit_Click);
            // 
            // PicTaskEven
            // 
            this.PicTaskEven.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PicTaskEven.BackgroundImage")));
            this.PicTaskEven.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PicTaskEven.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicTaskEven.Location = new System.Drawing.Point(15, 17);
            this.PicTaskEven.Name = "PicTaskEven";
            this.PicTaskEven.Size = new System.Drawing.Size(36, 36);
            this.PicTaskEven.TabIndex = 0;
            this.PicTaskEven.TabStop = false;
            this.PicTaskEven.Click += new System.EventHandler(this.PicTaskEven_Click);
            // 
            // lvAdvanceBtn
            // 
            this.lvAdvanceBtn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvAdvanceBtn.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6});
            this.lvAdvanceBtn.LargeImageList = this.imageList3;
            this.lvAdvanceBtn.Location = new System.Drawing.Point(21, 434);
            this.lvAdvanceBtn.Margin = new System.Windows.Forms.Padding(4);
            this.lvAdvanceBtn.Name = "lvAdvanceBtn";
            this.lvAdvanceBtn.Size = new System.Drawing.Size(201, 79);
            this.lvAdvanceBtn.TabIndex = 3;
            this.lvAdvanceBtn.UseCompatibleStateImageBehavior = false;
            this.lvAdvanceBtn.Visible = false;
            this.lvAdvanceBtn.DoubleClick += new System.EventHandler(this.lvAdvanceBtn_DoubleClick);
            // 
            // imageList3
            // 
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "image0.png");
            this.imageList3.Images.SetKeyName(1, "image1.png");
            this.imageList3.Images.SetKeyName(2, "image2.png");
            this.imageList3.Images.SetKeyName(3, "image3.png");
            this.imageList3.Images.SetKeyName(4, "image4.png");
            this.imageList3.Images.SetKeyName(5, "image5.png");
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(5, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(233, 25);
            this.toolStrip2.TabIndex = 4;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel1.Text = "高级设置";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 562);
            this.panel2.TabIndex = 0;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.labInfo);
            this.panelInfo.Controls.Add(this.pictureBox1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInfo.Location = new System.Drawing.Point(0, 347);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(869, 240);
            this.panelInfo.TabIndex = 4;
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(110, 45);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(41, 12);
            this.labInfo.TabIndex = 1;
            this.labInfo.Text = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(45, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(53, 53);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // UCSelTableList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lvwSelDataTableList);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.pnlTableAdvance);
            this.Controls.Add(this.toolEdit);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "UCSelTableList";
            this.Size = new System.Drawing.Size(1107, 587);
            this.toolEdit.ResumeLayout(false);
            this.toolEdit.PerformLayout();
            this.pnlTableAdvance.ResumeLayout(false);
            this.pnlTableAdvance.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.pnlAdvanceBtn.ResumeLayout(false);
            this.pnlAdvanceBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTableEven)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTableCondition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVariableConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAddVitrulTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExcelEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicTaskEven)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolEdit;
        private System.Windows.Forms.ToolStripButton btnAddTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnFieldConfig;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnTableAdvance;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListView lvwSelDataTableList;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Panel pnlTableAdvance;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radIgnoreTable;
        private System.Windows.Forms.RadioButton radAutoCreateTable;
        private System.Windows.Forms.ListView lvAdvanceBtn;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Panel pnlAdvanceBtn;
        private System.Windows.Forms.PictureBox picTableEven;
        private System.Windows.Forms.PictureBox picTableCondition;
        private System.Windows.Forms.PictureBox picAddVitrulTable;
        private System.Windows.Forms.PictureBox picExcelEdit;
        private System.Windows.Forms.PictureBox PicTaskEven;
        private System.Windows.Forms.PictureBox picVariableConfig;
        private System.Windows.Forms.Label labVariableConfig;
        private System.Windows.Forms.Label labExcelEdit;
        private System.Windows.Forms.Label labTaskEven;
        private System.Windows.Forms.Label labTableEven;
        private System.Windows.Forms.Label labTableCondition;
        private System.Windows.Forms.Label labAddVitrulTable;
        private System.Windows.Forms.ToolStripButton btn_AutoMapping;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolImportFromOtherTask;
    }
}
