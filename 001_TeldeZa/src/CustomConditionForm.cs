//创建于 2018-10-8 通用的自定义查询条件界面

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using LorlaLio.DBAccess;

/// <summary>
/// 通用的自定义查询条件界面
/// </summary>
namespace TeldeZa
{
    /// <summary>
    /// Dialog for building query conditions row by row. Each row is a UC_Condition placed in
    /// LayoutPanel_Conditon and tracked in UC_Conditon_List. After the dialog closes, the caller
    /// reads the rows back in one of three forms: a SQL where-fragment, a saved config string, or a
    /// list of ConditionItem copies.
    /// </summary>
    public class CustomConditionForm : Form
    {

        /// <summary>
        /// Field definitions supplied by the caller. GetConditionItem casts every entry to
        /// ConditionItem, and the same list is handed to each new row.
        /// </summary>
        private ArrayList myFieldList = null;//字段名列表
        /// <summary>
        /// Rows in display order, kept in step with the panel by the add and remove handlers. Index
        /// 0 is treated as the first condition, so its logic combo is hidden.
        /// </summary>
        private ArrayList UC_Conditon_List = new ArrayList();
        /// <summary>
        /// May be null. When it is, GetSQLConditonStr formats dates in the SQL Server style.
        /// </summary>
        private LorlaLio.DBAccess.DBAccess curOPDB = null;
        /// <summary>
        /// Passed to each UC_Condition constructor when the row is created. Set it before adding
        /// rows or calling InitUI, because existing rows keep the value they were built with.
        /// </summary>
        public bool UseVarConfig = false;

        public CustomConditionForm(ArrayList curFiledList, LorlaLio.DBAccess.DBAccess opDB)
        {
            InitializeComponent();

            myFieldList = curFiledList;
            curOPDB = opDB;
            errStrip.Visible = false;
        }

        /// <summary>
        /// Write-only switch. True hides the add button and shows the red error label; false does
        /// the reverse. The constructor already hides the label, so only true changes the initial
        /// state.
        /// </summary>
        public bool NoTable
        {
            set
            {
                if (value)
                {
                    tool_AddCondition.Visible = false;
                    errStrip.Visible = true;
                }
                else
                {
                    tool_AddCondition.Visible = true;
                    errStrip.Visible = false;
                }
            }
        }

        /// <summary>
        /// Each new row gets a fresh GUID as its ControlID, which is how removeControlEvent finds
        /// it later. Re-marking the first row afterwards only matters when this is the first row
        /// added.
        /// </summary>
        private void tool_AddCondition_Click(object sender, EventArgs e)
        {
            UC_Condition uc_condition = new UC_Condition(myFieldList, UseVarConfig);
            uc_condition.ControlID = MyMethod.GetGUID();
            this.LayoutPanel_Conditon.Controls.Add(uc_condition);
            uc_condition.DelEvent += new UC_Condition.DelConditionEventHandler(removeControlEvent);
            UC_Conditon_List.Add(uc_condition);

            //第一个条件必须设置为隐藏 运算符选择部分
            ResetChangeEnvet();
        }
        /// <summary>
        /// Removes only the first row whose ControlID matches; if none matches, nothing changes.
        /// The row is hidden and disposed, then ResetChangeEnvet re-marks whichever row is now at
        /// index 0, so deleting the first row hides the logic combo of the next one.
        /// </summary>
        private void removeControlEvent(Object sender, DelConditionEventArgs e)
        {
            string ss = e.ConditionID;
            for (int i = 0; i < UC_Conditon_List.Count; i++)
            {
                UC_Condition uc_condition = (UC_Condition)UC_Conditon_List[i];
                if (uc_condition.ControlID == e.ConditionID)
                {
                    UC_Conditon_List.RemoveAt(i);
                    uc_condition.Visible = false;
                    uc_condition.Dispose();
                    break;
                }
            }
            //第一个条件必须设置为隐藏 运算符选择部分
            ResetChangeEnvet();
        }

