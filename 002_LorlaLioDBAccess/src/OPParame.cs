/*
 * Keeps an editable list of SQL parameters (name, kind, default value, remark) in a DataSet and
 * shows it in the list view of a ParameConfigForm. It works in one of two ways. It can load an XML
 * config file, or build an empty parameter table plus a NormalInfo name/value table when that file
 * is absent. Or it can work directly on a DataSet and table name supplied by the caller. The form
 * drives it: FillListView redraws the list after each change, the row methods add, fetch and
 * delete rows by parameter name, and Save stamps LastUpdateTime into NormalInfo and rewrites the
 * file with its schema.
 */
#region using

using System;
using System.Windows.Forms;
using System.Data;

#endregion

namespace LorlaLio.DBAccess
{
    public class OPParame
    {
        #region 方法

        /// <summary>
        /// Holds the parameter table and, in file mode, the NormalInfo table; in DataSet mode it is
        /// the caller's own DataSet, so edits land there directly.
        /// </summary>
        public System.Data.DataSet curSet;

        /// <summary>
        /// Form whose list view, toolbar and status label this class writes to; its controls must
        /// already exist before any method here runs.
        /// </summary>
        private ParameConfigForm parentForm;

        /// <summary>
        /// Path read by Init and rewritten by Save; only the file-path constructor sets it.
        /// </summary>
        private string configFilePath;

        /// <summary>
        /// Name of the parameter table, ParameList unless the DataSet constructor is given another
        /// name.
        /// </summary>
        private string parameTableName;

        /// <summary>
        /// OPParame构造函数
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        /// <param name="ParameConfigFilePath">SQL参数配置文件</param>
        public OPParame(ParameConfigForm parentForm, string ParameConfigFilePath)
        {
            curSet = new System.Data.DataSet();


            parameTableName = "ParameList";
            this.parentForm = parentForm;
            configFilePath = ParameConfigFilePath;
            // Called last because Init reads configFilePath and writes to parentForm.tool_Title,
            // both assigned just above.
            Init();
        }

        /// <summary>
        /// OPParame构造函数
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        /// <param name="curSet">显示指定的数据集数据列</param>
        /// <param name="TableName">参数所在的数据表名</param>
        public OPParame(ParameConfigForm parentForm, System.Data.DataSet curSet, string TableName)
        {
            this.curSet = new System.Data.DataSet();
            parameTableName = "ParameList";
            this.parentForm = parentForm;

            // Replaces the fresh DataSet made above, so edits go into the caller's DataSet; no
            // file is read in this constructor.
            this.curSet = curSet;
            parameTableName = TableName;


            // An empty table name falls back to ParameList, e.g. new OPParame(form, ds, "") works
            // on ds.Tables["ParameList"].
            if (TableName == "")
            {
                parameTableName = "ParameList";
            }
        }

