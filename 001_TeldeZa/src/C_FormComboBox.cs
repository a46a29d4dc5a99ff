using System;
using System.Windows.Forms;
using System.Data;
using LorlaLio.DBAccess;
using BDExcelOperation;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace TeldeZa
{
    /// <summary>
    /// 自定义下拉对话框
    /// </summary>
    public class C_FormComboBox
    {
        /// <summary>
        /// Raised by SetCombosign with the combo as sender and a CombSelectChangeEventArgs carrying
        /// curvalue. This happens after a pick in the drop-down or filter form, a multi-select
        /// confirm, a matching SetShowValue, or a successful lookup in the Validating handler.
        /// </summary>
        public event CombSelectChangeHandler SelectChangeEvent;
        /// <summary>
        /// The host combo. Both constructors set its DropDownHeight to 1 so its native list is a
        /// one-pixel strip, and Init routes its DropDown event to DropMyList, which shows toolStrip
        /// instead.
        /// </summary>
        private ComboBox curCombo;
        /// <summary>
        /// Wraps lvDropDown so the panel can sit inside toolStrip. BuildToolStrip creates it once,
        /// and ListControlConfig focuses its Control when showing the list.
        /// </summary>
        private ToolStripControlHost toolStripControl;
        /// <summary>
        /// Null until Init calls BuildToolStrip. InitEx reads its Width, and ListControlConfig
        /// returns early while it is null, so Init must have run on this instance first.
        /// </summary>
        private ToolStripDropDown toolStrip;
        /// <summary>
        /// True from toolStrip.Show until toolStrip_Closed. DropMyList checks it, so a second
        /// DropDown while the list is open closes the list instead of rebuilding it.
        /// </summary>
        private bool dropShown = false;                     //下拉窗体是否已经弹出
        /// <summary>
        /// The panel shown in the drop-down. It holds the single-select listView_Info with its
        /// query box, plus the multi-select panel with the unselected and selected lists and their
        /// move buttons.
        /// </summary>
        private UC_FormComboBox lvDropDown = new UC_FormComboBox();
        private DataTable userValueTable;
        /// <summary>
        /// Settings for columns, fields, filters and modes. Nearly every method reads it, and
        /// several write back to it: QueryFieldManager, Init, InitEx, ListControlConfig and
        /// SetcurSelValue change PyQueryField, QueryFieldList, ImageIndex, Width, Height,
        /// FilterStrModify or SaveTagField.
        /// </summary>
        public D_CombDataWindowInfo curCombSet=new D_CombDataWindowInfo(); //控件功能设置
        /// <summary>
        /// Member value (SaveTagField) of the current choice. In multi-select it holds the chosen
        /// values joined by MulteSelectSep, and an empty string means nothing is chosen.
        /// </summary>
        public string UserSelValue="";
        /// <summary>
        /// Set to UserSelValue when the two-list multi-select is confirmed. CheckMultiSelected
        /// compares the two, so the lists are rebuilt when the value was changed from elsewhere.
        /// </summary>
        public string HistoryUserSelValue="";//用户最近一次的选择值
        /// <summary>
        /// Non-null when the combo edits a DataGridView cell. Multi-select text then shows raw
        /// values instead of a count, the Validating lookup is skipped, and ListControlConfig uses
        /// its grid refill rules.
        /// </summary>
        public DataGridView ParentGrid;
        /// <summary>
        /// Set by the source table's NewRow and Cleared handlers. InspectTable and
        /// ListControlConfig refill the list when they see it set, and then clear it.
        /// </summary>
        private bool bflagTableChange=false;
        /// <summary>
        /// Last seen curDataTableInfo.TableModifyTime; InspectTable refills the list when the
        /// current time stamp differs from it.
        /// </summary>
        private DateTime dateTimeTableModify;
        /// <summary>
        /// The userValue of the last pick or lookup, taken from a list item's Tag or built by
        /// getNewValue. GetCurSelRow returns its row, and SetCombosign sends it with the event.
        /// </summary>
        private userValue curvalue=null;
        /// <summary>
        /// Display text matching UserSelValue. In multi-select it is the joined display values,
        /// even while the combo itself shows a count summary.
        /// </summary>
        public string TextShowValue="";
        /// <summary>
        /// Set true by GetSelect and GetFilterFormSelect when a SelectChangeEvent handler exists
        /// and the pick equals the current value and text.
        /// </summary>
        private   Boolean changeflag = false;                               //控制同一单元格反复传值的控制标识，主要用于格子传值
        public DataRowView curEditRow;                                      //当前编辑的DataGrid
        /// <summary>
        /// Running count of checked items. listView_Info_ItemChecked adjusts it only while
        /// bAddEvent is false, and shows it on the OK button.
        /// </summary>
        private int hasSelectCount = 0;             //多选使用
        private bool bAddEvent = true;              //多选时增加事件只进行一次
        /// <summary>
        /// The list that pops up under the combo while typing. IniListConfig gives it the same
        /// columns and image list as listView_Info, and it is hidden on Leave, on Escape, after a
        /// pick, and when the drop-down opens.
        /// </summary>
        private FilterForm filterform = new FilterForm();
        /// <summary>
        /// Set true after a pick made through a list, the filter form or a multi-select OK button.
        /// SetShowValue and SetcurSelValue leave it alone, so callers can tell user edits from
        /// programmatic ones.
        /// </summary>
        public bool UserSelModify = false;                          //人为修改控件值
        /// <summary>
        /// Result of the background database query in bgWorker_DoWork; FillFilterFormList reads it
        /// once bLoadingFromDB turns false.
        /// </summary>
        private DataTable dbFilterTable;                            //从数据库中过滤得到的数据
        /// <summary>
        /// Wait flag. FillFilterFormList sets it, starts the worker, and pumps messages until
        /// bgWorker_DoWork clears it, whether or not the query succeeded.
        /// </summary>
        private bool bLoadingFromDB = false;                        //是否正在从数据库读取过滤数据
        /// <summary>
        /// Copy of CurTable plus an Int32 HWSelState column (1 selected, 0 unselected), built by
        /// DataBinding_Unselsct. The two multi-select lists and the confirm step query this copy,
        /// so moving rows does not touch the source table.
        /// </summary>
        private DataTable datatable = null;               //多选时使用，用于过滤已有下拉的数据
        /// <summary>
        /// Values already chosen, parsed by GetExists from UserSelValue or DefaultValue; findExists
        /// matches rows against them.
        /// </summary>
        private string[] exists = null;                             //多选使用，存放着目前已经存在控件中的项
        /// <summary>
        /// Split from ColumnFieldList and ColumnDisplayList in DataBinding_Unselsct. getMultiTipMsg
        /// pairs them by index and returns no tip when their lengths differ.
        /// </summary>
        private string[] fieldName = null;          //检测表字段是否匹配
        private string[] fieldDisplay = null;       //检测表显示字段是否匹配
        /// <summary>
        /// Raised around programmatic Text writes in multi-select, so curCombo_textchanged returns
        /// at once instead of clearing or filtering.
        /// </summary>
        private bool proCareTextChange = false;     //程序赋值时不处理文本变化
        /// <summary>
        /// Built on confirm from datatable.NewRow(). Each DestinationColumns entry holds the
        /// matching SourceColumns values of all selected rows, joined by MulteSelectSep.
        /// </summary>
        public DataRow MultiSelectValueRow;
        /// <summary>
        /// Time of the last IME key (KeyValue 229). Starting ten seconds in the past keeps the
        /// half-second test in curCombo_textchanged false until such a key arrives.
        /// </summary>
        private DateTime RecodInputData = DateTime.Now.AddSeconds(-10);    //最近一次输入法输入的时间

        /// <summary>
        /// User configuration read from the .han XML file. Its BaseInfo table holds the Enable
        /// switch, and its DataInfo table holds the rows filterformDisplay lists.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Full path of that file, kept so filterformDisplay can delete it when its rows cannot be
        /// read.
        /// </summary>
        private string filename = "";
        /// <summary>
        /// Effective FilterStr after filterStr_test. Typed-text queries are ANDed with it as
        /// '(filterstring) and (query)'.
        /// </summary>
        private string filterstring = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="curComb"></param>
        public C_FormComboBox(ComboBox curComb,D_CombDataWindowInfo curCombSet)
        {            
            // The filter is captured before Init, so typed queries can be combined with it even
            // before the first fill.
            filterstring = curCombSet.FilterStr;

            curCombo = curComb;
            // A one-pixel native list keeps the standard drop-down from covering the custom panel
            // that DropMyList shows.
            this.curCombo.DropDownHeight = 1;
            this.curCombSet = curCombSet;
            curvalue = null;

            // Gives the panel a reference to the combo it belongs to.
            this.lvDropDown.ParentCombo = curComb;
            // Init attaches the handlers and fills the list; it throws when curCombSet.CurTable is
            // null.
            this.Init();
        }
        /// <summary>
        /// 空构造函数
        /// </summary>
        /// <param name="curComb"></param>
        public C_FormComboBox(ComboBox curComb)
        {
            // Sets up only the combo link, with no handlers, tool strip or data.
            // Init(D_CombDataWindowInfo) must be called before the combo is used; until then
            // curCombSet is the empty default object.
            curCombo = curComb;
            this.curCombo.DropDownHeight = 1;
            curvalue = null;
            this.lvDropDown.ParentCombo = curComb;
        }
        /// <summary>
        /// 初始化所有的数据
        /// </summary>
        public void Init()
        {
            //如果是多选进行默认大小的设置
            if (curCombSet.MultiSelect)
            {
                // Multi-select uses a fixed 524 by 304 layout. The size is written back into
                // curCombSet so that later layout steps keep it.
                lvDropDown.panel_MutiSel.Height = 304;                      //固定高度
                lvDropDown.Width = 524;                                     //固定宽度
                lvDropDown.Height = 304;                                    //固定高度
                curCombSet.Width = 524;                                     //确定宽度
                curCombSet.Height = 304;                                    //确定高度
            }
            else
            {
                // A zero-height multi-select panel leaves the whole area to listView_Info.
                lvDropDown.panel_MutiSel.Height = 0;                        //使多选面板失效
            }

            //配置控件属性
            lvDropDown.btn_MutiSelOK2.Click += new EventHandler(btn_MutiSelOK2_Click);  //select click
            lvDropDown.btn_Sel.Click += new EventHandler(btn_Sel_Click);                //选择一项
            lvDropDown.btn_SelAll.Click += new EventHandler(btn_SelAll_Click);          //选择所有未选择项
            lvDropDown.btn_Del.Click += new EventHandler(btn_Del_Click);                //移除一项
            lvDropDown.btn_DelAll.Click += new EventHandler(btn_DelAll_Click);          //移除所有的选择项
            //双击选择项目
            lvDropDown.listView_UnSelList.DoubleClick += new EventHandler(listView_UnselList_DoubleClick);
            lvDropDown.listView_SelList.DoubleClick += new EventHandler(listView_SelList_DoubleClick);
            //搜索
            lvDropDown.text_UnSelQuery.TextChanged += new EventHandler(text_UnSelQuery_TextChanged);
            lvDropDown.text_SelQuery.TextChanged += new EventHandler(text_SelQuery_TextChanged);

            // Runs before the first fill, because FillSelectValue and sufacefilterString read
            // enableUserConfig to choose between the XML rows and the table.
            Load_20140907UserConfig();
            if (curCombSet.ImageIndex == -1)//如果为默认的图片则用21
            {
                curCombSet.ImageIndex = 21;
            }

            BuildUserValueTable();
            // The tool strip must exist before any drop-down, since DropMyList and the pick
            // handlers show and close it.
            BuildToolStrip();

            // Single selection lets text_Query_KeyDown move the highlight by setting Selected on
            // one item, which clears the previous one.
            lvDropDown.listView_Info.MultiSelect = false;

            // The combo's own DropDown now shows toolStrip through DropMyList.
            this.curCombo.DropDown += new System.EventHandler(this.DropMyList);             //列表框获取焦点时显示下拉框
            lvDropDown.listView_Info.Click += new System.EventHandler(lv_Item_Click);       //信息列表栏被点击时
            lvDropDown.listView_Info.DoubleClick += new System.EventHandler(listView_Info_DoubleClick);        //双击事件
            lvDropDown.text_Query.TextChanged += new System.EventHandler(this.text_Query_TextChanged);

            // The table events below and the whole fill need CurTable, so a missing table stops
            // Init with an exception.
            if (curCombSet.CurTable == null)
            {
                throw new Exception("当前列未实例化数据源表。");
            }
            // These only mark the table as changed; InspectTable or ListControlConfig rebuild the
            // list when the drop-down next opens.
            curCombSet.CurTable.TableCleared += new DataTableClearEventHandler(CurTable_TableCleared);
            curCombSet.CurTable.TableNewRow += new DataTableNewRowEventHandler(CurTable_TableNewRow);
            // Runs before IniListConfig, so the query panel and the pinyin field are decided from
            // the generated QueryFieldList and PyQueryField.
            QueryFieldManager();
            //控件列表初始化配置
            IniListConfig();
            // PY_Query is added and filled before RefreshDataTable fills the list, so typed
            // filters can search it from the start.
            BuildMyCharField();
            RefreshDataTable();
            BeginKeyBoard();

            //配置样式，如果是序号列表则不进行列表配置
            if (curCombSet.ShowSequence || curCombSet.ImageIndex == -1)
            {
                lvDropDown.btn_StyleModify.Visible = false;
            }

            //控件失去焦点时对控件内容进行测试，如果测试失败，则显示到第一行
            curCombo.TextChanged += new EventHandler(curCombo_textchanged);
            curCombo.Validating += new CancelEventHandler(curCombo_DropDownClosed);

            //对应绑定表的时间属性
            if (curCombSet.curDataTableInfo != null)
            {
                // Snapshot taken so InspectTable can detect a later change of TableModifyTime.
                dateTimeTableModify = curCombSet.curDataTableInfo.TableModifyTime;
            }

            //控件失去焦点时，过滤filterform
            curCombo.Leave += new EventHandler(curCombo_Leave);

            // A single click in the filter form picks the row; Enter does the same through the
            // KeyDown handler.
            filterform.listView_Info.Click += new EventHandler(childform_listView_Info_DoubleClick);
            filterform.listView_Info.KeyDown += new KeyEventHandler(childform_listView_Info_KeyDown);

        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        public void Init(D_CombDataWindowInfo curCombSet)
        {
            // Stores the settings before Init reads them.
            this.curCombSet = curCombSet;
            if (curCombSet.MultiSelect)//如果是多选
            {
                // Forcing OnlySelect makes curCombo_KeyPress and curCombo_KeyDown swallow typed
                // keys, and makes the Validating handler leave the text alone.
                curCombSet.OnlySelect = true;//强制让其成为精确选择项
            }
            Init();
        }
        /// <summary>
        /// 使用精简模式初始化（用于表格中绑定的combobox），主要用于加载后续修改行
        /// </summary>
        /// <param name="curCombSet"></param>
        public void InitEx(D_CombDataWindowInfo curCombSet)
        {
            // Lightweight re-setup for a combo reused with other settings. It relies on the
            // handlers and tool strip from an earlier Init and only rebuilds columns and rows; a
            // null setting changes nothing.
            if (curCombSet == null)
            {
                return;
            }
            if (curCombSet.MultiSelect)
            {
                // CheckBoxes doubles as a once-only guard, so the OK button and ItemChecked
                // handlers are attached a single time however often InitEx runs.
                if (!lvDropDown.listView_Info.CheckBoxes)        //如果没有初始化精确
                {
                    lvDropDown.listView_Info.CheckBoxes = true;
                    lvDropDown.btn_MultiSelOK.Visible = true;
                    lvDropDown.btn_ClealAll.Visible = true;
                    lvDropDown.btn_MultiSelOK.Click += new EventHandler(btn_MultiSelOK_Click);
                    lvDropDown.listView_Info.ItemChecked += new ItemCheckedEventHandler(listView_Info_ItemChecked);//多选绑定
                }
            }
            else
            {
                lvDropDown.btn_MultiSelOK.Visible = false;
                lvDropDown.btn_ClealAll.Visible = false;
            }
            if (curCombSet.ImageIndex == -1)//如果为默认的图片则用21
            {
                curCombSet.ImageIndex = 21;
            }
            this.curCombSet = curCombSet;
            // The drop-down starts at the combo's current width; ListControlConfig later widens
            // lvDropDown if the combo is wider.
            toolStrip.Width = curCombo.Width;
            IniListConfig();
            BuildMyCharField();
            RefreshDataTable();

            if (curCombSet.ShowSequence || curCombSet.ImageIndex == -1)
            {
                lvDropDown.btn_StyleModify.Visible = false;
            }
            else
            {
                lvDropDown.btn_StyleModify.Visible = true;
            }
        }
        #region listview事件
        /// <summary>
        /// 多选时被选中项
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void listView_Info_ItemChecked(object c, ItemCheckedEventArgs e)
        {
            // Checked rows turn light green and unchecked rows white. When bAddEvent is false, the
            // count and the OK caption follow: checking three rows shows 确定(3), and dropping back
            // to zero restores 确定 with width 44.
            if (e.Item.Checked)
            {
                e.Item.BackColor = Color.LightGreen;
                if (!bAddEvent)
                {
                    //没有配置选中事件
                    hasSelectCount++;
                }
            }
            else
            {
                e.Item.BackColor = Color.White;
                if (!bAddEvent)
                    hasSelectCount--;
            }
            if (!bAddEvent)
            {
                if (hasSelectCount > 0)
                {
                    lvDropDown.btn_MultiSelOK.Text = "确定(" + hasSelectCount.ToString() + ")";
                }
                else
                {
                    lvDropDown.btn_MultiSelOK.Text = "确定";
                    lvDropDown.btn_MultiSelOK.Width = 44;
                }
            }
        }
        /// <summary>
        /// 多选确定按钮被点击
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        void btn_MultiSelOK_Click(object c, EventArgs e)
        {
            // Hides the panel first, collects the checked values into the combo and the event,
            // then closes the strip so toolStrip_Closed resets dropShown.
            toolStrip.Visible = false;
            GetSelect();
            toolStrip.Close();
            UserSelModify = true;
        }
        #endregion
        /// <summary>
        /// 创建查询字段
        /// </summary>
        private void QueryFieldManager()
        {
            //如果查询字段由用户指定
            if (!string.IsNullOrEmpty(curCombSet.QueryFieldList))
            {
                // A caller-given QueryFieldList is kept as is. Without a query panel nothing is
                // generated, which leaves QueryFieldList empty; createuserForm then hides the
                // filter form, so typing shows no matches.
                return;
            }
            //如果查询字段不由用户指定
            if (!curCombSet.ShowQueryPanel)
            {
                return;
            }
            // Builds QueryFieldList from the string-typed columns of ColumnFieldList, and picks
            // the first of them whose name contains 'mc' (any case) as PyQueryField. Example: dm
            // (Int32), mc and bz (String) give QueryFieldList 'mc|bz' and PyQueryField 'mc'. Names
            // missing from the table are reported and left out.
            string[] fieldname = curCombSet.ColumnFieldList.Split('|');
            string queryField = "";
            foreach (string s in fieldname)
            {
                if (!curCombSet.CurTable.Columns.Contains(s)) 
                {
                    MyMethod.ShowMessage("字段" + s + "不属于表" + curCombSet.CurTable.TableName);
                }
                else if(curCombSet.CurTable.Columns[s].DataType.Name.ToLower() == "string")
                {
                    if (string.IsNullOrEmpty(curCombSet.PyQueryField))
                    {
                        if (s.ToLower().IndexOf("mc") >= 0)
                        {
                            curCombSet.PyQueryField = s;
                        }
                    }
                    if (queryField != "")
                        queryField += "|";
                    queryField += s;
                }
            }
            // Fallback when no string column name contains 'mc': a single field is used, and with
            // two or more fields the second one is used. This fallback does not check the column
            // type.
            if (string.IsNullOrEmpty(curCombSet.PyQueryField))
            {
                if (fieldname.Length == 1)
                {
                    curCombSet.PyQueryField = fieldname[0];
                }
                else if (fieldname.Length > 1)
                {
                    if (fieldname[0].ToLower().IndexOf("dm") >= 0)
                    {
                        curCombSet.PyQueryField = fieldname[1];
                    }
                    else
                    {
                        curCombSet.PyQueryField = fieldname[1];
                    }
                }
            }
            // Written back even when empty, for example when no listed column is a string.
            curCombSet.QueryFieldList = queryField;
        }
        /// <summary>
        /// 数据源表新增行时标记表已发生变化
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void CurTable_TableNewRow(object c, DataTableNewRowEventArgs e)
        {
            // Only asks for a refill at the next drop-down; the list is not touched here.
            bflagTableChange = true;
        }
        /// <summary>
        /// 控件失去焦点时隐藏过滤窗体
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void curCombo_Leave(object c, EventArgs e)
        {
            // Hides the typing list when focus moves to another control.
            filterform.Visible = false;
        }
        /// <summary>
        /// 当combobox的文本一旦发生改变的时候
        /// 不光采用，filterstring进行过滤,并且会进行文字匹配，分表也会有匹配效果。
        /// <代码>
        /// C_FormComboBox_txt.curCombSet.FilterStr = "hw_xmd like '%" + this.text_xmd + "%'";
        /// </代码>
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void curCombo_textchanged(object c, EventArgs e)
        {
            //如果发现赋值已经发生变化则直接返回
            if (proCareTextChange)
            {
                // Programmatic multi-select text writes set proCareTextChange, so they are not
                // treated as typing.
                return;
            }
            // An empty box, or the type name a DataRowView item shows as text, clears the choice.
            // Writing '' here can re-enter this handler, which takes this same branch and returns.
            if (curCombo.Text == "" || curCombo.Text == "System.Data.DataRowView")//清空
            {
                UserSelValue = "";
                curCombo.Text = "";
                curCombo.SelectedIndex = -1;             
                filterform.Visible = false;
                return;
            }

            // IME input skips the KeyDown popup test. So a text change within half a second of an
            // IME key opens the filter form instead, provided the table has rows.
            if (!filterform.Visible)
            {
                if ((DateTime.Now - RecodInputData).TotalSeconds < 0.5 && curCombSet.CurTable!=null && curCombSet.CurTable.Rows.Count>0)
                {
                    filterFormPopup();
                }
            }
            //form显示
            createuserForm(curCombo.Text.ToString());
        }
        /// <summary>
        /// 此处对表发生变化引起的事件进行处理，重绑数据
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void CurTable_TableCleared(object c, DataTableClearEventArgs e)
        {
            // Clear() removes the rows the listed items refer to; the flag makes the next
            // drop-down rebuild the list.
            bflagTableChange = true;
        }
        private void CurTable_proRowDelete(object c, DataRowChangeEventArgs e)
        {
            // Sets the same change flag as the other table handlers.
            bflagTableChange = true;
        }
        /// <summary>
        /// 执行查询字段是否存在拼音查询字段,
        /// 如果不存在则构建拼音查询字段，并将查询字段转换成拼音，最后填充到拼音查询字段中
        /// </summary>
        private void BuildMyCharField()
        {
            //如果没有设置拼音查询字段或者存在对象为空，本次工作取消
            if (curCombSet.PyQueryField == "")
            {
                // Adds a PY_Query column to the source table itself and fills it with
                // MyMethod.GetPYString of PyQueryField, so filters can match by pinyin. It stops
                // when no pinyin field is set, when the table is missing, or, after a message,
                // when the field is not a column.
                return;
            }
            if(curCombSet.CurTable == null)
            {
                return;
            }
            //如果对象中不存在HWPY_MC字段，则进行字段添加
            if (!curCombSet.CurTable.Columns.Contains(curCombSet.PyQueryField))
            {
                MyMethod.ShowMessage("您要使用拼音检索的字段：" + curCombSet.PyQueryField + "不存在。");
                return;
            }
            if (!curCombSet.CurTable.Columns.Contains("PY_Query"))
            {
                curCombSet.CurTable.Columns.Add(new DataColumn("PY_Query", typeof(System.String)));
            } 
            //遍历数据表，填入值
            foreach (DataRow row in curCombSet.CurTable.Rows)
            {
                // Deleted rows are skipped because reading their fields throws. Rows whose
                // PY_Query already has text are left alone, so repeated calls fill only new rows.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (row["PY_Query"].ToString() != "")
                {
                    continue;
                }
                row["PY_Query"] = MyMethod.GetPYString(row[curCombSet.PyQueryField].ToString());
            }
        }
        /// <summary>
        /// 万能构建拼音查询字段方法
        /// </summary>
        /// <param name="curDataTable"></param>
        private void BuildMyCharField(DataTable curDataTable)
        {
            //如果没有设置拼音查询字段或者存在对象为空，本次工作取消
            if (curCombSet.PyQueryField == "")
            {
                // The same fill for another table, used on the database filter result. Unlike the
                // overload above, it adds PY_Query before checking the pinyin field, so a table
                // without that field gets an empty PY_Query column and no message.
                return;
            }
            if (curDataTable == null)
            {
                return;
            }
            //如果对象中不存在HWPY_MC字段，则进行字段添加
            if(!curDataTable.Columns.Contains("PY_Query"))
            {
                curDataTable.Columns.Add(new DataColumn("PY_Query", typeof(System.String)));
            }
            if (!curDataTable.Columns.Contains(curCombSet.PyQueryField))
            {
                return;
            }
            //遍历数据表，填入值
            foreach (DataRow row in curDataTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (row["PY_Query"].ToString() != "")
                {
                    continue;
                }
                row["PY_Query"] = MyMethod.GetPYString(row[curCombSet.PyQueryField].ToString());
            }
        }
        /// <summary>
        /// 控件列表点击事件
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void listView_Info_DoubleClick(object c, EventArgs e)
        {
            // Double-click picks only in DoubleClickSel mode. lv_Item_Click covers single-click
            // mode, so one gesture selects in either configuration.
            if (curCombSet.DoubleClickSel == false) return;//如果不是双击选中则不起作用
            if (lvDropDown.listView_Info.SelectedItems.Count <= 0) return;
            GetSelect();
            UserSelModify = true;
            toolStrip.Close();
        }
        /// <summary>
        /// 控件列表点击事件
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void lv_Item_Click(object c, EventArgs e)
        {
            if (curCombSet.DoubleClickSel == true) return;//如果是双击才起作用

            // In multi-select, choices are confirmed with the OK button, so a click must not close
            // the list.
            if (curCombSet.MultiSelect)                   //如果是多选则不起效果
            {
                return;
            }

            if (lvDropDown.listView_Info.SelectedItems.Count <= 0) return;
            // The strip is hidden before GetSelect writes the combo text, then closed so dropShown
            // resets. Focus goes back to the combo for further typing.
            toolStrip.Visible = false;
            GetSelect();
            UserSelModify = true;
            toolStrip.Close();
            curCombo.Focus();
        }
        #region 绑定表格控件
        /// <summary>
        /// 
        /// </summary>
        private void IniListConfig()
        {
            // Layout for the single-select list only; the multi-select panel keeps the fixed size
            // set in Init.
            if (curCombSet.MultiSelect)
            {}
            else
            {
                //布置窗体的高度和宽度
                lvDropDown.Height = curCombSet.Height;              //格式化高度 
                lvDropDown.Width = curCombSet.Width;                //格式化宽度
                //全局图片列表
                if (curCombSet.Imagelist != null)                   //给列表框，赋图片流
                {
                    // The filter form gets the same images and columns, so its items line up with
                    // the drop-down and the column check in FillFilterFormList passes.
                    lvDropDown.listView_Info.SmallImageList = curCombSet.Imagelist;
                    filterform.listView_Info.SmallImageList= curCombSet.Imagelist;
                }

                //绑定列
                if (curCombSet.ColumnDisplayList == null || curCombSet.ColumnDisplayList == "")
                {
                    // Headers come from ColumnDisplayList when it is given, otherwise from the raw
                    // field names; ColumnWidthList supplies the widths in both cases.
                    if (curCombSet.ColumnFieldList == null || curCombSet.ColumnFieldList == "")
                    {
                        MyMethod.ShowMessage("您未将要构建表的字段传进来，绑定失败！");
                        return;
                    }
                    MyMethod.BuildListViewColumn(lvDropDown.listView_Info, curCombSet.ShowSequence, curCombSet.ColumnFieldList, curCombSet.ColumnWidthList);
                    MyMethod.BuildListViewColumn(filterform.listView_Info, curCombSet.ShowSequence, curCombSet.ColumnFieldList, curCombSet.ColumnWidthList);
                }
                else
                {
                    MyMethod.BuildListViewColumn(lvDropDown.listView_Info, curCombSet.ShowSequence, curCombSet.ColumnDisplayList, curCombSet.ColumnWidthList);
                    MyMethod.BuildListViewColumn(filterform.listView_Info, curCombSet.ShowSequence, curCombSet.ColumnDisplayList, curCombSet.ColumnWidthList);
                }                

                //显示查询面板
                if (!curCombSet.ShowQueryPanel)
                {
                    lvDropDown.panel_Query.Visible = false;
                }
                else
                {
                    lvDropDown.panel_Query.Visible = curCombSet.ShowQueryPanel;
                }
                //显示列
                if (!curCombSet.ShowColumn)
                {
                    // Hides the headers on both lists.
                    lvDropDown.listView_Info.HeaderStyle = ColumnHeaderStyle.None;
                    filterform.listView_Info.HeaderStyle = ColumnHeaderStyle.None;
                }
                //显示网格线
                lvDropDown.listView_Info.GridLines = curCombSet.ShowGrid;
                //显示字体
                if (curCombSet.ShowFont != null)
                {
                    lvDropDown.listView_Info.Font = curCombSet.ShowFont;
                }
                //显示颜色
                Color color = curCombSet.ShowColor;
                lvDropDown.listView_Info.ForeColor = curCombSet.ShowColor;
                //如果一会查询字段未设置
                if (curCombSet.QueryFieldList == null || curCombSet.QueryFieldList == "")
                {
                    // Generates the query fields if none exist; if there are still none, the query
                    // box is hidden, since text_Query_TextChanged would ignore it.
                    QueryFieldManager();
                    if (curCombSet.QueryFieldList == null || curCombSet.QueryFieldList == "")
                    {
                        lvDropDown.panel_Query.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// 根据数据生成的y列宽
        /// </summary>
        private void AdjustColWidth()
        {
            // Multi-select keeps its fixed width, and SortManager is skipped for it as well.
            if (curCombSet.MultiSelect)//如果是多选
            {
                return;
            }
            if (curCombSet.AutoAdJustWidth)
            {
                // Sizes the drop-down to the sum of the column widths plus 25. The result is
                // capped by the room between the combo's left edge on screen and the working
                // area's right edge, then raised to at least 150. Example: columns 100, 120 and 80
                // give 325; with the combo at x 1700 on a 1920-wide working area only 220 is left,
                // so the width is 220.
                int colCounts = lvDropDown.listView_Info.Columns.Count;
                int totalWidth = 0;
                for (int i = 0; i < colCounts; i++)
                {
                    totalWidth += lvDropDown.listView_Info.Columns[i].Width;
                }
                totalWidth += 25;
                //确保下拉框的右边沿不超过屏幕边界
                if (curCombo.Parent != null)
                {
                    Point parPos = curCombo.Parent.PointToScreen(curCombo.Location);
                    Size wtaSize = SystemInformation.WorkingArea.Size;
                    int xDesktop = wtaSize.Width;
                    int apaceRight = xDesktop - parPos.X;
                    if (apaceRight < totalWidth) totalWidth = apaceRight;
                }
                if (totalWidth < 150) totalWidth = 150;
                lvDropDown.Width = totalWidth;
                filterform.Width= totalWidth;
                // With one column, that column takes the panel width minus 30.
                if (colCounts == 1)
                {
                    lvDropDown.listView_Info.Columns[0].Width = lvDropDown.Width - 30;
                    filterform.listView_Info.Columns[0].Width = lvDropDown.Width - 30;
                }
            }
            // Runs whether or not auto width is on, so each fill creates a new column sort
            // manager.
            SortManager();
        }
        /// <summary>
        /// 给控件填充值
        /// </summary>
        private void FillSelectValue()
        {
            // DataBinding_Unselsct builds the multi-select lists when the drop-down opens, not
            // this method.
            if (curCombSet.MultiSelect)//多选填写
            {
                return;
            }
            // There are three sources, in this order: rows from the user's XML configuration, the
            // source rows matching FilterStr, or all source rows.
            if (enableUserConfig)  
            {
                filterformDisplay();
            }
            else if(curCombSet.FilterStr != "")
            {
                // filterstring is refreshed from FilterStr on each fill, so later typed queries
                // are combined with the current filter.
                filterstring = filterStr_test(curCombSet.FilterStr);//更改值
                sufacefilterString(filterstring);//根据filterstring更改值
                AdjustColWidth();
            }
            else
            {
                DataTable curtable = curCombSet.CurTable;              //获得表
                if (curCombSet.ColumnFieldList == null || curCombSet.ColumnFieldList == "")
                {
                    MyMethod.ShowMessage("添充字段未赋值，出错，请重新设置！");
                    return;
                }
                if (curtable == null)//判断表是否初始化
                {
                    return;
                }
                //利用表头判断colcount，以确定列表ListView中的字段数，以免出现初始化错误
                string split = "|";
                // Fields are split on '|', as in 'dm|mc'. The list needs at least as many columns
                // as fields, otherwise the fill stops with a message.
                string[] s = null;//  
                s = curCombSet.ColumnFieldList.Split(split.ToCharArray());
                string[] tip = null;
                if (curCombSet.TipMsgFieldList != "" && curCombSet.TipMsgFieldList != null)
                    tip = curCombSet.TipMsgFieldList.Split(split.ToCharArray());

                if (s.Length > lvDropDown.listView_Info.Columns.Count)
                {
                    MyMethod.ShowMessage("要绑定的字段有" + (s.Length) + "列，而您初始化列表栏只有" + lvDropDown.listView_Info.Columns.Count + "列,程序不能正确初始化，请重新设置!");
                    return;
                }
                int seq = 1;                                             //整数变量

                lvDropDown.listView_Info.BeginUpdate();                  //集合更新，防止在添加充列表过程中的element触发消息机制

                lvDropDown.listView_Info.Items.Clear();                  //先侵掉列表所有对象

                ListViewItem firstitem = null;

                
                // Grouped mode. Select with an empty filter and GroupField as the sort returns the
                // current, non-deleted rows ordered by group, so a new ListViewGroup starts
                // whenever the value changes; an empty value is shown as '<GroupField> 为空'.
                // Leading rows with an empty value match the initial lastfieldvalue and get no
                // group.
                if (curCombSet.GroupField != "")
                {
                    if (!curtable.Columns.Contains(curCombSet.GroupField))
                    {
                        MyMethod.ShowMessage("设置分组的字段：" + curCombSet.GroupField + "在表中不存在，无法初始化！");
                        return;
                    }
                    lvDropDown.listView_Info.ShowGroups = true;
                    string lastfieldvalue = "";
                    string groupname = "";
                    lvDropDown.listView_Info.Groups.Clear();
                    DataRow[] rows = curtable.Select("", curCombSet.GroupField);
                    ListViewGroup listgroup = null;
                    foreach (DataRow row in rows)
                    {
                        // Rows added since the last BuildMyCharField get their pinyin here, but
                        // only where it is still empty.
                        if (curtable.Columns.Contains("PY_Query"))
                        {
                            if (!string.IsNullOrEmpty(curCombSet.PyQueryField))
                            {
                                if (string.IsNullOrEmpty(row["PY_Query"].ToString()))
                                {
                                    row["PY_Query"] = MyMethod.GetPYString(row[curCombSet.PyQueryField].ToString());
                                }
                            }
                        }
                        if (row[curCombSet.GroupField].ToString() != lastfieldvalue)
                        {
                            lastfieldvalue = row[curCombSet.GroupField].ToString();
                            groupname = lastfieldvalue;
                            if (lastfieldvalue.ToString() == "")
                            {
                                groupname = curCombSet.GroupField + " 为空";
                            }
                            listgroup = new ListViewGroup(groupname);
                            lvDropDown.listView_Info.Groups.Insert(lvDropDown.listView_Info.Groups.Count, listgroup);
                        }
                        ListViewItem item = new ListViewItem(listgroup);

                        // With ShowSequence, the item text is a running number from 1 and every
                        // field becomes a subitem; without it, the first field is the text.
                        // Example: fields 'dm|mc' give '1', dm, mc in the first case or dm, mc in
                        // the second. In this branch a field missing from the table throws.
                        if (curCombSet.ShowSequence)
                        {
                            item.Text = seq++.ToString();
                        }
                        int columnindex = 0;
                        foreach (string p in s)
                        {
                            if (!curCombSet.ShowSequence)
                            {
                                if (columnindex == 0)
                                {
                                    columnindex++;
                                    item.Text = row[p].ToString();
                                    continue;
                                }
                            }
                            item.SubItems.Add(row[p].ToString());
                        }
                        //如果后续提示信息字段不为0则编写提示信息
                        if (tip != null)
                        {
                            if (tip.Length != 0)
                            {
                                item.ToolTipText = getTipMsg(row, tip);
                            }
                        }
                        item.ImageIndex = curCombSet.ImageIndex;                          //设置列表的数据项的图片标志
                        item.Tag = getNewValue(row);                                      //部分程序&flag加入对象，最后从所选项获取Tag属性即可
                        lvDropDown.listView_Info.Items.Add(item);                              //将item添加到列表中
                    }
                }
                else//只用键值填充，无需其他方案
                {
                    // Plain mode walks Rows directly, so deleted rows are skipped by hand. A field
                    // missing from the table is reported and shown as an empty subitem instead of
                    // failing.
                    lvDropDown.listView_Info.ShowGroups = false;
                    foreach (DataRow row in curtable.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        if (curtable.Columns.Contains("PY_Query"))
                        {
                            if (!string.IsNullOrEmpty(curCombSet.PyQueryField))
                            {
                                if (string.IsNullOrEmpty(row["PY_Query"].ToString()))
                                {
                                    row["PY_Query"] = MyMethod.GetPYString(row[curCombSet.PyQueryField].ToString());
                                }
                            }
                        }

                        ListViewItem item = new ListViewItem();            //定义当前待添加的列表对象

                        //如果有序号则填充序号进去，如果没有序号则填充第一项进去                        
                        if (curCombSet.ShowSequence)
                        {
                            item.Text = seq++.ToString();
                        }
                        int flag1 = 0;
                        foreach (string p in s)
                        {
                            if (curtable.Columns.Contains(p))
                            {
                                if (!curCombSet.ShowSequence)
                                {
                                    if (flag1 == 0)
                                    {
                                        flag1++;
                                        item.Text = row[p].ToString();
                                        continue;
                                    }
                                }
                                item.SubItems.Add(row[p].ToString());
                            }
                            else
                            {
                                MyMethod.ShowMessage("表" + curtable.TableName + "并不包含字段:" + p);
                                item.SubItems.Add("");
                            }
                        }
                        //如果后续提示信息字段不为0则编写提示信息
                        if (tip != null)
                        {
                            if (tip.Length != 0)
                            {
                                item.ToolTipText = getTipMsg(row, tip);
                            }
                        }
                        item.ImageIndex = curCombSet.ImageIndex;                          //设置列表的数据项的图片标志
                        item.Tag = getNewValue(row);                                      //部分程序&flag加入对象，最后从所选项获取Tag属性即可
                        lvDropDown.listView_Info.Items.Add(item);                              //将item添加到列表中

                    }
                }
                // Width and sorting are adjusted before EndUpdate, so the list repaints once.
                AdjustColWidth();

                lvDropDown.listView_Info.EndUpdate();

                if (firstitem != null)
                {
                    firstitem.Selected = true;
                }
                else
                {
                    // The first row is highlighted, so Enter in the list can pick it at once.
                    if (lvDropDown.listView_Info.Items.Count > 0)
                    {
                        lvDropDown.listView_Info.Items[0].Selected = true;
                    }

                }
            }

            
        }
        /// <summary>
        /// 根据查询字符串进行查询
        /// </summary>
        private void sufacefilterString(string filterstring)
        {
            // Fills listView_Info with the source rows matching filterstring (a DataTable
            // expression), in the same layout as FillSelectValue. With user configuration on, the
            // XML rows are filtered instead.
            if (enableUserConfig)  
            {
                filterformDisplay(filterstring);
                return;
            }
            DataTable curtable = curCombSet.CurTable;              //获得表
            if (curCombSet.ColumnFieldList == null || curCombSet.ColumnFieldList == "")
            {
                MyMethod.ShowMessage("添充字段未赋值，出错，请重新设置！");
                return;
            }
            if (curtable == null)//判断表是否初始化
            {
                return;
            }
            //利用表头判断colcount，以确定列表ListView中的字段数，以免出现初始化错误
            string split = "|";
            string[] s = null;//  
            s = curCombSet.ColumnFieldList.Split(split.ToCharArray());
            string[] tip=null;
            if(curCombSet.TipMsgFieldList!="" && curCombSet.TipMsgFieldList!=null)
                tip = curCombSet.TipMsgFieldList.Split(split.ToCharArray());
            if (s.Length > lvDropDown.listView_Info.Columns.Count)
            {
                MyMethod.ShowMessage("要绑定的字段有" + (s.Length) + "列，而您初始化列表栏只有" + lvDropDown.listView_Info.Columns.Count + "列,程序不能正确初始化，请重新设置!");
                return;
            }
            int seq=1;                                             //整数变量
            lvDropDown.listView_Info.BeginUpdate();                  //集合更新，防止在添加充列表过程中的element触发消息机制
            
            lvDropDown.listView_Info.Items.Clear();                  //先侵掉列表所有对象

            if (curCombSet.GroupField != "")
            {
                if (!curtable.Columns.Contains(curCombSet.GroupField))
                {
                    MyMethod.ShowMessage("设置分组的字段：" + curCombSet.GroupField + "在表中不存在，无法初始化！");
                    return;
                }
                lvDropDown.listView_Info.ShowGroups = true;
                string lastfieldvalue = "";
                string groupname = "";
                lvDropDown.listView_Info.Groups.Clear();
                // Select applies the expression and sorts by group, returning current rows only,
                // so deleted rows need no check. A malformed expression throws from here.
                DataRow[] rows = curtable.Select(filterstring, curCombSet.GroupField);
                ListViewGroup listgroup = null;
                // groupCreated covers leading rows whose group value is empty: they equal the
                // initial lastfieldvalue, so the else branch creates one '<GroupField> 为空' group
                // for them. Example: values '', '', 'A' give that empty-value group and then group
                // 'A'.
                bool groupCreated = false;
                foreach (DataRow row in rows)
                {
                    if (row[curCombSet.GroupField].ToString() != lastfieldvalue)
                    {
                        lastfieldvalue = row[curCombSet.GroupField].ToString();
                        groupname = lastfieldvalue;
                        if (lastfieldvalue.ToString() == "")
                        {
                            groupname = curCombSet.GroupField + " 为空";
                        }
                        listgroup = new ListViewGroup(groupname);
                        lvDropDown.listView_Info.Groups.Insert(lvDropDown.listView_Info.Groups.Count, listgroup);
                        groupCreated = true;
                    }
                    else if (!groupCreated)
                    {
                        if (lastfieldvalue == "")
                        {
                            groupname = curCombSet.GroupField + " 为空";
                        }
                        groupCreated = true;
                        listgroup = new ListViewGroup(groupname);
                        lvDropDown.listView_Info.Groups.Insert(lvDropDown.listView_Info.Groups.Count, listgroup);
                    }
                    ListViewItem item = new ListViewItem(listgroup);
                    if (curCombSet.ShowSequence)
                    {
                        item.Text = seq++.ToString();
                    }
                    int columnindex = 0;
                    foreach (string p in s)
                    {
                        if (!curCombSet.ShowSequence)
                        {
                            if (columnindex == 0)
                            {
                                columnindex++;
                                item.Text = row[p].ToString();
                                continue;
                            }
                        }
                        item.SubItems.Add(row[p].ToString());
                    }
                    //如果后续提示信息字段不为0则编写提示信息
                    if (tip != null)
                    {
                        if (tip.Length != 0)
                        {
                            item.ToolTipText = getTipMsg(row, tip);
                        }
                    }
                    item.ImageIndex = curCombSet.ImageIndex;                          //设置列表的数据项的图片标志
                    item.Tag = getNewValue(row);                                      //部分程序&flag加入对象，最后从所选项获取Tag属性即可
                    lvDropDown.listView_Info.Items.Add(item);                              //将item添加到列表中
                }
            }
            else
            {
                // No field check here: a field missing from the table throws while the row is
                // read.
                DataRow[] rows2 = curtable.Select(filterstring);
                foreach (DataRow row in rows2)
                {
                    ListViewItem item = new ListViewItem();            //定义当前待添加的列表对象
                    //如果有序号则填充序号进去，如果没有序号则填充第一项进去
                    if (curCombSet.ShowSequence)
                    {
                        item.Text = seq++.ToString();
                    }
                    int flag1 = 0;
                    foreach (string p in s)
                    {
                        if (!curCombSet.ShowSequence)
                        {
                            if (flag1 == 0)
                            {
                                flag1++;
                                item.Text = row[p].ToString();
                                continue;
                            }
                        }
                        item.SubItems.Add(row[p].ToString());
                    }
                    //如果后续提示信息字段不为0则编写提示信息
                    if (tip != null)
                    {
                        if (tip.Length != 0)
                        {
                            item.ToolTipText = getTipMsg(row,tip);
                        }
                    }
                    item.ImageIndex = curCombSet.ImageIndex;                          //设置列表的数据项的图片标志
                    item.Tag = getNewValue(row);                                      //部分程序&flag加入对象，最后从所选项获取Tag属性即可
                    lvDropDown.listView_Info.Items.Add(item);                              //将item添加到列表中
                }
            }
            lvDropDown.listView_Info.EndUpdate();
            if (lvDropDown.listView_Info.Items.Count > 0)
            {
                lvDropDown.listView_Info.Items[0].Selected = true;
            }
        }
        /// <summary>
        ///  根据查询条件在控件的列表栏这查询数据，并进行填充
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void text_Query_TextChanged(object c, EventArgs e)
        {
            // Filters the drop-down as the user types in its query box; it does nothing without
            // query fields or a table.
            if (curCombSet.QueryFieldList == null || curCombSet.QueryFieldList == "")
            {
                return;
            }
            if (curCombSet.CurTable == null)
            {
                return;
            }
            // Builds an OR of LIKE tests over QueryFieldList, with single quotes doubled. Example:
            // fields 'mc|bz' and text ab give "mc like '%ab%' or bz like '%ab%'", plus "or
            // PY_Query like '%ab%'" when the pinyin column exists. An empty box gives '%%', which
            // matches every non-null value.
            string seperator = "|";
            string[] field = curCombSet.QueryFieldList.Split(seperator.ToCharArray());
            string query = "";
            foreach (string p in field)
            {
                if (query != "")
                {
                    query += " or ";
                }
                query += p + " like '%" + lvDropDown.text_Query.Text.Replace("'", "''") + "%'";
            }
            if (curCombSet.PyQueryField != "")
            {
                if (curCombSet.CurTable.Columns.Contains("PY_Query"))
                {
                    query = query + " or PY_Query like '%" + lvDropDown.text_Query.Text.Replace("'", "''") + "%'";
                }
            }
            if(query =="")
            {
                FillSelectValue();
            }
            else
            {
                //如果机器配置了filterstring则首位需要加()
                if (curCombSet.FilterStr != "")
                {
                    if (!string.IsNullOrEmpty(filterstring))
                    {
                        // The parentheses keep the OR chain inside the filter: '(filter) and (a or
                        // b)'.
                        query = "(" + filterstring + ") and (" + query + ")";
                    }
                }
                sufacefilterString(query);
            }   
        }
        /// <summary>
        /// 检查数据源是否发生了变化，动态更新combobox，主要用于在解决combobox对应的表重新绑定数据的问题
        /// </summary>
        private void InspectTable()
        {
            // Called by DropMyList before showing. An explicit change flag refills after
            // rebuilding the pinyin column; otherwise a newer TableModifyTime alone refills. Both
            // paths store the new time stamp.
            if (bflagTableChange)
            {
                BuildMyCharField();
                FillSelectValue();

                bflagTableChange = false;
                if (curCombSet.curDataTableInfo != null)
                {
                    dateTimeTableModify = curCombSet.curDataTableInfo.TableModifyTime;
                }
            }
            else
            {
                if (curCombSet.curDataTableInfo != null)
                {
                    if (curCombSet.curDataTableInfo.TableModifyTime != dateTimeTableModify)
                    {
                        dateTimeTableModify = curCombSet.curDataTableInfo.TableModifyTime;
                        FillSelectValue();
                    }
                }
            }
        }
        #endregion
        #region 输入过滤窗体
        /// <summary>
        /// 根据输入的文字在过滤窗体中显示匹配的数据
        /// </summary>
        /// <param name="text"></param>
        private void createuserForm(string text)
        {
            // Rebuilds the filter form list for typed text, or hides the form when there is no
            // query field, no table or no text. The query is built as in text_Query_TextChanged,
            // but searches the combo's own text.
            if (!filterform.Visible)
            {
                return;
            }
            if (curCombSet.QueryFieldList == null || curCombSet.QueryFieldList == "")
            {
                filterform.Visible = false;
                return;
            }
            if (curCombSet.CurTable == null)
            {
                filterform.Visible = false;
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                filterform.Visible = false;
                return;
            }
            string keyword = text.Replace("'", "''");
            string seperator = "|";
            string[] field = curCombSet.QueryFieldList.Split(seperator.ToCharArray());
            string query = "";
            foreach (string p in field)
            {
                if (query != "")
                {
                    query += " or ";
                }
                query += p + " like '%" + keyword + "%'";
            }
            if (curCombSet.PyQueryField != "")
            {
                if (curCombSet.CurTable.Columns.Contains("PY_Query"))
                {
                    query = query + " or PY_Query like '%" + keyword + "%'";
                }
            }
            if (query == "")
            {
                filterform.Visible = false;
                return;
            }
            if (curCombSet.FilterStr != "")
            {
                if (!string.IsNullOrEmpty(filterstring))
                {
                    query = "(" + filterstring + ") and (" + query + ")";
                }
            }
            // Rows go to the filter form's list, not listView_Info, so the drop-down keeps its own
            // filter.
            FillFilterFormList(query, filterform.listView_Info);
        }
        /// <summary>
        /// 根据查询字符串向指定的列表中填充数据
        /// </summary>
        /// <param name="query"></param>
        /// <param name="listView"></param>
        private void FillFilterFormList(string query, ListView listView)
        {
            // Filter rows use image index 0 rather than curCombSet.ImageIndex.
            int imageIndex = 0;
            DataTable curtable = curCombSet.CurTable;              //获得表
            if (curCombSet.ColumnFieldList == null || curCombSet.ColumnFieldList == "")
            {
                MyMethod.ShowMessage("添充字段未赋值，出错，请重新设置！");
                return;
            }
            if (curtable == null)//判断表是否初始化
            {
                return;
            }
            string split = "|";
            string[] s = null;
            s = curCombSet.ColumnFieldList.Split(split.ToCharArray());
            string[] tip = null;
            if (curCombSet.TipMsgFieldList != "" && curCombSet.TipMsgFieldList != null)
                tip = curCombSet.TipMsgFieldList.Split(split.ToCharArray());
            if (s.Length > listView.Columns.Count)
            {
                MyMethod.ShowMessage("要绑定的字段有" + (s.Length) + "列，而您初始化列表栏只有" + lvDropDown.listView_Info.Columns.Count + "列,程序不能正确初始化，请重新设置!");
                return;
            }
            int seq = 1;
            listView.BeginUpdate();
            listView.Items.Clear();
            //从数据库中读取过滤数据
            if (curCombSet.GetFilterDataTableFromDB)
            {
                // Database mode. A BackgroundWorker runs the query while the UI thread pumps
                // messages with Application.DoEvents until bLoadingFromDB is cleared, so other UI
                // events, including further keystrokes, can run during the wait. The rows shown
                // then come from dbFilterTable, not CurTable.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                bLoadingFromDB = true;
                worker.RunWorkerAsync(query);
                while (bLoadingFromDB)
                {
                    Application.DoEvents();
                }
                curtable = dbFilterTable;
            }
            if (curCombSet.GroupField != "")
            {
                if (!curtable.Columns.Contains(curCombSet.GroupField))
                {
                    MyMethod.ShowMessage("设置分组的字段：" + curCombSet.GroupField + "在表中不存在，无法初始化！");
                    return;
                }
                listView.ShowGroups = true;
                string lastfieldvalue = "";
                string groupname = "";
                listView.Groups.Clear();
                // Select re-applies the same query to the chosen table; in database mode that
                // includes the PY_Query column built on the result.
                DataRow[] rows = curtable.Select(query, curCombSet.GroupField);
                ListViewGroup listgroup = null;
                bool groupCreated = false;
                foreach (DataRow row in rows)
                {
                    if (row[curCombSet.GroupField].ToString() != lastfieldvalue)
                    {
                        lastfieldvalue = row[curCombSet.GroupField].ToString();
                        groupname = lastfieldvalue;
                        if (lastfieldvalue.ToString() == "")
                        {
                            groupname = curCombSet.GroupField + " 为空";
                        }
                        listgroup = new ListViewGroup(groupname);
                        listView.Groups.Insert(listView.Groups.Count, listgroup);
                        groupCreated = true;
                    }
                    else if (!groupCreated)
                    {
                        if (lastfieldvalue == "")
                        {
                            groupname = curCombSet.GroupField + " 为空";
                        }
                        groupCreated = true;
                        listgroup = new ListViewGroup(groupname);
                        listView.Groups.Insert(listView.Groups.Count, listgroup);
                    }
                    ListViewItem item = new ListViewItem(listgroup);
                    if (curCombSet.ShowSequence)
                    {
                        item.Text = seq++.ToString();
                    }
                    int columnindex = 0;
                    foreach (string p in s)
                    {
                        if (!curCombSet.ShowSequence)
                        {
                            if (columnindex == 0)
                            {
                                columnindex++;
                                item.Text = row[p].ToString();
                                continue;
                            }
                        }
                        item.SubItems.Add(row[p].ToString());
                    }
                    if (tip != null)
                    {
                        if (tip.Length != 0)
                        {
                            item.ToolTipText = getTipMsg(row, tip);
                        }
                    }
                    item.ImageIndex = imageIndex;
                    item.Tag = getNewValue(row);
                    listView.Items.Add(item);
                }
            }
            else
            {
                DataRow[] rows2 = null;
                // An expression the DataTable cannot parse or evaluate leaves the list empty
                // instead of throwing.
                try
                {
                    rows2 = curtable.Select(query);
                }
                catch
                {
                    listView.EndUpdate();
                    return;
                }
                foreach (DataRow row in rows2)
                {
                    ListViewItem item = new ListViewItem();
                    if (curCombSet.ShowSequence)
                    {
                        item.Text = seq++.ToString();
                    }
                    int flag1 = 0;
                    foreach (string p in s)
                    {
                        if (!curCombSet.ShowSequence)
                        {
                            if (flag1 == 0)
                            {
                                flag1++;
                                item.Text = row[p].ToString();
                                continue;
                            }
                        }
                        item.SubItems.Add(row[p].ToString());
                    }
                    if (tip != null)
                    {
                        if (tip.Length != 0)
                        {
                            item.ToolTipText = getTipMsg(row, tip);
                        }
                    }
                    item.ImageIndex = imageIndex;
                    item.Tag = getNewValue(row);
                    listView.Items.Add(item);
                }
            }
            listView.EndUpdate();
            if (listView.Items.Count > 0)
            {
                listView.Items[0].Selected = true;
            }
        }
        /// <summary>
        /// 后台从数据库中读取过滤数据
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object c, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread. The LIKE chain is reused as an SQL WHERE over the
                // table's original query, but everything from 'or PY_Query' on is cut off, because
                // that column exists only in memory. Example: "mc like '%ab%' or PY_Query like
                // '%ab%'" becomes "mc like '%ab%'".
                string sql = curCombSet.curDataTableInfo.OldStrSql;
                string query = e.Argument.ToString();
                if (query.Contains("or PY_Query"))
                {
                    query = query.Substring(0, query.IndexOf("or PY_Query")).Trim();
                }
                sql = "select * from (" + sql + ") where " + query;
                int recordCount = curCombSet.curDataTableInfo.PageRecordCount;
                // Passes 0 and PageRecordCount to GetDataTable, then adds pinyin to the result.
                dbFilterTable = curCombSet.curDataTableInfo.OPDB.GetDataTable(sql, 0, recordCount);
                BuildMyCharField(dbFilterTable);
            }
            catch (Exception)
            {
            }
            // Cleared after the try, so a failed query still ends the wait loop; a failing
            // GetDataTable call leaves dbFilterTable unchanged.
            bLoadingFromDB = false;
        }
        /// <summary>
        /// 过滤窗体中按下回车时选择
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void childform_listView_Info_KeyDown(object c, KeyEventArgs e)
        {
            // Enter in the filter form picks the highlighted row and hides the form.
            if (e.KeyData == Keys.Return)
            {
                if (filterform.listView_Info.SelectedItems.Count <= 0)
                {
                    return;
                }
                GetFilterFormSelect();
                filterform.Visible = false;
                UserSelModify = true;
            }
        }
        /// <summary>
        /// 过滤窗体中点击时选择
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void childform_listView_Info_DoubleClick(object c, EventArgs e)
        {
            // Wired to the filter list's Click event, so one click picks.
            if (filterform.listView_Info.SelectedItems.Count <= 0) return;
            GetFilterFormSelect();
            filterform.Visible = false;
            UserSelModify = true;
        }
        /// <summary>
        /// 获取过滤窗体中的选择值
        /// </summary>
        private void GetFilterFormSelect()
        {
            // Same flow as GetSelect, for the filter form's list. Writing curCombo.Text fires
            // curCombo_textchanged while the form is still visible, which refills it with the
            // chosen display text before the caller hides it.
            if (filterform.listView_Info.SelectedItems[0].Tag == null)
            {
                MyMethod.ShowMessage("获取数据失败，列表初始化存在问题！");
                return;
            }
            curvalue = (userValue)filterform.listView_Info.SelectedItems[0].Tag;
            if (SelectChangeEvent != null)
            {
                // changeflag marks a pick that repeats the current value and text; the event is
                // raised anyway.
                if (UserSelValue == curvalue.MeberValue && curCombo.Text == curvalue.DisplayValue)
                {
                    changeflag = true;
                }
            }
            UserSelValue = curvalue.MeberValue;
            curCombo.Text = curvalue.DisplayValue;
            TextShowValue = curvalue.DisplayValue;
            SetCombosign();
        }
        /// <summary>
        /// 在控件下方弹出过滤窗体
        /// </summary>
        private void filterFormPopup()
        {
            // Places the form just under the combo, or above it when it would pass the bottom of
            // the primary screen. Example: combo top 900, height 21, form 300, screen 1080: 922 +
            // 300 exceeds 1080, so Y becomes 922 - 300 - 21 - 1 = 600.
            Point pt = curCombo.Parent.PointToScreen(curCombo.Location);
            pt.Y = pt.Y + curCombo.Height + 1;
            if (pt.Y + filterform.Height > Screen.PrimaryScreen.Bounds.Height)
            {
                pt.Y = pt.Y - filterform.Height - curCombo.Height - 1;
            }
            // The caret and selection are saved because showing the form and re-activating the
            // owner reset them.
            int selectionStart = curCombo.SelectionStart;
            int selectionLength = curCombo.SelectionLength;
            filterform.StartPosition = FormStartPosition.Manual;
            filterform.Location = pt;
            // The form is shown with the combo's form as its owner, so it stays above that form
            // without TopMost.
            if (curCombo.FindForm() != null)
            {
                filterform.TopMost = false;
                filterform.Show(curCombo.FindForm());
            }
            else
            {
                filterform.Show();
            }
            // Focus goes straight back to the combo, so typing continues there while the form only
            // displays matches.
            curCombo.FindForm().Activate();
            curCombo.Focus();
            if (!string.IsNullOrEmpty(curCombo.Text) && selectionStart >= 0 && selectionLength >= 0)
            {
                try
                {
                    curCombo.SelectionStart = selectionStart;
                    curCombo.SelectionLength = selectionLength;
                }
                catch
                {
                }
            }
        }
        #endregion
        #region 键盘操作
        /// <summary>
        /// 绑定键盘事件
        /// </summary>
        private void BeginKeyBoard()
        {
            // The combo handles the popup and navigation keys; the query box hands arrows and
            // Enter to the list; the list picks on Enter or forwards typed keys to the query box.
            curCombo.KeyDown += new KeyEventHandler(curCombo_KeyDown);
            curCombo.KeyPress += new KeyPressEventHandler(curCombo_KeyPress);
            lvDropDown.text_Query.KeyDown += new KeyEventHandler(text_Query_KeyDown);
            lvDropDown.listView_Info.KeyDown += new KeyEventHandler(listView_Info_KeyDown);
        }
        private void curCombo_KeyPress(object c, KeyPressEventArgs e)
        {
            // OnlySelect swallows every typed character, so text can only come from a pick;
            // otherwise only Enter is swallowed.
            if (curCombSet.OnlySelect)
            {
                e.Handled = true;
            }
            else if (e.KeyChar.ToString() == "\r")
            {
                e.Handled = true;
            }
        }
        private void listView_Info_KeyDown(object c, KeyEventArgs e)
        {
            // Enter picks the highlighted row. With nothing highlighted, an empty list closes and
            // a non-empty one stays open.
            if (e.KeyData == Keys.Return)
            {
                if (lvDropDown.listView_Info.SelectedItems.Count <= 0)
                {
                    if (lvDropDown.listView_Info.Items.Count == 0)
                    {
                        toolStrip.Close();
                    }
                    return;
                }
                GetSelect();
                UserSelModify = true;
                toolStrip.Close();
            }
            // Tab moves to the query box.
            if (e.KeyData == Keys.Tab)
            {
                lvDropDown.text_Query.Focus();
            }
            //数字键
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                lvDropDown.text_Query.Focus();
                // Typing in the list restarts the search with that key. Keys.D5 gives '5', letter
                // keys give their upper-case name such as 'A', and numpad keys such as NumPad7
                // give their last character, '7'. The text change then refilters through
                // text_Query_TextChanged.
                lvDropDown.text_Query.Text = e.KeyData.ToString().Replace("D", "");
                lvDropDown.text_Query.Select(lvDropDown.text_Query.Text.Length, 0);
            }
            //字母键
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                lvDropDown.text_Query.Focus();
                lvDropDown.text_Query.Text = e.KeyData.ToString();
                lvDropDown.text_Query.Select(lvDropDown.text_Query.Text.Length, 0);
            }
            //小键盘数字键
            if (e.KeyValue >= 96 && e.KeyValue <= 105)
            {
                lvDropDown.text_Query.Focus();
                lvDropDown.text_Query.Text = e.KeyData.ToString().Substring(e.KeyData.ToString().Length - 1);
                lvDropDown.text_Query.Select(lvDropDown.text_Query.Text.Length, 0);
            }
            if (e.KeyData == Keys.Back)
            {
                lvDropDown.text_Query.Focus();
                if (lvDropDown.text_Query.Text != "")
                {
                    // Backspace removes one character from the query box.
                    lvDropDown.text_Query.Text = lvDropDown.text_Query.Text.Substring(0, lvDropDown.text_Query.Text.Length - 1);
                    lvDropDown.text_Query.Select(lvDropDown.text_Query.Text.Length, 0);
                }
            }
        }
        private void text_Query_KeyDown(object c, KeyEventArgs e)
        {
            // The arrow keys move from the query box into the list; with no items there is nothing
            // to move to.
            int count = lvDropDown.listView_Info.Items.Count;
            if (count == 0)
            {
                return;
            }
            if (e.KeyData == Keys.Down)
            {
                lvDropDown.listView_Info.Focus();
                // Down highlights the item after the current one, wrapping to the first. Example:
                // with 5 items and index 4 selected, the next index is 5, so item 0 is selected
                // and the Focused mark is not moved.
                int index = 0;
                if (lvDropDown.listView_Info.SelectedItems.Count > 0)
                {
                    index = lvDropDown.listView_Info.SelectedItems[0].Index + 1;
                }
                if (index >= count)
                {
                    lvDropDown.listView_Info.Items[0].Selected = true;
                }
                else
                {
                    lvDropDown.listView_Info.Items[index].Selected = true;
                }
                lvDropDown.listView_Info.Focus();
                if (index < lvDropDown.listView_Info.Items.Count)
                {
                    lvDropDown.listView_Info.Items[index].Focused = true;
                }
            }
            if (e.KeyData == Keys.Up)
            {
                lvDropDown.listView_Info.Focus();
                // Up jumps to the first item.
                lvDropDown.listView_Info.Items[0].Selected = true;
                lvDropDown.listView_Info.Focus();
                lvDropDown.listView_Info.Items[0].Focused = true;
            }
            if (e.KeyData == Keys.Return)
            {
                // Enter only moves focus to the list; a second Enter there picks the row.
                lvDropDown.listView_Info.Focus();
            }
        }
        private void curCombo_KeyDown(object c, KeyEventArgs e)
        {
            // Up moves the caret to the end of the text.
            if (e.KeyData == Keys.Up)
            {
                curCombo.SelectionStart = curCombo.Text.Length;
            }
            if (e.KeyData == Keys.Down)
            {
                // Down enters the filter form's list when it is showing, otherwise it opens the
                // drop-down; Handled stops the combo's own item navigation.
                if (filterform.Visible)
                {
                    filterform.Activate();
                    filterform.listView_Info.Focus();
                    e.Handled = true;
                    return;
                }
                DropMyList(null, null);
                e.Handled = true;
            }
            if (e.KeyData == Keys.Back || e.KeyData == Keys.Delete)
            {
                // Deleting the whole selected text clears the box and hides the filter form.
                if (curCombo.SelectedText == curCombo.Text)
                {
                    curCombo.Text = "";
                    filterform.Visible = false;
                }
            }
            // With OnlySelect, Left and Right jump the caret to the start or end, and the key is
            // marked handled.
            if (curCombSet.OnlySelect)
            {
                if (e.KeyData == Keys.Left)
                {
                    curCombo.SelectionStart = 0;
                }
                if (e.KeyData == Keys.Right)
                {
                    curCombo.SelectionStart = curCombo.Text.Length;
                }
                e.Handled = true;
            }
            else if (e.KeyValue == 229)//输入法输入
            {
                // Recorded for the half-second test in curCombo_textchanged.
                RecodInputData = DateTime.Now;
            }
            else
            {
                // Keys that produce no text are excluded: Alt and Ctrl combinations, Caps Lock,
                // Insert, Delete, Pause, the arrows, Page Up and Page Down, Shift (16), and the
                // Windows and menu keys (91, 93).
                bool isInputKey = !e.Alt && !e.Control && e.KeyData != Keys.Capital && e.KeyData != Keys.Insert && e.KeyData != Keys.Delete && e.KeyData != Keys.Pause && e.KeyData != Keys.Down && e.KeyData != Keys.Left && e.KeyData != Keys.Up && e.KeyData != Keys.Right && e.KeyData != Keys.Prior && e.KeyData != Keys.Next && e.KeyValue != 16 && e.KeyValue != 91 && e.KeyValue != 93;
                if (isInputKey)
                {
                    // The first text key opens the filter form, except Backspace, Enter, F1 to F12
                    // (112 to 123), or when the table is missing or empty.
                    if (!filterform.Visible && e.KeyData != Keys.Back && e.KeyData != Keys.Return && (e.KeyValue < 112 || e.KeyValue > 123) && curCombSet.CurTable != null && curCombSet.CurTable.Rows.Count > 0)
                    {
                        filterFormPopup();
                    }
                }
                // Escape closes the filter form.
                if (e.KeyData == Keys.Escape)
                {
                    if (filterform.Visible)
                    {
                        filterform.Visible = false;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 更换数据源表并刷新列表
        /// </summary>
        /// <param name="newTable"></param>
        public void RefreshDataTable(DataTable newTable)
        {
            // Swaps the source and refills. The TableCleared and TableNewRow handlers attached in
            // Init stay on the previous table, and PY_Query is not built here; FillSelectValue
            // fills it only where the column already exists.
            curCombSet.CurTable = newTable;
            FillSelectValue();
        }
        /// <summary>
        /// 重新读取用户配置并刷新列表
        /// </summary>
        public void RefreshDataTable()
        {
            // Re-reads the user configuration first, since the fill depends on enableUserConfig.
            Load_20140907UserConfig();
            FillSelectValue();
        }
        /// <summary>
        /// 获取列表中的选择值
        /// </summary>
        private void GetSelect()
        {
            // Multi-select collects the checked items instead of the highlighted one.
            if (curCombSet.MultiSelect)
            {
                GetMultiSelect();
                return;
            }
            // Callers check SelectedItems.Count first. An item without a Tag only produces a
            // message and leaves the value as it was.
            if (lvDropDown.listView_Info.SelectedItems[0].Tag == null)
            {
                MyMethod.ShowMessage("获取数据失败，列表初始化存在问题！");
                return;
            }
            curvalue = (userValue)lvDropDown.listView_Info.SelectedItems[0].Tag;
            if (SelectChangeEvent != null)
            {
                if (UserSelValue == curvalue.MeberValue && curCombo.Text == curvalue.DisplayValue)
                {
                    changeflag = true;
                }
            }
            // Writing curCombo.Text fires curCombo_textchanged; SetCombosign then raises
            // SelectChangeEvent with the new curvalue.
            UserSelValue = curvalue.MeberValue;
            curCombo.Text = curvalue.DisplayValue;
            TextShowValue = curvalue.DisplayValue;
            SetCombosign();
        }
        /// <summary>
        /// 获取勾选的多个值
        /// </summary>
        private void GetMultiSelect()
        {
            // Joins the checked items in list order. Example: items 01/A and 03/C checked with
            // separator ',' give UserSelValue '01,03' and text 'A,C'. An exception stops the loop
            // and keeps what was joined so far.
            UserSelValue = "";
            TextShowValue = "";
            string memberValue = "";
            string displayValue = "";
            try
            {
                foreach (ListViewItem item in lvDropDown.listView_Info.Items)
                {
                    if (!item.Checked)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(UserSelValue))
                    {
                        UserSelValue += curCombSet.MulteSelectSep;
                        TextShowValue += curCombSet.MulteSelectSep;
                    }
                    memberValue = GetItemValue(item, ref displayValue);
                    UserSelValue += memberValue;
                    TextShowValue += displayValue;
                }
            }
            catch
            {
            }
            curCombo.Text = TextShowValue;
            // GetItemValue leaves curvalue at the last checked item, so that is the value the
            // event carries.
            SetCombosign();
        }
        /// <summary>
        /// 获取列表项的保存值和显示值
        /// </summary>
        /// <param name="item"></param>
        /// <param name="displayValue"></param>
        /// <returns></returns>
        private string GetItemValue(ListViewItem item, ref string displayValue)
        {
            // Also updates curvalue as a side effect.
            if (item.Tag == null)
            {
                MyMethod.ShowMessage("获取数据失败，列表初始化存在问题！");
                displayValue = "";
                return "";
            }
            curvalue = (userValue)item.Tag;
            displayValue = curvalue.DisplayValue;
            return curvalue.MeberValue;
        }
        /// <summary>
        /// 触发选择变化事件
        /// </summary>
        private void SetCombosign()
        {
            // The args are built even with no subscribers; the event is raised synchronously, with
            // the combo as sender.
            CombSelectChangeEventArgs args = new CombSelectChangeEventArgs();
            args.curvalue = curvalue;
            if (SelectChangeEvent != null)
            {
                SelectChangeEvent(curCombo, args);
            }
        }
        /// <summary>
        /// 获取当前选择的数据行
        /// </summary>
        /// <returns></returns>
        public DataRow GetCurSelRow()
        {
            // Null before the first pick or lookup; the returned row may since have been deleted
            // from or detached from its table.
            if (curvalue == null)
            {
                return null;
            }
            return curvalue.curRow;
        }
        /// <summary>
        /// 构建用户选择值表
        /// </summary>
        private void BuildUserValueTable()
        {
            // A one-row table named UserSel with empty DisplayValue and MeberValue columns.
            userValueTable = new DataTable();
            userValueTable.TableName = "UserSel";
            userValueTable.Columns.Add(new DataColumn("DisplayValue", typeof(System.String)));
            userValueTable.Columns.Add(new DataColumn("MeberValue", typeof(System.String)));
            DataRow row = userValueTable.NewRow();
            row["DisplayValue"] = "";
            row["MeberValue"] = "";
            userValueTable.Rows.Add(row);
        }
        /// <summary>
        /// 根据数据行生成选择值对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private userValue getNewValue(DataRow row)
        {
            // DisplayValue joins the DisplayField columns with SpaceSign, so 'dm|mc' with
            // SpaceSign ' ' on dm=01, mc=Apple gives '01 Apple'. MeberValue is the SaveTagField
            // value or ''. HideGetValue joins the HideGetField columns the same way, or copies
            // MeberValue when none are set. A listed column missing from the row's table throws.
            userValue value = new userValue();
            value.curRow = row;
            string split = "|";
            string[] displayFields = curCombSet.DisplayField.Split(split.ToCharArray());
            string text = "";
            foreach (string p in displayFields)
            {
                if (text != "") text += curCombSet.SpaceSign;
                text += row[p].ToString();
            }
            value.DisplayValue = text;
            if (curCombSet.SaveTagField != "" && curCombSet.SaveTagField != null)
                value.MeberValue = row[curCombSet.SaveTagField].ToString();
            else
                value.MeberValue = "";
            if (curCombSet.HideGetField != "")
            {
                string[] hideFields = curCombSet.HideGetField.Split(split.ToCharArray());
                text = "";
                foreach (string p in hideFields)
                {
                    if (text != "") text += curCombSet.SpaceSign;
                    text += row[p].ToString();
                }
                value.HideGetValue = text;
            }
            else
            {
                value.HideGetValue = value.MeberValue;
            }
            return value;
        }
        /// <summary>
        /// 生成提示信息
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tip"></param>
        /// <returns></returns>
        private string getTipMsg(DataRow row, string[] tip)
        {
            // One line per tip field, in the order given by TipMsgFieldList.
            string msg = "";
            foreach (string p in tip)
            {
                if (msg != "") msg += "\n";
                msg += row[p].ToString();
            }
            return msg;
        }
        #region 绑定表格控件,针对多选的情况
        /// <summary>
        /// 绑定可选数据窗口
        /// </summary>
        private void DataBinding_Unselsct()
        {
            // Fills the two-list multi-select panel. With no table or no rows, both lists are
            // emptied and OK is disabled.
            if (curCombSet.CurTable == null || curCombSet.CurTable.Rows.Count == 0)//如果对象表为空
            {
                lvDropDown.listView_UnSelList.Items.Clear();
                lvDropDown.listView_SelList.Items.Clear();
                lvDropDown.btn_MutiSelOK2.Enabled = false;
            }
            else
            {
                // Skips the rebuild while the combo still shows the summary of an unchanged
                // selection, keeping both lists as they are.
                if (!CheckMultiSelected())
                {
                    return;
                }
                lvDropDown.btn_MutiSelOK2.Enabled = true;
                // Works on a copy, so HWSelState marks and moves do not change the source table;
                // each rebuild discards earlier marks.
                datatable = curCombSet.CurTable.Copy(); //将对象数据拷贝到数据底表
                datatable.Columns.Add("HWSelState", typeof(System.Int32));
                GetExists();                            //将已有值插入数据库
                string split = "|";
                fieldName = curCombSet.ColumnFieldList.Split(split.ToCharArray());          //获取绑定字段数
                // ColumnDisplayList must be set here, since Split is called on it.
                fieldDisplay = curCombSet.ColumnDisplayList.Split(split.ToCharArray());     //获取显示字段数
                DataToListView();                                                           //将数据放进lv中
            }
        }
        /// <summary>
        /// 检测是否需要进行下一步动作
        /// </summary>
        /// <returns></returns>
        private bool CheckMultiSelected()
        {
            // Returns true when the lists must be rebuilt: when they are empty, when UserSelValue
            // changed since the last confirm, or when the combo text is not the count summary.
            // Example: hint '共:count项' splits into '共' and '项', so text '共3项' matches and the
            // result is false; without a hint, the default '已有…项被选择' is tested.
            if (lvDropDown.listView_UnSelList.Items.Count == 0 && lvDropDown.listView_SelList.Items.Count == 0)
            {
                return true;
            }
            if (UserSelValue != HistoryUserSelValue)
            {
                return true;
            }
            string text = curCombo.Text;
            string mulselectshow = curCombSet.MulteSelectHit;
            if (string.IsNullOrEmpty(mulselectshow))
            {
                if (text.StartsWith("已有") && text.EndsWith("项被选择"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                int pos = curCombSet.MulteSelectHit.IndexOf(":count", StringComparison.CurrentCultureIgnoreCase);
                if (pos == -1)
                {
                    MyMethod.ShowMessage("描述文件定义存在问题，多选提示中未出现:count关键字。");
                    return true;
                }
                string prestr = curCombSet.MulteSelectHit.Substring(0, pos);
                // 6 is the length of ':count'.
                string endstr = curCombSet.MulteSelectHit.Substring(pos + 6);
                if (text.StartsWith(prestr) && text.EndsWith(endstr))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// 检测是否需要进行下一步
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private bool CheckMultiSelected(string text)
        {
            // The same summary test for a given text. SetShowValue uses it, so a summary written
            // back as a value is not parsed as member values.
            string mulselectshow = curCombSet.MulteSelectHit;
            if (string.IsNullOrEmpty(mulselectshow))
            {
                if (text.StartsWith("已有") && text.EndsWith("项被选择"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                int pos = curCombSet.MulteSelectHit.IndexOf(":count", StringComparison.CurrentCultureIgnoreCase);
                if (pos == -1)
                {
                    MyMethod.ShowMessage("描述文件定义存在问题，多选提示中未出现:count关键字。");
                    return true;
                }
                string prestr = curCombSet.MulteSelectHit.Substring(0, pos);
                string endstr = curCombSet.MulteSelectHit.Substring(pos + 6);
                if (text.StartsWith(prestr) && text.EndsWith(endstr))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// 获取已知的选择值，如果有默认值则使用默认值
        /// </summary>
        private void GetExists()
        {
            // The chosen values come from UserSelValue, or from DefaultValue when that is empty;
            // null means none.
            string src = "";
            if (!string.IsNullOrEmpty(UserSelValue))
            {
                src = UserSelValue;
            }
            else
            {
                if (!string.IsNullOrEmpty(curCombSet.DefaultValue))
                {
                    src = curCombSet.DefaultValue;
                }
            }

            if (string.IsNullOrEmpty(src))
            {
                exists = null;
            }
            else
            {
                // One leading and one trailing single quote are stripped, then the string is split
                // on each character of MulteSelectSep. Example: "'01,02'" with ',' gives 01 and
                // 02.
                src = src.Trim();
                if (src.StartsWith("'"))
                {
                    src = src.Substring(1);
                }
                if (src.EndsWith("'"))
                {
                    src = src.Substring(0, src.Length - 1);
                }
                exists = src.Split(curCombSet.MulteSelectSep.ToCharArray());
            }
        }
        /// <summary>
        /// 根据绑定字段和显示字段生成多选的提示信息，两者不匹配时不提示
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string getMultiTipMsg(DataRow row)
        {
            // Tip lines of the form 'header：value', one per field; a header Code with value 01
            // gives 'Code：01'.
            if (fieldName.Length != fieldDisplay.Length)
            {
                return "";
            }
            string msg = "";
            for (int i = 0; i < fieldName.Length; i++)
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    msg += "\n";
                }
                msg += fieldDisplay[i];
                msg += "：";
                msg += row[fieldName[i]].ToString();
            }
            return msg;
        }
        /// <summary>
        /// 将数据插入数据控件anzhuangde方法
        /// </summary>
        private void DataToListView()
        {
            DataRow[] rows = null;
            // filterstring is rebuilt from FilterStr here. When it contains the letters 'in' and a
            // comma, each comma becomes "','", so "dm in ('01,02')" becomes "dm in ('01','02')".
            filterstring = "";
            //过滤已存在值
            if (curCombSet.FilterStr != "")
            {
                filterstring = filterStr_test(curCombSet.FilterStr);
                if (filterstring.IndexOf("in") > -1 && filterstring.Contains(","))
                {
                    filterstring = filterstring.Replace(",", "','");
                }
            }
            if (string.IsNullOrEmpty(filterstring))
            {
                rows = datatable.Select();
            }
            else
            {
                rows = datatable.Select(filterstring);
            }
            lvDropDown.listView_UnSelList.BeginUpdate();
            lvDropDown.listView_UnSelList.Items.Clear();
            lvDropDown.listView_SelList.BeginUpdate();
            lvDropDown.listView_SelList.Items.Clear();
            // Rows found in exists are marked 1 and added to the selected list by findExists; the
            // rest are marked 0 and listed as unselected. Rows outside the filter keep a null
            // HWSelState, so they match neither state query later.
            foreach (DataRow row in rows)
            {
                if (findExists(row))          //查看现有值是否已经绑定
                {
                    row["HWSelState"] = 1;    //已绑定状态
                }
                else
                {
                    row["HWSelState"] = 0;
                    // Groups[0] must exist on each list. With GroupField set, each item goes into
                    // a group headed by its value, created on first use.
                    ListViewItem listitem = new ListViewItem(lvDropDown.listView_UnSelList.Groups[0]);
                    if(!string.IsNullOrEmpty(curCombSet.GroupField))
                    {
                        string groupv = row[curCombSet.GroupField].ToString();
                        bool state = false;
                        ListViewGroup group=null;
                        foreach (ListViewGroup p in lvDropDown.listView_UnSelList.Groups)
                        {
                            if (p.Header == groupv)
                            {
                                state = true;
                                group = p;
                                break;
                            }
                        }
                        if (!state)
                        {
                            group = new ListViewGroup(groupv, groupv);
                            lvDropDown.listView_UnSelList.Groups.Add(group);
                        }
                        listitem.Group = group;
                    }
                    listitem.Text = row[curCombSet.DisplayField].ToString();
                    listitem.Tag = row;
                    listitem.ToolTipText = getMultiTipMsg(row);
                    listitem.ImageIndex = 3;
                    lvDropDown.listView_UnSelList.Items.Add(listitem);

                }
            }
            lvDropDown.listView_UnSelList.EndUpdate();
            lvDropDown.listView_SelList.EndUpdate();
        }
        /// <summary>
        /// 查看是否需要已有值
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool findExists(DataRow row)
        {
            // Compares SaveTagField with each chosen value, trimmed and case-insensitive. On a
            // match it also adds the row to the selected list, so the call has a side effect.
            if (exists == null)
            {
                return false;
            }
            string curstore = row[curCombSet.SaveTagField].ToString().ToLower().Trim();
            foreach (string p in exists)
            {
                if (p.ToLower().Trim() == curstore)
                {
                    ListViewItem listitem = new ListViewItem(lvDropDown.listView_SelList.Groups[0]);
                    if (!string.IsNullOrEmpty(curCombSet.GroupField))
                    {
                        string groupv = row[curCombSet.GroupField].ToString();
                        bool state = false;
                        ListViewGroup group = null;
                        foreach (ListViewGroup q in lvDropDown.listView_SelList.Groups)
                        {
                            if (q.Header == groupv)
                            {
                                state = true;
                                group = q;
                                break;
                            }
                        }
                        if (!state)
                        {
                            group = new ListViewGroup(groupv, groupv);
                            lvDropDown.listView_SelList.Groups.Add(group);
                        }
                        listitem.Group = group;
                    }
                    listitem.Text = row[curCombSet.DisplayField].ToString();
                    listitem.Tag = row;
                    listitem.ToolTipText = getMultiTipMsg(row);
                    listitem.ImageIndex = 4;
                    lvDropDown.listView_SelList.Items.Add(listitem);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 多选测试
        /// </summary>
        private void mutiSelecttest()
        {
            DataBinding_Unselsct();
        }

        #region 不参与控件事物处理
        /// <summary>
        /// 多选确定，主要用于获得选择到的值
        /// </summary>
        private void iniText_mutliSelect_test()
        {
            // Confirms the two-list selection from the datatable rows with HWSelState=1, in table
            // order. Example: selected rows 01/A and 03/C with separator ',' give UserSelValue
            // '01,03' and TextShowValue 'A,C'.
            UserSelValue = "";
            TextShowValue = "";
            int count0 = 0;
            try
            {
                string filter = "HWSelState=1";
                foreach (DataRow row in datatable.Select(filter))
                {
                    count0++;
                    if (!string.IsNullOrEmpty(UserSelValue))
                    {
                        UserSelValue = UserSelValue + curCombSet.MulteSelectSep;
                        TextShowValue = TextShowValue + curCombSet.MulteSelectSep;
                    }
                    UserSelValue += row[curCombSet.SaveTagField].ToString();
                    TextShowValue += row[curCombSet.DisplayField].ToString();
                }
                //按源字段和目标字段重新赋值
                string[] srcColumns = curCombSet.SourceColumns.Split(',');
                string[] dstColumns = curCombSet.DestinationColumns.Split(',');
                if (srcColumns.Length != 0 && srcColumns.Length == dstColumns.Length)
                {
                    MultiSelectValueRow = datatable.NewRow();
                    for (int i = 0; i < srcColumns.Length; i++)
                    {
                        string sCol = srcColumns[i];
                        string dCol = dstColumns[i];
                        string dData = "";
                        foreach (DataRow row in datatable.Select(filter))
                        {
                            if (!string.IsNullOrEmpty(dData))
                            {
                                dData = dData + curCombSet.MulteSelectSep;
                            }
                            dData = dData + row[sCol].ToString();
                        }
                        MultiSelectValueRow[dCol] = dData;
                    }
                }
            }
            catch
            {
            }

            // proCareTextChange blocks curCombo_textchanged during the write. One value, or a grid
            // host, shows the joined text; more values show the count summary.
            proCareTextChange = true;
            if (count0 <= 1 || ParentGrid != null)
            {
                curCombo.Text = TextShowValue;
            }
            else
            {
                curCombo.Text = Final_println(count0);
            }
            // Stored so CheckMultiSelected can tell later outside changes from this confirmed
            // value.
            HistoryUserSelValue = UserSelValue;
            proCareTextChange = false;
            SetCombosign();
        }
        /// <summary>
        /// 多选测试，根据text = 赋值, 来处理值
        /// </summary>
        /// <param name="text"></param>
        private void iniText_mutliSelect_test(string text)
        {
            // Loads a multi-value string set from outside; a count summary is ignored.
            if (!CheckMultiSelected(text))  //如果没有发生更改则不进行重绘值
            {
                return;
            }
            string text1 = "";
            // Each non-empty value is mapped to its display text by Final_strdef. Example: '01,03'
            // gives 'A,C' and a count of 2, so outside a grid the combo shows the summary.
            // UserSelValue keeps the raw text; no event is raised and HistoryUserSelValue is not
            // updated.
            string[] values = text.Split(curCombSet.MulteSelectSep.ToCharArray());
            bool isString = !IsNumType(curCombSet.SaveTagField);   //是否是数字类型的，根据保留字段判断
            int count = 0;
            foreach (string v in values)
            {
                if (string.IsNullOrEmpty(v))
                {
                    continue;
                }
                count++;
                if (!string.IsNullOrEmpty(text1))
                {
                    text1 = text1 + curCombSet.MulteSelectSep;
                }
                text1 += Final_strdef(v, isString);
            }
            UserSelValue = text;
            proCareTextChange = true;
            if (count <= 1 || ParentGrid != null)
            {
                curCombo.Text = text1;
            }
            else
            {
                curCombo.Text = Final_println(count);
            }
            proCareTextChange = false;
            TextShowValue = text1;
        }
        /// <summary>
        /// 生成多选时的提示文字
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private string Final_println(int count)
        {
            // Grid hosts show the raw values. Otherwise the hint is lower-cased and ':count' is
            // replaced, so no hint and a count of 3 give '已有3项被选择'.
            if (ParentGrid != null)
            {
                return UserSelValue;
            }
            string hint = (curCombSet.MulteSelectHit ?? "").ToLower();
            if (string.IsNullOrEmpty(hint))
            {
                return "已有" + count.ToString() + "项被选择";
            }
            hint = hint.Replace(":count", count.ToString());
            return hint;
        }
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void text_SelQuery_TextChanged(object c, EventArgs e)
        {
            // An empty box lists every selected row again.
            if (string.IsNullOrEmpty(lvDropDown.text_SelQuery.Text))       //默认为选中值
            {
                ChangeBySelQuery("HWSelState=1");
            }
            else
            {
                // Builds a filter over the copy. Numeric DisplayField or SaveTagField columns
                // compare with '=' against the text parsed as a number in invariant format, or the
                // literal null when it does not parse; text fields use LIKE; PY_Query is added
                // when present. Example: text field mc, numeric dm and input 12 give "(mc like
                // '%12%' or dm=12 or PY_Query like '%12%') and HWSelState=1".
                string query = lvDropDown.text_SelQuery.Text.Replace("'", "''");
                decimal num;
                string numQuery = decimal.TryParse(query, out num) ? num.ToString(System.Globalization.CultureInfo.InvariantCulture) : "null";
                OPDataTable odt = new OPDataTable(curCombSet.CurTable);
                string newquery = "(" + curCombSet.DisplayField;
                if (odt.IsNumType(curCombSet.DisplayField))
                {
                    newquery = newquery + "=" + numQuery;
                }
                else
                {
                    newquery = newquery + " like '%" + query + "%'";
                }
                newquery = newquery + " or " + curCombSet.SaveTagField;
                if (odt.IsNumType(curCombSet.SaveTagField))
                {
                    newquery = newquery + "=" + numQuery;
                }
                else
                {
                    newquery = newquery + " like '%" + query + "%'";
                }
                if (curCombSet.CurTable.Columns.Contains("PY_Query"))
                {
                    newquery = newquery + " or PY_Query like '%" + query + "%'";
                }
                newquery = newquery + ")";
                if (curCombSet.FilterStr != "")
                {
                    // This also updates the shared filterstring, which the typed-text queries
                    // reuse.
                    filterstring = filterStr_test(curCombSet.FilterStr);
                    if (!string.IsNullOrEmpty(filterstring))
                    {
                        newquery = filterstring + " and (" + newquery + ")";                        
                    }
                }
                newquery += " and HWSelState=1";
                ChangeBySelQuery(newquery);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void text_UnSelQuery_TextChanged(object c, EventArgs e)
        {
            // Mirror of the selected-list search, for rows with HWSelState=0.
            if (string.IsNullOrEmpty(lvDropDown.text_UnSelQuery.Text))       //默认为选中值
            {
                ChangeByUnSelQuery("HWSelState=0");
            }
            else
            {
                string query = lvDropDown.text_UnSelQuery.Text.Replace("'", "''");
                decimal num;
                string numQuery = decimal.TryParse(query, out num) ? num.ToString(System.Globalization.CultureInfo.InvariantCulture) : "null";
                OPDataTable odt = new OPDataTable(curCombSet.CurTable);
                string newquery = "(" + curCombSet.DisplayField;
                if (odt.IsNumType(curCombSet.DisplayField))
                {
                    newquery = newquery + "=" + numQuery;
                }
                else
                {
                    newquery = newquery + " like '%" + query + "%'";
                }
                newquery = newquery + " or " + curCombSet.SaveTagField;
                if (odt.IsNumType(curCombSet.SaveTagField))
                {
                    newquery = newquery + "=" + numQuery;
                }
                else
                {
                    newquery = newquery + " like '%" + query + "%'";
                }
                if (curCombSet.CurTable.Columns.Contains("PY_Query"))
                {
                    newquery = newquery + " or PY_Query like '%" + query + "%'";
                }
                newquery = newquery + ")";
                if (curCombSet.FilterStr != "")
                {
                    filterstring = filterStr_test(curCombSet.FilterStr);
                    if (!string.IsNullOrEmpty(filterstring))
                    {
                        newquery = filterstring + " and (" + newquery + ")";
                    }
                }
                newquery += " and HWSelState=0";
                ChangeByUnSelQuery(newquery);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="query"></param>
        private void ChangeByUnSelQuery(string query)
        {
            // Rebuilds the unselected list from datatable; a query the DataTable rejects leaves
            // the list as it was.
            DataRow[] rows = null;
            try
            {
                rows = datatable.Select(query);
            }
            catch
            {
                return;
            }

            lvDropDown.listView_UnSelList.BeginUpdate();
            lvDropDown.listView_UnSelList.Items.Clear();
            foreach (DataRow row in rows)
            {
                ListViewItem listitem = new ListViewItem(lvDropDown.listView_UnSelList.Groups[0]);
                if (!string.IsNullOrEmpty(curCombSet.GroupField))
                {
                    string groupv = row[curCombSet.GroupField].ToString();
                    bool state = false;
                    ListViewGroup group = null;
                    foreach (ListViewGroup p in lvDropDown.listView_UnSelList.Groups)
                    {
                        if (p.Header == groupv)
                        {
                            state = true;
                            group = p;
                            break;
                        }
                    }
                    if (!state)
                    {
                        group = new ListViewGroup(groupv, groupv);
                        lvDropDown.listView_UnSelList.Groups.Add(group);
                    }
                    listitem.Group = group;
                }
                listitem.Text = row[curCombSet.DisplayField].ToString();
                listitem.Tag = row;
                listitem.ToolTipText = getMultiTipMsg(row);
                listitem.ImageIndex = 3;
                lvDropDown.listView_UnSelList.Items.Add(listitem);
            }
            lvDropDown.listView_UnSelList.EndUpdate();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="query"></param>
        private void ChangeBySelQuery(string query)
        {
            // Rebuilds the selected list from datatable; a query the DataTable rejects leaves the
            // list as it was.
            DataRow[] rows = null;
            try
            {
                rows = datatable.Select(query);
            }
            catch
            {
                return;
            }

            lvDropDown.listView_SelList.BeginUpdate();
            lvDropDown.listView_SelList.Items.Clear();
            foreach (DataRow row in rows)
            {
                ListViewItem listitem = new ListViewItem(lvDropDown.listView_SelList.Groups[0]);
                if (!string.IsNullOrEmpty(curCombSet.GroupField))
                {
                    string groupv = row[curCombSet.GroupField].ToString();
                    bool state = false;
                    ListViewGroup group = null;
                    foreach (ListViewGroup p in lvDropDown.listView_SelList.Groups)
                    {
                        if (p.Header == groupv)
                        {
                            state = true;
                            group = p;
                            break;
                        }
                    }
                    if (!state)
                    {
                        group = new ListViewGroup(groupv, groupv);
                        lvDropDown.listView_SelList.Groups.Add(group);
                    }
                    listitem.Group = group;
                }
                listitem.Text = row[curCombSet.DisplayField].ToString();
                listitem.Tag = row;
                listitem.ToolTipText = getMultiTipMsg(row);
                listitem.ImageIndex = 4;
                lvDropDown.listView_SelList.Items.Add(listitem);
            }
            lvDropDown.listView_SelList.EndUpdate();
        }
        #region 移动数据
        void listView_SelList_DoubleClick(object c, EventArgs e)
        {
            // A double-click moves the highlighted selected rows back.
            btn_Del_Click(null, null);
        }
        void listView_UnselList_DoubleClick(object c, EventArgs e)
        {
            // A double-click moves the highlighted unselected rows over.
            btn_Sel_Click(null, null);
        }

        void btn_DelAll_Click(object c, EventArgs e)
        {
            // Asks for confirmation, then moves every item of the selected list back, marking its
            // row 0.
            if (!MyMethod.GetUserSel("确定将当前选择项全部清除吗？"))
            {
                return;
            }
            lvDropDown.listView_UnSelList.BeginUpdate();
            lvDropDown.listView_SelList.BeginUpdate();
            foreach (ListViewItem listitem in lvDropDown.listView_SelList.Items)
            {
                DataRow row = (DataRow)listitem.Tag;
                row["HWSelState"] = 0;
                ListViewItem listitem2 = new ListViewItem(lvDropDown.listView_UnSelList.Groups[0]);
                if (!string.IsNullOrEmpty(curCombSet.GroupField))
                {
                    string groupv = row[curCombSet.GroupField].ToString();
                    bool state = false;
                    ListViewGroup group = null;
                    foreach (ListViewGroup p in lvDropDown.listView_UnSelList.Groups)
                    {
                        if (p.Header == groupv)
                        {
                            state = true;
                            group = p;
                            break;
                        }
                    }
                    if (!state)
                    {
                        group = new ListViewGroup(groupv, groupv);
                        lvDropDown.listView_UnSelList.Groups.Add(group);
                    }
                    listitem2.Group = group;
                }
                listitem2.Text = listitem.Text;
                listitem2.Tag = listitem.Tag;
                listitem2.ToolTipText = listitem.ToolTipText;
                listitem2.ImageIndex = 4;
                lvDropDown.listView_UnSelList.Items.Add(listitem2);
            }
            lvDropDown.listView_SelList.Items.Clear();
            lvDropDown.listView_UnSelList.EndUpdate();
            lvDropDown.listView_SelList.EndUpdate();
        }

        void btn_Del_Click(object c, EventArgs e)
        {
            // Moves the highlighted rows back and marks them 0. The row objects are shared through
            // Tag, so the mark is what the confirm step reads.
            if (lvDropDown.listView_SelList.SelectedItems.Count == 0)
            {
                return;
            }
            lvDropDown.listView_UnSelList.BeginUpdate();
            lvDropDown.listView_SelList.BeginUpdate();
            foreach (ListViewItem listitem in lvDropDown.listView_SelList.SelectedItems)
            {
                DataRow row = (DataRow)listitem.Tag;
                row["HWSelState"] = 0;
                ListViewItem listitem2 = new ListViewItem(lvDropDown.listView_UnSelList.Groups[0]);
                if (!string.IsNullOrEmpty(curCombSet.GroupField))
                {
                    string groupv = row[curCombSet.GroupField].ToString();
                    bool state = false;
                    ListViewGroup group=null;
                    foreach (ListViewGroup p in lvDropDown.listView_UnSelList.Groups)
                    {
                        if (p.Header == groupv)
                        {
                            state = true;
                            group = p;
                            break;
                        }
                    }
                    if (!state)
                    {
                        group = new ListViewGroup(groupv, groupv);
                        lvDropDown.listView_UnSelList.Groups.Add(group);
                    }
                    listitem2.Group = group;
                }
                listitem2.Text = listitem.Text;
                listitem2.Tag = listitem.Tag;
                listitem2.ToolTipText = listitem.ToolTipText;
                listitem2.ImageIndex = 3;
                lvDropDown.listView_UnSelList.Items.Add(listitem2);
                listitem.Remove();
            }
            lvDropDown.listView_UnSelList.EndUpdate();
            lvDropDown.listView_SelList.EndUpdate();
        }

        void btn_SelAll_Click(object c, EventArgs e)
        {
            // After confirmation, moves every listed unselected item over; rows hidden by the
            // search box are not moved.
            if (!MyMethod.GetUserSel("确定将当前未选择项全部移到已选择项中吗？"))
            {
                return;
            }
            lvDropDown.listView_UnSelList.BeginUpdate();
            lvDropDown.listView_SelList.BeginUpdate();
            foreach (ListViewItem listitem in lvDropDown.listView_UnSelList.Items)
            {
                DataRow row = (DataRow)listitem.Tag;
                row["HWSelState"] = 1;
                ListViewItem listitem2 = new ListViewItem(lvDropDown.listView_SelList.Groups[0]);
                if (!string.IsNullOrEmpty(curCombSet.GroupField))
                {
                    string groupv = row[curCombSet.GroupField].ToString();
                    bool state = false;
                    ListViewGroup group = null;
                    foreach (ListViewGroup p in lvDropDown.listView_SelList.Groups)
                    {
                        if (p.Header == groupv)
                        {
                            state = true;
                            group = p;
                            break;
                        }
                    }
                    if (!state)
                    {
                        group = new ListViewGroup(groupv, groupv);
                        lvDropDown.listView_SelList.Groups.Add(group);
                    }
                    listitem2.Group = group;
                }
                listitem2.Text = listitem.Text;
                listitem2.Tag = listitem.Tag;
                listitem2.ToolTipText = listitem.ToolTipText;
                listitem2.ImageIndex = 4;
                lvDropDown.listView_SelList.Items.Add(listitem2);
            }
            lvDropDown.listView_UnSelList.Items.Clear();
            lvDropDown.listView_UnSelList.EndUpdate();
            lvDropDown.listView_SelList.EndUpdate();
        }

        private void btn_Sel_Click(object c, EventArgs e)
        {
            // Moves the highlighted unselected rows to the selected list with HWSelState 1.
            if (lvDropDown.listView_UnSelList.SelectedItems.Count == 0)
            {
                return;
            }
            lvDropDown.listView_UnSelList.BeginUpdate();
            lvDropDown.listView_SelList.BeginUpdate();
            foreach (ListViewItem listitem in lvDropDown.listView_UnSelList.SelectedItems)
            {
                DataRow row = (DataRow)listitem.Tag;
                row["HWSelState"] = 1;
                ListViewItem listitem2 = new ListViewItem(lvDropDown.listView_SelList.Groups[0]);
                if (!string.IsNullOrEmpty(curCombSet.GroupField))
                {
                    string groupv = row[curCombSet.GroupField].ToString();
                    bool state = false;
                    ListViewGroup group = null;
                    foreach (ListViewGroup p in lvDropDown.listView_SelList.Groups)
                    {
                        if (p.Header == groupv)
                        {
                            state = true;
                            group = p;
                            break;
                        }
                    }
                    if (!state)
                    {
                        group = new ListViewGroup(groupv, groupv);
                        lvDropDown.listView_SelList.Groups.Add(group);
                    }
                    listitem2.Group = group;
                }
                listitem2.Text = listitem.Text;
                listitem2.Tag = listitem.Tag;
                listitem2.ToolTipText = listitem.ToolTipText;
                listitem2.ImageIndex = 4;
                lvDropDown.listView_SelList.Items.Add(listitem2);
                listitem.Remove();
            }
            lvDropDown.listView_UnSelList.EndUpdate();
            lvDropDown.listView_SelList.EndUpdate();
        }
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void btn_MutiSelOK2_Click(object c, EventArgs e)
        {
            // Hides the panel, writes the result from the HWSelState marks, then closes the strip.
            toolStrip.Visible = false;
            iniText_mutliSelect_test();
            toolStrip.Close();
            UserSelModify = true;
        }
        #endregion
        /// <summary>
        /// 排序控件
        /// 注意：如果不是标准表加载技术的combobox不要参与该调用，否则无法正常排序
        /// </summary>
        private void SortManager()
        {
            //配置数据赋值类型
            string seperator = "|";
            // Chooses a comparer for each list column from the field's data type. Int16, Int32,
            // UInt16 and UInt32 sort as Int32; Int64 and UInt64 as Int64; Double and Decimal as
            // Double; DateTime as dates; anything else as text. With ShowSequence, the number
            // column 0 sorts as Int32 and the fields start at column 1.
            string[] field = curCombSet.ColumnFieldList.Split(seperator.ToCharArray());
            OPDataTable odt = new OPDataTable(curCombSet.CurTable);
            int colcounts = lvDropDown.listView_Info.Columns.Count;
            System.Type[] setType = new System.Type[colcounts];
            if (curCombSet.ShowSequence)
            {
                setType.SetValue(typeof(ListViewInt32Sort), 0);
                int series = 1;
                foreach (string p in field)
                {
                    System.Type curtype = odt.GetSpecFieldKind(p);
                    string curType = "";
                    // A type that cannot be determined sorts as text.
                    if (curtype == null)
                    {
                        curType = "string";
                    }
                    else
                    {
                        curType = curtype.Name.ToLower().Trim();
                    }
                    switch (curType)
                    {
                        case "int16":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "int32":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "int64":
                            setType.SetValue(typeof(ListViewInt64Sort), series);
                            break;
                        case "uint16":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "uint32":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "uint64":
                            setType.SetValue(typeof(ListViewInt64Sort), series);
                            break;
                        case "double":
                            setType.SetValue(typeof(ListViewDoubleSort), series);
                            break;
                        case "decimal":
                            setType.SetValue(typeof(ListViewDoubleSort), series);
                            break;
                        case "datetime":
                            setType.SetValue(typeof(ListViewDateSort), series);
                            break;
                        default:
                            setType.SetValue(typeof(ListViewTextSort), series);
                            break;
                    }
                    series++;
                }
            }
            else
            {
                int series = 0;
                foreach (string p in field)
                {
                    string curType =odt.GetSpecFieldKind(p).Name.ToLower().Trim();
                    switch (curType)
                    {
                        case "int16":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "int32":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "int64":
                            setType.SetValue(typeof(ListViewInt64Sort), series);
                            break;
                        case "uint16":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "uint32":
                            setType.SetValue(typeof(ListViewInt32Sort), series);
                            break;
                        case "uint64":
                            setType.SetValue(typeof(ListViewInt64Sort), series);
                            break;
                        case "double":
                            setType.SetValue(typeof(ListViewDoubleSort), series);
                            break;
                        case "decimal":
                            setType.SetValue(typeof(ListViewDoubleSort), series);
                            break;
                        case "datetime":
                            setType.SetValue(typeof(ListViewDateSort), series);
                            break;
                        default:
                            setType.SetValue(typeof(ListViewTextSort), series);
                            break;
                    }
                    series++;
                }
            }
            // Hands the list and comparer types to ListViewSortManager, with -1 as the starting
            // column and ascending order.
            ListViewSortManager sortmanager = new ListViewSortManager(lvDropDown.listView_Info,setType,-1,SortOrder.Ascending);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Value"></param>
        public void SetShowValue(string Value)
        {
            // Sets the choice from a member value, for example when a record loads. It does
            // nothing without SaveTagField, and shows the value raw when that field is not a
            // column.
            string filter = "";
            if (string.IsNullOrEmpty(curCombSet.SaveTagField))
            {
                return;
            }
            if (!curCombSet.CurTable.Columns.Contains(curCombSet.SaveTagField)) 
            {
                UserSelValue = Value;
                curCombo.Text = Value;
                TextShowValue = Value;
                return;
            }
            //多选
            if (curCombSet.MultiSelect)
            {
                iniText_mutliSelect_test(Value);
                return;
            }
            else
            {
                // Builds the lookup: numeric fields use 'F=5', or 'F is null' for an empty value;
                // other fields use "F='value'".
                if (IsNumType(curCombSet.SaveTagField))
                {
                    if (string.IsNullOrEmpty(Value))
                    {
                        filter = curCombSet.SaveTagField + " is null";
                    }
                    else
                    {
                        filter = curCombSet.SaveTagField+ "=" + Value;
                    }
                }
                else
                {
                    filter = curCombSet.SaveTagField + "='" + Value + "'";
                }
                DataRow[] rows = null;
                try
                {
                    rows = curCombSet.CurTable.Select(filter);
                }
                catch (Exception)
                {
                    // A value the filter cannot evaluate, such as text for a numeric field, clears
                    // the choice after a message.
                    MyMethod.ShowMessage("值类型错误，无法录入！");
                    UserSelValue = "";
                    curCombo.Text = "";
                    TextShowValue = "";
                    return;
                }
                if (rows.Length != 0)
                {
                    // Keeps curvalue when it already has this member value, so a previously picked
                    // row survives when several rows share the value; otherwise the first match is
                    // used.
                    if (curvalue != null && curvalue.MeberValue.ToString()==Value)
                    {
                        //保留当前值
                    }
                    else
                    {
                        curvalue = getNewValue(rows[0]);
                    }
                    UserSelValue = curvalue.MeberValue;
                    // An empty display value falls back to the member value.
                    if (string.IsNullOrEmpty(curvalue.DisplayValue))
                    {
                        curCombo.Text = curvalue.MeberValue;
                        TextShowValue = curvalue.MeberValue;
                    }
                    else
                    {
                        curCombo.Text = curvalue.DisplayValue;
                        TextShowValue = curvalue.DisplayValue;
                    }
                    SetCombosign();
                }
                else
                {
                    // No match: the raw value is shown and kept, curvalue stays as it was, and no
                    // event is raised.
                    UserSelValue = Value;
                    curCombo.Text = Value;
                    TextShowValue = Value;
                }
            }

        }
        /// <summary>
        /// 该方法需要查询到软件开发当前列的数据表的字段类型，查询难度有点大，考虑一会优化方式，先写一个简单的判断方式
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public bool IsNumType(string FieldName)
        {
            // Char, String and DateTime count as non-numeric; every other type, Boolean included,
            // counts as numeric and gets an unquoted literal. A missing column throws.
            bool flag = true;
            Type t = curCombSet.CurTable.Columns[FieldName].DataType;
            switch (t.Name)
            {
                case "Char":
                    flag = false;
                    break;
                case "String":
                    flag = false;
                    break;
                case "DateTime":
                    flag = false;
                    break;
                default:
                    flag = true;
                    break;
            }
            return flag;
        }
        /// <summary>
        /// 根据Value赋值
        /// </summary>
        private string Final_strdef(string w1, bool isString)
        {
            // Looks up the display text for one member value, such as '03' giving 'C'; with no
            // match, or a filter that fails, it returns the value itself.
            string text0 = w1;
            string filtertest = "";
            if (isString)
            {
                filtertest = curCombSet.SaveTagField + "='" + w1 + "'";
            }
            else
            {
                filtertest = curCombSet.SaveTagField + "=" + w1;
            }
            try
            {
                DataRow[] tempRows = curCombSet.CurTable.Select(filtertest);
                if (tempRows.Length != 0)
                {
                    text0 = tempRows[0][curCombSet.DisplayField].ToString();
                }
            }
            catch
            {
                text0 = w1;
            }
            return text0;
        }
        /// <summary>
        /// 根据条件执行下拉框的下拉动作
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void DropMyList(object c, EventArgs e)
        {
            // Handles the combo's DropDown event and the Down key. While the list is open it
            // closes it instead, so the drop-down toggles.
            if (curCombSet == null)
            {
                MyMethod.ShowMessage("未给组合下拉控件配置对象D_CombDataWindowInfo赋值，无法初始化对象。");
                return;
            }
            if (dropShown) 
            {
                toolStrip.Close();
                return;

            }
            // The panel is at least 280 pixels wide before the content checks.
            if (lvDropDown.Width < 280)
            {
                lvDropDown.Width = 280;
            }
            // Refills if the table changed, widens the columns to ColumnWidthList, then lays out
            // and shows the strip.
            InspectTable();
            ApplyColumnWidthList();
            ListControlConfig();
        }

        /// <summary>
        /// 动态布置按钮
        /// </summary>
        private void BuildToolStrip()
        {
            // Hosts lvDropDown in a ToolStripDropDown; AutoSize off lets the host keep the panel's
            // size.
            toolStripControl = new ToolStripControlHost(lvDropDown);//添加要显示的窗口到DemoForm面板上.

            toolStripControl.AutoSize = false;//必须设置autosize为fasele,这样才能改变大小.
            toolStrip = new ToolStripDropDown();
            toolStrip.Width = curCombo.Width;   //格式化控件宽度

            toolStrip.Items.Add(toolStripControl);

            // The blue back color shows through the one-pixel left and right padding as a side
            // border.
            toolStrip.BackColor = Color.Blue;
            toolStrip.Padding = new Padding(1, 0, 1, 0);
            toolStrip.Closed += new ToolStripDropDownClosedEventHandler(toolStrip_Closed);
        }
        /// <summary>
        /// 当toolstrip关闭时,dropShown置为false
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void toolStrip_Closed(object c, ToolStripDropDownClosedEventArgs e) 
        {
            // Runs however the strip closes, including clicks outside it, so dropShown stays
            // accurate.
            dropShown = false;
        }
        /// <summary>
        /// 设置选择控件
        /// </summary>
        private void ListControlConfig()
        {
            // Sizes the panel, refills when needed, and shows the drop-down; it returns while the
            // tool strip has not been built.
            if (toolStrip == null)
            {
                return;
            }
            if (curCombSet.MultiSelect)
            {
                lvDropDown.Width = 524;                               //最宽不超过524px  
                lvDropDown.Height = 304;                              //最宽不超过304px
                curCombSet.Width = 524;
                curCombSet.Height = 304;
                lvDropDown.panel_MutiSel.Height = 304;
            }
            else
            {
                // Single select also turns checkboxes off.
                lvDropDown.panel_MutiSel.Height = 0;                  //使多选面板失效
                lvDropDown.listView_Info.CheckBoxes = false;
            }
            // The typing list is hidden so it does not stay open under the drop-down.
            filterform.Visible = false;
            if (lvDropDown.Width < curCombo.Width)
            {
                lvDropDown.Width = curCombo.Width;
            }
            //执行字体字号设定
            if (lvDropDown.Font.Size != curCombo.Font.Size)
            {
                lvDropDown.Font = curCombo.Font;
            }
            //判断过滤字段是否发生变化
            if (ParentGrid == null)
            {
                //如果过滤字段发生变化，进行初始化
                if (!string.IsNullOrEmpty(curCombSet.FilterStr)&&curCombSet.FilterStr.IndexOf(":")>0)
                {
                    // Standalone combo: a FilterStr with ':' after its first character refills the
                    // list on every opening. Otherwise the list refills only when FilterStrModify
                    // or the change flag is set, and it is emptied when the bound table has no
                    // rows.
                    FillSelectValue();
                }
                else
                {
                    //如果过滤字段没发生变化，则实用传统模式考察过滤字段是否发生变化
                    if (curCombSet.FilterStrModify || bflagTableChange)
                    {
                        FillSelectValue();
                        curCombSet.FilterStrModify = false;
                        bflagTableChange = false;
                    }
                    if (curCombSet.curDataTableInfo != null)
                    {
                        if (curCombSet.curDataTableInfo.CurTable.Rows.Count == 0)
                            lvDropDown.listView_Info.Items.Clear();
                    }
                }
                
            }
            else
            {
                // Grid host: the list refills on a table change, after rebuilding the pinyin
                // column, or when FilterStr contains ':' anywhere.
                if (bflagTableChange)
                {
                    BuildMyCharField();
                    FillSelectValue();
                    bflagTableChange = false;
                }
                else
                {
                    if (!string.IsNullOrEmpty(curCombSet.FilterStr) && curCombSet.FilterStr.IndexOf(":")>=0)
                    {
                        FillSelectValue();
                    }
                }
            }
            // Opens above the combo when the list bottom would pass the bottom of the primary
            // screen. Example: top 950, height 21 and list 304 give 950 + 22 + 304 = 1276, more
            // than 1080, so the strip is shown at minus its own height.
            Point pt = curCombo.Parent.PointToScreen(curCombo.Location);
            int y = pt.Y + curCombo.Height+1+ lvDropDown.Height;
            if (y > Screen.PrimaryScreen.Bounds.Height)
            {
                toolStrip.Show(curCombo, 0, -toolStrip.Height - 1);//执行下拉程序
                dropShown = true;
                toolStrip.Focus();
                // Focus goes to the list so arrows and Enter work at once; toolStripClickLocation
                // then highlights the current value.
                toolStripControl.Control.Focus();
                lvDropDown.listView_Info.Focus();
                toolStripClickLocation();
                lvDropDown.timer_CheckCombo.Enabled = true;
            }
            else
            {
                toolStrip.Show(curCombo, 0, curCombo.Height+1);//执行下拉程序
                toolStrip.Focus();
                toolStripControl.Control.Focus();
                dropShown = true;
                lvDropDown.listView_Info.Focus();
                toolStripClickLocation();
                lvDropDown.timer_CheckCombo.Enabled = true;
            }
        }
        /// <summary>
        /// 按照设置的列宽扩展列表的列宽
        /// </summary>
        private void ApplyColumnWidthList()
        {
            // Widens list columns to the '|' widths in ColumnWidthList and never narrows them;
            // with ShowSequence the first width goes to column 1. Example: '80|abc|200' with width
            // 100 on columns 1 to 3 keeps column 1 at 100, skips 'abc', and sets column 3 to 200.
            // Bad numbers and extra widths fall into the catch.
            if (string.IsNullOrEmpty(curCombSet.ColumnWidthList))
            {
                return;
            }
            string[] widths = curCombSet.ColumnWidthList.Split('|');
            int index = 0;
            if (curCombSet.ShowSequence)
            {
                index = 1;
            }
            int width = 100;
            foreach (string p in widths)
            {
                try
                {
                    width = int.Parse(p);
                    if (lvDropDown.listView_Info.Columns[index].Width < width)
                    {
                        lvDropDown.listView_Info.Columns[index].Width = width;
                    }
                }
                catch
                {
                }
                index++;
            }
        }
        /// <summary>
        /// 当下拉框显示的时候光标应该定位到当前选择的选项位置
        /// </summary>
        private void toolStripClickLocation()
        {
            // Multi-select rebuilds its two lists instead.
            if (curCombSet.MultiSelect)
            {
                mutiSelecttest();
                return;
            }
            // Finds the item whose member value equals UserSelValue, or DefaultValue when nothing
            // is chosen, then scrolls to it and highlights it. With neither set, the first item
            // stays highlighted.
            string searchtext=UserSelValue;
            if (string.IsNullOrEmpty(UserSelValue))
            {
                if (string.IsNullOrEmpty(curCombSet.DefaultValue))
                {
                    return;
                }
                else
                {
                    searchtext = curCombSet.DefaultValue;
                }
            }
            
            foreach (ListViewItem item in lvDropDown.listView_Info.Items)
            {
                userValue curvalue = (userValue)item.Tag;
                if (curvalue.MeberValue == searchtext)
                {
                    item.EnsureVisible();
                    item.Selected = true;
                    item.Focused = true;
                    break;
                }
            }
            lvDropDown.listView_Info.Focus();
        }
        #region 2012年10月1日 用户特征检索

        /// <summary>
        /// True when the user's XML configuration exists, can be read, and has Enable set to '1';
        /// the fills then list its rows instead of the table's.
        /// </summary>
        private bool enableUserConfig = false;
        private void Load_20140907UserConfig()
        {
            // Multi-select ignores the user configuration.
            if (curCombSet.MultiSelect)
            {
                return;
            }
            if (string.IsNullOrEmpty(curCombSet.DescribeFilePath))
            {
                // Without a description file, the configuration button is hidden.
                lvDropDown.btn_Config.Visible = false;
                enableUserConfig = false;
                return;
            }
            //取得用户XML文件的地址
            filename = @"C:\CalroRen\UserConfigInfo\" + curCombSet.LoginName + @"\";
            FileInfo file = new FileInfo(curCombSet.DescribeFilePath);
            string name = file.Name;
            name = name.Replace(".xml", "_" + curCombSet.ControlName + ".han");
            filename += name;
            if (!MyMethod.CheckFileExists(filename))
            {
                enableUserConfig = false;
                return;
            }
            try
            {
                // Clear empties the rows of an earlier read before ReadXml, so reloading does not
                // pile up rows; a file that cannot be read disables the feature.
                ds.Clear();
                ds.ReadXml(filename);
            }
            catch (Exception)
            {
                //生产xml时可能出现损坏，太小或者死循环情况，数据日志未找到文件的情况.
                enableUserConfig = false;
                return;
            }
            //查找是否启用
            string tag = "ItemName='Enable'";
            // The BaseInfo row whose ItemName is Enable must hold '1'.
            DataRow[] rows = ds.Tables["BaseInfo"].Select(tag);
            if (rows.Length == 0)
            {
                enableUserConfig = false;
                return;
            }
            if (rows[0]["Value"].ToString() == "1")
            {
                enableUserConfig = true;
            }
            else
            {
                enableUserConfig = false;
            }
        }
        private void filterformDisplay()
        {
            // Lists the enabled DataInfo rows (HW_Enable='1'), sorted by HW_Seq, in a single group
            // titled 用户个性化数据显示 with blue text, using the same column layout as the table fill.
            string split = "|";
            string[] s = null;//  
            s = curCombSet.ColumnFieldList.Split(split.ToCharArray());
            string[] tip = null;
            if (curCombSet.TipMsgFieldList != "" && curCombSet.TipMsgFieldList != null)
                tip = curCombSet.TipMsgFieldList.Split(split.ToCharArray());
            if (s.Length > lvDropDown.listView_Info.Columns.Count)
            {
                MyMethod.ShowMessage("要绑定的字段有" + (s.Length) + "列，而您初始化列表栏只有" + lvDropDown.listView_Info.Columns.Count + "列,程序不能正确初始化，请重新设置!");
                return;
            }
            int seq = 1;                                             //整数变量
            lvDropDown.listView_Info.BeginUpdate();                  //集合更新，防止在添加充列表过程中的element触发消息机制

            lvDropDown.listView_Info.Items.Clear();                  //先侵掉列表所有对象

            ListViewItem firstitem = null;

            //读取明细项
            DataTable table = ds.Tables["DataInfo"];
            //读取过滤文字
            string tag = "HW_Enable='1'";
            //将得到的结果按照排序进行排列
            DataRow[] rows = table.Select(tag, "HW_Seq");
            lvDropDown.listView_Info.Groups.Clear();
            ListViewGroup listgroup = new ListViewGroup("用户个性化数据显示");
            listgroup.Name = "HW_UserConfig";
            lvDropDown.listView_Info.Groups.Add(listgroup);
            foreach (DataRow row in rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (table.Columns.Contains("PY_Query"))
                {
                    if (!string.IsNullOrEmpty(curCombSet.PyQueryField))
                    {
                        if (string.IsNullOrEmpty(row["PY_Query"].ToString()))
                        {
                            row["PY_Query"] = MyMethod.GetPYString(row[curCombSet.PyQueryField].ToString());
                        }
                    }
                }
                ListViewItem item = new ListViewItem(lvDropDown.listView_Info.Groups["HW_UserConfig"]);            //定义当前待添加的列表对象
                item.ForeColor = Color.Blue;
                //如果有序号则填充序号进去，如果没有序号则填充第一项进去                        
                if (curCombSet.ShowSequence)
                {
                    item.Text = seq++.ToString();
                }
                int flag1 = 0;
                foreach (string p in s)
                {
                    if (table.Columns.Contains(p))
                    {
                        if (!curCombSet.ShowSequence)
                        {
                            if (flag1 == 0)
                            {
                                flag1++;
                                item.Text = row[p].ToString();
                                continue;
                            }
                        }
                        item.SubItems.Add(row[p].ToString());
                    }
                    else
                    {
                        MyMethod.ShowMessage("表" + table.TableName + "并不包含字段:" + p);
                        item.SubItems.Add("");
                    }
                }
                //如果后续提示信息字段不为0则编写提示信息
                if (tip != null)
                {
                    if (tip.Length != 0)
                    {
                        item.ToolTipText = getTipMsg(row, tip);
                    }
                }
                item.ImageIndex = curCombSet.ImageIndex;                          //设置列表的数据项的图片标志
                // A row that lacks a display or member column makes getNewValue throw. The
                // configuration file is then deleted and the row skipped, so the next load finds
                // no file and falls back to the table.
                try
                {
                    item.Tag = getNewValue(row);                                      //部分程序&flag加入对象，最后从所选项获取Tag属性即可
                }
                catch
                {
                    MyMethod.DelFile(filename);
                    continue;
                }
                lvDropDown.listView_Info.Items.Add(item);                              //将item添加到列表中
            }
            AdjustColWidth();
            lvDropDown.listView_Info.EndUpdate();
            if (firstitem != null)
            {
                firstitem.Selected = true;
            }
            else
            {
                if (lvDropDown.listView_Info.Items.Count > 0)
                {
                    lvDropDown.listView_Info.Items[0].Selected = true;
                }
            }
            lvDropDown.listView_Info.EndUpdate();
        }
        private void filterformDisplay(string fieldstring)
        {
            // The same list, restricted by the typed query as '(query) and HW_Enable='1''. The
            // query's column names must exist in DataInfo or Select throws, and getNewValue errors
            // are not caught here.
            string split = "|";
            string[] s = null;//  
            s = curCombSet.ColumnFieldList.Split(split.ToCharArray());
            string[] tip = null;//  
            if (curCombSet.TipMsgFieldList != "" && curCombSet.TipMsgFieldList != null)
                tip = curCombSet.TipMsgFieldList.Split(split.ToCharArray());
            if (s.Length > lvDropDown.listView_Info.Columns.Count)
            {
                MyMethod.ShowMessage("要绑定的字段有" + (s.Length) + "列，而您初始化列表栏只有" + lvDropDown.listView_Info.Columns.Count + "列,程序不能正确初始化，请重新设置!");
                return;
            }
            int seq = 1;                                             //整数变量
            lvDropDown.listView_Info.BeginUpdate();                  //集合更新，防止在添加充列表过程中的element触发消息机制

            lvDropDown.listView_Info.Items.Clear();                  //先侵掉列表所有对象

            ListViewItem firstitem = null;

            //读取明细项
            DataTable table = ds.Tables["DataInfo"];
            //读取过滤文字
            fieldstring = "(" + fieldstring + ") and HW_Enable='1'";
            //将得到的结果按照排序进行排列
            DataRow[] rows = table.Select(fieldstring, "HW_Seq");
            lvDropDown.listView_Info.Groups.Clear();
            ListViewGroup listgroup = new ListViewGroup("用户个性化数据显示");
            listgroup.Name = "HW_UserConfig";
            lvDropDown.listView_Info.Groups.Add(listgroup);
            foreach (DataRow row in rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (table.Columns.Contains("PY_Query"))
                {
                    if (!string.IsNullOrEmpty(curCombSet.PyQueryField))
                    {
                        if (string.IsNullOrEmpty(row["PY_Query"].ToString()))
                        {
                            row["PY_Query"] = MyMethod.GetPYString(row[curCombSet.PyQueryField].ToString());
                        }
                    }
                }
                ListViewItem item = new ListViewItem(lvDropDown.listView_Info.Groups["HW_UserConfig"]);            //定义当前待添加的列表对象
                item.ForeColor = Color.Blue;
                //如果有序号则填充序号进去，如果没有序号则填充第一项进去                        
                if (curCombSet.ShowSequence)
                {
                    item.Text = seq++.ToString();
                }
                int flag1 = 0;
                foreach (string p in s)
                {
                    if (table.Columns.Contains(p))
                    {
                        if (!curCombSet.ShowSequence)
                        {
                            if (flag1 == 0)
                            {
                                flag1++;
                                item.Text = row[p].ToString();
                                continue;
                            }
                        }
                        item.SubItems.Add(row[p].ToString());
                    }
                    else
                    {
                        MyMethod.ShowMessage("表" + table.TableName + "并不包含字段:" + p);
                        item.SubItems.Add("");
                    }
                }
                //如果后续提示信息字段不为0则编写提示信息
                if (tip != null)
                {
                    if (tip.Length != 0)
                    {
                        item.ToolTipText = getTipMsg(row, tip);
                    }
                }
                item.ImageIndex = curCombSet.ImageIndex;                          //设置列表的数据项的图片标志
                item.Tag = getNewValue(row);                                      //部分程序&flag加入对象，最后从所选项获取Tag属性即可
                lvDropDown.listView_Info.Items.Add(item);                              //将item添加到列表中
            }
            AdjustColWidth();
            lvDropDown.listView_Info.EndUpdate();
            if (firstitem != null)
            {
                firstitem.Selected = true;
            }
            else
            {
                if (lvDropDown.listView_Info.Items.Count > 0)
                {
                    lvDropDown.listView_Info.Items[0].Selected = true;
                }
            }
            lvDropDown.listView_Info.EndUpdate();
        }
        /// <summary>
        /// 字符串转换,该方法仅用在处理FilterStr
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        private string filterStr_test(string src)
        {
            // Returns src unchanged. The fill, multi-select and validation paths pass FilterStr
            // through it before using it as a filter.
            string source = src;        //先获得原始字符
            return source;
        }
        #endregion
        /// <summary>
        /// 在控件失去焦点时进行测试，如果填写数据不一致则显示到第一行，返回新的query
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void curCombo_DropDownClosed(object c, CancelEventArgs e)
        {
            // Validating handler: resolves the typed text to a row when focus leaves. Empty text
            // and grid hosts are left alone.
            if (string.IsNullOrEmpty(curCombo.Text))
            {
                return;
            }
            if (ParentGrid != null)
            {
                return;
            }
            if (curvalue != null)
            {
                // The row state is checked first because reading a field of a detached or deleted
                // row throws. If curvalue's row still shows this text, nothing has changed.
                if (curvalue.curRow.RowState != DataRowState.Detached && curvalue.curRow.RowState != DataRowState.Deleted)
                {
                    if (curvalue.curRow[curCombSet.DisplayField].ToString() == curCombo.Text)
                    {
                        return;
                    }
                }
            }
            if (curCombSet.OnlySelect || curCombSet.MultiSelect)  //如果是精确选择则试图跟踪，如果无法跟踪则保持原样
            {
                return;
            }
            //此处必须进行null判断，因为手工输入到表后会出现新绑定数据先于combobox值更新出来，此时直接
            //返回值会出现不必要时错误.
            if (curCombSet.ParentTableInfo != null)
            {
                // With a parent binding, the check ends when there is no current record, when the
                // bound MapTableField already equals the text, or when reading it fails.
                if (curCombSet.ParentTableInfo.bind.Position == -1)
                {
                    return;
                }
                try
                {
                    DataRowView tempView = (DataRowView)curCombSet.ParentTableInfo.bind.Current;
                    string value1 = tempView[curCombSet.MapTableField].ToString();
                    if (value1 == curCombo.Text.ToString())
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
            }
            // First tries the text as a DisplayField value, quoted unless the column is numeric
            // and ANDed with FilterStr; a filter that fails to evaluate counts as no match.
            string tdefault = curCombo.Text.Replace("'", "''");
            string filter = curCombSet.DisplayField + "=";
            if (OPDataTable.IsNumType(curCombSet.CurTable, curCombSet.DisplayField))
            {
                filter += tdefault;
            }
            else
            {
                filter = filter+"'" + tdefault + "'";
            }
            if (curCombSet.FilterStr != "")                     //如果过滤字符串不为空
            {
                filter = filter + " and " + filterStr_test(curCombSet.FilterStr);
            }
            DataRow[] rows = new DataRow[0];
            try
            {
                rows = curCombSet.CurTable.Select(filter);
            }
            catch
            {
            }
            if (rows.Length != 0)
            {
                if (curvalue == null)
                {
                    curvalue = new userValue();
                }
                curvalue = getNewValue(rows[0]);
                UserSelValue = curvalue.MeberValue;
                if (ParentGrid != null)
                {
                    curCombo.Text = UserSelValue;
                }
                else
                {
                    curCombo.Text = curvalue.DisplayValue;
                }
                TextShowValue = curvalue.DisplayValue;
                SetCombosign();
            }
            else
            {
                // Then tries the text as a SaveTagField value. Example: typing 01 with
                // DisplayField mc and SaveTagField dm finds no mc='01' but finds dm='01', so the
                // combo shows that row's display text and UserSelValue becomes 01.
                filter = curCombSet.SaveTagField + "=";
                if (OPDataTable.IsNumType(curCombSet.CurTable, curCombSet.SaveTagField))
                {
                    filter += tdefault;
                }
                else
                {
                    filter = filter+"'" + tdefault + "'";
                }
                if (curCombSet.FilterStr != "")                     //如果过滤字符串不为空
                {
                    filter = filter + " and " + filterStr_test(curCombSet.FilterStr);
                }
                DataRow[] rows1 = new DataRow[0];
                try
                {
                    rows1 = curCombSet.CurTable.Select(filter);
                }
                catch
                {
                }
                if (rows1.Length != 0)
                {
                    if (curvalue == null)
                    {
                        curvalue = new userValue();
                    }
                    curvalue = getNewValue(rows1[0]);
                    UserSelValue = curvalue.MeberValue;
                    if (ParentGrid != null)
                    {
                        curCombo.Text = UserSelValue;
                        TextShowValue = UserSelValue;
                    }
                    else
                    {
                        curCombo.Text = curvalue.DisplayValue;
                        TextShowValue = curvalue.DisplayValue;
                    }
                    SetCombosign();
                }
                else if (curCombSet.Validating)
                {
                    // With Validating on, unmatched text shows a message and cancels, keeping
                    // focus in the combo; otherwise the typed text stays and UserSelValue keeps
                    // its old value.
                    MyMethod.ShowMessage("您输入的数据不在限定的数据源之内，请检查！");
                    e.Cancel = true;
                    return;
                }
            }
            return;
        }
        /// <summary>
        /// 用户自写方法，传入组合下拉控件的显示值，专门用于数据初始化绑定，且初始化过程不处理组合下拉控件的值。
        /// 这些数据包括userselvalue
        /// </summary>
        /// <param name="SetValue"></param>
        public void SetcurSelValue(string SetValue)
        {
            // Loading variant of SetShowValue. Blank input clears; a match sets the value and text
            // without raising the event; no match keeps the raw value. A value the filter cannot
            // evaluate throws, since Select is not guarded here.
            if (string.IsNullOrEmpty(SetValue.Trim()))
            {
                UserSelValue = "";
                curCombo.Text = "";
                return;
            }
            if (curCombSet.SaveTagField == null)
            {
                // A missing SaveTagField is replaced by DisplayField in the shared settings, and
                // later lookups then use it too.
                curCombSet.SaveTagField = curCombSet.DisplayField;
            }
            string tdefault = curCombSet.SaveTagField + "=";
            if (OPDataTable.IsNumType(curCombSet.CurTable, curCombSet.SaveTagField))
            {
                tdefault +=SetValue;
            }
            else
            {
                tdefault = tdefault+"'" + SetValue + "'";
            }
            DataRow[] rows = curCombSet.CurTable.Select(tdefault);
            if (rows.Length != 0)                                 //如果数据匹配到，那么进行数据绑定
            {
                if (curvalue == null)
                {
                    curvalue = new userValue();
                }
                curvalue = getNewValue(rows[0]);
                UserSelValue = curvalue.MeberValue;
                curCombo.Text = curvalue.DisplayValue;
                TextShowValue = curvalue.DisplayValue;
            }
            else
            {
                UserSelValue = SetValue;
                curCombo.Text = SetValue;
            }
        }

        
    }
}