        /// <summary>
        /// Empty list returns at once. Only row 0 is touched, because the first condition has no
        /// preceding condition to join with.
        /// </summary>
        private void ResetChangeEnvet()
        {
            if (UC_Conditon_List.Count == 0) return;
            UC_Condition ucf = (UC_Condition)UC_Conditon_List[0];
            ucf.combo_LG.Visible = false;
            ucf.FirstCondition = true;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a SQL string literal, e.g. it's
        /// becomes it''s. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string text)
        {
            if (text == null) return text;
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Text that parses as an invariant-culture float is emitted bare, e.g. "12.5" or "1e3".
        /// Anything else is quoted and escaped instead, so "12,5" becomes '12,5'.
        /// </summary>
        private static string FormatSqlNumber(string text)
        {
            double value;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return text;
            }
            return "'" + EscapeSqlText(text) + "'";
        }

        /// <summary>
        /// Only "or", trimmed and case-insensitive, yields or. Anything else, including null or
        /// empty, yields and, so no other text reaches the SQL as a connector.
        /// </summary>
        private static string FormatSqlLogic(string text)
        {
            string lg = (text ?? "").Trim();
            if (string.Equals(lg, "or", StringComparison.OrdinalIgnoreCase)) return "or";
            return "and";
        }

        /// <summary>
        /// Returns the conditions without the WHERE keyword, or "" if no row qualifies. A row is
        /// skipped if its field text or CurSelFieldName is empty. The connector comes from the
        /// row's own logic combo and is added only when something is already built, so a skipped
        /// first row leaves no leading and/or. Example: rows (A, =, x) and (B, &gt;, 5, or), with B
        /// numeric, give "A = 'x' or B &gt; 5".
        /// </summary>
        public string GetSQLConditonStr()
        {
            string retStr = "";
            string curFieldText = "";
            for (int i = 0; i < UC_Conditon_List.Count; i++)
            {
                UC_Condition uc_condition = (UC_Condition)UC_Conditon_List[i];
                curFieldText = uc_condition.combo_Fields.Text;

                if (string.IsNullOrEmpty(curFieldText))
                {                   
                    continue;
                }

                //2019-11-29 修改 图号 使用常规条件  数控物料编码条件使用复杂条件 CurSelFieldName
                if (string.IsNullOrEmpty(uc_condition.CurSelFieldName))
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(retStr))
                {
                    retStr = retStr + " " + FormatSqlLogic(uc_condition.combo_LG.Text) + " ";
                }
                retStr = retStr + uc_condition.CurSelFieldName;


                //is not null 运算符需要加特殊处理 2018--10--12
                if (uc_condition.combo_YSF.Text == "is null")
                {
                    retStr = retStr + " is null";
                }
                else if (uc_condition.combo_YSF.Text == "not null")
                {
                    retStr = retStr + " is not null";

                }
                else if (string.IsNullOrEmpty(uc_condition.curEditControl.Text))  //如果编辑框没有任何输入 则进行特殊处理
                {
                    switch (uc_condition.curSelItem.curEditType)
                    {
                        case ConditionEditType.String:
                            retStr = retStr + "=''";
                            break;
                        case ConditionEditType.Number:
                            retStr = retStr + " is null";
                            break;
                        case ConditionEditType.Date:
                            retStr = retStr + " is null";
                            break;
                        case ConditionEditType.NY:
                            retStr = retStr + "=''";
                            break;
                        default:
                            retStr = retStr + "=''";
                            break;
                    }
                }
                else //常规处理
                {
                    // The operator text is inserted verbatim between spaces, e.g. ">=" gives "A >=
                    // ".
                    retStr = retStr + " " + uc_condition.combo_YSF.Text + " ";
                    switch (uc_condition.curSelItem.curEditType)
                    {
                        case ConditionEditType.String:
                            retStr = retStr + "'" + EscapeSqlText(uc_condition.curEditControl.Text) + "'";
                            break;
                        case ConditionEditType.Number:
                            retStr = retStr + FormatSqlNumber(uc_condition.curEditControl.Text);
                            break;
                        case ConditionEditType.Date:
                            //只有报错为 to_date('2016-06-09','yyyy-mm-dd') 
                            DBKind dbkind = DBKind.SQLServer;
                            if (curOPDB != null)
                            {
                                dbkind = curOPDB.curDBKind;                           
                            }
                            //这里 这两个是一样的
                            if(dbkind == DBKind.Oracle)
                            {
                                // Oracle needs to_date with the mask yyyy-mm-dd, so the entered
                                // text must already be in that form, e.g. 2020-01-31.
                                retStr = retStr + " to_date('" + EscapeSqlText(uc_condition.curEditControl.Text) + "','yyyy-mm-dd')";
                            }
                            else if(dbkind == DBKind.SQLServer)
                            {
                                retStr = retStr + "'" + EscapeSqlText(uc_condition.curEditControl.Text) + "'";
                            }
                            else if(dbkind == DBKind.Access)
                            {
                                // Access delimits dates with #. Any # in the input is stripped
                                // rather than escaped.
                                retStr = retStr + "#" + uc_condition.curEditControl.Text.Replace("#", "") + "#";
                            }
                            else
                            {
                                retStr = retStr + "'" + EscapeSqlText(uc_condition.curEditControl.Text) + "'";
                            }

                            break;
                        case ConditionEditType.NY:
                            retStr = retStr + "'" + EscapeSqlText(uc_condition.curEditControl.Text) + "'";
                            break;
                        default:
                            retStr = retStr + "'" + EscapeSqlText(uc_condition.curEditControl.Text) + "'";
                            break;
                    }
                }
            }
            return retStr;
        }

