/*
 * Shows a database's tables in a tree control that the user can tick or single-select, built from
 * two queries run through the DBAccess handle. InitTreeData groups table rows under first-letter
 * nodes beneath one root node. The search box rebuilds the tree as a flat list of rows whose name
 * contains the typed text. Ticked tables are remembered in TableCollectNames across rebuilds, and
 * GetTableNames reads the ticks back from whichever tree is showing. Node Tag strings mark the
 * level: "root", then "0" for letter groups and "1" for tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorlaLio.DBAccess;

namespace LANBEREX.ETLDatabaseService
{
    public class UctTableFromDb : UserControl
    {
        private string conStr;

        /// <summary>
        /// Handle passed to DataBaseSystemHelper by InitTreeData; the parameterless constructor
        /// leaves it unset.
        /// </summary>
        private DBAccess dbh;

        private DBKind dbKind;

        /// <summary>
        /// Remembered set of ticked tables. Entries may be bare table names, as InitTreeData
        /// receives them, or display text such as "ORDERS[Orders]", as GetTableNames returns them.
        /// </summary>
        private List<string> TableCollectNames;

        private List<string> TableCollectNamesRemove;

        /// <summary>
        /// Rows with TABLENAME and TABLEMC columns, loaded once by InitTreeData and filtered again
        /// on every search without re-querying.
        /// </summary>
        private DataTable dataSource;

        private bool ifQueryVisiable;

        private string rootName;

        private bool showCheckbox;

        private IContainer components;

        private ImageList img;

        private ToolStrip toolQuery;

        private ToolStripLabel toolLab;

        private ToolStripTextBox tooltxt;

        private TreeViewEx tv_table;

        [Description("是否显示查询框")]
        public bool IfQueryVisiable
        {
            get => ifQueryVisiable;
            set => ifQueryVisiable = value;
        }

        [Description("根节点名称")]
        public string RootName
        {
            get => rootName;
            set => rootName = value;
        }

        [Description("是否显示复选框")]
        public bool ShowCheckbox
        {
            get => showCheckbox;
            set => showCheckbox = value;
        }

        [Description("单选的数据表名称")]
        public string SelectedTableName { get; set; }

        public UctTableFromDb()
        {
            conStr = string.Empty;
            TableCollectNames = new List<string>();
            TableCollectNamesRemove = new List<string>();
            dataSource = new DataTable();
            ifQueryVisiable = true;
            rootName = "根";
            showCheckbox = false;
            components = null;
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Shares the caller's DBAccess instance and takes the database kind from it.
        /// </summary>
        public UctTableFromDb(DBAccess m_DBAccess)
        {
            conStr = string.Empty;
            TableCollectNames = new List<string>();
            TableCollectNamesRemove = new List<string>();
            dataSource = new DataTable();
            ifQueryVisiable = true;
            rootName = "根";
            showCheckbox = false;
            components = null;
            dbKind = m_DBAccess.curDBKind;
            dbh = m_DBAccess;
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Builds a DBAccess of its own from the given kind and connection string.
        /// </summary>
        public UctTableFromDb(DBKind m_DBKind, string ConnStr)
        {
            conStr = string.Empty;
            TableCollectNames = new List<string>();
            TableCollectNamesRemove = new List<string>();
            dataSource = new DataTable();
            ifQueryVisiable = true;
            rootName = "根";
            showCheckbox = false;
            components = null;
            dbKind = m_DBKind;
            dbh = new DBAccess(m_DBKind, ConnStr);
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Rebuilds the grouped tree from the database. Tables named in TableNames start ticked,
        /// and tables named in TableNamesRemove are left out; both checks ignore case.
        /// </summary>
        public void InitTreeData(List<string> TableNames, List<string> TableNamesRemove)
        {
            try
            {
                tv_table.Nodes.Clear();
                if (TableNames == null)
                {
                    TableNames = new List<string>();
                }
                if (TableNamesRemove == null)
                {
                    TableNamesRemove = new List<string>();
                }
                // Stores the caller's list object itself, so it stays the remembered set until the
                // first search replaces it with a new list.
                TableCollectNames = TableNames;
                DataTable allObjectFirst = DataBaseSystemHelper.GetAllObjectFirst(dbh);
                dataSource = DataBaseSystemHelper.GetAllObject(dbh);
                TreeNode rootNode = new TreeNode();
                rootNode.Text = RootName;
                rootNode.Tag = "root";
                rootNode.ImageIndex = 2;
                rootNode.SelectedImageIndex = 2;
                tv_table.Nodes.Add(rootNode);
                foreach (DataRow item in allObjectFirst.Rows)
                {
                    TreeNode letterNode = new TreeNode(item["FIRSTLETTER"].ToString());
                    letterNode.Text = item["FIRSTLETTER"].ToString();
                    letterNode.Tag = "0";
                    letterNode.ImageIndex = 0;
                    letterNode.SelectedImageIndex = 0;
                    rootNode.Nodes.Add(letterNode);
                    // Picks the tables under this letter by prefix; a letter "O" gives the filter
                    // "TABLENAME LIKE 'O%'".
                    DataRow[] array = dataSource.Select("TABLENAME LIKE '" + letterNode.Text + "%'");
                    foreach (DataRow row in array)
                    {
                        TreeNode tableNode = new TreeNode();
                        // Display text is the bare name when TABLEMC is empty, otherwise name plus
                        // the TABLEMC value in brackets, e.g. "ORDERS[Orders]"; Name always keeps
                        // the bare table name for lookups.
                        if (string.IsNullOrEmpty(row["TABLEMC"].ToString()))
                        {
                            tableNode.Text = row["TABLENAME"].ToString();
                        }
                        else
                        {
                            tableNode.Text = row["TABLENAME"].ToString() + "[" + row["TABLEMC"].ToString() + "]";
                        }
                        tableNode.Name = row["TABLENAME"].ToString();
                        tableNode.ToolTipText = row["TABLEMC"].ToString();
                        tableNode.Tag = "1";
                        tableNode.ImageIndex = 1;
                        tableNode.SelectedImageIndex = 1;
                        if (TableNames.Contains(tableNode.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            tableNode.Checked = true;
                            // A letter node is ticked as soon as any of its tables is in
                            // TableNames.
                            letterNode.Checked = true;
                        }
                        if (!TableNamesRemove.Contains(tableNode.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            letterNode.Nodes.Add(tableNode);
                        }
                    }
                }
                // Only the root is expanded, so letter groups start collapsed.
                rootNode.Expand();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts at the top-level nodes and lets GetCheckTables walk down, so it works for both
        /// the grouped tree and the flat search tree.
        /// </summary>
        public List<string> GetTableNames()
        {
            List<string> list = new List<string>();
            foreach (TreeNode node in tv_table.Nodes)
            {
                GetCheckTables(node, list);
            }
            return list;
        }

        /// <summary>
        /// Adds the display text of each ticked table node. Letter nodes are always descended into
        /// whatever their own tick state, so ticking a letter alone adds nothing.
        /// </summary>
        private void GetCheckTables(TreeNode selTN, List<string> LData)
        {
            foreach (TreeNode node in selTN.Nodes)
            {
                if (node.Checked && node.Tag.ToString() == "1")
                {
                    LData.Add(node.Text);
                }
                else
                {
                    if (node.Tag.ToString() == "0")
                    {
                        GetCheckTables(node, LData);
                    }
                }
            }
        }

        private void tooltxt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Tables shown in the current view are taken out of the remembered set and their
                // current ticks merged in before the tree is cleared, so tables ticked in the
                // previous view stay ticked and unticked ones stay unticked after the search.
                TableCollectNames = TableCollectNames.Where(n => !tv_table.Nodes.Find(n.Split('[')[0], true).Any(t => "1".Equals(t.Tag))).Union(GetTableNames(), StringComparer.OrdinalIgnoreCase).ToList();
                // Clearing must follow the merge above, because the merge reads the ticks from the
                // nodes being removed.
                tv_table.Nodes.Clear();
                TreeNode rootNode = new TreeNode();
                rootNode.Text = RootName;
                rootNode.Tag = "root";
                rootNode.ImageIndex = 2;
                rootNode.SelectedImageIndex = 2;
                tv_table.Nodes.Add(rootNode);
                // Single quotes are doubled so typed text cannot end the filter's string literal;
                // typing "ord" gives "TABLENAME LIKE '%ord%'", and empty text gives '%%', which
                // matches every named table.
                DataRow[] array = dataSource.Select("TABLENAME LIKE '%" + tooltxt.Text.Replace("'", "''") + "%'");
                foreach (DataRow row in array)
                {
                    TreeNode tableNode = new TreeNode();
                    if (string.IsNullOrEmpty(row["TABLEMC"].ToString()))
                    {
                        tableNode.Text = row["TABLENAME"].ToString();
                    }
                    else
                    {
                        tableNode.Text = row["TABLENAME"].ToString() + "[" + row["TABLEMC"].ToString() + "]";
                    }
                    tableNode.ToolTipText = row["TABLEMC"].ToString();
                    tableNode.Tag = "1";
                    tableNode.ImageIndex = 1;
                    tableNode.SelectedImageIndex = 1;
                    tableNode.Name = row["TABLENAME"].ToString();
                    // This matches the display text that GetTableNames returns, or the bare table
                    // name that InitTreeData takes, ignoring case as InitTreeData does.
                    if (TableCollectNames.Contains(tableNode.Name, StringComparer.OrdinalIgnoreCase) || TableCollectNames.Contains(tableNode.Text, StringComparer.OrdinalIgnoreCase))
                    {
                        tableNode.Checked = true;
                    }
                    // Tables go straight under the root here, with no letter groups;
                    // GetCheckTables still finds them as direct children of the root.
                    rootNode.Nodes.Add(tableNode);
                }
                rootNode.Expand();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// These properties are only read here, so setting them after the control has loaded has no
        /// effect. ShowCheckbox defaults to false and overrides the designer's CheckBoxes setting.
        /// </summary>
        private void UctTableFromDb_Load(object sender, EventArgs e)
        {
            tooltxt.Visible = IfQueryVisiable;
            tv_table.CheckBoxes = ShowCheckbox;
        }

        /// <summary>
        /// The root and letter nodes never get a Name, so selecting one sets SelectedTableName to
        /// an empty string.
        /// </summary>
        private void tv_table_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tv_table.SelectedNode != null)
            {
                SelectedTableName = tv_table.SelectedNode.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Image slots 0, 1 and 2 hold the folder, table and root icons that the node ImageIndex
        /// values refer to.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UctTableFromDb));
            img = new ImageList(components);
            toolQuery = new ToolStrip();
            toolLab = new ToolStripLabel();
            tooltxt = new ToolStripTextBox();
            tv_table = new TreeViewEx();
            toolQuery.SuspendLayout();
            SuspendLayout();
            img.ImageStream = (ImageListStreamer)resources.GetObject("img.ImageStream");
            img.TransparentColor = Color.Transparent;
            img.Images.SetKeyName(0, "folder.png");
            img.Images.SetKeyName(1, "table.png");
            img.Images.SetKeyName(2, "root.png");
            toolQuery.BackColor = Color.FromArgb(224, 224, 224);
            toolQuery.BackgroundImageLayout = ImageLayout.Stretch;
            toolQuery.Dock = DockStyle.Bottom;
            toolQuery.Items.AddRange(new ToolStripItem[] { toolLab, tooltxt });
            toolQuery.Location = new Point(0, 420);
            toolQuery.Name = "toolQuery";
            toolQuery.Size = new Size(392, 25);
            toolQuery.TabIndex = 1;
            toolQuery.Text = "toolStrip1";
            toolLab.Image = (Image)resources.GetObject("toolLab.Image");
            toolLab.Name = "toolLab";
            toolLab.Size = new Size(48, 22);
            toolLab.Text = "检索";
            tooltxt.BackColor = Color.White;
            tooltxt.BorderStyle = BorderStyle.None;
            tooltxt.Name = "tooltxt";
            tooltxt.Size = new Size(100, 25);
            tooltxt.TextChanged += new EventHandler(tooltxt_TextChanged);
            tv_table.BorderStyle = BorderStyle.None;
            tv_table.CheckBoxes = true;
            tv_table.Dock = DockStyle.Fill;
            tv_table.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            tv_table.ImageIndex = 0;
            tv_table.ImageList = img;
            tv_table.Indent = 24;
            tv_table.ItemHeight = 20;
            tv_table.Location = new Point(0, 0);
            tv_table.Name = "tv_table";
            tv_table.SelectedImageIndex = 0;
            tv_table.Size = new Size(392, 420);
            tv_table.TabIndex = 2;
            tv_table.AfterSelect += new TreeViewEventHandler(tv_table_AfterSelect);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tv_table);
            Controls.Add(toolQuery);
            Name = "UctTableFromDb";
            Size = new Size(392, 445);
            Load += new EventHandler(UctTableFromDb_Load);
            toolQuery.ResumeLayout(false);
            toolQuery.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
