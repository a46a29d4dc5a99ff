namespace SyveNia
{
    partial class TaskGuideConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel palGuidePic;
        private System.Windows.Forms.Panel palStep1;
        private UCTaskBaseInfo ucTaskBaseInfo;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Panel palStep2;
        private UCSourceDBConfig ucSourceDBConfig;
        private System.Windows.Forms.Panel palStep3;
        private UCTargetDBConfig ucTargetDBConfig;
        private System.Windows.Forms.Panel palStep4;
        private System.Windows.Forms.Panel palStep5;
        private UCTaskRunCycleConfig ucTaskRunCycleConfig;
        private System.Windows.Forms.ImageList imageList1;
        private UCSelTableList ucSelTableList;
        private System.Windows.Forms.Panel panCurson5;
        private System.Windows.Forms.Panel panCurson4;
        private System.Windows.Forms.Panel panCurson3;
        private System.Windows.Forms.Panel panCurson2;
        private System.Windows.Forms.Panel panCurson1;
        private System.ComponentModel.BackgroundWorker bgwInitDataTable;
        private System.ComponentModel.BackgroundWorker bgwUpdateDataTable;
        private System.Windows.Forms.Label labelHit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskGuideConfigForm));
            this.palStep1 = new System.Windows.Forms.Panel();
            this.ucTaskBaseInfo = new SyveNia.UCTaskBaseInfo();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.palStep2 = new System.Windows.Forms.Panel();
            this.ucSourceDBConfig = new SyveNia.UCSourceDBConfig();
            this.palStep3 = new System.Windows.Forms.Panel();
            this.ucTargetDBConfig = new SyveNia.UCTargetDBConfig();
            this.palStep4 = new System.Windows.Forms.Panel();
            this.ucSelTableList = new SyveNia.UCSelTableList();
            this.palStep5 = new System.Windows.Forms.Panel();
            this.ucTaskRunCycleConfig = new SyveNia.UCTaskRunCycleConfig();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.palGuidePic = new System.Windows.Forms.Panel();
            this.panCurson5 = new System.Windows.Forms.Panel();
            this.panCurson4 = new System.Windows.Forms.Panel();
            this.panCurson3 = new System.Windows.Forms.Panel();
            this.panCurson2 = new System.Windows.Forms.Panel();
            this.panCurson1 = new System.Windows.Forms.Panel();
            this.bgwInitDataTable = new System.ComponentModel.BackgroundWorker();
            this.bgwUpdateDataTable = new System.ComponentModel.BackgroundWorker();
            this.labelHit = new System.Windows.Forms.Label();
            this.palStep1.SuspendLayout();
            this.palStep2.SuspendLayout();
            this.palStep3.SuspendLayout();
            this.palStep4.SuspendLayout();
            this.palStep5.SuspendLayout();
            this.palGuidePic.SuspendLayout();
            this.SuspendLayout();
            // 
            // palStep1
            // 
            this.palStep1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.palStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palStep1.Controls.Add(this.ucTaskBaseInfo);
            this.palStep1.Location = new System.Drawing.Point(28, 110);
            this.palStep1.Margin = new System.Windows.Forms.Padding(4);
            this.palStep1.Name = "palStep1";
            this.palStep1.Size = new System.Drawing.Size(266, 212);
            this.palStep1.TabIndex = 1;
            // 
            // ucTaskBaseInfo
            // 
            this.ucTaskBaseInfo.BackColor = System.Drawing.Color.White;
            this.ucTaskBaseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTaskBaseInfo.Location = new System.Drawing.Point(0, 0);
            this.ucTaskBaseInfo.Margin = new System.Windows.Forms.Padding(5);
            this.ucTaskBaseInfo.Name = "ucTaskBaseInfo";
            this.ucTaskBaseInfo.Size = new System.Drawing.Size(264, 210);
            this.ucTaskBaseInfo.TabIndex = 0;
            this.ucTaskBaseInfo.TaskConfigStructInfo = null;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(1167, 600);
            this.btnNext.Margin = new System.Windows.Forms.Padding(4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 29);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPre.Location = new System.Drawing.Point(1059, 600);
            this.btnPre.Margin = new System.Windows.Forms.Padding(4);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(100, 29);
            this.btnPre.TabIndex = 8;
            this.btnPre.Text = "上一步";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // palStep2
            // 
            this.palStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palStep2.Controls.Add(this.ucSourceDBConfig);
            this.palStep2.Location = new System.Drawing.Point(307, 111);
            this.palStep2.Margin = new System.Windows.Forms.Padding(4);
            this.palStep2.Name = "palStep2";
            this.palStep2.Size = new System.Drawing.Size(239, 181);
            this.palStep2.TabIndex = 9;
            // 
            // ucSourceDBConfig
            // 
            this.ucSourceDBConfig.BackColor = System.Drawing.Color.White;
            this.ucSourceDBConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSourceDBConfig.Location = new System.Drawing.Point(0, 0);
            this.ucSourceDBConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucSourceDBConfig.Name = "ucSourceDBConfig";
            this.ucSourceDBConfig.Size = new System.Drawing.Size(237, 179);
            this.ucSourceDBConfig.TabIndex = 0;
            this.ucSourceDBConfig.TaskConfigStructInfo = null;
            // 
            // palStep3
            // 
            this.palStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palStep3.Controls.Add(this.ucTargetDBConfig);
            this.palStep3.Location = new System.Drawing.Point(556, 112);
            this.palStep3.Margin = new System.Windows.Forms.Padding(4);
            this.palStep3.Name = "palStep3";
            this.palStep3.Size = new System.Drawing.Size(287, 178);
            this.palStep3.TabIndex = 10;
            // 
            // ucTargetDBConfig
            // 
            this.ucTargetDBConfig.BackColor = System.Drawing.Color.White;
            this.ucTargetDBConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTargetDBConfig.Location = new System.Drawing.Point(0, 0);
            this.ucTargetDBConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucTargetDBConfig.Name = "ucTargetDBConfig";
            this.ucTargetDBConfig.Size = new System.Drawing.Size(285, 176);
            this.ucTargetDBConfig.TabIndex = 0;
            this.ucTargetDBConfig.TaskConfigStructInfo = null;
            // 
            // palStep4
            // 
            this.palStep4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palStep4.Controls.Add(this.ucSelTableList);
            this.palStep4.Location = new System.Drawing.Point(888, 114);
            this.palStep4.Margin = new System.Windows.Forms.Padding(4);
            this.palStep4.Name = "palStep4";
            this.palStep4.Size = new System.Drawing.Size(266, 178);
            this.palStep4.TabIndex = 11;
            // 
            // ucSelTableList
            // 
            this.ucSelTableList.BackColor = System.Drawing.Color.White;
            this.ucSelTableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSelTableList.Location = new System.Drawing.Point(0, 0);
            this.ucSelTableList.Margin = new System.Windows.Forms.Padding(5);
            this.ucSelTableList.Name = "ucSelTableList";
            this.ucSelTableList.Size = new System.Drawing.Size(264, 176);
            this.ucSelTableList.TabIndex = 0;
            this.ucSelTableList.TaskConfigStructInfo = null;
            // 
            // palStep5
            // 
            this.palStep5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palStep5.Controls.Add(this.ucTaskRunCycleConfig);
            this.palStep5.Location = new System.Drawing.Point(28, 321);
            this.palStep5.Margin = new System.Windows.Forms.Padding(4);
            this.palStep5.Name = "palStep5";
            this.palStep5.Size = new System.Drawing.Size(266, 178);
            this.palStep5.TabIndex = 11;
            // 
            // ucTaskRunCycleConfig
            // 
            this.ucTaskRunCycleConfig.BackColor = System.Drawing.Color.White;
            this.ucTaskRunCycleConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTaskRunCycleConfig.Location = new System.Drawing.Point(0, 0);
            this.ucTaskRunCycleConfig.Margin = new System.Windows.Forms.Padding(5);
            this.ucTaskRunCycleConfig.Name = "ucTaskRunCycleConfig";
            this.ucTaskRunCycleConfig.Size = new System.Drawing.Size(264, 176);
            this.ucTaskRunCycleConfig.TabIndex = 0;
            this.ucTaskRunCycleConfig.TaskConfigStructInfo = null;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // palGuidePic
            // 
            this.palGuidePic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("palGuidePic.BackgroundImage")));
            this.palGuidePic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.palGuidePic.Controls.Add(this.panCurson5);
            this.palGuidePic.Controls.Add(this.panCurson4);
            this.palGuidePic.Controls.Add(this.panCurson3);
            this.palGuidePic.Controls.Add(this.panCurson2);
            this.palGuidePic.Controls.Add(this.panCurson1);
            this.palGuidePic.Location = new System.Drawing.Point(28, 15);
            this.palGuidePic.Margin = new System.Windows.Forms.Padding(4);
            this.palGuidePic.Name = "palGuidePic";
            this.palGuidePic.Size = new System.Drawing.Size(661, 86);
            this.palGuidePic.TabIndex = 0;
            // 
            // panCurson5
            // 
            this.panCurson5.BackColor = System.Drawing.Color.Transparent;
            this.panCurson5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panCurson5.Location = new System.Drawing.Point(575, 4);
            this.panCurson5.Margin = new System.Windows.Forms.Padding(4);
            this.panCurson5.Name = "panCurson5";
            this.panCurson5.Size = new System.Drawing.Size(83, 79);
            this.panCurson5.TabIndex = 0;
            this.panCurson5.Click += new System.EventHandler(this.panCurson5_Click);
            // 
            // panCurson4
            // 
            this.panCurson4.BackColor = System.Drawing.Color.Transparent;
            this.panCurson4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panCurson4.Location = new System.Drawing.Point(435, 4);
            this.panCurson4.Margin = new System.Windows.Forms.Padding(4);
            this.panCurson4.Name = "panCurson4";
            this.panCurson4.Size = new System.Drawing.Size(83, 79);
            this.panCurson4.TabIndex = 0;
            this.panCurson4.Click += new System.EventHandler(this.panCurson4_Click);
            // 
            // panCurson3
            // 
            this.panCurson3.BackColor = System.Drawing.Color.Transparent;
            this.panCurson3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panCurson3.Location = new System.Drawing.Point(293, 4);
            this.panCurson3.Margin = new System.Windows.Forms.Padding(4);
            this.panCurson3.Name = "panCurson3";
            this.panCurson3.Size = new System.Drawing.Size(83, 79);
            this.panCurson3.TabIndex = 0;
            this.panCurson3.Click += new System.EventHandler(this.panCurson3_Click);
            // 
            // panCurson2
            // 
            this.panCurson2.BackColor = System.Drawing.Color.Transparent;
            this.panCurson2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panCurson2.Location = new System.Drawing.Point(151, 4);
            this.panCurson2.Margin = new System.Windows.Forms.Padding(4);
            this.panCurson2.Name = "panCurson2";
            this.panCurson2.Size = new System.Drawing.Size(83, 79);
            this.panCurson2.TabIndex = 0;
            this.panCurson2.Click += new System.EventHandler(this.panCurson2_Click);
            // 
            // panCurson1
            // 
            this.panCurson1.BackColor = System.Drawing.Color.Transparent;
            this.panCurson1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panCurson1.Location = new System.Drawing.Point(5, 4);
            this.panCurson1.Margin = new System.Windows.Forms.Padding(4);
            this.panCurson1.Name = "panCurson1";
            this.panCurson1.Size = new System.Drawing.Size(83, 79);
            this.panCurson1.TabIndex = 0;
            this.panCurson1.Click += new System.EventHandler(this.panCurson1_Click);
            // 
            // bgwInitDataTable
            // 
            this.bgwInitDataTable.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwInitDataTable_DoWork);
            this.bgwInitDataTable.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwInitDataTable_RunWorkerCompleted);
            // 
            // bgwUpdateDataTable
            // 
            this.bgwUpdateDataTable.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdateDataTable_DoWork);
            this.bgwUpdateDataTable.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdateDataTable_RunWorkerCompleted);
            // 
            // labelHit
            // 
            this.labelHit.AutoSize = true;
            this.labelHit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelHit.Location = new System.Drawing.Point(26, 599);
            this.labelHit.Name = "labelHit";
            this.labelHit.Size = new System.Drawing.Size(517, 15);
            this.labelHit.TabIndex = 12;
            this.labelHit.Text = "提示:1、无主键表系统自动生成标识列进行区分;2、有主键复合主键：主键1@主键2...";
            // 
            // TaskGuideConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1300, 662);
            this.Controls.Add(this.labelHit);
            this.Controls.Add(this.palStep5);
            this.Controls.Add(this.palStep4);
            this.Controls.Add(this.palStep3);
            this.Controls.Add(this.palStep2);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPre);
            this.Controls.Add(this.palStep1);
            this.Controls.Add(this.palGuidePic);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskGuideConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "迁移任务向导";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TaskGuideConfigForm_FormClosing);
            this.Shown += new System.EventHandler(this.TaskGuideConfigForm_Shown);
            this.palStep1.ResumeLayout(false);
            this.palStep2.ResumeLayout(false);
            this.palStep3.ResumeLayout(false);
            this.palStep4.ResumeLayout(false);
            this.palStep5.ResumeLayout(false);
            this.palGuidePic.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
