/*
 * Shows the field rows of one table from dt_Field as a checkable list and returns the checked rows
 * as a new DataTable. Assigning TableName rebuilds the list, so dt_Field must already be filled,
 * with BM, MC and ZDDM columns, before the name is set.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace TeldeZa
{
    /// <summary>
    /// 显示表字段列表，并带用户选择
    /// </summary>
    public partial class UC_FiledList : UserControl
    {
        public DataTable dt_Field = new DataTable();    //显示表对应字段信息

        string m_TableName = "";

        public string TableName
        {
            get { return m_TableName; }
            set { m_TableName = value; Filllist(); }
        }

        /// <summary>
        /// 获取用户选择的字段内容
        /// </summary>
        public DataTable dt_UserSelFile
        {
            get { return GetUserSelDataTable(); }
        }

        public UC_FiledList()
        {
            InitializeComponent();
        }

        
        void Filllist()
        {
            if (string.IsNullOrEmpty(m_TableName))
            {
                listView_Field.Items.Clear();
                return;

            }

            listView_Field.BeginUpdate();
            listView_Field.Items.Clear();

            // Single quotes are doubled so the name can sit inside the Select filter literal; e.g.
            // O'K becomes BM='O''K'.
            string whStr = "BM='"+m_TableName.Replace("'", "''")+"'";

            DataRow[] drs = dt_Field.Select(whStr, "MC");

            int Lsh = 0;
            foreach (DataRow dr in drs)
            {
                ListViewItem litem;

                litem = new ListViewItem();
                // Items are numbered from 1 in MC order, and Tag keeps the source DataRow for
                // GetUserSelDataTable.
                litem.Text = (++Lsh).ToString();
                litem.ImageIndex = 0;

                litem.SubItems.Add(dr["ZDDM"].ToString());
                litem.SubItems.Add(dr["MC"].ToString());

                litem.Tag = dr;
                listView_Field.Items.Add(litem);

            }
            listView_Field.EndUpdate();

        }


        DataTable GetUserSelDataTable()
        {
            // Clone copies only the columns, so with nothing checked the result is an empty table
            // with dt_Field's schema; it is rebuilt on every read of dt_UserSelFile.
            DataTable dt = dt_Field.Clone();
            foreach (ListViewItem lt in listView_Field.Items)
            {
                if (!lt.Checked)
                {
                    continue;
                }
                DataRow dr = (DataRow)lt.Tag;

                dt.ImportRow(dr);
            }
            return dt;

        }

        //点击全选
        private void tool_SelAll_Click(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate suspend repainting while every item's check box is
            // changed.
            listView_Field.BeginUpdate();
            foreach (ListViewItem lt in listView_Field.Items)
            {               
                lt.Checked = true;

            }
            listView_Field.EndUpdate();
        }
        //点击全清
        private void tool_ClearAll_Click(object sender, EventArgs e)
        {
            listView_Field.BeginUpdate();
            foreach (ListViewItem lt in listView_Field.Items)
            {
                lt.Checked = false;

            }
            listView_Field.EndUpdate();
        }

        

    }
}
