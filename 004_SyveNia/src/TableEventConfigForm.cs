using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ETLWebInterface;
using LANBEREX.ETLDatabaseService;
using LorlaLio.DBAccess;

namespace SyveNia
{
    /// <summary>
    /// 表事件的配置，每行一个事件；下拉项的顺序即枚举的顺序
    /// </summary>
    public class TableEventConfigForm : BaseForm
    {
        private System.Windows.Forms.DataGridView dgvEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEventName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEventsTarget;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEventTigger;
        private System.Windows.Forms.DataGridViewComboBoxColumn colEventFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModifyObject;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModifyValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurstomSQL;
        private System.Windows.Forms.ListBox lstField;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private TableMapping curTableMapping = null;

        /// <summary>
        /// 源数据库，用于列出源表的字段
        /// </summary>
        public DBAccess dbAccessSourceDB = null;

        public TableEventConfigForm(TableMapping curTableMapping)
        {
            InitializeComponent();
            this.curTableMapping = curTableMapping;
        }

        private void TableEventConfigForm_Shown(object sender, EventArgs e)
        {
            this.Text = "【" + curTableMapping.TaskSourceTableConfig.SourceTableName + "】表事件";
            foreach (TableEvenConfig curEvent in curTableMapping.TaskTableEvenConfig)
            {
                dgvEvent.Rows.Add(curEvent.EventName, colEventsTarget.Items[(int)curEvent.EventsTarget], colEventTigger.Items[(int)curEvent.EventTigger],
                    colEventFunction.Items[(int)curEvent.EventFunction], curEvent.ModifyObject, curEvent.ModifyValue, curEvent.CurstomSQL);
            }
            if (dbAccessSourceDB != null && curTableMapping.TaskSourceTableConfig.sourceTableType == TableType.Normal)
            {
                DataTable dtField = DataBasesCommon.GetTableField(dbAccessSourceDB, curTableMapping.TaskSourceTableConfig.SourceTableName, DataBaseDictionaryHelper.IfHaveDic(dbAccessSourceDB));
                foreach (DataRow row in dtField.Rows) lstField.Items.Add(row["COLUMN_NAME"].ToString());
            }
        }

        /// <summary>
        /// 双击字段名填入当前单元格
        /// </summary>
        private void lstField_DoubleClick(object sender, EventArgs e)
        {
            if (lstField.SelectedItem == null || dgvEvent.CurrentCell == null || dgvEvent.CurrentCell is DataGridViewComboBoxCell) return;
            dgvEvent.CurrentCell.Value = lstField.SelectedItem.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgvEvent.EndEdit();
            List<TableEvenConfig> lstEvent = new List<TableEvenConfig>();
            foreach (DataGridViewRow row in dgvEvent.Rows)
            {
                if (row.IsNewRow) continue;
                TableEvenConfig curEvent = new TableEvenConfig();
                curEvent.EventName = Convert.ToString(row.Cells[0].Value);
                if (row.Cells[1].Value != null) curEvent.EventsTarget = (DataDirectionType)colEventsTarget.Items.IndexOf(row.Cells[1].Value);
                if (row.Cells[2].Value != null) curEvent.EventTigger = (TableEvent)colEventTigger.Items.IndexOf(row.Cells[2].Value);
                if (row.Cells[3].Value != null) curEvent.EventFunction = (EventFunction)colEventFunction.Items.IndexOf(row.Cells[3].Value);
                curEvent.ModifyObject = Convert.ToString(row.Cells[4].Value).Trim();
                curEvent.ModifyValue = Convert.ToString(row.Cells[5].Value);
                curEvent.CurstomSQL = Convert.ToString(row.Cells[6].Value);
                lstEvent.Add(curEvent);
            }
            curTableMapping.TaskTableEvenConfig.Clear();
            curTableMapping.TaskTableEvenConfig.AddRange(lstEvent);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.dgvEvent = new System.Windows.Forms.DataGridView();
            this.colEventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEventsTarget = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEventTigger = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEventFunction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colModifyObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colModifyValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurstomSQL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lstField = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvEvent
            // 
            this.dgvEvent.BackgroundColor = System.Drawing.Color.White;
            this.dgvEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEventName,
            this.colEventsTarget,
            this.colEventTigger,
            this.colEventFunction,
            this.colModifyObject,
            this.colModifyValue,
            this.colCurstomSQL});
            this.dgvEvent.Location = new System.Drawing.Point(12, 12);
            this.dgvEvent.Name = "dgvEvent";
            this.dgvEvent.Size = new System.Drawing.Size(800, 380);
            this.dgvEvent.TabIndex = 0;
            // 
            // colEventName
            // 
            this.colEventName.HeaderText = "事件名称";
            this.colEventName.Name = "colEventName";
            this.colEventName.Width = 120;
            // 
            // colEventsTarget
            // 
            this.colEventsTarget.HeaderText = "作用方";
            this.colEventsTarget.Items.AddRange(new object[] {
            "源数据库",
            "目标数据库"});
            this.colEventsTarget.Name = "colEventsTarget";
            // 
            // colEventTigger
            // 
            this.colEventTigger.HeaderText = "触发时机";
            this.colEventTigger.Items.AddRange(new object[] {
            "表开始时",
            "行保存前",
            "行保存后",
            "行保存失败时",
            "表结束时"});
            this.colEventTigger.Name = "colEventTigger";
            // 
            // colEventFunction
            // 
            this.colEventFunction.HeaderText = "执行操作";
            this.colEventFunction.Items.AddRange(new object[] {
            "执行SQL语句",
            "查询结果赋给变量",
            "修改字段值"});
            this.colEventFunction.Name = "colEventFunction";
            this.colEventFunction.Width = 130;
            // 
            // colModifyObject
            // 
            this.colModifyObject.HeaderText = "变量或字段";
            this.colModifyObject.Name = "colModifyObject";
            // 
            // colModifyValue
            // 
            this.colModifyValue.HeaderText = "字段值(@变量)";
            this.colModifyValue.Name = "colModifyValue";
            // 
            // colCurstomSQL
            // 
            this.colCurstomSQL.HeaderText = "SQL语句";
            this.colCurstomSQL.Name = "colCurstomSQL";
            this.colCurstomSQL.Width = 300;
            // 
            // lstField
            // 
            this.lstField.Location = new System.Drawing.Point(822, 12);
            this.lstField.Name = "lstField";
            this.lstField.Size = new System.Drawing.Size(150, 380);
            this.lstField.TabIndex = 3;
            this.lstField.DoubleClick += new System.EventHandler(this.lstField_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(762, 405);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(872, 405);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TableEventConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(984, 446);
            this.Controls.Add(this.dgvEvent);
            this.Controls.Add(this.lstField);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableEventConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表事件";
            this.Shown += new System.EventHandler(this.TableEventConfigForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
