/*
 * Manages a library of SQL statements, each stored in up to seven dialect columns, in a WinForms
 * window backed by an OPSQL object whose curSet DataSet holds the SQLList, ParameList and
 * NormalInfo tables. A library path comes from the command line, the Open dialog or the New
 * dialog; each path builds a fresh OPSQL and unlocks the toolbar, list and preview tabs, which
 * stay disabled while no library is loaded. Add and edit open SQLEditForm with a parameter list
 * read, on first use, from a shared parameter file in the startup folder; when that file is
 * missing it is seeded from the open library. Save folds parameters into curSet before OPSQL
 * writes it, and import reads another library through the XML helpers, lets the user pick
 * statements, and merges them and their parameters on a background worker, skipping duplicate IDs
 * or Names. Search either rebuilds the list from the title query or scans every SQL column,
 * decrypting rows whose EnCrypt value is "1".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;

namespace LorlaLio.DBAccess
{
    public partial class SQLManageForm : Form
    {
        /// <summary>
        /// The library being edited. It stays null until a path is loaded, and every toolbar and
        /// list handler dereferences it without a check. They rely on DisabledTitleButton keeping
        /// those controls off until a library exists.
        /// </summary>
        private OPSQL opCurSql;

        /// <summary>
        /// When true, addItem opens the edit dialog with its encryption check box already ticked,
        /// so new entries start out encrypted unless the user unticks it.
        /// </summary>
        private bool m_blnJugdeJMEncrypt = true;  //加密处理判定标志 
        /// <summary>
        /// 最近的选择页
        /// </summary>
        private int m_intSelectPageIndex = 0;
        /// <summary>
        /// 情节文档
        /// </summary>
        private string m_strcurStoryPath = "";

        /// <summary>
        /// 参数存储文件
        /// </summary>
        private string m_strParameFileName = Application.StartupPath + "\\SQLParam.bdParam";
        /// <summary>
        /// 公共参数
        /// </summary>
        private OPSQLParame opTotalParameList = null;

        /// <summary>
        /// Path of the file most recently chosen for import and merge. It is kept only for
        /// reference once ExportCfg has read it.
        /// </summary>
        private string m_strMergerFileName = "";
        /// <summary>
        /// Dataset loaded from the file being merged. ExportCfg sets it before starting the worker,
        /// and ImportSqlSelectList and ImportParameter read it on the worker thread, so it must not
        /// be replaced until the worker has completed.
        /// </summary>
        private DataSet m_dstCurSet;

        /// <summary>
        /// Four merge counters: statements skipped as duplicates, statements imported, parameters
        /// skipped and parameters imported. ExportCfg resets them to zero, the worker increments
        /// them, and the completion handler reports them.
        /// </summary>
        private int m_intSameCount = 0;
        private int m_intImportCount = 0;
        private int m_intSameParameCount = 0;
        private int m_intImportParameCount = 0;

        /// <summary>
        /// Progress window shown during a merge. ExportCfg creates it and
        /// tmpWorker_RunWorkerCompleted closes it.
        /// </summary>
        ProgressForm pf;
        /// <summary>
        /// Container for designer components such as imageList1; the designer's Dispose override
        /// releases it.
        /// </summary>
        private IContainer components = null;

        public SQLManageForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Replaces the icon the designer loaded with the one from the project resources. The
            // argument constructor does not do this.
            this.Icon = Properties.Resources.sql;
        }

        /// <summary>
        /// Used when the program is started with a file argument, for example by opening a library
        /// file from the shell. The path is only stored here; the library itself is loaded in
        /// SQLManageForm_Shown, once the window is visible.
        /// </summary>
        public SQLManageForm(string[] args)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            string tempStr = "";

            if (args.Length != 0)
            {
                // Joins every argument with a space so a path split at its spaces is rebuilt. For
                // example, {"C:\My", "lib.bdsql"} becomes " C:\My lib.bdsql", with the leading
                // space that comes from the first concatenation.
                for (int i = 0; i < args.Length; i++)
                {
                    tempStr = tempStr + " " + args[i];
                }
                m_strcurStoryPath = tempStr;
                this.stat_CurOpenFile.Text = m_strcurStoryPath;
            }
        }

        /// <summary>
        /// Runs once, after the form first appears. A non-blank stored path is loaded into a new
        /// OPSQL; otherwise the working controls are locked until the user creates or opens a
        /// library.
        /// </summary>
        private void SQLManageForm_Shown(object sender, EventArgs e)
        {
            // The Trim check treats a path made only of spaces as no path at all.
            if (m_strcurStoryPath.Trim() != "")
            {
                opCurSql = new OPSQL(this, m_strcurStoryPath);
            }
            else
            {
                DisabledTitleButton();
            }
        }

        /// <summary>
        /// Locks everything except the menu bar and status strip, so New and Open stay usable while
        /// no library is loaded.
        /// </summary>
        private void DisabledTitleButton()
        {
            this.toolStrip_Main.Enabled = false;
            this.listView_SQLInfo.Enabled = false;
            this.tab_SQLList.Enabled = false;
            this.toolStrip2.Enabled = false;
        }
        /// <summary>
        /// 用户选择文件成功，将相应的按钮打开
        /// </summary>
        private void EnabledTitleButton()
        {
            this.toolStrip_Main.Enabled = true;
            this.listView_SQLInfo.Enabled = true;
            this.tab_SQLList.Enabled = true;
            this.toolStrip2.Enabled = true;

        }
        #region 退出处理
        /// <summary>
        /// 安全检查
        /// 点界面的×按钮进行的退出处理
        /// </summary>
        private void SQLManageForm_Closing(object sender, FormClosingEventArgs e)
        {
            // With no library loaded, the window closes without asking.
            if (opCurSql == null)
            {
                return;
            }
            else if (opCurSql.curSet.GetChanges() == null)
            {
                if (!GetUserSel("您确定要退出吗？"))
                {
                    // Setting e.Cancel keeps the window open. Choosing OK leaves it unset, and the
                    // window closes.
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                if (!GetUserSel("您修改的信息尚未保存，退出将丢失，您确定要退出吗？"))
                {
                    e.Cancel = true;
                    return;

                }
            }

        }


        #endregion
        #region 新建、加载
        /// <summary>
        /// 新建SQL存储文件
        /// </summary>
        private void menu_New_Click(object sender, EventArgs e)
        {
            // The New dialog uses the .bdSql save filter. The chosen file name becomes the current
            // library path, and OPSQL is built over that path right away.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string m_strDataTitle;
                m_strDataTitle = saveFileDialog1.FileName;
                m_strcurStoryPath = m_strDataTitle;
                this.stat_CurOpenFile.Text = m_strDataTitle;
                opCurSql = new OPSQL(this, m_strDataTitle);
                EnabledTitleButton();
            }
        }

        /// <summary>
        /// 打开现有文件
        /// </summary>
        private void open_Click(object sender, EventArgs e)
        {
            // Asks before discarding unsaved changes. Because of short-circuiting, the prompt
            // appears only when a library is loaded and its dataset has pending changes; choosing
            // Cancel aborts the open before any dialog appears.
            if (opCurSql != null && opCurSql.curSet.GetChanges() != null
                && !GetUserSel("您修改的信息尚未保存，打开其他文件将丢失，您确定要继续吗？"))
                return;
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                m_strcurStoryPath = openFileDialog2.FileName;
                System.IO.FileInfo dbFile = new System.IO.FileInfo(m_strcurStoryPath);
                // The title shows only the file name, for example "SQL语句管理器 - lib.bdsql", while
                // the status strip shows the full path.
                this.Text = "SQL语句管理器 - " + dbFile.Name;
                this.stat_CurOpenFile.Text = m_strcurStoryPath;
                opCurSql = new OPSQL(this, m_strcurStoryPath);
                EnabledTitleButton();
                //-----------
                if (!System.IO.File.Exists(m_strParameFileName))
                {
                    if (opCurSql.curSet.Tables.Contains("ParameList"))
                    {
                        // Copy() is needed because a DataTable can belong to only one DataSet, and
                        // the originals stay in opCurSql.curSet.
                        DataSet tempSet = new DataSet();
                        tempSet.Tables.Add(opCurSql.curSet.Tables["ParameList"].Copy());
                        tempSet.Tables.Add(opCurSql.curSet.Tables["NormalInfo"].Copy());
                        tempSet.WriteXml(m_strParameFileName, XmlWriteMode.WriteSchema);
                        tempSet.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Creates an empty bd.ico in the system directory if none is there; FileMode.OpenOrCreate
        /// leaves an existing file untouched.
        /// </summary>
        private void ReCheckIcon()
        {
            if (File.Exists(Environment.SystemDirectory.ToString() + "\\bd.ico"))
                return;
            FileStream fs;
            fs = new FileStream(Environment.SystemDirectory.ToString() + "\\bd.ico", FileMode.OpenOrCreate);
            fs.Flush();
            fs.Close();
            fs.Dispose();
        }
        #endregion
        #region 公共参数配置
        /// <summary>
        /// 公共参数配置
        /// </summary>
        private void btn_ConfigParam_Click(object sender, EventArgs e)
        {
            // Edits the shared parameter file in the startup folder, which every library uses. The
            // dialog takes this window's size and is disposed once it closes.
            ParameConfigForm tempForm = new ParameConfigForm(m_strParameFileName);
            tempForm.Width = this.Width;
            tempForm.Height = this.Height;
            tempForm.ShowDialog();
            tempForm.Dispose();
        }
        /// <summary>
        /// 自带参数配置
        /// 
        /// </summary>
        private void Btn_ConfigParam_Click(object sender, EventArgs e)
        {
            // A library opened from the command line, through Open or created with New sets this
            // path. With no library yet, this menu item does nothing.
            if (m_strcurStoryPath == "")
                return;
            // Same dialog as the shared parameter editor, but pointed at the open library file, so
            // it edits the parameters stored inside that library.
            ParameConfigForm tempForm = new ParameConfigForm(m_strcurStoryPath.Trim());
            tempForm.Width = this.Width;
            tempForm.Height = this.Height;
            tempForm.ShowDialog();
            tempForm.Dispose();
        }
        #endregion

        /// <summary>
        ///新建SQL条目
        /// </summary>
        private void addItem(object sender, EventArgs e)
        {
            // Creates the editor in insert mode over a blank row from OPSQL.GetNewDataRow. The
            // dialog gets the OPSQL and this form so it can write the row back and refresh the
            // list itself.
            SQLEditForm editForm = new SQLEditForm();
            editForm.curRow = opCurSql.GetNewDataRow();
            editForm.Width = this.Width;
            editForm.Height = this.Height;
            editForm.opcurSql = opCurSql;
            editForm.InsertStatu = true;
            editForm.parentForm = this;
            if (m_blnJugdeJMEncrypt)
            {
                editForm.check_JM.Checked = true;
            }
            // Opens on the dialect tab the user last confirmed in an add or edit dialog, so
            // repeated entries stay on the same database tab.
            editForm.tab_SQLList.SelectedIndex = m_intSelectPageIndex;
            // The shared parameter list is loaded lazily, on the first add or edit, and kept for
            // the rest of the session. The seeding step mirrors open_Click, so a library opened
            // from the command line can still create the shared file here.
            if (opTotalParameList == null)
            {

                if (!System.IO.File.Exists(m_strParameFileName))
                {
                    if (opCurSql.curSet.Tables.Contains("ParameList"))
                    {
                        DataSet tempSet = new DataSet();
                        tempSet.Tables.Add(opCurSql.curSet.Tables["ParameList"].Copy());
                        tempSet.Tables.Add(opCurSql.curSet.Tables["NormalInfo"].Copy());
                        tempSet.WriteXml(m_strParameFileName, XmlWriteMode.WriteSchema);
                        tempSet.Dispose();
                    }
                }
                opTotalParameList = new OPSQLParame(m_strParameFileName);
            }
            opTotalParameList.FillListView(editForm.listView_ParameList);
            // The remembered tab index is updated only when the dialog returns OK; a cancelled
            // dialog leaves it unchanged.
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                m_intSelectPageIndex = editForm.tab_SQLList.SelectedIndex;
            }
            editForm.Dispose();
        }
        /// <summary>
        /// 编辑SQL条目
        /// </summary>
        private void updateItem(object sender, EventArgs e)
        {
            // Double-clicking the list also calls this handler, so a click on empty space, with
            // nothing selected, must simply return.
            if (listView_SQLInfo.SelectedItems.Count <= 0)
                return;

            ListViewItem selectItem = listView_SQLInfo.SelectedItems[0];
            // Each list item's Tag carries the row ID that OPSQL uses to find the row again in
            // SQLList.
            string tagID = selectItem.Tag.ToString();
            SQLEditForm editForm = new SQLEditForm();
            editForm.curRow = opCurSql.GetCurEditRow(tagID);
            editForm.Width = this.Width;
            editForm.Height = this.Height;
            editForm.opcurSql = opCurSql;
            editForm.InsertStatu = false;
            editForm.parentForm = this;
            // Init is called after curRow, opcurSql and InsertStatu are assigned, so the editor
            // can load the existing row in edit mode.
            editForm.Init();
            if (opTotalParameList == null)
            {

                if (!System.IO.File.Exists(m_strParameFileName))
                {
                    if (opCurSql.curSet.Tables.Contains("ParameList"))
                    {
                        DataSet tempSet = new DataSet();
                        tempSet.Tables.Add(opCurSql.curSet.Tables["ParameList"].Copy());
                        tempSet.Tables.Add(opCurSql.curSet.Tables["NormalInfo"].Copy());
                        tempSet.WriteXml(m_strParameFileName, XmlWriteMode.WriteSchema);
                        tempSet.Dispose();
                    }
                }
                opTotalParameList = new OPSQLParame(m_strParameFileName);
            }
            opTotalParameList.FillListView(editForm.listView_ParameList);
            editForm.tab_SQLList.SelectedIndex = m_intSelectPageIndex;
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                m_intSelectPageIndex = editForm.tab_SQLList.SelectedIndex;
            }
            editForm.Dispose();
        }
        /// <summary>
        /// 删除SQL条目
        /// </summary>
        private void delItem(object sender, EventArgs e)
        {
            if (listView_SQLInfo.SelectedItems.Count <= 0)
                return;

            ListViewItem selectItem = listView_SQLInfo.SelectedItems[0];
            // SubItems[1] is the second column, the identifier name (标识名称), so the confirmation
            // message names the entry being deleted.
            string strTempInfo = "您确定要删除‘" + selectItem.SubItems[1].Text + "’该项信息吗？";
            if (!GetUserSel(strTempInfo))
                return;

            // The row is removed through OPSQL by its Tag ID and then the whole list is rebuilt.
            // Nothing is written to disk until Save.
            opCurSql.DelSpecRow(selectItem.Tag.ToString());
            opCurSql.FillListView();

        }
        #region 公共方法
        /// <summary>
        /// 获得用户确认
        /// </summary>
        /// <param name="Msg">提示内容</param>
        public  bool  GetUserSel(string Msg)
        {
            // Returns false only for Cancel. With OK/Cancel buttons, closing the box with Esc or
            // the title-bar button also yields Cancel, so any dismissal counts as "no".
            if (MessageBox.Show(Msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                return false;
            else
                return true;
        }
        #endregion
        /// <summary>
        /// 数据存盘
        /// </summary>
        private void save_Click(object sender, EventArgs e)
        {
            // When the shared parameter list has been loaded this session, OPSQL's dataset is
            // handed to it first, so its parameters can be placed into the library before the
            // table checks below.
            if (opTotalParameList != null)
            {
                opTotalParameList.FillDataSet(opCurSql.curSet);
            }
            // Makes sure the library has a ParameList table before it is written. The source
            // depends on state: the shared file when the list was never loaded, otherwise the
            // loaded list.
            if (!opCurSql.curSet.Tables.Contains("ParameList"))
            {
                if (opTotalParameList == null)
                {
                    // If the shared file does not exist and the list was never loaded, no
                    // ParameList is added and the library is saved without one.
                    if (System.IO.File.Exists(m_strParameFileName))
                    {
                        try
                        {
                            DataSet tempSet = new DataSet();
                            tempSet.ReadXml(m_strParameFileName);
                            // If the file reads but has no ParameList table, Tables["ParameList"]
                            // is null and the Copy call throws. That lands in the catch, as does
                            // any XML read error.
                            opCurSql.curSet.Tables.Add(tempSet.Tables["ParameList"].Copy());
                        }
                        catch (System.Exception)
                        {
                            // Fallback is an empty ParameList with the same four string columns
                            // and Name as primary key that CreateParameTable builds.
                            DataTable TempTable = new DataTable();
                            TempTable.Columns.Add(new DataColumn("Name", typeof(System.String)));
                            TempTable.Columns.Add(new DataColumn("Kind", typeof(System.String)));
                            TempTable.Columns.Add(new DataColumn("DefaultValue", typeof(System.String)));
                            TempTable.Columns.Add(new DataColumn("Remark", typeof(System.String)));
                            TempTable.TableName = "ParameList";
                            DataColumn[] pk = new DataColumn[1];
                            pk[0] = TempTable.Columns["Name"];
                            TempTable.PrimaryKey = pk;
                            opCurSql.curSet.Tables.Add(TempTable);

                        }
                    }
                }
                else
                {
                    if (!opTotalParameList.curSet.Tables.Contains("ParameList"))
                    {
                        // Gives the loaded list an empty, correctly shaped table when it has none,
                        // so a copy can always be added to the library.
                        opTotalParameList.curSet.Tables.Add(CreateParameTable());
                    }
                    opCurSql.curSet.Tables.Add(opTotalParameList.curSet.Tables["ParameList"].Copy());
                }
            }

            // OPSQL writes its dataset to the library file; the success message appears once that
            // call returns.
            opCurSql.SaveDataSet();
            MessageBox.Show("保存成功！");
        }
        /// <summary>
        /// Builds an empty ParameList table: Name, Kind, DefaultValue and Remark, all strings.
        /// Making Name the primary key means adding a second row with an existing Name throws a
        /// constraint exception.
        /// </summary>
        private DataTable CreateParameTable()
        {
            DataTable TempTable = new DataTable();

            TempTable.Columns.Add(new DataColumn("Name", typeof(System.String)));
            TempTable.Columns.Add(new DataColumn("Kind", typeof(System.String)));
            TempTable.Columns.Add(new DataColumn("DefaultValue", typeof(System.String)));
            TempTable.Columns.Add(new DataColumn("Remark", typeof(System.String)));
            TempTable.TableName = "ParameList";
            DataColumn[] pk = new DataColumn[1];
            pk[0] = TempTable.Columns["Name"];
            TempTable.PrimaryKey = pk;
            return TempTable;
        }
        /// <summary>
        /// 退出处理
        /// </summary>
        private void exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 查看当前选择的SQL脚本
        /// </summary>
        private void listView_SQLInfo_PreviewSel(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared, and that arrives with
            // zero selected items. The preview then keeps its previous text.
            if (listView_SQLInfo.SelectedItems.Count <= 0)
                return;

            ListViewItem selectItem = listView_SQLInfo.SelectedItems[0];
            string tagID = selectItem.Tag.ToString();

            DataRow dataRow = opCurSql.GetCurEditRow(tagID);
            if (dataRow == null)
                return;
            // EnCrypt "1" marks a row whose seven SQL columns are stored encrypted. Each is passed
            // through MySecurity.SDecryptString; any other value shows the stored text as is.
            string strEncript = dataRow["EnCrypt"].ToString();
            if (strEncript == "1")
            {
                // Column-to-box mapping: Oracle, SQLServer into rich_MSDESQL, Access, Normal into
                // rich_NomarlSQL, SQLite, MySQL, and Industrial into rich_King.
                rich_OracleSQL.Text = MySecurity.SDecryptString(dataRow["Oracle"].ToString());
                rich_MSDESQL.Text = MySecurity.SDecryptString(dataRow["SQLServer"].ToString());
                rich_AccessSQL.Text = MySecurity.SDecryptString(dataRow["Access"].ToString());
                rich_NomarlSQL.Text = MySecurity.SDecryptString(dataRow["Normal"].ToString());
                rich_SQLite.Text = MySecurity.SDecryptString(dataRow["SQLite"].ToString());
                rich_MySQL.Text =MySecurity.SDecryptString(dataRow["MySQL"].ToString());
                rich_King.Text = MySecurity.SDecryptString(dataRow["Industrial"].ToString());
            }
            else
            {
                rich_OracleSQL.Text = dataRow["Oracle"].ToString();
                rich_MSDESQL.Text = dataRow["SQLServer"].ToString();
                rich_AccessSQL.Text = dataRow["Access"].ToString();
                rich_NomarlSQL.Text = dataRow["Normal"].ToString();
                rich_SQLite.Text = dataRow["SQLite"].ToString();
                rich_MySQL.Text = dataRow["MySQL"].ToString();
                rich_King.Text = dataRow["Industrial"].ToString();
            }
        }
        /// <summary>
        /// 查询标识名称
        /// </summary>
        private void textBox_Query_TextChanged(object sender, EventArgs e)
        {     
            // Runs on every keystroke in the query box and also for the hidden Query button. The
            // list is rebuilt from the typed text, and all seven preview boxes are cleared because
            // the previously selected item may no longer be listed.
            opCurSql.FillListView(tool_QueryStr.Text);
            rich_AccessSQL.Text = "";
            rich_MSDESQL.Text = "";
            rich_OracleSQL.Text = "";
            rich_SQLite.Text = "";
            rich_MySQL.Text = "";
            rich_King.Text = "";
            rich_NomarlSQL.Text = "";
        }
        /// <summary>
        /// 选择要导入合并的SQL存储文件
        /// </summary>
        private void Tool_ImportOtherSqlFile_Click(object sender, EventArgs e)
        {
            // Reuses the Open dialog and its .bdsql filter, but only names the merge source; the
            // current library path is not changed.
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                m_strMergerFileName = openFileDialog2.FileName;

                ExportCfg(m_strMergerFileName);
                
            }
        }
        /// <summary>
        /// 加载并合并指定的SQL存储文件
        /// </summary>
        /// <param name="cwf"></param>
        private void ExportCfg(string cwf)
        {
            

            // A file that cannot be parsed reaches this method as null rather than as an
            // exception, because XMLStrToDataSet swallows its own errors. The null check below
            // covers that case, and the catch handles anything else thrown while loading.
            m_dstCurSet=new DataSet();
            try
            {
                m_dstCurSet = GetDataSetFromFile(cwf);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "加载合并SQL文件失败，错误：" + ex.Message);
                return;
            }
            List<string> tmpList = new List<string>();
            // Nothing is merged from a file without an SQLList table, and no message is shown in
            // that case.
            if (m_dstCurSet == null || !m_dstCurSet.Tables.Contains("SQLList")) return;
            UnitSqlSelectForm tmpForm = new UnitSqlSelectForm(m_dstCurSet.Tables["SQLList"]);
            if (tmpForm.ShowDialog(this).Equals(DialogResult.OK))
            {
                tmpList = tmpForm.SelectIdList;
                // Counters are reset only after the user confirms a selection, so a cancelled
                // merge leaves the last report's numbers in place.
                m_intSameCount = 0;
                m_intImportCount = 0;
                m_intSameParameCount = 0;
                m_intImportParameCount = 0;
                pf = new ProgressForm();
                // A marquee bar is used because the merge reports no intermediate progress. The
                // window is shown modelessly and refreshed so it paints before the worker starts.
                pf.ModifyProgress(ProgressForm.OPProgressKind.SetMarquee, "1");
                pf.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在合并文件...");
                pf.Show();
                pf.Refresh();
                System.ComponentModel.BackgroundWorker tmpWorker
                    = new System.ComponentModel.BackgroundWorker();
                tmpWorker.DoWork += new DoWorkEventHandler(tmpWorker_DoWork);
                tmpWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(tmpWorker_RunWorkerCompleted);
                // The selected ID list travels to the worker as its argument. The datasets are
                // reached through fields shared with this form.
                tmpWorker.RunWorkerAsync(tmpList);

            }
        }
        /// <summary>
        /// Raised after both import steps finish. Because the worker was started from the UI
        /// thread, this handler runs there, so it can close the progress window and rebuild the
        /// list.
        /// </summary>
        void tmpWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (pf != null) pf.Close();
            opCurSql.FillListView();
            // Example: five IDs selected, two already in the library, gives "共导入SQL语句信息3条。"
            // followed by a line reporting 2 duplicates. Parameter lines appear only for non-zero
            // counts, so a ParameList copied whole adds none.
            string tmpMsg="共导入SQL语句信息" + m_intImportCount.ToString() + "条。";
            if(m_intSameCount>0)
            {
                tmpMsg = tmpMsg + "\n碰到重复SQL语句" + m_intSameCount.ToString() + "条（未处理）。";
            }
            if (m_intImportParameCount > 0)
            {
                tmpMsg = tmpMsg + "\n共导入参数信息" + m_intImportParameCount.ToString() + "条。";
            }
            if (m_intSameParameCount > 0)
            {
                tmpMsg = tmpMsg + "\n碰到重复的参数信息" + m_intSameParameCount.ToString() + "条（未处理）。";
            }
            ShowMessage(this, tmpMsg);
        }
        /// <summary>
        /// Statements are merged before parameters, both into opCurSql.curSet. Nothing is saved
        /// here; the merge stays pending until Save.
        /// </summary>
        void tmpWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            List<string> tmpSelectList = (List<string>)e.Argument;
            ImportSqlSelectList(tmpSelectList);
            ImportParameter();
        }
        private void ImportSqlSelectList(List<string> SL)
        {
            string tmpFilter = "";
            foreach (DataRow sqlRow in m_dstCurSet.Tables["SQLList"].Rows)
            {
                // Rows are matched against the selection by trimmed ID, so an ID that differs only
                // in surrounding spaces still counts as selected.
                if (!SL.Contains(sqlRow["ID"].ToString().Trim())) continue;
                // Single quotes are doubled for the DataTable.Select expression. For example, ID
                // O'X gives the filter ID='O''X'. The lookup uses the untrimmed ID.
                tmpFilter = "ID='" + sqlRow["ID"].ToString().Replace("'", "''") + "'";
                DataRow[] tmpR = opCurSql.curSet.Tables["SQLList"].Select(tmpFilter);
                if (tmpR.Length != 0)
                {
                    // An ID already in the target library is counted and skipped; the existing row
                    // is kept unchanged.
                    m_intSameCount++;
                    continue;
                }
                else
                {
                    m_intImportCount++;

                    // ImportRow copies the source row's values into the target table, which is
                    // needed because the source row belongs to a different table.
                    opCurSql.curSet.Tables["SQLList"].ImportRow(sqlRow);
                }
            }

        }
        private void ImportParameter()
        {
            // A source file without parameters contributes none.
            if (!m_dstCurSet.Tables.Contains("ParameList"))
                return;
            if (!opCurSql.curSet.Tables.Contains("ParameList"))
            {
                // When the library has no ParameList, the source table is copied whole. No per-row
                // counting happens in that branch, so both parameter counters stay at zero.
                opCurSql.curSet.Tables.Add(m_dstCurSet.Tables["ParameList"].Copy());
            }
            else
            {
                string tmpFilter = "";
                foreach (DataRow sqlRow in m_dstCurSet.Tables["ParameList"].Rows)
                {
                    // Parameters are matched by Name, with quotes escaped the same way as IDs; an
                    // existing Name is counted as a duplicate and left as it is.
                    tmpFilter = "Name='" + sqlRow["Name"].ToString().Replace("'", "''") + "'";
                    DataRow[] tmpR = opCurSql.curSet.Tables["ParameList"].Select(tmpFilter);
                    if (tmpR.Length != 0)
                    {
                        m_intSameParameCount++;
                        continue;
                    }
                    else
                    {
                        m_intImportParameCount++;

                        opCurSql.curSet.Tables["ParameList"].ImportRow(sqlRow);
                    }
                }
            }

        }
        /// <summary>
        /// 消息提示框
        /// </summary>
        /// <param name="Msg"></param>
        public static void ShowMessage(IWin32Window form, string Msg)
        {
            // Shown with this window as owner, so the message stays in front of it; it offers only
            // an OK button.
            MessageBox.Show(form, Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        private void listView_SQLInfo_ColumnClick(object sender,EventArgs e)
        {

        }



          /// <summary>
        /// 根据关键字搜索当前节点
        /// </summary>
        private void tool_KeySerch_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only keyword leaves the current list untouched.
            if (string.IsNullOrEmpty(tool_QueryStr.Text.Trim())) return;
            string tmSerch = tool_QueryStr.Text.Trim();
            // BeginUpdate stops the list repainting after each added item until EndUpdate. The
            // list is cleared and refilled with only the rows whose SQL text contains the keyword.
            listView_SQLInfo.BeginUpdate();
            listView_SQLInfo.Items.Clear();
            foreach (DataRow curRow in opCurSql.curSet.Tables["SQLList"].Rows)
            {
                if (DoFindFood(curRow, tmSerch))
                {
                    // Each matching row is handed to OPSQL, which adds it to the list.
                    opCurSql.FillListView(curRow);

                }
            }
            listView_SQLInfo.EndUpdate();
        }
        /// <summary>
        /// 按照给定的关键词及筛选条件进行如下搜索
        /// </summary>
        private bool DoFindFood(DataRow tmpRow, string keyword)
        {
            // Checks the columns in the order Normal, Oracle, SQLServer, Access, SQLite, MySQL,
            // Industrial and returns true at the first hit. Empty columns are skipped without
            // being decrypted. The match is a case-insensitive substring test in the current
            // culture, so "select" matches "SELECT * FROM t".
            string tmpValue = "";
            string tmpBe = "";
            // Encrypted rows, EnCrypt "1", are decrypted column by column before matching, so the
            // keyword is compared with the readable SQL and not the stored form.
            tmpBe = tmpRow["EnCrypt"].ToString();
            if (tmpBe == "1")
            {

                tmpValue = tmpRow["Normal"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue = MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["Oracle"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue =MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["SQLServer"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue = MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["Access"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue = MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["SQLite"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue = MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["MySQL"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue = MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["Industrial"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    tmpValue = MySecurity.SDecryptString(tmpValue);
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                tmpValue = tmpRow["Normal"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["Oracle"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {

                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["SQLServer"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {

                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["Access"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {

                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["SQLite"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["MySQL"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                tmpValue = tmpRow["Industrial"].ToString();
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    if (tmpValue.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }

            // Reached only when no column contains the keyword, including when every column is
            // empty.
            return false;
        }

        #region String To DataSet

        /// <summary>
        /// 用DataSet对象生成XML文件
        /// </summary>
        /// <param name="dataSet">要保存的DataSet</param>
        private void SetDataSetToFile(DataSet dataSet)
        {
            // Serialises the dataset, with its schema, and writes it to the current library path
            // using StrToFile's ANSI encoding.
            string strSeverMsg = DataSetToXMLStr(dataSet);
            StrToFile(m_strcurStoryPath, strSeverMsg);
        }
         

       
 

        /// <summary>
        /// 从文件得到一个Dataset
        /// </summary>
        /// <param name="FileN"></param>
        /// <returns></returns>
        private DataSet GetDataSetFromFile(string FileN)
        {
            // FileToStr returns an empty string when reading fails, so an unreadable file leads
            // XMLStrToDataSet to return null.
            string strSeverMsg = FileToStr(FileN);
            if (strSeverMsg.StartsWith("?"))//这是因为转用utf8后文件还记载者早前ascii的标识引起
            {
                strSeverMsg = strSeverMsg.Substring(1);
            }
            DataSet tempSet = XMLStrToDataSet(strSeverMsg);
            return tempSet;
        }

        #endregion

        #region DataSetToXMLStr(中间类)

        /// <summary>
        /// 将DataSet转换为Unicode格式的字符串
        /// </summary>
        /// <param name="xmlDS"></param>
        /// <returns></returns>
        public string DataSetToXMLStr(DataSet xmlDS)
        {
            // Writes the dataset and its schema as UTF-16 into memory, reads the bytes back, and
            // decodes them with UnicodeEncoding, which matches Encoding.Unicode. Trim removes
            // surrounding whitespace, and any exception yields an empty string.
            MemoryStream stream = null;
            XmlTextWriter writer = null;
            try
            {
                stream = new MemoryStream();

                writer = new XmlTextWriter(stream, Encoding.Unicode);
                xmlDS.WriteXml(writer, XmlWriteMode.WriteSchema);

                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(arr, 0, count);

                UnicodeEncoding utf = new UnicodeEncoding();
                string strMailInfoXML = utf.GetString(arr).Trim();
                return strMailInfoXML;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// 将生成的XML格式的字符串转换为DataSet对象
        /// </summary>
        /// <param name="XMLStr"></param>
        /// <returns></returns>
        public DataSet XMLStrToDataSet(string XMLStr)
        {

            // Parses XML text into a new DataSet, inferring or reading the schema embedded in the
            // text.
            System.IO.StringReader stream = null;
            XmlTextReader reader = null;
            try
            {
                DataSet xmlDS = new DataSet();
                stream = new System.IO.StringReader(XMLStr);
                //从stream装载到XmlTextReader
                reader = new XmlTextReader(stream);
                // DTDs are prohibited and no resolver is set, so input containing a DOCTYPE throws
                // and comes back as null. No external resource is fetched during parsing.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                xmlDS.ReadXml(reader);
                return xmlDS;
            }
            catch (System.Exception e)
            {
                // The message is kept only in a local variable, and every parse failure is
                // reported to the caller as null.
                string ss = e.Message;
                return null;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }
        #endregion

        #region 文件操作
        /// <summary>
        /// 保存字符串到文件(用ANSI编码)
        /// </summary>
        /// <param name="Str">字符串</param>
        /// <param name="FilePath">文件路径(包括文件名)</param>
        public bool StrToFile(string FilePath, string Str)
        {
            try
            {
                // Deletes any existing file, makes sure its folder exists, and writes the text
                // with Encoding.Default. WriteLine adds a line break after the text. Any exception
                // returns false.
                if (File.Exists(FilePath))
                    File.Delete(FilePath);
                // The folder is everything before the last backslash. For example,
                // "D:\lib\a.bdsql" gives "D:\lib"; a path with no backslash makes Substring throw,
                // and the catch turns that into false.
                string m_ItemDectory = FilePath.Substring(0, FilePath.LastIndexOf("\\"));
                CheckDectoryExists(m_ItemDectory);
                FileStream fileStream = new FileStream(FilePath, FileMode.Create);
                StreamWriter sw = new StreamWriter(fileStream, Encoding.Default);
                sw.WriteLine(Str);
                sw.Close();
                fileStream.Close();
                sw.Dispose();
                fileStream.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 读取文件为字符串(用ANSI编码)
        /// </summary>
        /// <param name="FilePath">文件路径(包括文件名)</param>
        public static string FileToStr(string FilePath)
        {
            string tempStr = "";
            try
            {
                // Reads the whole file using the system default encoding. Any failure opening or
                // reading it returns an empty string, the same value an empty file gives.
                FileStream fileStream = new FileStream(FilePath, FileMode.Open);
                StreamReader srl = new StreamReader(fileStream, Encoding.Default);
                tempStr = srl.ReadToEnd();
                srl.Close();
                fileStream.Close();
                srl.Dispose();
                fileStream.Dispose();
                return tempStr;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 检查目录，不存在则创建该目录
        /// </summary>
        /// <param name="DectoryName">目录全路径</param>
        public bool CheckDectoryExists(string DectoryName)
        {
            // Returns true when the folder exists or was just created. A failed creation returns
            // false; StrToFile ignores that result, and its later file creation then throws into
            // its own catch.
            if (Directory.Exists(DectoryName))
            {
                return true;
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(DectoryName);
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }

        #endregion


     
    }
}
