/*
 * Lets the user pick database tables from a tab listing the live database and, when the database
 * has a data dictionary, a second tab listing dictionary tables. Init must run before any public
 * member is used, because it creates the database list that those members read. It probes the
 * database for a dictionary and either creates the dictionary list or detaches its tab, leaving
 * ucTableDic null. The properties then combine or pick between the two lists: checked names are
 * merged, while the single selected name comes from whichever tab is active.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using LANBEREX.ETLDatabaseService;

namespace SyveNia
{
    /// <summary>
    /// 数据库表备选区（数据库、数据字典）
    /// </summary>
    public class UCTableAdd : UserControl 
    {
        private UctTableFromDb ucTableDB = null;
        /// <summary>
        /// Stays null when the database has no dictionary; every member that uses it checks for
        /// null first.
        /// </summary>
        private UctTableFromDic ucTableDic = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList1;
        private TeldeZa.TabControlEx tabControl_List;
        private System.Windows.Forms.TabPage tpgTableFromDB;
        private System.Windows.Forms.TabPage tbpFromDic;

        /// <summary>
        /// 用户选择的表的列表
        /// </summary>
        public List<string> UserSelTableList
        {
            get
            {
                // Tables ticked on the database tab and, when present, the dictionary tab are
                // returned together; ucTableDB is null until Init runs.
                List<string> tables = new List<string>(this.ucTableDB.GetTableNames());
                if (this.ucTableDic != null)
                {
                    foreach (string name in this.ucTableDic.GetTableNames())
                    {
                        // Names are compared on the text before the first '['. "Orders[订单]" from
                        // the dictionary is therefore skipped if "Orders" is already listed, and a
                        // name without '[' is compared whole.
                        if (!tables.Exists(t => t.Split('[')[0] == name.Split('[')[0]))
                        {
                            tables.Add(name);
                        }
                    }
                }
                return tables;
            }
        }

        /// <summary>
        /// 用户选择表的名称
        /// </summary>
        public string SelectedTableName
        {
            get
            {
                // With the dictionary tab detached, the only remaining tab is index 0, so this
                // branch is always taken and the null ucTableDic is never read.
                if (this.tabControl_List.SelectedIndex == 0) 
                {
                    return this.ucTableDB.SelectedTableName;
                }
                else
                {
                    return this.ucTableDic.SelectedTableName;
                }  
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCTableAdd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否显示checkbox
        /// </summary>
        public bool ShowCheckBox
        {
            // The getter reports only the database list's setting, and the setter reaches the
            // dictionary list only if it exists; both need Init to have run.
            get { return this.ucTableDB.ShowCheckbox; }
            set
            {
                this.ucTableDB.ShowCheckbox = value;

                if (ucTableDic != null)
                {
                    this.ucTableDic.ShowCheckbox = value;
                }
            }
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        /// <param name="curDBKind"></param>
        /// <param name="ConnStr"></param>
        /// <param name="lstSelTable"></param>
        public void Init(DBKind curDBKind, string ConnStr, List<string> lstSelTable)
        {
            this.ucTableDB = new UctTableFromDb(curDBKind, ConnStr);
            this.ucTableDB.RootName = "数据库中的表";
            this.tpgTableFromDB.Controls.Add(this.ucTableDB);
            this.ucTableDB.ShowCheckbox = true;
            this.ucTableDB.Dock = DockStyle.Fill;
            // Both trees receive the caller's list, so the same tables start out checked on either
            // tab.
            this.ucTableDB.InitTreeData(null, lstSelTable);

            // This connection is only used to test whether a dictionary exists.
            var myDB = new DBAccessEx(curDBKind, ConnStr);
            if (DataBaseDictionaryHelper.IfHaveDic(myDB))
            {
                // Making the tab control the parent shows the dictionary tab; setting it to null
                // below removes that tab from the control.
                this.tbpFromDic.Parent = this.tabControl_List;
                this.ucTableDic = new UctTableFromDic(curDBKind, ConnStr);
                this.tbpFromDic.Controls.Add(this.ucTableDic);
                this.ucTableDic.Dock = DockStyle.Fill;
                this.ucTableDic.InitTreeData(null, lstSelTable);
            }
            else
            {
                this.tbpFromDic.Parent = null;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTableAdd));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl_List = new TeldeZa.TabControlEx();
            this.tpgTableFromDB = new System.Windows.Forms.TabPage();
            this.tbpFromDic = new System.Windows.Forms.TabPage();
            this.tabControl_List.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "image0.png");
            this.imageList1.Images.SetKeyName(1, "image1.png");
            this.imageList1.Images.SetKeyName(2, "image2.png");
            this.imageList1.Images.SetKeyName(3, "image3.png");
            this.imageList1.Images.SetKeyName(4, "item.png");
            // 
            // tabControl_List
            // 
            this.tabControl_List.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(125)))));
            this.tabControl_List.BackColor = System.Drawing.Color.Transparent;
            this.tabControl_List.BaseColor = System.Drawing.Color.White;
            this.tabControl_List.Controls.Add(this.tpgTableFromDB);
            this.tabControl_List.Controls.Add(this.tbpFromDic);
            this.tabControl_List.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_List.Location = new System.Drawing.Point(21, 16);
            this.tabControl_List.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabControl_List.Multiline = true;
            this.tabControl_List.Name = "tabControl_List";
            this.tabControl_List.SelectedIndex = 0;
            this.tabControl_List.Size = new System.Drawing.Size(701, 665);
            this.tabControl_List.TabIndex = 7;
            // 
            // tpgTableFromDB
            // 
            this.tpgTableFromDB.Location = new System.Drawing.Point(4, 30);
            this.tpgTableFromDB.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpgTableFromDB.Name = "tpgTableFromDB";
            this.tpgTableFromDB.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tpgTableFromDB.Size = new System.Drawing.Size(693, 631);
            this.tpgTableFromDB.TabIndex = 4;
            this.tpgTableFromDB.Text = "数据库";
            this.tpgTableFromDB.UseVisualStyleBackColor = true;
            // 
            // tbpFromDic
            // 
            this.tbpFromDic.Location = new System.Drawing.Point(4, 30);
            this.tbpFromDic.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbpFromDic.Name = "tbpFromDic";
            this.tbpFromDic.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbpFromDic.Size = new System.Drawing.Size(604, 631);
            this.tbpFromDic.TabIndex = 6;
            this.tbpFromDic.Text = "数据字典";
            this.tbpFromDic.UseVisualStyleBackColor = true;
            // 
            // UCTableAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControl_List);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UCTableAdd";
            this.Size = new System.Drawing.Size(748, 709);
            this.tabControl_List.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