        /// <summary>
        /// Writes each row as "field,operator,value,value2,logic", joined by ";", e.g.
        /// "A,=,x,,and;B,&gt;,5,,or". The value2 slot is empty when the row has no second edit
        /// control. Rows without an edit control are skipped. This is the format InitUI reads back,
        /// matching the first part against ConditionItem.Title.
        /// </summary>
        public string GetSaveStr()
        {
            string retStr = "";
            for (int i = 0; i < UC_Conditon_List.Count; i++)
            {
                UC_Condition uc_condition = (UC_Condition)UC_Conditon_List[i];
                if (uc_condition.curEditControl == null) continue;
                if (!string.IsNullOrEmpty(retStr))
                {
                    retStr = retStr + ";";
                }
                retStr = retStr + uc_condition.combo_Fields.Text + ",";
                retStr = retStr + uc_condition.combo_YSF.Text + ",";
                retStr = retStr + uc_condition.curEditControl.Text + ",";
                if (uc_condition.curEditControl2 != null)
                    retStr = retStr + uc_condition.curEditControl2.Text + ","; else retStr = retStr + ",";
                retStr = retStr + uc_condition.combo_LG.Text;
            }
            return retStr;
        }

        /// <summary>
        /// Each returned item is a copy of the row's selected field definition, overlaid with the
        /// row's current logic, operator and values. Rows with no field text are skipped. SelValue2
        /// stays "" unless the row has a second edit control.
        /// </summary>
        public List<ConditionItem> GetSelConditionItemList()
        {
            List<ConditionItem> retList = new List<ConditionItem>();
            for (int i = 0; i < UC_Conditon_List.Count; i++)
            {
                UC_Condition uc_condition = (UC_Condition)UC_Conditon_List[i];
                if (string.IsNullOrEmpty(uc_condition.combo_Fields.Text)) continue;
                ConditionItem selTmpItem = uc_condition.curSelItem.Copy();
                selTmpItem.LogicStr = uc_condition.combo_LG.Text;
                selTmpItem.YSFStr = uc_condition.combo_YSF.Text;
                selTmpItem.SelValue = uc_condition.curEditControl.Text;
                if (uc_condition.curEditControl2 != null)
                {
                    selTmpItem.SelValue2 = uc_condition.curEditControl2.Text;
                }
                retList.Add(selTmpItem);
            }
            return retList;
        }

