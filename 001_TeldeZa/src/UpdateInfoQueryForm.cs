/*
 * Shows the update records kept in an XML file under an AppLog folder as a year/month/day tree
 * with a grouped detail list. The constructor finds the file, makes sure it exists with a schema,
 * and loads it into dtUpdateInfo. When the form is shown, a BackgroundWorker builds the date tree
 * from that table and passes the root to the tree view through Invoke. Selecting a month or day
 * node builds a DataTable filter and fills the list view with the matching rows. A
 * FileSystemWatcher arms a one-second timer that reloads the file and rebuilds the tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using LorlaLio.PTApi;


namespace TeldeZa
{
    //系统更新信息类
    public class SysUpdateInfo
    {
        public string Year;                        //年
        public string Month;                       //月
        public string Day;                         //日
        public DateTime UpdateTime;                //更新时间
        public UpdateType curUpdateType;            //更新类型
        /// <summary>
        /// Holds text; ShowUpdateInfo also counts "true" in any letter case as success.
        /// </summary>
        public string IsSuccess;                   //是否成功      0---失败    1---成功
        public string UpdateFile;                  //更新文件
        public string UpLoadTime;                  //上传时间
        public string UpdateInfo;                  //更新信息
        public string UpdatePath;                  //更新路径
        /// <summary>
        /// Sets every string to empty rather than null and stamps UpdateTime with the current local
        /// time.
        /// </summary>
        public SysUpdateInfo()
        {
            Year = "";
            Month = "";
            Day = "";
            UpdateTime = DateTime.Now;
            curUpdateType = UpdateType.None;
            IsSuccess = "";
            UpdateFile = "";
            UpLoadTime = "";
            UpdateInfo = "";
            UpdatePath = "";
        }
    }

    //升级信息查询类
    public class UpdateInfoQueryForm : Form
    {
        #region 私有变量
        /// <summary>
        /// Set once in the constructor; every read, reset and save of the table goes through this
        /// path.
        /// </summary>
        string FilePath = "";                   //升级信息记录xml文件路径
        /// <summary>
        /// Root folder for the watcher, which watches curPath + "\AppLog\" once the first tree
        /// build finishes.
        /// </summary>
        string curPath = "";                    //当前工作路径      

        /// <summary>
        /// Only in-memory copy of the records, read by the background tree build and changed by the
        /// UI-thread handlers; timer1_Tick waits for the worker before refilling it.
        /// </summary>
        DataTable dtUpdateInfo = new DataTable();       //升级数据表

        /// <summary>
        /// 委托 动态添加树
        /// </summary>
        /// <param name="Item"></param>
        public delegate void MyInvoke(TreeNode Item);

        /// <summary>
        /// Replaces the whole tree with one root node; it touches the control, so InitializeData
        /// reaches it through Invoke.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OPRootTree(TreeNode Item)
        {
            this.treeView_Left.Nodes.Clear();
            this.treeView_Left.Nodes.Add(Item);
        }

        /// <summary>
        /// Ends up as the day node of the last row in Year,Month,Day order; RunWorkerCompleted
        /// selects it so the list opens on that day.
        /// </summary>
        private TreeNode curTreeNode = null;         //当前节点
        #endregion

        #region 窗体控件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip tool_Main;
        private System.Windows.Forms.TreeView treeView_Left;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ListView listView_UpdateInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ImageList TreeImageList;
        private System.Windows.Forms.ToolStripButton UnitDelBtn;
        private System.Windows.Forms.ToolStripButton SaveCurModifyBtn;
        private System.Windows.Forms.ToolStripStatusLabel tool_KB;
        private System.Windows.Forms.ToolStripProgressBar ProgressBar_Init;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// SynchronizingObject is the form, so Changed is raised on the UI thread.
        /// </summary>
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        /// <summary>
        /// 1000 ms interval; it turns a burst of change events into a single reload.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        #endregion

        #region 构造函数
        /// <param name="AppPath">1-.../AppLog 2-...</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UpdateInfoQueryForm(string AppPath = "")
        {
            // With no path given, the XML goes under PTPublicInfo.GetCurRunPath() while the
            // watcher folder comes from Application.StartupPath.
            if (string.IsNullOrEmpty(AppPath))
            {
                FilePath = Path.Combine( PTPublicInfo.GetCurRunPath(), "AppLog\\UpdateInfo.xml");
                AppPath = Application.StartupPath;
                curPath = Application.StartupPath;
            }
            else
            {
                // With a path such as "X\App", the file is "X\App\AppLog\UpdateInfo.xml" and the
                // watcher later uses "X\App\AppLog\".
                FilePath = Path.Combine(AppPath, "AppLog\\UpdateInfo.xml");
                curPath = AppPath;
            }


            #region 初始化窗口
            // Must run before any control field is used, as tool_KB is on the next line.
            InitializeComponent();

            // Clears the designer's placeholder status text.
            tool_KB.Text = "";
            #endregion

            // The AppLog folder must exist, or WriteXml in InitUpdateInfo cannot create the file.
            if (Directory.Exists(Path.GetDirectoryName(FilePath)) == false)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            }

            if (File.Exists(FilePath))
            {
                try
                {
                    // The file is written with its schema, so this read also rebuilds the typed
                    // columns.
                    dtUpdateInfo.ReadXml(FilePath);
                }
                catch (Exception ex)
                {
                    // On a read failure the file is replaced by an empty, schema-only one and read
                    // back, so the table has columns and no rows; records in the old file are
                    // lost.
                    InitUpdateInfo(); //添加表结构
                    dtUpdateInfo.ReadXml(FilePath);
                }
            }
            else
            {
                // First run: create the schema-only file, then load it the same way as an existing
                // file.
                InitUpdateInfo(); //添加表结构
                dtUpdateInfo.ReadXml(FilePath);
            }
        }
        #endregion

        #region 初始化升级信息数据表
        /// <summary>
        /// 初始化升级信息数据表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitUpdateInfo()
        {
            // Clearing first lets the same column set be rebuilt on a table that already has
            // columns.
            dtUpdateInfo.Columns.Clear();

            // GUID is later stored in each list item's Tag.
            dtUpdateInfo.Columns.Add(new DataColumn("GUID", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("Year", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("Month", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("Day", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("UpdateTime", typeof(DateTime)));
            // Stored as int and cast back to UpdateType in ShowUpdateInfo.
            dtUpdateInfo.Columns.Add(new DataColumn("UpdateType", typeof(int)));
            dtUpdateInfo.Columns.Add(new DataColumn("IsSuccess", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("UpdateFile", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("UpLoadTime", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("UpdateInfo", typeof(string)));
            dtUpdateInfo.Columns.Add(new DataColumn("UpdatePath", typeof(string)));
            // DataTable.WriteXml needs a table name, and the name also becomes the row element in
            // the file.
            dtUpdateInfo.TableName = "UpdateInfo";

            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            // WriteSchema keeps the column types in the file so the constructor and timer1_Tick
            // can read it back with types.
            dtUpdateInfo.WriteXml(FilePath, XmlWriteMode.WriteSchema);
        }
        #endregion

        #region 构造树节点
        /// <summary>
        /// 构造树节点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeData()
        {
            // Runs on the worker thread, so the finished root is handed to the UI thread through
            // this delegate.
            MyInvoke MyTree = new MyInvoke(OPRootTree);
            TreeNode RootNode = new TreeNode();
            RootNode.Text = "系统更新信息";
            RootNode.ImageIndex = 0;
            RootNode.SelectedImageIndex = 0;

            // An empty filter selects every row; the sort puts equal dates next to each other,
            // which the grouping loop below depends on.
            DataRow[] DRs = dtUpdateInfo.Select("", "Year,Month,Day");

            // Keys of the group being filled; a node is added only when a row's value differs from
            // these.
            string CurYear = "";        //年
            string CurMonth = "";       //月
            string CurDay = "";         //日

            string TempYear = "";         
            string TempMonth = "";        
            string TempDay = "";         

            TreeNode YearNode = null;
            TreeNode MonthNode = null;

            // Example: rows (2013,5,1), (2013,5,1), (2013,5,2), (2013,6,1) give one 2013 node with
            // months 5 and 6, days 1 and 2 under 5, and day 1 under 6.
            foreach (DataRow DR in DRs)
            {
                TempYear = DR["Year"].ToString().Trim();
                TempMonth = DR["Month"].ToString().Trim();
                TempDay = DR["Day"].ToString().Trim();

                //第一级树节点
                if (TempYear != CurYear)
                {
                    TreeNode NewNode = new TreeNode();
                    NewNode.Text = TempYear + "年";
                    // The raw value goes in Tag for the filter in treeView_Left_AfterSelect; the
                    // "年" suffix in Text marks the level.
                    NewNode.Tag = TempYear;
                    NewNode.ImageIndex = 1;
                    NewNode.SelectedImageIndex = 4;
                    RootNode.Nodes.Add(NewNode);
                    CurYear = TempYear;
                    YearNode = NewNode;
                    // Resetting to null forces new month and day nodes under a new year, for
                    // example 2013-12 followed by 2014-12; values read from rows are never null,
                    // so they never match.
                    CurMonth = null;
                    CurDay = null;
                }
                //第二级树节点
                if (TempMonth != CurMonth)
                {
                    TreeNode NewNode = new TreeNode();
                    NewNode.Text = TempMonth + "月";
                    NewNode.ImageIndex = 2;
                    NewNode.SelectedImageIndex = 4;
                    NewNode.Tag = TempMonth;
                    YearNode.Nodes.Add(NewNode);
                    CurMonth = TempMonth;
                    MonthNode = NewNode;
                    // The same reset for days when the month changes, so 5-1 followed by 6-1 still
                    // gets its own day node.
                    CurDay = null;
                }
                //第三级树节点
                if (TempDay != CurDay)
                {
                    TreeNode NewNode = new TreeNode();
                    NewNode.Text = TempDay + "日";
                    NewNode.ImageIndex = 3;
                    NewNode.SelectedImageIndex = 4;
                    NewNode.Tag = TempDay;
                    MonthNode.Nodes.Add(NewNode);
                    CurDay = TempDay;
                    curTreeNode = NewNode;
                }
            }

            // The expanded state is set before the root is attached to the tree view.
            RootNode.Expand();
            // YearNode is the last year added, or null when the table has no rows.
            if (YearNode != null)
            {
                YearNode.Expand();
            }

            
            //委托处理跨线程调用
            try
            {
                // Invoke marshals OPRootTree onto the UI thread; if Invoke throws, the catch calls
                // it directly on the current thread.
                treeView_Left.Invoke(MyTree, new object[] { RootNode });
            }
            catch
            {
                OPRootTree(RootNode);
            }
        }
        #endregion

        #region 加载升级信息
        /// <summary>
        /// 加载升级信息
        /// </summary>
        /// <param name="tempDate">选择日期 2013年5月</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowUpdateInfo(string tempDate)
        {
            // tempDate is a DataTable.Select expression, such as "Year = '2013' and Month = '5'";
            // sorting by UpdateType keeps each type's rows together.
            DataRow[] DRs = dtUpdateInfo.Select(tempDate, "UpdateType");
            // Running number across all matched rows, starting at 1; it is not reset for each
            // group.
            int TypeNum = 0;

            listView_UpdateInfo.BeginUpdate();
            listView_UpdateInfo.Items.Clear();

            UpdateType CurType = UpdateType.None;
            foreach (DataRow DR in DRs)
            {
                TypeNum++;
                //更新类型
                CurType = (UpdateType)int.Parse(DR["UpdateType"].ToString());
                ListViewItem itemInfo = null;
                // Picks a ListViewGroup by its index in the designer's group order; types not
                // listed get an item with no group.
                switch (CurType)
                {
                    case UpdateType.SusSys:
                        itemInfo = new ListViewItem(listView_UpdateInfo.Groups[1]);
                        break;
                    case UpdateType.DBScript:
                        itemInfo = new ListViewItem(listView_UpdateInfo.Groups[2]);
                        break;
                    case UpdateType.ExeApp:
                        itemInfo = new ListViewItem(listView_UpdateInfo.Groups[3]);
                        break;
                    case UpdateType.DepictFile:
                        itemInfo = new ListViewItem(listView_UpdateInfo.Groups[4]);
                        break;
                    case UpdateType.DataDown:
                        itemInfo = new ListViewItem(listView_UpdateInfo.Groups[5]);
                        break;
                    default:
                        itemInfo = new ListViewItem();
                        break;
                }

                //序号
                itemInfo.Text = TypeNum.ToString();
                //上传时间
                itemInfo.SubItems.Add(DR["UpLoadTime"].ToString());
                //更新文件
                itemInfo.SubItems.Add(DR["UpdateFile"].ToString());
                //更新时间
                itemInfo.SubItems.Add(DR["UpdateTime"].ToString());

                // Keeps the record's GUID on the item.
                itemInfo.Tag = DR["GUID"].ToString();

                //是否成功
                if (Convert.ToString(DR["IsSuccess"]).ToLower().Equals("true") || Convert.ToString(DR["IsSuccess"]).Equals("1"))
                {
                    itemInfo.SubItems.Add("√");
                }
                else
                {
                    itemInfo.SubItems.Add("×");
                    itemInfo.ForeColor = Color.Red;
                }
                //更新路径
                itemInfo.ImageIndex = 7;
                itemInfo.SubItems.Add(DR["UpdatePath"].ToString());
                //更新信息
                itemInfo.SubItems.Add(DR["UpdateInfo"].ToString());
                listView_UpdateInfo.Items.Add(itemInfo);
            }
            // Paired with BeginUpdate so the list repaints once, not once per row.
            listView_UpdateInfo.EndUpdate();
        }
        #endregion

        #region 后台加载更新信息
        /// <summary>
        /// 后台加载更新信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; InitializeData reaches controls only through Invoke.
            this.InitializeData();
        }

        /// <summary>
        /// Raised on the UI thread after the build, so controls can be used directly here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.ProgressBar_Init.Visible = false;
            this.tool_Main.Enabled = true;
            // The watcher gets its folder only here, after the first build, and any change
            // reported there starts a reload.
            fileSystemWatcher1.Path = curPath + "\\AppLog\\";
            //动态加载数据成功
            if ( curTreeNode !=  null)
            {
                // Setting SelectedNode raises AfterSelect, which fills the list for that day.
                treeView_Left.SelectedNode = curTreeNode;
            }
        }
        #endregion
        #region 窗口加载
        /// <summary>
        /// 窗口显示前加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateInfoQueryForm_Shown(object sender, EventArgs e)
        {
            // The toolbar stays disabled during the build so Clear and Save cannot change
            // dtUpdateInfo while the worker reads it.
            this.ProgressBar_Init.Visible = true;
            this.tool_Main.Enabled = false;
            backgroundWorker1.RunWorkerAsync();
        }
        #endregion
        #region 树节点单击显示数据
        /// <summary>
        /// 树节点单击显示数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void treeView_Left_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode CurNode = this.treeView_Left.SelectedNode; //当前树节点
            string tempName = "";   //根据当前树节点动态拼写的WHERE条件

            // Only the root node has no Tag; selecting it empties the list.
            if (CurNode.Tag == null)
            {
                listView_UpdateInfo.Items.Clear();
            }
            else
            {
                string NodeText = CurNode.Text;
                // The level is read from the suffix added in InitializeData; year nodes only
                // expand and show no rows.
                if ( NodeText.IndexOf("年") != -1)
                {
                    CurNode.Expand();
                    listView_UpdateInfo.Items.Clear();
                }
                else if ( NodeText.IndexOf("月") != -1)
                {
                    // A month node's parent holds the year, so "2013年/5月" gives "Year = '2013' and
                    // Month = '5'".
                    tempName = "Year = '" + CurNode.Parent.Tag.ToString();
                    tempName += "' and Month = '" + CurNode.Tag.ToString() + "'";
                    this.ShowUpdateInfo(tempName);
                }
                else
                {
                    // A day node goes up two levels for the year, for example "Year = '2013' and
                    // Month = '5' and Day = '1'".
                    tempName = "Year = '" + CurNode.Parent.Parent.Tag.ToString();
                    tempName += "' and Month = '" + CurNode.Parent.Tag.ToString();
                    tempName += "' and Day = '" + CurNode.Tag.ToString() + "'";
                    this.ShowUpdateInfo(tempName);
                }
                
            }
        }

        #endregion
        #region 清空升级信息
        /// <summary>
        /// 清空升级信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripBtnClear_Click(object sender, EventArgs e)
        {
            if (!GetUserSel(this, "您确定要清空全部升级信息吗？"))
            {
                return;
            }

            // Only the in-memory rows are cleared; the file keeps them until Save writes the empty
            // table.
            dtUpdateInfo.Rows.Clear();

            listView_UpdateInfo.Items.Clear();
        }
        #endregion
        #region 窗体消息框--是否选择
        /// <summary>
        /// 窗体消息框--是否选择
        /// </summary>
        /// <param name="form">消息框窗体</param>
        /// <param name="Msg">消息框窗体</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetUserSel(IWin32Window form, string Msg)
        {
            // Returns false only on Cancel; OK is the default button.
            DialogResult dlgRes = MessageBox.Show(form, Msg, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            if (dlgRes == DialogResult.Cancel)
                return false;
            return true;
        }
        #endregion
        #region 保存当前修改
        /// <summary>
        /// 保存当前修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripBtnModify_Click(object sender, EventArgs e)
        {
            // Writes when there are pending changes or no rows; the empty case covers saving right
            // after Clear.
            if (dtUpdateInfo.GetChanges() != null || dtUpdateInfo.Rows.Count == 0)
            {
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                dtUpdateInfo.WriteXml(FilePath,XmlWriteMode.WriteSchema);
            }
            // The message is shown whether or not anything was written.
            MessageBox.Show(this, "保存完成！");
        }
        #endregion
        #region 文件改变 防止多线程引起冲突 所以采用该方式解决
        /// <summary>
        /// 文件改变 防止多线程引起冲突 所以采用该方式解决
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
        {
            // One write can raise several Changed events; the timer starts only when it is
            // stopped, so it ticks once, a second after the first event.
            if (this.timer1.Enabled == false)
            {
                this.timer1.Enabled = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped first so each burst gives exactly one reload.
            this.timer1.Enabled = false;

            // RunWorkerAsync throws while the worker is busy, so this pumps messages until the
            // current build ends.
            while (backgroundWorker1.IsBusy)
            {
                Application.DoEvents();
            }
            dtUpdateInfo.Rows.Clear();
            dtUpdateInfo.ReadXml(FilePath);
            // Marks the reloaded rows unchanged, so GetChanges stays null until they are edited or
            // the table is emptied.
            dtUpdateInfo.AcceptChanges();
            // Same start-up sequence as the Shown handler: show progress, lock the toolbar,
            // rebuild the tree in the background.
            this.ProgressBar_Init.Visible = true;
            this.tool_Main.Enabled = false;
            backgroundWorker1.RunWorkerAsync();

        }
        #endregion

        #region 窗体释放
        /// <summary>
        /// Disposes the designer's component container, then the form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Builds the layout; the group order sets the Groups indices used by ShowUpdateInfo, and
        /// the TreeImageList order sets the image indices used by the tree nodes and the list
        /// items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateInfoQueryForm));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("系统主程序", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("外挂子系统", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("数据库脚本", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("可执行程序", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("描述文件更新", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("数据自动下发更新", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup7 = new System.Windows.Forms.ListViewGroup("需求自动更新", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup8 = new System.Windows.Forms.ListViewGroup("数据缓存更新", System.Windows.Forms.HorizontalAlignment.Left);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tool_KB = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar_Init = new System.Windows.Forms.ToolStripProgressBar();
            this.tool_Main = new System.Windows.Forms.ToolStrip();
            this.UnitDelBtn = new System.Windows.Forms.ToolStripButton();
            this.SaveCurModifyBtn = new System.Windows.Forms.ToolStripButton();
            this.treeView_Left = new System.Windows.Forms.TreeView();
            this.TreeImageList = new System.Windows.Forms.ImageList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.timer1 = new System.Windows.Forms.Timer();
            this.listView_UpdateInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1.SuspendLayout();
            this.tool_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tool_KB,
            this.ProgressBar_Init});
            this.statusStrip1.Location = new System.Drawing.Point(0, 591);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1147, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(104, 17);
            this.toolStripStatusLabel1.Text = "系统升级信息查询";
            // 
            // tool_KB
            // 
            this.tool_KB.Name = "tool_KB";
            this.tool_KB.Size = new System.Drawing.Size(926, 17);
            this.tool_KB.Spring = true;
            this.tool_KB.Text = "toolStripStatusLabel2";
            // 
            // ProgressBar_Init
            // 
            this.ProgressBar_Init.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ProgressBar_Init.Name = "ProgressBar_Init";
            this.ProgressBar_Init.Size = new System.Drawing.Size(100, 16);
            // 
            // tool_Main
            // 
            this.tool_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UnitDelBtn,
            this.SaveCurModifyBtn});
            this.tool_Main.Location = new System.Drawing.Point(0, 0);
            this.tool_Main.Name = "tool_Main";
            this.tool_Main.Size = new System.Drawing.Size(1147, 25);
            this.tool_Main.TabIndex = 1;
            this.tool_Main.Text = "toolStrip1";
            // 
            // UnitDelBtn
            // 
            this.UnitDelBtn.Image = ((System.Drawing.Image)(resources.GetObject("UnitDelBtn.Image")));
            this.UnitDelBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.UnitDelBtn.Name = "UnitDelBtn";
            this.UnitDelBtn.Size = new System.Drawing.Size(76, 22);
            this.UnitDelBtn.Text = "全部清除";
            this.UnitDelBtn.ToolTipText = "清除相关系统升级信息";
            this.UnitDelBtn.Click += new System.EventHandler(this.toolStripBtnClear_Click);
            // 
            // SaveCurModifyBtn
            // 
            this.SaveCurModifyBtn.Image = ((System.Drawing.Image)(resources.GetObject("SaveCurModifyBtn.Image")));
            this.SaveCurModifyBtn.ImageTransparentColor = System.Drawing.Color.White;
            this.SaveCurModifyBtn.Name = "SaveCurModifyBtn";
            this.SaveCurModifyBtn.Size = new System.Drawing.Size(76, 22);
            this.SaveCurModifyBtn.Text = "保存修改";
            this.SaveCurModifyBtn.ToolTipText = "保存当前修改";
            this.SaveCurModifyBtn.Click += new System.EventHandler(this.toolStripBtnModify_Click);
            // 
            // treeView_Left
            // 
            this.treeView_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView_Left.ImageIndex = 0;
            this.treeView_Left.ImageList = this.TreeImageList;
            this.treeView_Left.Location = new System.Drawing.Point(0, 25);
            this.treeView_Left.Name = "treeView_Left";
            this.treeView_Left.SelectedImageIndex = 0;
            this.treeView_Left.Size = new System.Drawing.Size(181, 566);
            this.treeView_Left.TabIndex = 2;
            this.treeView_Left.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Left_AfterSelect);
            // 
            // TreeImageList
            // 
            this.TreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeImageList.ImageStream")));
            this.TreeImageList.TransparentColor = System.Drawing.Color.White;
            this.TreeImageList.Images.SetKeyName(0, "33.bmp");
            this.TreeImageList.Images.SetKeyName(1, "tb2.bmp");
            this.TreeImageList.Images.SetKeyName(2, "单位.bmp");
            this.TreeImageList.Images.SetKeyName(3, "11.bmp");
            this.TreeImageList.Images.SetKeyName(4, "22.bmp");
            this.TreeImageList.Images.SetKeyName(5, "unit.bmp");
            this.TreeImageList.Images.SetKeyName(6, "1111.bmp");
            this.TreeImageList.Images.SetKeyName(7, "tree-Node4.bmp");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(181, 25);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(5, 566);
            this.panel1.TabIndex = 3;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // listView_UpdateInfo
            // 
            this.listView_UpdateInfo.AllowColumnReorder = true;
            this.listView_UpdateInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView_UpdateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_UpdateInfo.FullRowSelect = true;
            listViewGroup1.Header = "系统主程序";
            listViewGroup1.Name = "系统主程序";
            listViewGroup2.Header = "外挂子系统";
            listViewGroup2.Name = "外挂子系统";
            listViewGroup3.Header = "数据库脚本";
            listViewGroup3.Name = "数据库脚本";
            listViewGroup4.Header = "可执行程序";
            listViewGroup4.Name = "可执行程序";
            listViewGroup5.Header = "描述文件更新";
            listViewGroup5.Name = "描述文件更新";
            listViewGroup6.Header = "数据自动下发更新";
            listViewGroup6.Name = "数据自动下发更新";
            listViewGroup7.Header = "需求自动更新";
            listViewGroup7.Name = "需求自动更新";
            listViewGroup8.Header = "数据缓存更新";
            listViewGroup8.Name = "数据缓存更新";
            this.listView_UpdateInfo.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5,
            listViewGroup6,
            listViewGroup7,
            listViewGroup8});
            this.listView_UpdateInfo.Location = new System.Drawing.Point(186, 25);
            this.listView_UpdateInfo.Name = "listView_UpdateInfo";
            this.listView_UpdateInfo.ShowItemToolTips = true;
            this.listView_UpdateInfo.Size = new System.Drawing.Size(961, 566);
            this.listView_UpdateInfo.SmallImageList = this.TreeImageList;
            this.listView_UpdateInfo.TabIndex = 4;
            this.listView_UpdateInfo.UseCompatibleStateImageBehavior = false;
            this.listView_UpdateInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "序号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "本地更新时间";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "更新项目";
            this.columnHeader3.Width = 130;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "服务器更新时间";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "成功";
            this.columnHeader5.Width = 40;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "安装路径";
            this.columnHeader6.Width = 160;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "说明";
            this.columnHeader7.Width = 360;
            // 
            // UpdateInfoQueryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1147, 613);
            this.Controls.Add(this.listView_UpdateInfo);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView_Left);
            this.Controls.Add(this.tool_Main);
            this.Controls.Add(this.statusStrip1);
            this.Name = "UpdateInfoQueryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新信息查询";
            this.Shown += new System.EventHandler(this.UpdateInfoQueryForm_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tool_Main.ResumeLayout(false);
            this.tool_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
   }
}
