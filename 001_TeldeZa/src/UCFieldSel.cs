/*
 * Shows the rows of a field table whose MRXS column is '1' in a details ListView, ordered by XH,
 * and lets the user reorder, hide and add fields. Assigning dtField refills the list, and every
 * ListViewItem keeps its source DataRow in Tag, so the up, down and delete handlers write straight
 * back to the table. Moving an item renumbers XH from list order, deleting sets MRXS to '0', and
 * adding opens SelAddUnSelFieldForm on the same table before refilling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

namespace TeldeZa
{
	/// <summary>
	/// UCFieldSel 的摘要说明。
	/// </summary>
	public class UCFieldSel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolStripButton toolFieldEdit;

		/// <summary>
		/// Starts with no columns; the filter and columns read in FillListView (MRXS, XH, ZDDM, MC,
		/// LX) exist only once a real table arrives through dtField.
		/// </summary>
		private DataTable dt_Field=new DataTable();
        public DataTable dtField
        {
            set
            {
                dt_Field = value;
                FillListView();
            }
            get
            {
                return dt_Field;
            }
        }

		public UCFieldSel()
		{
			InitializeComponent();
		}

        void FillListView()
        {
            this.listView_FieldList.BeginUpdate();
            this.listView_FieldList.Items.Clear();
            // Any MRXS value other than '1' hides the row; sorting by XH makes the list follow
            // stored sequence numbers, while the first column shows a fresh 1-based count.
            string selExpr = "MRXS='1'";
            int iCount = 0;
            foreach (DataRow drCur in dt_Field.Select(selExpr, "XH"))
            {
                iCount++;
                ListViewItem lvItem = new ListViewItem();
                lvItem.Text = iCount.ToString();
                lvItem.ImageIndex = 0;
                lvItem.SubItems.Add(drCur["ZDDM"].ToString());
                lvItem.SubItems.Add(drCur["MC"].ToString());
                lvItem.SubItems.Add(drCur["LX"].ToString());
                lvItem.Tag = drCur;
                this.listView_FieldList.Items.Add(lvItem);
            }
            this.listView_FieldList.EndUpdate();
        }

        private void toolLVUP_Click(object sender, EventArgs e)
        {
            if (listView_FieldList.SelectedItems.Count == 0)
            {
            }
            else
            {
                ListViewItem curItem = listView_FieldList.SelectedItems[0];
                int curIndex = curItem.Index;
                // The top item cannot move up; Remove then Insert one slot higher swaps it with
                // its neighbour, and ResetFieldOrder then stores the new positions.
                if (curIndex == 0)
                {
                    return;
                }
                listView_FieldList.Items.Remove(curItem);
                listView_FieldList.Items.Insert(curIndex - 1, curItem);
                ResetFieldOrder();
            }
        }

        private void toolstripLVDown_Click(object sender, EventArgs e)
        {
            if (listView_FieldList.SelectedItems.Count == 0)
            {
            }
            else
            {
                ListViewItem curItem = listView_FieldList.SelectedItems[0];
                int curIndex = curItem.Index;
                // Stops at the last item, because after the Remove an Insert at the old index plus
                // one would be past the end.
                if (curIndex + 1 == listView_FieldList.Items.Count)
                {
                    return;
                }
                listView_FieldList.Items.Remove(curItem);
                listView_FieldList.Items.Insert(curIndex + 1, curItem);
                ResetFieldOrder();
            }
        }

        void ResetFieldOrder()
        {
            int iCount =0;
            foreach (ListViewItem lvItem in listView_FieldList.Items)
            {
                iCount++;
                DataRow drCur = (DataRow)lvItem.Tag;
                if (drCur == null)
                {
                    continue;
                }
                // XH becomes the 1-based list position and is written only when its text differs,
                // so swapping items 2 and 3 touches just those two rows.
                if (drCur["XH"].ToString() != iCount.ToString())
                {
                    drCur["XH"] = iCount;
                }
            }
        }

        private void toolLvDel_Click(object sender, EventArgs e)
        {
            if (listView_FieldList.SelectedItems.Count == 0)
            {
            }
            else
            {
                // Walks the selection backwards because each Remove shrinks SelectedItems; the
                // rows stay in the table with MRXS '0', and the refill renumbers the count column.
                for (int iLoop = listView_FieldList.SelectedItems.Count - 1; iLoop >= 0; iLoop--)
                {
                    ListViewItem lvItem = listView_FieldList.SelectedItems[iLoop];
                    DataRow dr = (DataRow)lvItem.Tag;
                    dr["MRXS"] = "0";
                    lvItem.Remove();
                }
                FillListView();
            }
        }

        private void toolLvAdd_Click(object sender, EventArgs e)
        {
            SelAddUnSelFieldForm frm = new SelAddUnSelFieldForm(this.dtField);
            // Only an OK result refills the list; the form is disposed either way.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                FillListView();
            }
            frm.Dispose();
        }

        private void listView_FieldList_DoubleClick(object sender, EventArgs e)
        {
            // Forwards to the public toolFieldEdit button, which starts hidden and has no Click
            // handler attached in this class, so callers decide what a double-click does.
            this.toolFieldEdit.PerformClick();
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFieldSel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip_Field = new System.Windows.Forms.ToolStrip();
            this.btn_TypeAdd = new System.Windows.Forms.ToolStripButton();
            this.toolFieldEdit = new System.Windows.Forms.ToolStripButton();
            this.btn_TypeDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_UP = new System.Windows.Forms.ToolStripButton();
            this.tool_Down = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Save = new System.Windows.Forms.ToolStripButton();
            this.listView_FieldList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip_Field.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "项目.bmp");
            this.imageList1.Images.SetKeyName(1, "Traffic_Stop_16px_1134574_easyicon.net.png");
            // 
            // toolStrip_Field
            // 
            this.toolStrip_Field.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_TypeAdd,
            this.toolFieldEdit,
            this.btn_TypeDel,
            this.toolStripSeparator1,
            this.tool_UP,
            this.tool_Down,
            this.toolStripSeparator2,
            this.btn_Save});
            this.toolStrip_Field.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Field.Name = "toolStrip2";
            this.toolStrip_Field.Size = new System.Drawing.Size(688, 25);
            this.toolStrip_Field.TabIndex = 9;
            this.toolStrip_Field.Text = "toolStrip2";
            // 
            // btn_TypeAdd
            // 
            this.btn_TypeAdd.Image = ((System.Drawing.Image)(resources.GetObject("btn_TypeAdd.Image")));
            this.btn_TypeAdd.ImageTransparentColor = System.Drawing.Color.White;
            this.btn_TypeAdd.Name = "btn_TypeAdd";
            this.btn_TypeAdd.Size = new System.Drawing.Size(52, 22);
            this.btn_TypeAdd.Text = "添加";
            this.btn_TypeAdd.Click += new System.EventHandler(this.toolLvAdd_Click);
            // 
            // toolFieldEdit
            // 
            this.toolFieldEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolFieldEdit.Image")));
            this.toolFieldEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFieldEdit.Name = "toolFieldEdit";
            this.toolFieldEdit.Size = new System.Drawing.Size(52, 22);
            this.toolFieldEdit.Text = "编辑";
            this.toolFieldEdit.Visible = false;
            // 
            // btn_TypeDel
            // 
            this.btn_TypeDel.Image = ((System.Drawing.Image)(resources.GetObject("btn_TypeDel.Image")));
            this.btn_TypeDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_TypeDel.Name = "btn_TypeDel";
            this.btn_TypeDel.Size = new System.Drawing.Size(52, 22);
            this.btn_TypeDel.Text = "删除";
            this.btn_TypeDel.Click += new System.EventHandler(this.toolLvDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tool_UP
            // 
            this.tool_UP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_UP.Image = ((System.Drawing.Image)(resources.GetObject("tool_UP.Image")));
            this.tool_UP.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_UP.Name = "tool_UP";
            this.tool_UP.Size = new System.Drawing.Size(23, 22);
            this.tool_UP.Text = "toolStripButton2";
            this.tool_UP.ToolTipText = "上移当前类别";
            this.tool_UP.Click += new System.EventHandler(this.toolLVUP_Click);
            // 
            // tool_Down
            // 
            this.tool_Down.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Down.Image = ((System.Drawing.Image)(resources.GetObject("tool_Down.Image")));
            this.tool_Down.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_Down.Name = "tool_Down";
            this.tool_Down.Size = new System.Drawing.Size(23, 22);
            this.tool_Down.Text = "toolStripButton3";
            this.tool_Down.ToolTipText = "下移当前类别";
            this.tool_Down.Click += new System.EventHandler(this.toolstripLVDown_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_Save
            // 
            this.btn_Save.Image = ((System.Drawing.Image)(resources.GetObject("btn_Save.Image")));
            this.btn_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(52, 22);
            this.btn_Save.Text = "保存";
            this.btn_Save.Visible = false;
            // 
            // listView_FieldList
            // 
            this.listView_FieldList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView_FieldList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_FieldList.FullRowSelect = true;
            this.listView_FieldList.Location = new System.Drawing.Point(0, 25);
            this.listView_FieldList.Name = "listView_FieldList";
            this.listView_FieldList.Size = new System.Drawing.Size(688, 350);
            this.listView_FieldList.SmallImageList = this.imageList1;
            this.listView_FieldList.TabIndex = 10;
            this.listView_FieldList.UseCompatibleStateImageBehavior = false;
            this.listView_FieldList.View = System.Windows.Forms.View.Details;
            this.listView_FieldList.DoubleClick += new System.EventHandler(this.listView_FieldList_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "序号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "字段名称";
            this.columnHeader2.Width = 160;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "中文名称";
            this.columnHeader3.Width = 260;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "类型";
            this.columnHeader4.Width = 120;
            // 
            // UCFieldSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.listView_FieldList);
            this.Controls.Add(this.toolStrip_Field);
            this.Name = "UCFieldSel";
            this.Size = new System.Drawing.Size(688, 375);
            this.toolStrip_Field.ResumeLayout(false);
            this.toolStrip_Field.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private ImageList imageList1;
        private ToolStrip toolStrip_Field;
        private ToolStripButton btn_TypeAdd;
        private ToolStripButton btn_TypeDel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tool_UP;
        private ToolStripButton tool_Down;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btn_Save;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        public ListView listView_FieldList;
	}
}
