#region using

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQL语句编辑窗体：编辑SQLList中的一条记录（标识名称、各数据库语句、是否加密）
    /// </summary>
    public partial class SQLEditForm : System.Windows.Forms.Form
    {
        #region 属性

        /// <summary>
        /// 当前编辑的数据行（新增时为尚未加入SQLList的新行）
        /// </summary>
        public DataRow curRow;

        /// <summary>
        /// SQL存储文件操作类
        /// </summary>
        public OPSQL opcurSql;

        /// <summary>
        /// true为新增，false为修改
        /// </summary>
        public bool InsertStatu;

        /// <summary>
        /// 父窗体，确定后刷新其列表
        /// </summary>
        public SQLManageForm parentForm;

        /// <summary>
        /// 与页签顺序一致的语句列：通用、Oracle、SQLServer、Access、SQLite、MySQL、Industrial
        /// </summary>
        private static readonly string[] sqlColumns = new string[] {
            "Normal", "Oracle", "SQLServer", "Access", "SQLite", "MySQL", "Industrial" };

        #endregion

        #region 方法

        public SQLEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 修改时将当前数据行载入窗体（加密的语句先解密）
        /// </summary>
        public void Init()
        {
            if (curRow == null) return;
            txt_Name.Text = curRow["Name"].ToString();
            bool blnEncrypt = curRow["EnCrypt"].ToString() == "1";
            check_JM.Checked = blnEncrypt;
            RichTextBox[] sqlBoxes = GetSqlBoxes();
            for (int i = 0; i < sqlColumns.Length; i++)
            {
                string strSql = curRow[sqlColumns[i]].ToString();
                sqlBoxes[i].Text = blnEncrypt ? MySecurity.SDecryptString(strSql) : strSql;
            }
        }

        /// <summary>
        /// 与sqlColumns顺序一致的语句编辑框
        /// </summary>
        private RichTextBox[] GetSqlBoxes()
        {
            return new RichTextBox[] { rich_Normal, rich_Oracle, rich_SQLServer, rich_Access, rich_SQLite, rich_MySQL, rich_Industrial };
        }

        /// <summary>
        /// 确定：检查标识名称，写回数据行（新增时加入SQLList），刷新父窗体列表
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            string strName = txt_Name.Text.Trim();
            if (strName == "")
            {
                MessageBox.Show(this, "请输入标识名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txt_Name.Focus();
                return;
            }
            // Names must be unique: OPSQLFile.GetSpecSQL looks statements up by Name (case-insensitive).
            DataTable sqlTable = opcurSql.curSet.Tables["SQLList"];
            foreach (DataRow tempRow in sqlTable.Rows)
            {
                if (tempRow.RowState == DataRowState.Deleted || tempRow == curRow) continue;
                if (string.Equals(tempRow["Name"].ToString().Trim(), strName, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(this, "标识名称“" + strName + "”已经存在，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txt_Name.Focus();
                    return;
                }
            }

            bool blnEncrypt = check_JM.Checked;
            curRow["Name"] = strName;
            RichTextBox[] sqlBoxes = GetSqlBoxes();
            for (int i = 0; i < sqlColumns.Length; i++)
            {
                string strSql = sqlBoxes[i].Text;
                // Blank stays blank so that readers fall back to the Normal statement.
                if (strSql.Trim() == "")
                {
                    curRow[sqlColumns[i]] = "";
                }
                else
                {
                    curRow[sqlColumns[i]] = blnEncrypt ? MySecurity.SEncryptString(strSql) : strSql;
                }
            }
            curRow["EnCrypt"] = blnEncrypt ? "1" : "0";
            curRow["UpdateTime"] = (DateTime.Now).ToShortDateString() + " " + (DateTime.Now).ToShortTimeString();
            if (InsertStatu)
            {
                sqlTable.Rows.Add(curRow);
                InsertStatu = false;
            }

            //刷新父窗体列表并选中当前项
            if (parentForm != null)
            {
                opcurSql.FillListView();
                string strID = curRow["ID"].ToString();
                foreach (ListViewItem tempItem in parentForm.listView_SQLInfo.Items)
                {
                    if (tempItem.Tag != null && tempItem.Tag.ToString() == strID)
                    {
                        tempItem.Selected = true;
                        tempItem.EnsureVisible();
                        break;
                    }
                }
                parentForm.toolStripStatusLabel1.Text = "修改完毕，请注意保存！";
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 双击参数，在当前语句光标处插入“:参数名”
        /// </summary>
        private void listView_ParameList_DoubleClick(object sender, EventArgs e)
        {
            if (listView_ParameList.SelectedItems.Count <= 0) return;
            ListViewItem selectItem = listView_ParameList.SelectedItems[0];
            string strParame = selectItem.Tag != null ? selectItem.Tag.ToString() : selectItem.Text;
            RichTextBox curBox = GetSqlBoxes()[Math.Max(tab_SQLList.SelectedIndex, 0)];
            curBox.SelectedText = ":" + strParame;
            curBox.Focus();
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
    partial class SQLEditForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.TextBox txt_Name;
        public System.Windows.Forms.CheckBox check_JM;
        public System.Windows.Forms.TabControl tab_SQLList;
        private System.Windows.Forms.TabPage tab_Normal;
        private System.Windows.Forms.TabPage tab_Oracle;
        private System.Windows.Forms.TabPage tab_SQLServer;
        private System.Windows.Forms.TabPage tab_Access;
        private System.Windows.Forms.TabPage tab_SQLite;
        private System.Windows.Forms.TabPage tab_MySQL;
        private System.Windows.Forms.TabPage tab_Industrial;
        private System.Windows.Forms.RichTextBox rich_Normal;
        private System.Windows.Forms.RichTextBox rich_Oracle;
        private System.Windows.Forms.RichTextBox rich_SQLServer;
        private System.Windows.Forms.RichTextBox rich_Access;
        private System.Windows.Forms.RichTextBox rich_SQLite;
        private System.Windows.Forms.RichTextBox rich_MySQL;
        private System.Windows.Forms.RichTextBox rich_Industrial;
        private System.Windows.Forms.GroupBox group_Parame;
        public System.Windows.Forms.ListView listView_ParameList;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        private void InitializeComponent()
        {
            this.panel_Top = new System.Windows.Forms.Panel();
            this.label_Name = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.check_JM = new System.Windows.Forms.CheckBox();
            this.tab_SQLList = new System.Windows.Forms.TabControl();
            this.tab_Normal = new System.Windows.Forms.TabPage();
            this.rich_Normal = new System.Windows.Forms.RichTextBox();
            this.tab_Oracle = new System.Windows.Forms.TabPage();
            this.rich_Oracle = new System.Windows.Forms.RichTextBox();
            this.tab_SQLServer = new System.Windows.Forms.TabPage();
            this.rich_SQLServer = new System.Windows.Forms.RichTextBox();
            this.tab_Access = new System.Windows.Forms.TabPage();
            this.rich_Access = new System.Windows.Forms.RichTextBox();
            this.tab_SQLite = new System.Windows.Forms.TabPage();
            this.rich_SQLite = new System.Windows.Forms.RichTextBox();
            this.tab_MySQL = new System.Windows.Forms.TabPage();
            this.rich_MySQL = new System.Windows.Forms.RichTextBox();
            this.tab_Industrial = new System.Windows.Forms.TabPage();
            this.rich_Industrial = new System.Windows.Forms.RichTextBox();
            this.group_Parame = new System.Windows.Forms.GroupBox();
            this.listView_ParameList = new System.Windows.Forms.ListView();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.panel_Top.SuspendLayout();
            this.tab_SQLList.SuspendLayout();
            this.tab_Normal.SuspendLayout();
            this.tab_Oracle.SuspendLayout();
            this.tab_SQLServer.SuspendLayout();
            this.tab_Access.SuspendLayout();
            this.tab_SQLite.SuspendLayout();
            this.tab_MySQL.SuspendLayout();
            this.tab_Industrial.SuspendLayout();
            this.group_Parame.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_Name);
            this.panel_Top.Controls.Add(this.txt_Name);
            this.panel_Top.Controls.Add(this.check_JM);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(784, 36);
            this.panel_Top.TabIndex = 0;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(12, 12);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(65, 12);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "标识名称：";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(83, 8);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(300, 21);
            this.txt_Name.TabIndex = 1;
            // 
            // check_JM
            // 
            this.check_JM.AutoSize = true;
            this.check_JM.Location = new System.Drawing.Point(400, 10);
            this.check_JM.Name = "check_JM";
            this.check_JM.Size = new System.Drawing.Size(72, 16);
            this.check_JM.TabIndex = 2;
            this.check_JM.Text = "加密存储";
            this.check_JM.UseVisualStyleBackColor = true;
            // 
            // tab_SQLList
            // 
            this.tab_SQLList.Controls.Add(this.tab_Normal);
            this.tab_SQLList.Controls.Add(this.tab_Oracle);
            this.tab_SQLList.Controls.Add(this.tab_SQLServer);
            this.tab_SQLList.Controls.Add(this.tab_Access);
            this.tab_SQLList.Controls.Add(this.tab_SQLite);
            this.tab_SQLList.Controls.Add(this.tab_MySQL);
            this.tab_SQLList.Controls.Add(this.tab_Industrial);
            this.tab_SQLList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_SQLList.Location = new System.Drawing.Point(0, 36);
            this.tab_SQLList.Name = "tab_SQLList";
            this.tab_SQLList.SelectedIndex = 0;
            this.tab_SQLList.Size = new System.Drawing.Size(584, 385);
            this.tab_SQLList.TabIndex = 1;
            // 
            // tab_Normal
            // 
            this.tab_Normal.Controls.Add(this.rich_Normal);
            this.tab_Normal.Name = "tab_Normal";
            this.tab_Normal.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Normal.TabIndex = 0;
            this.tab_Normal.Text = "通用语句";
            this.tab_Normal.UseVisualStyleBackColor = true;
            // 
            // rich_Normal
            // 
            this.rich_Normal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_Normal.Name = "rich_Normal";
            this.rich_Normal.TabIndex = 0;
            this.rich_Normal.Text = "";
            // 
            // tab_Oracle
            // 
            this.tab_Oracle.Controls.Add(this.rich_Oracle);
            this.tab_Oracle.Name = "tab_Oracle";
            this.tab_Oracle.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Oracle.TabIndex = 1;
            this.tab_Oracle.Text = "Oracle语句";
            this.tab_Oracle.UseVisualStyleBackColor = true;
            // 
            // rich_Oracle
            // 
            this.rich_Oracle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_Oracle.Name = "rich_Oracle";
            this.rich_Oracle.TabIndex = 0;
            this.rich_Oracle.Text = "";
            // 
            // tab_SQLServer
            // 
            this.tab_SQLServer.Controls.Add(this.rich_SQLServer);
            this.tab_SQLServer.Name = "tab_SQLServer";
            this.tab_SQLServer.Padding = new System.Windows.Forms.Padding(3);
            this.tab_SQLServer.TabIndex = 2;
            this.tab_SQLServer.Text = "SQLServer语句";
            this.tab_SQLServer.UseVisualStyleBackColor = true;
            // 
            // rich_SQLServer
            // 
            this.rich_SQLServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_SQLServer.Name = "rich_SQLServer";
            this.rich_SQLServer.TabIndex = 0;
            this.rich_SQLServer.Text = "";
            // 
            // tab_Access
            // 
            this.tab_Access.Controls.Add(this.rich_Access);
            this.tab_Access.Name = "tab_Access";
            this.tab_Access.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Access.TabIndex = 3;
            this.tab_Access.Text = "Access语句";
            this.tab_Access.UseVisualStyleBackColor = true;
            // 
            // rich_Access
            // 
            this.rich_Access.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_Access.Name = "rich_Access";
            this.rich_Access.TabIndex = 0;
            this.rich_Access.Text = "";
            // 
            // tab_SQLite
            // 
            this.tab_SQLite.Controls.Add(this.rich_SQLite);
            this.tab_SQLite.Name = "tab_SQLite";
            this.tab_SQLite.Padding = new System.Windows.Forms.Padding(3);
            this.tab_SQLite.TabIndex = 4;
            this.tab_SQLite.Text = "SQLite语句";
            this.tab_SQLite.UseVisualStyleBackColor = true;
            // 
            // rich_SQLite
            // 
            this.rich_SQLite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_SQLite.Name = "rich_SQLite";
            this.rich_SQLite.TabIndex = 0;
            this.rich_SQLite.Text = "";
            // 
            // tab_MySQL
            // 
            this.tab_MySQL.Controls.Add(this.rich_MySQL);
            this.tab_MySQL.Name = "tab_MySQL";
            this.tab_MySQL.Padding = new System.Windows.Forms.Padding(3);
            this.tab_MySQL.TabIndex = 5;
            this.tab_MySQL.Text = "MySQL语句";
            this.tab_MySQL.UseVisualStyleBackColor = true;
            // 
            // rich_MySQL
            // 
            this.rich_MySQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_MySQL.Name = "rich_MySQL";
            this.rich_MySQL.TabIndex = 0;
            this.rich_MySQL.Text = "";
            // 
            // tab_Industrial
            // 
            this.tab_Industrial.Controls.Add(this.rich_Industrial);
            this.tab_Industrial.Name = "tab_Industrial";
            this.tab_Industrial.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Industrial.TabIndex = 6;
            this.tab_Industrial.Text = "Industrial语句";
            this.tab_Industrial.UseVisualStyleBackColor = true;
            // 
            // rich_Industrial
            // 
            this.rich_Industrial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_Industrial.Name = "rich_Industrial";
            this.rich_Industrial.TabIndex = 0;
            this.rich_Industrial.Text = "";
            // 
            // group_Parame
            // 
            this.group_Parame.Controls.Add(this.listView_ParameList);
            this.group_Parame.Dock = System.Windows.Forms.DockStyle.Right;
            this.group_Parame.Location = new System.Drawing.Point(584, 36);
            this.group_Parame.Name = "group_Parame";
            this.group_Parame.Size = new System.Drawing.Size(200, 385);
            this.group_Parame.TabIndex = 2;
            this.group_Parame.TabStop = false;
            this.group_Parame.Text = "SQL参数（双击插入）";
            // 
            // listView_ParameList
            // 
            this.listView_ParameList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_ParameList.MultiSelect = false;
            this.listView_ParameList.Name = "listView_ParameList";
            this.listView_ParameList.ShowItemToolTips = true;
            this.listView_ParameList.TabIndex = 0;
            this.listView_ParameList.UseCompatibleStateImageBehavior = false;
            this.listView_ParameList.View = System.Windows.Forms.View.List;
            this.listView_ParameList.DoubleClick += new System.EventHandler(this.listView_ParameList_DoubleClick);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.btn_OK);
            this.panel_Bottom.Controls.Add(this.btn_Cancel);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Bottom.Location = new System.Drawing.Point(0, 421);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(784, 40);
            this.panel_Bottom.TabIndex = 3;
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(604, 8);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(695, 8);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // SQLEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.tab_SQLList);
            this.Controls.Add(this.group_Parame);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.panel_Top);
            this.MinimizeBox = false;
            this.Name = "SQLEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL语句编辑";
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.tab_Normal.ResumeLayout(false);
            this.tab_Oracle.ResumeLayout(false);
            this.tab_SQLServer.ResumeLayout(false);
            this.tab_Access.ResumeLayout(false);
            this.tab_SQLite.ResumeLayout(false);
            this.tab_MySQL.ResumeLayout(false);
            this.tab_Industrial.ResumeLayout(false);
            this.tab_SQLList.ResumeLayout(false);
            this.group_Parame.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    #endregion
}
