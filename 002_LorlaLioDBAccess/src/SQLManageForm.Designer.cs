using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Threading;
namespace LorlaLio.DBAccess
{
    public partial class SQLManageForm : Form
    {
        private ToolStrip toolStrip_Main;
        private ToolStripButton AddBtn;
        private ColumnHeader stat_Num;
        private ColumnHeader stat_database;
        private StatusStrip statusStrip1;
        private Panel panel1;
        private ImageList imageList1;
        private ColumnHeader SQLTitle;
        private ColumnHeader stat_userStyle;
        private TabControl tab_SQLList;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton EditBtn;
        private ToolStripButton DelBtn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ExitBtn;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton UpdateBtn;
        public ListView listView_SQLInfo;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem Menu_New;
        private ToolStripMenuItem menu_Open;
        private SaveFileDialog saveFileDialog1;
        public RichTextBox rich_OracleSQL;
        public RichTextBox rich_MSDESQL;
        public RichTextBox rich_AccessSQL;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox tool_QueryStr;
        private ToolStripButton tool_Query;
        private TabPage tabPage4;
        private TabPage tabPage5;
        public RichTextBox rich_NomarlSQL;
        public RichTextBox rich_SQLite;
        private ToolStripMenuItem Menu_ConfigParam;
        private OpenFileDialog openFileDialog1;
        private ToolStripStatusLabel stat_CurOpenFile;
        private SaveFileDialog saveFileDialog2;
        private OpenFileDialog openFileDialog2;
        private ToolStripMenuItem menu_ConfigParam;
        private ToolStripButton Tool_ImportOtherSqlFile;
        public ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripButton tool_SqlKeySerch;
        private TabPage tab_MySQL;
        public RichTextBox rich_MySQL;
        private TabPage tab_Industrial;
        public RichTextBox rich_King;
        public ToolStripMenuItem menuSystem;
        public ToolStripMenuItem Tool_OwnParame;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLManageForm));
            this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
            this.AddBtn = new System.Windows.Forms.ToolStripButton();
            this.EditBtn = new System.Windows.Forms.ToolStripButton();
            this.DelBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.UpdateBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tool_QueryStr = new System.Windows.Forms.ToolStripTextBox();
            this.tool_SqlKeySerch = new System.Windows.Forms.ToolStripButton();
            this.tool_Query = new System.Windows.Forms.ToolStripButton();
            this.Tool_ImportOtherSqlFile = new System.Windows.Forms.ToolStripButton();
            this.listView_SQLInfo = new System.Windows.Forms.ListView();
            this.stat_Num = new System.Windows.Forms.ColumnHeader();
            this.SQLTitle = new System.Windows.Forms.ColumnHeader();
            this.stat_database = new System.Windows.Forms.ColumnHeader();
            this.stat_userStyle = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.stat_CurOpenFile = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tab_SQLList = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.rich_NomarlSQL = new System.Windows.Forms.RichTextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rich_OracleSQL = new System.Windows.Forms.RichTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.rich_MSDESQL = new System.Windows.Forms.RichTextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rich_AccessSQL = new System.Windows.Forms.RichTextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.rich_SQLite = new System.Windows.Forms.RichTextBox();
            this.tab_MySQL = new System.Windows.Forms.TabPage();
            this.rich_MySQL = new System.Windows.Forms.RichTextBox();
            this.tab_Industrial = new System.Windows.Forms.TabPage();
            this.rich_King = new System.Windows.Forms.RichTextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_New = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ConfigParam = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ConfigParam = new System.Windows.Forms.ToolStripMenuItem();
            this.Tool_OwnParame = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip_Main.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tab_SQLList.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tab_MySQL.SuspendLayout();
            this.tab_Industrial.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Main
            // 
            this.toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddBtn,
            this.EditBtn,
            this.DelBtn,
            this.toolStripSeparator1,
            this.UpdateBtn,
            this.toolStripSeparator3,
            this.ExitBtn,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.tool_QueryStr,
            this.tool_SqlKeySerch,
            this.tool_Query,
            this.Tool_ImportOtherSqlFile});
            this.toolStrip_Main.Location = new System.Drawing.Point(0, 25);
            this.toolStrip_Main.Name = "toolStrip_Main";
            this.toolStrip_Main.Size = new System.Drawing.Size(917, 25);
            this.toolStrip_Main.TabIndex = 0;
            this.toolStrip_Main.Text = "toolStrip1";
            // 
            // AddBtn
            // 
            this.AddBtn.Image = ((System.Drawing.Image)(resources.GetObject("AddBtn.Image")));
            this.AddBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(52, 22);
            this.AddBtn.Text = "添加";
            this.AddBtn.ToolTipText = "添加项目";
            this.AddBtn.Click += new System.EventHandler(this.addItem);
            // 
            // EditBtn
            // 
            this.EditBtn.Image = ((System.Drawing.Image)(resources.GetObject("EditBtn.Image")));
            this.EditBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.EditBtn.Name = "EditBtn";
            this.EditBtn.Size = new System.Drawing.Size(52, 22);
            this.EditBtn.Text = "编辑";
            this.EditBtn.ToolTipText = "编辑项目";
            this.EditBtn.Click += new System.EventHandler(this.updateItem);
            // 
            // DelBtn
            // 
            this.DelBtn.Image = ((System.Drawing.Image)(resources.GetObject("DelBtn.Image")));
            this.DelBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.DelBtn.Name = "DelBtn";
            this.DelBtn.Size = new System.Drawing.Size(52, 22);
            this.DelBtn.Text = "删除";
            this.DelBtn.ToolTipText = "删除项目";
            this.DelBtn.Click += new System.EventHandler(this.delItem);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.Image = ((System.Drawing.Image)(resources.GetObject("UpdateBtn.Image")));
            this.UpdateBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(52, 22);
            this.UpdateBtn.Text = "保存";
            this.UpdateBtn.ToolTipText = "保存至文件";
            this.UpdateBtn.Click += new System.EventHandler(this.save_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // ExitBtn
            // 
            this.ExitBtn.Image = ((System.Drawing.Image)(resources.GetObject("ExitBtn.Image")));
            this.ExitBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.ExitBtn.Name = "ExitBtn";
            this.ExitBtn.Size = new System.Drawing.Size(52, 22);
            this.ExitBtn.Text = "退出";
            this.ExitBtn.ToolTipText = "退出关闭窗口";
            this.ExitBtn.Click += new System.EventHandler(this.exit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(92, 22);
            this.toolStripLabel2.Text = "标识名称查询：";
            // 
            // tool_QueryStr
            // 
            this.tool_QueryStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tool_QueryStr.Name = "tool_QueryStr";
            this.tool_QueryStr.Size = new System.Drawing.Size(120, 25);
            this.tool_QueryStr.TextChanged += new System.EventHandler(this.textBox_Query_TextChanged);
            // 
            // tool_SqlKeySerch
            // 
            this.tool_SqlKeySerch.Image = ((System.Drawing.Image)(resources.GetObject("tool_SqlKeySerch.Image")));
            this.tool_SqlKeySerch.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_SqlKeySerch.Name = "tool_SqlKeySerch";
            this.tool_SqlKeySerch.Size = new System.Drawing.Size(111, 22);
            this.tool_SqlKeySerch.Text = "SQL关键字检索";
            this.tool_SqlKeySerch.Click += new System.EventHandler(this.tool_KeySerch_Click);
            // 
            // tool_Query
            // 
            this.tool_Query.Image = ((System.Drawing.Image)(resources.GetObject("tool_Query.Image")));
            this.tool_Query.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_Query.Name = "tool_Query";
            this.tool_Query.Size = new System.Drawing.Size(52, 22);
            this.tool_Query.Text = "查询";
            this.tool_Query.Visible = false;
            this.tool_Query.Click += new System.EventHandler(this.textBox_Query_TextChanged);
            // 
            // Tool_ImportOtherSqlFile
            // 
            this.Tool_ImportOtherSqlFile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Tool_ImportOtherSqlFile.Image = ((System.Drawing.Image)(resources.GetObject("tool_ImportOtherSqlFile.Image")));
            this.Tool_ImportOtherSqlFile.ImageTransparentColor = System.Drawing.Color.White;
            this.Tool_ImportOtherSqlFile.Name = "tool_ImportOtherSqlFile";
            this.Tool_ImportOtherSqlFile.Size = new System.Drawing.Size(76, 22);
            this.Tool_ImportOtherSqlFile.Text = "导入合并";
            this.Tool_ImportOtherSqlFile.Click += new System.EventHandler(this.Tool_ImportOtherSqlFile_Click);
            // 
            // listView_SQLInfo
            // 
            this.listView_SQLInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.stat_Num,
            this.SQLTitle,
            this.stat_database,
            this.stat_userStyle});
            this.listView_SQLInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_SQLInfo.FullRowSelect = true;
            this.listView_SQLInfo.GridLines = true;
            this.listView_SQLInfo.Location = new System.Drawing.Point(0, 50);
            this.listView_SQLInfo.MultiSelect = false;
            this.listView_SQLInfo.Name = "listView_SQLInfo";
            this.listView_SQLInfo.Size = new System.Drawing.Size(917, 331);
            this.listView_SQLInfo.SmallImageList = this.imageList1;
            this.listView_SQLInfo.TabIndex = 1;
            this.listView_SQLInfo.UseCompatibleStateImageBehavior = false;
            this.listView_SQLInfo.View = System.Windows.Forms.View.Details;
            this.listView_SQLInfo.SelectedIndexChanged += new System.EventHandler(this.listView_SQLInfo_PreviewSel);
            this.listView_SQLInfo.DoubleClick += new System.EventHandler(this.updateItem);
            // 
            // stat_Num
            // 
            this.stat_Num.Text = "序号";
            // 
            // SQLTitle
            // 
            this.SQLTitle.Text = "标识名称";
            this.SQLTitle.Width = 220;
            // 
            // stat_database
            // 
            this.stat_database.Text = "说明";
            this.stat_database.Width = 460;
            // 
            // stat_userStyle
            // 
            this.stat_userStyle.Text = "修改时间";
            this.stat_userStyle.Width = 140;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "oracle.bmp");
            this.imageList1.Images.SetKeyName(1, "MSDE.bmp");
            this.imageList1.Images.SetKeyName(2, "access.bmp");
            this.imageList1.Images.SetKeyName(3, "Lock.bmp");
            this.imageList1.Images.SetKeyName(4, "tree-Node4.bmp");
            this.imageList1.Images.SetKeyName(5, "主键.bmp");
            this.imageList1.Images.SetKeyName(6, "子系统2.bmp");
            this.imageList1.Images.SetKeyName(7, "5.bmp");
            this.imageList1.Images.SetKeyName(8, "monitor_lightning.png");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stat_CurOpenFile,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 580);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(917, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // stat_CurOpenFile
            // 
            this.stat_CurOpenFile.Name = "tool_FilePath";
            this.stat_CurOpenFile.Size = new System.Drawing.Size(91, 17);
            this.stat_CurOpenFile.Text = "请选择SQL文件";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(671, 17);
            this.toolStripStatusLabel3.Spring = true;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Navy;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(140, 17);
            this.toolStripStatusLabel1.Text = "修改完毕，请注意保存！";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tab_SQLList);
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 381);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(917, 199);
            this.panel1.TabIndex = 3;
            // 
            // tab_SQLList
            // 
            this.tab_SQLList.Controls.Add(this.tabPage4);
            this.tab_SQLList.Controls.Add(this.tabPage1);
            this.tab_SQLList.Controls.Add(this.tabPage2);
            this.tab_SQLList.Controls.Add(this.tabPage3);
            this.tab_SQLList.Controls.Add(this.tabPage5);
            this.tab_SQLList.Controls.Add(this.tab_MySQL);
            this.tab_SQLList.Controls.Add(this.tab_Industrial);
            this.tab_SQLList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_SQLList.ImageList = this.imageList1;
            this.tab_SQLList.Location = new System.Drawing.Point(0, 25);
            this.tab_SQLList.Name = "tab_SQLList";
            this.tab_SQLList.SelectedIndex = 0;
            this.tab_SQLList.Size = new System.Drawing.Size(917, 174);
            this.tab_SQLList.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.rich_NomarlSQL);
            this.tabPage4.ImageIndex = 5;
            this.tabPage4.Location = new System.Drawing.Point(4, 23);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(909, 147);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "通用语句";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // rich_NomarlSQL
            // 
            this.rich_NomarlSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_NomarlSQL.Location = new System.Drawing.Point(3, 3);
            this.rich_NomarlSQL.Name = "rich_NomarlSQL";
            this.rich_NomarlSQL.ReadOnly = true;
            this.rich_NomarlSQL.Size = new System.Drawing.Size(903, 141);
            this.rich_NomarlSQL.TabIndex = 1;
            this.rich_NomarlSQL.Text = "";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.rich_OracleSQL);
            this.tabPage1.ImageIndex = 0;
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(909, 147);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Oracle语句";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // rich_OracleSQL
            // 
            this.rich_OracleSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_OracleSQL.Location = new System.Drawing.Point(3, 3);
            this.rich_OracleSQL.Name = "rich_OracleSQL";
            this.rich_OracleSQL.ReadOnly = true;
            this.rich_OracleSQL.Size = new System.Drawing.Size(903, 141);
            this.rich_OracleSQL.TabIndex = 0;
            this.rich_OracleSQL.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.rich_MSDESQL);
            this.tabPage2.ImageIndex = 1;
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(909, 147);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SQLServer语句";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // rich_MSDESQL
            // 
            this.rich_MSDESQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_MSDESQL.Location = new System.Drawing.Point(3, 3);
            this.rich_MSDESQL.Name = "rich_MSDESQL";
            this.rich_MSDESQL.ReadOnly = true;
            this.rich_MSDESQL.Size = new System.Drawing.Size(903, 141);
            this.rich_MSDESQL.TabIndex = 1;
            this.rich_MSDESQL.Text = "";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rich_AccessSQL);
            this.tabPage3.ImageIndex = 2;
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(909, 147);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Access语句";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // rich_AccessSQL
            // 
            this.rich_AccessSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_AccessSQL.Location = new System.Drawing.Point(3, 3);
            this.rich_AccessSQL.Name = "rich_AccessSQL";
            this.rich_AccessSQL.ReadOnly = true;
            this.rich_AccessSQL.Size = new System.Drawing.Size(903, 141);
            this.rich_AccessSQL.TabIndex = 1;
            this.rich_AccessSQL.Text = "";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.rich_SQLite);
            this.tabPage5.ImageIndex = 6;
            this.tabPage5.Location = new System.Drawing.Point(4, 23);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(909, 147);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "SQLite语句";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // rich_SQLite
            // 
            this.rich_SQLite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_SQLite.Location = new System.Drawing.Point(3, 3);
            this.rich_SQLite.Name = "rich_SQLite";
            this.rich_SQLite.ReadOnly = true;
            this.rich_SQLite.Size = new System.Drawing.Size(903, 141);
            this.rich_SQLite.TabIndex = 1;
            this.rich_SQLite.Text = "";
            // 
            // tab_MySQL
            // 
            this.tab_MySQL.Controls.Add(this.rich_MySQL);
            this.tab_MySQL.ImageIndex = 7;
            this.tab_MySQL.Location = new System.Drawing.Point(4, 23);
            this.tab_MySQL.Name = "tab_MySQL";
            this.tab_MySQL.Size = new System.Drawing.Size(909, 147);
            this.tab_MySQL.TabIndex = 5;
            this.tab_MySQL.Text = "MySQL语句";
            this.tab_MySQL.UseVisualStyleBackColor = true;
            // 
            // rich_MySQL
            // 
            this.rich_MySQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_MySQL.Location = new System.Drawing.Point(0, 0);
            this.rich_MySQL.Name = "rich_MySQL";
            this.rich_MySQL.ReadOnly = true;
            this.rich_MySQL.Size = new System.Drawing.Size(909, 147);
            this.rich_MySQL.TabIndex = 2;
            this.rich_MySQL.Text = "";
            // 
            // tab_Industrial
            // 
            this.tab_Industrial.Controls.Add(this.rich_King);
            this.tab_Industrial.ImageIndex = 8;
            this.tab_Industrial.Location = new System.Drawing.Point(4, 23);
            this.tab_Industrial.Name = "tab_Industrial";
            this.tab_Industrial.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Industrial.Size = new System.Drawing.Size(909, 147);
            this.tab_Industrial.TabIndex = 6;
            this.tab_Industrial.Text = "Industrial语句";
            this.tab_Industrial.UseVisualStyleBackColor = true;
            // 
            // rich_King
            // 
            this.rich_King.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rich_King.Location = new System.Drawing.Point(3, 3);
            this.rich_King.Name = "rich_King";
            this.rich_King.ReadOnly = true;
            this.rich_King.Size = new System.Drawing.Size(903, 141);
            this.rich_King.TabIndex = 3;
            this.rich_King.Text = "";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(917, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Navy;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(139, 22);
            this.toolStripLabel1.Text = "当前所选项SQL语句明细";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSystem,
            this.menu_ConfigParam});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(917, 25);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuSystem
            // 
            this.menuSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_New,
            this.menu_Open});
            this.menuSystem.Image = ((System.Drawing.Image)(resources.GetObject("menuSystem.Image")));
            this.menuSystem.ImageTransparentColor = System.Drawing.Color.White;
            this.menuSystem.Name = "menuSystem";
            this.menuSystem.Size = new System.Drawing.Size(75, 21);
            this.menuSystem.Text = "系统(&S)";
           
            // 
            // Menu_New
            // 
            this.Menu_New.Image = ((System.Drawing.Image)(resources.GetObject("Menu_New.Image")));
            this.Menu_New.ImageTransparentColor = System.Drawing.Color.White;
            this.Menu_New.Name = "Menu_New";
            this.Menu_New.Size = new System.Drawing.Size(189, 22);
            this.Menu_New.Text = "新建SQL存储文件(&N)";
            this.Menu_New.Click += new System.EventHandler(this.menu_New_Click);
            // 
            // menu_Open
            // 
            this.menu_Open.Image = ((System.Drawing.Image)(resources.GetObject("menu_Open.Image")));
            this.menu_Open.ImageTransparentColor = System.Drawing.Color.White;
            this.menu_Open.Name = "menu_Open";
            this.menu_Open.Size = new System.Drawing.Size(189, 22);
            this.menu_Open.Text = "打开现有文件(&O)";
            this.menu_Open.Click += new System.EventHandler(this.open_Click);
            // 
            // menu_ConfigParam
            // 
            this.menu_ConfigParam.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_ConfigParam,
            this.Tool_OwnParame});
            this.menu_ConfigParam.Name = "Menu_ConfigParam";
            this.menu_ConfigParam.Size = new System.Drawing.Size(83, 21);
            this.menu_ConfigParam.Text = "参数配置(&P)";
            // 
            // Menu_ConfigParam
            // 
            this.Menu_ConfigParam.Name = "公共参数配置ToolStripMenuItem";
            this.Menu_ConfigParam.Size = new System.Drawing.Size(148, 22);
            this.Menu_ConfigParam.Text = "公共参数配置";
            this.Menu_ConfigParam.Click += new System.EventHandler(this.btn_ConfigParam_Click);
            // 
            // Tool_OwnParame
            // 
            this.Tool_OwnParame.Name = "Tool_OwnParame";
            this.Tool_OwnParame.Size = new System.Drawing.Size(148, 22);
            this.Tool_OwnParame.Text = "当前自带参数";
            this.Tool_OwnParame.Click += new System.EventHandler(this.Btn_ConfigParam_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Contoso脚本存储文件|*.bdSql";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Contoso配置文件|*.bdargs";
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.Filter = "Contoso参数存储文件|*.bdargs";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "Contoso脚本存储文件|*.bdsql";
            // 
            // SQLManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(917, 602);
            this.Controls.Add(this.listView_SQLInfo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip_Main);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SQLManageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL语句管理器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SQLManageForm_Closing);
            this.Shown += new System.EventHandler(this.SQLManageForm_Shown);
            this.toolStrip_Main.ResumeLayout(false);
            this.toolStrip_Main.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tab_SQLList.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tab_MySQL.ResumeLayout(false);
            this.tab_Industrial.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
