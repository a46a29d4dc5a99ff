using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ETLWebInterface;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 任务变量的配置，每行一个变量
    /// </summary>
    public class VariableConfigForm : BaseForm
    {
        private System.Windows.Forms.DataGridView dgvVarList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVarName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVarTitle;
        private System.Windows.Forms.DataGridViewComboBoxColumn colVarType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVarDefaultValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVarRemark;
        private System.Windows.Forms.Label labHit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public VariableConfigForm()
        {
            InitializeComponent();
        }

        private void VariableConfigForm_Shown(object sender, EventArgs e)
        {
            foreach (VariableConfig varCfg in TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList)
            {
                // 列表中没有的类型也要能显示
                if (!colVarType.Items.Contains(varCfg.VarTypeName)) colVarType.Items.Add(varCfg.VarTypeName);
                dgvVarList.Rows.Add(varCfg.VarName, varCfg.VarTitle, varCfg.VarTypeName, varCfg.VarDefaultValue, varCfg.VarRemark);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvVarList.EndEdit();
            List<VariableConfig> lstVar = new List<VariableConfig>();
            List<string> lstName = new List<string>();
            foreach (DataGridViewRow row in dgvVarList.Rows)
            {
                if (row.IsNewRow) continue;
                VariableConfig varCfg = new VariableConfig();
                varCfg.VarName = Convert.ToString(row.Cells[0].Value).Trim();
                if (string.IsNullOrEmpty(varCfg.VarName) || lstName.Contains(varCfg.VarName))
                {
                    MyMethod.ShowMessage(this, "第" + (row.Index + 1).ToString() + "行的变量名为空或重复！");
                    return;
                }
                lstName.Add(varCfg.VarName);
                varCfg.VarTitle = Convert.ToString(row.Cells[1].Value);
                if (row.Cells[2].Value != null) varCfg.VarTypeName = row.Cells[2].Value.ToString();
                varCfg.VarDefaultValue = Convert.ToString(row.Cells[3].Value);
                varCfg.VarRemark = Convert.ToString(row.Cells[4].Value);
                lstVar.Add(varCfg);
            }
            TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList.Clear();
            TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList.AddRange(lstVar);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgvVarList = new System.Windows.Forms.DataGridView();
            this.colVarName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVarTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVarType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colVarDefaultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVarRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labHit = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVarList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvVarList
            // 
            this.dgvVarList.BackgroundColor = System.Drawing.Color.White;
            this.dgvVarList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVarName,
            this.colVarTitle,
            this.colVarType,
            this.colVarDefaultValue,
            this.colVarRemark});
            this.dgvVarList.Location = new System.Drawing.Point(12, 12);
            this.dgvVarList.Name = "dgvVarList";
            this.dgvVarList.Size = new System.Drawing.Size(760, 360);
            this.dgvVarList.TabIndex = 0;
            // 
            // colVarName
            // 
            this.colVarName.HeaderText = "变量名";
            this.colVarName.Name = "colVarName";
            this.colVarName.Width = 120;
            // 
            // colVarTitle
            // 
            this.colVarTitle.HeaderText = "标题";
            this.colVarTitle.Name = "colVarTitle";
            this.colVarTitle.Width = 140;
            // 
            // colVarType
            // 
            this.colVarType.HeaderText = "类型";
            this.colVarType.Items.AddRange(new object[] {
            "字符串",
            "日期时间",
            "日期",
            "整数"});
            this.colVarType.Name = "colVarType";
            // 
            // colVarDefaultValue
            // 
            this.colVarDefaultValue.HeaderText = "默认值";
            this.colVarDefaultValue.Name = "colVarDefaultValue";
            this.colVarDefaultValue.Width = 120;
            // 
            // colVarRemark
            // 
            this.colVarRemark.HeaderText = "备注";
            this.colVarRemark.Name = "colVarRemark";
            this.colVarRemark.Width = 200;
            // 
            // labHit
            // 
            this.labHit.AutoSize = true;
            this.labHit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labHit.Location = new System.Drawing.Point(12, 385);
            this.labHit.Name = "labHit";
            this.labHit.Text = "默认值填Now、Now13、Now17、GUID时，运行时取当前日期、日期时间、时间串或新的GUID；SQL中用:变量名引用变量";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(562, 410);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(672, 410);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // VariableConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 450);
            this.Controls.Add(this.dgvVarList);
            this.Controls.Add(this.labHit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariableConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "变量配置";
            this.Shown += new System.EventHandler(this.VariableConfigForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVarList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
