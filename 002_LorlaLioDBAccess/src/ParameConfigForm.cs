/*
 * Form for viewing and editing the SQL parameter list. It creates an OPParame when first shown,
 * and its toolbar buttons, list double-click and search box call that object and then redraw the
 * list. Three constructors pick the source: a given config file, SQLParam.bdParam in the
 * application folder, or a caller's DataSet and table name. Add and edit open a modal
 * ParameEditForm that receives the row and the OPParame, and the list is refreshed only when that
 * dialog returns OK.
 */
#region using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

#endregion

namespace LorlaLio.DBAccess
{
    public partial class ParameConfigForm : System.Windows.Forms.Form
    {
        #region 属性

        /// <summary>
        /// Created in the Shown handler, so it is null until the form is first shown.
        /// </summary>
        private OPParame opParame;

        private string configFilePath;

        /// <summary>
        /// Set only by the DataSet constructor; a null value marks file mode, which is the only
        /// mode in which the save button writes a file.
        /// </summary>
        public System.Data.DataSet curSet;

        private string tableName;

        private System.Windows.Forms.ToolStripButton AddBtn;
        private System.Windows.Forms.ToolStripButton EditBtn;
        private System.Windows.Forms.ToolStripButton DelBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox tool_QueryStr;

        /// <summary>
        /// Public so OPParame can clear and fill it.
        /// </summary>
        public System.Windows.Forms.ListView listView_ParameInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Public so OPParame can show the file state and last save time.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel tool_Title;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStripButton UpdateBtn;
        /// <summary>
        /// Public so OPParame can disable it when there is no parameter table and enable it again
        /// later.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolStrip_Main;

        #endregion

        #region 方法

        public ParameConfigForm(string FilePath)
        {
            configFilePath = "";
            tableName = "";
            components = null;
            #region InitializeComponent

            {
                InitializeComponent();
            }

            #endregion
            tool_Title.Text = "";
            configFilePath = FilePath;
        }

        //默认加载全局配置文件
        public ParameConfigForm()
        {
            configFilePath = "";
            tableName = "";
            components = null;
            #region InitializeComponent

            {
                InitializeComponent();
            }

            #endregion
            // Default config file in the application's startup folder.
            configFilePath = System.Windows.Forms.Application.StartupPath + "\\SQLParam.bdParam";
            tool_Title.Text = "";
        }

        public ParameConfigForm(DataSet curSet, string TableName)
        {
            configFilePath = "";
            tableName = "";
            components = null;
            #region InitializeComponent
            {
                InitializeComponent();
            }

            #endregion
            this.curSet = curSet;
            tableName = TableName;
            tool_Title.Text = "请注意保存修改结果！";
        }

        /// <summary>
        /// An empty configFilePath means the DataSet constructor was used. The OPParame is built
        /// here, after the controls exist, so a message box from FillListView appears with the form
        /// already on screen.
        /// </summary>
        private void ParameConfigForm_Shown(object sender, System.EventArgs e)
        {
            if (configFilePath == "")
            {
                opParame = new OPParame(this, curSet, tableName);
            }
            else
            {
                opParame = new OPParame(this, configFilePath);
            }

            opParame.FillListView();
        }

        private void AddBtn_Click(object sender, System.EventArgs e)
        {
            ParameEditForm editForm = new ParameEditForm();
            // The row is detached and joins the table only if SaveNewAddRow is called with it.
            editForm.curRow = opParame.GetNewRow();
            editForm.opParame = opParame;

            editForm.InsertStatu = true;

            if (editForm.ShowDialog() == DialogResult.OK)
            {
                opParame.FillListView();
            }


            editForm.Dispose();
        }

