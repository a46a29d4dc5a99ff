/*
 * Loads data-dictionary metadata through a DBAccess object and presents it in a TreeView. The
 * table list is read once into dt_Table on first use, an empty column set marking it as not yet
 * loaded, and is shown either grouped by category or, when a search string is given, as a flat
 * filtered list. The user's checks in that tree are then turned back into a DataTable of table
 * rows or into a query that fetches the matching field rows from XTB_DICT_FIELD. Database failures
 * are not thrown but stored in strErrMsg.
 */
using System;
using LorlaLio.DBAccess;
using System.Data;
using System.Windows.Forms;

namespace TeldeZa
{
    public class OpDataDictionaryClass
    {
        public DBAccess opDB = null;
        public DataTable dt_Table  = new DataTable();     //字典列表
        public DataTable dt_Field = new DataTable();      //字典表字段列表



        string TableName = "XTB_DICT_TABLE";
        string FieldName = "XTB_DICT_FIELD";
        string CategoryName = "XTB_DICT_CATEGORY";

        /// <summary>
        /// Holds the ErrMsg of the last failed DBAccess query; it is overwritten, not cleared, on
        /// each failure.
        /// </summary>
        string strErrMsg="";            //错误信息

        public OpDataDictionaryClass(DBAccess opDB)
        {
            this.opDB = null;
            this.opDB = opDB;
        }

        /// <summary>
        /// 初始化表信息
        /// </summary>
        void InitTableDataTable()
        {
            string strSql = "select * from XTB_DICT_TABLE";
            // On failure dt_Table keeps zero columns, so callers that check Columns.Count retry
            // the load next time.
            if (!opDB.GetDataTable(strSql, ref dt_Table))
            {
                strErrMsg = opDB.ErrMsg;
            }
        }

        /// <summary>
        /// 初始化字段信息
        /// </summary>
        public void InitFieldDataTable()
        {
            string strSql = "select * from XTB_DICT_FIELD";
            if (!opDB.GetDataTable(strSql, ref dt_Field))
            {
                strErrMsg = opDB.ErrMsg;
            }
        }


        /// <summary>
        /// 填充数据字典树
        /// </summary>
        /// <param name="curTree"></param>
        public void FillDataDictionaryTree(TreeView curTree)
        {
            // Loads the table list lazily; the same check in FillQueryInfo means either entry
            // point may be called first.
            if (dt_Table.Columns.Count == 0)
            {
                InitTableDataTable();
            }

            curTree.BeginUpdate();

            //写入根节点

            TreeNode rootnode = new TreeNode();
            rootnode.Text = "数据字典表";
            rootnode.ImageIndex = 0;
            rootnode.SelectedImageIndex = 0;
            rootnode.Tag = "";

            string LastCategory = "";
            string strCategory = "";
            TreeNode categorynode = null;

            string strTableMc="";
            string strTableName="";
                        

            // Sorting by Category then TableMc keeps rows of one category adjacent, so a new
            // category node is needed only when the category changes. An unloaded table yields no
            // rows and leaves just the root.
            foreach (DataRow dr in (dt_Table.Columns.Count == 0 ? new DataRow[0] : dt_Table.Select("","Category,TableMc")))
            {
                
                strCategory = dr["Category"].ToString();
                if (string.IsNullOrEmpty(strCategory))
                {
                    // Substituting a label here also means strCategory is never empty, so the
                    // first row always differs from the initial LastCategory and categorynode is
                    // set before it is used below.
                    strCategory = "未分类";
                }
                if (strCategory != LastCategory)
                {
                    //分类节点
                    categorynode = new TreeNode();
                    categorynode.Text = strCategory;
                    categorynode.ImageIndex = 1;
                    categorynode.SelectedImageIndex = 1;
                    categorynode.Tag = "";

                    rootnode.Nodes.Add(categorynode);

                    LastCategory = strCategory;
                }

                
                strTableMc = dr["TableMc"].ToString();
                strTableName = dr["tablename"].ToString();

                // strCategory is reused as the node text: TableMc(tablename), e.g. Users(T_USER),
                // or the bare tablename when TableMc is empty.
                if (string.IsNullOrEmpty(strTableMc))
                {
                    strCategory = strTableName;
                }
                else
                {
                    strCategory = strTableMc + "(" + strTableName + ")";
                }

                TreeNode Tablenode = new TreeNode();
                Tablenode.Text = strCategory;
                Tablenode.ImageIndex = 2;
                Tablenode.SelectedImageIndex = 2;
                Tablenode.Tag = dr;

                categorynode.Nodes.Add(Tablenode);

            }

            curTree.Nodes.Add(rootnode);

            // Nodes[0] is this root only if the tree was empty beforehand; FillQueryInfo clears it
            // before calling here.
            curTree.Nodes[0].Expand();

            curTree.EndUpdate();


 
        }