        /// <summary>
        /// With no file, both tables are built in memory and a new-configuration notice is shown;
        /// the file itself only appears once Save runs. With a file, ReadXml merges its tables into
        /// curSet and the stored LastUpdateTime, if any, is shown in the status label.
        /// </summary>
        public void Init()
        {
            if (!System.IO.File.Exists(configFilePath))
            {
                CreateParameTable();
                CreateNormalInfoTable();

                parentForm.tool_Title.Text = "新建配置";
            }
            else
            {
                curSet.ReadXml(configFilePath);
                string LastUpdateTime = GetNormalInfoTableItem("LastUpdateTime");
                // GetNormalInfoTableItem returns an empty string for a missing item, so a file
                // without a timestamp leaves the title unchanged.
                if (LastUpdateTime != "")
                {
                    parentForm.tool_Title.Text = "配置文件上次修改时间：" + LastUpdateTime;
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the parameter table, numbering shown rows from 1 and
        /// storing each parameter name in Tag, which the form's edit and delete handlers use to
        /// find the row again.
        /// </summary>
        public void FillListView()
        {
            // Without the table there is nothing to edit, so the toolbar is disabled until a later
            // call finds the table and re-enables it.
            if (!curSet.Tables.Contains(parameTableName))
            {
                System.Windows.Forms.MessageBox.Show("尚未构建自带参数信息，在您保存之后，会自动创建！");
                parentForm.toolStrip_Main.Enabled = false;
                return;
            }

            if (!parentForm.toolStrip_Main.Enabled)
            {
                parentForm.toolStrip_Main.Enabled = true;
            }

            // BeginUpdate and EndUpdate suspend repainting while the list is cleared and refilled.
            parentForm.listView_ParameInfo.BeginUpdate();
            parentForm.listView_ParameInfo.Items.Clear();

            int i = 0;
            foreach (DataRow curRow in curSet.Tables[parameTableName].Rows)
            {
                // Rows removed by DelSelRow stay in the table marked Deleted and their fields
                // cannot be read, so they are skipped and take no number.
                if (curRow.RowState == DataRowState.Deleted) continue;
                // Every item goes into the list view's first group; the form defines exactly one.
                System.Windows.Forms.ListViewItem tempItem = new System.Windows.Forms.ListViewItem(parentForm.listView_ParameInfo.Groups[0]);
                tempItem.Text = (++i).ToString();
                tempItem.SubItems.Add(curRow["Name"].ToString());
                tempItem.SubItems.Add(curRow["Kind"].ToString());
                tempItem.SubItems.Add(curRow["DefaultValue"].ToString());
                tempItem.SubItems.Add(curRow["Remark"].ToString());
                tempItem.Tag = curRow["Name"].ToString();
                tempItem.ImageIndex = 4;

                parentForm.listView_ParameInfo.Items.Add(tempItem);
            }
            parentForm.listView_ParameInfo.EndUpdate();
        }

        /// <summary>
        /// Shows only rows whose Name contains the given text. Select with just a filter returns
        /// current rows, so deleted rows are left out without a RowState check.
        /// </summary>
        public void FillListView(string Name)
        {
            //构筑过滤条件
            parentForm.listView_ParameInfo.BeginUpdate();
            parentForm.listView_ParameInfo.Items.Clear();

            int i = 0;
            // The search text is escaped so wildcards and quotes match literally: 50% gives the
            // filter Name like '%50[%]%'.
            string FilterStr = "Name like '%" + EscapeLikeValue(Name) + "%'";
            DataRow[] rows = curSet.Tables[parameTableName].Select(FilterStr);
            foreach (DataRow curRow in rows)
            {
                System.Windows.Forms.ListViewItem tempItem = new System.Windows.Forms.ListViewItem(parentForm.listView_ParameInfo.Groups[0]);
                tempItem.Text = (++i).ToString();
                tempItem.SubItems.Add(curRow["Name"].ToString());
                tempItem.SubItems.Add(curRow["Kind"].ToString());
                tempItem.SubItems.Add(curRow["DefaultValue"].ToString());
                tempItem.Tag = curRow["Name"].ToString();
                tempItem.SubItems.Add(curRow["Remark"].ToString());
                tempItem.ImageIndex = 4;


                parentForm.listView_ParameInfo.Items.Add(tempItem);
            }

            parentForm.listView_ParameInfo.EndUpdate();
        }

        /// <summary>
        /// Name is the primary key, so adding a second row with the same name fails in Rows.Add;
        /// SaveNewAddRow catches that and reports it.
        /// </summary>
        private void CreateParameTable()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(new DataColumn("Name", typeof(string)));
            table.Columns.Add(new DataColumn("Kind", typeof(string)));
            table.Columns.Add(new DataColumn("DefaultValue", typeof(string)));
            table.Columns.Add(new DataColumn("Remark", typeof(string)));


            // Named before it is added so FillListView and the row methods can find it through
            // parameTableName.
            table.TableName = parameTableName;


            table.PrimaryKey = new DataColumn[1] { table.Columns["Name"] };


            curSet.Tables.Add(table);
        }

        /// <summary>
        /// Holds name/value pairs about the file itself; the table must be in curSet before
        /// SetNormalInfoTableItem runs, since that method looks it up by name.
        /// </summary>
        private void CreateNormalInfoTable()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add(new DataColumn("ItemName", typeof(string)));
            table.Columns.Add(new DataColumn("Value", typeof(string)));
            table.TableName = "NormalInfo";
            curSet.Tables.Add(table);


            SetNormalInfoTableItem("ConfigFileType", "SQLParame");
        }

        /// <summary>
        /// Inserts a row when ItemName is absent, otherwise overwrites the Value of the first
        /// matching row; returns true in every case.
        /// </summary>
        public bool SetNormalInfoTableItem(string ItemName, string ItemValue)
        {
            // Quotes inside the name are doubled so the filter stays valid, e.g. it's gives
            // ItemName='it''s'.
            string FilterStr = "ItemName='" + EscapeQuote(ItemName) + "'";
            DataRow[] rows = curSet.Tables["NormalInfo"].Select(FilterStr);
            if (rows.Length == 0)
            {
                DataRow tempRow = curSet.Tables["NormalInfo"].NewRow();
                tempRow["ItemName"] = ItemName;
                tempRow["Value"] = ItemValue;
                curSet.Tables["NormalInfo"].Rows.Add(tempRow);
                tempRow = null;
            }
            else
            {
                rows[0]["Value"] = ItemValue;
            }
            return true;
        }

        /// <summary>
        /// Returns the Value of the first row with that ItemName, or an empty string when there is
        /// none, so a missing item and an empty value look the same to callers.
        /// </summary>
        public string GetNormalInfoTableItem(string ItemName)
        {
            string FilterStr = "ItemName='" + EscapeQuote(ItemName) + "'";
            string result = "";
            DataRow[] rows = curSet.Tables["NormalInfo"].Select(FilterStr);
            if (rows.Length == 0)
            {
                result = "";
            }
            else
            {
                result = rows[0]["Value"].ToString();
            }
            return result;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal in a DataTable filter; null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes text for a LIKE pattern: *, %, [ and ] are wrapped in brackets so they match
        /// themselves, and quotes are doubled, e.g. a[1]'s becomes a[[]1[]]''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null) return value;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') builder.Append('[').Append(c).Append(']');
                else if (c == '\'') builder.Append("''");
                else builder.Append(c);
            }
            return builder.ToString();
        }
        #endregion

