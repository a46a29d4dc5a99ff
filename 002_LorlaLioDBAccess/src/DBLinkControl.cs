/*
 * A WinForms user control for editing and testing one database connection profile. Radio buttons
 * select Oracle, MSDE, MySQL, Access, SQLite or a file database. Init loads a DBConfigStruct into
 * the fields, and the per-type handlers enable or hide the inputs that type needs. CheckUserInput
 * should run before GetDBConfigStruct, which writes the fields back into the same object passed to
 * Init. The test button validates the fields and then dispatches to a per-type Test method, which
 * builds a connection string from the current field values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace LorlaLio.DBAccess
{
	/// <summary>
	///  数据连接串管理用户控制窗体
	/// </summary>
	public class DBLinkControl : UserControl
	{
        /// <summary>
        /// Panel1 of the split container holds only the link-identifier box, so hiding it also
        /// removes the rule in CheckUserInput that the identifier must not be empty.
        /// </summary>
        public bool DBNameVisible
        {
            get
            {
                return !this.splitContainer1.Panel1Collapsed;
            }
            set
            {
                this.splitContainer1.Panel1Collapsed = !value;
            }
        }

        /// <summary>
        /// Creates the control without a profile; GetDBConfigStruct later creates one if Init was
        /// never given a non-null object.
        /// </summary>
        public DBLinkControl()
		{
			m_DBConfigStruct = null;
			components = null;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="c_DBConfigStruct"></param>
		public void Init(DBConfigStruct c_DBConfigStruct)
		{
			// A null argument leaves the fields and the stored profile untouched.
			if (c_DBConfigStruct == null)
				return;
			m_DBConfigStruct = c_DBConfigStruct;

			string dbType = c_DBConfigStruct.dbtype;
			// Matching is case-insensitive. Any unknown value matches no branch, so the current
			// radio selection and field states stay. dbtype must not be null, since ToLower is
			// called on it.
			if (dbType.ToLower() == "oracle")
			{
				// The radio buttons are wired to Click, and setting Checked in code does not raise
				// Click, so each branch calls the matching handler itself to update field states.
				Oracle.Checked = true;
				Oracle_Checked(null, null);
			}
			if (dbType.ToLower() == "msde")
			{
				MSDE.Checked = true;
				MSDE_Checked(null, null);
			}
			if (dbType.ToLower() == "access")
			{
				Access.Checked = true;
				Access_Checked(null, null);
			}
            if (dbType.ToLower() == "sqlite")
            {
                SQLite.Checked = true;
                SQLite_Checked(null, null);
            }
            if (dbType.ToLower() == "filedb")
            {
                FileDb.Checked = true;
                FileDb_Checked(null, null);
            }
            if (dbType.ToLower() == "mysql")
            {
                MySql.Checked = true;
                // MySQL shares the MSDE field layout: user and database name are enabled, and the
                // port and Oracle-only controls are turned off.
                MSDE_Checked(null, null);
            }

            tb_TempName.Text = c_DBConfigStruct.TempleateName;
			UserName.Text = c_DBConfigStruct.DBUser;
			PassWord.Text = c_DBConfigStruct.DBPass;
			DBName.Text = c_DBConfigStruct.DBName;
			DBPath.Text = c_DBConfigStruct.DBIP;
			if (!string.IsNullOrEmpty(c_DBConfigStruct.Port))
			{
				// Port is a NumericUpDown limited to 1000–65536, so a value outside that range
				// throws, and a non-numeric string makes Convert.ToInt32 throw.
				Port.Value = Convert.ToInt32(c_DBConfigStruct.Port);
			}
			// This runs after the field copy so that panel_SID visibility depends only on the
			// stored type. Earlier handler calls may already have set it.
			if (dbType.ToLower() == "oracle")
			{
				panel_SID.Visible = true;
				if (c_DBConfigStruct.OracleUserServerName)
				{
					// Setting Checked raises CheckedChanged, which switches the address label to
					// local-service-name mode and disables port and database name.
					this.LocalServerName.Checked = true;
				}
				// SID is stored as "1" for SID mode and anything else for service-name mode,
				// matching what GetDBConfigStruct writes. For an Oracle profile it must not be
				// null.
				if(c_DBConfigStruct.SID.Equals("1"))
				{
					this.SID.Checked = true;
				}
				else
				{
					this.SERVICE_NAME.Checked = true;
				}
				this.text_WebPath.Text = c_DBConfigStruct.WebDBAccessPath;
			}
			else
			{
				panel_SID.Visible = false;
			}	
		}
		#region 设置状态

		/// <summary>
		/// Enables the network fields and shows the Oracle-only controls: local service name
		/// checkbox, SID/SERVICE_NAME choice and backup web service row.
		/// </summary>
		private void Oracle_Checked(object sender, System.EventArgs e)
		{
			UserName.Enabled = true;
			UserNameTitle.Enabled = true;

			DBName.Enabled = true;
			DBNameTitle.Enabled = true;

			BrownBtn.Visible = false;
			Port.Enabled = true;
			PortTitle.Enabled = true;
			LocalServerName.Visible = true;
            
            // Reapplies the checkbox's current state so that the port, database name and address
            // label match the service-name mode after switching back to Oracle.
            LocalServerName_checkChanged(null, null);
			if(string.IsNullOrEmpty(Convert.ToString(Port.Value)))
			{
				Port.Value=1521;
			}
			label_WebPath.Visible = true;
			text_WebPath.Visible = true;
			btn_TestWebPath.Visible = true;
			panel_SID.Visible = true;
		}

		/// <summary>
		/// Access is file-based, so credentials and port are disabled and the browse button is
		/// shown. The password box stays enabled because the connection string passes it as the
		/// database password.
		/// </summary>
		private void Access_Checked(object sender, System.EventArgs e)
		{
			UserName.Enabled = false;
			UserNameTitle.Enabled = false;

			DBName.Enabled = false;
			DBNameTitle.Enabled = false;

			BrownBtn.Visible = true;
			Port.Enabled = false;
			PortTitle.Enabled = false;
			LocalServerName.Visible = false;
            DBPathTitle.Text = "数据库地址：";

			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
			panel_SID.Visible = false;
		}

        /// <summary>
        /// SQLite uses the same layout as Access. The password box stays enabled because TestSQLite
        /// appends a non-empty password to the path.
        /// </summary>
        private void SQLite_Checked(object sender, System.EventArgs e)
        {
            UserName.Enabled = false;
            UserNameTitle.Enabled = false;

            DBName.Enabled = false;
            DBNameTitle.Enabled = false;

            BrownBtn.Visible = true;
            Port.Enabled = false;
            PortTitle.Enabled = false;
            LocalServerName.Visible = false;
            DBPathTitle.Text = "数据库地址：";

            panel_SID.Visible = false;
            label_WebPath.Visible = false;
            text_WebPath.Visible = false;
            btn_TestWebPath.Visible = false;
        }

        /// <summary>
        /// Server login is needed but the port is not, because the SQL Server connection string
        /// contains no port.
        /// </summary>
        private void MSDE_Checked(object sender, System.EventArgs e)
		{
			UserName.Enabled = true;
			UserNameTitle.Enabled = true;

			DBName.Enabled = true;
			DBNameTitle.Enabled = true;

			BrownBtn.Visible = false;
			Port.Enabled = false;
			PortTitle.Enabled = false;
			LocalServerName.Visible = false;
            DBPathTitle.Text = "数据库地址：";

			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
			panel_SID.Visible = false;
		}

        /// <summary>
        /// Spreadsheet or XML files need only a path and an optional password, so the same file
        /// layout is used as for Access.
        /// </summary>
        private void FileDb_Checked(object sender, System.EventArgs e)
        {
            UserName.Enabled = false;
            UserNameTitle.Enabled = false;

            DBName.Enabled = false;
            DBNameTitle.Enabled = false;

            BrownBtn.Visible = true;
            Port.Enabled = false;
            PortTitle.Enabled = false;
            LocalServerName.Visible = false;
            DBPathTitle.Text = "数据库地址：";

            label_WebPath.Visible = false;
            text_WebPath.Visible = false;
            btn_TestWebPath.Visible = false;
            panel_SID.Visible = false;
        }

        #endregion

        private void BrownBtn_Click(object sender, System.EventArgs e)
		{
            string filename = "";
            // Access and SQLite use separate dialogs with their own filters, and FileDb uses a
            // third dialog. For any other type, filename stays "" and the address box is cleared.
            if (Access.Checked)
            {
                // Cancelling the dialog returns early so the existing path is kept.
                if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                filename = OpenFileDialog1.FileName;
            } 
            if(SQLite.Checked)
            {
                if (OpenFileDialog2.ShowDialog() != DialogResult.OK)
                    return;
                filename = OpenFileDialog2.FileName;
            }
            if (FileDb.Checked)
            {
                if (OpenFileDialog3.ShowDialog() != DialogResult.OK)
                    return;
                filename = OpenFileDialog3.FileName;
            }
            DBPath.Text = filename;
        }

		/// <summary>
		/// 检查输入是否正确
		/// </summary>
		/// <returns></returns>
		public bool CheckUserInput()
		{
            if (tb_TempName.Text == "" && DBNameVisible)
            {
                ShowMessage("链接标识不能为空！");
                return false;
            }

            if (DBPath.Text == "")
            {
                ShowMessage("数据库地址不能为空！");
                return false;
            }

            if (Access.Checked)
            {
                string sFileName = DBPath.Text;
                int pos = sFileName.LastIndexOf('.');
                if (pos == -1)
                {
                    ShowMessage("请选择合适的Access数据库！");
                    return false;
                }
                // The extension runs from the last dot to the end. For "D:\data\x.accdb" the last
                // dot is the one before "accdb", so sExtention is ".accdb".
                string sExtention = sFileName.Substring(pos, sFileName.Length - pos);
                if (sExtention != ".mdb" && sExtention != ".accdb")
                {
                    ShowMessage("请选择合适的Access数据库！");
                    return false;
                }

            }
            else if (SQLite.Checked)
            {
                string sFileName = DBPath.Text;
                int pos = sFileName.LastIndexOf('.');
                if (pos == -1)
                {
                    ShowMessage("请选择合适的SQLite数据库！");
                    return false;
                }
                string sExtention = sFileName.Substring(pos, sFileName.Length - pos);
                if (sExtention != ".db")
                {
                    ShowMessage("请选择合适的SQLite数据库！");
                    return false;
                }
            }
            else if (!FileDb.Checked) //非access数据库
            {
                if (UserName.Text == "")
                {
                    ShowMessage("数据库登录名不能为空，请输入！");
                    UserName.Focus();
                    return false;
                }
                if (PassWord.Text == "")
                {
                    ShowMessage("数据库密码不能为空，请输入！");
                    PassWord.Focus();
                    return false;
                }
                if (DBName.Text == "")
                {
                    ShowMessage("数据库名称不能为空，请输入！");
                    DBName.Focus();
                    return false;
                }
            }
			return true;
		}
		/// <summary>
		/// 获取当前数据库配置结构
		/// </summary>
		/// <returns></returns>
		public DBConfigStruct GetDBConfigStruct()
		{
			if (m_DBConfigStruct == null)
				m_DBConfigStruct = new DBConfigStruct();

			DBConfigStruct c_DBConfigStruct = m_DBConfigStruct;
			// Each type check assigns separately and none is an else branch, so one checked radio
			// button decides dbtype.
			if (Oracle.Checked)
			{
				c_DBConfigStruct.dbtype = "Oracle";
				c_DBConfigStruct.curDBKind = DBKind.Oracle;
				c_DBConfigStruct.WebDBAccessPath = this.text_WebPath.Text;
			}
			if(MSDE.Checked)
			{
				c_DBConfigStruct.dbtype = "MSDE";
				c_DBConfigStruct.curDBKind = DBKind.SQLServer;
			}
			if(Access.Checked)
			{
				c_DBConfigStruct.dbtype = "Access";
				c_DBConfigStruct.curDBKind = DBKind.Access;
			}
            if (SQLite.Checked)
            {
                c_DBConfigStruct.dbtype = "SQLite";
                c_DBConfigStruct.curDBKind = DBKind.SQLite;
            }
            if (MySql.Checked)
            {
                c_DBConfigStruct.dbtype = "MySQL";
                c_DBConfigStruct.curDBKind = DBKind.MySQL;
            }
            if (FileDb.Checked)
            {
                c_DBConfigStruct.dbtype = "FileDb";
                c_DBConfigStruct.curDBKind = DBKind.FileDb;
            }
			
			c_DBConfigStruct.TempleateName = tb_TempName.Text;
			c_DBConfigStruct.DBUser = UserName.Text;
			c_DBConfigStruct.DBPass = PassWord.Text;
			c_DBConfigStruct.DBName=DBName.Text;
			c_DBConfigStruct.DBIP=DBPath.Text;
			// Port is always stored as text, even for types that disable it, for example "1521".
			c_DBConfigStruct.Port=Convert.ToString(Port.Value);
			// Every saved profile is marked as default.
			c_DBConfigStruct.IsDefault=true;
			// In local-service-name mode the address text is stored as OracleServerName. In both
			// branches DBIP holds the address text, since it was already copied above.
			if(LocalServerName.Checked)
			{
				c_DBConfigStruct.OracleUserServerName = true;
				c_DBConfigStruct.OracleServerName = DBPath.Text;
			}
			else
			{
				c_DBConfigStruct.OracleUserServerName = false;
				c_DBConfigStruct.DBIP = DBPath.Text;
			}
			// Written for every type, not only Oracle, so non-Oracle profiles carry the SID state
			// of a hidden radio button.
			if(SID.Checked)
			{
				c_DBConfigStruct.SID = "1";
			}
			else
			{
				c_DBConfigStruct.SID = "0";
			}

			return c_DBConfigStruct;
		}

		//测试消息
		private void ShowMessage(string Msg)
		{
			MessageBox.Show(this, Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
		}
		//警告
		private bool ShowWarning(string msg)
		{
			DialogResult dr = MessageBox.Show(msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			if( dr == DialogResult.Cancel)				
				return false;
			return true;
		}
        //检查输入
        private bool CheckUserInput2()
        {
            if (DBPath.Text == "")
                return false;

            if (Access.Checked)
            {
                string sFileName = DBPath.Text;
                int pos = sFileName.LastIndexOf('.');
                if (pos == -1)
                {
                    return false;
                }
                string sExtention = sFileName.Substring(pos, sFileName.Length - pos);
                if (sExtention != ".mdb")
                {
                    return false;
                }
            }
            else //非access数据库
            {
                if (UserName.Text == "")
                {
                    UserName.Focus();
                    return false;
                }
                if (PassWord.Text == "")
                {
                    PassWord.Focus();
                    return false;
                }
                if (DBName.Text == "")
                {
                    DBName.Focus();
                    return false;
                }
            }
            return true;
        }
        //oracle
        private bool TestOracle()
        {
            string connString = GetOracle_ConnectionString();
            DBAccess ora = new DBAccess(DBKind.Oracle, connString);
            bool bSucc = ora.OpenConnection();
            ora.CloseConnection();
            return bSucc;
        }
        //sqlserver
        private bool TestSqlServer()
        {
            string connString = GetSqlServer_ConnectionString();
            System.Data.SqlClient.SqlConnection conn;
            conn = new System.Data.SqlClient.SqlConnection();
            conn.ConnectionString = connString;
            // Close and Dispose run in the finally block whether or not Open threw. The return
            // false from the catch block still takes effect after them.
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
        //access
        private bool TestAccess()
        {
            string connString = GetAccess_ConnectionString();
            System.Data.OleDb.OleDbConnection conn;
            conn = new System.Data.OleDb.OleDbConnection();
            conn.ConnectionString = connString;
            string errmsg = "";
            try
            {
                conn.Open();
                // Returning inside try still runs the finally block, so the first connection is
                // closed before the method exits.
                return true;
            }
            catch (Exception exp)
            {
                errmsg = exp.Message;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            connString = GetAccess_ConnectionString2();
            conn = new System.Data.OleDb.OleDbConnection();
            conn.ConnectionString = connString;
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
        //sqlite
        private bool TestSQLite()
        {
            bool bSucc = false;
            string dbName = this.DBPath.Text;
            // A missing file does not fail the test outright. The user is asked, and the method
            // continues with that path only after OK.
            if (!File.Exists(dbName))
            {
                if (!ShowWarning("当前路径不存在，是否自动创建数据库文件？\n" + dbName))
                {
                    return false;
                }
            }
            string sConnStr = dbName;
            if (!string.IsNullOrEmpty(this.PassWord.Text))
            {
                // The password is passed to DBAccess after a "|" separator; for path "C:\a.db" and
                // password "pw" the string is "C:\a.db|pw".
                sConnStr += "|" + this.PassWord.Text;
            }

            DBAccess sqlite = new DBAccess(DBKind.SQLite, sConnStr);
            bSucc = sqlite.OpenConnection();
            sqlite.CloseConnection();
            return bSucc;
        }
        //Excel
        private bool TestFileDB()
        {
            bool bSucc = false;
            string dbName = this.DBPath.Text;
            // Unlike SQLite, a missing file is reported and fails without offering to create it.
            if (!File.Exists(dbName))
            {
                ShowMessage("当前路径不存在！\n" + dbName);
                return false;
            }

            string extName = Path.GetExtension(dbName);
            // XML files are tested by loading them with their inline schema. A malformed file
            // throws, and TestBtn_Click reports it as a failed connection.
            if (extName.ToLower().Equals(".xml"))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(dbName, XmlReadMode.ReadSchema);
                ds.Dispose();
                bSucc = true;
            }
            else
            {
                // Spreadsheets are tested through DBAccess using the OLE DB string built by
                // GetFileDbConnString.
                string sConnStr = GetFileDbConnString();
                DBAccess fileDB = new DBAccess(DBKind.FileDb, sConnStr);
                bSucc = fileDB.OpenConnection();
                fileDB.CloseConnection();
            }
            return bSucc;
        }
        //mysql
        private bool TestMySQL()
        {
            string connString = GetMySqlConnString();
            global::MySql.Data.MySqlClient.MySqlConnection conn;
            conn = new global::MySql.Data.MySqlClient.MySqlConnection();
            conn.ConnectionString = connString;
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
        /// With the local service name box checked, DBPath is the service name and port and
        /// database name are not used. Otherwise a full descriptor is built. For host "dbhost",
        /// port 1521, name "ORCL" with SID checked, user "u1" and password "x" the result is "Data
        /// Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SID=ORCL)));User
        /// Id=u1;Password=x;".
        /// </summary>
        private string GetOracle_ConnectionString()
        {
            string result = "";
            if (LocalServerName.Checked)
            {
                result = "Data Source=";
                result += DBPath.Text;
                result += ";User ID=";
                result += UserName.Text;
                result += ";password=";
                result += PassWord.Text;
                result += ";";
            }
            else
            {
                result = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
                result += DBPath.Text;
                result += ")(PORT=";
                result += Port.Value.ToString();
                // The three closing brackets end PORT, ADDRESS and ADDRESS_LIST. The three after
                // the database name end SID or SERVICE_NAME, CONNECT_DATA and DESCRIPTION.
                result += ")))";
                if(SID.Checked)
                {
                    result += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
                }
                else
                {
                    result += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
                }
                result += DBName.Text;
                result += ")));User Id=";
                result += UserName.Text;
                result += ";Password=";
                result += PassWord.Text;
                result += ";";
            }
            return result;
        }
        /// <summary>
        /// ".accdb" paths, ignoring surrounding spaces and letter case, use the ACE 12.0 provider;
        /// every other path uses Jet 4.0. Both put the password box into the database password key.
        /// </summary>
        private string GetAccess_ConnectionString()
        {
            string result = "";
            if (DBPath.Text.Trim().EndsWith(".accdb", StringComparison.CurrentCultureIgnoreCase))
            {
                result = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
                result += DBPath.Text;
                result += ";Persist Security Info=False;Jet OLEDB:Database Password=";
                result += PassWord.Text;
            }
            else
            {
                result = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
                result += DBPath.Text;
                result += ";Persist Security Info=False;Jet OLEDB:Database Password=";
                result += PassWord.Text;
            }
            return result;
        }
        /// <summary>
        /// Fallback used only by TestAccess after the first provider fails.
        /// </summary>
        private string GetAccess_ConnectionString2()
        {
            string result = "";
            result = "Provider=Microsoft.ACE.OLEDB.14.0;Data Source=";
            result += DBPath.Text;
            result += ";Persist Security Info=False;Jet OLEDB:Database Password=";
            result += PassWord.Text;

            return result;
        }
        /// <summary>
        /// Identical in form to the SQL Server string, and likewise carries no port. For server
        /// "db1", user "u", password "p", database "d" it yields
        /// "Server=db1;uid=u;pwd=p;database=d".
        /// </summary>
        private string GetMySqlConnString()
        {
            string result = "";
            result += "Server=";
            result += DBPath.Text;
            result += ";uid=";
            result += UserName.Text;
            result += ";pwd=";
            result += PassWord.Text;
            result += ";database=";
            result += DBName.Text;

            return result;
        }
        private string GetSqlServer_ConnectionString()
        {
            string result = "";
            result += "Server=";
            result += DBPath.Text;
            result += ";uid=";
            result += UserName.Text;
            result += ";pwd=";
            result += PassWord.Text;
            result += ";database=";
            result += DBName.Text;

            return result;
        }
        /// <summary>
        /// Path.GetExtension includes the dot, and lowercasing makes ".XLS" match. ".xml", an empty
        /// path and any other extension return "", since XML files are read directly by TestFileDB.
        /// </summary>
        private string GetFileDbConnString()
        {
            string sConnString = "";
            string extName = Path.GetExtension(this.DBPath.Text);
            switch (extName.ToLower())
            {
                case ".xls":
                    sConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DBPath.Text + ";Persist Security Info=False;Jet OLEDB:Database Password="+this.PassWord.Text;
                    break;
                case ".xlsx":
                    sConnString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + DBPath.Text + ";Persist Security Info=False;Jet OLEDB:Database Password=" + this.PassWord.Text;
                    break;
                case ".xml":
                    break;
            }
            return sConnString;
        }

        /// <summary>
        /// Builds the string for the type currently selected. For SQLite and FileDb no branch
        /// matches and the result is "".
        /// </summary>
        public string GetCurConnStr()
        {
            string sConnStr = "";
            if (Oracle.Checked)
            {
                sConnStr = GetOracle_ConnectionString();
            }
            if (MSDE.Checked)
            {
                sConnStr = GetSqlServer_ConnectionString();
            }
            if (Access.Checked)
            {
                sConnStr = GetAccess_ConnectionString();
            }            
            if(MySql.Checked)
            {
                sConnStr = GetMySqlConnString();
            }

            return sConnStr;
        }

        /// <summary>
        /// Maps the selection to a DBKind. Access maps to DBKind.OLEDB here, while
        /// GetDBConfigStruct stores DBKind.Access. MySQL, SQLite and FileDb return DBKind.None.
        /// </summary>
        public DBKind GetCurKind()
        {
            DBKind dbKind = DBKind.None;
            if (Oracle.Checked)
            {
                dbKind = DBKind.Oracle;
            }
            if (MSDE.Checked)
            {
                dbKind = DBKind.SQLServer;
            }
            if (Access.Checked)
            {
               dbKind = DBKind.OLEDB;
            }

            return dbKind;
        }
        
		private void TestBtn_Click(object sender, System.EventArgs e)
		{
            // Validation runs first so that the Test methods can assume a non-empty path and, for
            // server types, filled credentials.
            if (!CheckUserInput())
                return;

			bool bSucc = false;

            try
            {
                if (Oracle.Checked)
                {
                    bSucc = TestOracle();
                }
                if (MSDE.Checked)
                {
                    bSucc = TestSqlServer();
                }
                if (Access.Checked)
                {
                    bSucc = TestAccess();
                }
                if (SQLite.Checked)
                {

                    bSucc = TestSQLite();
                }
                if (FileDb.Checked)
                {
                    bSucc = TestFileDB();
                }
                if (MySql.Checked)
                {
                    bSucc = TestMySQL();
                }

				if (bSucc)
				{
					ShowMessage("连接成功！");
				}
				else
				{
					ShowMessage("连接失败！");
				}
			}
			catch(Exception exp)
			{
				// Exceptions from any Test method end up here, so the user sees the driver's
				// message next to the failure text.
				ShowMessage("连接失败！\n"+exp.Message);
			}
		}

        /// <summary>
        /// Checked means Oracle local-service-name mode: DBPath holds the service name, and port
        /// and database name are disabled because GetOracle_ConnectionString ignores them in that
        /// mode. Unchecked restores the host address layout.
        /// </summary>
        private void LocalServerName_checkChanged(object sender, EventArgs e)
        {
            if (LocalServerName.Checked)
            {
                PortTitle.Enabled = false;
                Port.Enabled = false;
                DBPathTitle.Text = "本地服务名：";

                DBNameTitle.Enabled = false;
                DBName.Enabled = false;
            }
            else
            {
                DBPathTitle.Text = "数据库地址：";

                DBNameTitle.Enabled = true;
                DBName.Enabled = true;
                Port.Enabled = true;
                PortTitle.Enabled = true;
            }
        }

        /// <summary>
        /// Turns the box straight back off with an explanation. Unchecking raises CheckedChanged,
        /// which re-enables the host, port and database name fields.
        /// </summary>
        private void LocalServerName_Click(object sender, EventArgs e)
        {
            if (LocalServerName.Checked)
            {
                MessageBox.Show("不使用Oracle客户端访问数据库不支持服务名模式，请输入确切的IP！");
                LocalServerName.Checked = false;
                return;
            }
        }

		private void btn_TestWebPath_Click(object sender, EventArgs e)
		{
			// A URL not ending in "asmx" (in any case) gets the service file appended, adding a
			// slash if needed: "site/app" and "site/app/" both become "site/app/WebDBAccess.asmx".
			string strURL = this.text_WebPath.Text;
			if(!strURL.EndsWith("asmx",StringComparison.CurrentCultureIgnoreCase))
			{
				if(!strURL.EndsWith(@"/"))
				{
					strURL += "/";
				}
				strURL += "WebDBAccess.asmx";
			}
			// A failed request is tried once more before failure is reported, so a failure can
			// take up to two 10-second timeouts.
			if(TestWebPath(strURL))
			{
				MessageBox.Show("测试连接成功！");
			}
            else if(TestWebPath(strURL))
            {
                MessageBox.Show("测试连接成功！");
            }
			else
			{
				MessageBox.Show("测试连接失败！");
			}
		}

        /// <summary>
        /// Any exception, such as a malformed URI, a timeout or a WebException for an error HTTP
        /// status, yields false. Abort in the finally block ends the request whether or not it
        /// succeeded.
        /// </summary>
        static bool TestWebPath(string uri)
        {
            if (uri == "")
                return false;

            if (uri == null)
                return false;
            System.Net.WebRequest Req = null;
            bool isSuccessful = true;
            try
            {
                Req = System.Net.WebRequest.Create(uri);
                Req.Timeout = 10000;
                System.Net.WebResponse response = Req.GetResponse();
            }
            catch (Exception)
            {
                isSuccessful = false;
            }
            finally
            {
                if (Req != null)
                    Req.Abort();
            }
            return isSuccessful;
        }


        /// <summary>
        /// Returns false only for No; Yes returns true.
        /// </summary>
        private bool ShowMessageYesNo(IWin32Window cWindow, string strMsg)
		{
			DialogResult dr = MessageBox.Show(cWindow, strMsg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.No)
				return false;
			return true;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components created by the designer, such as the image list and tooltip, are disposed
			// only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBLinkControl));
            this.FileDb = new System.Windows.Forms.RadioButton();
            this.panel_SID = new System.Windows.Forms.Panel();
            this.SID = new System.Windows.Forms.RadioButton();
            this.SERVICE_NAME = new System.Windows.Forms.RadioButton();
            this.btn_TestWebPath = new System.Windows.Forms.Button();
            this.LocalServerName = new System.Windows.Forms.CheckBox();
            this.label_WebPath = new System.Windows.Forms.Label();
            this.PortTitle = new System.Windows.Forms.Label();
            this.BrownBtn = new System.Windows.Forms.Button();
            this.Oracle = new System.Windows.Forms.RadioButton();
            this.text_WebPath = new System.Windows.Forms.TextBox();
            this.DBPath = new System.Windows.Forms.TextBox();
            this.DBPathTitle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Access = new System.Windows.Forms.RadioButton();
            this.PassWord = new System.Windows.Forms.TextBox();
            this.SQLite = new System.Windows.Forms.RadioButton();
            this.MSDE = new System.Windows.Forms.RadioButton();
            this.Port = new System.Windows.Forms.NumericUpDown();
            this.DBNameTitle = new System.Windows.Forms.Label();
            this.PassWordTitle = new System.Windows.Forms.Label();
            this.TestBtn = new System.Windows.Forms.Button();
            this.UserNameTitle = new System.Windows.Forms.Label();
            this.DBName = new System.Windows.Forms.TextBox();
            this.UserName = new System.Windows.Forms.TextBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.OpenFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.OpenFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_TempName = new System.Windows.Forms.TextBox();
            this.MySql = new System.Windows.Forms.RadioButton();
            this.panel_SID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Port)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FileDb
            // 
            this.FileDb.AutoSize = true;
            this.FileDb.Location = new System.Drawing.Point(419, 5);
            this.FileDb.Name = "FileDb";
            this.FileDb.Size = new System.Drawing.Size(47, 16);
            this.FileDb.TabIndex = 5;
            this.FileDb.Text = "文件";
            this.FileDb.UseVisualStyleBackColor = true;
            this.FileDb.Click += new System.EventHandler(this.FileDb_Checked);
            // 
            // panel_SID
            // 
            this.panel_SID.Controls.Add(this.SID);
            this.panel_SID.Controls.Add(this.SERVICE_NAME);
            this.panel_SID.Location = new System.Drawing.Point(217, 81);
            this.panel_SID.Name = "panel_SID";
            this.panel_SID.Size = new System.Drawing.Size(156, 21);
            this.panel_SID.TabIndex = 60;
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
            // btn_TestWebPath
            // 
            this.btn_TestWebPath.Location = new System.Drawing.Point(391, 163);
            this.btn_TestWebPath.Name = "btn_TestWebPath";
            this.btn_TestWebPath.Size = new System.Drawing.Size(38, 23);
            this.btn_TestWebPath.TabIndex = 59;
            this.btn_TestWebPath.Text = "测试";
            this.btn_TestWebPath.UseVisualStyleBackColor = true;
            this.btn_TestWebPath.Visible = false;
            this.btn_TestWebPath.Click += new System.EventHandler(this.btn_TestWebPath_Click);
            // 
            // LocalServerName
            // 
            this.LocalServerName.AutoSize = true;
            this.LocalServerName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LocalServerName.ForeColor = System.Drawing.Color.Navy;
            this.LocalServerName.Location = new System.Drawing.Point(111, 193);
            this.LocalServerName.Name = "LocalServerName";
            this.LocalServerName.Size = new System.Drawing.Size(108, 16);
            this.LocalServerName.TabIndex = 12;
            this.LocalServerName.Text = "服务名访问模式";
            this.LocalServerName.UseVisualStyleBackColor = true;
            this.LocalServerName.CheckedChanged += new System.EventHandler(this.LocalServerName_checkChanged);
            // 
            // label_WebPath
            // 
            this.label_WebPath.AutoSize = true;
            this.label_WebPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_WebPath.ForeColor = System.Drawing.Color.Navy;
            this.label_WebPath.Location = new System.Drawing.Point(17, 168);
            this.label_WebPath.Name = "label_WebPath";
            this.label_WebPath.Size = new System.Drawing.Size(83, 12);
            this.label_WebPath.TabIndex = 39;
            this.label_WebPath.Text = "备用Web服务：";
            // 
            // PortTitle
            // 
            this.PortTitle.AutoSize = true;
            this.PortTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PortTitle.ForeColor = System.Drawing.Color.Navy;
            this.PortTitle.Location = new System.Drawing.Point(35, 141);
            this.PortTitle.Name = "PortTitle";
            this.PortTitle.Size = new System.Drawing.Size(65, 12);
            this.PortTitle.TabIndex = 40;
            this.PortTitle.Text = "端口设置：";
            // 
            // BrownBtn
            // 
            this.BrownBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BrownBtn.Location = new System.Drawing.Point(391, 107);
            this.BrownBtn.Name = "BrownBtn";
            this.BrownBtn.Size = new System.Drawing.Size(38, 23);
            this.BrownBtn.TabIndex = 13;
            this.BrownBtn.Text = "浏览";
            this.BrownBtn.UseVisualStyleBackColor = true;
            this.BrownBtn.Visible = false;
            this.BrownBtn.Click += new System.EventHandler(this.BrownBtn_Click);
            // 
            // Oracle
            // 
            this.Oracle.AutoSize = true;
            this.Oracle.Checked = true;
            this.Oracle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Oracle.Location = new System.Drawing.Point(111, 5);
            this.Oracle.Name = "Oracle";
            this.Oracle.Size = new System.Drawing.Size(59, 16);
            this.Oracle.TabIndex = 1;
            this.Oracle.TabStop = true;
            this.Oracle.Text = "Oracle";
            this.Oracle.UseVisualStyleBackColor = true;
            this.Oracle.Click += new System.EventHandler(this.Oracle_Checked);
            // 
            // text_WebPath
            // 
            this.text_WebPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.text_WebPath.Location = new System.Drawing.Point(111, 164);
            this.text_WebPath.Name = "text_WebPath";
            this.text_WebPath.Size = new System.Drawing.Size(279, 21);
            this.text_WebPath.TabIndex = 11;
            // 
            // DBPath
            // 
            this.DBPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBPath.Location = new System.Drawing.Point(111, 107);
            this.DBPath.Name = "DBPath";
            this.DBPath.Size = new System.Drawing.Size(279, 21);
            this.DBPath.TabIndex = 9;
            // 
            // DBPathTitle
            // 
            this.DBPathTitle.AutoSize = true;
            this.DBPathTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBPathTitle.ForeColor = System.Drawing.Color.Navy;
            this.DBPathTitle.Location = new System.Drawing.Point(23, 115);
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
            this.label4.Location = new System.Drawing.Point(23, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 43;
            this.label4.Text = "数据库类型：";
            // 
            // Access
            // 
            this.Access.AutoSize = true;
            this.Access.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Access.Location = new System.Drawing.Point(224, 5);
            this.Access.Name = "Access";
            this.Access.Size = new System.Drawing.Size(59, 16);
            this.Access.TabIndex = 3;
            this.Access.Text = "Access";
            this.Access.UseVisualStyleBackColor = true;
            this.Access.Click += new System.EventHandler(this.Access_Checked);
            // 
            // PassWord
            // 
            this.PassWord.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PassWord.Location = new System.Drawing.Point(111, 54);
            this.PassWord.Name = "PassWord";
            this.PassWord.PasswordChar = '*';
            this.PassWord.Size = new System.Drawing.Size(100, 21);
            this.PassWord.TabIndex = 7;
            // 
            // SQLite
            // 
            this.SQLite.AutoSize = true;
            this.SQLite.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SQLite.Location = new System.Drawing.Point(288, 5);
            this.SQLite.Name = "SQLite";
            this.SQLite.Size = new System.Drawing.Size(59, 16);
            this.SQLite.TabIndex = 4;
            this.SQLite.Text = "SQLite";
            this.SQLite.UseVisualStyleBackColor = true;
            this.SQLite.Click += new System.EventHandler(this.SQLite_Checked);
            // 
            // MSDE
            // 
            this.MSDE.AutoSize = true;
            this.MSDE.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MSDE.Location = new System.Drawing.Point(172, 5);
            this.MSDE.Name = "MSDE";
            this.MSDE.Size = new System.Drawing.Size(47, 16);
            this.MSDE.TabIndex = 2;
            this.MSDE.Text = "MSDE";
            this.MSDE.UseVisualStyleBackColor = true;
            this.MSDE.Click += new System.EventHandler(this.MSDE_Checked);
            // 
            // Port
            // 
            this.Port.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Port.Location = new System.Drawing.Point(111, 136);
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
            this.Port.TabIndex = 10;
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
            this.DBNameTitle.Location = new System.Drawing.Point(23, 88);
            this.DBNameTitle.Name = "DBNameTitle";
            this.DBNameTitle.Size = new System.Drawing.Size(77, 12);
            this.DBNameTitle.TabIndex = 42;
            this.DBNameTitle.Text = "数据库名称：";
            // 
            // PassWordTitle
            // 
            this.PassWordTitle.AutoSize = true;
            this.PassWordTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PassWordTitle.ForeColor = System.Drawing.Color.Navy;
            this.PassWordTitle.Location = new System.Drawing.Point(35, 60);
            this.PassWordTitle.Name = "PassWordTitle";
            this.PassWordTitle.Size = new System.Drawing.Size(65, 12);
            this.PassWordTitle.TabIndex = 45;
            this.PassWordTitle.Text = "登录密码：";
            // 
            // TestBtn
            // 
            this.TestBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TestBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TestBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.TestBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TestBtn.ImageIndex = 4;
            this.TestBtn.Location = new System.Drawing.Point(224, 135);
            this.TestBtn.Name = "TestBtn";
            this.TestBtn.Size = new System.Drawing.Size(97, 23);
            this.TestBtn.TabIndex = 14;
            this.TestBtn.Text = "   测试连接";
            this.TestBtn.UseVisualStyleBackColor = true;
            this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
            // 
            // UserNameTitle
            // 
            this.UserNameTitle.AutoSize = true;
            this.UserNameTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserNameTitle.ForeColor = System.Drawing.Color.Navy;
            this.UserNameTitle.Location = new System.Drawing.Point(23, 34);
            this.UserNameTitle.Name = "UserNameTitle";
            this.UserNameTitle.Size = new System.Drawing.Size(77, 12);
            this.UserNameTitle.TabIndex = 44;
            this.UserNameTitle.Text = "登录用户名：";
            // 
            // DBName
            // 
            this.DBName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DBName.Location = new System.Drawing.Point(111, 81);
            this.DBName.Name = "DBName";
            this.DBName.Size = new System.Drawing.Size(100, 21);
            this.DBName.TabIndex = 8;
            // 
            // UserName
            // 
            this.UserName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserName.Location = new System.Drawing.Point(111, 27);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(100, 21);
            this.UserName.TabIndex = 6;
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
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.Filter = "Access文件|*.mdb;*.accdb";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "提醒";
            // 
            // OpenFileDialog2
            // 
            this.OpenFileDialog2.Filter = "SQLite文件|*.db";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.tb_TempName);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.MySql);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.FileDb);
            this.splitContainer1.Panel2.Controls.Add(this.UserName);
            this.splitContainer1.Panel2.Controls.Add(this.panel_SID);
            this.splitContainer1.Panel2.Controls.Add(this.DBName);
            this.splitContainer1.Panel2.Controls.Add(this.btn_TestWebPath);
            this.splitContainer1.Panel2.Controls.Add(this.UserNameTitle);
            this.splitContainer1.Panel2.Controls.Add(this.LocalServerName);
            this.splitContainer1.Panel2.Controls.Add(this.TestBtn);
            this.splitContainer1.Panel2.Controls.Add(this.label_WebPath);
            this.splitContainer1.Panel2.Controls.Add(this.PassWordTitle);
            this.splitContainer1.Panel2.Controls.Add(this.PortTitle);
            this.splitContainer1.Panel2.Controls.Add(this.DBNameTitle);
            this.splitContainer1.Panel2.Controls.Add(this.BrownBtn);
            this.splitContainer1.Panel2.Controls.Add(this.Port);
            this.splitContainer1.Panel2.Controls.Add(this.Oracle);
            this.splitContainer1.Panel2.Controls.Add(this.MSDE);
            this.splitContainer1.Panel2.Controls.Add(this.text_WebPath);
            this.splitContainer1.Panel2.Controls.Add(this.SQLite);
            this.splitContainer1.Panel2.Controls.Add(this.DBPath);
            this.splitContainer1.Panel2.Controls.Add(this.PassWord);
            this.splitContainer1.Panel2.Controls.Add(this.DBPathTitle);
            this.splitContainer1.Panel2.Controls.Add(this.Access);
            this.splitContainer1.Size = new System.Drawing.Size(469, 262);
            this.splitContainer1.SplitterDistance = 38;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 62;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(35, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "链接标识：";
            // 
            // tb_TempName
            // 
            this.tb_TempName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_TempName.Location = new System.Drawing.Point(111, 12);
            this.tb_TempName.Name = "tb_TempName";
            this.tb_TempName.Size = new System.Drawing.Size(203, 21);
            this.tb_TempName.TabIndex = 0;
            // 
            // MySql
            // 
            this.MySql.AutoSize = true;
            this.MySql.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MySql.Location = new System.Drawing.Point(353, 5);
            this.MySql.Name = "MySql";
            this.MySql.Size = new System.Drawing.Size(53, 16);
            this.MySql.TabIndex = 61;
            this.MySql.Text = "MySQL";
            this.MySql.UseVisualStyleBackColor = true;
            this.MySql.Click += new System.EventHandler(this.MSDE_Checked);
            // 
            // DBLinkControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DBLinkControl";
            this.Size = new System.Drawing.Size(469, 262);
            this.panel_SID.ResumeLayout(false);
            this.panel_SID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Port)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region 成员变量
		//数据配置结构
		DBConfigStruct m_DBConfigStruct;
		private System.Windows.Forms.RadioButton FileDb;
		/// <summary>
		/// Holds the SID and SERVICE_NAME choice. It is visible only while Oracle is selected, and
		/// SERVICE_NAME is checked by default.
		/// </summary>
		private System.Windows.Forms.Panel panel_SID;
		/// <summary>
		/// Checked means the Oracle descriptor uses SID= and the profile stores "1"; otherwise
		/// SERVICE_NAME= is used and "0" is stored.
		/// </summary>
		private System.Windows.Forms.RadioButton SID;
		private System.Windows.Forms.RadioButton SERVICE_NAME;
		private System.Windows.Forms.Button btn_TestWebPath;
		/// <summary>
		/// Switches Oracle between local service name mode and host/port mode through its
		/// CheckedChanged handler.
		/// </summary>
		private System.Windows.Forms.CheckBox LocalServerName;
		private System.Windows.Forms.Label label_WebPath;
		private System.Windows.Forms.Label PortTitle;
		/// <summary>
		/// Shown only for file-based types. It fills DBPath from the dialog that matches the type.
		/// </summary>
		private System.Windows.Forms.Button BrownBtn;
        /// <summary>
        /// Checked by default, so a new control starts in the Oracle layout.
        /// </summary>
        public System.Windows.Forms.RadioButton Oracle;
		public System.Windows.Forms.TextBox text_WebPath;
		/// <summary>
		/// Holds a host address, an Oracle local service name or a file path, depending on the
		/// selected type. Every connection string reads it.
		/// </summary>
		public System.Windows.Forms.TextBox DBPath;
        private System.Windows.Forms.Label DBPathTitle;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.RadioButton Access;
		private System.Windows.Forms.TextBox PassWord;
		public System.Windows.Forms.RadioButton SQLite;
		public System.Windows.Forms.RadioButton MSDE;
		/// <summary>
		/// Limited to 1000–65536 with a default of 1521. Only the Oracle host/port descriptor reads
		/// it.
		/// </summary>
		private System.Windows.Forms.NumericUpDown Port;
        private System.Windows.Forms.Label DBNameTitle;
		private System.Windows.Forms.Label PassWordTitle;
		private System.Windows.Forms.Button TestBtn;
        private System.Windows.Forms.Label UserNameTitle;
		private System.Windows.Forms.TextBox DBName;
		public System.Windows.Forms.TextBox UserName;
		private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Filter allows ".mdb" and ".accdb", matching the extensions CheckUserInput accepts for
		/// Access.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog OpenFileDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Filter allows ".db", matching the SQLite extension check.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog OpenFileDialog2;
		/// <summary>
		/// Used by the browse button when the file type is selected.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog OpenFileDialog3;
		/// <summary>
		/// Panel1 holds the identifier row and Panel2 the rest. DBNameVisible collapses Panel1.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// The link identifier saved as TempleateName. It is required only while its panel is
		/// visible.
		/// </summary>
		public System.Windows.Forms.TextBox tb_TempName;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Its Click event shares the MSDE handler, and it maps to dbtype "MySQL".
        /// </summary>
        public RadioButton MySql;
	}
}
