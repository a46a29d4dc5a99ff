namespace TeldeZa
{
    partial class UC_FiledList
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_FiledList));
            this.listView_Field = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tool_SelAll = new System.Windows.Forms.ToolStripButton();
            this.tool_ClearAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Field
            // 
            this.listView_Field.CheckBoxes = true;
            this.listView_Field.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView_Field.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Field.FullRowSelect = true;
            this.listView_Field.Location = new System.Drawing.Point(0, 25);
            this.listView_Field.Name = "listView_Field";
            this.listView_Field.Size = new System.Drawing.Size(783, 482);
            this.listView_Field.SmallImageList = this.imageList1;
            this.listView_Field.TabIndex = 0;
            this.listView_Field.UseCompatibleStateImageBehavior = false;
            this.listView_Field.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "序号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "字段名称";
            this.columnHeader2.Width = 160;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "中文名称";
            this.columnHeader3.Width = 260;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "项目.bmp");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_SelAll,
            this.tool_ClearAll,
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(783, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tool_SelAll
            // 
            this.tool_SelAll.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tool_SelAll.Image = ((System.Drawing.Image)(resources.GetObject("tool_SelAll.Image")));
            this.tool_SelAll.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_SelAll.Name = "tool_SelAll";
            this.tool_SelAll.Size = new System.Drawing.Size(52, 22);
            this.tool_SelAll.Text = "全选";
            this.tool_SelAll.Click += new System.EventHandler(this.tool_SelAll_Click);
            // 
            // tool_ClearAll
            // 
            this.tool_ClearAll.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tool_ClearAll.Image = ((System.Drawing.Image)(resources.GetObject("tool_ClearAll.Image")));
            this.tool_ClearAll.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_ClearAll.Name = "tool_ClearAll";
            this.tool_ClearAll.Size = new System.Drawing.Size(52, 22);
            this.tool_ClearAll.Text = "全清";
            this.tool_ClearAll.Click += new System.EventHandler(this.tool_ClearAll_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(116, 22);
            this.toolStripLabel1.Text = "当前表包含字段列表";
            // 
            // UC_FiledList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.listView_Field);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UC_FiledList";
            this.Size = new System.Drawing.Size(783, 507);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView_Field;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tool_SelAll;
        private System.Windows.Forms.ToolStripButton tool_ClearAll;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}