        #region 自带表数据修改类

        /// <summary>
        /// 获取一条新数据
        /// </summary>
        /// <returns>返回一条新数据DataRow</returns>
        public DataRow GetNewRow()
        {
            // Returns a detached row with the table's columns; it is not in the table until
            // SaveNewAddRow adds it.
            return curSet.Tables[parameTableName].NewRow();
        }

        /// <summary>
        /// 添加一条新数据
        /// </summary>
        /// <param name="curRow">需要添加的数据DataRow</param>
        public void SaveNewAddRow(DataRow curRow)
        {
            // A duplicate or empty Name breaks the primary key and throws; the error is shown and
            // the row stays out of the table.
            try
            {
                curSet.Tables[parameTableName].Rows.Add(curRow);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("插入数据出错误：\n" + ex.Message);
            }
        }

        /// <summary>
        /// 通过参数名称获取原有数据行
        /// </summary>
        /// <param name="ParameName">需要获取原始数据行的SQL参数名称</param>
        /// <returns>返回从SQL参数配置文件中获取的数据DataRow</returns>
        public DataRow GetCurSelRow(string ParameName)
        {
            // Looks up by the primary-key column; a deleted row is not found, since Select returns
            // current rows only.
            string FilterStr = "Name='" + EscapeQuote(ParameName) + "'";

            DataRow[] rows = curSet.Tables[parameTableName].Select(FilterStr);
            if (rows.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("获取数据出现不该有错误！");
                // Callers receive null after the message and must handle a missing row.
                return null;
            }

            return rows[0];
        }

        /// <summary>
        /// 通过参数名称删除原有数据行
        /// </summary>
        /// <param name="ParameName">需要删除数据行的SQL参数名称</param>
        public void DelSelRow(string ParameName)
        {
            string FilterStr = "Name='" + EscapeQuote(ParameName) + "'";

            DataRow[] rows = curSet.Tables[parameTableName].Select(FilterStr);
            if (rows.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("获取数据出现不该有错误！");
                return;
            }
            // Delete only marks the row, so it drops out of Select and FillListView; the change
            // reaches the file only through Save.
            rows[0].Delete();
        }

        /// <summary>
        /// 保存SQL参数
        /// </summary>
        public void Save()
        {
            // The old file is removed and the whole DataSet rewritten; the timestamp is stored
            // first so it is part of the saved data and Init can show it on the next load.
            if (System.IO.File.Exists(configFilePath))
            {
                System.IO.File.Delete(configFilePath);
            }
            SetNormalInfoTableItem("LastUpdateTime", System.DateTime.Now.ToString());
            // WriteSchema stores the table definitions with the data, so ReadXml can restore the
            // columns on the next load.
            curSet.WriteXml(configFilePath, XmlWriteMode.WriteSchema);
        }
        #endregion
    }

}
