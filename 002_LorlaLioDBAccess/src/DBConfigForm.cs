/*
 * Edits named database connection templates that are kept as rows of one DataTable and saved to an
 * XML file, and tests whether the entered settings can connect. A constructor or the New/Open menu
 * sets the file path, and the Shown event calls LoadDataFile, which fills the template list and
 * selects the row marked Default "1". Selecting a list entry copies that row into the controls and
 * calls the matching GetDBType_* method to enable or hide fields for that database type. Save
 * writes the controls back into the row named by DefTemp and rewrites the whole file, while
 * save-as adds a new row instead. The connection test builds a connection string for the checked
 * type from the same controls.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
	public class DBConfigForm : Form
	{
		/// <summary>
		/// In-memory template table, one row per template, created by LoadDataFile or
		/// InitDefaultTable. Most handlers use it directly, so they rely on the form having been
		/// shown with a non-empty path.
		/// </summary>
		private DataTable dt;

		/// <summary>
		/// Name of the template row that Save and delete look up. It is set when a list entry is
		/// selected and after a successful save, and starts as "默认", the same name InitDefaultTable
		/// gives its only row.
		/// </summary>
		private string DefTemp;

		/// <summary>
		/// An empty value means no file has been chosen yet; LoadDataFile then disables the tab and
		/// shows the menu instead of loading.
		/// </summary>
		private string DBConfigFilePath;

		private bool IsListError;

		/// <summary>
		/// Counts right-button presses on SaveBtn; only PassWord_Click reads it.
		/// </summary>
		private int iEasterEgg_SelFileDb;

		/// <summary>
		/// Counts clicks on the password box.
		/// </summary>
		private int iEasterEgg_ShowConfig;

		/// <summary>
		/// When true, DebugMsg shows each message in a box; label3_Click sets it and nothing clears
		/// it.
		/// </summary>
		private bool m_Debug;

		/// <summary>
		/// Counts clicks on label3; see label3_Click.
		/// </summary>
		private int iEasterEgg_ShowDesignerBtn;

		/// <summary>
		/// Designer container for non-control components; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private TabPage tabPage1;

		private CheckBox BUseOEMLocatorBox;

		/// <summary>
		/// Editable combo box, so its Text can differ from the selected item; Save uses that Text
		/// as the template's new name.
		/// </summary>
		public ComboBox TempleateList;

		private Button BrownBtn;

		private Button btn_DelTemplete;

		private Label label3;

		private Label label4;

		private TextBox PassWord;

		public RadioButton MSDE;

		private Label DBNameTitle;

		private Button btn_TestConnection;

		private TextBox DBName;

		private Label UserNameTitle;

		private Label PassWordTitle;

		/// <summary>
		/// Designer range is 1000 to 65536 with 1521 to start; GetDBType_Oracle and
		/// GetDBType_Industrial overwrite the value.
		/// </summary>
		private NumericUpDown Port;

		public RadioButton Access;

		private Label DBPathTitle;

		public RadioButton Oracle;

		private Label PortTitle;

		private ImageList imageList1;

		public RadioButton SQLite;

		private OpenFileDialog OpenAccessFileDialog;

		private Button SaveAsBtn;

		private ToolTip toolTip1;

		public TextBox UserName;

		public TextBox DBPath;

		private CheckBox check_DisUseClient;

		private Button btn_TestWebPath;

		private Label label_WebPath;

		public TextBox text_WebPath;

		/// <summary>
		/// Holds the SID and SERVICE_NAME choice, which only the Oracle connection string reads.
		/// </summary>
		private Panel panel_SID;

		private RadioButton SID;

		private RadioButton SERVICE_NAME;

		public Button CancelBtn;

		public Button SaveBtn;

		public TabControl tab_curConfig;

		private OpenFileDialog OpenSQLiteFileDialog;

		private RadioButton FileDb;

		private OpenFileDialog OpenFileDbDialog;

		public RadioButton MySql;

		public RadioButton Industrial;

		private MenuStrip menu_Main;

		private ToolStripMenuItem menu_New;

		private ToolStripMenuItem menu_Open;

		/// <summary>
		/// With no path given, the Shown handler finds DBConfigFilePath empty, so the menu is shown
		/// and the tab stays disabled until New or Open picks a file. GetDBType_Oracle is called so
		/// the fields match the Oracle radio the designer leaves checked.
		/// </summary>
		public DBConfigForm()
		{
			InitializeComponent();
			DefTemp = "默认";
			DBConfigFilePath = "";
			IsListError = false;
			iEasterEgg_SelFileDb = 0;
			iEasterEgg_ShowConfig = 0;
			m_Debug = false;
			iEasterEgg_ShowDesignerBtn = 0;
			GetDBType_Oracle(null, null);
			Icon = Properties.Resources.db;
			return;
		}
		/// <summary>
		/// 禁用非Oracle数据库
		/// </summary>
		public bool OnlyOracle
		{
			// Write-only; true disables the four other visible type radios. Industrial and FileDb
			// are not touched because the designer hides them.
			set
			{
				MSDE.Enabled = !value;
				Access.Enabled = !value;
				SQLite.Enabled = !value;
				MySql.Enabled = !value;
			}
		}

		/// <summary>
		/// The tab is moved up to 16 and the menu hidden because a path is expected here. A null or
		/// empty argument leaves the path "", and LoadDataFile will then show the menu again.
		/// </summary>
		public DBConfigForm(string DBConfigFilePath)
		{
		    InitializeComponent();
			DefTemp = "默认";
			this.DBConfigFilePath = "";
			IsListError = false;
			iEasterEgg_SelFileDb = 0;
			iEasterEgg_ShowConfig = 0;
			m_Debug = false;
			iEasterEgg_ShowDesignerBtn = 0;
			tab_curConfig.Top = 16;
			menu_Main.Visible = false;
			if (!string.IsNullOrEmpty(DBConfigFilePath))
			{
				this.DBConfigFilePath = DBConfigFilePath;
			}
			return;
		}

		/// <summary>
		/// Each argument is added with a leading space, so {"a", "b.bddb"} gives " a b.bddb". No
		/// arguments leaves the path "".
		/// </summary>
		public DBConfigForm(string[] args)
		{
		    InitializeComponent();
			DefTemp = "默认";
			DBConfigFilePath = "";
			IsListError = false;
			iEasterEgg_SelFileDb = 0;
			iEasterEgg_ShowConfig = 0;
			m_Debug = false;
			iEasterEgg_ShowDesignerBtn = 0;
			tab_curConfig.Top = 16;
			menu_Main.Visible = false;
			string text = "";
			if (0 == args.Length)
			{
				return;
			}
			int i = 0;
			while (i < args.Length)
			{
				text = text + " " + args[i];
				i++;
			}
			this.DBConfigFilePath = text;
			return;
		}

		private void TempleateList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// DefTemp is updated first, so a later Save overwrites the row chosen here.
			DefTemp = TempleateList.Text;
			DataRow dataRow = null;
			// Single quotes are doubled for the DataTable.Select filter: the name O'Neil becomes
			// TempleateName = 'O''Neil'.
			string filter = "TempleateName = '" + DefTemp.Replace("'", "''") + "'";
			if (!GetDataRowByFilter(ref dataRow, filter))
			{
				ShowMessage("检索数据出现不应有错误！");
				return;
			}
            // The type is compared in lower case, so any casing matches, and an unknown type
            // leaves the radios as they are. Each branch also calls its GetDBType_* method because
            // setting Checked in code does not raise the Click event those methods are wired to.
            var strDbType = MySecurity.SDecryptString(dataRow["DbType"].ToString());
			if (strDbType.ToLower() == "oracle")
			{
				Oracle.Checked = true;
                GetDBType_Oracle(null, null);
			}
			if (strDbType.ToLower() == "msde")
			{
				MSDE.Checked = true;
				GetDBType_Msde(null, null);
			}
			if (strDbType.ToLower() == "access")
			{
				Access.Checked = true;
				GetDBType_Access(null, null);
			}
			if (strDbType.ToLower() == "sqlite")
			{
				this.SQLite.Checked = true;
				GetDBType_SQLite(null, null);
			}
			if (strDbType.ToLower() == "filedb")
			{
				FileDb.Checked = true;
				GetDBType_FileDb(null, null);
			}
			if (strDbType.ToLower() == "mysql")
			{
				MySql.Checked = true;
				GetDBType_MySql(null, null);
			}
			if (strDbType.ToLower() == "industrial")
			{
				Industrial.Checked = true;
				GetDBType_Industrial(null, null);
			}
			UserName.Text = MySecurity.SDecryptString(dataRow["DbUserName"].ToString());
			PassWord.Text = MySecurity.SDecryptString(dataRow["DbUserPwd"].ToString());
			DBName.Text = MySecurity.SDecryptString(dataRow["DbDataBaseName"].ToString());
			DBPath.Text = MySecurity.SDecryptString(dataRow["DbLocalServer"].ToString());
			// If decoding the stored port yields an empty string, the stored text is put into Port
			// as it is.
			if (string.IsNullOrEmpty(MySecurity.SDecryptString(dataRow["Port"].ToString())))
			{
				Port.Text = dataRow["Port"].ToString();
			}
			else
			{
				Port.Text = MySecurity.SDecryptString(dataRow["Port"].ToString());
			}
			// The stored fields are applied after GetDBType_Oracle, so the port it set to 1521 is
			// replaced by the saved one.
			if (strDbType.ToLower() == "oracle")
			{
				panel_SID.Visible = true;
				// Checking BUseOEMLocatorBox raises CheckedChanged, which runs
				// BUseOEMLocatorBox_Clicked and disables the port and database name fields.
				if (MySecurity.SDecryptString(dataRow["ServerNameMode"].ToString()) == "1")
				{
					BUseOEMLocatorBox.Checked = true;
				}
				// Files without a UseODAC column get one here, so Save can later write the column.
				if (!dt.Columns.Contains("UseODAC"))
				{
					dt.Columns.Add(new DataColumn("UseODAC", typeof(string)));
					check_DisUseClient.Checked = false;
				}
				else if (MySecurity.SDecryptString(dataRow["UseODAC"].ToString()) == "1")
				{
					check_DisUseClient.Checked = true;
				}
				// Only a decoded "1" selects SID; any other value, including empty, selects
				// SERVICE_NAME.
				if (MySecurity.SDecryptString(dataRow["SID"].ToString()) == "1")
				{
					SID.Checked = true;
				}
				else
				{
					SERVICE_NAME.Checked = true;
				}
				text_WebPath.Text = MySecurity.SDecryptString(dataRow["WebDBAccessPath"].ToString());
			}
            else if (strDbType.ToLower() == "industrial")
            {
                text_WebPath.Text = MySecurity.SDecryptString(dataRow["WebDBAccessPath"].ToString());
			}
			else
			{
				// Every type except Oracle and Industrial hides the SID panel here;
				// GetDBType_Industrial has already hidden it for Industrial.
				panel_SID.Visible = false;
			}
		}

		/// <summary>
		/// Enables all server fields, shows the local service name box and replays its handler so
		/// the port and database name fields follow its current check state. The constructor and
		/// the selection handler call it directly with null arguments.
		/// </summary>
		private void GetDBType_Oracle(object sender, EventArgs e)
		{
			UserName.Enabled = true;
			UserNameTitle.Enabled = true;
			DBName.Enabled = true;
			DBNameTitle.Enabled = true;
			BrownBtn.Visible = false;
			Port.Enabled = true;
			PortTitle.Enabled = true;
			BUseOEMLocatorBox.Visible = true;
			BUseOEMLocatorBox_Clicked(null, null);
		    // Default port for a fresh Oracle choice; when a template is loaded, its stored port
		    // is applied after this call.
		    this.Port.Value = 1521;
			label_WebPath.Visible = true;
			text_WebPath.Visible = true;
			label_WebPath.Text = "备用Web服务：";
			btn_TestWebPath.Visible = true;
			panel_SID.Visible = true;
		}

		/// <summary>
		/// A file database: user, database name and port are disabled and the browse button
		/// appears. The password box stays enabled because the Access connection string passes it
		/// on.
		/// </summary>
		private void GetDBType_Access(object sender, EventArgs e)
		{
			UserName.Enabled = false;
			UserNameTitle.Enabled = false;
			DBName.Enabled = false;
			DBNameTitle.Enabled = false;
			BrownBtn.Visible = true;
			Port.Enabled = false;
			PortTitle.Enabled = false;
			check_DisUseClient.Visible = false;
			BUseOEMLocatorBox.Visible = false;
			DBPathTitle.Text = "数据库地址：";
			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
			panel_SID.Visible = false;
		}

		/// <summary>
		/// Same layout as Access; the password stays enabled because dbsqlitetestConnected appends
		/// it to the path.
		/// </summary>
		private void GetDBType_SQLite(object sender, EventArgs e)
		{
			UserName.Enabled = false;
			UserNameTitle.Enabled = false;
			DBName.Enabled = false;
			DBNameTitle.Enabled = false;
			BrownBtn.Visible = true;
			Port.Enabled = false;
			PortTitle.Enabled = false;
			check_DisUseClient.Visible = false;
			BUseOEMLocatorBox.Visible = false;
			DBPathTitle.Text = "数据库地址：";
			panel_SID.Visible = false;
			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
		}

		private void GetDBType_MySql(object sender, EventArgs e)
		{
			UserName.Enabled = true;
			UserNameTitle.Enabled = true;
			DBName.Enabled = true;
			DBNameTitle.Enabled = true;
			BrownBtn.Visible = false;
			Port.Enabled = true;
			PortTitle.Enabled = true;
			check_DisUseClient.Visible = false;
			BUseOEMLocatorBox.Visible = false;
			DBPathTitle.Text = "数据库地址：";
			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
			panel_SID.Visible = false;
		}

		/// <summary>
		/// Like a server type, but it resets the port to 5678 and shows the web path row labelled
		/// as a Remoting service with its test button.
		/// </summary>
		private void GetDBType_Industrial(object sender, EventArgs e)
		{
			UserName.Enabled = true;
			UserNameTitle.Enabled = true;
			DBName.Enabled = true;
			DBNameTitle.Enabled = true;
			BrownBtn.Visible = false;
			Port.Enabled = true;
			Port.Value = 5678;
			PortTitle.Enabled = true;
			check_DisUseClient.Visible = false;
			BUseOEMLocatorBox.Visible = false;
			DBPathTitle.Text = "数据库地址：";
			label_WebPath.Visible = true;
			text_WebPath.Visible = true;
			label_WebPath.Text = "Remoting服务：";
			btn_TestWebPath.Visible = true;
			panel_SID.Visible = false;
		}

		/// <summary>
		/// The port stays disabled because GetSqlServerConnectionString puts no port into its
		/// string.
		/// </summary>
		private void GetDBType_Msde(object sender, EventArgs e)
		{
			UserName.Enabled = true;
			UserNameTitle.Enabled = true;
			DBName.Enabled = true;
			DBNameTitle.Enabled = true;
			BrownBtn.Visible = false;
			Port.Enabled = false;
			PortTitle.Enabled = false;
			check_DisUseClient.Visible = false;
			BUseOEMLocatorBox.Visible = false;
			DBPathTitle.Text = "数据库地址：";
			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
			panel_SID.Visible = false;
		}

		/// <summary>
		/// Same layout as Access and SQLite; GetFileDbConnectionString chooses a provider from the
		/// file extension.
		/// </summary>
		private void GetDBType_FileDb(object sender, EventArgs e)
		{
			UserName.Enabled = false;
			UserNameTitle.Enabled = false;
			DBName.Enabled = false;
			DBNameTitle.Enabled = false;
			BrownBtn.Visible = true;
			Port.Enabled = false;
			PortTitle.Enabled = false;
			check_DisUseClient.Visible = false;
			BUseOEMLocatorBox.Visible = false;
			DBPathTitle.Text = "数据库地址：";
			label_WebPath.Visible = false;
			text_WebPath.Visible = false;
			btn_TestWebPath.Visible = false;
			panel_SID.Visible = false;
		}

		/// <summary>
		/// Access, SQLite and FileDb open a picker; for other types the path is set to "". A cancelled
		/// picker returns before the path is touched.
		/// </summary>
		private void btnSelPath_Click(object sender, EventArgs e)
		{
			string str = "";
			if (Access.Checked)
			{
				if (OpenAccessFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				str = OpenAccessFileDialog.FileName;
			}
			if (SQLite.Checked)
			{
				if (OpenSQLiteFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				str = OpenSQLiteFileDialog.FileName;
			}
			if (FileDb.Checked)
			{
				if (OpenFileDbDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				str = OpenFileDbDialog.FileName;
			}
            DBPath.Text = str;
		}

		/// <summary>
		/// Validates the form before a connection test. Access and SQLite need only a path with a
		/// matching extension, compared case-sensitively, so "X.MDB" is rejected. FileDb needs only
		/// a path. The other types require a user name, password and database name.
		/// </summary>
		private bool CanTestConnected()
		{
			if (DBPath.Text == "")
			{
                ShowMessage("数据库地址不能为空！");
				return false;
			}
			if (Access.Checked)
			{
				string text = DBPath.Text;
				int num = text.LastIndexOf('.');
				if (num == -1)
				{
                    ShowMessage("请选择合适的Access数据库！");
                    return false;
				}
				// The extension runs from the last dot to the end: "C:\a.b\db.mdb" gives ".mdb",
				// while "C:\a.b\db" gives ".b\db" and is rejected.
				string a = text.Substring(num, text.Length - num);
                if (a != ".mdb" && a != ".accdb")
                {
                    ShowMessage("请选择合适的Access数据库！");
					return false;
				}
				return true;
			}
            if (SQLite.Checked)
			{
				string text2 = DBPath.Text;
				int num2 = text2.LastIndexOf('.');
				if (num2 == -1)
				{
                    ShowMessage("请选择合适的SQLite数据库！");
					return false;
				}
				if (text2.Substring(num2, text2.Length - num2) != ".db")
				{
					ShowMessage("请选择合适的SQLite数据库！");
	                return false;
				}
				return true;
			}
			if (FileDb.Checked)
			{
				return true;
			}
			// Oracle, MSDE, MySql and Industrial reach these checks; the first empty field gets
			// the focus.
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
			return true;
		}

		/// <summary>
		/// Builds the column set written to the file plus one Oracle row named "默认" with port 1521,
		/// marked Default "1". Nothing is written to disk here; the file appears only on the next
		/// save.
		/// </summary>
		private void InitDefaultTable()
		{
			dt = new DataTable();
			dt.Columns.Add(new DataColumn("LocalUnitCode", typeof(string)));
			dt.Columns.Add(new DataColumn("LocalUnitName", typeof(string)));
			dt.Columns.Add(new DataColumn("DbType", typeof(string)));
			dt.Columns.Add(new DataColumn("DbUserName", typeof(string)));
			dt.Columns.Add(new DataColumn("DbUserPwd", typeof(string)));
			dt.Columns.Add(new DataColumn("DbDataBaseName", typeof(string)));
			dt.Columns.Add(new DataColumn("DbLocalServer", typeof(string)));
			dt.Columns.Add(new DataColumn("Port", typeof(string)));
			dt.Columns.Add(new DataColumn("TempleateName", typeof(string)));
			dt.Columns.Add(new DataColumn("ServerNameMode", typeof(string)));
			dt.Columns.Add(new DataColumn("Default", typeof(string)));
			dt.Columns.Add(new DataColumn("IsMSDE2005", typeof(string)));
			dt.Columns.Add(new DataColumn("UseODAC", typeof(string)));
			dt.Columns.Add(new DataColumn("WebDBAccessPath", typeof(string)));
			dt.Columns.Add(new DataColumn("SID", typeof(string)));
			dt.TableName = "DBConfig";
			DataRow dr = dt.NewRow();
			dr["LocalUnitCode"] = "";
			dr["LocalUnitName"] = "";
			dr["DbType"] = MySecurity.SEncryptString("Oracle");
			dr["DbUserName"] = "";
			dr["DbUserPwd"] = "";
			dr["DbDataBaseName"] = "";
			dr["DbLocalServer"] = "";
			dr["WebDBAccessPath"] = "";
			dr["Port"] = MySecurity.SEncryptString("1521");
			dr["TempleateName"] = "默认";
			dr["ServerNameMode"] = MySecurity.SEncryptString("0");
			dr["IsMSDE2005"] = MySecurity.SEncryptString("0");
			dr["Default"] = "1";
			dr["SID"] = "0";
			dt.Rows.Add(dr);
			TempleateList.Items.Add("默认");
			TempleateList.SelectedText = "默认";
		}

        /// <summary>
        /// Loads the templates from DBConfigFilePath into dt and the list, falling back to a
        /// default table when the file is missing or cannot be read.
        /// </summary>
        private void LoadDataFile()
        {
            // With no path there is nothing to load: the menu is shown, the tab is moved below it
            // to 25 and kept disabled.
            if (this.DBConfigFilePath == "")
            {
                menu_Main.Visible = true;
                tab_curConfig.Top = 25;
                tab_curConfig.Enabled = false;
                return;
            }
            tab_curConfig.Enabled = true;
            TempleateList.Items.Clear();
            // A missing file is not an error; the in-memory default table is used, and Save
            // creates the file.
            if (!File.Exists(this.DBConfigFilePath))
            {
                InitDefaultTable();
                return;
            }
            try
            {
                dt = new DataTable();
                // Files lacking these two columns get them here, so later lookups of those columns
                // in the selection handler and in Save do not throw.
                dt.ReadXml(this.DBConfigFilePath);
                if (!dt.Columns.Contains("WebDBAccessPath"))
                {
                    dt.Columns.Add(new DataColumn("WebDBAccessPath", typeof(string)));
                }
                if (!dt.Columns.Contains("SID"))
                {
                    dt.Columns.Add(new DataColumn("SID", typeof(string)));
                }
            }
            catch (Exception)
            {
                // Any read error discards what was loaded and falls back to the default table; the
                // file on disk is replaced on the next save.
                ShowMessage("载入配置文件出错，可能文件被破坏，请重新添写！");
                InitDefaultTable();
            }
            string text = "";
            // An empty filter with a sort returns every row ordered by name, so the list is
            // alphabetical; if several rows are marked Default "1", the last in that order wins.
            foreach (DataRow item in dt.Select("", "TempleateName"))
            {
                TempleateList.Items.Add(item["TempleateName"].ToString());
                if (item["Default"].ToString() == "1")
                {
                    text = item["TempleateName"].ToString();
                }
            }
            // Delete is offered only when more than one template exists.
            if (dt.Rows.Count > 1)
            {
                btn_DelTemplete.Visible = true;
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which loads that row into the
            // controls. If no row is marked as default, nothing is selected and the controls keep
            // their current values.
            if (text != "")
            {
                TempleateList.SelectedIndex = TempleateList.Items.IndexOf(text);
            }
        }

        private void DBConfigForm_Shown(object sender, EventArgs e)
        {
            LoadDataFile();
        }

		/// <summary>
		/// True when any row already has this name; it uses the same quote doubling as the other
		/// filters.
		/// </summary>
		private bool tempchange(string tempname)
		{
			string filter = "TempleateName = '" + tempname.Replace("'", "''") + "'";
			DataRow[] array = dt.Select(filter);
			if (0 != array.Length)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Save-as: adds the form's settings as a new template row that becomes the default, then
		/// runs the normal save.
		/// </summary>
		private void tmsavebtn_Click(object sender, EventArgs e)
		{
            // Keeping the name of the template being edited would create a second row with that
            // name, so it is refused.
            if (TempleateList.Text.Trim() == DefTemp.Trim())
            {
                ShowMessage("配置模板名称重复，请选择一个未使用模板名称！");
                TempleateList.Focus();
                return;
            }
            if (TempleateList.Text.Trim() != DefTemp.Trim() && tempchange(TempleateList.Text.Trim()))
            {
                ShowMessage("很报歉，您修改的配置模板名称“" + TempleateList.Text + "”已经存在，请重新修改！");
                TempleateList.Focus();
                return;
            }
            // Only one row may carry Default "1"; the new row is marked below.
            foreach (DataRow dataRow in dt.Rows)
            {
                dataRow["Default"] = "0";
            }
            var dr = dt.NewRow();
            if (Oracle.Checked)
            {
                dr["DbType"] = MySecurity.SEncryptString("Oracle");
                // WebDBAccessPath is filled only for Oracle and Industrial; for other types the
                // new row leaves it null.
                dr["WebDBAccessPath"] = MySecurity.SEncryptString(text_WebPath.Text);
            }
            if (MSDE.Checked)
                dr["DbType"] = MySecurity.SEncryptString("MSDE");
            if (Access.Checked)
                dr["DbType"] = MySecurity.SEncryptString("Access");
            if (SQLite.Checked)
                dr["DbType"] = MySecurity.SEncryptString("SQLite");
            if (MySql.Checked)
                dr["DbType"] = MySecurity.SEncryptString("MySql");
            if (Industrial.Checked)
            {
                dr["DbType"] = MySecurity.SEncryptString("Industrial");
                dr["WebDBAccessPath"] = MySecurity.SEncryptString(text_WebPath.Text);
            }

            dr["DbUserName"] = MySecurity.SEncryptString(UserName.Text);
            dr["DbUserPwd"] = MySecurity.SEncryptString(PassWord.Text);
            dr["DbDataBaseName"] = MySecurity.SEncryptString(DBName.Text);
            dr["DbLocalServer"] = MySecurity.SEncryptString(DBPath.Text);
            dr["Port"] = MySecurity.SEncryptString(Port.Text);
            dr["TempleateName"] = TempleateList.Text;
            dr["Default"] = "1";
            dr["ServerNameMode"] = MySecurity.SEncryptString(BUseOEMLocatorBox.Checked ? "1" : "0");
            if (!dt.Columns.Contains("UseODAC"))
            {
                dt.Columns.Add(new DataColumn("UseODAC", typeof(string)));
            }
            dr["UseODAC"] = MySecurity.SEncryptString(check_DisUseClient.Checked ? "1" : "0");
            dr["SID"] = MySecurity.SEncryptString(SID.Checked ? "1" : "0");
            dt.Rows.Add(dr);
            // The file is written once here with the new row and again by Save through
            // SaveBtn_Click below.
            dt.WriteXml(this.DBConfigFilePath, XmlWriteMode.WriteSchema);
            string defName = "";
            // The list is rebuilt in row order, not sorted by name as in LoadDataFile. Selecting
            // the new default by index makes the selection handler set DefTemp to the new name, so
            // Save then finds and updates the new row.
            TempleateList.Items.Clear();
            foreach (DataRow item in dt.Rows)
            {
                TempleateList.Items.Add((item["TempleateName"].ToString()));
                if (item["Default"].ToString() == "1")
                {
                    defName = item["TempleateName"].ToString();
                }
            }
            if (defName != "")
            {
                TempleateList.SelectedIndex = TempleateList.Items.IndexOf(defName);
            }
            SaveBtn_Click(null, null);
            btn_DelTemplete.Visible = true;
		}

		private void ShowMessage(string Msg)
		{
			// Warning box with a single OK button, owned by this form.
			MessageBox.Show(this, Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private bool UserConfirm(string Msg)
		{
			// Only Cancel returns false.
			if (MessageBox.Show(Msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
			{
				return false;
			}
			return true;
		}

        private void btn_DelTemplete_Click(object sender, EventArgs e)
        {
            // The last remaining template cannot be deleted.
            if (TempleateList.Items.Count == 1)
                return;
            if (!UserConfirm("您确定要删除当前模板吗？"))
                return;
            DataRow dataRow = null;
            // The row is looked up by DefTemp, the last selected or saved name, not by text typed
            // into the list.
            string filter = "TempleateName='" + DefTemp.Replace("'", "''") + "'";
            if (!GetDataRowByFilter(ref dataRow, filter))
            {
                ShowMessage("检索出现不应用错误！");
                return;
            }
            // Delete marks the row in the table; the change reaches the file only when a save next
            // writes it.
            dataRow.Delete();
            string defName = "";
            TempleateList.Items.Clear();
            foreach (DataRow item in dt.Rows)
            {
                // Rows marked deleted are skipped when the list is rebuilt.
                if (item.RowState == DataRowState.Deleted)
                    continue;
                TempleateList.Items.Add(item["TempleateName"].ToString());
                if (item["Default"].ToString() == "1")
                    defName = item["TempleateName"].ToString();
            }
            // If the deleted row was the default, the first remaining entry is selected instead;
            // either way the selection handler loads it and updates DefTemp.
            if (defName != "")
                TempleateList.SelectedIndex = TempleateList.Items.IndexOf(defName);
            else
                TempleateList.SelectedIndex = 0;
            if (TempleateList.Items.Count == 1)
                btn_DelTemplete.Visible = false;
            TempleateList.Focus();
            ShowMessage("删除成功！");
        }
        /// <summary>
        /// 测试Oracle当前连接
        /// </summary>
        /// <returns></returns>
		private bool dboracletestConnected()
		{
            // The string is shown first, while debug mode is on, so it can be checked even when
            // the open fails.
            var connStr = GetOracleConnectionString();
            DebugMsg(connStr);
            DBAccess dbAccess = new DBAccess(DBKind.Oracle, connStr);
            var isOpen = dbAccess.OpenConnection();
            if (!isOpen)
                DebugMsg(dbAccess.ErrMsg);
            // The connection is closed whether or not it opened, and the open result is returned.
            dbAccess.CloseConnection();
            return isOpen;
		}
        /// <summary>
        /// 测试SqlServer数据库当前连接
        /// </summary>
        /// <returns></returns>
		private bool dbmsdetestConnected()
		{
            var connectionString = GetSqlServerConnectionString();
            DebugMsg(connectionString);
			// Any open failure is reported as false; the finally block closes and disposes the
			// connection on both paths.
			var sqlConnection = new System.Data.SqlClient.SqlConnection();
			sqlConnection.ConnectionString = connectionString;
			try
            {
                sqlConnection.Open();
            }
            catch (Exception ex)
            {
                DebugMsg(ex.Message);
                return false;
			}
			finally
			{
				sqlConnection.Close();
				sqlConnection.Dispose();
			}
			return true;
		}
        /// <summary>
        /// 测试Access数据库当前连接
        /// </summary>
        /// <returns></returns>
		private bool dbaccesstestConnected()
		{
            // First try uses ACE 12.0 for .accdb and Jet 4.0 otherwise; see
            // GetAccessConnectionString.
            var connectionString = GetAccessConnectionString();
            DebugMsg(connectionString);
			var oleDbConnection = new System.Data.OleDb.OleDbConnection();
			oleDbConnection.ConnectionString = connectionString;
			string text = "";
			try
			{
                oleDbConnection.Open();
				// Returning from inside try still runs the finally block, so the first connection
				// is closed on success too.
				return true;
			}
            catch (Exception ex1)
            {
                DebugMsg("默认驱动连接失败！");
                text += ex1.Message;
            }
            finally
			{
				oleDbConnection.Close();
				oleDbConnection.Dispose();
			}
            // Only after the first provider fails is the ACE 14.0 string tried; success with
            // either provider counts as connected.
            connectionString = GetAccessConnectionString2();
            DebugMsg(connectionString);
			oleDbConnection = new System.Data.OleDb.OleDbConnection();
			oleDbConnection.ConnectionString = connectionString;
			DebugMsg("换驱动测试！");
			try
			{
				oleDbConnection.Open();
				DebugMsg("新的驱动OK！");
			}
			catch (Exception exception)
			{
				DebugMsg("新的驱动错误：" + exception.Message);
				DebugMsg(exception.Message);
				return false;
			}
			finally
			{
				oleDbConnection.Close();
				oleDbConnection.Dispose();
			}
			return true;
		}
        /// <summary>
        /// 测试SQlite当前连接
        /// </summary>
        /// <returns></returns>
		private bool dbsqlitetestConnected()
		{
            bool result = false;
            string text = DBPath.Text;
			// A missing file only asks for confirmation; after OK the path is still handed to
			// DBAccess to open.
			if (!File.Exists(text))
			{
                if (!UserConfirm("当前路径不存在，是否自动创建数据库文件？\n" + text))
                {
                    return false;
                }
			}
            string connStr = text;
            // A password is appended after a pipe, so path a.db with password pw gives "a.db|pw".
            if (!string.IsNullOrEmpty(PassWord.Text))
            {
                connStr = connStr + "|" + PassWord.Text;
            }
            DBAccess dbAccess = new DBAccess(DBKind.SQLite, connStr);
            result = dbAccess.OpenConnection();
            dbAccess.CloseConnection();
            return result;
		}

        private bool dbFileDbtestConnected()
        {
            bool result = false;
            string text = DBPath.Text;
            // Unlike SQLite, a missing file is refused outright.
            if (!File.Exists(text))
            {
                ShowMessage("当前路径不存在！\n" + text);
                return false;
            }
            // The extension is compared in lower case. An XML file is read with its schema, and
            // any parse error goes to the catch in btn_TestConnection_Click.
            if (Path.GetExtension(text).ToLower().Equals(".xml"))
            {
                DataSet dataSet = new DataSet();
                dataSet.ReadXml(text, XmlReadMode.ReadSchema);
                dataSet.Dispose();
            }
            else
            {
                // Other extensions get an OLE DB string; see GetFileDbConnectionString.
                string connStr = GetFileDbConnectionString();
                DBAccess dbAccess = new DBAccess(DBKind.FileDb, connStr);
                result = dbAccess.OpenConnection();
                dbAccess.CloseConnection();
            }
            return result;
        }
        /// <summary>
        /// 获取Oracle数据库连接字符串
        /// </summary>
        /// <returns></returns>
		private string GetOracleConnectionString()
		{
			var connectionString = "";
			// In local service name mode, DBPath holds the name and port and database name are
			// ignored: "Data Source=<name>;User ID=<user>;password=<pwd>;".
			if (this.BUseOEMLocatorBox.Checked)
			{
				connectionString += "Data Source=";
				connectionString += this.DBPath.Text;
				connectionString += ";User ID=";
				connectionString += this.UserName.Text;
				connectionString += ";password=";
				connectionString += this.PassWord.Text;
				connectionString += ";";
			}
			else
			{
				// Otherwise a full descriptor is built. Host dbhost, port 1521 and name ORCL with
				// SERVICE_NAME give Data
				// Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=dbhost)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ORCL)));User
				// Id=..;Password=..;
				connectionString = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=";
				connectionString += this.DBPath.Text;
				connectionString += ")(PORT=";
				connectionString += this.Port.Value.ToString();
				connectionString += ")))";
				// Checking SID puts DBName in a SID entry instead of SERVICE_NAME.
				if (this.SID.Checked)
				{
					connectionString += "(CONNECT_DATA=(SERVER=DEDICATED)(SID=";
				}
				else
				{
					connectionString += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=";
				}
				connectionString += this.DBName.Text;
				connectionString += ")));User Id=";
				connectionString += this.UserName.Text;
				connectionString += ";Password=";
				connectionString += this.PassWord.Text;
				connectionString += ";";
			}
			return connectionString;
		}

        /// <summary>
        /// Builds the first Access string tried by dbaccesstestConnected and returned by
        /// GetCurConnStr.
        /// </summary>
        private string GetAccessConnectionString()
        {
			var connectionString = "";
			// This test trims the path and ignores case, unlike the extension check in
			// CanTestConnected, but the path is inserted untrimmed.
			if (this.DBPath.Text.Trim().EndsWith(".accdb", StringComparison.CurrentCultureIgnoreCase))
			{
				connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
				connectionString += this.DBPath.Text;
				// The password is appended even when empty, leaving "Jet OLEDB:Database Password="
				// with no value.
				connectionString += ";Persist Security Info=False;Jet OLEDB:Database Password=";
				connectionString += this.PassWord.Text;
			}
			else
			{
				connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
				connectionString += this.DBPath.Text;
				connectionString += ";Persist Security Info=False;Jet OLEDB:Database Password=";
				connectionString += this.PassWord.Text;
			}
			return connectionString;
		}

        /// <summary>
        /// Fallback string used only by dbaccesstestConnected after the first provider fails;
        /// always ACE 14.0, whatever the extension.
        /// </summary>
        private string GetAccessConnectionString2()
        {
			var connectionString = "";
			connectionString = "Provider=Microsoft.ACE.OLEDB.14.0;Data Source=";
			connectionString += this.DBPath.Text;
			connectionString += ";Persist Security Info=False;Jet OLEDB:Database Password=";
			connectionString += this.PassWord.Text;
			return connectionString;
		}
        
        /// <summary>
        /// 测试Sql连接字符串
        /// </summary>
        /// <returns></returns>
		private string GetSqlServerConnectionString()
		{
			// DBPath is the server value and no port is added, e.g.
			// "Server=srv;uid=sa;pwd=x;database=d".
			var connectionString = "";
			connectionString += "Server=";
			connectionString += this.DBPath.Text;
			connectionString += ";uid=" + this.UserName.Text;
			connectionString += ";pwd=" + this.PassWord.Text;
			connectionString += ";database=" + this.DBName.Text;
			return connectionString;
		}
        /// <summary>
        /// 测试Mysql数据库当前连接
        /// </summary>
        /// <returns></returns>
		private bool dbMysqltestConnected()
		{
			string text = this.GetMySqlConnectionString();
			this.DebugMsg(text);
			// The global:: prefix is needed because this form has a field named MySql (the radio
			// button), which would otherwise hide the MySql namespace.
			global::MySql.Data.MySqlClient.MySqlConnection mySqlConnection = new global::MySql.Data.MySqlClient.MySqlConnection();
			mySqlConnection.ConnectionString = text;
			try
			{
				mySqlConnection.Open();
			}
			catch (Exception ex)
			{
				this.DebugMsg(ex.Message);
				return false;
			}
			finally
			{
				mySqlConnection.Close();
				mySqlConnection.Dispose();
			}
			return true;
		}
        /// <summary>
        /// 测试Industrial数据库当前连接
        /// </summary>
        /// <returns></returns>
		private bool dbindtestConnected()
		{
			string serverStr = this.GetDriverServerStr();
            DebugMsg(serverStr);
			IndustrialAccess.IndustrialOperation dataAccess = null;
			try
			{
				// Exceptions from the constructor or from OpenConnection both give false. The
				// finally block runs even after the return in try and closes only an object that
				// was created.
				dataAccess = new IndustrialAccess.IndustrialOperation(serverStr, false);
				return dataAccess.OpenConnection();
			}
			catch (Exception exception)
			{
                DebugMsg(exception.Message);
				return false;
			}
			finally
			{
				if (dataAccess != null) dataAccess.CloseConnection();
			}
		}
        
        private string GetDriverServerStr()
        {
			var connectionString = "";
			// The values are joined with pipes and nothing is escaped, e.g.
			// "user|pw|host|5678|db".
			connectionString += this.UserName.Text + "|" + this.PassWord.Text;
			connectionString += "|" + this.DBPath.Text;
			connectionString += "|" + this.Port.Value.ToString();
			connectionString += "|" + this.DBName.Text;
			return connectionString;
		}

        private string GetMySqlConnectionString()
        {
			// Produces the same text as GetSqlServerConnectionString; the Port field is not used.
			var connectionString = "";
			connectionString += "Server=" + this.DBPath.Text;
			connectionString += ";uid=" + this.UserName.Text;
			connectionString += ";pwd=" + this.PassWord.Text;
			connectionString += ";database=" + this.DBName.Text;
			return connectionString;
		}

        private string GetFileDbConnectionString()
        {
            var connectionString = "";
            string str = Path.GetExtension(this.DBPath.Text);
            // .xls uses Jet 4.0 and .xlsx uses ACE 12.0; .xml, any other extension and a path with
            // no extension all return "".
            switch (str.ToLower())
            {
            case ".xls":
                connectionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                    this.DBPath.Text + ";Persist Security Info=False;Jet OLEDB:Database Password=" + this.PassWord.Text;
                break;
            case ".xlsx":
                connectionString =
                    "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" +
                    this.DBPath.Text + ";Persist Security Info=False;Jet OLEDB:Database Password=" + this.PassWord.Text;
                break;
            case ".xml":
                break;
            }
            return connectionString;
        }

		private void btn_TestConnection_Click(object sender, EventArgs e)
		{
		    // Validation runs first and shows its own message, so a failed check never reaches a
		    // connection attempt.
		    if (!CanTestConnected())
		        return;
		    var testResult = false;
		    try
		    {
		        // The type radios share one container, so at most one branch runs; any exception
		        // from it is reported as a failure along with its message.
		        if (Oracle.Checked)
		            testResult = dboracletestConnected();
		        if (MSDE.Checked)
		            testResult = dbmsdetestConnected();
		        if (Access.Checked)
		            testResult = dbaccesstestConnected();
		        if (SQLite.Checked)
		            testResult = dbsqlitetestConnected();
		        if (MySql.Checked)
		            testResult = dbMysqltestConnected();
		        if (Industrial.Checked)
		            testResult = dbindtestConnected();
		        if (FileDb.Checked)
		            testResult = dbFileDbtestConnected();
		        if (testResult)
		            ShowMessage("连接成功！");
		        else
		            ShowMessage("连接失败！");
		    }
		    catch (Exception exception)
		    {
		        ShowMessage("连接失败！\n" + exception.Message);
		    }
		}

		/// <summary>
		/// Wired to CheckedChanged, so it also runs when the box is changed from code, such as from
		/// the selection handler or check_DisUseClient_Click.
		/// </summary>
		private void BUseOEMLocatorBox_Clicked(object sender, EventArgs e)
		{
			// Local service name mode disables port and database name and clears and locks the
			// ODAC box, because the two modes exclude each other.
			if (this.BUseOEMLocatorBox.Checked)
			{
				this.PortTitle.Enabled = false;
				this.Port.Enabled = false;
				this.DBPathTitle.Text = "本地服务名：";
				this.DBNameTitle.Enabled = false;
				this.DBName.Enabled = false;
				this.check_DisUseClient.Checked = false;
				this.check_DisUseClient.Enabled = false;
				return;
			}
			this.DBPathTitle.Text = "数据库地址：";
			this.DBNameTitle.Enabled = true;
			this.DBName.Enabled = true;
			this.Port.Enabled = true;
			this.PortTitle.Enabled = true;
			this.check_DisUseClient.Enabled = true;
			return;
		}

		private void SaveBtn_Click(object sender, EventArgs e)
		{
			// Nothing changes when Save refuses.
			if (!Save())
			{
				return;
			}
			// DefTemp takes the saved name, so a rename made through the list text is followed.
			// Setting DialogResult closes the form when it is shown as a modal dialog.
			DefTemp = TempleateList.Text;
			DialogResult = DialogResult.OK;
		}

		public bool Save()
		{
			// A rename is refused only when the typed name differs from the row being edited and
			// another row already has it; keeping the same name is allowed.
			if (TempleateList.Text.Trim() != DefTemp.Trim() && tempchange(TempleateList.Text.Trim()))
			{
				ShowMessage("很报歉，您修改的配置模板名称“" + TempleateList.Text + "”已经存在，请重新修改！");
				return false;
			}
			DataRow dr = null;
			// The row is found by its old name in DefTemp, so typing a new name in the list
			// renames that row instead of adding one.
			string filter = "TempleateName = '" + DefTemp.Replace("'", "''") + "'";
			if (!GetDataRowByFilter(ref dr, filter))
			{
				ShowMessage("检索数据出现不应有错误！");
				return false;
			}
			// All rows lose the Default mark and the saved row gets it below, so it is selected
			// first on the next load.
			foreach (DataRow dataRow in dt.Rows)
			{
				dataRow["Default"] = "0";
			}
			if (Oracle.Checked)
			{
				dr["DbType"] = MySecurity.SEncryptString("Oracle");
				dr["WebDBAccessPath"] = MySecurity.SEncryptString(text_WebPath.Text);
			}
			if (MSDE.Checked)
				dr["DbType"] = MySecurity.SEncryptString("MSDE");
			if (Access.Checked)
				dr["DbType"] = MySecurity.SEncryptString("Access");
			if (SQLite.Checked)
				dr["DbType"] = MySecurity.SEncryptString("SQLite");
			if (MySql.Checked)
				dr["DbType"] = MySecurity.SEncryptString("MySql");
			if (Industrial.Checked)
			{
				dr["DbType"] = MySecurity.SEncryptString("Industrial");
				dr["WebDBAccessPath"] = MySecurity.SEncryptString(text_WebPath.Text);
			}
			if (FileDb.Checked)
				dr["DbType"] = MySecurity.SEncryptString("FileDb");
			dr["DbUserName"] = MySecurity.SEncryptString(UserName.Text);
			dr["DbUserPwd"] = MySecurity.SEncryptString(PassWord.Text);
			dr["DbDataBaseName"] = MySecurity.SEncryptString(DBName.Text);
			dr["DbLocalServer"] = MySecurity.SEncryptString(DBPath.Text);
			dr["Port"] = MySecurity.SEncryptString(Port.Text);
			dr["TempleateName"] = TempleateList.Text;
			dr["ServerNameMode"] = MySecurity.SEncryptString(BUseOEMLocatorBox.Checked ? "1" : "0");
			dr["SID"] = MySecurity.SEncryptString(SID.Checked ? "1" : "0");
			dr["Default"] = "1";
			if (!dt.Columns.Contains("UseODAC"))
			{
				dt.Columns.Add(new DataColumn("UseODAC", typeof(string)));
			}
			dr["UseODAC"] = MySecurity.SEncryptString(check_DisUseClient.Checked ? "1" : "0");
			// The old file is removed before the whole table, schema included, is written again.
			DelFile(this.DBConfigFilePath);
			dt.WriteXml(this.DBConfigFilePath, XmlWriteMode.WriteSchema);
			return true;
		}

		/// <summary>
		/// Returns the first match; on no match it returns false and leaves dataRow as it was.
		/// </summary>
		private bool GetDataRowByFilter(ref DataRow dataRow, string filter)
		{
			DataRow[] array = dt.Select(filter);
			if (array.Length == 0)
			{
				return false;
			}
			dataRow = array[0];
			return true;
		}

		/// <summary>
		/// Returns true when the file is absent or was deleted, and false when File.Delete throws.
		/// </summary>
		public static bool DelFile(string FilePath)
		{
			if (!File.Exists(FilePath))
			{
				return true;
			}
			try
			{
				File.Delete(FilePath);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		private void CancelBtn_Click(object sender, EventArgs e)
		{
			// Closes without saving, so changes made to dt since the last save stay in memory
			// only.
			Close();
		}

		/// <summary>
		/// Returns the string for the checked type; SQLite and FileDb give "". The MySql branch
		/// uses the SQL Server builder, which produces the same text as GetMySqlConnectionString.
		/// </summary>
		public string GetCurConnStr()
		{
			string connStr = "";
			if (Oracle.Checked)
			{
				connStr = GetOracleConnectionString();
			}
			if (MSDE.Checked)
			{
				connStr = GetSqlServerConnectionString();
			}
			if (Access.Checked)
			{
				connStr = GetAccessConnectionString();
			}
			if (MySql.Checked)
			{
				connStr = GetSqlServerConnectionString();
			}
			if (Industrial.Checked)
			{
				connStr = GetDriverServerStr();
			}
			return connStr;
		}

		/// <summary>
		/// Access maps to OLEDB; SQLite and FileDb leave the result at None.
		/// </summary>
		public DBKind GetCurKind()
		{
			DBKind database = DBKind.None;
			if (this.Oracle.Checked)
			{
				database = DBKind.Oracle;
			}
            if (this.MSDE.Checked)
			{
				database = DBKind.SQLServer;
			}
			if (this.Access.Checked)
			{
				database = DBKind.OLEDB;
			}
			if (this.MySql.Checked)
			{
				database = DBKind.MySQL;
			}
			if (this.Industrial.Checked)
			{
				database = DBKind.Industrial;
			}
			return database;
		}

		/// <summary>
		/// Locks the dialog to the current template: the list is disabled and save-as and delete
		/// are hidden.
		/// </summary>
		public void DisEnanbleTempleate()
		{
			TempleateList.Enabled = false;
			SaveAsBtn.Visible = false;
			btn_DelTemplete.Visible = false;
		}

		private void check_DisUseClient_Click(object sender, EventArgs e)
		{
			// ODAC and local service name mode exclude each other. Unchecking the box raises
			// CheckedChanged, so its handler re-enables port and database name.
			if (this.check_DisUseClient.Checked && this.BUseOEMLocatorBox.Checked)
			{
				MessageBox.Show("不使用Oracle客户端访问数据库不支持服务名模式，请输入确切的IP！");
				this.BUseOEMLocatorBox.Checked = false;
			}
		}

		private void btn_TestWebPath_Click(object sender, EventArgs e)
		{
			string text = text_WebPath.Text;
			if (!text.EndsWith("asmx", StringComparison.CurrentCultureIgnoreCase))
			{
				if (!text.EndsWith("/"))
				{
					text += "/";
				}
				text += "WebDBAccess.asmx";
			}
			if (JugeWebSeviceURL(text))
			{
				MessageBox.Show("测试连接成功！");
				return;
			}
			// The same request is tried a second time before failure is reported.
			if (JugeWebSeviceURL(text))
			{
				MessageBox.Show("测试连接成功！");
				return;
			}
            MessageBox.Show("测试连接失败！");
		}

		/// <summary>
		/// Succeeds when a response arrives within the 10000 ms (10 s) timeout. A bad URL, a
		/// timeout or an error status all throw and give false; null or empty gives false without a
		/// request.
		/// </summary>
		public static bool JugeWebSeviceURL(string URL)
		{
			if (URL == "" || URL == null)
			{
				return false;
			}
			System.Net.WebRequest request = null;
			bool result = true;
			try
			{
				request = System.Net.WebRequest.Create(URL);
				request.Timeout = 10000;
				System.Net.WebResponse response = request.GetResponse();
			}
			catch (Exception)
			{
				result = false;
			}
			finally
			{
				if (request != null)
				{
					// The request is aborted in every case and the response is not read.
					request.Abort();
				}
			}
			return result;
		}

		private void PassWord_Click(object sender, EventArgs e)
		{
			iEasterEgg_ShowConfig++;
			if (iEasterEgg_ShowConfig > 10 && iEasterEgg_SelFileDb > 10)
			{
				MessageBox.Show(PassWord.Text);
			}
		}

		private void SaveBtn_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				iEasterEgg_SelFileDb++;
			}
		}

		private void label3_Click(object sender, EventArgs e)
		{
			// The eleventh click turns debug mode on for the life of the form.
			iEasterEgg_ShowDesignerBtn++;
			if (iEasterEgg_ShowDesignerBtn > 10)
			{
				m_Debug = true;
			}
		}

		/// <summary>
		/// Used by the connection tests to show connection strings and error texts, but only in
		/// debug mode.
		/// </summary>
		private void DebugMsg(string str)
		{
			if (m_Debug)
			{
				MessageBox.Show(str);
			}
		}
        /// <summary>
        /// 询问用户是否确认
        /// </summary>
        /// <param name="form"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
		public bool GetUserSel(IWin32Window form, string Msg)
		{
            // Yes/No box owned by the given window; only No returns false.
            if (MessageBox.Show(form, Msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return false;
            }
            return true;
		}

		private void toolStripMenuItem_New_Click(object sender, EventArgs e)
		{
			// The path is taken from a save dialog, so the file need not exist; LoadDataFile then
			// builds the default table, and the first save creates the file.
			this.DBConfigFilePath = GetSaveFileStr("示例数据库配置文件|*.bddb;*.bddb");
			// A cancelled dialog returns "" and the form is not reloaded.
			if (string.IsNullOrEmpty(this.DBConfigFilePath))
			{
				return;
			}
			LoadDataFile();
			return;
		}

		private void toolStripMenuItem_Open_Click(object sender, EventArgs e)
		{
			// Same as New, but the open dialog requires an existing file, which LoadDataFile then
			// reads.
			this.DBConfigFilePath = GetOpenFileStr("示例数据库配置文件|*.bddb");
			if (string.IsNullOrEmpty(this.DBConfigFilePath))
			{
				return;
			}
			LoadDataFile();
		}

		/// <summary>
		/// Returns the chosen file name, or "" on cancel; the dialog is disposed before returning.
		/// </summary>
		private string GetOpenFileStr(string aFilter)
		{
            var file = new OpenFileDialog();
			file.Filter = aFilter;
			string text = "";
			if (file.ShowDialog() == DialogResult.OK)
			{
                text = file.FileName;
			}
            file.Dispose();
			return text;
		}

		/// <summary>
		/// Same as GetOpenFileStr, using a save dialog.
		/// </summary>
		private string GetSaveFileStr(string aFilter)
		{
            var fileDlg = new SaveFileDialog();
			fileDlg.Filter = aFilter;
			string text = "";
			if (fileDlg.ShowDialog() == DialogResult.OK)
			{
				text = fileDlg.FileName;
			}
            fileDlg.Dispose();
			return text;
		}

		/// <summary>
		/// Releases the designer container before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Oracle is checked at start, Industrial and FileDb are hidden, and the
		/// type radios are wired to Click while BUseOEMLocatorBox uses CheckedChanged. Shown is
		/// hooked to the load, and SaveBtn is the AcceptButton, so Enter runs the save.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBConfigForm));
			this.tab_curConfig = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.Industrial = new System.Windows.Forms.RadioButton();
			this.MySql = new System.Windows.Forms.RadioButton();
			this.FileDb = new System.Windows.Forms.RadioButton();
			this.panel_SID = new System.Windows.Forms.Panel();
			this.SID = new System.Windows.Forms.RadioButton();
			this.SERVICE_NAME = new System.Windows.Forms.RadioButton();
			this.btn_TestWebPath = new System.Windows.Forms.Button();
			this.check_DisUseClient = new System.Windows.Forms.CheckBox();
			this.BUseOEMLocatorBox = new System.Windows.Forms.CheckBox();
			this.SaveAsBtn = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.TempleateList = new System.Windows.Forms.ComboBox();
			this.label_WebPath = new System.Windows.Forms.Label();
			this.PortTitle = new System.Windows.Forms.Label();
			this.BrownBtn = new System.Windows.Forms.Button();
			this.Oracle = new System.Windows.Forms.RadioButton();
			this.btn_DelTemplete = new System.Windows.Forms.Button();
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
			this.btn_TestConnection = new System.Windows.Forms.Button();
			this.UserNameTitle = new System.Windows.Forms.Label();
			this.DBName = new System.Windows.Forms.TextBox();
			this.UserName = new System.Windows.Forms.TextBox();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SaveBtn = new System.Windows.Forms.Button();
			this.OpenAccessFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.OpenSQLiteFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.OpenFileDbDialog = new System.Windows.Forms.OpenFileDialog();
			this.menu_Main = new System.Windows.Forms.MenuStrip();
			this.menu_New = new System.Windows.Forms.ToolStripMenuItem();
			this.menu_Open = new System.Windows.Forms.ToolStripMenuItem();
			this.tab_curConfig.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel_SID.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Port)).BeginInit();
			this.menu_Main.SuspendLayout();
			this.SuspendLayout();
			// 
			// tab_curConfig
			// 
			this.tab_curConfig.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.tab_curConfig.Controls.Add(this.tabPage1);
			this.tab_curConfig.ImageList = this.imageList1;
			this.tab_curConfig.Location = new System.Drawing.Point(25, 26);
			this.tab_curConfig.Name = "tab_curConfig";
			this.tab_curConfig.SelectedIndex = 0;
			this.tab_curConfig.Size = new System.Drawing.Size(479, 309);
			this.tab_curConfig.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.Industrial);
			this.tabPage1.Controls.Add(this.MySql);
			this.tabPage1.Controls.Add(this.FileDb);
			this.tabPage1.Controls.Add(this.panel_SID);
			this.tabPage1.Controls.Add(this.btn_TestWebPath);
			this.tabPage1.Controls.Add(this.check_DisUseClient);
			this.tabPage1.Controls.Add(this.BUseOEMLocatorBox);
			this.tabPage1.Controls.Add(this.SaveAsBtn);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.TempleateList);
			this.tabPage1.Controls.Add(this.label_WebPath);
			this.tabPage1.Controls.Add(this.PortTitle);
			this.tabPage1.Controls.Add(this.BrownBtn);
			this.tabPage1.Controls.Add(this.Oracle);
			this.tabPage1.Controls.Add(this.btn_DelTemplete);
			this.tabPage1.Controls.Add(this.text_WebPath);
			this.tabPage1.Controls.Add(this.DBPath);
			this.tabPage1.Controls.Add(this.DBPathTitle);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.Access);
			this.tabPage1.Controls.Add(this.PassWord);
			this.tabPage1.Controls.Add(this.SQLite);
			this.tabPage1.Controls.Add(this.MSDE);
			this.tabPage1.Controls.Add(this.Port);
			this.tabPage1.Controls.Add(this.DBNameTitle);
			this.tabPage1.Controls.Add(this.PassWordTitle);
			this.tabPage1.Controls.Add(this.btn_TestConnection);
			this.tabPage1.Controls.Add(this.UserNameTitle);
			this.tabPage1.Controls.Add(this.DBName);
			this.tabPage1.Controls.Add(this.UserName);
			this.tabPage1.ImageIndex = 3;
			this.tabPage1.Location = new System.Drawing.Point(4, 23);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(471, 282);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "配置";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// Industrial
			// 
			this.Industrial.AutoSize = true;
			this.Industrial.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Industrial.Location = new System.Drawing.Point(338, 81);
			this.Industrial.Name = "Industrial";
			this.Industrial.Size = new System.Drawing.Size(83, 16);
			this.Industrial.TabIndex = 40;
			this.Industrial.Text = "Industrial";
			this.Industrial.UseVisualStyleBackColor = true;
			this.Industrial.Visible = false;
			this.Industrial.Click += new System.EventHandler(this.GetDBType_Industrial);
			// 
			// MySql
			// 
			this.MySql.AutoSize = true;
			this.MySql.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.MySql.Location = new System.Drawing.Point(367, 52);
			this.MySql.Name = "MySql";
			this.MySql.Size = new System.Drawing.Size(53, 16);
			this.MySql.TabIndex = 40;
			this.MySql.Text = "MySQL";
			this.MySql.UseVisualStyleBackColor = true;
			this.MySql.Click += new System.EventHandler(this.GetDBType_MySql);
			// 
			// FileDb
			// 
			this.FileDb.AutoSize = true;
			this.FileDb.Location = new System.Drawing.Point(374, 104);
			this.FileDb.Name = "FileDb";
			this.FileDb.Size = new System.Drawing.Size(47, 16);
			this.FileDb.TabIndex = 38;
			this.FileDb.Text = "文件";
			this.FileDb.UseVisualStyleBackColor = true;
			this.FileDb.Visible = false;
			this.FileDb.Click += new System.EventHandler(this.GetDBType_FileDb);
			// 
			// panel_SID
			// 
			this.panel_SID.Controls.Add(this.SID);
			this.panel_SID.Controls.Add(this.SERVICE_NAME);
			this.panel_SID.Location = new System.Drawing.Point(237, 129);
			this.panel_SID.Name = "panel_SID";
			this.panel_SID.Size = new System.Drawing.Size(156, 21);
			this.panel_SID.TabIndex = 37;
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
			this.btn_TestWebPath.Location = new System.Drawing.Point(411, 211);
			this.btn_TestWebPath.Name = "btn_TestWebPath";
			this.btn_TestWebPath.Size = new System.Drawing.Size(38, 23);
			this.btn_TestWebPath.TabIndex = 35;
			this.btn_TestWebPath.Text = "测试";
			this.btn_TestWebPath.UseVisualStyleBackColor = true;
			this.btn_TestWebPath.Visible = false;
			this.btn_TestWebPath.Click += new System.EventHandler(this.btn_TestWebPath_Click);
			// 
			// check_DisUseClient
			// 
			this.check_DisUseClient.AutoSize = true;
			this.check_DisUseClient.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.check_DisUseClient.ForeColor = System.Drawing.Color.Red;
			this.check_DisUseClient.Location = new System.Drawing.Point(245, 243);
			this.check_DisUseClient.Name = "check_DisUseClient";
			this.check_DisUseClient.Size = new System.Drawing.Size(120, 16);
			this.check_DisUseClient.TabIndex = 6;
			this.check_DisUseClient.Text = "使用ODAC连接方式";
			this.toolTip1.SetToolTip(this.check_DisUseClient, "点选此方式，访问Oracle数据库，不再需要安装客户端。");
			this.check_DisUseClient.UseVisualStyleBackColor = true;
			this.check_DisUseClient.Visible = false;
			this.check_DisUseClient.Click += new System.EventHandler(this.check_DisUseClient_Click);
			// 
			// BUseOEMLocatorBox
			// 
			this.BUseOEMLocatorBox.AutoSize = true;
			this.BUseOEMLocatorBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BUseOEMLocatorBox.ForeColor = System.Drawing.Color.Navy;
			this.BUseOEMLocatorBox.Location = new System.Drawing.Point(131, 243);
			this.BUseOEMLocatorBox.Name = "LocalServerName";
			this.BUseOEMLocatorBox.Size = new System.Drawing.Size(108, 16);
			this.BUseOEMLocatorBox.TabIndex = 6;
			this.BUseOEMLocatorBox.Text = "服务名访问模式";
			this.BUseOEMLocatorBox.UseVisualStyleBackColor = true;
			this.BUseOEMLocatorBox.Visible = false;
			this.BUseOEMLocatorBox.CheckedChanged += new System.EventHandler(this.BUseOEMLocatorBox_Clicked);
			// 
			// SaveAsBtn
			// 
			this.SaveAsBtn.FlatAppearance.BorderSize = 0;
			this.SaveAsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SaveAsBtn.ImageIndex = 5;
			this.SaveAsBtn.ImageList = this.imageList1;
			this.SaveAsBtn.Location = new System.Drawing.Point(321, 23);
			this.SaveAsBtn.Name = "btn_SaveAs";
			this.SaveAsBtn.Size = new System.Drawing.Size(20, 20);
			this.SaveAsBtn.TabIndex = 34;
			this.SaveAsBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.SaveAsBtn, "另存为新模板,模板名称不能重复！");
			this.SaveAsBtn.UseVisualStyleBackColor = true;
			this.SaveAsBtn.Click += new System.EventHandler(this.tmsavebtn_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			this.imageList1.Images.SetKeyName(0, "del.bmp");
			this.imageList1.Images.SetKeyName(1, "save.bmp");
			this.imageList1.Images.SetKeyName(2, "OK2.bmp");
			this.imageList1.Images.SetKeyName(3, "单位.bmp");
			this.imageList1.Images.SetKeyName(4, "更多.bmp");
			this.imageList1.Images.SetKeyName(5, "另存.bmp");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(29, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "默认模板标识：";
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// TempleateList
			// 
			this.TempleateList.FormattingEnabled = true;
			this.TempleateList.Location = new System.Drawing.Point(131, 24);
			this.TempleateList.Name = "TempleateList";
			this.TempleateList.Size = new System.Drawing.Size(188, 20);
			this.TempleateList.TabIndex = 0;
			this.TempleateList.SelectedIndexChanged += new System.EventHandler(this.TempleateList_SelectedIndexChanged);
			// 
			// label_WebPath
			// 
			this.label_WebPath.AutoSize = true;
			this.label_WebPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label_WebPath.ForeColor = System.Drawing.Color.Navy;
			this.label_WebPath.Location = new System.Drawing.Point(29, 216);
			this.label_WebPath.Name = "label_WebPath";
			this.label_WebPath.Size = new System.Drawing.Size(83, 12);
			this.label_WebPath.TabIndex = 0;
			this.label_WebPath.Text = "备用Web服务：";
			this.label_WebPath.Visible = false;
			// 
			// PortTitle
			// 
			this.PortTitle.AutoSize = true;
			this.PortTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.PortTitle.ForeColor = System.Drawing.Color.Navy;
			this.PortTitle.Location = new System.Drawing.Point(29, 189);
			this.PortTitle.Name = "PortTitle";
			this.PortTitle.Size = new System.Drawing.Size(65, 12);
			this.PortTitle.TabIndex = 0;
			this.PortTitle.Text = "端口设置：";
			// 
			// BrownBtn
			// 
			this.BrownBtn.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.BrownBtn.Location = new System.Drawing.Point(411, 155);
			this.BrownBtn.Name = "BrownBtn";
			this.BrownBtn.Size = new System.Drawing.Size(38, 23);
			this.BrownBtn.TabIndex = 9;
			this.BrownBtn.Text = "浏览";
			this.toolTip1.SetToolTip(this.BrownBtn, "查找选择数据库文件!");
			this.BrownBtn.UseVisualStyleBackColor = true;
			this.BrownBtn.Visible = false;
			this.BrownBtn.Click += new System.EventHandler(this.btnSelPath_Click);
			// 
			// Oracle
			// 
			this.Oracle.AutoSize = true;
			this.Oracle.Checked = true;
			this.Oracle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Oracle.Location = new System.Drawing.Point(131, 52);
			this.Oracle.Name = "Oracle";
			this.Oracle.Size = new System.Drawing.Size(59, 16);
			this.Oracle.TabIndex = 6;
			this.Oracle.TabStop = true;
			this.Oracle.Text = "Oracle";
			this.Oracle.UseVisualStyleBackColor = true;
			this.Oracle.Click += new System.EventHandler(this.GetDBType_Oracle);
			// 
			// btn_DelTemplete
			// 
			this.btn_DelTemplete.BackColor = System.Drawing.Color.Transparent;
			this.btn_DelTemplete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_DelTemplete.FlatAppearance.BorderSize = 0;
			this.btn_DelTemplete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_DelTemplete.ImageIndex = 0;
			this.btn_DelTemplete.ImageList = this.imageList1;
			this.btn_DelTemplete.Location = new System.Drawing.Point(346, 23);
			this.btn_DelTemplete.Name = "TempleateDelBtn";
			this.btn_DelTemplete.Size = new System.Drawing.Size(20, 20);
			this.btn_DelTemplete.TabIndex = 9;
			this.btn_DelTemplete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btn_DelTemplete, "删除当前所选模板！");
			this.btn_DelTemplete.UseVisualStyleBackColor = false;
			this.btn_DelTemplete.Visible = false;
			this.btn_DelTemplete.Click += new System.EventHandler(this.btn_DelTemplete_Click);
			// 
			// text_WebPath
			// 
			this.text_WebPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.text_WebPath.Location = new System.Drawing.Point(131, 212);
			this.text_WebPath.Name = "text_WebPath";
			this.text_WebPath.Size = new System.Drawing.Size(279, 21);
			this.text_WebPath.TabIndex = 4;
			this.text_WebPath.Visible = false;
			// 
			// DBPath
			// 
			this.DBPath.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.DBPath.Location = new System.Drawing.Point(131, 156);
			this.DBPath.Name = "DBPath";
			this.DBPath.Size = new System.Drawing.Size(279, 21);
			this.DBPath.TabIndex = 4;
			// 
			// DBPathTitle
			// 
			this.DBPathTitle.AutoSize = true;
			this.DBPathTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.DBPathTitle.ForeColor = System.Drawing.Color.Navy;
			this.DBPathTitle.Location = new System.Drawing.Point(29, 163);
			this.DBPathTitle.Name = "DBPathTitle";
			this.DBPathTitle.Size = new System.Drawing.Size(77, 12);
			this.DBPathTitle.TabIndex = 0;
			this.DBPathTitle.Text = "数据库地址：";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label4.ForeColor = System.Drawing.Color.Navy;
			this.label4.Location = new System.Drawing.Point(29, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "数据库类型：";
			// 
			// Access
			// 
			this.Access.AutoSize = true;
			this.Access.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Access.Location = new System.Drawing.Point(243, 52);
			this.Access.Name = "Access";
			this.Access.Size = new System.Drawing.Size(59, 16);
			this.Access.TabIndex = 6;
			this.Access.Text = "Access";
			this.Access.UseVisualStyleBackColor = true;
			this.Access.Click += new System.EventHandler(this.GetDBType_Access);
			// 
			// PassWord
			// 
			this.PassWord.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.PassWord.Location = new System.Drawing.Point(131, 102);
			this.PassWord.Name = "PassWord";
			this.PassWord.PasswordChar = '*';
			this.PassWord.Size = new System.Drawing.Size(100, 21);
			this.PassWord.TabIndex = 2;
			this.PassWord.Click += new System.EventHandler(this.PassWord_Click);
			// 
			// SQLite
			// 
			this.SQLite.AutoSize = true;
			this.SQLite.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.SQLite.Location = new System.Drawing.Point(305, 52);
			this.SQLite.Name = "SQLite";
			this.SQLite.Size = new System.Drawing.Size(59, 16);
			this.SQLite.TabIndex = 6;
			this.SQLite.Text = "SQLite";
			this.SQLite.UseVisualStyleBackColor = true;
			this.SQLite.Click += new System.EventHandler(this.GetDBType_SQLite);
			// 
			// MSDE
			// 
			this.MSDE.AutoSize = true;
			this.MSDE.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.MSDE.Location = new System.Drawing.Point(193, 52);
			this.MSDE.Name = "MSDE";
			this.MSDE.Size = new System.Drawing.Size(47, 16);
			this.MSDE.TabIndex = 6;
			this.MSDE.Text = "MSDE";
			this.MSDE.UseVisualStyleBackColor = true;
			this.MSDE.Click += new System.EventHandler(this.GetDBType_Msde);
			// 
			// Port
			// 
			this.Port.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Port.Location = new System.Drawing.Point(131, 184);
			this.Port.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
			this.Port.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.Port.Name = "Port";
			this.Port.Size = new System.Drawing.Size(100, 21);
			this.Port.TabIndex = 5;
			this.Port.Value = new decimal(new int[] { 1521, 0, 0, 0 });
			// 
			// DBNameTitle
			// 
			this.DBNameTitle.AutoSize = true;
			this.DBNameTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.DBNameTitle.ForeColor = System.Drawing.Color.Navy;
			this.DBNameTitle.Location = new System.Drawing.Point(29, 136);
			this.DBNameTitle.Name = "DBNameTitle";
			this.DBNameTitle.Size = new System.Drawing.Size(77, 12);
			this.DBNameTitle.TabIndex = 0;
			this.DBNameTitle.Text = "数据库名称：";
			// 
			// PassWordTitle
			// 
			this.PassWordTitle.AutoSize = true;
			this.PassWordTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.PassWordTitle.ForeColor = System.Drawing.Color.Navy;
			this.PassWordTitle.Location = new System.Drawing.Point(29, 108);
			this.PassWordTitle.Name = "PassWordTitle";
			this.PassWordTitle.Size = new System.Drawing.Size(65, 12);
			this.PassWordTitle.TabIndex = 0;
			this.PassWordTitle.Text = "登录密码：";
			// 
			// btn_TestConnection
			// 
			this.btn_TestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_TestConnection.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btn_TestConnection.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.btn_TestConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn_TestConnection.ImageIndex = 4;
			this.btn_TestConnection.ImageList = this.imageList1;
			this.btn_TestConnection.Location = new System.Drawing.Point(244, 183);
			this.btn_TestConnection.Name = "TestBtn";
			this.btn_TestConnection.Size = new System.Drawing.Size(97, 23);
			this.btn_TestConnection.TabIndex = 9;
			this.btn_TestConnection.Text = "   测试连接";
			this.toolTip1.SetToolTip(this.btn_TestConnection, "测试当前数据连接是否有效！");
			this.btn_TestConnection.UseVisualStyleBackColor = true;
			this.btn_TestConnection.Click += new System.EventHandler(this.btn_TestConnection_Click);
			// 
			// UserNameTitle
			// 
			this.UserNameTitle.AutoSize = true;
			this.UserNameTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.UserNameTitle.ForeColor = System.Drawing.Color.Navy;
			this.UserNameTitle.Location = new System.Drawing.Point(29, 81);
			this.UserNameTitle.Name = "UserNameTitle";
			this.UserNameTitle.Size = new System.Drawing.Size(77, 12);
			this.UserNameTitle.TabIndex = 0;
			this.UserNameTitle.Text = "登录用户名：";
			// 
			// DBName
			// 
			this.DBName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.DBName.Location = new System.Drawing.Point(131, 129);
			this.DBName.Name = "DBName";
			this.DBName.Size = new System.Drawing.Size(100, 21);
			this.DBName.TabIndex = 3;
			// 
			// UserName
			// 
			this.UserName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.UserName.Location = new System.Drawing.Point(131, 75);
			this.UserName.Name = "UserName";
			this.UserName.Size = new System.Drawing.Size(100, 21);
			this.UserName.TabIndex = 1;
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.CancelBtn.ImageIndex = 0;
			this.CancelBtn.ImageList = this.imageList1;
			this.CancelBtn.Location = new System.Drawing.Point(363, 339);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(65, 23);
			this.CancelBtn.TabIndex = 8;
			this.CancelBtn.Text = "取消";
			this.CancelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// SaveBtn
			// 
			this.SaveBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.SaveBtn.ImageIndex = 2;
			this.SaveBtn.ImageList = this.imageList1;
			this.SaveBtn.Location = new System.Drawing.Point(434, 339);
			this.SaveBtn.Name = "SaveBtn";
			this.SaveBtn.Size = new System.Drawing.Size(66, 23);
			this.SaveBtn.TabIndex = 7;
			this.SaveBtn.Text = "确定";
			this.SaveBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.SaveBtn, "保存当前模板信息!");
			this.SaveBtn.UseVisualStyleBackColor = true;
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.SaveBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SaveBtn_MouseDown);
			// 
			// OpenAccessFileDialog
			// 
			this.OpenAccessFileDialog.Filter = "Access文件|*.mdb;*.accdb";
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip1.ToolTipTitle = "提醒";
			// 
			// OpenSQLiteFileDialog
			// 
			this.OpenSQLiteFileDialog.Filter = "SQLite文件|*.db";
			// 
			// menu_Main
			// 
			this.menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menu_New, this.menu_Open });
			this.menu_Main.Location = new System.Drawing.Point(0, 0);
			this.menu_Main.Name = "menu_Main";
			this.menu_Main.Size = new System.Drawing.Size(525, 25);
			this.menu_Main.TabIndex = 9;
			this.menu_Main.Text = "menuStrip1";
			// 
			// menu_New
			// 
			this.menu_New.Name = "menu_New";
			this.menu_New.Size = new System.Drawing.Size(44, 21);
			this.menu_New.Text = "新建";
			this.menu_New.Click += new System.EventHandler(this.toolStripMenuItem_New_Click);
			// 
			// menu_Open
			// 
			this.menu_Open.Name = "menu_Open";
			this.menu_Open.Size = new System.Drawing.Size(44, 21);
			this.menu_Open.Text = "打开";
			this.menu_Open.Click += new System.EventHandler(this.toolStripMenuItem_Open_Click);
			// 
			// DBConfigForm
			// 
			this.AcceptButton = this.SaveBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(525, 376);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.SaveBtn);
			this.Controls.Add(this.tab_curConfig);
			this.Controls.Add(this.menu_Main);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menu_Main;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DBConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据库配置";
			this.Shown += new System.EventHandler(this.DBConfigForm_Shown);
			this.tab_curConfig.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.panel_SID.ResumeLayout(false);
			this.panel_SID.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Port)).EndInit();
			this.menu_Main.ResumeLayout(false);
			this.menu_Main.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
