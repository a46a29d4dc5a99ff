using System;
using System.Data;
using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// 从未显示的字段（MRXS不为'1'）中勾选要显示的字段，确定后置MRXS='1'
    /// </summary>
    public class SelAddUnSelFieldForm : Form
    {
        private ListView listView_Field;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btn_OK;
        private Button btn_Cancel;

        public SelAddUnSelFieldForm(DataTable dtField)
        {
            InitializeComponent();
            foreach (DataRow dr in dtField.Select("MRXS<>'1' or MRXS is null", "XH"))
            {
                ListViewItem item = new ListViewItem(dr["ZDDM"].ToString());
                item.SubItems.Add(dr["MC"].ToString());
                item.Tag = dr;
                listView_Field.Items.Add(item);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView_Field.CheckedItems)
                ((DataRow)item.Tag)["MRXS"] = "1";
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.listView_Field = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView_Field
            // 
            this.listView_Field.CheckBoxes = true;
            this.listView_Field.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.listView_Field.FullRowSelect = true;
            this.listView_Field.Location = new System.Drawing.Point(12, 12);
            this.listView_Field.Name = "listView_Field";
            this.listView_Field.Size = new System.Drawing.Size(360, 300);
            this.listView_Field.TabIndex = 0;
            this.listView_Field.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "字段";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 180;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(216, 320);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(297, 320);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            // 
            // SelAddUnSelFieldForm
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 355);
            this.Controls.Add(this.listView_Field);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelAddUnSelFieldForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加显示字段";
            this.ResumeLayout(false);
        }
    }
}