        //根据字段查询条件定制参数来 自动初始化条件
        public void InitUI(string ConfigStr)
        {
            // Splits on ";" and then on ",", in the format GetSaveStr produces. Entries whose
            // first part matches no Title are skipped. A null ConfigStr throws before the loop.
            string[] tmpStrArr = ConfigStr.Split(';');
            string TmpColumnName = "";
            foreach (string tmpStr in tmpStrArr)
            {
                string[] propStrArr = tmpStr.Split(',');
                TmpColumnName = propStrArr[0];
                //判断当前字段是否存在
                ConditionItem tmpCI = GetConditionItem(TmpColumnName);
                if (tmpCI == null)
                {
                    continue;
                }

                // Any failure while filling a row is swallowed, e.g. an entry with fewer than five
                // parts. The row was already added to the panel and list, so it stays with
                // whatever was set before the failure.
                try
                {
                    UC_Condition uc_condition = new UC_Condition(myFieldList, UseVarConfig);
                    uc_condition.ControlID = MyMethod.GetGUID();
                    this.LayoutPanel_Conditon.Controls.Add(uc_condition);
                    uc_condition.DelEvent += new UC_Condition.DelConditionEventHandler(removeControlEvent);
                    UC_Conditon_List.Add(uc_condition);

                    uc_condition.combo_Fields.Text = TmpColumnName;
                    uc_condition.combo_YSF.Text = propStrArr[1];
                    uc_condition.curEditControl.Text = propStrArr[2];
                    if (uc_condition.curEditControl2 != null)
                    {
                        uc_condition.curEditControl2.Text = propStrArr[3];
                    }
                    uc_condition.combo_LG.Text = propStrArr[4];
                }
                catch (System.Exception ex)
                {
                    string aa = ex.Message;
                }

            }

            //第一个条件必须设置为隐藏 运算符选择部分
            ResetChangeEnvet();
        }

        //根据 字段遍历列表 找到匹配的列
        private ConditionItem GetConditionItem(string columName)
        {
            // Linear search by Title, where the first match wins; returns null if none matches.
            // Every list entry must be a ConditionItem, or the cast throws.
            ConditionItem retCI = null;
            ConditionItem tmpCI = null;
            for (int i = 0; i < myFieldList.Count; i++)
            {
                tmpCI = (ConditionItem)myFieldList[i];
                if (tmpCI.Title == columName)
                {
                    retCI = tmpCI;
                    break;
                }
            }
            return retCI;
        }

        #region 按钮单击事件

        /// <summary>
        /// OK handler. Rows with no field are ignored. The first row that has a field but no
        /// operator shows a message and returns, so the dialog stays open. Otherwise setting
        /// DialogResult closes the modal dialog with OK.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < UC_Conditon_List.Count; i++)
            {
                UC_Condition uc_condition = (UC_Condition)UC_Conditon_List[i];
                if (string.IsNullOrEmpty(uc_condition.combo_Fields.Text))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(uc_condition.combo_YSF.Text))
                {
                    MyMethod.ShowMessage(uc_condition.combo_Fields.Text + " 项运算符未选择，不能继续！");
                    return;
                }
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel handler. Setting DialogResult closes the modal dialog with Cancel.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion 按钮单击事件


