#region using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQL参数编辑窗体：编辑ParameList中的一条记录（参数名称、类型、默认值、说明）
    /// </summary>
    public partial class ParameEditForm : System.Windows.Forms.Form
    {
        #region 属性

        /// <summary>
        /// 当前编辑的数据行（新增时为尚未加入参数表的新行）
        /// </summary>
        public DataRow curRow;

        /// <summary>
        /// 参数配置操作类
        /// </summary>
        public OPParame opParame;

        /// <summary>
        /// true为新增，false为修改
        /// </summary>
        public bool InsertStatu;

        #endregion

        #region 方法

        public ParameEditForm()
        {
            InitializeComponent();
            // New parameters default to the string kind.
            combo_Kind.SelectedIndex = 0;
        }

        /// <summary>
        /// 修改时将当前数据行载入窗体
        /// </summary>
        public void Init()
        {
            if (curRow == null) return;
            txt_Name.Text = curRow["Name"].ToString();
            string strKind = curRow["Kind"].ToString();
            combo_Kind.SelectedIndex = combo_Kind.Items.IndexOf(strKind);
            // A kind outside the four known ones is kept as it is.
            if (combo_Kind.SelectedIndex < 0 && strKind != "")
            {
                combo_Kind.SelectedIndex = combo_Kind.Items.Add(strKind);
            }
            txt_DefaultValue.Text = curRow["DefaultValue"].ToString();
            txt_Remark.Text = curRow["Remark"].ToString();
        }

        /// <summary>
        /// 确定：检查参数名称，写回数据行，新增时加入参数表
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            string strName = txt_Name.Text.Trim();
            if (strName == "")
            {
                MessageBox.Show(this, "请输入参数名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txt_Name.Focus();
                return;
            }
            if (combo_Kind.SelectedIndex < 0)
            {
                MessageBox.Show(this, "请选择参数类型！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                combo_Kind.Focus();
                return;
            }
            // Name is the table's key; a duplicate is refused here rather than by a constraint error.
            foreach (DataRow tempRow in curRow.Table.Rows)
            {
                if (tempRow.RowState == DataRowState.Deleted || tempRow == curRow) continue;
                if (string.Equals(tempRow["Name"].ToString(), strName, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(this, "参数“" + strName + "”已经存在，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txt_Name.Focus();
                    return;
                }
            }

            try
            {
                curRow["Name"] = strName;
                curRow["Kind"] = combo_Kind.Text;
                curRow["DefaultValue"] = txt_DefaultValue.Text;
                curRow["Remark"] = txt_Remark.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "修改数据出错误：\n" + ex.Message);
                return;
            }
            if (InsertStatu)
            {
                opParame.SaveNewAddRow(curRow);
                // SaveNewAddRow reports its own error; the row then stays detached.
                if (curRow.RowState == DataRowState.Detached) return;
                InsertStatu = false;
            }
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

    #region Windows Form Designer generated code
    partial class ParameEditForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_Kind;
        private System.Windows.Forms.Label label_DefaultValue;
        private System.Windows.Forms.Label label_Remark;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.ComboBox combo_Kind;
        private System.Windows.Forms.TextBox txt_DefaultValue;
        private System.Windows.Forms.TextBox txt_Remark;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        private void InitializeComponent()
        {
            this.label_Name = new System.Windows.Forms.Label();
            this.label_Kind = new System.Windows.Forms.Label();
            this.label_DefaultValue = new System.Windows.Forms.Label();
            this.label_Remark = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.combo_Kind = new System.Windows.Forms.ComboBox();
            this.txt_DefaultValue = new System.Windows.Forms.TextBox();
            this.txt_Remark = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(20, 20);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(65, 12);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "参数名称：";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(96, 16);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(240, 21);
            this.txt_Name.TabIndex = 1;
            // 
            // label_Kind
            // 
            this.label_Kind.AutoSize = true;
            this.label_Kind.Location = new System.Drawing.Point(20, 52);
            this.label_Kind.Name = "label_Kind";
            this.label_Kind.Size = new System.Drawing.Size(65, 12);
            this.label_Kind.TabIndex = 2;
            this.label_Kind.Text = "参数类型：";
            // 
            // combo_Kind
            // 
            this.combo_Kind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Kind.Items.AddRange(new object[] {
            "字符",
            "数字",
            "日期",
            "无类型"});
            this.combo_Kind.Location = new System.Drawing.Point(96, 48);
            this.combo_Kind.Name = "combo_Kind";
            this.combo_Kind.Size = new System.Drawing.Size(240, 20);
            this.combo_Kind.TabIndex = 3;
            // 
            // label_DefaultValue
            // 
            this.label_DefaultValue.AutoSize = true;
            this.label_DefaultValue.Location = new System.Drawing.Point(20, 84);
            this.label_DefaultValue.Name = "label_DefaultValue";
            this.label_DefaultValue.Size = new System.Drawing.Size(53, 12);
            this.label_DefaultValue.TabIndex = 4;
            this.label_DefaultValue.Text = "默认值：";
            // 
            // txt_DefaultValue
            // 
            this.txt_DefaultValue.Location = new System.Drawing.Point(96, 80);
            this.txt_DefaultValue.Name = "txt_DefaultValue";
            this.txt_DefaultValue.Size = new System.Drawing.Size(240, 21);
            this.txt_DefaultValue.TabIndex = 5;
            // 
            // label_Remark
            // 
            this.label_Remark.AutoSize = true;
            this.label_Remark.Location = new System.Drawing.Point(20, 116);
            this.label_Remark.Name = "label_Remark";
            this.label_Remark.Size = new System.Drawing.Size(41, 12);
            this.label_Remark.TabIndex = 6;
            this.label_Remark.Text = "说明：";
            // 
            // txt_Remark
            // 
            this.txt_Remark.Location = new System.Drawing.Point(96, 112);
            this.txt_Remark.Multiline = true;
            this.txt_Remark.Name = "txt_Remark";
            this.txt_Remark.Size = new System.Drawing.Size(240, 60);
            this.txt_Remark.TabIndex = 7;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(180, 188);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 8;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(261, 188);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 9;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // ParameEditForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(360, 226);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.label_Kind);
            this.Controls.Add(this.combo_Kind);
            this.Controls.Add(this.label_DefaultValue);
            this.Controls.Add(this.txt_DefaultValue);
            this.Controls.Add(this.label_Remark);
            this.Controls.Add(this.txt_Remark);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL参数编辑";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
