/*
 * A user control that serves as a drop-down panel for a ComboBox. It holds a main list view, a
 * bottom strip with a query box, a grip for resizing and buttons, and a second panel with two
 * lists and move buttons. Its handlers resize the control, toggle the list view's style, check or
 * uncheck all items, and widen the last column to fill the control. A timer closes the parent
 * combo's drop-down, and only does so once ParentCombo has been assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeldeZa
{
	public class UC_FormComboBox : UserControl
	{
		/// <summary>
		/// Read by the timer tick; while null, each tick does nothing and the timer keeps running.
		/// </summary>
		public ComboBox ParentCombo;
		/// <summary>
		/// Mouse position and control size captured on grip press; MouseUp computes the new size
		/// from them, so it relies on MouseDown having fired first.
		/// </summary>
		private int m_DownX;
		private int m_DownY;
		private int m_OldWidth;
		private int m_OldHeight;
		private IContainer components;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader4;
		public ListView listView_Info;
		private ImageList imageList1;
		public Panel panel_Query;
		private Label label1;
		private ToolTip toolTip1;
		private PictureBox pictureBox1;
		public Button btn_StyleModify;
		private ImageList imageList3;
		public Button btn_Config;
		public Timer timer_CheckCombo;
		public Button btn_MultiSelOK;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem Menu_SelAll;
		private ToolStripMenuItem Menu_ClearAll;
		public Button btn_ClealAll;
		private Label label3;
		private Label label2;
		public TextBox text_SelQuery;
		public TextBox text_UnSelQuery;
		public Button btn_MutiSelOK2;
		public Panel panel_MutiSel;
		public Button btn_DelAll;
		public Button btn_Del;
		public Button btn_SelAll;
		public Button btn_Sel;
		public ListView listView_UnSelList;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		public ListView listView_SelList;
		private Panel panel1;
		public TextBox text_Query;
		public UC_FormComboBox()
		{
			this.ParentCombo = null;
			this.m_DownX = 0;
			this.m_DownY = 0;
			this.m_OldWidth = 0;
			this.m_OldHeight = 0;
			this.components = null;
			this.InitializeComponent();
			// The constructor swaps in image lists from UsuallyResources, replacing the designer's
			// imageList1 on listView_Info.
			this.pictureBox1.Image = this.imageList1.Images[0];
			UsuallyResources usuallyResources = new UsuallyResources();
			this.listView_Info.SmallImageList = usuallyResources.imageList_SmallPic;
			this.listView_Info.LargeImageList = usuallyResources.imageList_LargePic;
		}
		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			this.m_DownX = e.X;
			this.m_DownY = e.Y;
			this.m_OldWidth = base.Width;
			this.m_OldHeight = base.Height;
		}
		private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
		{
			// Resizing happens once, on release. Example: old size 524x606, press at (5,5),
			// release at (45,-20) gives 564x581. A drag of -500 in width gives 24, which is
			// clamped to 100.
			int num = e.X - this.m_DownX;
			int num2 = e.Y - this.m_DownY;
			base.Width = this.m_OldWidth + num;
			base.Height = this.m_OldHeight + num2;
			if (base.Width < 100)
			{
				base.Width = 100;
			}
			if (base.Height < 100)
			{
				base.Height = 100;
			}
		}
		private void btn_StyleModify_Click(object sender, EventArgs e)
		{
			// Any view other than LargeIcon switches to LargeIcon; the button image index tracks
			// the chosen view.
			if (this.listView_Info.View == View.LargeIcon)
			{
				this.listView_Info.View = View.Details;
				this.btn_StyleModify.ImageIndex = 1;
				return;
			}
			this.btn_StyleModify.ImageIndex = 0;
			this.listView_Info.View = View.LargeIcon;
		}
		private void UC_FormComboBox_SizeChanged(object sender, EventArgs e)
		{
			int num = 0;
			int count = this.listView_Info.Columns.Count;
			if (count == 0)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				num += this.listView_Info.Columns[i].Width;
			}
			// The 25 pixels are slack beyond the summed column widths. Example: 139+106+60=305,
			// plus 25 is 330; at width 524 the last column grows by 194. A repeat at the same
			// width adds 0, and columns are never shrunk.
			num += 25;
			if (num > base.Width)
			{
				return;
			}
			int num2 = base.Width - num;
			ColumnHeader columnHeader = this.listView_Info.Columns[this.listView_Info.Columns.Count - 1];
			columnHeader.Width += num2;
		}
		private void timer_CheckCombo_Tick(object sender, EventArgs e)
		{
			try
			{
				// Disabling first means a single close per start; any exception from closing is
				// swallowed.
				if (this.ParentCombo != null)
				{
					this.timer_CheckCombo.Enabled = false;
					this.ParentCombo.DroppedDown = false;
				}
			}
			catch
			{
			}
		}
		private void Menu_SelAll_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem listViewItem in this.listView_Info.Items)
			{
				if (!listViewItem.Checked)
				{
					listViewItem.Checked = true;
				}
			}
		}
		private void Menu_ClearAll_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem listViewItem in this.listView_Info.Items)
			{
				if (listViewItem.Checked)
				{
					listViewItem.Checked = false;
				}
			}
		}
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// The menu is hidden rather than cancelled when the list has no checkboxes, since
			// select and clear act on Checked.
			if (this.listView_Info.CheckBoxes)
			{
				this.contextMenuStrip1.Visible = true;
				return;
			}
			this.contextMenuStrip1.Visible = false;
		}
		private void btn_ClealAll_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem listViewItem in this.listView_Info.Items)
			{
				if (listViewItem.Checked)
				{
					listViewItem.Checked = false;
				}
			}
			// Focus returns to the query box after clearing.
			this.text_Query.Focus();
		}
		private void btn_Config_Click(object sender, EventArgs e)
		{
		}
		protected override void Dispose(bool disposing)
		{
			// components owns the image lists, tooltip, timer and context menu.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			ListViewItem listViewItem = new ListViewItem("qqqq");
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UC_FormComboBox));
			ListViewGroup listViewGroup = new ListViewGroup("已选择项", HorizontalAlignment.Left);
			ListViewGroup listViewGroup2 = new ListViewGroup("未选择项", HorizontalAlignment.Left);
			this.listView_Info = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.imageList1 = new ImageList(this.components);
			this.panel_Query = new Panel();
			this.btn_MultiSelOK = new Button();
			this.btn_ClealAll = new Button();
			this.btn_Config = new Button();
			this.imageList3 = new ImageList(this.components);
			this.btn_StyleModify = new Button();
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.text_Query = new TextBox();
			this.toolTip1 = new ToolTip(this.components);
			this.text_UnSelQuery = new TextBox();
			this.timer_CheckCombo = new Timer(this.components);
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.Menu_SelAll = new ToolStripMenuItem();
			this.Menu_ClearAll = new ToolStripMenuItem();
			this.panel_MutiSel = new Panel();
			this.panel1 = new Panel();
			this.btn_MutiSelOK2 = new Button();
			this.btn_DelAll = new Button();
			this.btn_Del = new Button();
			this.btn_SelAll = new Button();
			this.btn_Sel = new Button();
			this.label3 = new Label();
			this.label2 = new Label();
			this.text_SelQuery = new TextBox();
			this.listView_SelList = new ListView();
			this.columnHeader5 = new ColumnHeader();
			this.listView_UnSelList = new ListView();
			this.columnHeader6 = new ColumnHeader();
			this.panel_Query.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.panel_MutiSel.SuspendLayout();
			base.SuspendLayout();
			this.listView_Info.BorderStyle = BorderStyle.None;
			this.listView_Info.ContextMenuStrip = this.contextMenuStrip1;
			this.listView_Info.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader4
			});
			this.listView_Info.Dock = DockStyle.Fill;
			this.listView_Info.FullRowSelect = true;
			this.listView_Info.Items.AddRange(new ListViewItem[]
			{
				listViewItem
			});
			this.listView_Info.Location = new Point(0, 0);
			this.listView_Info.Margin = new Padding(0);
			this.listView_Info.Name = "listView_Info";
			this.listView_Info.ShowItemToolTips = true;
			this.listView_Info.Size = new Size(524, 267);
			this.listView_Info.SmallImageList = this.imageList1;
			this.listView_Info.TabIndex = 3;
			this.listView_Info.UseCompatibleStateImageBehavior = false;
			this.listView_Info.View = View.Details;
			this.columnHeader1.Width = 139;
			this.columnHeader2.Width = 106;
			this.imageList1.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = Color.White;
			this.imageList1.Images.SetKeyName(0, "调整大小.bmp");
			this.imageList1.Images.SetKeyName(1, "del.bmp");
			this.panel_Query.BackColor = Color.White;
			this.panel_Query.BorderStyle = BorderStyle.FixedSingle;
			this.panel_Query.Controls.Add(this.btn_MultiSelOK);
			this.panel_Query.Controls.Add(this.btn_ClealAll);
			this.panel_Query.Controls.Add(this.btn_Config);
			this.panel_Query.Controls.Add(this.btn_StyleModify);
			this.panel_Query.Controls.Add(this.pictureBox1);
			this.panel_Query.Controls.Add(this.label1);
			this.panel_Query.Controls.Add(this.text_Query);
			this.panel_Query.Dock = DockStyle.Bottom;
			this.panel_Query.Location = new Point(0, 267);
			this.panel_Query.Margin = new Padding(0);
			this.panel_Query.Name = "panel_Query";
			this.panel_Query.Size = new Size(524, 35);
			this.panel_Query.TabIndex = 2;
			this.btn_MultiSelOK.AutoSize = true;
			this.btn_MultiSelOK.FlatStyle = FlatStyle.Flat;
			this.btn_MultiSelOK.Location = new Point(121, 5);
			this.btn_MultiSelOK.Name = "btn_MultiSelOK";
			this.btn_MultiSelOK.Size = new Size(44, 24);
			this.btn_MultiSelOK.TabIndex = 5;
			this.btn_MultiSelOK.Text = "确定";
			this.btn_MultiSelOK.UseVisualStyleBackColor = true;
			this.btn_MultiSelOK.Visible = false;
			this.btn_ClealAll.Anchor = AnchorStyles.Right;
			this.btn_ClealAll.FlatAppearance.BorderSize = 0;
			this.btn_ClealAll.FlatStyle = FlatStyle.Flat;
			this.btn_ClealAll.ImageIndex = 1;
			this.btn_ClealAll.ImageList = this.imageList1;
			this.btn_ClealAll.Location = new Point(456, -1);
			this.btn_ClealAll.Name = "btn_ClealAll";
			this.btn_ClealAll.Size = new Size(20, 20);
			this.btn_ClealAll.TabIndex = 4;
			this.toolTip1.SetToolTip(this.btn_ClealAll, "全部清除所选");
			this.btn_ClealAll.UseVisualStyleBackColor = true;
			this.btn_ClealAll.Visible = false;
			this.btn_ClealAll.Click += new EventHandler(this.btn_ClealAll_Click);
			this.btn_Config.Anchor = AnchorStyles.Right;
			this.btn_Config.FlatAppearance.BorderSize = 0;
			this.btn_Config.FlatStyle = FlatStyle.Flat;
			this.btn_Config.ImageIndex = 2;
			this.btn_Config.ImageList = this.imageList3;
			this.btn_Config.Location = new Point(477, -1);
			this.btn_Config.Name = "btn_Config";
			this.btn_Config.Size = new Size(20, 20);
			this.btn_Config.TabIndex = 4;
			this.toolTip1.SetToolTip(this.btn_Config, "自定义显示配置");
			this.btn_Config.UseVisualStyleBackColor = true;
			this.btn_Config.Click += new EventHandler(this.btn_Config_Click);
			this.imageList3.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList3.ImageStream");
			this.imageList3.TransparentColor = Color.White;
			this.imageList3.Images.SetKeyName(0, "列表.bmp");
			this.imageList3.Images.SetKeyName(1, "图标2.bmp");
			this.imageList3.Images.SetKeyName(2, "导出.bmp");
			this.imageList3.Images.SetKeyName(3, "gg.bmp");
			this.imageList3.Images.SetKeyName(4, "ZB.bmp");
			this.btn_StyleModify.Anchor = AnchorStyles.Right;
			this.btn_StyleModify.FlatAppearance.BorderSize = 0;
			this.btn_StyleModify.FlatStyle = FlatStyle.Flat;
			this.btn_StyleModify.ImageIndex = 1;
			this.btn_StyleModify.ImageList = this.imageList3;
			this.btn_StyleModify.Location = new Point(499, -1);
			this.btn_StyleModify.Name = "btn_StyleModify";
			this.btn_StyleModify.Size = new Size(20, 20);
			this.btn_StyleModify.TabIndex = 4;
			this.btn_StyleModify.UseVisualStyleBackColor = true;
			this.btn_StyleModify.Click += new EventHandler(this.btn_StyleModify_Click);
			this.pictureBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.pictureBox1.Cursor = Cursors.SizeNWSE;
			this.pictureBox1.Location = new Point(505, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(16, 16);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "可用鼠标拖动调整大小。");
			this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
			this.pictureBox1.MouseUp += new MouseEventHandler(this.pictureBox1_MouseUp);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(4, 11);
			this.label1.Name = "label1";
			this.label1.Size = new Size(35, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "检索:";
			this.text_Query.Location = new Point(42, 6);
			this.text_Query.Name = "text_Query";
			this.text_Query.Size = new Size(73, 21);
			this.text_Query.TabIndex = 0;
			this.toolTip1.SetToolTip(this.text_Query, "数据量大时可输入关键字检索！");
			this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
			this.text_UnSelQuery.Location = new Point(43, 275);
			this.text_UnSelQuery.Name = "text_UnSelQuery";
			this.text_UnSelQuery.Size = new Size(73, 21);
			this.text_UnSelQuery.TabIndex = 2;
			this.toolTip1.SetToolTip(this.text_UnSelQuery, "数据量大时可输入关键字检索！");
			this.timer_CheckCombo.Interval = 200;
			this.timer_CheckCombo.Tick += new EventHandler(this.timer_CheckCombo_Tick);
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.Menu_SelAll,
				this.Menu_ClearAll
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(101, 48);
			this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
			this.Menu_SelAll.Name = "Menu_SelAll";
			this.Menu_SelAll.Size = new Size(100, 22);
			this.Menu_SelAll.Text = "全选";
			this.Menu_SelAll.Click += new EventHandler(this.Menu_SelAll_Click);
			this.Menu_ClearAll.Name = "Menu_ClearAll";
			this.Menu_ClearAll.Size = new Size(100, 22);
			this.Menu_ClearAll.Text = "全清";
			this.Menu_ClearAll.Click += new EventHandler(this.Menu_ClearAll_Click);
			this.panel_MutiSel.BackColor = Color.White;
			this.panel_MutiSel.Controls.Add(this.panel1);
			this.panel_MutiSel.Controls.Add(this.btn_MutiSelOK2);
			this.panel_MutiSel.Controls.Add(this.btn_DelAll);
			this.panel_MutiSel.Controls.Add(this.btn_Del);
			this.panel_MutiSel.Controls.Add(this.btn_SelAll);
			this.panel_MutiSel.Controls.Add(this.btn_Sel);
			this.panel_MutiSel.Controls.Add(this.label3);
			this.panel_MutiSel.Controls.Add(this.label2);
			this.panel_MutiSel.Controls.Add(this.text_SelQuery);
			this.panel_MutiSel.Controls.Add(this.text_UnSelQuery);
			this.panel_MutiSel.Controls.Add(this.listView_SelList);
			this.panel_MutiSel.Controls.Add(this.listView_UnSelList);
			this.panel_MutiSel.Dock = DockStyle.Bottom;
			this.panel_MutiSel.Location = new Point(0, 302);
			this.panel_MutiSel.Name = "panel_MutiSel";
			this.panel_MutiSel.Size = new Size(524, 304);
			this.panel_MutiSel.TabIndex = 4;
			this.panel1.BackColor = SystemColors.GradientInactiveCaption;
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(524, 2);
			this.panel1.TabIndex = 7;
			this.btn_MutiSelOK2.Location = new Point(457, 275);
			this.btn_MutiSelOK2.Margin = new Padding(0);
			this.btn_MutiSelOK2.Name = "btn_MutiSelOK2";
			this.btn_MutiSelOK2.Size = new Size(60, 23);
			this.btn_MutiSelOK2.TabIndex = 6;
			this.btn_MutiSelOK2.Text = "确定";
			this.btn_MutiSelOK2.UseVisualStyleBackColor = true;
			this.btn_DelAll.Location = new Point(244, 208);
			this.btn_DelAll.Name = "btn_DelAll";
			this.btn_DelAll.Size = new Size(35, 23);
			this.btn_DelAll.TabIndex = 4;
			this.btn_DelAll.Text = "<<";
			this.btn_DelAll.UseVisualStyleBackColor = true;
			this.btn_Del.Location = new Point(244, 179);
			this.btn_Del.Name = "btn_Del";
			this.btn_Del.Size = new Size(35, 23);
			this.btn_Del.TabIndex = 4;
			this.btn_Del.Text = "<";
			this.btn_Del.UseVisualStyleBackColor = true;
			this.btn_SelAll.Location = new Point(244, 84);
			this.btn_SelAll.Name = "btn_SelAll";
			this.btn_SelAll.Size = new Size(35, 23);
			this.btn_SelAll.TabIndex = 4;
			this.btn_SelAll.Text = ">>";
			this.btn_SelAll.UseVisualStyleBackColor = true;
			this.btn_Sel.Location = new Point(244, 55);
			this.btn_Sel.Name = "btn_Sel";
			this.btn_Sel.Size = new Size(35, 23);
			this.btn_Sel.TabIndex = 4;
			this.btn_Sel.Text = ">";
			this.btn_Sel.UseVisualStyleBackColor = true;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(294, 280);
			this.label3.Name = "label3";
			this.label3.Size = new Size(35, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "检索:";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(5, 280);
			this.label2.Name = "label2";
			this.label2.Size = new Size(35, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "检索:";
			this.text_SelQuery.Location = new Point(332, 275);
			this.text_SelQuery.Name = "text_SelQuery";
			this.text_SelQuery.Size = new Size(73, 21);
			this.text_SelQuery.TabIndex = 2;
			this.listView_SelList.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader5
			});
			this.listView_SelList.FullRowSelect = true;
			listViewGroup.Header = "已选择项";
			listViewGroup.Name = "listViewGroup1";
			this.listView_SelList.Groups.AddRange(new ListViewGroup[]
			{
				listViewGroup
			});
			this.listView_SelList.HeaderStyle = ColumnHeaderStyle.None;
			this.listView_SelList.Location = new Point(287, 11);
			this.listView_SelList.Name = "listView_SelList";
			this.listView_SelList.ShowItemToolTips = true;
			this.listView_SelList.Size = new Size(230, 258);
			this.listView_SelList.SmallImageList = this.imageList3;
			this.listView_SelList.TabIndex = 0;
			this.listView_SelList.UseCompatibleStateImageBehavior = false;
			this.listView_SelList.View = View.Details;
			this.columnHeader5.Width = 200;
			this.listView_UnSelList.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader6
			});
			this.listView_UnSelList.FullRowSelect = true;
			listViewGroup2.Header = "未选择项";
			listViewGroup2.Name = "listViewGroup1";
			this.listView_UnSelList.Groups.AddRange(new ListViewGroup[]
			{
				listViewGroup2
			});
			this.listView_UnSelList.HeaderStyle = ColumnHeaderStyle.None;
			this.listView_UnSelList.Location = new Point(7, 11);
			this.listView_UnSelList.Name = "listView_UnSelList";
			this.listView_UnSelList.ShowItemToolTips = true;
			this.listView_UnSelList.Size = new Size(230, 258);
			this.listView_UnSelList.SmallImageList = this.imageList3;
			this.listView_UnSelList.TabIndex = 0;
			this.listView_UnSelList.UseCompatibleStateImageBehavior = false;
			this.listView_UnSelList.View = View.Details;
			this.columnHeader6.Width = 200;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.listView_Info);
			base.Controls.Add(this.panel_Query);
			base.Controls.Add(this.panel_MutiSel);
			base.Margin = new Padding(0);
			this.Name = "UC_FormComboBox";
			base.Size = new Size(524, 606);
			base.SizeChanged += new EventHandler(this.UC_FormComboBox_SizeChanged);
			this.panel_Query.ResumeLayout(false);
			this.panel_Query.PerformLayout();
			((ISupportInitialize)this.pictureBox1).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel_MutiSel.ResumeLayout(false);
			this.panel_MutiSel.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
