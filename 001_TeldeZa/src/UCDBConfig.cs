/*
 * Provides a WinForms panel for editing one database connection setting of kind Oracle, SQL
 * Server, Access or SQLite, loading it either from a DBLinkConfig or from a DataRow and writing
 * edits back to both. Assigning DBConfigInfo or CurRow fills the fields through RefreshUI.
 * RefreshUI checks a type radio and then calls that type's handler to enable, disable or hide the
 * fields that kind does not use. UpdateData validates with JugeData, then copies the fields into
 * DBConfigInfo and, when a row is set, into CurRow. The test button validates with DBCheck, builds
 * a connection string for the chosen kind and tries to open it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Sql;
using LorlaLio.DBAccess;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace TeldeZa
{
	/// <summary>
	/// The four database-type radios sit directly on this control and so form one group; SID and
	/// SERVICE_NAME sit in panel_SID, so choosing one of them never clears the type choice.
	/// </summary>
	public class UCDBConfig : UserControl
	{
        #region 属性
        /// <summary>
        /// 数据库连接属性
        /// </summary>
        public DBLinkConfig DBConfigInfo
        {
            get { return _DBConfigInfo; }
            // The setter refills every field from the new value through RefreshUI(null), which
            // reads its members, so the value must not be null.
            set { 
                _DBConfigInfo = value;
                RefreshUI();
            }
        }

        private DataRow _DataRow = null;
        /// <summary>
        /// 当前行的数据库配置属性
        /// </summary>
        public DataRow CurRow
        {
            get { return _DataRow; }
            // Setting a row copies its columns into the fields; setting null only clears the
            // reference and leaves the fields as they were.
            set { 
                _DataRow = value;
                if (_DataRow != null) RefreshUI(_DataRow);
            }
        } 
        #endregion

        /// <summary>
        /// Holds the reason from the last failed JugeData; a passing check does not clear it, so
        /// read it only after JugeData returns false.
        /// </summary>
        public string strErrMsg = "";
        /// <summary>
        /// The constructor fills this with a new DBLinkConfig, so RefreshUI(null) has values to
        /// read before a caller assigns one.
        /// </summary>
        DBLinkConfig _DBConfigInfo;

        /// <summary>
        /// 数据连接初始化操作
        /// </summary>
        public void RefreshUI()
        {
            // Passing null picks the branch that loads from DBConfigInfo.
            RefreshUI(null);
        }

		public UCDBConfig()
		{
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            _DataRow = null;
            strErrMsg = "";

            _DBConfigInfo = new DBLinkConfig();

        }


        /// <summary>
        /// Write-only. True selects Oracle and disables the other three type radios; false enables
        /// them again but leaves the current selection as it is.
        /// </summary>
        public bool OracleModel
        {
            set {
                if (value) {
                    // If Oracle was not already checked this raises CheckedChanged, and
                    // Oracle_CheckedChanged_1 then applies the Oracle layout.
                    Oracle.Checked = true;
                    MSDE.Enabled = false;
                    Access.Enabled = false;
                    Sqlite.Enabled = false;
                }else
                {
                    MSDE.Enabled = true;
                    Access.Enabled = true;
                    Sqlite.Enabled = true;
                }
            }
        }

		#region 取消程序生成代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.OpenFileDialog fileDia;
        private System.Windows.Forms.OpenFileDialog accessFileDia;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button BrownBtn;
        private System.Windows.Forms.Button TestBtn;
        private System.Windows.Forms.Panel panel_SID;
        private System.Windows.Forms.RadioButton SID;
        private System.Windows.Forms.RadioButton SERVICE_NAME;
        private System.Windows.Forms.Label PortTitle;
        /// <summary>
        /// The type radios, DBPath, UserName and btnSelDBConfig are public, so a host form can set
        /// them directly; setting Checked on MSDE, Access or Sqlite that way runs no layout
        /// handler, since those radios handle only Click.
        /// </summary>
        public System.Windows.Forms.RadioButton Oracle;
        public System.Windows.Forms.TextBox DBPath;
        private System.Windows.Forms.Label DBPathTitle;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.RadioButton Sqlite;
        public System.Windows.Forms.RadioButton Access;
        private System.Windows.Forms.TextBox PassWord;
        public System.Windows.Forms.RadioButton MSDE;
        private System.Windows.Forms.NumericUpDown Port;
        private System.Windows.Forms.Label DBNameTitle;
        private System.Windows.Forms.Label PassWordTitle;
        private System.Windows.Forms.Label UserNameTitle;
        private System.Windows.Forms.TextBox DBName;
        public System.Windows.Forms.TextBox UserName;
        public System.Windows.Forms.Button btnSelDBConfig;

        /// <summary>
        /// Disposes the components container, which owns imageList2 and toolTip1, then lets the
        /// base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the defaults the rest of the code starts from: Oracle and SERVICE_NAME checked,
        /// Port 1521 within 1000 to 65536, the browse button hidden, and file filters *.mdb and
        /// *.db;*.bdcl that match the extensions JugeData and DBCheck accept. Oracle handles both
        /// CheckedChanged and Click; the other type radios handle only Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDBConfig));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.fileDia = new System.Windows.Forms.OpenFileDialog();
            this.accessFileDia = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.BrownBtn = new System.Windows.Forms.Button();
            this.TestBtn = new System.Windows.Forms.Button();
            this.btnSelDBConfig = new System.Windows.Forms.Button();
            this.panel_SID = new System.Windows.Forms.Panel();
            this.SID = new System.Windows.Forms.RadioButton();
            this.SERVICE_NAME = new System.Windows.Forms.RadioButton();
            this.PortTitle = new System.Windows.Forms.Label();
            this.Oracle = new System.Windows.Forms.RadioButton();
            this.DBPath = new System.Windows.Forms.TextBox();
            this.DBPathTitle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Sqlite = new System.Windows.Forms.RadioButton();
            this.Access = new System.Windows.Forms.RadioButton();
            this.PassWord = new System.Windows.Forms.TextBox();
            this.MSDE = new System.Windows.Forms.RadioButton();
            this.Port = new System.Windows.Forms.NumericUpDown();
            this.DBNameTitle = new System.Windows.Forms.Label();
            this.PassWordTitle = new System.Windows.Forms.Label();
            this.UserNameTitle = new System.Windows.Forms.Label();
            this.DBName = new System.Windows.Forms.TextBox();
            this.UserName = new System.Windows.Forms.TextBox();
            this.panel_SID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Port)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.White;
            this.imageList2.Images.SetKeyName(0, "del.bmp");
            this.imageList2.Images.SetKeyName(1, "save.bmp");
            this.imageList2.Images.SetKeyName(2, "OK2.bmp");
            this.imageList2.Images.SetKeyName(3, "单位.bmp");
            this.imageList2.Images.SetKeyName(4, "更多.bmp");
            this.imageList2.Images.SetKeyName(5, "另存.bmp");
            this.imageList2.Images.SetKeyName(6, "1.bmp");
            // 
            // fileDia
            // 
            this.fileDia.Filter = "Sqlite文件|*.db;*.bdcl";
            // 
            // accessFileDia
            // 
            this.accessFileDia.Filter = "Access文件|*.mdb";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "提醒";
            // 
            // BrownBtn
            // 
            this.BrownBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BrownBtn.Location = new System.Drawing.Point(413, 123);
            this.BrownBtn.Name = "BrownBtn";
            this.BrownBtn.Size = new System.Drawing.Size(38, 23);
            this.BrownBtn.TabIndex = 53;
            this.BrownBtn.Text = "浏览";
            this.toolTip1.SetToolTip(this.BrownBtn, "查找选择数据库文件!");
            this.BrownBtn.UseVisualStyleBackColor = true;
            this.BrownBtn.Visible = false;
            this.BrownBtn.Click += new System.EventHandler(this.BrownBtn_Click);
            // 
            // TestBtn
            // 
            this.TestBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TestBtn.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.TestBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TestBtn.ImageIndex = 4;
            this.TestBtn.ImageList = this.imageList2;
            this.TestBtn.Location = new System.Drawing.Point(246, 151);
            this.TestBtn.Name = "TestBtn";
            this.TestBtn.Size = new System.Drawing.Size(97, 23);
            this.TestBtn.TabIndex = 54;
            this.TestBtn.Text = "   测试连接";
            this.toolTip1.SetToolTip(this.TestBtn, "测试当前数据连接是否有效！");
            this.TestBtn.UseVisualStyleBackColor = true;
            this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
            // 
            // btnSelDBConfig
            // 
            this.btnSelDBConfig.FlatAppearance.BorderSize = 0;
            this.btnSelDBConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelDBConfig.ImageIndex = 6;
            this.btnSelDBConfig.ImageList = this.imageList2;
            this.btnSelDBConfig.Location = new System.Drawing.Point(235, 42);
            this.btnSelDBConfig.Name = "btnSelDBConfig";
            this.btnSelDBConfig.Size = new System.Drawing.Size(27, 23);
            this.btnSelDBConfig.TabIndex = 56;
            this.btnSelDBConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnSelDBConfig, "从数据库配置模板列表中选择");
            this.btnSelDBConfig.UseVisualStyleBackColor = true;
            this.btnSelDBConfig.Visible = false;
            this.btnSelDBConfig.Click += new System.EventHandler(this.btnSelDBConfig_Click);
            // 
            // panel_SID
            // 
            this.panel_SID.Controls.Add(this.SID);
            this.panel_SID.Controls.Add(this.SERVICE_NAME);
            this.panel_SID.Location = new System.Drawing.Point(239, 97);
            this.panel_SID.Name = "panel_SID";
            this.panel_SID.Size = new System.Drawing.Size(156, 21);
            this.panel_SID.TabIndex = 55;
            // 
            // SID
            // 
            this.SID.AutoSize = true;
            this.SID.Location = new System.Drawing.Point(102, 4);
            this.SID.Name = "SID";
            this.SID.Size = new System.Drawing.Size(41, 16);
            this.SID.TabIndex = 0;
            this.SID.Text = "SID";
            this.SID.UseVisualStyleBackColor = true;
            // 
            // SERVICE_NAME
            // 
            this.SERVICE_NAME.AutoSize = true;
            this.SERVICE_NAME.Checked = true;
            this.SERVICE_NAME.Location = new System.Drawing.Point(4, 4);
            this.SERVICE_NAME.Name = "SERVICE_NAME";
            this.SERVICE_NAME.Size = new System.Drawing.Size(95, 16);
            this.SERVICE_NAME.TabIndex = 0;
            this.SERVICE_NAME.TabStop = true;
            this.SERVICE_NAME.Text = "SERVICE_NAME";
            this.SERVICE_NAME.UseVisualStyleBackColor = true;
            // 
            // PortTitle
            // 
            this.PortTitle.AutoSize = true;
            this.PortTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PortTitle.ForeColor = System.Drawing.Color.Navy;
            this.PortTitle.Location = new System.Drawing.Point(31, 154);
            this.PortTitle.Name = "PortTitle";
            this.PortTitle.Size = new System.Drawing.Size(65, 12);
            this.PortTitle.TabIndex = 43;
            this.PortTitle.Text = "端口设置：";
            // 
            // Oracle
            // 
            this.Oracle.AutoSize = true;
            this.Oracle.Checked = true;
            this.Oracle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Oracle.Location = new System.Drawing.Point(133, 18);
            this.Oracle.Name = "Oracle";
            this.Oracle.Size = new System.Drawing.Size(59, 16);
            this.Oracle.TabIndex = 49;
            this.Oracle.TabStop = true;
            this.Oracle.Text = "Oracle";
            this.Oracle.UseVisualStyleBackColor = true;
            this.Oracle.CheckedChanged += new System.EventHandler(this.Oracle_CheckedChanged_1);
            this.Oracle.Click += new System.EventHandler(this.Oracle_CheckedChanged);
            // 
            // DBPath
            // 
            this.DBPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBPath.Location = new System.Drawing.Point(133, 124);
            this.DBPath.Name = "DBPath";
            this.DBPath.Size = new System.Drawing.Size(279, 21);
            this.DBPath.TabIndex = 47;
            // 
            // DBPathTitle
            // 
            this.DBPathTitle.AutoSize = true;
            this.DBPathTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBPathTitle.ForeColor = System.Drawing.Color.Navy;
            this.DBPathTitle.Location = new System.Drawing.Point(31, 127);
            this.DBPathTitle.Name = "DBPathTitle";
            this.DBPathTitle.Size = new System.Drawing.Size(77, 12);
            this.DBPathTitle.TabIndex = 41;
            this.DBPathTitle.Text = "数据库地址：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(31, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 42;
            this.label4.Text = "数据库类型：";
            // 
            // Sqlite
            // 
            this.Sqlite.AutoSize = true;
            this.Sqlite.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Sqlite.Location = new System.Drawing.Point(352, 18);
            this.Sqlite.Name = "Sqlite";
            this.Sqlite.Size = new System.Drawing.Size(59, 16);
            this.Sqlite.TabIndex = 50;
            this.Sqlite.Text = "Sqlite";
            this.Sqlite.UseVisualStyleBackColor = true;
            this.Sqlite.Click += new System.EventHandler(this.Sqlite_CheckedChanged);
            // 
            // Access
            // 
            this.Access.AutoSize = true;
            this.Access.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Access.Location = new System.Drawing.Point(286, 18);
            this.Access.Name = "Access";
            this.Access.Size = new System.Drawing.Size(59, 16);
            this.Access.TabIndex = 51;
            this.Access.Text = "Access";
            this.Access.UseVisualStyleBackColor = true;
            this.Access.Click += new System.EventHandler(this.Access_CheckedChanged);
            // 
            // PassWord
            // 
            this.PassWord.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PassWord.Location = new System.Drawing.Point(133, 70);
            this.PassWord.Name = "PassWord";
            this.PassWord.PasswordChar = '*';
            this.PassWord.Size = new System.Drawing.Size(100, 21);
            this.PassWord.TabIndex = 45;
            // 
            // MSDE
            // 
            this.MSDE.AutoSize = true;
            this.MSDE.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MSDE.Location = new System.Drawing.Point(199, 18);
            this.MSDE.Name = "MSDE";
            this.MSDE.Size = new System.Drawing.Size(83, 16);
            this.MSDE.TabIndex = 52;
            this.MSDE.Text = "SQLServer ";
            this.MSDE.UseVisualStyleBackColor = true;
            this.MSDE.Click += new System.EventHandler(this.MSDE_CheckedChanged);
            // 
            // Port
            // 
            this.Port.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Port.Location = new System.Drawing.Point(133, 151);
            this.Port.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.Port.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.Port.Name = "Port";
            this.Port.Size = new System.Drawing.Size(100, 21);
            this.Port.TabIndex = 48;
            this.Port.Value = new decimal(new int[] {
            1521,
            0,
            0,
            0});
            // 
            // DBNameTitle
            // 
            this.DBNameTitle.AutoSize = true;
            this.DBNameTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBNameTitle.ForeColor = System.Drawing.Color.Navy;
            this.DBNameTitle.Location = new System.Drawing.Point(31, 100);
            this.DBNameTitle.Name = "DBNameTitle";
            this.DBNameTitle.Size = new System.Drawing.Size(77, 12);
            this.DBNameTitle.TabIndex = 40;
            this.DBNameTitle.Text = "数据库名称：";
            // 
            // PassWordTitle
            // 
            this.PassWordTitle.AutoSize = true;
            this.PassWordTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PassWordTitle.ForeColor = System.Drawing.Color.Navy;
            this.PassWordTitle.Location = new System.Drawing.Point(31, 73);
            this.PassWordTitle.Name = "PassWordTitle";
            this.PassWordTitle.Size = new System.Drawing.Size(65, 12);
            this.PassWordTitle.TabIndex = 39;
            this.PassWordTitle.Text = "登录密码：";
            // 
            // UserNameTitle
            // 
            this.UserNameTitle.AutoSize = true;
            this.UserNameTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserNameTitle.ForeColor = System.Drawing.Color.Navy;
            this.UserNameTitle.Location = new System.Drawing.Point(31, 46);
            this.UserNameTitle.Name = "UserNameTitle";
            this.UserNameTitle.Size = new System.Drawing.Size(77, 12);
            this.UserNameTitle.TabIndex = 38;
            this.UserNameTitle.Text = "登录用户名：";
            // 
            // DBName
            // 
            this.DBName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBName.Location = new System.Drawing.Point(133, 97);
            this.DBName.Name = "DBName";
            this.DBName.Size = new System.Drawing.Size(100, 21);
            this.DBName.TabIndex = 46;
            // 
            // UserName
            // 
            this.UserName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserName.Location = new System.Drawing.Point(133, 43);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(100, 21);
            this.UserName.TabIndex = 44;
            // 
            // UCDBConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnSelDBConfig);
            this.Controls.Add(this.panel_SID);
            this.Controls.Add(this.PortTitle);
            this.Controls.Add(this.BrownBtn);
            this.Controls.Add(this.Oracle);
            this.Controls.Add(this.DBPath);
            this.Controls.Add(this.DBPathTitle);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Sqlite);
            this.Controls.Add(this.Access);
            this.Controls.Add(this.PassWord);
            this.Controls.Add(this.MSDE);
            this.Controls.Add(this.Port);
            this.Controls.Add(this.DBNameTitle);
            this.Controls.Add(this.PassWordTitle);
            this.Controls.Add(this.TestBtn);
            this.Controls.Add(this.UserNameTitle);
            this.Controls.Add(this.DBName);
            this.Controls.Add(this.UserName);
            this.Name = "UCDBConfig";
            this.Size = new System.Drawing.Size(487, 207);
            this.panel_SID.ResumeLayout(false);
            this.panel_SID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Lays out the fields for Oracle: user, database name and port enabled, browse hidden, and
        /// the SID/SERVICE_NAME choice shown, since GetOraConnString uses it. Unlike the other
        /// three layouts it leaves DBPathTitle's text as it is.
        /// </summary>
        private void Oracle_CheckedChanged(object sender, EventArgs e)
        {
            UserName.Enabled = true;
            UserNameTitle.Enabled = true;
            DBName.Enabled = true;
            DBNameTitle.Enabled = true;
            BrownBtn.Visible = false;
            Port.Enabled = true;
            PortTitle.Enabled = true;
            panel_SID.Visible = true;
        }

        /// <summary>
        /// SQL Server uses server, user, password and database name but no port field, because
        /// GetSQLServerConnString has no port part.
        /// </summary>
        private void MSDE_CheckedChanged(object sender, EventArgs e)
        {
            UserName.Enabled = true;
            UserNameTitle.Enabled = true;
            DBName.Enabled = true;
            DBNameTitle.Enabled = true;
            BrownBtn.Visible = false;
            Port.Enabled = false;
            PortTitle.Enabled = false;
            DBPathTitle.Text = "数据库地址：";
            panel_SID.Visible = false;
        }

        /// <summary>
        /// Access and SQLite are file based: only the path, the browse button and the password stay
        /// usable, since their connection strings use only DBPath and PassWord.
        /// </summary>
        private void Access_CheckedChanged(object sender, EventArgs e)
        {
            UserName.Enabled = false;
            UserNameTitle.Enabled = false;
            DBName.Enabled = false;
            DBNameTitle.Enabled = false;
            BrownBtn.Visible = true;
            Port.Enabled = false;
            PortTitle.Enabled = false;
            DBPathTitle.Text = "数据库地址：";
            panel_SID.Visible = false;
        }

        /// <summary>
        /// Same layout as Access; BrownBtn_Click then opens the SQLite dialog instead of the Access
        /// one.
        /// </summary>
        private void Sqlite_CheckedChanged(object sender, EventArgs e)
        {
            UserName.Enabled = false;
            UserNameTitle.Enabled = false;
            DBName.Enabled = false;
            DBNameTitle.Enabled = false;
            BrownBtn.Visible = true;
            Port.Enabled = false;
            PortTitle.Enabled = false;
            DBPathTitle.Text = "数据库地址：";
            panel_SID.Visible = false;
        }

        /// <summary>
        /// Checks Oracle first so a layout is always applied, then RefreshUI(null) replaces it with
        /// the kind held in DBConfigInfo; a kind that matches no case keeps Oracle.
        /// </summary>
        private void UCDBConfig_Load(object sender, EventArgs e)
        {
            Oracle.Checked = true;
            Oracle_CheckedChanged(null, null);

            RefreshUI();
        }

        /// <summary>
        /// 数据校验
        /// </summary>
        /// <returns></returns>
        public bool JugeData()
        {
            // Checks run in this order and stop at the first failure. An empty path fails for
            // every kind; Access and SQLite then check only the extension, while Oracle and SQL
            // Server require user name, password and database name in turn.
            if (DBPath.Text == "") {
                strErrMsg = "数据库路径不能为空！";
                return false;
            }
            else if (Access.Checked)
            {
                string cfile = DBPath.Text;
                // The extension is taken from the last dot, so "C:\data\a.mdb" gives ".mdb", a
                // path with no dot fails here, and "C:\v1.0\file" gives ".0\file" and fails below.
                int n = cfile.LastIndexOf('.');
                if (n == -1) {
                    strErrMsg = "请选择正确的文件路径！";
                    return false;
                }
                
                string ext = cfile.Substring(n, cfile.Length - n);
                // The comparison is exact and case sensitive, so "A.MDB" is rejected.
                if (ext != ".mdb") {
                    strErrMsg = "请选择正确的文件路径！";
                    return false;
                }
            }
            else if (Sqlite.Checked)
            {
                string cfile = DBPath.Text;
                int n = cfile.LastIndexOf('.');
                if (n == -1)
                {
                    strErrMsg = "请选择正确的文件路径！";
                    return false;
                }

                string ext = cfile.Substring(n, cfile.Length - n);
                // Both extensions listed in fileDia's filter are accepted.
                if (ext != ".db" && ext != ".bdcl")
                {
                    strErrMsg = "请选择正确的文件路径！";
                    return false;
                }
            }
            else if (UserName.Text == "") {
                // Focus goes to the first empty field so the user can type straight into it.
                UserName.Focus();
                strErrMsg = "用户名不能为空！";
                return false;
            }
            else if (PassWord.Text == "") {
                strErrMsg = "密码不能为空！";
                PassWord.Focus();
                return false;
            }
            else if (DBName.Text == "") {
                strErrMsg = "数据库名不能为空！";
                DBName.Focus();
                return false;
            }

            return true;
        }

        #region 数据库连接配置相关

        /// <summary>
        /// Builds the Oracle string and asks DBAccess to open it; the result of OpenConnection is
        /// the test result, and anything thrown here reaches the catch in TestBtn_Click.
        /// </summary>
        private bool TestOracleDB()
        {
            string connstr = GetOraConnString();
            LorlaLio.DBAccess.DBAccess dblink = new LorlaLio.DBAccess.DBAccess(DBKind.Oracle, connstr);
            bool isOpen = dblink.OpenConnection();
            dblink.CloseConnection();
            return isOpen;
        }

        /// <summary>
        /// Opens a SqlConnection once and treats any exception as failure. The finally block closes
        /// and disposes the connection on both paths, including after the return inside catch.
        /// </summary>
        private bool TestSQLServerDB()
        {
            string connstr = GetSQLServerConnString();
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = connstr;
            try
            {
                conn.Open();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Tries two OLE DB providers in turn: Jet 4.0 first and, only if that open throws, ACE
        /// 14.0 with the same path and password.
        /// </summary>
        private bool TestMDBDB()
        {
            string connstr = GetAccessConnString();
            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = connstr;
            string oldmsg = "";
            try
            {
                conn.Open();
                // Returning here still runs the finally block, so the open connection is closed
                // before the caller sees true.
                return true;
            }
            catch (Exception ex)
            {
                oldmsg = ex.Message;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // A fresh OleDbConnection is made because the first one was disposed in the finally
            // block.
            connstr = GetAccessConnString2();
            conn = new OleDbConnection();
            conn.ConnectionString = connstr;
            try
            {
                conn.Open();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return true;
        }


        private bool TestSQLiteDB()
        {
            // DBAccess creates a missing SQLite file, so a missing file is a failed test.
            if (!System.IO.File.Exists(DBPath.Text)) return false;
            string connstr = GetSQLiteConnString();
            LorlaLio.DBAccess.DBAccess dblink = new LorlaLio.DBAccess.DBAccess(DBKind.SQLite, connstr);
            return dblink.OpenConnection();
        }


        /// <summary>
        /// Builds an Oracle descriptor from the fields. With host "dbhost", port 1521, SERVICE_NAME
        /// checked, database "orcl", user "u" and password "p" it yields Data
        /// Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=orcl)));User
        /// Id=u;Password=p;
        /// </summary>
        private string GetOraConnString()
        {
            string connstr = "";

            //ip连接方式
            connstr = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
            connstr += DBPath.Text;
            connstr += ")(PORT=";
            connstr += Port.Value.ToString();
            // These three parentheses close PORT, ADDRESS and ADDRESS_LIST; the three after the
            // name close the SID or SERVICE_NAME entry, CONNECT_DATA and DESCRIPTION.
            connstr += ")))";
            // With SID checked the database name goes into a SID entry; otherwise it goes into a
            // SERVICE_NAME entry.
            if (SID.Checked)
            {
                connstr += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
            }
            else {
                connstr += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
            }
            connstr += DBName.Text;
            connstr += ")));User Id=";
            connstr += UserName.Text;
            connstr += ";Password=";
            connstr += PassWord.Text;
            connstr += ";";

            return connstr;
        }

        /// <summary>
        /// Jet 4.0 string for .mdb files; the password, possibly empty, goes into the database
        /// password property.
        /// </summary>
        private string GetAccessConnString()
        {
            string connstr = "";
            connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            connstr += DBPath.Text;
            connstr += ";Persist Security Info=False;Jet OLEDB:Database Password=";
            connstr += PassWord.Text;
            return connstr;
        }

        /// <summary>
        /// Same as GetAccessConnString except for the ACE 14.0 provider, used as TestMDBDB's
        /// fallback.
        /// </summary>
        private string GetAccessConnString2()
        {
            string connstr = "";
            connstr = "Provider=Microsoft.ACE.OLEDB.14.0;Data Source=";
            connstr += DBPath.Text;
            connstr += ";Persist Security Info=False;Jet OLEDB:Database Password=";
            connstr += PassWord.Text;
            return connstr;
        }

        /// <summary>
        /// This is not an ADO.NET connection string but the form that DBAccess takes for SQLite.
        /// It is the path alone, or "path|password" when a password is given, for example
        /// "C:\data\a.db|pw".
        /// </summary>
        private string GetSQLiteConnString()
        {
            string connstr = "";
            connstr = DBPath.Text;
            if (!string.IsNullOrEmpty(PassWord.Text))
            {
                connstr += "|" + PassWord.Text;
            }
            return connstr;
        }

        /// <summary>
        /// SQL Server string with an SQL login; DBPath is the server name and no port is added. For
        /// server "srv", user "u", password "p" and database "d" it gives
        /// Server=srv;uid=u;pwd=p;database=d
        /// </summary>
        private string GetSQLServerConnString()
        {
            string connstr = "";
            connstr += "Server=";
            connstr += DBPath.Text;
            connstr += ";uid=";
            connstr += UserName.Text;
            connstr += ";pwd=";
            connstr += PassWord.Text;
            connstr += ";database=";
            connstr += DBName.Text;
            return connstr;
        }

        #endregion
               

        private void TestBtn_Click(object sender, EventArgs e)
        {
            // DBCheck shows its own message, so a failed check just returns.
            if (!DBCheck()) return;

            bool issucess = false;
            try
            {
                // The type radios form one group, so at most one of these tests runs; with none
                // checked the result stays false and failure is reported.
                if (Oracle.Checked)
                {
                    issucess = TestOracleDB();
                    
                }
                if (MSDE.Checked)
                {
                    issucess = TestSQLServerDB();
                }
                if (Access.Checked)
                {
                    issucess = TestMDBDB();
                }
                if (Sqlite.Checked)
                {
                    issucess = TestSQLiteDB();
                }

                if (issucess)
                {
                    MyMethod.ShowMessage("连接成功！");
                }
                else
                {
                    MyMethod.ShowMessage("连接失败！");
                }
            }
            catch (Exception ex) {
                // Exceptions from a test, such as the Oracle one which has no catch of its own,
                // are shown with their message after the failure text.
                MyMethod.ShowMessage("连接失败！"+ex.Message);
            }
        }

        /// <summary>
        /// Applies the same rules in the same order as JugeData but shows the message at once
        /// instead of storing it in strErrMsg, so a rule changed in one should be changed in the
        /// other.
        /// </summary>
        private bool DBCheck()
        {
            if (DBPath.Text == "")
            {
                MyMethod.ShowMessage("数据库地址不能为空！");
                return false;
            }
            else if (Access.Checked)
            {
                string cfile = DBPath.Text;
                int n = cfile.LastIndexOf('.');
                if (n == -1) {
                    MyMethod.ShowMessage("请选择合适的Access数据库！");
                    return false;
                }
                
                string ext = cfile.Substring(n, cfile.Length - n);
                if (ext != ".mdb") {
                    MyMethod.ShowMessage("请选择合适的Access数据库！");
                    return false;
                }
            }
            else if (Sqlite.Checked)
            {
                string cfile = DBPath.Text;
                int n = cfile.LastIndexOf('.');
                if (n == -1)
                {
                    MyMethod.ShowMessage("请选择合适的Sqlite数据库！");
                    return false;
                }

                string ext = cfile.Substring(n, cfile.Length - n);
                if (ext != ".db" && ext != ".bdcl")
                {
                    MyMethod.ShowMessage("请选择合适的Sqlite数据库！");
                    return false;
                }
            }
            else if (UserName.Text == "")
            {
                MyMethod.ShowMessage("数据库登录名不能为空，请输入！");
                UserName.Focus();
                return false;
            }
            else if (PassWord.Text == "")
            {
                MyMethod.ShowMessage("数据库密码不能为空，请输入！");
                PassWord.Focus();
                return false;
            }
            else if (DBName.Text == "")
            {
                MyMethod.ShowMessage("数据库名称不能为空，请输入！");
                DBName.Focus ();
                return false;
            }

            return true;
      
        }

        private void BrownBtn_Click(object sender, EventArgs e)
        {
            string cfile = "";
            // Cancelling a dialog returns before DBPath is touched. The button is shown only by
            // the Access and SQLite layouts, so one of the two branches normally runs.
            if (Access.Checked)
            {
                if (accessFileDia.ShowDialog() != DialogResult.OK) return;
                cfile = accessFileDia.FileName;
            }
            if (Sqlite.Checked) {
                if (fileDia.ShowDialog() != DialogResult.OK) return;
                cfile = fileDia.FileName;
            }

            this.DBPath.Text = cfile;
        }

        #region 界面与数据更新

        /// <summary>
        /// 刷新数据库连接属性
        /// </summary>
        void RefreshUI(DataRow row)
        {
            // null loads from DBConfigInfo; any other value loads from CurRow, so the row argument
            // only picks the branch.
            if (row == null)
            {
                // Setting Checked raises a handler only for Oracle, so each case calls its layout
                // handler itself. Several kinds map to one radio, e.g. ODBC shows as Oracle and
                // OLEDB as Access; an unmatched kind leaves the current type and layout.
                switch (DBConfigInfo.CurDBKind)
                {
                    case DBKind.Oracle:
                    case DBKind.OracleDisUserClient:
                    case DBKind.ODBC:
                        Oracle.Checked = true;
                        Oracle_CheckedChanged(null, null);
                        break;
                    case DBKind.SQLServer:
                        MSDE.Checked = true;
                        MSDE_CheckedChanged(null, null);
                        break;
                    case DBKind.OLEDB:
                    case DBKind.Access:
                        Access.Checked = true;
                        Access_CheckedChanged(null, null);
                        break;
                    case DBKind.SQLite:
                        Sqlite.Checked = true;
                        Sqlite_CheckedChanged(null, null);
                        break;
                    default:
                        break;
                }

                UserName.Text = DBConfigInfo.DBUserName;
                PassWord.Text = DBConfigInfo.DBUserPwd;

                DBName.Text = DBConfigInfo.DBDataBaseName;
                DBPath.Text = DBConfigInfo.DBIPPath;
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside 1000 to
                // 65536, so a stored port must be in that range.
                Port.Value = DBConfigInfo.Port;
                // Any mode other than SERVICE_NAME shows as SID.
                if (DBConfigInfo.LinkMode == DBLinkConfig.OracleDBLinkMode.SERVICE_NAME)
                {
                    SERVICE_NAME.Checked = true;
                }
                else {
                    SID.Checked = true;
                }
            }
            else
            {
                if (CurRow == null) return;
                string DbType = CurRow["DbType"].ToString();
                // The type text is matched without regard to case, for example "SQLServer" selects
                // SQL Server; other text leaves the type unchanged.
                switch (DbType.ToLower())
                { 
                    case "oracle":
                        Oracle.Checked = true;
                        Oracle_CheckedChanged(null, null);
                        break;
                    case "access":
                        Access.Checked = true;
                        Access_CheckedChanged(null, null);
                        break;
                    case "sqlserver":
                        MSDE.Checked = true;
                        MSDE_CheckedChanged(null, null);
                        break;
                    case "sqlite":
                        Sqlite.Checked = true;
                        Sqlite_CheckedChanged(null, null);
                        break;
                   
                }

                UserName.Text = CurRow["DbUserName"].ToString();
                PassWord.Text = CurRow["DbUserPwd"].ToString();
                
                DBName.Text = CurRow["DbDataBaseName"].ToString();
                DBPath.Text = CurRow["DbIPPath"].ToString();
                // DbType is reused to hold the port text; an empty or DBNull port keeps the
                // current value, while non-numeric text makes decimal.Parse throw.
                DbType = CurRow["Port"].ToString();
                if (!string.IsNullOrEmpty(DbType))
                {
                    Port.Value = decimal.Parse(DbType);
                }
                
                DbType = CurRow["SID"].ToString();
                // Only "0" means SERVICE_NAME, matching the 0 that UpdateRow writes; 1 and any
                // other value select SID.
                if (DbType == "0")
                {
                    SERVICE_NAME.Checked = true;
                }
                else {
                    SID.Checked = true;
                }

                
            }
        }

        /// <summary>
        /// 获取数据库连接信息
        /// </summary>
        void UpdateDBConfigInfo()
        {
            // Saving narrows the kind. Every Oracle-like kind becomes Oracle and both Access
            // kinds become Access, so a later load can differ from what was first loaded.
            if (Oracle.Checked)
            {
                DBConfigInfo.CurDBKind = DBKind.Oracle;
            }
            else if (MSDE.Checked)
            {
                DBConfigInfo.CurDBKind = DBKind.SQLServer;
            }
            else if (Access.Checked)
            {
                DBConfigInfo.CurDBKind = DBKind.Access;
            }
            else {
                // SQLite is the fallback, reached when none of the other three radios is checked.
                DBConfigInfo.CurDBKind = DBKind.SQLite;
            }

            DBConfigInfo.DBUserName = UserName.Text;
            DBConfigInfo.DBUserPwd = PassWord.Text;
            DBConfigInfo.DBDataBaseName = DBName.Text;
            DBConfigInfo.DBIPPath = DBPath.Text;
            // Port is bounded by its control to 1000 to 65536, so the cast cannot overflow int.
            DBConfigInfo.Port = (int)Port.Value;

            if (SERVICE_NAME.Checked) {
                DBConfigInfo.LinkMode = DBLinkConfig.OracleDBLinkMode.SERVICE_NAME;
            }else{
                DBConfigInfo.LinkMode = DBLinkConfig.OracleDBLinkMode.SID;
            }  
        }

        /// <summary>
        /// 获取数据库连接信息
        /// </summary>
        void UpdateRow()
        {
            // Without a row only DBConfigInfo is updated. Type names are written in lower case,
            // the same text RefreshUI's row branch matches.
            if (CurRow == null) return;
            if (Oracle.Checked)
            {
                CurRow["DbType"] = "oracle";
            }
            else if (MSDE.Checked)
            {
                CurRow["DbType"] = "sqlserver";
            }
            else if (Access.Checked)
            {
                CurRow["DbType"] = "access";
            }
            else {
                CurRow["DbType"] = "sqlite";
            }

            CurRow["DbUserName"] = UserName.Text;
            CurRow["DbUserPwd"] = PassWord.Text;
            CurRow["DbDataBaseName"] = DBName.Text;
            CurRow["DbIPPath"] = DBPath.Text;
            // The port is stored from the control's decimal value; RefreshUI reads it back through
            // ToString and decimal.Parse.
            CurRow["Port"] = Port.Value;

            if (SERVICE_NAME.Checked)
            {
                // 0 and 1 are the flags RefreshUI reads back from the SID column.
                CurRow["SID"] = 0;
            }
            else
            {
                CurRow["SID"] = 1;
            } 
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateData()
        {
            // Nothing is written when validation fails and the reason is left in strErrMsg;
            // otherwise DBConfigInfo is written before the row.
            if (!JugeData()) return;
            UpdateDBConfigInfo();
            UpdateRow();
        }

        /// <summary>
        /// 从界面更新数据
        /// </summary>
        private void ConfirmBtn_Click(object sender, EventArgs e)
        {
            // Like UpdateData but updates DBConfigInfo only, never CurRow.
            if (!JugeData()) return;
            UpdateDBConfigInfo();
        }

        #endregion

        private void UCDBConfig_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void Oracle_CheckedChanged_1(object sender, EventArgs e)
        {
            // CheckedChanged also fires when Oracle becomes unchecked, so the layout is applied
            // only on the change to checked; code that sets Oracle.Checked gets the Oracle layout
            // this way.
            if (Oracle.Checked)
            {
                Oracle_CheckedChanged(null, null);
            }
        }

        private void btnSelDBConfig_Click(object sender, EventArgs e)
        {
        }
	}
}