        /// <summary>
        /// Disposes the designer component container and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout: the toolbar is at the top, and the one-line list view below it serves only as
        /// column titles. The flow panel fills the rest and receives the condition rows, while
        /// panelVar is docked on the right.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomConditionForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.LayoutPanel_Conditon = new System.Windows.Forms.FlowLayoutPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panelVar = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tool_AddCondition = new System.Windows.Forms.ToolStripButton();
            this.errStrip = new System.Windows.Forms.ToolStripLabel();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.ItemSize = new System.Drawing.Size(120, 20);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(951, 438);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.LayoutPanel_Conditon);
            this.tabPage1.Controls.Add(this.listView1);
            this.tabPage1.Controls.Add(this.panelVar);
            this.tabPage1.Controls.Add(this.toolStrip1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(943, 410);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "查询条件定制";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // LayoutPanel_Conditon
            // 
            this.LayoutPanel_Conditon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutPanel_Conditon.Location = new System.Drawing.Point(3, 56);
            this.LayoutPanel_Conditon.Name = "LayoutPanel_Conditon";
            this.LayoutPanel_Conditon.Size = new System.Drawing.Size(708, 351);
            this.LayoutPanel_Conditon.TabIndex = 4;
            // 
            // listView1
            // 
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView1.Location = new System.Drawing.Point(3, 28);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(708, 28);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "字段名称选择";
            this.columnHeader1.Width = 230;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "运算符号";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "参数值";
            this.columnHeader3.Width = 160;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "逻辑运算";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "去除";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader5.Width = 59;
            // 
            // panelVar
            // 
            this.panelVar.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelVar.Location = new System.Drawing.Point(711, 28);
            this.panelVar.Name = "panelVar";
            this.panelVar.Size = new System.Drawing.Size(229, 379);
            this.panelVar.TabIndex = 5;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_AddCondition,
            this.errStrip});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(937, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tool_AddCondition
            // 
            this.tool_AddCondition.Image = ((System.Drawing.Image)(resources.GetObject("tool_AddCondition.Image")));
            this.tool_AddCondition.ImageTransparentColor = System.Drawing.Color.White;
            this.tool_AddCondition.Name = "tool_AddCondition";
            this.tool_AddCondition.Size = new System.Drawing.Size(76, 22);
            this.tool_AddCondition.Text = "添加条件";
            this.tool_AddCondition.Click += new System.EventHandler(this.tool_AddCondition_Click);
            // 
            // errStrip
            // 
            this.errStrip.ForeColor = System.Drawing.Color.Red;
            this.errStrip.Name = "toolErrMsg";
            this.errStrip.Size = new System.Drawing.Size(212, 22);
            this.errStrip.Text = "无法获取表字段信息，无法添加条件！";
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(884, 452);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 2;
            this.button4.Text = "取消";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(803, 452);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "确定";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // CustomConditionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(975, 506);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomConditionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自定制查询条件";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tool_AddCondition;
        private System.Windows.Forms.FlowLayoutPanel LayoutPanel_Conditon;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        public System.Windows.Forms.Panel panelVar;
        private System.Windows.Forms.ToolStripLabel errStrip;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPage1;

        #endregion
    }

    /// <summary>
    /// Holds a field definition (Title shown to the user, FieldName, edit type, format, combo list,
    /// unit) together with a user's selection. The selection part is LogicStr, YSFStr, SelValue and
    /// SelValue2.
    /// </summary>
    public class ConditionItem
    {

        public string Title;
        public string FieldName;
        public ConditionEditType curEditType;
        public string Format;
        public string CombList;
        public string Unit;

        /// <summary>
        /// Filled by GetSelConditionItemList from the row's combos and edit controls.
        /// </summary>
        public string LogicStr;
        public string YSFStr;
        public string SelValue;
        public string SelValue2;
        public Object Tag;

        /// <summary>
        /// Field-by-field copy. Unit and SelValue2 are not copied and keep "" from the constructor,
        /// and Tag is shared by reference.
        /// </summary>
        public ConditionItem Copy()
        {
            ConditionItem tmp = new ConditionItem();
            tmp.Title = Title;
            tmp.FieldName = FieldName;
            tmp.curEditType = curEditType;
            tmp.Format = Format;
            tmp.CombList = CombList;
            tmp.LogicStr = LogicStr;
            tmp.YSFStr = YSFStr;
            tmp.SelValue = SelValue;
            tmp.Tag = Tag;

            return tmp;
        }

        /// <summary>
        /// Every string starts as "" instead of null, and Tag starts as an empty string, so readers
        /// can call string methods without null checks. The edit type defaults to String.
        /// </summary>
        public ConditionItem()
        {
            Title = "";
            FieldName = "";
            curEditType = ConditionEditType.String;
            Format = "";
            CombList = "";
            Unit = "";
            LogicStr = "";
            YSFStr = "";
            SelValue = "";
            SelValue2 = "";
            Tag = "";
        }
    }


}
