/*
 * A four-step wizard that compares declared column lengths of chosen tables between a source and a
 * target database and widens target varchar2 columns that are too short. Step 1 sets up both
 * connections and reads each side's USERENV('LANGUAGE') value; step 2 builds the table list;
 * showing step 3 runs bkgCheck, which reads both field dictionaries and the source's real maximum
 * lengths into dtResult, and FillResultInfo then lists only fields needing a longer target.
 * Pressing Next on step 3 turns the listed rows into ALTER statements that bgkModify runs on the
 * target, and step 4 shows the counts. Both workers are awaited on the UI thread with a DoEvents
 * loop, and they share the fields below with the UI methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using TeldeZa;
using LorlaLio.DBAccess;
using LANBEREX.ETLDatabaseService;

namespace SyveNia
{
    /// <summary>
    /// 用户帐套字符集校正窗口
    /// </summary>
    public partial class CharacterSetCorrectForm : System.Windows.Forms.Form
    {
        //源数据库配置文件路径
        private string strSourceDBConfigPath = string.Empty;
        //目标数据库配置文件路径
        private string strTargetDBConfigPath = string.Empty;
        //源数据库的字符集
        private string strSourceCharSet = string.Empty;
        //目标数据库的字符集
        private string strTargetCharSet = string.Empty;
        //错误提示信息
        private string strErrMsg = "";
        //进度窗口
        private ProgressForm formProgress = null;

        //窗口流程类型
        private int intStep = 1;


        /// <summary>
        /// Starts at the page count; btnNext raises it whenever intStep passes it.
        /// </summary>
        private int maxStep = 4;

        //输出结果集
        private DataTable dtResult = new DataTable();
        //源数据库的数据字典
        private DataTable dtSoureTableDic = new DataTable();
        //目标的数据字典
        private DataTable dtTargetTableDic = new DataTable();

        //源数据库是否有数据字典
        private bool sourceHaveDic = false;
        //目标数据库是否有数据字典
        private bool targetHaveDic = false;


        /// <summary>
        /// Set by InitDBConn inside the check worker; bgkModify_DoWork reuses opTargetDB, so the
        /// modify step depends on a check having run first.
        /// </summary>
        LorlaLio.DBAccess.DBAccess opSourceDB = null;
        LorlaLio.DBAccess.DBAccess opTargetDB = null;

        //列表框选择的表名
        private List<string> ltSelTable = null;
        //表字段长度的信息集
        DataTable dtRealTableLenth = null;
        //运行的脚本集合信息
        List<string> strSqlList = new List<string>();


        //成功数量
        int SucCount = 0;


        //失败数量
        int ErrCount = 0;

        /// <summary>
        /// Built up by bgkModify_DoWork with one message per failed statement; ModifyFieldLenth
        /// shows it, or a success text when it is empty.
        /// </summary>
        private string strRunErr = "";
        public CharacterSetCorrectForm()
        {
            InitializeComponent();

            // Makes sure the files directory under the startup path exists before the config file
            // paths below are used.
            MyMethod.CheckDectoryExists(Application.StartupPath + ConstDefine.strPath_Files);


            strSourceDBConfigPath = Application.StartupPath + ConstDefine.strCorrectSourceConfigPath;
            strTargetDBConfigPath = Application.StartupPath + ConstDefine.strCorrectTargetConfigPath;

            // The labels must start empty because btnNext treats empty label text as "not
            // configured"; the designer's placeholder text would otherwise pass that check.
            labSourceDBInfo.Text = "";
            labTargetDBInfo.Text = "";
        }

        /// <summary>
        /// 控制窗口显示
        /// </summary>
        private void ShowConfigControl()
        {
            // Detaching every page and reattaching only the current one makes the tab control show
            // exactly one step.
            PageStep1.Parent = null;
            PageStep2.Parent = null;
            PageStep3.Parent = null;
            PageStep4.Parent = null;
            btnPre.Enabled = true;
            btnNext.Enabled = true;
            btnNext.Text = "下一步(&N)";
            switch (intStep)
            {
                case 1:
                    PageStep1.Parent = tabControl_List;
                    btnPre.Enabled = false;
                    break;
                case 2:
                    PageStep2.Parent = tabControl_List;
                    btnNext.Text = "运行检查(&N)";
                    break;
                case 3:
                    PageStep3.Parent = tabControl_List;
                    btnNext.Text = "批量修改(&N)";
                    // Begin blocks until the check finishes, so the page is filled before the user
                    // can act; going back to step 2 and forward again reruns the whole check.
                    Begin();
                    break;
                case 4:
                    PageStep4.Parent = tabControl_List;
                    btnNext.Text = "完成(&N)";
                    btnPre.Enabled = false;
                    break;
                default:
                    {
                    }
                    break;
            }
        }

        private void CharacterSetCorrectForm_Shown(object sender, EventArgs e)
        {
            ShowConfigControl();
        }

        /// <summary>
        /// Validates the current step first, then picks the action from the button text that
        /// ShowConfigControl set, not from intStep.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (intStep == 1)
            {
                // 1、如果在来源数据库及目标数据库的配置按扭都没有点击过，那么下一步按扭不可用。 
                if (string.IsNullOrEmpty(labSourceDBInfo.Text))
                {
                    MyMethod.ShowMessage(this, "请选择来源数据库!");
                    picSourceDB_Click(null, null);
                    return;
                }

                // 3、如果目标数据库与来源数据库未进行过设置或者其中一个没有设置完成，可以设置，但是不能切换到下一步
                if (string.IsNullOrEmpty(labTargetDBInfo.Text))
                {
                    MyMethod.ShowMessage(this, "请选择目标数据库!");
                    picTarget_Click(null, null);
                    return;
                }
            }

            if (intStep == 2)
            {
                //6、 未选择要修改的表时弹出提示框：“请选择要修改的表”，操作完成后下一步按扭不可用。
                if (lvSelTable.Items.Count == 0)
                {
                    MyMethod.ShowMessage(this, "请选择要修改的表!");
                    return;
                }
            }

            // On step 4, any message left in strErrMsg by the check is shown instead of closing
            // the wizard with OK.
            if (btnNext.Text == "完成(&N)")
            {
                if (!string.IsNullOrEmpty(strErrMsg))
                {
                    MyMethod.ShowMessage(this, strErrMsg);
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else
            {
                // On step 3 the ALTER statements run before advancing, so step 4 already holds the
                // results when it appears.
                if (btnNext.Text == "批量修改(&N)")
                {
                    ModifyFieldLenth();
                    intStep++;
                    if (intStep > maxStep)
                    {
                        maxStep = intStep;
                    }
                    ShowConfigControl();
                }
                else
                {
                    intStep++;
                    if (intStep > maxStep)
                    {
                        maxStep = intStep;
                    }
                    ShowConfigControl();
                }
            }

        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            // No lower bound is checked here; ShowConfigControl disables this button on steps 1
            // and 4.
            intStep--;
            ShowConfigControl();
        }

        private void picSourceDB_Click(object sender, EventArgs e)
        {
            ///打开面板进行 DataBaseConfig.xml 数据库配置
            ///

            using (DBConfigForm afrm = new DBConfigForm(strSourceDBConfigPath))
            {
                afrm.Text = "来源数据库连接配置";
                afrm.OnlyOracle = true;

                // Only an OK result refreshes the label and strSourceCharSet; a cancelled dialog
                // leaves the previous values in place.
                if (afrm.ShowDialog(this) == DialogResult.OK)
                {
                    string strDBtype = "数据库连接类型:" + afrm.DBPath.Text;
                    strDBtype += "\n用户名:" + afrm.UserName.Text;
                    // The charset is read right after the dialog closes, using the config file
                    // path the dialog was given.
                    strSourceCharSet = GetCharacter(strSourceDBConfigPath);
                    strDBtype += "\n数据库编码:" + strSourceCharSet;
                    labSourceDBInfo.Text = strDBtype;
                }
            }

        }

        private void picTarget_Click(object sender, EventArgs e)
        {
            using (DBConfigForm afrm = new DBConfigForm(strTargetDBConfigPath))
            {
                afrm.Text = "目标数据库连接配置";
                afrm.OnlyOracle = true;
                if (afrm.ShowDialog(this) == DialogResult.OK)
                {
                    string strDBtype = "数据库连接类型:" + afrm.DBPath.Text;
                    strDBtype += "\n用户名:" + afrm.UserName.Text;
                    // strTargetCharSet is later compared for equality with strSourceCharSet in
                    // FillResultInfo.
                    strTargetCharSet = GetCharacter(strTargetDBConfigPath);
                    strDBtype += "\n数据库编码:" + strTargetCharSet;

                    labTargetDBInfo.Text = strDBtype;
                }
            }
        }

        /// <summary>
        /// Opens its own connection from the given config file and returns the first column of the
        /// first row of USERENV('LANGUAGE'), or "未知" when no row comes back; the local opSourceDB
        /// hides the field of the same name.
        /// </summary>
        private string GetCharacter(string strFilePath)
        {
            string strcharacter = "";
            LorlaLio.DBAccess.DBAccess opSourceDB = new LorlaLio.DBAccess.DBAccess(strFilePath);
            // The Oracle value has the form language_territory.charset, which is why later code
            // tests it with Contains("ZHS16GBK").
            string strSql = @" SELECT USERENV('LANGUAGE') as dbchar FROM EDA_DUAL";
            DataTable dt = opSourceDB.GetDataTable(strSql);
            if (dt.Rows.Count == 0)
                return "未知";
            strcharacter = dt.Rows[0][0].ToString();
            return strcharacter;
        }
        /// <summary>
        /// 添加表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolAddTable_Click(object sender, EventArgs e)
        {
            LorlaLio.DBAccess.DBAccess opSourceDB = new LorlaLio.DBAccess.DBAccess(strSourceDBConfigPath);
            // The current list is passed in so the dialog knows which tables are already chosen.
            TableAddForm formTable = new TableAddForm(opSourceDB.curDBKind, opSourceDB.ConnStr, GetCurSelTableList());
            formTable.ShowDialog(this);
            int ind = 0;
            string tabname = "";
            if (formTable.DialogResult == DialogResult.OK)
            {
                List<string> lsSelNewTable = formTable.lsSelAddTable;
                lvSelTable.BeginUpdate();
                foreach (string strTable in lsSelNewTable)
                {
                    ListViewItem lv = new ListViewItem();
                    lv.Text = (lvSelTable.Items.Count + 1).ToString();
                    // Splits at the first dot: for "SCOTT.EMP" the Tag and second column get
                    // "SCOTT" and the third gets "EMP" with any trailing ']' trimmed; a name
                    // without a dot fills only the second column.
                    ind = strTable.IndexOf(".");
                    if (ind == -1)
                    {
                        lv.Tag = strTable;
                        lv.SubItems.Add(strTable);
                    }
                    else
                    {
                        tabname = strTable.Substring(0, ind);
                        lv.Tag = tabname;
                        lv.SubItems.Add(tabname);
                        lv.SubItems.Add(strTable.TrimEnd(']').Substring((ind + 1)));
                    }
                    lv.ImageIndex = 0;

                    lvSelTable.Items.Add(lv);
                }
                lvSelTable.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the text of sub-item 1, the second column, which is the part before the dot (or
        /// the whole name) filled in by toolAddTable_Click; the check uses these strings as table
        /// names.
        /// </summary>
        private List<string> GetCurSelTableList()
        {
            List<string> ls = new List<string>();
            foreach (ListViewItem item in lvSelTable.Items)
            {
                ls.Add(item.SubItems[1].Text);
            }
            return ls;
        }
        /// <summary>
        /// 去掉选择表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSelTableDel_Click(object sender, EventArgs e)
        {
            if (lvSelTable.SelectedItems.Count == 0)
                return;
            // Nothing is removed unless the user confirms.
            if (!MyMethod.GetUserSel("您确定要去除表吗?"))
            {
                return;
            }

            foreach (ListViewItem item in lvSelTable.SelectedItems)
            {
                item.Remove();
            }

        }

        /// <summary>
        /// 启动并判断字符串
        /// </summary>
        private void Begin()
        {

            // Runs the check synchronously from the caller's view: the worker updates the progress
            // form while this loop pumps messages, and FillResultInfo runs only once the worker is
            // no longer busy.
            formProgress = new ProgressForm("正在校正表字段的长度，请等待...");
            formProgress.Show(this);
            bkgCheck.RunWorkerAsync();
            btnNext.Enabled = false;
            btnPre.Enabled = false;
            while (bkgCheck.IsBusy)
            {
                Application.DoEvents();

            }

            btnNext.Enabled = true;
            btnPre.Enabled = true;
            formProgress.Close();
            FillResultInfo();
        }

        /// <summary>
        /// 创建结果集
        /// </summary>
        private void BeginOp()
        {
            // A determinate progress bar is switched on only for more than two tables; with one or
            // two only the title changes.
            if (ltSelTable.Count > 2)
            {
                formProgress.ModifyProgress(ProgressForm.OPProgressKind.SetProgress, true);
                formProgress.ModifyProgress(ProgressForm.OPProgressKind.ModifyMaxValue, ltSelTable.Count);
            }
            int ind = 0;
            foreach (string strTableName in ltSelTable)
            {
                ind++;
                formProgress.ModifyProgress(ProgressForm.OPProgressKind.SetTitle, "正在统计表【" + strTableName + "】的字段信息");
                formProgress.ModifyProgress(ProgressForm.OPProgressKind.SetCurValue, ind);
                // A table is skipped when either database has no dictionary rows for it or when
                // its length query fails or finds no columns, so it adds nothing to dtResult.
                if (InitTableDicInfo(strTableName) == false)
                {
                    continue;
                }
                if (InitTableRealMaxLenthInfo(strTableName) == false)
                {
                    continue;
                }

                BuilderResult(strTableName);
            }
        }



        /// <summary>
        /// Adds one dtResult row per non-deleted source dictionary field, taking the real length
        /// from the single aggregate row by the alias field + "_Real_Lenth" that
        /// InitTableRealMaxLenthInfo created.
        /// </summary>
        private void BuilderResult(string strTableName)
        {
            DataRow newRow;
            string strFilter = "";
            foreach (DataRow dr in dtSoureTableDic.Select("isdeleted='0'"))
            {
                newRow = dtResult.NewRow();
                newRow["Table_name"] = strTableName;
                newRow["Attr_field_name"] = dr["Attr_field_name"];
                // The column named 实际字符串长度 receives the Datatype value from the dictionary.
                newRow["实际字符串长度"] = dr["Datatype"];
                newRow["Source_Lenth"] = dr["Max_lenth"];
                newRow["Source_Real_Lenth"] = dtRealTableLenth.Rows[0][dr["Attr_field_name"].ToString() + "_Real_Lenth"];
                strFilter = "Attr_field_name='" + dr["Attr_field_name"].ToString() + "'";

                DataRow[] targetDRList = dtTargetTableDic.Select(strFilter);
                // A field missing from the target dictionary overwrites strErrMsg and is left out
                // of the results.
                if (targetDRList.Length == 0)
                {
                    strErrMsg = "目标数据泊【" + strTableName + "】中没有找到字段" + dr["Attr_field_name"].ToString();
                    continue;
                }
                newRow["Target_Lenth"] = targetDRList[0]["Max_lenth"];
                dtResult.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Columns added by name only are string-typed, which is why FillResultInfo parses values
        /// with int.Parse; CurMax_Lenth and Notice are filled there.
        /// </summary>
        private DataTable InitDtResult()
        {
            DataTable dtRes = new DataTable();

            dtRes.Columns.Add("Table_name");
            dtRes.Columns.Add("Attr_field_name");
            dtRes.Columns.Add("实际字符串长度");
            dtRes.Columns.Add("Source_Lenth");
            dtRes.Columns.Add("Source_Real_Lenth");
            dtRes.Columns.Add("Target_Lenth");
            dtRes.Columns.Add("CurMax_Lenth");
            dtRes.Columns.Add("Notice");
            return dtRes;
        }
        /// <summary>
        /// 初始化数据库的连接信息
        /// </summary>
        private void InitDBConn()
        {
            // With NeedThrowException off, failures are reported through return values and ErrMsg,
            // which the callers read.
            opSourceDB = new LorlaLio.DBAccess.DBAccess(strSourceDBConfigPath);
            opSourceDB.NeedThrowException = false;
            sourceHaveDic = DataBaseDictionaryHelper.IfHaveDic(opSourceDB);
            opTargetDB = new LorlaLio.DBAccess.DBAccess(strTargetDBConfigPath);
            opTargetDB.NeedThrowException = false;
            targetHaveDic = DataBaseDictionaryHelper.IfHaveDic(opTargetDB);
        }

        //初始化数据库之间的字段对应信息
        private bool InitTableDicInfo(string strTableName)
        {
            // GetFieldValue returns an empty table on error, so a failed query also makes this
            // return false.
            dtSoureTableDic = GetFieldValue(opSourceDB, strTableName);
            if (dtSoureTableDic.Rows.Count == 0)
                return false;
            dtTargetTableDic = GetFieldValue(opTargetDB, strTableName);
            if (dtTargetTableDic.Rows.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Builds one aggregate query, for example "Select max(length(A)) as
        /// A_Real_Lenth,max(length(B)) as B_Real_Lenth FROM T", producing a single row of real
        /// lengths.
        /// </summary>
        private bool InitTableRealMaxLenthInfo(string strTableName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select ");
            int ind = 0;
            foreach (DataRow dr in dtSoureTableDic.Select("isdeleted='0'"))
            {
                ind++;
                if (ind > 1)
                {
                    strSql.Append(",");
                }
                strSql.Append("max(length(");
                strSql.Append(dr["Attr_field_name"].ToString());
                strSql.Append(")) as ");
                strSql.Append(dr["Attr_field_name"].ToString() + "_Real_Lenth");
            }
            // No non-deleted fields means no select list, so the table is skipped.
            if (ind == 0)
            {
                return false;
            }
            strSql.Append(" FROM ");
            strSql.Append(strTableName);
            string strExecSql = strSql.ToString();
            dtRealTableLenth = new DataTable();
            if (opSourceDB.GetDataTable(strExecSql, ref dtRealTableLenth) == false)
            {
                strErrMsg = "获取表【" + strTableName + "】的字段信息失败!" + opSourceDB.ErrMsg;
                return false;
            }


            return true;

        }
        /// <summary>
        /// 初始化源表的数据信息
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        private DataTable GetFieldValue(LorlaLio.DBAccess.DBAccess opDB, string tablename)
        {
            // Reads the non-deleted EDA_ATTR_FIELD rows for one table, doubling single quotes in
            // the name; on failure it appends to strErrMsg and still returns the table.
            DataTable dt = new DataTable();
            string strSql = string.Empty;
            strSql = "Select a.* from EDA_ATTR_FIELD a where isdeleted='0' and TABLE_NAME = '" + (tablename ?? "").Replace("'", "''") + "'";
            if (opDB.GetDataTable(strSql, ref dt) == false)
            {
                strErrMsg += "取得表【"+ tablename+"】的数据字段信息失败!"+ opDB.ErrMsg;
            }
           
            dt.TableName = "表结构";
            return dt;

        }


        /// <summary>
        /// Resets dtResult and opens both connections on the worker thread; the source work runs
        /// inside a transaction that is rolled back, since the check only reads.
        /// </summary>
        private void bkgCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            dtResult = InitDtResult();

            InitDBConn();
            opSourceDB.BeginTransaction();
            ltSelTable = GetCurSelTableList();

            BeginOp();
            opSourceDB.RollBack();
        }

        /// <summary>
        /// Runs the same check that showing step 3 runs.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Begin();
        }

        /// <summary>
        /// Decides a new length per field and lists only fields whose new length exceeds the
        /// target's declared length; each list item keeps its DataRow in Tag for ModifyFieldLenth.
        /// </summary>
        private void FillResultInfo()
        {
            string strvalue = "";
            int curValue = 0;
            int sourceValue = 0;
            lvResult.BeginUpdate();
            lvResult.Items.Clear();

            string sourceCharset;
            string targetCharset;
            foreach (DataRow dr in dtResult.Rows)
            {
                sourceCharset = dr["Source_Lenth"].ToString();
                targetCharset = dr["Target_Lenth"].ToString();
                // Fields declared 50 or 20 on both sides are skipped without further checks.
                if (sourceCharset == targetCharset)
                {
                    if (sourceCharset == "50" || sourceCharset == "20")
                    {
                        continue;
                    }
                }
                strvalue = dr["Source_Real_Lenth"].ToString();

                // max(length) yields NULL when the column holds no values, so such fields are
                // skipped.
                if (string.IsNullOrEmpty(strvalue))
                {
                    continue;
                }

                // Same charset: keep the source declared length but cap it by the real length;
                // with ZHS16GBK, declared 100 and real 30 give min(100, 30*1.5+1) = 46, otherwise
                // min(100, 60).
                if (strSourceCharSet == strTargetCharSet)
                {
                    // A target already declared longer than the source is left alone.
                    if (int.Parse(targetCharset) > int.Parse(sourceCharset))
                    {
                        continue;
                    }
                    curValue = int.Parse(dr["Source_Lenth"].ToString());
                    int charsetValue = 0;
                    if (strSourceCharSet.Contains("ZHS16GBK"))
                    {
                        charsetValue = (int)(int.Parse(strvalue) * 1.5 + 1.0);
                    }
                    else
                    {
                        charsetValue = int.Parse(strvalue) * 2;
                    }

                    if (curValue > charsetValue)
                    {
                        curValue = charsetValue;
                    }
                }
                else
                {
                    // Different charsets derive the length from the real length alone through
                    // GetNeetLenth.
                    curValue = GetNeetLenth(strvalue);
                }

                dr["CurMax_Lenth"] = curValue;
                sourceValue = int.Parse(dr["Target_Lenth"].ToString());
                // Example: new length 46 against a target of 40 lists the field with the notice
                // "字符串递增6长度"; 40 or less against 40 is not listed.
                if (curValue > sourceValue)
                {

                    dr["Notice"] = "字符串递增" + (curValue - sourceValue).ToString() + "长度";
                    ListViewItem lvControl = new ListViewItem();

                    lvControl.Text = dr["Table_name"].ToString();
                    lvControl.SubItems.Add(dr["Attr_field_name"].ToString());
                    lvControl.SubItems.Add(dr["实际字符串长度"].ToString());
                    lvControl.SubItems.Add(dr["Source_Lenth"].ToString());
                    lvControl.SubItems.Add(dr["Source_Real_Lenth"].ToString());
                    lvControl.SubItems.Add(dr["Target_Lenth"].ToString());
                    lvControl.SubItems.Add(dr["Notice"].ToString());
                    lvControl.Tag = dr;
                    lvControl.ImageIndex = 1;
                    lvResult.Items.Add(lvControl);

                }


            }
            lvResult.EndUpdate();
            // With nothing to widen, Next is disabled so the wizard cannot reach the modify step.
            if (lvResult.Items.Count == 0)
            {
                MyMethod.ShowMessage(this, "长度检查通过，不需要修改！");
                btnNext.Enabled = false;
                return;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Scales the real source length by the source charset: ZHS16GBK gives (int)(n*0.67)+1, so
        /// 30 gives 21; any other gives (int)(n*1.5+1), so 30 gives 46.
        /// </summary>
        private int GetNeetLenth(string SourceLenth)
        {
            int retValue = 0;

            if (strSourceCharSet.Contains("ZHS16GBK"))
            {
                retValue = (int)(int.Parse(SourceLenth) * 0.67) + 1;
            }
            else
            {
                retValue = (int)(int.Parse(SourceLenth) * 1.5 + 1.0);
            }
            return retValue;
        }

        private void toolDelResult_Click(object sender, EventArgs e)
        {
            if (lvResult.SelectedItems.Count == 0)
                return;
            if (!MyMethod.GetUserSel("您确定要去除选择项吗?"))
            {
                return;
            }

            // Removing an item here also drops its ALTER statement, because ModifyFieldLenth reads
            // only the items still listed.
            foreach (ListViewItem item in lvResult.SelectedItems)
            {
                item.Remove();
            }
        }

        /// <summary>
        /// Builds one statement per remaining result item, such as "Alter table EMP modify ENAME
        /// varchar2(46)", then runs them through bgkModify and waits with the same DoEvents loop as
        /// Begin before showing counts and errors on step 4.
        /// </summary>
        private void ModifyFieldLenth()
        {

            formProgress = new ProgressForm("正在执行表字段长度，请等待...");
            formProgress.Show(this);
            string strSql = "";

            //根据 EDA_ATTR_FIELD表的Table_name: attr_Field_name = 字段名， +和CurMax_Lenth字段: Datatype = varchar2(850) 生成修改字段长度的SQL语句
            //Alter table “Table_name” modify attr_Field_name Datatype;

            strSqlList.Clear();
            foreach (ListViewItem lvitem in lvResult.Items)
            {
                DataRow dr = (DataRow)lvitem.Tag;
                strSql = "Alter table " + dr["Table_name"].ToString() + " modify " + dr["Attr_field_name"].ToString() + " varchar2(" + dr["CurMax_Lenth"].ToString() + ")";
                strSqlList.Add(strSql);
            }
            bgkModify.RunWorkerAsync();
            btnNext.Enabled = false;
            btnPre.Enabled = false;
            while (bgkModify.IsBusy)
            {
                Application.DoEvents();

            }

            btnNext.Enabled = true;
            btnPre.Enabled = true;
            formProgress.Close();
            labModifyInfo.Text = "成功:" + SucCount.ToString() + "  失败:" + ErrCount.ToString();


            if (string.IsNullOrEmpty(strRunErr))
            {
                txtErr.Text = "全部修改成功！";

            }
            else
            {
                txtErr.Text = strRunErr;
            }

        }


        /// <summary>
        /// Runs every statement on the target connection from the check step; a failure is recorded
        /// and counted and the loop goes on to the next one.
        /// </summary>
        private void bgkModify_DoWork(object sender, DoWorkEventArgs e)
        {

            SucCount = 0;
            ErrCount = 0;
            opTargetDB.BeginTransaction();
            foreach (string strSql in strSqlList)
            {
                if (opTargetDB.ExecSql(strSql) == false)
                {
                    strRunErr += "执行'" + strSql + "'失败," + opTargetDB.ErrMsg;
                    ErrCount++;
                }
                else
                {
                    SucCount++;
                }
            }
            // In Oracle an ALTER TABLE commits implicitly, so each successful statement takes
            // effect on its own, whatever this final Commit does.
            opTargetDB.Commit();
        }
    }
}
