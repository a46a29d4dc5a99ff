/*
 * A WinForms user control that shows tables from a dictionary table as a checkable tree and
 * returns the checked table names. InitTreeData loads every row into ResultTable and builds the
 * folder hierarchy by matching each row's CATEGORY to its parent node's Name. Typing in the search
 * box rebuilds the tree as a flat list of matching tables, after first folding the current checks
 * into SelectTables so that checks on tables hidden by the filter survive. InitTreeData must run
 * before any search, because the search filters ResultTable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using LorlaLio.DBAccess;

namespace LANBEREX.ETLDatabaseService
{
    public partial class UctTableFromDic : UserControl
    {
        #region 变量
        string curConnStr = string.Empty;
        /// <summary>
        /// Set by either parameterized constructor; the parameterless constructor leaves it null.
        /// </summary>
        DBAccess m_DBAccess = null;
        DBKind m_DBKind;
        /// <summary>
        /// Names that should show as checked: InitTreeData sets it from its argument, and each
        /// search replaces it with a new list.
        /// </summary>
        List<string> SelectTables = new List<string>();

        /// <summary>
        /// Rows with CATEGORY, TYPE, NAME and MC columns, where TYPE "0" marks a folder. Until
        /// InitTreeData fills it, it has no columns, so a search throws inside its try block and
        /// only shows a message box.
        /// </summary>
        DataTable ResultTable = new DataTable();

        #endregion

        #region  属性

        [Description("是否显示查询框")]
        public bool IfQueryVisiable { get; set; } = true;

        [Description("根节点名称")]
        public string RootName { get; set; } = "根";


        /// <summary>
        /// Applied to the tree in the Load handler and overrides the designer's CheckBoxes value,
        /// so it must be set before the control loads.
        /// </summary>
        [Description("是否显示复选框")]
        public bool ShowCheckbox { get; set; } = false;

        [Description("单选的数据表名称")]
        public string SelectedTableName { get; set; }

        #endregion
        #region  构造函数

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public UctTableFromDic()
        {

            InitializeComponent();
        }
        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="m_DBAccess">数据库访问对象</param>
        public UctTableFromDic(DBAccess m_DBAccess)
        {
            InitializeComponent();
            this.m_DBKind = m_DBAccess.curDBKind;
            this.m_DBAccess = m_DBAccess;
            // Only the parameterized constructors dock the control to fill its parent.
            this.Dock = DockStyle.Fill;

        }
        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="m_DBKind">数据库种类</param>
        /// <param name="ConnStr">数据库连接字符串</param>
        public UctTableFromDic(DBKind m_DBKind, string ConnStr)
        {

            InitializeComponent();
            this.m_DBKind = m_DBKind;
            this.m_DBAccess = new DBAccess(m_DBKind, ConnStr);
            this.Dock = DockStyle.Fill;
        }

        #endregion

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="TableNames">字符串型泛型集合，库表名称</param>
        /// <returns>无</returns>
        public void InitTreeData(List<string> TableNames, List<string> TableNamesRemove)
        {
            try
            {
                tv_table.Nodes.Clear();
                if (TableNames == null) TableNames = new List<string>();
                if (TableNamesRemove == null) TableNamesRemove = new List<string>();
                // Because a search assigns a new list instead of changing this one, the caller's
                // list is never modified.
                SelectTables = TableNames;//已选中的表
                ResultTable = DataBaseDictionaryHelper.GetAllObject(m_DBAccess);

                TreeNode tn = new TreeNode();
                tn.Text = RootName;
                // Tag "0" lets CreateTreeNode recurse under the root, and Name "0" is both the
                // CATEGORY value of top-level rows and the point where SetDaughterNode stops.
                tn.Tag = "0";
                tn.Name = "0";
                tn.ImageIndex = 2;
                tn.SelectedImageIndex = 2;

                tv_table.Nodes.Add(tn);
                if (ResultTable != null)
                    this.CreateTreeNode(tn, ResultTable, TableNames, TableNamesRemove);
                tn.Expand();

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        #region private
        /// <summary>
        /// 创建子树
        /// </summary>
        /// <param name="rootTreenode">父节点</param>
        /// <param name="dt">数据表</param>
        /// <param name="TableNames">库表名称</param>
        /// <returns>无</returns>
        private void CreateTreeNode(TreeNode rootTreenode, DataTable dt, List<string> TableNames, List<string> TableNamesRemove)
        {
            // Selects the rows whose CATEGORY equals the parent's Name, with quotes doubled; for
            // example, a parent Name of A'B gives the filter CATEGORY = 'A''B'.
            foreach (DataRow dr in dt.Select("CATEGORY = '" + EscapeFilterValue(rootTreenode.Name) + "'"))
            {
                TreeNode tn = new TreeNode();

                if (dr["type"].ToString() == "0")//文件夹
                {
                    tn.Text = dr["NAME"].ToString();
                    // A folder's Name is its MC value, which its child rows carry in CATEGORY.
                    tn.Name = dr["MC"].ToString();
                    tn.ImageIndex = 0;
                    tn.SelectedImageIndex = 0;

                }
                else
                {
                    if (string.IsNullOrEmpty(dr["MC"].ToString()))
                    {
                        tn.Text = dr["NAME"].ToString();
                    }
                    else
                    {
                        tn.Text = dr["NAME"].ToString() + "[" + dr["MC"].ToString() + "]";
                    }
                    // A table's Name is the bare NAME, while its Text may carry the MC suffix:
                    // NAME "T1" with MC "x" gives Text "T1[x]" and Name "T1".
                    tn.Name = dr["NAME"].ToString();
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 1;

                    if (TableNames.Contains(tn.Name, StringComparer.OrdinalIgnoreCase))
                    {
                        tn.Checked = true;
                        // Checks every ancestor folder up to the root, so a folder shows as
                        // checked when any table inside it was preselected.
                        SetDaughterNode(rootTreenode);
                    }
                }
                // The Tag comes from TYPE itself, and GetNodeValues and the recursion below test
                // that Tag.
                tn.Tag = dr["TYPE"].ToString();

                // Children are added, and recursion continues, only under the root or a folder
                // (Tag "0"); rows whose CATEGORY names a table are never shown.
                if (rootTreenode.Tag.ToString() == "0")
                {
                    if (!TableNamesRemove.Contains(tn.Name, StringComparer.OrdinalIgnoreCase))
                    {
                        rootTreenode.Nodes.Add(tn);
                    }
                    //递归调用
                    CreateTreeNode(tn, dt, TableNames, TableNamesRemove);
                }
            }
        }

        private void SetDaughterNode(TreeNode rootTreenode)
        {
            // Stops at a null parent or at the node named "0", which is the root that InitTreeData
            // creates.
            if (rootTreenode != null && rootTreenode.Name != "0")
            {
                rootTreenode.Checked = true;
                SetDaughterNode(rootTreenode.Parent);
            }
        }

        /// <summary>
        /// Doubles single quotes so that the value stays inside a quoted DataTable.Select literal;
        /// a null value becomes empty.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("'", "''");
        }

        private static string EscapeLikeValue(string value)
        {
            if (value == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                // In a DataColumn expression LIKE, * and % are wildcards and brackets escape them,
                // so "a%b" becomes "a[%]b" and matches literally; quotes are doubled as in
                // EscapeFilterValue.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取选中的数据
        /// </summary>
        /// <returns>选中的表名集合</returns>
        public List<string> GetTableNames()
        {
            List<string> m_TableNames = new List<string>();
            foreach (TreeNode rootNode in tv_table.Nodes)
            {
                GetNodeValues(rootNode, m_TableNames);
            }
            return m_TableNames;
        }

        /// <summary>
        /// 获取节点下选中的表名
        /// </summary>
        /// <param name="rootNode">父节点</param>
        /// <param name="m_TableNames">收集表名的集合</param>
        private void GetNodeValues(TreeNode rootNode, List<string> m_TableNames)
        {
            foreach (TreeNode tmpNode in rootNode.Nodes)
            {
                // Adds the display Text, so a table with an MC value comes back as "NAME[MC]".
                // Folders are searched whether or not they are checked, and a checked folder is
                // never added itself.
                if (tmpNode.Checked && tmpNode.Tag.ToString() == "1")
                    m_TableNames.Add(tmpNode.Text);
                else if (tmpNode.Tag.ToString() == "0")
                {
                    GetNodeValues(tmpNode, m_TableNames);
                }
            }
        }
        #endregion
        /// <summary>
        /// txttooltxt.TextChanged事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tooltxt_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // Keeps the earlier selections whose table is not in the current tree and adds the
                // tables checked now, so unchecking a visible table drops it while selections
                // hidden by the filter stay. For example, with SelectTables {"A[x]", "B"} and a
                // tree showing A unchecked and no B, "A[x]" splits to "A", is found with Tag "1"
                // and is dropped, while "B" is kept. Union also removes duplicates.
                SelectTables = SelectTables.Where(s => !tv_table.Nodes.Find(s.Split('[')[0], true).Any(n => "1".Equals(n.Tag))).Union(GetTableNames()).ToList();//当前已选
                tv_table.Nodes.Clear();
                TreeNode tn = new TreeNode();
                tn.Text = RootName;
                // This root has Tag "root" and no Name. GetTableNames still reads its flat
                // children, but the folder hierarchy stays gone until InitTreeData runs again.
                tn.Tag = "root";
                tn.ImageIndex = 2;
                tn.SelectedImageIndex = 2;

                tv_table.Nodes.Add(tn);
                // The whole search text is matched anywhere in NAME; empty text lists every table
                // row of ResultTable, folders excluded, flat under the root.
                foreach (DataRow dr in ResultTable.Select("NAME LIKE '%" + EscapeLikeValue(tooltxt.Text) + "%'"))
                {
                    if (dr["TYPE"].ToString() == "0") continue;
                    TreeNode child = new TreeNode();
                    child.Text = string.IsNullOrEmpty(dr["MC"].ToString()) ? dr["NAME"].ToString() : dr["NAME"].ToString() + "[" + dr["MC"].ToString() + "]";
                    child.Name = dr["NAME"].ToString();
                    child.ToolTipText = dr["MC"].ToString();
                    child.Tag = "1";
                    child.ImageIndex = 1;
                    child.SelectedImageIndex = 1;

                    // The check is on Text or Name, ignoring case, so it finds names taken from
                    // GetTableNames and bare names passed into InitTreeData.
                    if (SelectTables.Contains(child.Name, StringComparer.OrdinalIgnoreCase) || SelectTables.Contains(child.Text, StringComparer.OrdinalIgnoreCase))
                    {
                        child.Checked = true;
                    }
                    tn.Nodes.Add(child);

                }
                tn.Expand();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

        }

        /// <summary>
        /// Load in
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UctTableFromDic_Load(object sender, EventArgs e)
        {
            // Properties set after construction take effect here, at load; changes made after that
            // do not reach the controls.
            tooltxt.Visible = IfQueryVisiable;
            tv_table.CheckBoxes = ShowCheckbox;
        }

        private void tv_table_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tv_table.SelectedNode != null)
            {
                // For a table this is its bare NAME, for a folder its MC value, and for the root
                // "0", or empty after a search.
                SelectedTableName = tv_table.SelectedNode.Name;
            }
        }
    }
}