        private void EditBtn_Click(object sender, System.EventArgs e)
        {
            // Also wired to the list's DoubleClick. MultiSelect is off, so SelectedItems[0] is the
            // only selected item.
            if (listView_ParameInfo.SelectedItems.Count <= 0) return;

            // Tag holds the parameter name that FillListView stored.
            string SelName = listView_ParameInfo.SelectedItems[0].Tag.ToString();
            ParameEditForm editForm = new ParameEditForm();
            // GetCurSelRow returns null if the name is no longer found, and that null is what the
            // edit form receives.
            editForm.curRow = opParame.GetCurSelRow(SelName);
            editForm.opParame = opParame;

            editForm.InsertStatu = false;

            // Init is called only in edit mode, after curRow and opParame are set.
            editForm.Init();

            if (editForm.ShowDialog() == DialogResult.OK)
            {
                opParame.FillListView();
            }

            editForm.Dispose();
        }

        private void DelBtn_Click(object sender, System.EventArgs e)
        {

            if (listView_ParameInfo.SelectedItems.Count <= 0) return;

            string ParameName = listView_ParameInfo.SelectedItems[0].Tag.ToString();

            if (!GetUserSel("确定要删除参数 " + ParameName + "吗？"))
            {
                return;
            }

            opParame.DelSelRow(ParameName);
            opParame.FillListView();
        }

