/*
 * Wraps a checkbox TreeView of data-dictionary tables around an OpDataDictionaryClass that holds
 * the table and field data. FillUI must run first: it builds that helper from a DBAccess and fills
 * the tree, and every data property and the filter box go through the helper. Checking a node
 * cascades the check to its children, and typing in the filter box asks the helper to refill the
 * tree by keyword.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using LorlaLio.Components;
namespace TeldeZa
{
	/// <summary>
	/// UC_DictionaryTable 的摘要说明。
	/// </summary>
	/// 
	public class UC_DictionaryTable : System.Windows.Forms.UserControl
	{
        
        /// <summary>
        /// Null until FillUI; reading any dt_ property or typing in text_Query before that throws
        /// NullReferenceException.
        /// </summary>
        private OpDataDictionaryClass opClassDictionaryTable=null;
        public DataTable dt_Table
        {
            get 
            {
                return opClassDictionaryTable.dt_Table;
            }
        }
        public DataTable dt_Field
        {
            get 
            {
                // A field table with no columns counts as not yet built, so the first read
                // initialises it through the helper.
                if (opClassDictionaryTable.dt_Field.Columns.Count == 0)
                {
                    opClassDictionaryTable.InitFieldDataTable();
                }
                return opClassDictionaryTable.dt_Field;
            }
        }
        public DataTable dt_SelTable
        {
            get
            {
                // Asks the helper for the result from the tree's current checks on every read.
                return opClassDictionaryTable.GetUserSelTable(this.tree_DicTable);
            }
        }
        public DataTable dt_SelTableField
        {
            get
            {
                return opClassDictionaryTable.GetUserSelTableFields(this.tree_DicTable);
            }
        }
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
        public TreeView tree_DicTable;
        private TextBox text_Query;
        private Label label2;
        private ImageList imageList1;

        public bool CheckBoxes
        {
            set { this.tree_DicTable.CheckBoxes = value; }
            get { return this.tree_DicTable.CheckBoxes; }
        }

		#region 代码
		public UC_DictionaryTable()
		{
			InitializeComponent();
		}
        public void FillUI(DBAccess opDB)
        {
            opClassDictionaryTable=new OpDataDictionaryClass(opDB);
            opClassDictionaryTable.FillDataDictionaryTree(this.tree_DicTable);
        }
		#endregion

        private void tree_DicTable_AfterCheck(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode tnCur in e.Node.Nodes)
            {
                // Setting Checked on a child raises AfterCheck for that child in turn, so the
                // cascade reaches every descendant.
                tnCur.Checked = e.Node.Checked;
            }
        }

        private void text_Query_TextChanged(object sender, EventArgs e)
        {
            opClassDictionaryTable.FillQueryInfo(this.tree_DicTable, this.text_Query.Text);
        }

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_DictionaryTable));
            this.tree_DicTable = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.text_Query = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tree_DicTable
            // 
            this.tree_DicTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tree_DicTable.CheckBoxes = true;
            this.tree_DicTable.ImageIndex = 0;
            this.tree_DicTable.ImageList = this.imageList1;
            this.tree_DicTable.ItemHeight = 20;
            this.tree_DicTable.Location = new System.Drawing.Point(0, 0);
            this.tree_DicTable.Name = "tree_DicTable";
            this.tree_DicTable.SelectedImageIndex = 0;
            this.tree_DicTable.Size = new System.Drawing.Size(447, 527);
            this.tree_DicTable.TabIndex = 0;
            this.tree_DicTable.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tree_DicTable_AfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "database_blue_16px_1086043_easyicon.net.png");
            this.imageList1.Images.SetKeyName(1, "文件.bmp");
            this.imageList1.Images.SetKeyName(2, "table_rotate_16px_1086854_easyicon.net.png");
            // 
            // text_Query
            // 
            this.text_Query.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.text_Query.Location = new System.Drawing.Point(344, 531);
            this.text_Query.Name = "text_Query";
            this.text_Query.Size = new System.Drawing.Size(100, 21);
            this.text_Query.TabIndex = 1;
            this.text_Query.TextChanged += new System.EventHandler(this.text_Query_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 535);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "关键字过滤：";
            // 
            // UC_DictionaryTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.text_Query);
            this.Controls.Add(this.tree_DicTable);
            this.Name = "UC_DictionaryTable";
            this.Size = new System.Drawing.Size(447, 557);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
