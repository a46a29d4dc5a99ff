namespace SyveNia
{
    partial class CharacterSetCorrectForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacterSetCorrectForm));
            this.tabControl_List = new TeldeZa.TabControlEx();
            this.PageStep1 = new System.Windows.Forms.TabPage();
            this.labTargetDBInfo = new System.Windows.Forms.Label();
            this.labSourceDBInfo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.picTarget = new System.Windows.Forms.PictureBox();
            this.picSourceDB = new System.Windows.Forms.PictureBox();
            this.PageStep2 = new System.Windows.Forms.TabPage();
            this.lvSelTable = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolAddTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSelTableDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.PageStep3 = new System.Windows.Forms.TabPage();
            this.lvResult = new System.Windows.Forms.ListView();
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolDelResult = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.PageStep4 = new System.Windows.Forms.TabPage();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.bkgCheck = new System.ComponentModel.BackgroundWorker();
            this.bgkModify = new System.ComponentModel.BackgroundWorker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labModifyInfo = new System.Windows.Forms.Label();
            this.txtErr = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tabControl_List.SuspendLayout();
            this.PageStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSourceDB)).BeginInit();
            this.PageStep2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.PageStep3.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.PageStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl_List
            // 
            this.tabControl_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_List.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(125)))));
            this.tabControl_List.BackColor = System.Drawing.Color.Transparent;
            this.tabControl_List.BaseColor = System.Drawing.Color.White;
            this.tabControl_List.Controls.Add(this.PageStep1);
            this.tabControl_List.Controls.Add(this.PageStep2);
            this.tabControl_List.Controls.Add(this.PageStep3);
            this.tabControl_List.Controls.Add(this.PageStep4);
            this.tabControl_List.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_List.ItemSize = new System.Drawing.Size(130, 22);
            this.tabControl_List.Location = new System.Drawing.Point(12, 12);
            this.tabControl_List.Multiline = true;
            this.tabControl_List.Name = "tabControl_List";
            this.tabControl_List.SelectedIndex = 0;
            this.tabControl_List.Size = new System.Drawing.Size(1119, 543);
            this.tabControl_List.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl_List.TabIndex = 6;
            // 
            // PageStep1
            // 
            this.PageStep1.Controls.Add(this.labTargetDBInfo);
            this.PageStep1.Controls.Add(this.labSourceDBInfo);
            this.PageStep1.Controls.Add(this.label4);
            this.PageStep1.Controls.Add(this.label1);
            this.PageStep1.Controls.Add(this.label3);
            this.PageStep1.Controls.Add(this.pictureBox3);
            this.PageStep1.Controls.Add(this.picTarget);
            this.PageStep1.Controls.Add(this.pictureBox2);
            this.PageStep1.Controls.Add(this.picSourceDB);
            this.PageStep1.Location = new System.Drawing.Point(4, 26);
            this.PageStep1.Name = "PageStep1";
            this.PageStep1.Padding = new System.Windows.Forms.Padding(3);
            this.PageStep1.Size = new System.Drawing.Size(1111, 513);
            this.PageStep1.TabIndex = 2;
            this.PageStep1.Text = "欢迎";
            this.PageStep1.UseVisualStyleBackColor = true;
            // 
            // labTargetDBInfo
            // 
            this.labTargetDBInfo.AutoSize = true;
            this.labTargetDBInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labTargetDBInfo.Location = new System.Drawing.Point(666, 253);
            this.labTargetDBInfo.Name = "labTargetDBInfo";
            this.labTargetDBInfo.Size = new System.Drawing.Size(119, 48);
            this.labTargetDBInfo.TabIndex = 2;
            this.labTargetDBInfo.Text = "目标数据库连接\r\n未配置";
            // 
            // labSourceDBInfo
            // 
            this.labSourceDBInfo.AutoSize = true;
            this.labSourceDBInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labSourceDBInfo.Location = new System.Drawing.Point(309, 253);
            this.labSourceDBInfo.Name = "labSourceDBInfo";
            this.labSourceDBInfo.Size = new System.Drawing.Size(119, 36);
            this.labSourceDBInfo.TabIndex = 2;
            this.labSourceDBInfo.Text = "来源数据库连接\r\n未配置";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(675, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "目标数据";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(53, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(318, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "此向导将做字符集校正工作,请按提示进行操作";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(318, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "来源数据";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox3.Location = new System.Drawing.Point(422, 184);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(216, 40);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // picTarget
            // 
            this.picTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTarget.BackgroundImage")));
            this.picTarget.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picTarget.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picTarget.Location = new System.Drawing.Point(668, 164);
            this.picTarget.Name = "picTarget";
            this.picTarget.Size = new System.Drawing.Size(80, 80);
            this.picTarget.TabIndex = 0;
            this.picTarget.TabStop = false;
            this.picTarget.Click += new System.EventHandler(this.picTarget_Click);
            // 
            // picSourceDB
            // 
            this.picSourceDB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picSourceDB.BackgroundImage")));
            this.picSourceDB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picSourceDB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSourceDB.Location = new System.Drawing.Point(311, 164);
            this.picSourceDB.Name = "picSourceDB";
            this.picSourceDB.Size = new System.Drawing.Size(80, 80);
            this.picSourceDB.TabIndex = 0;
            this.picSourceDB.TabStop = false;
            this.picSourceDB.Click += new System.EventHandler(this.picSourceDB_Click);
            // 
            // PageStep2
            // 
            this.PageStep2.Controls.Add(this.lvSelTable);
            this.PageStep2.Controls.Add(this.toolStrip1);
            this.PageStep2.Location = new System.Drawing.Point(4, 26);
            this.PageStep2.Name = "PageStep2";
            this.PageStep2.Padding = new System.Windows.Forms.Padding(3);
            this.PageStep2.Size = new System.Drawing.Size(1111, 513);
            this.PageStep2.TabIndex = 3;
            this.PageStep2.Text = "选择要校正的表";
            this.PageStep2.UseVisualStyleBackColor = true;
            // 
            // lvSelTable
            // 
            this.lvSelTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvSelTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelTable.FullRowSelect = true;
            this.lvSelTable.Location = new System.Drawing.Point(3, 28);
            this.lvSelTable.Name = "lvSelTable";
            this.lvSelTable.Size = new System.Drawing.Size(1105, 482);
            this.lvSelTable.SmallImageList = this.imageList1;
            this.lvSelTable.TabIndex = 1;
            this.lvSelTable.UseCompatibleStateImageBehavior = false;
            this.lvSelTable.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "序号";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "用户名";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "表名";
            this.columnHeader3.Width = 350;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pic.ico");
            this.imageList1.Images.SetKeyName(1, "pic.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAddTable,
            this.toolStripSeparator1,
            this.toolSelTableDel,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1105, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolAddTable
            // 
            this.toolAddTable.Image = ((System.Drawing.Image)(resources.GetObject("toolAddTable.Image")));
            this.toolAddTable.ImageTransparentColor = System.Drawing.Color.White;
            this.toolAddTable.Name = "toolAddTable";
            this.toolAddTable.Size = new System.Drawing.Size(61, 22);
            this.toolAddTable.Text = "添加表";
            this.toolAddTable.Click += new System.EventHandler(this.toolAddTable_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolSelTableDel
            // 
            this.toolSelTableDel.Image = ((System.Drawing.Image)(resources.GetObject("toolSelTableDel.Image")));
            this.toolSelTableDel.ImageTransparentColor = System.Drawing.Color.White;
            this.toolSelTableDel.Name = "toolSelTableDel";
            this.toolSelTableDel.Size = new System.Drawing.Size(49, 22);
            this.toolSelTableDel.Text = "删除";
            this.toolSelTableDel.Click += new System.EventHandler(this.toolSelTableDel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // PageStep3
            // 
            this.PageStep3.Controls.Add(this.lvResult);
            this.PageStep3.Controls.Add(this.toolStrip2);
            this.PageStep3.Location = new System.Drawing.Point(4, 26);
            this.PageStep3.Name = "PageStep3";
            this.PageStep3.Padding = new System.Windows.Forms.Padding(3);
            this.PageStep3.Size = new System.Drawing.Size(1111, 513);
            this.PageStep3.TabIndex = 6;
            this.PageStep3.Text = "检查结果 ";
            this.PageStep3.UseVisualStyleBackColor = true;
            // 
            // lvResult
            // 
            this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader6,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader4,
            this.columnHeader5});
            this.lvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvResult.FullRowSelect = true;
            this.lvResult.Location = new System.Drawing.Point(3, 28);
            this.lvResult.Name = "lvResult";
            this.lvResult.Size = new System.Drawing.Size(1105, 482);
            this.lvResult.TabIndex = 2;
            this.lvResult.UseCompatibleStateImageBehavior = false;
            this.lvResult.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "字段名";
            this.columnHeader7.Width = 150;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "来源数据库字段长度";
            this.columnHeader8.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "实际字符串长度";
            this.columnHeader6.Width = 120;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "来源数据库字符集";
            this.columnHeader9.Width = 100;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "目标数据库的字符集";
            this.columnHeader10.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "修改后的长度";
            this.columnHeader4.Width = 120;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "提醒";
            this.columnHeader5.Width = 360;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDelResult,
            this.toolStripSeparator4});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1105, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolDelResult
            // 
            this.toolDelResult.Image = ((System.Drawing.Image)(resources.GetObject("toolDelResult.Image")));
            this.toolDelResult.ImageTransparentColor = System.Drawing.Color.White;
            this.toolDelResult.Name = "toolDelResult";
            this.toolDelResult.Size = new System.Drawing.Size(49, 22);
            this.toolDelResult.Text = "删除";
            this.toolDelResult.Click += new System.EventHandler(this.toolDelResult_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // PageStep4
            // 
            this.PageStep4.Controls.Add(this.txtErr);
            this.PageStep4.Controls.Add(this.labModifyInfo);
            this.PageStep4.Controls.Add(this.pictureBox1);
            this.PageStep4.Location = new System.Drawing.Point(4, 26);
            this.PageStep4.Name = "PageStep4";
            this.PageStep4.Padding = new System.Windows.Forms.Padding(3);
            this.PageStep4.Size = new System.Drawing.Size(1111, 513);
            this.PageStep4.TabIndex = 7;
            this.PageStep4.Text = "批量修改";
            this.PageStep4.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(1056, 561);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一步(&N)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Location = new System.Drawing.Point(975, 561);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(75, 23);
            this.btnPre.TabIndex = 8;
            this.btnPre.Text = "上一步(&L)";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // bkgCheck
            // 
            this.bkgCheck.WorkerSupportsCancellation = true;
            this.bkgCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgCheck_DoWork);
            // 
            // bgkModify
            // 
            this.bgkModify.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgkModify_DoWork);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(56, 55);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(97, 90);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labModifyInfo
            // 
            this.labModifyInfo.AutoSize = true;
            this.labModifyInfo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labModifyInfo.Location = new System.Drawing.Point(170, 114);
            this.labModifyInfo.Name = "labModifyInfo";
            this.labModifyInfo.Size = new System.Drawing.Size(172, 21);
            this.labModifyInfo.TabIndex = 1;
            this.labModifyInfo.Text = "成功:5  失败:1";
            // 
            // txtErr
            // 
            this.txtErr.Location = new System.Drawing.Point(174, 148);
            this.txtErr.Multiline = true;
            this.txtErr.Name = "txtErr";
            this.txtErr.Size = new System.Drawing.Size(885, 316);
            this.txtErr.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Location = new System.Drawing.Point(28, 27);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 20);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.picSourceDB_Click);
            // 
            // CharacterSetCorrectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1143, 605);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPre);
            this.Controls.Add(this.tabControl_List);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CharacterSetCorrectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字符集校正向导";
            this.Shown += new System.EventHandler(this.CharacterSetCorrectForm_Shown);
            this.tabControl_List.ResumeLayout(false);
            this.PageStep1.ResumeLayout(false);
            this.PageStep1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSourceDB)).EndInit();
            this.PageStep2.ResumeLayout(false);
            this.PageStep2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.PageStep3.ResumeLayout(false);
            this.PageStep3.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.PageStep4.ResumeLayout(false);
            this.PageStep4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TeldeZa.TabControlEx tabControl_List;
        private System.Windows.Forms.TabPage PageStep1;
        private System.Windows.Forms.Label labTargetDBInfo;
        private System.Windows.Forms.Label labSourceDBInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox picSourceDB;
        private System.Windows.Forms.TabPage PageStep2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolAddTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolSelTableDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TabPage PageStep3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picTarget;
        private System.Windows.Forms.ListView lvResult;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolDelResult;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.ListView lvSelTable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.TabPage PageStep4;
        private System.ComponentModel.BackgroundWorker bkgCheck;
        private System.ComponentModel.BackgroundWorker bgkModify;
        private System.Windows.Forms.TextBox txtErr;
        private System.Windows.Forms.Label labModifyInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
