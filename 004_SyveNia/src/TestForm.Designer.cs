namespace SyveNia
{
    partial class TestForm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLogQuery = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.btnResverQuery = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLogQuery
            // 
            this.btnLogQuery.Location = new System.Drawing.Point(42, 31);
            this.btnLogQuery.Name = "btnLogQuery";
            this.btnLogQuery.Size = new System.Drawing.Size(75, 23);
            this.btnLogQuery.TabIndex = 0;
            this.btnLogQuery.Text = "日志查询";
            this.btnLogQuery.UseVisualStyleBackColor = true;
            this.btnLogQuery.Click += new System.EventHandler(this.btnLogQuery_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(42, 60);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.Size = new System.Drawing.Size(861, 278);
            this.dataGridView.TabIndex = 1;
            // 
            // btnResverQuery
            // 
            this.btnResverQuery.Location = new System.Drawing.Point(138, 31);
            this.btnResverQuery.Name = "btnResverQuery";
            this.btnResverQuery.Size = new System.Drawing.Size(109, 23);
            this.btnResverQuery.TabIndex = 0;
            this.btnResverQuery.Text = "反向筛选查询";
            this.btnResverQuery.UseVisualStyleBackColor = true;
            this.btnResverQuery.Click += new System.EventHandler(this.btnResverQuery_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(263, 31);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "日志查询";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnLogQuery_Click);
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(955, 409);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.btnResverQuery);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnLogQuery);
            this.Name = "TestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "测试";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnLogQuery;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button btnResverQuery;
        private System.Windows.Forms.Button button1;
    }
}
