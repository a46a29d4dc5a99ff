/*
 * Shows a tree of the task's dynamic parameters and, once a data dictionary table is supplied, a
 * second tree of database fields. InitUI builds only the parameter branch from the task mapping
 * configuration, while assigning dtTableDic stores the table and calls InitUIEx, which rebuilds
 * both branches. Each rebuild clears the tree first, so the designer's placeholder nodes and any
 * earlier content are replaced. Leaf nodes carry their source object in Tag: a VariableConfig for
 * parameters and a DataRow for fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ETLWebInterface;
using TeldeZa.ControlEx;

namespace SyveNia
{
    /// <summary>
    /// 查看变量用的控件
    /// </summary>
    public class UCShowVariable : UCBaseGuideControl 
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView treeVarList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCShowVariable()
        {
            // Creates the designer layout, including the placeholder Variable1 to Variable5 nodes
            // that InitUI or InitUIEx clears.
            InitializeComponent();
        }

        /// <summary>
        /// 从ETL配置文件加载变量
        /// </summary>
        public override void InitUI()
        {
            // BeginUpdate and EndUpdate suppress repainting while the tree is cleared and
            // refilled; EndUpdate must follow, or the tree stays frozen.
            this.treeVarList.BeginUpdate();
            this.treeVarList.Nodes.Clear();

            //动态参数
            TreeNode inroot = new TreeNode();
            inroot.Text = "动态参数";
            inroot.ImageIndex = (int)MyImageList.Folder;
            inroot.SelectedImageIndex = (int)MyImageList.Folder;

            //全局变量
            foreach (VariableConfig varCfg in TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList)
            {
                TreeNode node = new TreeNode();
                // Shows the name with its title in brackets, for example "Qty(数量)"; the remark
                // becomes the hover text.
                node.Text = varCfg.VarName + "(" + varCfg.VarTitle + ")";
                node.ToolTipText = varCfg.VarRemark;
                node.ImageIndex = (int)MyImageList.Node;
                node.SelectedImageIndex = (int)MyImageList.Node;
                // Keeps the whole VariableConfig on the node so code reading the selection can get
                // it back from Tag.
                node.Tag = varCfg;
                inroot.Nodes.Add(node);
            }
            this.treeVarList.Nodes.Add(inroot);

            this.treeVarList.ExpandAll();
            this.treeVarList.EndUpdate();
        }
        /// <summary>
        /// 表示有关表的数据
        /// </summary>
        private DataTable dataTableDic = null;

        /// <summary>
        /// 设置表示有关表的数据
        /// </summary>
        public DataTable dtTableDic
        {
            set 
            {
                dataTableDic = value;
                // Assigning the table rebuilds the tree immediately, so callers need no separate
                // refresh call.
                this.InitUIEx();//从数据字典加载数据库字段 
            }
        }

        /// <summary>
        /// 从数据字典加载数据库字段        
        /// </summary>
        public void InitUIEx()
        {
            this.treeVarList.BeginUpdate();
            this.treeVarList.Nodes.Clear();

            //动态参数
            TreeNode inroot = new TreeNode();
            inroot.Text = "动态参数";
            inroot.ImageIndex = (int)MyImageList.Folder;
            inroot.SelectedImageIndex = (int)MyImageList.Folder;
            foreach (VariableConfig varCfg in TaskConfigStructInfo.TaskTableMappingConfig.VariableConfigList)
            {
                TreeNode node = new TreeNode();
                node.Text = varCfg.VarName + "(" + varCfg.VarTitle + ")";
                node.ToolTipText = varCfg.VarRemark;
                node.ImageIndex = (int)MyImageList.Node;
                node.SelectedImageIndex = (int)MyImageList.Node;
                node.Tag = varCfg;
                inroot.Nodes.Add(node);
            }
            this.treeVarList.Nodes.Add(inroot);

            //数据库中字段
            TreeNode root = new TreeNode();
            root.Text ="数据库字段";
            root.ImageIndex =(int)MyImageList.Folder;
            root.SelectedImageIndex =(int)MyImageList.Folder;
            string tableRemark = "";
            string tableKey = "";
            string fieldKind = "";
            // With an empty filter and empty sort, Select returns every row in the table's default
            // order.
            foreach (DataRow dr in dataTableDic.Select("",""))// ""为不按任何顺序选择数据，""为排序字段
            {
                tableRemark = dr["tableChineseName"].ToString ();  
                tableKey = dr["tableKeyField"].ToString ();
                // Lower-casing and trimming lets "NVarChar " match "nvarchar" in the check below.
                fieldKind = dr["fieldKind"].ToString().ToLower().Trim();

                // Only character and datetime columns are listed; rows of any other kind, such as
                // int, are skipped.
                if (fieldKind != "char" &&
                    fieldKind != "nchar" &&
                    fieldKind != "varchar" &&
                    fieldKind != "nvarchar" &&
                    fieldKind != "datetime")
                { continue; }

                if (!string.IsNullOrEmpty(tableKey))
                {
                    // The key is appended only when it is non-empty and differs from the name:
                    // "订单" with key "OrderNo" shows "订单(OrderNo)", and "Code" with key "Code"
                    // stays "Code".
                    if (tableRemark != tableKey)
                        tableRemark = tableRemark + "(" + tableKey + ")";
                }

                TreeNode node = new TreeNode();
                node.Text = tableRemark;
                node.ImageIndex = (int)MyImageList.Node;
                node.SelectedImageIndex = (int)MyImageList.Node;
                // Tag keeps the whole DataRow, not just the shown text.
                node.Tag = dr;
                root.Nodes.Add(node);
            }
            this.treeVarList.Nodes.Add(root);

            this.treeVarList.ExpandAll();
            this.treeVarList.EndUpdate();

            // ExpandAll can scroll the view, so this brings the parameter branch back into sight.
            inroot.EnsureVisible();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container also disposes imageList1, which was created inside it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCShowVariable));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Variable1", 1, 1);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Variable2", 1, 1);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Variable3", 1, 1);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Variable4", 1, 1);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Variable5", 1, 1);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("动态参数", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeVarList = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.png");
            this.imageList1.Images.SetKeyName(1, "item.png");
            // 
            // treeVarList
            // 
            this.treeVarList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeVarList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeVarList.ImageIndex = 0;
            this.treeVarList.ImageList = this.imageList1;
            this.treeVarList.ItemHeight = 20;
            this.treeVarList.Location = new System.Drawing.Point(0, 0);
            this.treeVarList.Margin = new System.Windows.Forms.Padding(4);
            this.treeVarList.Name = "treeVarList";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "Node1";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Text = "Variable1";
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "Node2";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Variable2";
            treeNode3.ImageIndex = 1;
            treeNode3.Name = "Node3";
            treeNode3.SelectedImageIndex = 1;
            treeNode3.Text = "Variable3";
            treeNode4.ImageIndex = 1;
            treeNode4.Name = "Node4";
            treeNode4.SelectedImageIndex = 1;
            treeNode4.Text = "Variable4";
            treeNode5.ImageIndex = 1;
            treeNode5.Name = "Node5";
            treeNode5.SelectedImageIndex = 1;
            treeNode5.Text = "Variable5";
            treeNode6.Name = "Node0";
            treeNode6.Text = "动态参数";
            this.treeVarList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6});
            this.treeVarList.SelectedImageIndex = 0;
            this.treeVarList.Size = new System.Drawing.Size(349, 407);
            this.treeVarList.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.treeVarList);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(351, 434);
            this.panel1.TabIndex = 5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 407);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(349, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(159, 22);
            this.toolStripLabel1.Text = "变量列表";
            // 
            // UCShowVariable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCShowVariable";
            this.Size = new System.Drawing.Size(351, 434);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