        /// <summary>
        /// Returns false only for Cancel, which closing the box also gives.
        /// </summary>
        public bool GetUserSel(string Msg)
        {
            if (System.Windows.Forms.MessageBox.Show(Msg, "确认", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return false;
            return true;
        }

        private void UpdateBtn_Click(object sender, System.EventArgs e)
        {
            // Only file mode writes to disk; in DataSet mode the edits are already in the caller's
            // DataSet and nothing is done here.
            if (curSet == null)
            {
                opParame.Save();
                System.Windows.Forms.MessageBox.Show("保存成功！");
            }
            else
            {
            }
        }

        private void tool_QueryStr_TextChanged(object sender, System.EventArgs e)
        {
            // An empty search box lists every parameter; otherwise only names containing the text
            // are shown, redrawn on each change of the text.
            if (tool_QueryStr.Text == "")
            {
                opParame.FillListView();
            }
            else
            {
                opParame.FillListView(tool_QueryStr.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }

    #region Windows Form Designer generated code
    partial class ParameConfigForm
    {
        /// <summary>
        /// Builds the single list group that FillListView puts every item into, and the image list
        /// whose entry 4 is each item's icon.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameConfigForm));
            //看似一个组实际仅一个
            System.Windows.Forms.ListViewGroup ListViewGroup1 =
                new System.Windows.Forms.ListViewGroup("SQL参数明细",
                                                       System.Windows.Forms.HorizontalAlignment.Left);

            toolStrip_Main = new System.Windows.Forms.ToolStrip();
            AddBtn = new System.Windows.Forms.ToolStripButton();
            EditBtn = new System.Windows.Forms.ToolStripButton();
            DelBtn = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            UpdateBtn = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            tool_QueryStr = new System.Windows.Forms.ToolStripTextBox();
            listView_ParameInfo = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            imageList1 = new System.Windows.Forms.ImageList(components);
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            tool_Title = new System.Windows.Forms.ToolStripStatusLabel();
            toolStrip_Main.SuspendLayout();
            statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Main
            // 
            toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            AddBtn,
            EditBtn,
            DelBtn,
            toolStripSeparator1,
            UpdateBtn,
            toolStripSeparator3,
            toolStripLabel2,
            tool_QueryStr});
            toolStrip_Main.Location = new System.Drawing.Point(0, 0);
            toolStrip_Main.Name = "toolStrip_Main";
            toolStrip_Main.Size = new System.Drawing.Size(667, 25);
            toolStrip_Main.TabIndex = 1;
            toolStrip_Main.Text = "toolStrip1";
            // 
            // AddBtn
            // 
            AddBtn.Image = ((System.Drawing.Image)(resources.GetObject("AddBtn.Image")));
            AddBtn.ImageTransparentColor = System.Drawing.Color.White;
            AddBtn.Name = "AddBtn";
            AddBtn.Size = new System.Drawing.Size(52, 22);
            AddBtn.Text = "添加";
            AddBtn.ToolTipText = "添加项目";
            AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // EditBtn
            // 
            EditBtn.Image = ((System.Drawing.Image)(resources.GetObject("EditBtn.Image")));
            EditBtn.ImageTransparentColor = System.Drawing.Color.White;
            EditBtn.Name = "EditBtn";
            EditBtn.Size = new System.Drawing.Size(52, 22);
            EditBtn.Text = "编辑";
            EditBtn.ToolTipText = "编辑项目";
            EditBtn.Click += new System.EventHandler(this.EditBtn_Click);
            // 
            // DelBtn
            // 
            DelBtn.Image = ((System.Drawing.Image)(resources.GetObject("DelBtn.Image")));
            DelBtn.ImageTransparentColor = System.Drawing.Color.White;
            DelBtn.Name = "DelBtn";
            DelBtn.Size = new System.Drawing.Size(52, 22);
            DelBtn.Text = "删除";
            DelBtn.ToolTipText = "删除项目";
            DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // UpdateBtn
            // 
            UpdateBtn.Image = ((System.Drawing.Image)(resources.GetObject("UpdateBtn.Image")));
            UpdateBtn.ImageTransparentColor = System.Drawing.Color.White;
            UpdateBtn.Name = "UpdateBtn";
            UpdateBtn.Size = new System.Drawing.Size(52, 22);
            UpdateBtn.Text = "保存";
            UpdateBtn.ToolTipText = "保存至文件";
            UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new System.Drawing.Size(68, 22);
            toolStripLabel2.Text = "参数检索：";
            // 
            // tool_QueryStr
            // 
            tool_QueryStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tool_QueryStr.Name = "tool_QueryStr";
            tool_QueryStr.Size = new System.Drawing.Size(120, 25);
            tool_QueryStr.TextChanged += new System.EventHandler(this.tool_QueryStr_TextChanged);
            // 
            // listView_ParameInfo
            // 
            listView_ParameInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader4,
            columnHeader5});
            listView_ParameInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            listView_ParameInfo.FullRowSelect = true;
            listView_ParameInfo.GridLines = true;
            ListViewGroup1.Header = "SQL参数明细";
            ListViewGroup1.Name = "listViewGroup1";
            listView_ParameInfo.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ListViewGroup1});
            listView_ParameInfo.Location = new System.Drawing.Point(0, 25);
            listView_ParameInfo.MultiSelect = false;
            listView_ParameInfo.Name = "listView_ParameInfo";
            listView_ParameInfo.Size = new System.Drawing.Size(667, 403);
            listView_ParameInfo.SmallImageList = imageList1;
            listView_ParameInfo.TabIndex = 2;
            listView_ParameInfo.UseCompatibleStateImageBehavior = false;
            listView_ParameInfo.View = System.Windows.Forms.View.Details;
            listView_ParameInfo.DoubleClick += new System.EventHandler(this.EditBtn_Click);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "序号";
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "参数名称";
            columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "参数类型";
            columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "默认值";
            columnHeader4.Width = 140;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "说明";
            columnHeader5.Width = 220;
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "oracle.bmp");
            imageList1.Images.SetKeyName(1, "MSDE.bmp");
            imageList1.Images.SetKeyName(2, "access.bmp");
            imageList1.Images.SetKeyName(3, "Lock.bmp");
            imageList1.Images.SetKeyName(4, "tree-Node4.bmp");
            imageList1.Images.SetKeyName(5, "主键.bmp");
            imageList1.Images.SetKeyName(6, "子系统2.bmp");
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tool_Title});
            statusStrip1.Location = new System.Drawing.Point(0, 428);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(667, 22);
            statusStrip1.TabIndex = 3;
            statusStrip1.Text = "statusStrip1";
            // 
            // tool_Title
            // 
            tool_Title.ForeColor = System.Drawing.Color.Navy;
            tool_Title.Name = "tool_Title";
            tool_Title.Size = new System.Drawing.Size(131, 17);
            tool_Title.Text = "toolStripStatusLabel1";
            // 
            // ParameConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(667, 450);
            this.Controls.Add(this.listView_ParameInfo);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(this.toolStrip_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ParameConfigForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数配置";
            this.Shown += new System.EventHandler(this.ParameConfigForm_Shown);
            toolStrip_Main.ResumeLayout(false);
            toolStrip_Main.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
