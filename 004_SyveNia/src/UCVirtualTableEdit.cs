using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 虚拟表（自定义SQL的源表）的编辑
    /// </summary>
    public class UCVirtualTableEdit : UCBaseGuideControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTableName;
        private System.Windows.Forms.TextBox txtTableTitle;
        public System.Windows.Forms.TextBox txtSQL;
        public UCShowVariable ucShowVariable;
        private TableMapping _vTableConfig = null;

        /// <summary>
        /// 编辑的虚拟表，设置后显示其名称、标题与SQL
        /// </summary>
        public TableMapping vTableConfig
        {
            get { return _vTableConfig; }
            set
            {
                _vTableConfig = value;
                if (value == null) return;
                txtTableName.Text = value.TaskSourceTableConfig.SourceTableName;
                txtTableTitle.Text = value.TaskSourceTableConfig.SourseTableTitle;
                txtSQL.Text = value.TaskSourceTableConfig.CustomSQL;
            }
        }

        public UCVirtualTableEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示任务的变量
        /// </summary>
        public override void InitUI()
        {
            ucShowVariable.TaskConfigStructInfo = TaskConfigStructInfo;
        }

        public override void UpdateData()
        {
            _vTableConfig.TaskSourceTableConfig.SourceTableName = txtTableName.Text.Trim();
            _vTableConfig.TaskSourceTableConfig.SourseTableTitle = txtTableTitle.Text.Trim();
            _vTableConfig.TaskSourceTableConfig.CustomSQL = txtSQL.Text.Trim();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.txtTableTitle = new System.Windows.Forms.TextBox();
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.ucShowVariable = new SyveNia.UCShowVariable();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Text = "表名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(280, 14);
            this.label2.Name = "label2";
            this.label2.Text = "标题：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 46);
            this.label3.Name = "label3";
            this.label3.Text = "查询SQL语句（可用:变量名引用变量）：";
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new System.Drawing.Point(64, 10);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(200, 25);
            this.txtTableName.TabIndex = 0;
            // 
            // txtTableTitle
            // 
            this.txtTableTitle.Location = new System.Drawing.Point(334, 10);
            this.txtTableTitle.Name = "txtTableTitle";
            this.txtTableTitle.Size = new System.Drawing.Size(200, 25);
            this.txtTableTitle.TabIndex = 1;
            // 
            // txtSQL
            // 
            this.txtSQL.Location = new System.Drawing.Point(10, 70);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSQL.Size = new System.Drawing.Size(560, 250);
            this.txtSQL.TabIndex = 2;
            this.txtSQL.WordWrap = false;
            // 
            // ucShowVariable
            // 
            this.ucShowVariable.Location = new System.Drawing.Point(580, 70);
            this.ucShowVariable.Name = "ucShowVariable";
            this.ucShowVariable.Size = new System.Drawing.Size(300, 250);
            this.ucShowVariable.TabIndex = 3;
            this.ucShowVariable.TaskConfigStructInfo = null;
            // 
            // UCVirtualTableEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTableName);
            this.Controls.Add(this.txtTableTitle);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.ucShowVariable);
            this.Name = "UCVirtualTableEdit";
            this.Size = new System.Drawing.Size(900, 330);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
