#region using

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

#endregion

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// SQL语句管理器的文件操作类：将SQL存储文件载入curSet（SQLList、ParameList、NormalInfo），
    /// 并将其内容显示到父窗体的列表及状态栏中。文件格式与OPSQLFile相同。
    /// </summary>
    public class OPSQL
    {
        #region 属性

        /// <summary>
        /// 当前SQL存储文件的全部数据（SQLList、ParameList、NormalInfo）
        /// </summary>
        public System.Data.DataSet curSet;

        private SQLManageForm parentForm;

        private string sqlFilePath;

        private const string sqlTableName = "SQLList";

        /// <summary>
        /// SQLList表的全部列，依次为标识、名称、各数据库语句、通用语句、加密标志及修改时间
        /// </summary>
        private static readonly string[] sqlColumns = new string[] {
            "ID", "Name", "Oracle", "SQLServer", "Access", "SQLite", "MySQL", "Industrial", "Normal", "EnCrypt", "UpdateTime" };

        /// <summary>
        /// 存放SQL语句的列及其在“说明”中显示的名称
        /// </summary>
        private static readonly string[,] sqlTextColumns = new string[,] {
            { "Normal", "通用" }, { "Oracle", "Oracle" }, { "SQLServer", "SQLServer" }, { "Access", "Access" },
            { "SQLite", "SQLite" }, { "MySQL", "MySQL" }, { "Industrial", "Industrial" } };

        #endregion

        #region 方法

        /// <summary>
        /// OPSQL构造函数，载入文件并填充父窗体列表
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        /// <param name="SQLFilePath">SQL存储文件路径，文件不存在时新建</param>
        public OPSQL(SQLManageForm parentForm, string SQLFilePath)
        {
            curSet = new System.Data.DataSet();
            this.parentForm = parentForm;
            // The command-line path is joined with a leading space (SQLManageForm(string[])).
            sqlFilePath = (SQLFilePath ?? "").Trim();
            Init();
            FillListView();
        }

        /// <summary>
        /// 载入SQL存储文件；文件不存在时在内存中新建空表，保存时才写文件
        /// </summary>
        private void Init()
        {
            // A missing or empty file starts a new library.
            if (File.Exists(sqlFilePath) && new FileInfo(sqlFilePath).Length > 0)
            {
                // Same reading as OPSQLFile: encoding detection (UTF-8 or the system code page),
                // a stray leading '?' dropped, schema optional.
                string XMLStr = new OPSQLFile().FileToStr(sqlFilePath);
                if (XMLStr.StartsWith("?"))
                {
                    XMLStr = XMLStr.Substring(1);
                }
                DataSet tempSet = OPSQLFile.XMLStrToDataSet(XMLStr);
                if (tempSet == null)
                {
                    throw new Exception("载入文件失败，文件不是有效的SQL存储文件：\n" + sqlFilePath);
                }
                curSet = tempSet;
            }

            CheckSQLTable();
            CheckNormalInfoTable();
            // Loading and upgrading are not user edits, so the closing check starts clean.
            curSet.AcceptChanges();
        }

        /// <summary>
        /// 检查SQLList表，缺少时新建；旧文件的SQLAnyWhere列升级为SQLite，缺少的列补齐
        /// </summary>
        private void CheckSQLTable()
        {
            if (!curSet.Tables.Contains(sqlTableName))
            {
                curSet.Tables.Add(sqlTableName);
            }
            DataTable table = curSet.Tables[sqlTableName];
            if (!table.Columns.Contains("SQLite") && table.Columns.Contains("SQLAnyWhere"))
            {
                table.Columns["SQLAnyWhere"].ColumnName = "SQLite";
            }
            foreach (string columnName in sqlColumns)
            {
                if (!table.Columns.Contains(columnName))
                {
                    table.Columns.Add(columnName, typeof(System.String));
                }
            }
        }

        /// <summary>
        /// 检查NormalInfo表，缺少时新建（参数配置窗体读取其中的LastUpdateTime）
        /// </summary>
        private void CheckNormalInfoTable()
        {
            if (curSet.Tables.Contains("NormalInfo")) return;
            System.Data.DataTable table = new System.Data.DataTable("NormalInfo");
            table.Columns.Add(new DataColumn("ItemName", typeof(string)));
            table.Columns.Add(new DataColumn("Value", typeof(string)));
            curSet.Tables.Add(table);
        }

        /// <summary>
        /// 设置NormalInfo表中的项目值，项目不存在时添加
        /// </summary>
        private void SetNormalInfoTableItem(string ItemName, string ItemValue)
        {
            string FilterStr = "ItemName='" + EscapeQuote(ItemName) + "'";
            DataRow[] rows = curSet.Tables["NormalInfo"].Select(FilterStr);
            if (rows.Length == 0)
            {
                DataRow tempRow = curSet.Tables["NormalInfo"].NewRow();
                tempRow["ItemName"] = ItemName;
                tempRow["Value"] = ItemValue;
                curSet.Tables["NormalInfo"].Rows.Add(tempRow);
            }
            else
            {
                rows[0]["Value"] = ItemValue;
            }
        }

        /// <summary>
        /// 填充全部SQL语句至父窗体列表
        /// </summary>
        public void FillListView()
        {
            parentForm.listView_SQLInfo.BeginUpdate();
            parentForm.listView_SQLInfo.Items.Clear();
            foreach (DataRow curRow in curSet.Tables[sqlTableName].Rows)
            {
                // Deleted rows stay in the table until saved; reading them would throw.
                if (curRow.RowState == DataRowState.Deleted) continue;
                AddListItem(curRow);
            }
            parentForm.listView_SQLInfo.EndUpdate();
            parentForm.toolStripStatusLabel1.Text = "共有SQL语句" + parentForm.listView_SQLInfo.Items.Count.ToString() + "条";
        }

        /// <summary>
        /// 按标识名称过滤填充父窗体列表
        /// </summary>
        /// <param name="Name">标识名称中包含的文字，空串时显示全部</param>
        public void FillListView(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                FillListView();
                return;
            }
            parentForm.listView_SQLInfo.BeginUpdate();
            parentForm.listView_SQLInfo.Items.Clear();
            // Select leaves out deleted rows; the text is escaped to match literally.
            string FilterStr = "Name like '%" + EscapeLikeValue(Name) + "%'";
            foreach (DataRow curRow in curSet.Tables[sqlTableName].Select(FilterStr))
            {
                AddListItem(curRow);
            }
            parentForm.listView_SQLInfo.EndUpdate();
            parentForm.toolStripStatusLabel1.Text = "检索到SQL语句" + parentForm.listView_SQLInfo.Items.Count.ToString() + "条";
        }

        /// <summary>
        /// 添加指定的一条SQL语句至父窗体列表（不清空原有项目）
        /// </summary>
        /// <param name="curRow">SQLList中的数据行</param>
        public void FillListView(DataRow curRow)
        {
            if (curRow == null || curRow.RowState == DataRowState.Deleted) return;
            AddListItem(curRow);
            parentForm.toolStripStatusLabel1.Text = "检索到SQL语句" + parentForm.listView_SQLInfo.Items.Count.ToString() + "条";
        }

        /// <summary>
        /// 按列表的列（序号、标识名称、说明、修改时间）添加一项，Tag为行ID
        /// </summary>
        private void AddListItem(DataRow curRow)
        {
            System.Windows.Forms.ListViewItem tempItem = new System.Windows.Forms.ListViewItem();
            tempItem.Text = (parentForm.listView_SQLInfo.Items.Count + 1).ToString();
            tempItem.SubItems.Add(curRow["Name"].ToString());
            tempItem.SubItems.Add(GetRowRemark(curRow));
            tempItem.SubItems.Add(curRow["UpdateTime"].ToString());
            tempItem.Tag = curRow["ID"].ToString();
            // Image 3 (Lock) marks encrypted entries, 4 (tree node) plain ones.
            tempItem.ImageIndex = curRow["EnCrypt"].ToString() == "1" ? 3 : 4;
            parentForm.listView_SQLInfo.Items.Add(tempItem);
        }

        /// <summary>
        /// 说明：列出已填写语句的数据库类型及加密状态
        /// </summary>
        private static string GetRowRemark(DataRow curRow)
        {
            string result = "";
            for (int i = 0; i < sqlTextColumns.GetLength(0); i++)
            {
                if (curRow[sqlTextColumns[i, 0]].ToString().Trim() == "") continue;
                result += (result == "" ? "" : "、") + sqlTextColumns[i, 1];
            }
            if (result == "")
            {
                result = "无语句";
            }
            if (curRow["EnCrypt"].ToString() == "1")
            {
                result += "（加密）";
            }
            return result;
        }

        /// <summary>
        /// 通过ID查找SQLList中的数据行
        /// </summary>
        private DataRow FindRow(string ID)
        {
            // Compared as text, so an ID column typed Guid (file with schema) also matches.
            foreach (DataRow curRow in curSet.Tables[sqlTableName].Rows)
            {
                if (curRow.RowState == DataRowState.Deleted) continue;
                if (curRow["ID"].ToString() == ID) return curRow;
            }
            return null;
        }

        private static string EscapeQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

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

        #region SQL语句数据修改

        /// <summary>
        /// 获取一条新的SQL语句数据行（已分配ID，尚未加入SQLList）
        /// </summary>
        /// <returns>新数据行</returns>
        public DataRow GetNewDataRow()
        {
            DataRow newRow = curSet.Tables[sqlTableName].NewRow();
            newRow["ID"] = Guid.NewGuid();
            return newRow;
        }

        /// <summary>
        /// 通过ID获取需要编辑的SQL语句数据行
        /// </summary>
        /// <param name="ID">SQL语句ID（列表项目的Tag）</param>
        /// <returns>数据行，不存在时返回null</returns>
        public DataRow GetCurEditRow(string ID)
        {
            return FindRow(ID);
        }

        /// <summary>
        /// 通过ID删除SQL语句数据行（保存时才从文件中移除）
        /// </summary>
        /// <param name="ID">SQL语句ID（列表项目的Tag）</param>
        public void DelSpecRow(string ID)
        {
            DataRow curRow = FindRow(ID);
            if (curRow == null)
            {
                System.Windows.Forms.MessageBox.Show("获取数据出现不该有错误！");
                return;
            }
            curRow.Delete();
        }

        /// <summary>
        /// 保存SQL存储文件
        /// </summary>
        public void SaveDataSet()
        {
            SetNormalInfoTableItem("LastUpdateTime", System.DateTime.Now.ToString());
            // A missing or empty file starts a new library.
            if (File.Exists(sqlFilePath) && new FileInfo(sqlFilePath).Length > 0)
            {
                File.Delete(sqlFilePath);
            }
            // The schema is written with the data, as OPSQLFile.SaveFile does.
            curSet.WriteXml(sqlFilePath, XmlWriteMode.WriteSchema);
            // Saved state is the new baseline for the unsaved-changes check on closing.
            curSet.AcceptChanges();
        }

        #endregion
    }
}
