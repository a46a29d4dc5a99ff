using System;
using System.Data;
using System.Windows.Forms;
using ETLWebInterface;
using LANBEREX.ETLDatabaseService;
using LorlaLio.DBAccess;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 一个目标字段的映射配置；下拉项的顺序即映射方式的顺序
    /// </summary>
    public class TableFieldMapConfig : BaseForm
    {
        private TableFieldMapping curFieldMapping = null;

        /// <summary>
        /// 源表、目标表的字段（GetTableField的结果），为空时在窗口显示时读取，调用方取回以便复用
        /// </summary>
        public DataTable dtSourceTableField = new DataTable();
        public DataTable dtTargetTableFiled = new DataTable();
        public DBAccess dbAccessSourceDB = null;
        public DBAccess dbAccessTargetDB = null;
        public string strSourceTable = "";
        public string strTargetTable = "";
        public bool TargetDBEnable = true;
        public bool SourceDBEnable = true;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label labSourceTableName;
        public System.Windows.Forms.Label labTargetTableName;
        private System.Windows.Forms.ComboBox cmbTargetField;
        private System.Windows.Forms.TextBox txtTargetFieldMC;
        private System.Windows.Forms.ComboBox cmbMapType;
        private System.Windows.Forms.ComboBox cmbSourceValue;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public TableFieldMapConfig(TableFieldMapping curFieldMapping)
        {
            InitializeComponent();
            this.curFieldMapping = curFieldMapping;
        }

        private void TableFieldMapConfig_Shown(object sender, EventArgs e)
        {
            if (dtTargetTableFiled.Rows.Count == 0 && TargetDBEnable && dbAccessTargetDB != null)
            {
                dtTargetTableFiled = DataBasesCommon.GetTableField(dbAccessTargetDB, strTargetTable, DataBaseDictionaryHelper.IfHaveDic(dbAccessTargetDB));
            }
            if (dtSourceTableField.Rows.Count == 0 && SourceDBEnable && dbAccessSourceDB != null)
            {
                dtSourceTableField = DataBasesCommon.GetTableField(dbAccessSourceDB, strSourceTable, DataBaseDictionaryHelper.IfHaveDic(dbAccessSourceDB));
            }
            foreach (DataRow row in dtTargetTableFiled.Rows) cmbTargetField.Items.Add(row["COLUMN_NAME"].ToString());
            foreach (DataRow row in dtSourceTableField.Rows) cmbSourceValue.Items.Add(row["COLUMN_NAME"].ToString());

            cmbTargetField.Text = curFieldMapping.TagetFiledName;
            txtTargetFieldMC.Text = curFieldMapping.TagetFiledMC;
            cmbMapType.SelectedIndex = (int)curFieldMapping.FiledMappingType;
            cmbSourceValue.Text = curFieldMapping.SourceValue;
            chkEnable.Checked = curFieldMapping.Enable;
        }

        /// <summary>
        /// 选择目标字段时带出其中文名
        /// </summary>
        private void cmbTargetField_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtTargetFieldMC.Text = dtTargetTableFiled.Rows[cmbTargetField.SelectedIndex]["MC"].ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbTargetField.Text.Trim()))
            {
                MyMethod.ShowMessage(this, "请选择目标字段！");
                return;
            }
            curFieldMapping.TagetFiledName = cmbTargetField.Text.Trim();
            curFieldMapping.TagetFiledMC = txtTargetFieldMC.Text.Trim();
            curFieldMapping.FiledMappingType = (FiledMapType)cmbMapType.SelectedIndex;
            curFieldMapping.SourceValue = cmbSourceValue.Text.Trim();
            curFieldMapping.Enable = chkEnable.Checked;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labSourceTableName = new System.Windows.Forms.Label();
            this.labTargetTableName = new System.Windows.Forms.Label();
            this.cmbTargetField = new System.Windows.Forms.ComboBox();
            this.txtTargetFieldMC = new System.Windows.Forms.TextBox();
            this.cmbMapType = new System.Windows.Forms.ComboBox();
            this.cmbSourceValue = new System.Windows.Forms.ComboBox();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "源表：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 50);
            this.label2.Name = "label2";
            this.label2.Text = "目标表：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 90);
            this.label3.Name = "label3";
            this.label3.Text = "目标字段：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 126);
            this.label4.Name = "label4";
            this.label4.Text = "字段标题：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 162);
            this.label5.Name = "label5";
            this.label5.Text = "映射方式：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 198);
            this.label6.Name = "label6";
            this.label6.Text = "源字段或值：";
            // 
            // labSourceTableName
            // 
            this.labSourceTableName.AutoSize = true;
            this.labSourceTableName.Location = new System.Drawing.Point(120, 20);
            this.labSourceTableName.Name = "labSourceTableName";
            // 
            // labTargetTableName
            // 
            this.labTargetTableName.AutoSize = true;
            this.labTargetTableName.Location = new System.Drawing.Point(120, 50);
            this.labTargetTableName.Name = "labTargetTableName";
            // 
            // cmbTargetField
            // 
            this.cmbTargetField.Location = new System.Drawing.Point(120, 86);
            this.cmbTargetField.Name = "cmbTargetField";
            this.cmbTargetField.Size = new System.Drawing.Size(300, 23);
            this.cmbTargetField.TabIndex = 0;
            this.cmbTargetField.SelectedIndexChanged += new System.EventHandler(this.cmbTargetField_SelectedIndexChanged);
            // 
            // txtTargetFieldMC
            // 
            this.txtTargetFieldMC.Location = new System.Drawing.Point(120, 122);
            this.txtTargetFieldMC.Name = "txtTargetFieldMC";
            this.txtTargetFieldMC.Size = new System.Drawing.Size(300, 25);
            this.txtTargetFieldMC.TabIndex = 1;
            // 
            // cmbMapType
            // 
            this.cmbMapType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMapType.Items.AddRange(new object[] {
            "字段对应",
            "静态赋值",
            "GUID值",
            "系统时间",
            "字段转换",
            "脚本转换"});
            this.cmbMapType.Location = new System.Drawing.Point(120, 158);
            this.cmbMapType.Name = "cmbMapType";
            this.cmbMapType.Size = new System.Drawing.Size(300, 23);
            this.cmbMapType.TabIndex = 2;
            // 
            // cmbSourceValue
            // 
            this.cmbSourceValue.Location = new System.Drawing.Point(120, 194);
            this.cmbSourceValue.Name = "cmbSourceValue";
            this.cmbSourceValue.Size = new System.Drawing.Size(300, 23);
            this.cmbSourceValue.TabIndex = 3;
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Location = new System.Drawing.Point(120, 232);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.TabIndex = 4;
            this.chkEnable.Text = "启用此映射";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(210, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TableFieldMapConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 312);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labSourceTableName);
            this.Controls.Add(this.labTargetTableName);
            this.Controls.Add(this.cmbTargetField);
            this.Controls.Add(this.txtTargetFieldMC);
            this.Controls.Add(this.cmbMapType);
            this.Controls.Add(this.cmbSourceValue);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableFieldMapConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字段映射";
            this.Shown += new System.EventHandler(this.TableFieldMapConfig_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
