namespace LANBEREX.ETLDatabaseService
{
    partial class UctTableFromDic
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList img;
        private System.Windows.Forms.ToolStrip toolQuery;
        private System.Windows.Forms.ToolStripLabel toolLab;
        private System.Windows.Forms.ToolStripTextBox tooltxt;
        private TreeViewEx tv_table;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctTableFromDic));
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.toolQuery = new System.Windows.Forms.ToolStrip();
            this.toolLab = new System.Windows.Forms.ToolStripLabel();
            this.tooltxt = new System.Windows.Forms.ToolStripTextBox();
            this.tv_table = new TreeViewEx();
            this.toolQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "folder.png");
            this.img.Images.SetKeyName(1, "table.png");
            this.img.Images.SetKeyName(2, "root.png");
            // 
            // toolQuery
            // 
            this.toolQuery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLab,
            this.tooltxt});
            this.toolQuery.Location = new System.Drawing.Point(0, 195);
            this.toolQuery.Name = "toolQuery";
            this.toolQuery.Size = new System.Drawing.Size(208, 25);
            this.toolQuery.TabIndex = 2;
            this.toolQuery.Text = "toolStrip1";
            // 
            // toolLab
            // 
            this.toolLab.Image = ((System.Drawing.Image)(resources.GetObject("toolLab.Image")));
            this.toolLab.Name = "toolLab";
            this.toolLab.Size = new System.Drawing.Size(48, 22);
            this.toolLab.Text = "检索";
            // 
            // tooltxt
            // 
            this.tooltxt.BackColor = System.Drawing.Color.White;
            this.tooltxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tooltxt.Name = "tooltxt";
            this.tooltxt.Size = new System.Drawing.Size(100, 25);
            this.tooltxt.TextChanged += new System.EventHandler(this.tooltxt_TextChanged);
            // 
            // tv_table
            // 
            this.tv_table.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv_table.CheckBoxes = true;
            this.tv_table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_table.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tv_table.ImageIndex = 0;
            this.tv_table.ImageList = this.img;
            this.tv_table.Indent = 24;
            this.tv_table.ItemHeight = 20;
            this.tv_table.Location = new System.Drawing.Point(0, 0);
            this.tv_table.Name = "tv_table";
            this.tv_table.SelectedImageIndex = 0;
            this.tv_table.Size = new System.Drawing.Size(208, 195);
            this.tv_table.TabIndex = 3;
            this.tv_table.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_table_AfterSelect);
            // 
            // UctTableFromDic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tv_table);
            this.Controls.Add(this.toolQuery);
            this.Name = "UctTableFromDic";
            this.Size = new System.Drawing.Size(208, 220);
            this.Load += new System.EventHandler(this.UctTableFromDic_Load);
            this.toolQuery.ResumeLayout(false);
            this.toolQuery.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
