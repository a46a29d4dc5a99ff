/*
 * Edits a multi-level column header layout stored as rows of dtComplexHeadConfig. Each row holds
 * an ID, a ParentID ("root" at top level), a Title, an optional bound FieldName and an XH sort
 * number. Init must run first: it stores the field dictionary, adopts or creates the layout table,
 * seeds an empty layout from default-visible fields, then builds the header tree, the list of
 * unbound fields and the optional grid preview. Tree nodes are told apart by image index: 4 for
 * tree roots, 7 for titles, and 3 for field markers, which share their title's DataRow. Edits
 * change rows and tree nodes together and usually re-render the preview.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LorlaLio.DBAccess;
using BDExcelOperation;
using LorlaLio.Components;

namespace TeldeZa
{
    /// <summary>
    /// 自定义复合列功能的用户控件
    /// </summary>
    public partial class UCComplexColumnConfig : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 用户当前选择的DataRow
        /// </summary>
        public List<DataRow> UserSelRow { get { NotifyUserSelRow(); return userSelRow; } }

        /// <summary>
        /// 数据操作对象
        /// </summary>
        DBAccess curOpDB = null;

        /// <summary>
        /// 用户当前选择的DataRow集合
        /// </summary>
        private List<DataRow> userSelRow = new List<DataRow>();

        /// <summary>
        /// 从表的字段配置集合
        /// </summary>
        DataTable dtd_table_field = new DataTable();

        /// <summary>
        /// 数据表列表
        /// </summary>
        DataTable dt_dataTableList = new DataTable();

        /// <summary>
        /// 复合表头配置记录集合，对应从库表BD_DICT_HEADER
        /// </summary>
        public DataTable dtComplexHeadConfig = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCComplexColumnConfig()
        {
            InitializeComponent();
            // Until Init runs, the control is disabled, the preview area is collapsed to zero
            // height with its splitter hidden, and the preview button is unchecked. Unchecking it
            // here overrides the checked state set by the designer, and RefreshPreview does
            // nothing while it stays unchecked.
            panelBottom.Height = 0;
            this.Enabled = false;
            // Setting Parent to null takes the secondary-table tab out of the tab control. Only
            // the four-argument Init puts it back, and only when it receives a non-empty table
            // list.
            tabPageCB.Parent = null;
            toolShowPreview.Checked = false;
            panelBottom.Height = 0;
            splPreview.Visible = false;
          
        }
        /// <summary>
        /// Field dictionary of the main table. Its rows are read through ZDDM (field code), MC, ZM,
        /// KZ, XNZD, MRXS and XH. A field counts as bound when its ZDDM equals some layout row's
        /// FieldName.
        /// </summary>
        DataTable dt_bd_DataTable_Field = new DataTable();
        /// <summary>
        /// 初始化方法2
        /// </summary>
        /// <param name="dt_bd_DataTable_Field">表字段配置记录集合</param>
        /// <param name="dtComplexHeadConfig">复合表头配置记录集合</param>
        public void Init(DataTable dt_bd_DataTable_Field, DataTable dtComplexHeadConfig = null)
        {
            // Same steps as the four-argument Init, but without the database object or table list,
            // so the secondary-table tab stays detached and comb_BM is never configured. The
            // dictionary must be assigned before ShowOpTableFieldDict, and the layout table before
            // InitViewTableFieldDict and FillColumnTreeConfig, because each reads the field it
            // depends on.
            this.dt_bd_DataTable_Field = dt_bd_DataTable_Field;
            this.Enabled = true;
            toolSelDicField.Height = toolColumn.Height;
            panelBottom.Height = 0;
            splPreview.Visible = false;

            // The header toolbar and the add-all button stay disabled until FillColumnTreeConfig
            // has built the tree they act on.
            toolColumn.Enabled = false;
            toolSelAll.Enabled = false;

            // The full field list built here is replaced at the end of FillColumnTreeConfig by
            // SetCanbindUsed, which lists only fields not yet bound.
            ShowOpTableFieldDict();

            // With no table supplied, a fresh empty layout is created. A supplied table is kept by
            // reference, so every edit made here shows up in the caller's table and in the public
            // dtComplexHeadConfig field.
            if (dtComplexHeadConfig == null)
            {
                dtComplexHeadConfig = NewColumnHeadConfigTable();
            }

            this.dtComplexHeadConfig = dtComplexHeadConfig;

            InitViewTableFieldDict();

            FillColumnTreeConfig();
        }


        /// <summary>
        /// 初始化方法1
        /// </summary>
        /// <param name="opDB">数据操作对象</param>
        /// <param name="dt_bd_DataTable">数据表列表记录集合</param>
        /// <param name="dt_bd_DataTable_Field">表字段配置记录集合</param>
        /// <param name="dtComplexHeadConfig">复合表头配置记录集合</param>
        public void Init(DBAccess opDB, DataTable dt_bd_DataTable, DataTable dt_bd_DataTable_Field, DataTable dtComplexHeadConfig = null)
        {
            // curOpDB is read later only by comb_BM_SelectedIndexChanged, to load the fields of
            // the chosen secondary table; the two-argument Init leaves it null.
            curOpDB = opDB;
            dt_dataTableList = dt_bd_DataTable;
            // The secondary tab and its table picker are set up only when there is at least one
            // table to choose from. Each pipe-separated list holds two entries, one per displayed
            // column, in the same order: heading, source column and width.
            if (dt_bd_DataTable != null && dt_bd_DataTable.Rows.Count>0)
            {
                tabPageCB.Parent = tabControlEx;
                D_CombDataWindowInfo curcombset = new D_CombDataWindowInfo();
                curcombset.ColumnDisplayList = "表名称|表代码";
                curcombset.ColumnFieldList = "TABLEMC|TABLENAME";
                curcombset.ColumnWidthList = "300|200";
                curcombset.ShowGrid = false;
                curcombset.MapTableField = "TABLENAME";
                curcombset.DisplayField = "TABLEMC";
                curcombset.CurTable = dt_bd_DataTable;
                comb_BM.curCombSet = curcombset;
            }

            // From here on the steps match the two-argument Init.
            this.dt_bd_DataTable_Field = dt_bd_DataTable_Field;
            this.Enabled = true;
            toolSelDicField.Height = toolColumn.Height;
            panelBottom.Height = 0;
            splPreview.Visible = false;

            toolColumn.Enabled = false;
            toolSelAll.Enabled = false;

            ShowOpTableFieldDict();

            if (dtComplexHeadConfig == null)
            {
                dtComplexHeadConfig = NewColumnHeadConfigTable();
            }

            this.dtComplexHeadConfig = dtComplexHeadConfig;

            InitViewTableFieldDict();

            FillColumnTreeConfig();
        }

        /// <summary>
        /// 加载复合表头列的配置视图
        /// </summary>
        public void FillColumnTreeConfig()
        {
            // Rebuilds the header tree from dtComplexHeadConfig, then the unused-field list, which
            // filters against the same rows, then the preview. Being public, it lets a caller that
            // has changed rows in dtComplexHeadConfig redraw everything.
            toolColumn.Enabled = true;
            toolSelAll.Enabled = true;

            AddDefaultNode();//添加所有的根节点。

            SetCanbindUsed();

            RefreshPreview();//预览视图
        }

        /// <summary>
        /// 创建新的表头配置表
        /// </summary>
        /// <returns>新的表头配置表</returns>
        private DataTable NewColumnHeadConfigTable()
        {
            // Every column is a string column except XH, which is decimal so that sorting by XH in
            // Select is numeric; as strings, "10" would sort before "2". ParentID is "root" for
            // top-level titles and otherwise the ID of the parent row. IDs come from
            // MyMethod.GetGUID.
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add("ID");
            dtTemp.Columns.Add("ParentID");
            dtTemp.Columns.Add("Title");
            dtTemp.Columns.Add("FieldName");
            dtTemp.Columns.Add("ShowWidth");
            dtTemp.Columns.Add("ReadOnly");
            dtTemp.Columns.Add("EnSort");
            dtTemp.Columns.Add("EnQuery");
            dtTemp.Columns.Add("MergedRow");
            dtTemp.Columns.Add("EnTypeDisplay");
            dtTemp.Columns.Add("TypeField");
            dtTemp.Columns.Add("XH", System.Type.GetType("System.Decimal"));//排序号
            return dtTemp;
        }

        /// <summary>
        /// 把表头配置转为字节存储
        /// </summary>
        /// <returns>字节记录集</returns>
        private byte[] getByteFromDataTable(DataTable d)
        {
            // Returns an empty array for a null table. The table is copied before it is given a
            // name, because WriteXml needs a TableName and the caller's table should keep its own.
            // WriteSchema stores column types with the data, so XH comes back as decimal when
            // read.
            MemoryStream ms = new MemoryStream();
            if (d != null)
            {
                DataTable dtCopy = d.Copy();
                if (string.IsNullOrEmpty(dtCopy.TableName)) dtCopy.TableName = "HeadConfig";
                dtCopy.WriteXml(ms, XmlWriteMode.WriteSchema);
            }
            byte[] btByte = ms.ToArray();
            return btByte;
        }

        /// <summary>
        /// 把表头配置的字节转为记录集
        /// </summary>
        /// <returns>字节记录集</returns>
        private DataTable getDataTableFromByte(byte[] b)
        {
            // An empty array yields null, which matches what getByteFromDataTable writes for a
            // null table. DTD processing is prohibited and no resolver is set, so input carrying a
            // DOCTYPE makes the reader throw instead of expanding it. ReadXml rebuilds the columns
            // from the embedded schema.
            MemoryStream ms = new MemoryStream(b);
            if (ms.Length == 0) return null;
            DataTable b2 = new DataTable();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(ms, settings))
            {
                b2.ReadXml(reader);
            }
            return b2;
        }

        /// <summary>
        /// 加载根节点
        /// </summary>
        private void AddDefaultNode()
        {
            // Rebuilds the header tree from scratch. The single root node is tagged with the
            // string "root" rather than a DataRow and is filled with every row whose ParentID is
            // "root", together with their descendants. BeginUpdate and EndUpdate keep the tree
            // from redrawing once per added node.
            treeColumnHeadConfig.BeginUpdate();
            treeColumnHeadConfig.Nodes.Clear();
            // Creates an empty layout if none is set, so LoadColumnTreeByParentID always has a
            // table to query.
            if (dtComplexHeadConfig == null) dtComplexHeadConfig = NewColumnHeadConfigTable();

            TreeNode node = new TreeNode();
            node.Text = "展示表头配置";
            node.ImageIndex = 4;
            node.SelectedImageIndex = 4;
            node.Tag = "root";
            LoadColumnTreeByParentID(node, "root");
            node.Expand();
            treeColumnHeadConfig.Nodes.Add(node);
            treeColumnHeadConfig.EndUpdate();
        }


        /// <summary>
        /// 重新刷新树，不含tag
        /// </summary>
        private void refreshTree()
        {
            // Same rebuild as AddDefaultNode, except the root's Tag stays null and
            // dtComplexHeadConfig is assumed to exist. The handlers recognise the root by Parent
            // == null or by image index 4, so both forms of root behave alike.
            treeColumnHeadConfig.BeginUpdate();
            treeColumnHeadConfig.Nodes.Clear();

            TreeNode node = new TreeNode();
            node.Text = "展示表头配置";
            node.ImageIndex = 4;
            node.SelectedImageIndex = 4;
            LoadColumnTreeByParentID(node, "root");
            node.Expand();
            treeColumnHeadConfig.Nodes.Add(node);
            treeColumnHeadConfig.EndUpdate();
        }


        /// <summary>
        /// 加载某个父级的子级节点。
        /// </summary>
        /// <param name="node">父级节点</param>
        /// <param name="curID">父级ID</param>
        private void LoadColumnTreeByParentID(TreeNode node, string curID)
        {
            // Depth-first load. Each child row, in XH order, becomes a title node (image 7), and
            // its own children are loaded before it is attached. A title that ends with no
            // children but has a FieldName gets one dark-green marker (image 3) carrying the same
            // DataRow, so a marker is a view of its title's binding and never a row of its own.
            // Example: row A with FieldName NAME and no child rows yields node A with one child
            // NAME.
            string strFilter = "ParentID='" + curID + "'";
            string ID = "";
            foreach (DataRow r in dtComplexHeadConfig.Select(strFilter, "XH"))
            {
                TreeNode item = new TreeNode();
                item.Text = r["Title"].ToString();
                item.ImageIndex = 7;
                item.SelectedImageIndex = 2;
                item.Tag = r;

                ID = r["ID"].ToString();
                LoadColumnTreeByParentID(item, ID);

                if (item.Nodes.Count == 0 && !string.IsNullOrEmpty(r["FieldName"].ToString()))
                {
                    //非根节点，无分支，且有字段的，默认都创建字段对应的树节点
                    TreeNode subitem = new TreeNode();
                    subitem.Text = r["FieldName"].ToString();
                    subitem.ForeColor = Color.DarkGreen;
                    subitem.ImageIndex = 3;
                    subitem.SelectedImageIndex = 3;
                    subitem.Tag = r;
                    item.Nodes.Add(subitem);
                }

                node.Nodes.Add(item);
            }

        }

        /// <summary>
        /// 加载隐藏中的字段。
        /// </summary>
        /// <param name="node"></param>
        private void LoadHideFieldToNode(TreeNode node)
        {
            // Lists rows whose ParentID is "hideload" as flat blue field nodes, labelled
            // FieldName, or FieldName(Title) when a title is set, each tagged with its own row.
            string strFilter = "ParentID='hideload'";
            string titleName = "";
            foreach (DataRow r in dtComplexHeadConfig.Select(strFilter, "XH"))
            {
                TreeNode item = new TreeNode();

                titleName = r["Title"].ToString();

                if (string.IsNullOrEmpty(titleName)) item.Text = r["FieldName"].ToString();
                else item.Text = r["FieldName"].ToString() + "(" + titleName + ")";
                item.ForeColor = Color.Blue;
                item.ImageIndex = 3;
                item.SelectedImageIndex = 3;
                item.Tag = r;

                node.Nodes.Add(item);
            }

        }


        /// <summary>
        /// 增加类别，大类D
        /// </summary>
        private void toolColumnTitleAdd_Click(object sender, EventArgs e)
        {
            string ParentID = "";

            TreeNode node = treeColumnHeadConfig.SelectedNode;
            if (node == null)
            {
                return;
            }
            // A selection whose parent has image index 0 is refused, matching the delete and drop
            // handlers, which treat children of such a node as standalone field rows rather than
            // titles.
            if (node.Parent != null && node.Parent.ImageIndex == 0)
            {
                return;
            }


            // Only the root has no parent, so a root selection adds a top-level title. Otherwise
            // the new row's ParentID is the ID of the selected node's row. For a field marker that
            // is its title's row, since both share one DataRow, while the new tree node is still
            // attached beneath the marker itself.
            if (node == null || node.Parent == null)
            {
                node = treeColumnHeadConfig.Nodes[0];
                ParentID = "root";
            }
            else
            {
                DataRow rowParent = (DataRow)treeColumnHeadConfig.SelectedNode.Tag;
                ParentID = rowParent["ID"].ToString();
            }


            //第1步：创建根节点
            GetInput frmInput = new GetInput();
            frmInput.Text = "类别维护";
            frmInput.Title.Text = "请输入列名称";
            frmInput.ShowDialog(this);
            if (frmInput.DialogResult == DialogResult.OK)
            {
                // XH is one more than the target's current child count: with three children, the
                // new title gets XH 4 and sorts last when the tree is next rebuilt. FieldName
                // stays empty until a field is dropped on the title.
                DataRow r = dtComplexHeadConfig.NewRow();
                r["ID"] = MyMethod.GetGUID();
                r["ParentID"] = ParentID;
                r["Title"] = frmInput.UserInputValue;
                r["XH"] = node.Nodes.Count + 1;

                dtComplexHeadConfig.Rows.Add(r);

                TreeNode item = new TreeNode();
                item.Text = frmInput.UserInputValue;
                item.ImageIndex = 7;
                item.SelectedImageIndex = 7;
                item.Tag = r;


                node.Nodes.Add(item);
                // EnsureVisible expands the ancestors and scrolls to the new title. The
                // unused-field list is left alone because no field was bound.
                item.EnsureVisible();

                RefreshPreview();

            }
            frmInput.Dispose();

        }

        /// <summary>
        /// 编辑类别
        /// </summary>
        private void toolColumnTitleEdit_Click(object sender, EventArgs e)
        {
            TreeNode node = treeColumnHeadConfig.SelectedNode;
            if (node == null || node.Parent == null)
            {
                return;
            }

            // Only titles (image 7) can be renamed; the root is excluded by the guard above, and
            // other nodes fall through unchanged. The new text goes both into the row's Title,
            // which the preview and later rebuilds read, and into the node text. Double-clicking
            // the header tree also lands here.
            if (node.ImageIndex == 7)
            {
                GetInput frmInput = new GetInput();
                frmInput.Text = "类别维护";
                frmInput.Title.Text = "请输入类别名称";
                frmInput.UserInputValue = node.Text;
                frmInput.ShowDialog(this);
                if (frmInput.DialogResult == DialogResult.OK)
                {
                    DataRow r = (DataRow)node.Tag;
                    r["Title"] = frmInput.UserInputValue;

                    node.Text = frmInput.UserInputValue;

                }
                frmInput.Dispose();

                // The preview is refreshed whether or not the dialog was confirmed.
                RefreshPreview();
            }
            else if (node.Parent.ImageIndex == 0)
            {

            }
        }


        /// <summary>
        /// 删除列节点
        /// </summary>
        private void toolColumnTitleDel_Click(object sender, EventArgs e)
        {
            TreeNode node = treeColumnHeadConfig.SelectedNode;
            if (node == null || node.Parent == null) return;

            if (!MyMethod.GetUserSel("确定要删除当前节点：" + treeColumnHeadConfig.SelectedNode.Text + " 吗？"))
            {
                return;
            }

            // A field marker shares its title's row. Under a parent with image index 0 the marker
            // is the only node for its row, so the row itself is deleted. Under a title, only the
            // title's FieldName is cleared, leaving the title in place but unbound. Neither case
            // re-renders the preview.
            if (node.ImageIndex == 3)
            {
                if (node.Parent.ImageIndex == 0)
                {
                    DataRow r = (DataRow)node.Tag;
                    r.Delete();
                    node.Remove();
                }
                else
                {
                    DataRow r = (DataRow)node.Parent.Tag;
                    r["FieldName"] = DBNull.Value;
                    node.Remove();
                }
            }
            else
            {
                // Deleting a title removes its own row and the rows of all its descendants.
                DataRow r = (DataRow)node.Tag;
                // The ID is read before r.Delete(), because once a row that existed at the last
                // AcceptChanges is marked deleted, its current values can no longer be read.
                // Descendants go first through DeleteChildRows. Select skips deleted rows, so they
                // drop out of later queries.
                DeleteChildRows(r["ID"].ToString());
                r.Delete();
                node.Remove();

                RefreshPreview();

            }
            // Runs after either branch, so that any field whose binding disappeared with the
            // deleted rows is listed as unused again.
            SetCanbindUsed();
        }

        /// <summary>
        /// 删除某个父级下的全部子级行
        /// </summary>
        private void DeleteChildRows(string parentID)
        {
            // Post-order recursion: each child's ID is read and its descendants deleted before the
            // child itself, for the same reason as in the caller. Select returns an array, so
            // deleting rows while looping over it does not disturb the loop. Example: for A→B→C,
            // calling this with A's ID deletes C and then B, and the caller then deletes A.
            foreach (DataRow rc in dtComplexHeadConfig.Select("ParentID='" + parentID + "'"))
            {
                DeleteChildRows(rc["ID"].ToString());
                rc.Delete();
            }
        }

        /// <summary>
        /// 删除全部
        /// </summary>
        private void toolDelAll_Click(object sender, EventArgs e)
        {
            if (!MyMethod.GetUserSel("确定要删除全部配置节点吗？"))
            {
                return;
            }

            // Clear removes every row outright rather than marking it deleted, and AcceptChanges
            // leaves no pending changes, so the rebuilt tree starts from an empty layout.
            dtComplexHeadConfig.Rows.Clear();
            dtComplexHeadConfig.AcceptChanges();

            AddDefaultNode();

            RefreshPreview();

            SetCanbindUsed();
        }

        /// <summary>
        /// 向上移动当前节点
        /// </summary>
        private void toolUp_Click(object sender, EventArgs e)
        {
            // Moving up needs a selected non-root node with an earlier sibling.
            // ContentMenuMoveUPNode repeats these checks, moves the node and selects the moved
            // clone.
            if (treeColumnHeadConfig.SelectedNode == null)
            {
                return;
            }
            if (treeColumnHeadConfig.SelectedNode.Parent == null) return;
            if (treeColumnHeadConfig.SelectedNode.PrevNode == null) return;

            ContentMenuMoveUPNode(treeColumnHeadConfig.SelectedNode, null);

        }

        /// <summary>
        /// 向下移动当前节点
        /// </summary>
        private void toolDown_Click(object sender, EventArgs e)
        {
            if (treeColumnHeadConfig.SelectedNode == null)
            {
                return;
            }
            if (treeColumnHeadConfig.SelectedNode.Parent == null) return;
            if (treeColumnHeadConfig.SelectedNode.NextNode == null) return;

            // Moving down is done as moving the next sibling up, which swaps the same two nodes.
            // The original node is passed as SelNode so it stays selected, since it is not the one
            // that gets cloned and replaced.
            ContentMenuMoveUPNode(treeColumnHeadConfig.SelectedNode.NextNode, treeColumnHeadConfig.SelectedNode);

        }

        /// <summary>
        /// 上移节点
        /// </summary>
        public void ContentMenuMoveUPNode(TreeNode curNode, TreeNode SelNode)
        {
            if (curNode.Parent == null) return; //根节点，不允许移动
            if (curNode.PrevNode == null) return; //只有一个节点，不用移动

            string curCateID = curNode.Tag.ToString();

            int index = curNode.Index;

            // Only the two rows' XH values change: the moving node takes intXH - 1 and its
            // previous sibling takes intXH. Example: a node with XH 3 gets 2 and its previous
            // sibling gets 3, so a rebuild sorted by XH keeps the new order when the two numbers
            // were consecutive. A node whose XH is 0 or less is not moved.
            int intXH = GetCurXH(curNode);
            if (!(intXH > 0)) return;

            treeColumnHeadConfig.BeginUpdate();

            //先互相交换行序XH后，再交换树节点



            setCurXH(curNode, intXH - 1);
            setCurXH(curNode.PrevNode, intXH);

            // The node is moved by inserting a clone one place earlier and removing the original.
            // Clone copies the subtree and the Tag reference, so the clone points to the same
            // DataRow. The original is then detached, which is why the selection is reset
            // afterwards to the clone or to SelNode.
            TreeNode nodetemp = (TreeNode)curNode.Clone();
            curNode.Parent.Nodes.Insert(index - 1, nodetemp);
            curNode.Remove();

            treeColumnHeadConfig.EndUpdate();

            if (SelNode == null) treeColumnHeadConfig.SelectedNode = nodetemp;
            else treeColumnHeadConfig.SelectedNode = SelNode;

            RefreshPreview();
        }


        /// <summary>
        /// 获取节点当前排序号
        /// </summary>
        private int GetCurXH(TreeNode node)
        {
            // Rows without an XH, such as those built by the Excel paste, fall back to the node's
            // position among its siblings.
            DataRow row = (DataRow)node.Tag;
            string XH = row["XH"].ToString();
            if (string.IsNullOrEmpty(XH)) return node.Index;
            return System.Convert.ToInt32(XH);

        }

        /// <summary>
        /// 设置节点排序号
        /// </summary>
        private bool setCurXH(TreeNode node, int iXH)
        {

            // Writes straight to the row without reordering the tree, and always returns true.
            DataRow row = (DataRow)node.Tag;
            row["XH"] = iXH;

            return true;
        }

        /// <summary>
        /// 全部展开与收起
        /// </summary>
        private void toolExtent_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the state of the next action; with no Tag yet, the first
            // click collapses. Collapsing stores "SQ", so the next click expands everything and
            // stores "ZK". After a collapse the root is expanded again so its top-level titles
            // stay visible.
            string showType = "";
            if (toolExtent.Tag == null)
            {
                showType = "ZK";
            }
            else
            {
                showType = toolExtent.Tag.ToString();
            }
            if (showType == "SQ")
            {
                treeColumnHeadConfig.ExpandAll();
                toolExtent.Tag = "ZK";
            }
            else
            {
                toolExtent.Tag = "SQ";
                treeColumnHeadConfig.CollapseAll();
                treeColumnHeadConfig.Nodes[0].Expand();
            }
        }


        /// <summary>
        /// 把字段显示到视图
        /// </summary>
        private void ShowOpTableFieldDict()
        {
            // Lists every dictionary field in XH order under one root node, labelled ZDDM, or
            // ZDDM(MC) when MC is set. Flags apply in a fixed priority: ZM "Y" makes the text red,
            // otherwise KZ "N" makes it blue. XNZD "1" picks image 5 and any other value image 3.
            // Last, MRXS "0" overrides both with image 6 and grey text.
            treeFieldList.BeginUpdate();
            treeFieldList.Nodes.Clear();

            TreeNode SelRootnode = new TreeNode();
            SelRootnode.Text = "数据字段明细";
            SelRootnode.ImageIndex = 4;
            SelRootnode.SelectedImageIndex = 4;

            int i = 0;
            string fieldName = "";
            foreach (DataRow r in dt_bd_DataTable_Field.Select("", "XH"))
            {
                i++;

                TreeNode node = new TreeNode();
                fieldName = r["ZDDM"].ToString();

                //第3级
                node.SelectedImageIndex = 2;
                if (!string.IsNullOrEmpty(r["MC"].ToString()))
                {
                    fieldName = fieldName + "(" + r["MC"].ToString() + ")";
                }
                node.Text = fieldName;
                node.Tag = r;
                fieldName = r["ZM"].ToString();
                if (fieldName == "Y") //为空是不允许的
                {
                    node.ForeColor = Color.Red;
                }
                else
                {
                    fieldName = r["KZ"].ToString();
                    if (fieldName == "N")  //编辑控制
                    {
                        node.ForeColor = Color.Blue;
                    }
                }

                fieldName = r["XNZD"].ToString();
                if (fieldName == "1") //是否虚拟字段
                {
                    node.ImageIndex = 5;
                }
                else
                {
                    node.ImageIndex = 3;
                }

                fieldName = r["MRXS"].ToString();
                if (fieldName == "0")  //默认显示
                {
                    node.ImageIndex = 6;
                    node.ForeColor = Color.Gray;
                }
                SelRootnode.Nodes.Add(node);

            }

            treeFieldList.Nodes.Add(SelRootnode);

            treeFieldList.ExpandAll();

            treeFieldList.EndUpdate();
        }


        /// <summary>
        /// 设置字段形状
        /// </summary>
        private void SetCanbindUsed()
        {
            // Rebuilds the main field list with only unbound fields, sorted by ZDDM rather than
            // XH. A field is left out when any layout row, at any depth, has it as FieldName.
            // Every listed node gets image 3, so the image 6 checks in the double-click and
            // add-all handlers skip nothing listed here. Colours follow the same ZM and KZ rule as
            // ShowOpTableFieldDict.
            treeFieldList.BeginUpdate();
            treeFieldList.Nodes.Clear();

            TreeNode SelRootnode = new TreeNode();
            SelRootnode.Text = "数据字段明细(未使用)";
            SelRootnode.ImageIndex = 4;
            SelRootnode.SelectedImageIndex = 4;

            string fieldName = "";
            foreach (DataRow r in dt_bd_DataTable_Field.Select("", "ZDDM"))
            {
                fieldName = r["ZDDM"].ToString();
                if (CBCanbindField(r["ZDDM"].ToString()) == true) continue;

                TreeNode node = new TreeNode();

                //第3级
                node.ImageIndex = 3;
                node.SelectedImageIndex = 2;
                if (!string.IsNullOrEmpty(r["MC"].ToString()))
                {
                    fieldName = fieldName + "(" + r["MC"].ToString() + ")";
                }
                node.Text = fieldName;
                node.Tag = r;
                fieldName = r["ZM"].ToString();
                if (fieldName == "Y") //为空是不允许的
                {
                    node.ForeColor = Color.Red;
                }
                else
                {
                    fieldName = r["KZ"].ToString();
                    if (fieldName == "N")  //编辑控制
                    {
                        node.ForeColor = Color.Blue;
                    }
                }

                SelRootnode.Nodes.Add(node);

            }

            treeFieldList.Nodes.Add(SelRootnode);

            treeFieldList.ExpandAll();


            treeFieldList.EndUpdate();
        }



        /// <summary>
        /// 为空的显示形状
        /// </summary>
        private void showEmptyField()
        {
            // Lists all dictionary fields in XH order with the same label and colour rules as
            // ShowOpTableFieldDict. Instead of XNZD and MRXS, the icon marks bound fields with
            // image 6 and unbound ones with image 3.
            treeFieldList.BeginUpdate();
            treeFieldList.Nodes.Clear();

            TreeNode SelRootnode = new TreeNode();
            SelRootnode.Text = "数据字段明细";
            SelRootnode.ImageIndex = 4;
            SelRootnode.SelectedImageIndex = 4;


            int i = 0;
            string fieldName = "";
            foreach (DataRow r in dt_bd_DataTable_Field.Select("", "XH"))
            {
                i++;

                TreeNode node = new TreeNode();
                fieldName = r["ZDDM"].ToString();

                //第3级
                node.SelectedImageIndex = 2;
                if (!string.IsNullOrEmpty(r["MC"].ToString()))
                {
                    fieldName = fieldName + "(" + r["MC"].ToString() + ")";
                }
                node.Text = fieldName;
                node.Tag = r;
                fieldName = r["ZM"].ToString();
                if (fieldName == "Y") //为空是不允许的
                {
                    node.ForeColor = Color.Red;
                }
                else
                {
                    fieldName = r["KZ"].ToString();
                    if (fieldName == "N")  //编辑控制
                    {
                        node.ForeColor = Color.Blue;
                    }
                }


                if (CBCanbindField(r["ZDDM"].ToString())) //是否已绑定
                {
                    node.ImageIndex = 6;
                }
                else
                {
                    node.ImageIndex = 3;
                }
                SelRootnode.Nodes.Add(node);

            }

            treeFieldList.Nodes.Add(SelRootnode);

            treeFieldList.ExpandAll();


            treeFieldList.EndUpdate();
        }



        /// <summary>
        /// 字段是否已经绑定了
        /// </summary>
        private bool CBCanbindField( string ZDDM)
        {
            // A field counts as bound when at least one current layout row has it as FieldName,
            // whatever its parent, "hideload" rows included. Select does not return rows marked
            // deleted, so deleting a binding makes the field unbound again.
            string strFilter = "FieldName='" + ZDDM + "'";

            DataRow[] rows = dtComplexHeadConfig.Select(strFilter);
            if (rows.Length > 0) return true;

            return false;
        }


        /// <summary>
        /// 把未选择的字段全部加到根目录下
        /// </summary>
        private void toolSelAll_Click(object sender, EventArgs e)
        {
            string sZDDM = "";
            // New rows are numbered after the existing top-level titles: with four titles and two
            // listed fields, the new rows get XH 5 and 6. Titles use MC, or ZDDM when MC is empty.
            int iXH = treeColumnHeadConfig.Nodes[0].Nodes.Count + 1;

            foreach (TreeNode node1 in treeFieldList.Nodes[0].Nodes)
            {
                if (node1.ImageIndex == 6)
                {
                    continue;
                }


                DataRow r = (DataRow)node1.Tag;

                sZDDM = r["MC"].ToString();
                if (string.IsNullOrEmpty(sZDDM))
                {
                    sZDDM = r["ZDDM"].ToString();
                }
                DataRow newRow = dtComplexHeadConfig.NewRow();
                newRow["ID"] = MyMethod.GetGUID();
                newRow["ParentID"] = "root";
                newRow["Title"] = sZDDM;
                newRow["FieldName"] = r["ZDDM"].ToString();
                newRow["XH"] = iXH;
                dtComplexHeadConfig.Rows.Add(newRow);
                iXH++;

            }

            // The tree is rebuilt from the rows rather than patched. The field list is emptied
            // afterwards because every field it showed is now bound.
            refreshTree();
            RefreshPreview();

            treeFieldList.Nodes[0].Nodes.Clear();
        }

        /// <summary>
        /// 鼠标拖动
        /// </summary>
        private void treeToSelFieldList_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The dragged TreeNode itself is the drag payload, and the drop handler reads it back
            // in the TreeNode format. Right-button drags are ignored.
            if (e.Button == MouseButtons.Right) return;

            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// 鼠标拖动
        /// </summary>
        private void treeChannelSel_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // Shared by the main and secondary field trees; the drop handler tells them apart by
            // the source node's TreeView name.
            if (e.Button == MouseButtons.Right) return;

            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// 当把节点并拖动到另一节点时
        /// </summary>
        private void treeToSelFieldList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            bool bModify = false;
            string fieldName = "";

            DataRow r = null;
            string ParentID = "";

            Point pt;
            TreeNode nd;
            // The drop point arrives in screen coordinates and is converted before hit-testing. A
            // drop on empty space targets the root node.
            pt = treeColumnHeadConfig.PointToClient(new Point(e.X, e.Y));
            nd = treeColumnHeadConfig.GetNodeAt(pt);
            if (treeColumnHeadConfig.Nodes.Count == 0) return;
            if (nd == null)
            {
                nd = treeColumnHeadConfig.Nodes[0];
            }



            // The target decides the new parent: "root" for the root node, otherwise the ID of the
            // target's row. A drop on a marker therefore yields its title's ID, since the marker
            // carries the title's row. Targets whose parent has image index 0 are refused.
            if (nd.Parent == null)
            {
                r = null;
                ParentID = "root";
            }
            else
            {
                if (nd.Parent.ImageIndex == 0)//子级
                {
                    return;
                }
                r = (DataRow)nd.Tag;
                if (r != null) ParentID = r["ID"].ToString();
            }

            DataRow r1 = null;
            string ID = "";


            // Only a TreeNode payload, as produced by the ItemDrag handlers, is handled; anything
            // else dropped on the tree is ignored.
            if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                return;
            }


            TreeNode ndDragNode;
            ndDragNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            //在同一树内拖动
            if (ndDragNode.TreeView.Name == "treeColumnHeadConfig")
            {
                // Inside the header tree, the root cannot be moved, nothing may land on a marker,
                // and a marker under a title is not moved on its own.
                if (ndDragNode.Parent == null)
                {
                    MyMethod.ShowMessage(this,"根节点不可拖动！");
                    return;
                }

                if (nd.ImageIndex == 3)
                {
                    MyMethod.ShowMessage(this, "不能拖动到字段标识节点下！");
                    return;
                }


                // A field marker under a title shares the title's row, so it is not moved on its own.
                if (ndDragNode.ImageIndex == 3 && ndDragNode.Parent.ImageIndex != 0)
                {
                    return;
                }

                // A title cannot be moved under itself or one of its own descendants.
                for (TreeNode ndCheck = nd; ndCheck != null; ndCheck = ndCheck.Parent)
                {
                    // Walks from the target up to the root; meeting the dragged node means the
                    // target lies inside the dragged subtree.
                    if (ndCheck.Equals(ndDragNode)) return;
                }

                r1 = (DataRow)ndDragNode.Tag;
                ID = r1["ID"].ToString();
                if (ID == ParentID)
                {
                    //拖动的子节点与拖至的父节点相同
                    return;
                }
                //子节点移动

                int iCount = nd.Nodes.Count;
                TreeNode ndTemp = new TreeNode();
                ndTemp = (TreeNode)ndDragNode.Clone();

                if (!nd.Equals(ndDragNode))
                {

                    string sQues = "确定要将树节点<" + ndDragNode.Text + ">移动到树<" + nd.Text + ">节点下吗？";
                    if (!MyMethod.GetUserSel(sQues))
                    {
                        return;
                    }

                    //针对上级不可绑定标志，下级要重新绑定
                    int iXH = nd.Nodes.Count;
                    // The moved row takes the target's child count, read before the clone is
                    // added, as its XH: with two existing children it gets XH 2. Its descendants
                    // keep their ParentID, so the whole subtree moves with it.
                    r1["ParentID"] = ParentID;
                    r1["XH"] = iXH;

                    //拖到的父节点，变为上级不可绑定标志。
                    nd.Nodes.Add(ndTemp);
                    // The clone carries the same DataRow, so tree and table stay in step. Removing
                    // the dragged original also clears its TreeView reference, which the code
                    // after this block reads.
                    ndDragNode.Remove();


                    // A title that receives a child title stops being a bound leaf. Its FieldName
                    // is cleared and its marker nodes are removed, scanning from the last child
                    // backwards so removals do not shift children still to be checked. Removing a
                    // marker sets bModify so the freed field is listed again.
                    if (r != null) r["FieldName"] = DBNull.Value;

                    int i = nd.Nodes.Count - 1;
                    for (; i >= 0; i--)
                    {
                        TreeNode node = nd.Nodes[i];
                        if (node.ImageIndex == 3)
                        {
                            node.Remove();
                            bModify = true;
                        }
                    }

                }

            }
            else
            {
                //从字段树拖动, 进行处理


                if (ndDragNode.TreeView.Name == "treeFieldList" || ndDragNode.TreeView.Name == "treeCBZD")
                {

                    // Dropping a field on a marker rebinds the marker's title to that field's ZDDM
                    // and relabels the marker. The previously bound field then reappears in the
                    // list through SetCanbindUsed.
                    if (nd.ImageIndex == 3)
                    {
                        DataRow r1_temp = (DataRow)(ndDragNode.Tag);
                        DataRow r_temp = (DataRow)(nd.Parent.Tag);
                        r_temp["FieldName"] = r1_temp["ZDDM"];


                        nd.Text = r1_temp["ZDDM"].ToString();
                        bModify = true;
                    }

                    if (nd.ImageIndex == 7)
                    {

                        bModify = true;

                        DataRow rowParent = (DataRow)(nd.Tag);

                        //指定了分级
                        if (nd.Nodes.Count > 1 || (nd.Nodes.Count == 1 && nd.Nodes[0].ImageIndex == 7))
                        {
                            DataRow newRow = dtComplexHeadConfig.NewRow();
                            newRow["ID"] = MyMethod.GetGUID();
                            newRow["ParentID"] = rowParent["ID"];
                            DataRow r_temp = (DataRow)(ndDragNode.Tag);
                            fieldName = r_temp["MC"].ToString();
                            if (string.IsNullOrEmpty(fieldName))
                            {
                                fieldName = r_temp["ZDDM"].ToString();
                            }
                            newRow["Title"] = fieldName;
                            newRow["FieldName"] = r_temp["ZDDM"].ToString();
                            newRow["XH"] = nd.Nodes.Count + 1;
                            dtComplexHeadConfig.Rows.Add(newRow);

                            TreeNode nodes1 = new TreeNode();
                            nodes1.Text = fieldName;
                            nodes1.ImageIndex = 7;
                            nodes1.SelectedImageIndex = 2;
                            nodes1.Tag = newRow;

                            TreeNode nodessub = new TreeNode();
                            nodessub.Text = r_temp["ZDDM"].ToString();
                            nodessub.ImageIndex = 3;
                            nodessub.SelectedImageIndex = 2;
                            nodessub.Tag = newRow;
                            nodes1.Nodes.Add(nodessub);

                            nd.Nodes.Add(nodes1);
                            nodes1.EnsureVisible();


                        }
                        //未指定分级
                        else if (nd.Nodes.Count == 1)
                        {
                            //绑定到指定的字段节点下
                            DataRow r_temp = (DataRow)(ndDragNode.Tag);
                            // A single non-title child is taken as the marker of a bound leaf, so
                            // the title is rebound to the new field and the marker's text
                            // replaced. No row is added.
                            rowParent["FieldName"] = r_temp["ZDDM"];
                            //替换绑定的字段
                            nd.Nodes[0].Text = r_temp["ZDDM"].ToString();
                            nd.Expand();
                        }
                        else if (nd.Nodes.Count == 0)
                        {

                            // A childless title is bound directly when radioOnlyBindColumn is
                            // checked, and gets a marker that shares its row. Otherwise, which is
                            // the default, a new child title carrying the field is created beneath
                            // it.
                            if (radioOnlyBindColumn.Checked)
                            {
                                DataRow r_temp = (DataRow)(ndDragNode.Tag);
                                rowParent["FieldName"] = r_temp["ZDDM"];
                                

                                TreeNode nodessub = new TreeNode();
                                nodessub.Text = r_temp["ZDDM"].ToString();
                                nodessub.ImageIndex = 3;
                                nodessub.SelectedImageIndex = 2;
                                nodessub.Tag = rowParent;

                                nd.Nodes.Add(nodessub);
                                nodessub.EnsureVisible();
                              
                            }
                            else
                            {
                                DataRow newRow = dtComplexHeadConfig.NewRow();
                                newRow["ID"] = MyMethod.GetGUID();
                                newRow["ParentID"] = rowParent["ID"];
                                DataRow r_temp = (DataRow)(ndDragNode.Tag);
                                fieldName = r_temp["MC"].ToString();
                                if (string.IsNullOrEmpty(fieldName))
                                {
                                    fieldName = r_temp["ZDDM"].ToString();
                                }
                                newRow["Title"] = fieldName;
                                newRow["FieldName"] = r_temp["ZDDM"].ToString();
                                newRow["XH"] = nd.Nodes.Count + 1;
                                dtComplexHeadConfig.Rows.Add(newRow);

                                TreeNode nodes1 = new TreeNode();
                                nodes1.Text = fieldName;
                                nodes1.ImageIndex = 7;
                                nodes1.SelectedImageIndex = 2;
                                nodes1.Tag = newRow;

                                TreeNode nodessub = new TreeNode();
                                nodessub.Text = r_temp["ZDDM"].ToString();
                                nodessub.ImageIndex = 3;
                                nodessub.SelectedImageIndex = 2;
                                nodessub.Tag = newRow;
                                nodes1.Nodes.Add(nodessub);

                                nd.Nodes.Add(nodes1);
                                nodes1.EnsureVisible();
                            }
                        }
                    }

                    // Dropping a field on the root adds a top-level title with its marker, with XH
                    // one past the root's child count.
                    if (nd.ImageIndex == 4)
                    {
                        bModify = true;

                        DataRow newRow = dtComplexHeadConfig.NewRow();
                        newRow["ID"] = MyMethod.GetGUID();
                        newRow["ParentID"] = "root";
                        DataRow r_temp = (DataRow)(ndDragNode.Tag);
                        fieldName = r_temp["MC"].ToString();
                        if (string.IsNullOrEmpty(fieldName))
                        {
                            fieldName = r_temp["ZDDM"].ToString();
                        }
                        newRow["Title"] = fieldName;
                        newRow["FieldName"] = r_temp["ZDDM"].ToString();
                        newRow["XH"] = nd.Nodes.Count + 1; ;
                        dtComplexHeadConfig.Rows.Add(newRow);

                        TreeNode nodes1 = new TreeNode();
                        nodes1.Text = fieldName;
                        nodes1.ImageIndex = 7;
                        nodes1.SelectedImageIndex = 2;
                        nodes1.Tag = newRow;

                        TreeNode nodessub = new TreeNode();
                        nodessub.Text = r_temp["ZDDM"].ToString();
                        nodessub.ImageIndex = 3;
                        nodessub.SelectedImageIndex = 2;
                        nodessub.Tag = newRow;
                        nodes1.Nodes.Add(nodessub);

                        nd.Nodes.Add(nodes1);
                        nodes1.EnsureVisible();
                    }


                    // A target with image index 0 stores the field as a row with ParentID
                    // "hideload". Its XH is one past the child count of the tree's second
                    // top-level node, and it is shown as a field node labelled ZDDM(title).
                    // bModify is not set on this path.
                    if (nd.ImageIndex == 0)//子级
                    {
                        DataRow newRow = dtComplexHeadConfig.NewRow();
                        newRow["ID"] = MyMethod.GetGUID();
                        newRow["ParentID"] = "hideload";
                        DataRow r_temp = (DataRow)(ndDragNode.Tag);
                        fieldName = r_temp["MC"].ToString();
                        if (string.IsNullOrEmpty(fieldName))
                        {
                            fieldName = r_temp["ZDDM"].ToString();
                        }
                        newRow["Title"] = fieldName;
                        newRow["FieldName"] = r_temp["ZDDM"].ToString();
                        newRow["XH"] = treeColumnHeadConfig.Nodes[1].Nodes.Count + 1; ;
                        dtComplexHeadConfig.Rows.Add(newRow);


                        TreeNode nodes1 = new TreeNode();
                        if (string.IsNullOrEmpty(fieldName)) nodes1.Text = r_temp["ZDDM"].ToString(); else nodes1.Text = r_temp["ZDDM"].ToString() + "(" + fieldName + ")";
                        nodes1.ImageIndex = 3;
                        nodes1.SelectedImageIndex = 2;
                        nodes1.Tag = newRow;

                        nd.Nodes.Add(nodes1);
                        nodes1.EnsureVisible();
                    }
                }
                else
                {
                    //其它来源的拖动数据不处理
                }

            }

            // bModify is set whenever a binding was added, changed or removed, so the main field
            // list is rebuilt to show only fields that are still unbound.
            if (bModify)
            {
                SetCanbindUsed();
            }
            // After a move inside the header tree, the dragged original has been removed and its
            // TreeView is null, which the null check handles. Fields dragged from the secondary
            // list are rebuilt there so the newly bound one disappears.
            if (ndDragNode.TreeView != null && ndDragNode.TreeView.Name == "treeCBZD") reBindTreeCBZD();
            RefreshPreview();
        }

        /// <summary>
        /// 拖动事件
        /// </summary>
        private void treeToSelFieldList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag is accepted as Move so that DragDrop fires; DragDrop itself filters for
            // TreeNode data.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// 定位未绑定数据的节点
        /// </summary>
        private void toolQueryUnBindNode_Click(object sender, EventArgs e)
        {
            // Searches titles in tree order for the first one with no field. A childless title
            // (image 7) is unbound and gets selected. A title whose first child is a marker counts
            // as bound and its subtree is skipped; any other title is searched through
            // findFromNode. The message appears only when the whole tree passes.
            foreach (TreeNode node1 in treeColumnHeadConfig.Nodes[0].Nodes)
            {
                if (node1.Nodes.Count == 0)
                {
                    if (node1.ImageIndex == 7)
                    {
                        node1.EnsureVisible();
                        treeColumnHeadConfig.SelectedNode = node1;

                        return;
                    }
                }
                else
                {
                    if (node1.Nodes[0].ImageIndex == 3)
                    {
                        continue;
                    }
                    else
                    {
                        if (findFromNode(node1)) return;
                    }


                }

            }
            MyMethod.ShowMessage(this,"所有节点均绑定了数据字段。");
        }


        /// <summary>
        /// 递归查找未绑定数据的节点
        /// </summary>
        private bool findFromNode(TreeNode node1)
        {
            // Same rules one level down. Returns true as soon as an unbound title has been
            // selected, which stops every caller up the chain.
            foreach (TreeNode noderoot in node1.Nodes)
            {
                if (noderoot.Nodes.Count == 0)
                {
                    if (noderoot.ImageIndex == 7)
                    {
                        noderoot.EnsureVisible();
                        treeColumnHeadConfig.SelectedNode = noderoot;

                        return true;
                    }
                }
                else
                {
                    if (noderoot.Nodes[0].ImageIndex == 3)
                    {
                        continue;
                    }
                    else
                    {
                        if (findFromNode(noderoot)) return true;
                    }


                }
            }

            return false;

        }

        /// <summary>
        /// 复选框开关
        /// </summary>
        private void toolCheckBox_Click(object sender, EventArgs e)
        {
            // Turning checkboxes on changes what UserSelRow returns: the checked nodes instead of
            // the selected node.
            toolCheckBox.Checked = !toolCheckBox.Checked;
            treeColumnHeadConfig.CheckBoxes = toolCheckBox.Checked;
        }

        /// <summary>
        /// 双击字段树，把字段加到根目录下
        /// </summary>
        private void treeFieldList_DoubleClick(object sender, EventArgs e)
        {
            // Adds the double-clicked field as a new top-level title, titled MC, or ZDDM when MC
            // is empty. The list root, image 6 nodes and a header tree with no root are ignored.
            TreeNode node = treeFieldList.SelectedNode;
            if (node == null || node.Parent == null) return;

            if (node.ImageIndex == 6) return;
            if (treeColumnHeadConfig.Nodes.Count == 0) return;
            DataRow r = (DataRow)node.Tag;
            string title = r["MC"].ToString();
            if (string.IsNullOrEmpty(title))
            {
                title = r["ZDDM"].ToString();
            }

            DataRow newRow = dtComplexHeadConfig.NewRow();
            newRow["ID"] = MyMethod.GetGUID();
            newRow["ParentID"] = "root";
            newRow["Title"] = title;
            newRow["FieldName"] = r["ZDDM"].ToString();
            // XH is the root's current child count, not one more: with three titles, the new row
            // gets XH 3.
            newRow["XH"] = treeColumnHeadConfig.Nodes[0].Nodes.Count;
            dtComplexHeadConfig.Rows.Add(newRow);

            refreshTree();
            RefreshPreview();

            // The list node is removed directly instead of rebuilding the list, since the field is
            // now bound.
            node.Remove();
        }


        #region 转移表

        /// <summary>
        /// 转移表选择变化
        /// </summary>
        private void comb_BM_SelectedIndexChanged(object sender, EventArgs e)
        {

            // An empty selection clears the secondary field tree. Otherwise the chosen table's
            // fields are loaded from BD_DICT_FIELD, with single quotes doubled so the name stays
            // one SQL string literal. dtd_table_field is reset before the query. When GetDataTable
            // returns false, curOpDB.ErrMsg is shown and the previous tree is left as it was.
            string sBM = comb_BM.SelectedValue.ToString();
            if (sBM == "")
            {
                treeCBZD.Nodes.Clear();
                return;
            }

            dtd_table_field = new DataTable();
            string strSql = "select ZDDM,MC,ZM,KZ,MRXS,XH,XNZD from BD_DICT_FIELD where BM='" + sBM.Replace("'", "''") + "'";
            if (curOpDB.GetDataTable(strSql, ref dtd_table_field) == false)
            {
                MyMethod.ShowMessage(curOpDB.ErrMsg);
            }
            else reBindTreeCBZD();

        }


        /// <summary>
        /// 转移表刷新
        /// </summary>
        private void reBindTreeCBZD()
        {

            // Rebuilds the secondary field list in XH order, leaving out fields already bound in
            // dtComplexHeadConfig. Labels, colours and icons follow ShowOpTableFieldDict,
            // including the MRXS "0" override to image 6, which the double-click handler then
            // ignores.
            treeCBZD.BeginUpdate();
            treeCBZD.Nodes.Clear();

            TreeNode SelRootnode = new TreeNode();
            SelRootnode.Text = "从表数据字段明细";
            SelRootnode.ImageIndex = 4;
            SelRootnode.SelectedImageIndex = 4;



            string fieldName = "";
            foreach (DataRow r in dtd_table_field.Select("", "XH"))
            {
                fieldName = r["ZDDM"].ToString();
                if (CBCanbindField(r["ZDDM"].ToString()) == true) continue;  //若已经绑定到主表中了，则不用显示

                TreeNode node = new TreeNode();

                //第3级
                node.SelectedImageIndex = 2;
                if (!string.IsNullOrEmpty(r["MC"].ToString()))
                {
                    fieldName = fieldName + "(" + r["MC"].ToString() + ")";
                }
                node.Text = fieldName;
                node.Tag = r;
                fieldName = r["ZM"].ToString();
                if (fieldName == "Y") //为空是不允许的
                {
                    node.ForeColor = Color.Red;
                }
                else
                {
                    fieldName = r["KZ"].ToString();
                    if (fieldName == "N")  //编辑控制
                    {
                        node.ForeColor = Color.Blue;
                    }
                }

                fieldName = r["XNZD"].ToString();
                if (fieldName == "1") //是否虚拟字段
                {
                    node.ImageIndex = 5;
                }
                else
                {
                    node.ImageIndex = 3;
                }

                fieldName = r["MRXS"].ToString();
                if (fieldName == "0")  //默认显示
                {
                    node.ImageIndex = 6;
                    node.ForeColor = Color.Gray;
                }
                SelRootnode.Nodes.Add(node);

            }

            treeCBZD.Nodes.Add(SelRootnode);

            treeCBZD.ExpandAll();


            treeCBZD.EndUpdate();
        }



        /// <summary>
        /// 转移表的树预览字段。
        /// </summary>
        private void treeCBZD_DoubleClick(object sender, EventArgs e)
        {
            // Works like the main list's double-click: the field becomes a top-level title with XH
            // equal to the current top-level count, and its node is removed. Nodes with image 6,
            // which here means MRXS "0", cannot be added this way.
            TreeNode node = treeCBZD.SelectedNode;
            if (node == null || node.Parent == null) return;

            if (node.ImageIndex == 6) return;
            if (treeColumnHeadConfig.Nodes.Count == 0) return;
            DataRow r = (DataRow)node.Tag;
            string title = r["MC"].ToString();
            if (string.IsNullOrEmpty(title))
            {
                title = r["ZDDM"].ToString();
            }

            DataRow newRow = dtComplexHeadConfig.NewRow();
            newRow["ID"] = MyMethod.GetGUID();
            newRow["ParentID"] = "root";
            newRow["Title"] = title;
            newRow["FieldName"] = r["ZDDM"].ToString();
            newRow["XH"] = treeColumnHeadConfig.Nodes[0].Nodes.Count;
            dtComplexHeadConfig.Rows.Add(newRow);

            refreshTree();
            RefreshPreview();

            node.Remove();


        }


        #endregion


        /// <summary>
        /// Excel操作按钮
        /// </summary>
        private void toolExcel_Click(object sender, EventArgs e)
        {
            // Clicking the button part of the split button opens the same drop-down as its arrow.
            toolExcel.ShowDropDown();
        }

        /// <summary>
        /// 选择的记录集
        /// </summary>
        private void NotifyUserSelRow()
        {
            // Rebuilds the shared list on every read of UserSelRow, so a list obtained earlier is
            // the same instance and changes with it. Without checkboxes, the result is the
            // selected node's row, or empty for the root or no selection. A selected marker yields
            // its title's row.
            userSelRow.Clear();
            if (treeColumnHeadConfig.CheckBoxes)
            {
                foreach (TreeNode node in treeColumnHeadConfig.Nodes[0].Nodes)
                {
                    //复合类型
                    if (node.ImageIndex == 7)
                    {
                        // A checked title is returned itself, and its subtree is searched only
                        // when it has no FieldName, since a bound title's marker shares its row
                        // and would add it twice. An unchecked title is always searched, so
                        // checked descendants under unchecked parents are still found. Example:
                        // checked group A with checked bound child B and unchecked bound child C
                        // gives [A, B].
                        if (node.Checked)//选择了根节点，则把全部的下级都返回
                        {
                            DataRow rownode1 = (DataRow)node.Tag;
                            userSelRow.Add(rownode1); //主节点也返回
                            if (string.IsNullOrEmpty(rownode1["FieldName"].ToString()))//不是末级，则找下层符合节点
                            {
                                FindDown(node);
                            }
                        }
                        else //未选择根节点，则找下层符合节点
                        {
                            FindDown(node);  //不是末级，则找下层符合节点
                        }
                    }
                    else //基本数据类型，直接添加进去
                    {

                        // Any other top-level node is added only when it is checked.
                        if (node.Checked)
                        {
                            DataRow rownode1 = (DataRow)node.Tag;
                            userSelRow.Add(rownode1);
                        }

                    }

                }
            }
            else
            {
                if (treeColumnHeadConfig.SelectedNode == null || treeColumnHeadConfig.SelectedNode.Parent == null)
                {
                    return;
                }

                DataRow rownode = (DataRow)treeColumnHeadConfig.SelectedNode.Tag;
                userSelRow.Add(rownode);

            }
        }

        /// <summary>
        /// 递归添加复合字段的行。
        /// </summary>
        /// <param name="curNode"></param>
        private void FindDown(TreeNode curNode)
        {

            // Applies the same title and non-title rules one level down, appending to userSelRow
            // in tree order.
            foreach (TreeNode node in curNode.Nodes)
            {
                //复合类型
                if (node.ImageIndex == 7)
                {
                    if (node.Checked)//选择了根节点，则把全部的下级都返回
                    {
                        DataRow rownode1 = (DataRow)node.Tag;
                        userSelRow.Add(rownode1);    //主节点也返回
                        if (string.IsNullOrEmpty(rownode1["FieldName"].ToString()))//不是末级，则找下层符合节点
                        {
                            FindDown(node);
                        }
                    }
                    else //未选择根节点，则找下层符合节点
                    {
                        FindDown(node);  //不是末级，则找下层符合节点
                    }
                }
                else //基本数据类型，直接添加进去
                {

                    if (node.Checked)
                    {
                        DataRow rownode1 = (DataRow)node.Tag;
                        userSelRow.Add(rownode1);
                    }

                }

            }
        }

        /// <summary>
        /// 当添加列从表时更新预览视图的选择框按钮
        /// </summary>
        public void RefreshCheckNode()
        {
            // Copies each affected row's Title back into its node text after the rows were edited
            // elsewhere. With checkboxes, every checked node is updated, markers included, which
            // then show the title instead of the field code. The recursion visits every descendant
            // whether or not its parent is checked. Without checkboxes, only the selected node is
            // updated.
            treeColumnHeadConfig.BeginUpdate();
            if (treeColumnHeadConfig.CheckBoxes)
            {
                foreach (TreeNode node in treeColumnHeadConfig.Nodes[0].Nodes)
                {
                    if (node.Checked)
                    {
                        DataRow r_temp = (DataRow)(node.Tag);
                        node.Text = r_temp["Title"].ToString();
                    }


                    FindRefreshCheckNode(node);

                }
            }
            else
            {
                if (treeColumnHeadConfig.SelectedNode == null || treeColumnHeadConfig.SelectedNode.Parent == null)
                {
                    // EndUpdate is called before this early return to balance the BeginUpdate
                    // above.
                    treeColumnHeadConfig.EndUpdate();
                    return;
                }

                DataRow r = (DataRow)treeColumnHeadConfig.SelectedNode.Tag;
                treeColumnHeadConfig.SelectedNode.Text = r["Title"].ToString();

            }
            treeColumnHeadConfig.EndUpdate();
        }

        private void FindRefreshCheckNode(TreeNode curNode)
        {

            foreach (TreeNode node in curNode.Nodes)
            {
                //重绑节点
                if (node.Checked)
                {
                    DataRow r_temp = (DataRow)(node.Tag);
                    node.Text = r_temp["Title"].ToString();
                }
                FindRefreshCheckNode(node);
            }
        }

        /// <summary>
        /// 初始化表头预览视图
        /// </summary>
        private void InitViewTableFieldDict()
        {
            // Seeds an empty layout only; an existing one is never changed. Each field with mrxs
            // '1' becomes a flat top-level title in XH order, titled MC or ZDDM, with XH counting
            // from 0: three such fields get 0, 1 and 2. Their markers come from
            // LoadColumnTreeByParentID, not from rows.
            if (dtComplexHeadConfig == null || dtComplexHeadConfig.Rows.Count > 0) return;  //如果有数据则返回

            String fieldName = "";
            int i = -1;
            foreach (DataRow r in dt_bd_DataTable_Field.Select("mrxs='1'", "XH"))
            {

                i = i + 1;
                fieldName = r["MC"].ToString();
                if (string.IsNullOrEmpty(fieldName))
                {
                    fieldName = r["ZDDM"].ToString();
                }

                //按平级节点进行创建
                DataRow newRow = dtComplexHeadConfig.NewRow();
                newRow["ID"] = MyMethod.GetGUID();
                newRow["ParentID"] = "root";
                newRow["Title"] = fieldName;
                newRow["FieldName"] = r["ZDDM"].ToString();
                newRow["XH"] = i;
                dtComplexHeadConfig.Rows.Add(newRow);


            }
        }


        /// <summary>
        /// 显示预览按钮
        /// </summary>
        private void toolShowPreview_Click(object sender, EventArgs e)
        {
            // Toggles the check state in code. Showing renders at once. Hiding collapses the
            // bottom panel to zero height and hides the splitter, and while the button is
            // unchecked RefreshPreview returns immediately.
            toolShowPreview.Checked = !toolShowPreview.Checked;
            if (toolShowPreview.Checked)
            {
                showPreview();
                RefreshPreview();
            }
            else
            {
                panelBottom.Height = 0;
                splPreview.Visible = false;
            }
        }

        /// <summary>
        /// 显示预览区域
        /// </summary>
        private void showPreview()
        {
            // Gives the preview a height of 90 pixels. panelTop is brought to the front because
            // WinForms docks controls from the back of the z-order forward, so the front-most Fill
            // panel is laid out last and takes only the space the bottom panel and splitter leave.
            panelBottom.Height = 90;
            splPreview.Visible = true;
            panelTop.BringToFront();
        }

        /// <summary>
        /// 预览记录集
        /// </summary>
        private void RefreshPreview()
        {
            if (toolShowPreview.Checked == false)
            {
                return;
            }

            // The panel can be at zero height while the preview is checked, for example after Init
            // runs again, so it is reopened before rendering.
            if (panelBottom.Height == 0)
            {
                showPreview();
            }

            // The preview object is not kept, so any effect on dvPreview comes from its
            // constructor, which receives the dictionary and the current layout on each call.
            CDataGridViewPreview preView = new CDataGridViewPreview(dt_bd_DataTable_Field, dvPreview, dtComplexHeadConfig);
        }





        /// <summary>
        /// 复制表达概型
        /// </summary>
        private void menuPaterExcelHead_Click(object sender, EventArgs e)
        {
            // Clipboard text copied from spreadsheet cells has tabs between cells and line breaks
            // between rows. A bad format (null) or no rows leaves the layout untouched. Otherwise
            // the whole layout is replaced: rows are cleared and accepted, titles are built from
            // the pasted grid, and leaf titles are then bound to fields.
            string strCopyText = Clipboard.GetText();  //文本，用\t做为列分隔符，\r做为行分割
            DataTable dt = PasterContentToDatatable(strCopyText);
            if (dt == null) return;
            if (dt.Rows.Count == 0) return;
            dtComplexHeadConfig.Rows.Clear();
            dtComplexHeadConfig.AcceptChanges();

            //复匠时，将标题行取出，作为第1行后去掉，并
            BuildTreeConfigFromDataTable(dt);

            // Binding starts from each top-level row and walks down; only leaves get a FieldName.
            // Pasted rows carry no XH, so GetCurXH falls back to node position when they are
            // moved.
            foreach (DataRow r in dtComplexHeadConfig.Select("ParentID='root'"))
            {
                BuildChildTree(r);
            }

            refreshTree();
            SetCanbindUsed();
            
            RefreshPreview();

        }

        

        /// <summary>
        /// 获取当前ID的字段
        /// </summary>
        /// <param name="r">行</param>
        private void BuildChildTree(DataRow r)
        {
            // A row with no children is a leaf and is bound by matching its Title against MC in
            // the field dictionary, with quotes doubled for the filter. Exactly one match sets
            // FieldName to that field's ZDDM; zero or several matches leave it unbound.
            string ID = r["ID"].ToString();
            string filter = "ParentID='" + ID + "'";

            DataRow[] rows2 = dtComplexHeadConfig.Select(filter, "XH");
            //末级，为字段
            if (rows2.Length == 0)
            {
                string title = r["Title"].ToString();
                filter = "MC='" + title.Replace("'", "''") + "'";
                DataRow[] rows3 = dt_bd_DataTable_Field.Select(filter);
                if (rows3.Length == 1)
                {
                    r["FieldName"] = rows3[0]["ZDDM"].ToString();
                }
            }
            else
            {
                foreach (DataRow rz in rows2)
                    BuildChildTree(rz);
            }
        }


        /// <summary>
        /// 复匠时，将标题行取出，作为第1行后去掉，并
        /// </summary>
        /// <param name="dtSource"></param>
        private void BuildTreeConfigFromDataTable(DataTable dtSource)
        {
            // Row 0 of the pasted grid gives the top-level titles. Each non-empty cell, after
            // removing carriage returns and spaces, becomes a root title. Its column span for the
            // next row runs up to the next non-empty cell in row 0 when its neighbour is empty,
            // and otherwise covers just its own column. Example: row 0 [A, empty, B] and row 1 [x,
            // y, z] give A over x and y, and B over z.
            int j = 0;
            while (j < dtSource.Columns.Count)
            {
                /*数据为空 */
                string columnText = dtSource.Rows[0][j].ToString().Replace("\r", "");
                columnText = columnText.Replace(" ", "");//去掉空格
                if (string.IsNullOrEmpty(columnText))
                {
                    j = j + 1;
                    continue;
                }

                DataRow r = dtComplexHeadConfig.NewRow();
                r["ID"] = MyMethod.GetGUID();
                // "parentID" reaches the ParentID column because DataRow lookup by column name
                // falls back to a case-insensitive match.
                r["parentID"] = "root";
                r["Title"] = columnText;
                dtComplexHeadConfig.Rows.Add(r);

                // PasterContentToDatatable names columns "0", "1" and so on, so Contains((j +
                // 1).ToString()) asks whether column j has a right neighbour. The neighbour's
                // emptiness is tested on its raw text, without the space and carriage-return
                // stripping used for titles.
                if (dtSource.Columns.Contains((j + 1).ToString()))
                {
                    if (string.IsNullOrEmpty(dtSource.Rows[0][j + 1].ToString()))
                    {
                        int mergeColumnCount = GetMergeColumn(dtSource, 0, j);
                        BuildCurParentIDRow(dtSource, r["ID"].ToString(), 1, j, mergeColumnCount);
                    }
                    else
                    {
                        BuildCurParentIDRow(dtSource, r["ID"].ToString(), 1, j, j + 1);
                    }
                }
                else
                {
                    //不包含后续列
                    BuildCurParentIDRow(dtSource, r["ID"].ToString(), 1, j, j + 1);
                }

                // j always advances by one column; the empty cells inside a merged span are
                // skipped by the emptiness check above.
                j = j + 1;
            }
        }


        /// <summary>
        /// 构造Parent父级的子级。主要是通过标题方式色值中间的级别
        /// </summary>
        private void BuildCurParentIDRow(DataTable dtSource, string parentID, int iRow, int startColumn, int endColumn)
        {
            //记录行已超界限
            if (iRow >= dtSource.Rows.Count)
            {
                return;
            }

            // Cells of row iRow in [startColumn, endColumn) become children of parentID, with
            // spans worked out as in BuildTreeConfigFromDataTable, and recursion stops once iRow
            // passes the last pasted row. An empty cell adds nothing and is not followed into
            // lower rows, so a title with empty cells beneath it becomes a leaf.
            int j = startColumn;
            while (j < endColumn)
            {
                /*数据为空 */
                string columnText = dtSource.Rows[iRow][j].ToString().Replace("\r", "");
                columnText = columnText.Replace(" ", "");//去掉空格
                if (string.IsNullOrEmpty(columnText))
                {
                    j = j + 1;
                    continue;
                }

                DataRow r = dtComplexHeadConfig.NewRow();
                r["ID"] = MyMethod.GetGUID();
                r["parentID"] = parentID;
                r["Title"] = columnText;
                dtComplexHeadConfig.Rows.Add(r);


                if (dtSource.Columns.Contains((j + 1).ToString()))
                {

                    if (string.IsNullOrEmpty(dtSource.Rows[iRow][j + 1].ToString()))
                    {
                        // GetMergeColumn scans the whole row rather than stopping at endColumn, so
                        // a child's span ends at the next non-empty cell anywhere to its right in
                        // row iRow.
                        int mergeColumnCount = GetMergeColumn(dtSource, iRow, j);
                        BuildCurParentIDRow(dtSource, r["ID"].ToString(), iRow + 1, j, mergeColumnCount);
                    }
                    else
                    {
                        BuildCurParentIDRow(dtSource, r["ID"].ToString(), iRow + 1, j, j + 1);
                    }
                }
                else
                {
                    //不包含后续列
                    BuildCurParentIDRow(dtSource, r["ID"].ToString(), iRow + 1, j, j + 1);
                }
                j = j + 1;
            }

        }

        /// <summary>
        /// 获取合并的列数
        /// </summary>
        private int GetMergeColumn(DataTable dtResurce, int iRow, int startCol)
        {
            // Returns the index of the next non-empty cell to the right of startCol in row iRow.
            // That index is the exclusive end of the merged span. When no later cell is non-empty,
            // the span runs to the last column and the column count is returned.
            int NewColumn = dtResurce.Columns.Count;
            // Example: for row [A, empty, empty, B] with startCol 0 it returns 3, a span over
            // columns 0 to 2; for row [A, empty] it returns 2, the column count.
            for (int i = startCol + 1; i < dtResurce.Columns.Count; i++)
            {
                if (!string.IsNullOrEmpty(dtResurce.Rows[iRow][i].ToString()))
                {
                    NewColumn = i;
                    break;
                }
            }

            return NewColumn;
        }


        /// <summary>
        /// 将内容复匠到记录集
        /// </summary>
        private DataTable PasterContentToDatatable(string strText)
        {
            // Empty text gives an empty table, which the caller treats as nothing to paste.
            DataTable dt = new DataTable();

            if (string.IsNullOrEmpty(strText))
            {
                return dt;
            }

            // Trailing line feeds and then trailing carriage returns are trimmed so the final line
            // break does not produce an extra empty row: "a\tb\r\n" becomes "a\tb". Lines split on
            // \n keep any inner \r, which the header builders strip from cell text.
            if (strText.EndsWith("\n"))
            {
                strText = strText.TrimEnd('\n');
            }
            if (strText.EndsWith("\r"))
            {
                strText = strText.TrimEnd('\r');
            }
            string[] splitArray1 = strText.Split('\n');//以\n分割，取得分割数组splitArray1 
            int iLen = -1;
            foreach (var splitArray2 in splitArray1)
            {
                string[] strData = splitArray2.Split('\t');
                // The first line fixes the cell count. Any later line with a different count
                // aborts with a message and returns null, so the resulting grid is always
                // rectangular.
                if (iLen == -1)
                {
                    iLen = strData.Length;
                }
                else
                {
                    if (strData.Length != iLen)
                    {
                        MyMethod.ShowMessage(this, "当前剪切版不是有效的Excel粘贴格式，无法粘贴。");
                        return null;
                    }
                }

                /*分割数组splitArray2 */
                //循环创建列
                if (dt.Columns.Count == 0)
                {
                    // Columns are created once and named by position as strings, which
                    // BuildTreeConfigFromDataTable relies on to test for a right-hand neighbour.
                    for (int i = 0; i < strData.Length; i++)
                        dt.Columns.Add(i.ToString());
                }
                DataRow newRow = dt.NewRow();

                int j = -1;
                foreach (var item in strData)
                {
                    j = j + 1;
                    newRow[j] = item;

                }
                dt.Rows.Add(newRow);
            }
            return dt;
        }


        /// <summary>
        /// 导出到
        /// </summary>
        private void menuExportExcelTemplete_Click(object sender, EventArgs e)
        {

        }

    }
}
