using LorlaLio.Components;
namespace TeldeZa
{
    partial class UCComplexColumnConfig
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCComplexColumnConfig));
            this.splPreview = new System.Windows.Forms.Splitter();
            this.toolQueryUnBindNode = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelBindType = new System.Windows.Forms.Panel();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioOnlyBindColumn = new System.Windows.Forms.RadioButton();
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.treeColumnHeadConfig = new System.Windows.Forms.TreeView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.dvPreview = new TreeHeadDataGridView();
            this.menuPasterExcelHead = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPaterExcelHead = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.toolColumn = new System.Windows.Forms.ToolStrip();
            this.toolColumnTitleAdd = new System.Windows.Forms.ToolStripButton();
            this.toolColumnTitleEditEx = new System.Windows.Forms.ToolStripButton();
            this.toolColumnTitleEdit = new System.Windows.Forms.ToolStripButton();
            this.toolColumnTitleDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolDelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolUp = new System.Windows.Forms.ToolStripButton();
            this.toolDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExtent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolShowPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExcel = new System.Windows.Forms.ToolStripSplitButton();
            this.menuPasterExcelColumnHead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExportExcelTemplete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCheckBox = new System.Windows.Forms.ToolStripButton();
            this.tabControlEx = new TabControlEx();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.treeFieldList = new System.Windows.Forms.TreeView();
            this.toolSelDicField = new System.Windows.Forms.ToolStrip();
            this.toolSelAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tabPageCB = new System.Windows.Forms.TabPage();
            this.treeCBZD = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comb_BM = new CombDataWindowEx();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvPreview)).BeginInit();
            this.menuPasterExcelHead.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.toolColumn.SuspendLayout();
            this.panelBindType.SuspendLayout();
            this.tabControlEx.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolSelDicField.SuspendLayout();
            this.tabPageCB.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splPreview
            // 
            this.splPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.splPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splPreview.Location = new System.Drawing.Point(0, 513);
            this.splPreview.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splPreview.Name = "splPreview";
            this.splPreview.Size = new System.Drawing.Size(1259, 5);
            this.splPreview.TabIndex = 5;
            this.splPreview.TabStop = false;
            // 
            // toolQueryUnBindNode
            // 
            this.toolQueryUnBindNode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolQueryUnBindNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolQueryUnBindNode.Image = ((System.Drawing.Image)(resources.GetObject("toolQueryUnBindNode.Image")));
            this.toolQueryUnBindNode.ImageTransparentColor = System.Drawing.Color.White;
            this.toolQueryUnBindNode.Name = "toolQueryUnBindNode";
            this.toolQueryUnBindNode.Size = new System.Drawing.Size(24, 24);
            this.toolQueryUnBindNode.Text = "toolQueryUnBind";
            this.toolQueryUnBindNode.ToolTipText = "查找未匹配数据字段的列";
            this.toolQueryUnBindNode.Click += new System.EventHandler(this.toolQueryUnBindNode_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControlEx);
            this.panel2.Controls.Add(this.panelBindType);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(826, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(433, 518);
            this.panel2.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "database_blue_16px_1086043_easyicon.net.png");
            this.imageList1.Images.SetKeyName(1, "文件.bmp");
            this.imageList1.Images.SetKeyName(2, "编辑.bmp");
            this.imageList1.Images.SetKeyName(3, "项目.bmp");
            this.imageList1.Images.SetKeyName(4, "table_rotate_16px_1086854_easyicon.net.png");
            this.imageList1.Images.SetKeyName(5, "target_point_13px_583139_easyicon.net.png");
            this.imageList1.Images.SetKeyName(6, "Traffic_Stop_16px_1134574_easyicon.net.png");
            this.imageList1.Images.SetKeyName(7, "Generic_Folder_16px_1173171_easyicon.net.png");
            // 
            // toolSave
            // 
            this.toolSave.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new System.Drawing.Size(59, 24);
            this.toolSave.Text = "保存";
            this.toolSave.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 27);
            // 
            // treeColumnHeadConfig
            // 
            this.treeColumnHeadConfig.AllowDrop = true;
            this.treeColumnHeadConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeColumnHeadConfig.HideSelection = false;
            this.treeColumnHeadConfig.ImageIndex = 0;
            this.treeColumnHeadConfig.ImageList = this.imageList1;
            this.treeColumnHeadConfig.ItemHeight = 20;
            this.treeColumnHeadConfig.Location = new System.Drawing.Point(0, 27);
            this.treeColumnHeadConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeColumnHeadConfig.Name = "treeColumnHeadConfig";
            this.treeColumnHeadConfig.SelectedImageIndex = 0;
            this.treeColumnHeadConfig.Size = new System.Drawing.Size(821, 491);
            this.treeColumnHeadConfig.TabIndex = 4;
            this.treeColumnHeadConfig.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeToSelFieldList_ItemDrag);
            this.treeColumnHeadConfig.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeToSelFieldList_DragDrop);
            this.treeColumnHeadConfig.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeToSelFieldList_DragEnter);
            this.treeColumnHeadConfig.DoubleClick += new System.EventHandler(this.toolColumnTitleEdit_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.dvPreview);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 518);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1259, 112);
            this.panelBottom.TabIndex = 3;
            // 
            // dvPreview
            // 
            this.dvPreview.AllowUserToAddRows = false;
            this.dvPreview.BackgroundColor = System.Drawing.Color.White;
            this.dvPreview.ColumnHeadersHeight = 50;
            this.dvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvPreview.ContextMenuStrip = this.menuPasterExcelHead;
            this.dvPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvPreview.EnableHeadersVisualStyles = false;
            this.dvPreview.Location = new System.Drawing.Point(0, 0);
            this.dvPreview.Margin = new System.Windows.Forms.Padding(4);
            this.dvPreview.Name = "dvPreview";
            this.dvPreview.RealHeadCellHeight = 25;
            this.dvPreview.RowTemplate.Height = 23;
            this.dvPreview.Size = new System.Drawing.Size(1259, 112);
            this.dvPreview.TabIndex = 9;
            this.dvPreview.VirtualMode = true;
            // 
            // menuPasterExcelHead
            // 
            this.menuPasterExcelHead.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuPasterExcelHead.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPaterExcelHead});
            this.menuPasterExcelHead.Name = "menuPasterExcelHead";
            this.menuPasterExcelHead.Size = new System.Drawing.Size(195, 30);
            // 
            // menuPaterExcelHead
            // 
            this.menuPaterExcelHead.Image = ((System.Drawing.Image)(resources.GetObject("从Excel粘贴表头ToolStripMenuItem.Image")));
            this.menuPaterExcelHead.Name = "从Excel粘贴表头ToolStripMenuItem";
            this.menuPaterExcelHead.Size = new System.Drawing.Size(194, 26);
            this.menuPaterExcelHead.Text = "从Excel粘贴表头";
            this.menuPaterExcelHead.Click += new System.EventHandler(this.menuPaterExcelHead_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.treeColumnHeadConfig);
            this.panelTop.Controls.Add(this.splitter3);
            this.panelTop.Controls.Add(this.toolColumn);
            this.panelTop.Controls.Add(this.panel2);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1259, 518);
            this.panelTop.TabIndex = 4;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter3.Location = new System.Drawing.Point(821, 27);
            this.splitter3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(5, 491);
            this.splitter3.TabIndex = 7;
            this.splitter3.TabStop = false;
            // 
            // toolColumn
            // 
            this.toolColumn.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolColumn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolColumnTitleAdd,
            this.toolColumnTitleEditEx,
            this.toolColumnTitleEdit,
            this.toolColumnTitleDel,
            this.toolStripSplitButton1,
            this.toolStripSeparator3,
            this.toolUp,
            this.toolDown,
            this.toolStripSeparator5,
            this.toolExtent,
            this.toolStripSeparator4,
            this.toolShowPreview,
            this.toolStripSeparator2,
            this.toolExcel,
            this.toolStripSeparator6,
            this.toolSave,
            this.toolQueryUnBindNode,this.toolCheckBox});
            this.toolColumn.Location = new System.Drawing.Point(0, 0);
            this.toolColumn.Name = "toolColumn";
            this.toolColumn.Size = new System.Drawing.Size(826, 27);
            this.toolColumn.TabIndex = 3;
            this.toolColumn.Text = "toolStrip1";
            // 
            // toolColumnTitleAdd
            // 
            this.toolColumnTitleAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolColumnTitleAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolColumnTitleAdd.Image")));
            this.toolColumnTitleAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolColumnTitleAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolColumnTitleAdd.Name = "toolColumnTitleAdd";
            this.toolColumnTitleAdd.Size = new System.Drawing.Size(23, 24);
            this.toolColumnTitleAdd.Text = "添加";
            this.toolColumnTitleAdd.Click += new System.EventHandler(this.toolColumnTitleAdd_Click);
            // 
            // toolColumnTitleEditEx
            // 
            this.toolColumnTitleEditEx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolColumnTitleEditEx.Image = ((System.Drawing.Image)(resources.GetObject("toolColumnTitleEditEx.Image")));
            this.toolColumnTitleEditEx.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolColumnTitleEditEx.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolColumnTitleEditEx.Name = "toolColumnTitleEditEx";
            this.toolColumnTitleEditEx.Size = new System.Drawing.Size(23, 24);
            this.toolColumnTitleEditEx.Text = "编辑";
            this.toolColumnTitleEditEx.Visible = false;
            // 
            // toolColumnTitleEdit
            // 
            this.toolColumnTitleEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolColumnTitleEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolColumnTitleEdit.Image")));
            this.toolColumnTitleEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolColumnTitleEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolColumnTitleEdit.Name = "toolColumnTitleEdit";
            this.toolColumnTitleEdit.Size = new System.Drawing.Size(23, 24);
            this.toolColumnTitleEdit.Text = "编辑";
            this.toolColumnTitleEdit.Click += new System.EventHandler(this.toolColumnTitleEdit_Click);
            // 
            // toolColumnTitleDel
            // 
            this.toolColumnTitleDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolColumnTitleDel.Image = ((System.Drawing.Image)(resources.GetObject("toolColumnTitleDel.Image")));
            this.toolColumnTitleDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolColumnTitleDel.Name = "toolColumnTitleDel";
            this.toolColumnTitleDel.Size = new System.Drawing.Size(24, 24);
            this.toolColumnTitleDel.Text = "删除";
            this.toolColumnTitleDel.Visible = false;
            this.toolColumnTitleDel.Click += new System.EventHandler(this.toolColumnTitleDel_Click);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDelAll});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(35, 24);
            this.toolStripSplitButton1.Text = "toolStripSplitButton1";
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolColumnTitleDel_Click);
            // 
            // toolDelAll
            // 
            this.toolDelAll.Name = "toolDelAll";
            this.toolDelAll.Size = new System.Drawing.Size(144, 26);
            this.toolDelAll.Text = "删除全部";
            this.toolDelAll.Click += new System.EventHandler(this.toolDelAll_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // toolUp
            // 
            this.toolUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolUp.Image = ((System.Drawing.Image)(resources.GetObject("toolUp.Image")));
            this.toolUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolUp.ImageTransparentColor = System.Drawing.Color.White;
            this.toolUp.Name = "toolUp";
            this.toolUp.Size = new System.Drawing.Size(23, 24);
            this.toolUp.Text = "toolStripButton2";
            this.toolUp.ToolTipText = "上移当前类别";
            this.toolUp.Click += new System.EventHandler(this.toolUp_Click);
            // 
            // toolDown
            // 
            this.toolDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDown.Image = ((System.Drawing.Image)(resources.GetObject("toolDown.Image")));
            this.toolDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolDown.ImageTransparentColor = System.Drawing.Color.White;
            this.toolDown.Name = "toolDown";
            this.toolDown.Size = new System.Drawing.Size(23, 24);
            this.toolDown.Text = "toolStripButton3";
            this.toolDown.ToolTipText = "下移当前类别";
            this.toolDown.Click += new System.EventHandler(this.toolDown_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
            // 
            // toolExtent
            // 
            this.toolExtent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolExtent.Image = ((System.Drawing.Image)(resources.GetObject("toolExtent.Image")));
            this.toolExtent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolExtent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExtent.Name = "toolExtent";
            this.toolExtent.Size = new System.Drawing.Size(23, 24);
            this.toolExtent.Text = "toolStripButton1";
            this.toolExtent.ToolTipText = "树全部展开与全部收起";
            this.toolExtent.Click += new System.EventHandler(this.toolExtent_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // toolShowPreview
            // 
            this.toolShowPreview.Checked = true;
            this.toolShowPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolShowPreview.Image = ((System.Drawing.Image)(resources.GetObject("toolShowPreview.Image")));
            this.toolShowPreview.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolShowPreview.ImageTransparentColor = System.Drawing.Color.White;
            this.toolShowPreview.Name = "toolShowPreview";
            this.toolShowPreview.Size = new System.Drawing.Size(89, 24);
            this.toolShowPreview.Text = "显示预览";
            this.toolShowPreview.Click += new System.EventHandler(this.toolShowPreview_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // toolExcel
            // 
            this.toolExcel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPasterExcelColumnHead,
            this.toolStripMenuItem1,
            this.menuExportExcelTemplete});
            this.toolExcel.Image = ((System.Drawing.Image)(resources.GetObject("toolExcel.Image")));
            this.toolExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExcel.Name = "toolExcel";
            this.toolExcel.Size = new System.Drawing.Size(141, 24);
            this.toolExcel.Text = "Excel相关操作";
            this.toolExcel.Click += new System.EventHandler(this.toolExcel_Click);
            // 
            // menuPasterExcelColumnHead
            // 
            this.menuPasterExcelColumnHead.Name = "menuPasterExcelColumnHead";
            this.menuPasterExcelColumnHead.Size = new System.Drawing.Size(226, 26);
            this.menuPasterExcelColumnHead.Text = "从Excel文件粘贴表头";
            this.menuPasterExcelColumnHead.Click += new System.EventHandler(this.menuPaterExcelHead_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(223, 6);
            // 
            // menuExportExcelTemplete
            // 
            this.menuExportExcelTemplete.Enabled = false;
            this.menuExportExcelTemplete.Name = "menuExportExcelTemplete";
            this.menuExportExcelTemplete.Size = new System.Drawing.Size(226, 26);
            this.menuExportExcelTemplete.Text = "导出Excel模板";
            // 
            // panelBindType
            // 
            this.panelBindType.Controls.Add(this.radioButton2);
            this.panelBindType.Controls.Add(this.radioOnlyBindColumn);
            this.panelBindType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBindType.Location = new System.Drawing.Point(0, 452);
            this.panelBindType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelBindType.Name = "panelBindType";
            this.panelBindType.Size = new System.Drawing.Size(433, 66);
            this.panelBindType.TabIndex = 6;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(12, 36);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(178, 19);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "创建标题列并绑定数据";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioOnlyBindColumn
            // 
            this.radioOnlyBindColumn.AutoSize = true;
            this.radioOnlyBindColumn.Location = new System.Drawing.Point(12, 11);
            this.radioOnlyBindColumn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioOnlyBindColumn.Name = "radioOnlyBindColumn";
            this.radioOnlyBindColumn.Size = new System.Drawing.Size(103, 19);
            this.radioOnlyBindColumn.TabIndex = 0;
            this.radioOnlyBindColumn.Text = "只绑定数据";
            this.toolTip1.SetToolTip(this.radioOnlyBindColumn, "如果没有父级，也自动创建标题列。");
            this.radioOnlyBindColumn.UseVisualStyleBackColor = true;
            // 
            // toolCheckBox
            // 
            this.toolCheckBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolCheckBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("toolCheckBox.Image")));
            this.toolCheckBox.ImageTransparentColor = System.Drawing.Color.White;
            this.toolCheckBox.Name = "toolCheckBox";
            this.toolCheckBox.Size = new System.Drawing.Size(24, 24);
            this.toolCheckBox.Text = "复选开关";
            this.toolCheckBox.Click += new System.EventHandler(this.toolCheckBox_Click);
            // 
            // tabControlEx
            // 
            this.tabControlEx.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(125)))));
            this.tabControlEx.BackColor = System.Drawing.Color.Transparent;
            this.tabControlEx.BaseColor = System.Drawing.Color.White;
            this.tabControlEx.BorderColor = System.Drawing.Color.Gray;
            this.tabControlEx.Controls.Add(this.tabPage1);
            this.tabControlEx.Controls.Add(this.tabPageCB);
            this.tabControlEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEx.Location = new System.Drawing.Point(0, 0);
            this.tabControlEx.Margin = new System.Windows.Forms.Padding(4);
            this.tabControlEx.Name = "tabControlEx";
            this.tabControlEx.SelectedIndex = 0;
            this.tabControlEx.Size = new System.Drawing.Size(433, 452);
            this.tabControlEx.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.treeFieldList);
            this.tabPage1.Controls.Add(this.toolSelDicField);
            this.tabPage1.Location = new System.Drawing.Point(4, 30);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPage1.Size = new System.Drawing.Size(425, 418);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "主表字段";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // treeFieldList
            // 
            this.treeFieldList.AllowDrop = true;
            this.treeFieldList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeFieldList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFieldList.HideSelection = false;
            this.treeFieldList.ImageIndex = 0;
            this.treeFieldList.ImageList = this.imageList1;
            this.treeFieldList.ItemHeight = 20;
            this.treeFieldList.Location = new System.Drawing.Point(4, 32);
            this.treeFieldList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeFieldList.Name = "treeFieldList";
            this.treeFieldList.SelectedImageIndex = 0;
            this.treeFieldList.Size = new System.Drawing.Size(417, 382);
            this.treeFieldList.TabIndex = 5;
            this.treeFieldList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeChannelSel_ItemDrag);
            this.treeFieldList.DoubleClick += new System.EventHandler(this.treeFieldList_DoubleClick);
            // 
            // toolSelDicField
            // 
            this.toolSelDicField.AutoSize = false;
            this.toolSelDicField.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolSelDicField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSelAll,
            this.toolStripLabel1});
            this.toolSelDicField.Location = new System.Drawing.Point(4, 4);
            this.toolSelDicField.Name = "toolSelDicField";
            this.toolSelDicField.Size = new System.Drawing.Size(417, 28);
            this.toolSelDicField.TabIndex = 2;
            this.toolSelDicField.Text = "toolStrip3";
            // 
            // toolSelAll
            // 
            this.toolSelAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSelAll.Image = ((System.Drawing.Image)(resources.GetObject("toolSelAll.Image")));
            this.toolSelAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSelAll.Name = "toolSelAll";
            this.toolSelAll.Size = new System.Drawing.Size(24, 25);
            this.toolSelAll.Text = "toolStripButton1";
            this.toolSelAll.ToolTipText = "把未选择的字段全部加到根目录下。";
            this.toolSelAll.Click += new System.EventHandler(this.toolSelAll_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(69, 25);
            this.toolStripLabel1.Text = "字段列表";
            // 
            // tabPageCB
            // 
            this.tabPageCB.Controls.Add(this.treeCBZD);
            this.tabPageCB.Controls.Add(this.panel1);
            this.tabPageCB.Location = new System.Drawing.Point(4, 30);
            this.tabPageCB.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageCB.Name = "tabPageCB";
            this.tabPageCB.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageCB.Size = new System.Drawing.Size(425, 418);
            this.tabPageCB.TabIndex = 1;
            this.tabPageCB.Text = "从表字段";
            this.tabPageCB.UseVisualStyleBackColor = true;
            // 
            // treeCBZD
            // 
            this.treeCBZD.AllowDrop = true;
            this.treeCBZD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeCBZD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCBZD.HideSelection = false;
            this.treeCBZD.ImageIndex = 0;
            this.treeCBZD.ImageList = this.imageList1;
            this.treeCBZD.ItemHeight = 20;
            this.treeCBZD.Location = new System.Drawing.Point(4, 44);
            this.treeCBZD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeCBZD.Name = "treeCBZD";
            this.treeCBZD.SelectedImageIndex = 0;
            this.treeCBZD.Size = new System.Drawing.Size(417, 370);
            this.treeCBZD.TabIndex = 6;
            this.treeCBZD.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeChannelSel_ItemDrag);
            this.treeCBZD.DoubleClick += new System.EventHandler(this.treeCBZD_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(253)))));
            this.panel1.Controls.Add(this.comb_BM);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(417, 40);
            this.panel1.TabIndex = 0;
            // 
            // comb_BM
            // 
            this.comb_BM.CombSelValue = "combDataWindowEx1";
            this.comb_BM.CombSelValueEx = "";
            this.comb_BM.CombText = "";
            this.comb_BM.curCombSet = null;
            this.comb_BM.DropDownHeight = 1;
            this.comb_BM.FormattingEnabled = true;
            this.comb_BM.IntegralHeight = false;
            this.comb_BM.Location = new System.Drawing.Point(132, 6);
            this.comb_BM.Margin = new System.Windows.Forms.Padding(4);
            this.comb_BM.Name = "comb_BM";
            this.comb_BM.Size = new System.Drawing.Size(240, 23);
            this.comb_BM.TabIndex = 1;
            this.comb_BM.UserSelModify = false;
            this.comb_BM.SelectedIndexChanged += new System.EventHandler(this.comb_BM_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择数据表：";
            // 
            // UCComplexColumnConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splPreview);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCComplexColumnConfig";
            this.Size = new System.Drawing.Size(1259, 630);
            this.panel2.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvPreview)).EndInit();
            this.menuPasterExcelHead.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.toolColumn.ResumeLayout(false);
            this.toolColumn.PerformLayout();
            this.panelBindType.ResumeLayout(false);
            this.panelBindType.PerformLayout();
            this.tabControlEx.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.toolSelDicField.ResumeLayout(false);
            this.toolSelDicField.PerformLayout();
            this.tabPageCB.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Splitter splPreview;//拆分窗体
        private System.Windows.Forms.ToolStripButton toolQueryUnBindNode;
       
        private System.Windows.Forms.Panel panel2;
        
            private System.Windows.Forms.ImageList imageList1;
            
            private System.Windows.Forms.RadioButton radioButton2;
            private System.Windows.Forms.RadioButton radioOnlyBindColumn;
            private System.Windows.Forms.ToolTip toolTip1;
       
            private System.Windows.Forms.ToolStrip toolColumn;
            private System.Windows.Forms.ToolStripButton toolColumnTitleAdd;
            private System.Windows.Forms.ToolStripLabel toolStripLabel1;
            private System.Windows.Forms.ToolStripButton toolSave;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
            public System.Windows.Forms.TreeView treeColumnHeadConfig;
            private System.Windows.Forms.Panel panelBottom;
            private TreeHeadDataGridView dvPreview;
            public System.Windows.Forms.ToolStripButton toolColumnTitleEditEx;
            public System.Windows.Forms.ToolStripButton toolColumnTitleEdit;
            private System.Windows.Forms.ToolStripButton toolColumnTitleDel;
            private System.Windows.Forms.ContextMenuStrip menuPasterExcelHead;
            private System.Windows.Forms.ToolStripMenuItem menuPaterExcelHead;
            private System.Windows.Forms.Panel panelTop;
            private System.Windows.Forms.TabPage tabPage1;
            private System.Windows.Forms.TabPage tabPageCB;
            private System.Windows.Forms.TreeView treeFieldList;
            private System.Windows.Forms.TreeView treeCBZD;
            private System.Windows.Forms.Panel panel1;
            private System.Windows.Forms.Label label1;
            private CombDataWindowEx comb_BM;
            public TabControlEx tabControlEx;
            private System.Windows.Forms.ToolStripButton toolSelAll;
            private System.Windows.Forms.ToolStrip toolSelDicField;
            private System.Windows.Forms.ToolStripButton toolDown;
            private System.Windows.Forms.ToolStripButton toolUp;
            private System.Windows.Forms.ToolStripButton toolShowPreview;
            private System.Windows.Forms.ToolStripButton toolExtent;
            private System.Windows.Forms.ToolStripSplitButton toolExcel;
            private System.Windows.Forms.ToolStripMenuItem menuPasterExcelColumnHead;
            private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
            private System.Windows.Forms.ToolStripMenuItem menuExportExcelTemplete;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
            private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
            private System.Windows.Forms.ToolStripMenuItem toolDelAll;
            public System.Windows.Forms.Panel panelBindType;
            private System.Windows.Forms.Splitter splitter3;
            public System.Windows.Forms.ToolStripButton toolCheckBox;

    }
}