        /// <summary>
        /// 根据用户选择，获取表列表
        /// </summary>
        /// <param name="curTree"></param>
        /// <returns></returns>
        public DataTable GetUserSelTable(TreeView curTree)
        {
            DataTable dt_Use = dt_Table.Clone();

            // Image index 2 marks a table node directly under the root, as built by FillQueryInfo;
            // every such node is taken whether checked or not. Other children are category nodes
            // whose checked table nodes are taken.
            foreach (TreeNode tn_category in curTree.Nodes[0].Nodes) //第一级
            {
                if (tn_category.ImageIndex == 2)
                {
                    DataRow drTable = (DataRow)tn_category.Tag;
                    dt_Use.ImportRow(drTable);

                }
                else
                {
                    foreach (TreeNode tn_Table in tn_category.Nodes)
                    {
                        if (tn_Table.Checked)
                        {
                            DataRow drUse = (DataRow)tn_Table.Tag;

                            dt_Use.ImportRow(drUse);
                        }
                    }
                }
            }


            return dt_Use;
        }
        /// <summary>
        /// 填充查询结果
        /// </summary>
        /// <param name="curTree"></param>
        /// <param name="QueryStr"></param>
        public void FillQueryInfo(TreeView curTree, string QueryStr)
        {
            curTree.Nodes.Clear();
            if (string.IsNullOrEmpty(QueryStr))
            {
                // An empty query shows the full grouped tree instead of a filter.
                FillDataDictionaryTree(curTree);
                return;
            }

            if (dt_Table.Columns.Count == 0)
            {
                InitTableDataTable();
            }

            curTree.BeginUpdate();

            //写入根节点

            TreeNode rootnode = new TreeNode();
            rootnode.Text = "数据字典表过滤";
            rootnode.ImageIndex = 0;
            rootnode.SelectedImageIndex = 0;
            rootnode.Tag = "";

            string LastCategory = "";
            string strCategory = "";
            TreeNode categorynode = null;

            string strTableMc = "";
            string strTableName = "";


            string safeQuery = QueryStr.Replace("'", "''");
            // e.g. query ab gives tablename like '%ab%' or TableMc like '%ab%', with quotes
            // doubled first; matches go straight under the root with no category level.
            string whStr = "tablename like '%" + safeQuery + "%' or TableMc like '%" + safeQuery + "%'";

            DataRow[] drs = dt_Table.Select(whStr, "TableMc");

            foreach (DataRow dr in drs)
            {


                strTableMc = dr["TableMc"].ToString();
                strTableName = dr["tablename"].ToString();

                if (string.IsNullOrEmpty(strTableMc))
                {
                    strCategory = strTableName;
                }
                else
                {
                    strCategory = strTableMc + "(" + strTableName + ")";
                }

                TreeNode Tablenode = new TreeNode();
                Tablenode.Text = strCategory;
                Tablenode.ImageIndex = 2;
                Tablenode.SelectedImageIndex = 2;
                Tablenode.Tag = dr;

                rootnode.Nodes.Add(Tablenode);

            }

            curTree.Nodes.Add(rootnode);

            curTree.Nodes[0].Expand();

            curTree.EndUpdate();

        }


        /// <summary>
        /// 根据用户选择，返回表相应的用户选择字段表
        /// </summary>
        /// <param name="curTree"></param>
        /// <returns></returns>
        public DataTable GetUserSelTableFields(TreeView curTree)
        {
            //获取用户选择的表
            DataTable dt = new DataTable();

            string strSel = "";

            // Walks the tree as GetUserSelTable does, building a quoted list such as 'T_A','T_B'
            // for the IN clause and doubling quotes inside names.
            foreach (TreeNode tn_category in curTree.Nodes[0].Nodes) //第一级
            {
                if (tn_category.ImageIndex == 2)
                {
                    DataRow drTable = (DataRow)tn_category.Tag;
                    if (!string.IsNullOrEmpty(strSel))
                    {
                        strSel += ",";

                    }
                    strSel = strSel + "'" + drTable["TableName"].ToString().Replace("'", "''") + "'";
                }
                else
                {
                    foreach (TreeNode tn_Table in tn_category.Nodes)
                    {
                        if (tn_Table.Checked)
                        {
                            DataRow drUse = (DataRow)tn_Table.Tag;
                            if (!string.IsNullOrEmpty(strSel))
                            {
                                strSel += ",";

                            }
                            strSel = strSel + "'" + drUse["TableName"].ToString().Replace("'", "''") + "'";
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(strSel))
            {
                // null, not an empty table, signals that nothing was selected, so callers must
                // check before use.
                return null;
            }


            string strSql = "select * from XTB_DICT_FIELD where BM in (" + strSel + ")";

            if (!opDB.GetDataTable(strSql, ref dt))
            {
                // On failure the error is recorded and dt is still returned, so a non-null result
                // does not prove the query succeeded.
                strErrMsg = opDB.ErrMsg;
            }

            return dt;
        }

    }
}
