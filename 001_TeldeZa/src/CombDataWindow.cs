/*
 * Wraps a ComboBox so it shows a display label but reads and writes a separate stored value,
 * handing lookup and list handling to the C_FormComboBox helper built in the constructor. Settings
 * arrive through curCombSet, which calls the helper's Init on first assignment and InitEx when
 * settings with a different curGuid replace them. CombSelValue is the main value path: reads push
 * typed text into the helper, and writes resolve labels through SetShowValue. Selection changes
 * come from the control itself and from the helper's SelectChangeEvent, and both share one
 * 0.5-second timestamp.
 */
using System;
using System.Windows.Forms;
using BDExcelOperation;
using System.Data;

namespace TeldeZa
{
    /// <summary>
    /// 增强型ComboBox,功能继承ComboBox，增加功能如下：
    /// 1、可以配置成从数据库取数或手工输入的值
    /// 2、若取值中包含名称和取值（例：102：生产井）,显示名称，取值时返回102
    /// 3、增加了SetcurValue方法，此方法只定位列表中的项，并不设置选择项，用于用户选择一项后，但是未确认
    ///    时，例如在APPLY的事件中有新的查询条件，刷新grid中的COMBO的下拉框项目，但是不改变COMBO控件显示的内容
    /// </summary>
    public class CombDataWindow : ComboBox
    {
        public C_FormComboBox opComb;
        public Boolean DataGridViewState = false;
        private D_CombDataWindowInfo m_OBJ = null;
        /// <summary>
        /// Last value resolved through SetShowValue, so setting the same value again while a label
        /// is shown skips the lookup.
        /// </summary>
        private String m_CurValue=null;
        private int m_ClickCount = 0;
        /// <summary>
        /// Time of the last raised selection change, shared by OnSelectedIndexChanged and
        /// opcomb_SelectChangeEven so repeats within 0.5 seconds are dropped.
        /// </summary>
        private DateTime m_SelectChangeEvenTime = DateTime.Now;

        //获取属性：测试数据录入节点中OnSelectedIndexChanged的事件是否有用户修改操作
        //本属性只针对测试数据录入节点
        public Boolean UserSelModify
        {
            get { return opComb.UserSelModify; }
            set { opComb.UserSelModify = value; }
        }
        //获取属性：存储Combox的参数
        public D_CombDataWindowInfo curCombSet
        {
            get
            {
                return m_OBJ;
            }
            // The first non-null assignment calls Init. Later assignments call InitEx only when
            // curGuid differs, so settings with the same curGuid do not reload the list. Null is
            // ignored.
            set
            {
                //此种情况代表是传过来的对象
                if (m_OBJ == null && value != null)
                {
                    m_OBJ = value;
                    opComb.Init(m_OBJ);
                    return;
                }
                //初始化后再设置，用法如下：
                if (value == null) { return; }
                if (value.curGuid != m_OBJ.curGuid)
                {
                    m_OBJ = value;
                    opComb.InitEx(m_OBJ);
                }
            }
        }

        public String CombText
        {
            get { return Text; }
            set { Text = value; }
        }

        public CombDataWindow()
        {
            opComb = new C_FormComboBox(this);
            opComb.SelectChangeEvent += new CombSelectChangeHandler(opcomb_SelectChangeEven);
            this.Leave += new EventHandler(CombDataWindow_Leave);
            this.Click += new EventHandler(CombDataWindow_Click);
            this.Enter += new EventHandler(CombDataWindow_Enter);                                     
        }

        /// <summary>
        /// Handles the helper's change event. Inside the 0.5-second window it does nothing;
        /// otherwise it stamps the time and raises the base event when the box is focused or when
        /// MustTriggerSelectEven is set. It calls the base method directly, so the focus-only rule
        /// of the override below does not apply here. Example: after a raise at t=0, a helper event
        /// at t=0.3 is dropped.
        /// </summary>
        private void opcomb_SelectChangeEven(object sender, CombSelectChangeEventArgs e)
        {
            if ((DateTime.Now - m_SelectChangeEvenTime).TotalSeconds < 0.5)
            {
                return;
            }
            else
            {
                m_SelectChangeEvenTime = DateTime.Now;
                if (this.Focused || curCombSet.MustTriggerSelectEven)
                {
                    base.OnSelectedIndexChanged(e);
                }
            }
        }

        private void CombDataWindow_Enter(object sender, EventArgs e)
        {
            //如果combox中值未设置，并且text属性为空，则直接返回
            if (curCombSet == null)
            {
                return;
            }
            //curCombSet为null，则说明此控件无意义，例如测试数据录入中的自定义列为PT记录号第一列时
            if (curCombSet.curDataTableInfo == null)
            {
                return;
            }
            // Only an empty loaded table whose SQL contains ':' gets past these checks.
            if (curCombSet.curDataTableInfo.curTable.Rows.Count > 0)
            {
                return;
            }
            String SQL = curCombSet.curDataTableInfo.StrSql;

            if (SQL.IndexOf(":") == -1)
            {
                return;
            }

        }
        //用于设置是否为鼠标单击的标志
        private void CombDataWindow_Click(object sender, EventArgs e)
        {
            m_ClickCount++;
        }
        //此方法的作用未确定
        private void CombDataWindow_Leave(object sender, EventArgs e)
        {
            // On leaving, typed text that has no stored value is mapped to its stored value. Text
            // with no matching row is stored as typed.
            if (this.CombSelValue == "" && this.Text != "")
            {
                this.CombSelValue = GetCombSelValueBody(this.Text);
            }
        }

        //实现combobox的取值功能，判断DISPLAYMEMBER是否存在
        private String GetCombSelValueBody(string CombText)
        {
            // With no list rows there is nothing to map, so the text itself becomes the value.
            if (curCombSet.CurTable == null || curCombSet.CurTable.Rows.Count == 0)
            {
                return CombText;
            }
            else
            {
                // Builds a DataTable.Select filter on the display column. Numeric columns are
                // compared unquoted; other columns are quoted with single quotes doubled. Example:
                // text a'b on column Name gives Name='a''b'.
                String strFilter = curCombSet.DisplayField + "=";
                OPDataTable opTable = new OPDataTable(curCombSet.CurTable);
                if (opTable.IsNumType(curCombSet.DisplayField))
                {
                    strFilter = strFilter + CombText;
                }
                else
                {
                    strFilter = strFilter + "'" + CombText.Replace("'", "''") + "'";
                }
                // The first matching row's SaveTagField wins. Example: a row shown as X with save
                // value 102 turns the text X into "102".
                DataRow[] rList = curCombSet.CurTable.Select(strFilter);
                if (rList.Length == 0)
                {
                    return CombText;
                }
                else
                    return rList[0][curCombSet.SaveTagField].ToString();
            }
        }

        //增加功能：当combobox为手工输入时，取数时从m_CurValue中取
        public String CombSelValue
        {
            get
            {
                //Combox.Text扔然会获取值躺在data.grid.
                if (this.Text == "System.Data.DataRowView")
                {
                    // A bound list can leave the row object's type name in Text, so the label is
                    // restored from the helper's stored value. This getter writes to Text, which
                    // means reading the value can change what the box shows.
                    this.Text = opComb.UserSelValue;
                }
                else
                {
                    if (!String.IsNullOrEmpty(this.Text) && this.Text != opComb.TextShowValue)
                    {
                        //增加此限制有两个原因：1、数据库中没有此项，2、是手工输入的方式                                                
                        this.opComb.SetShowValue(this.Text);
                    }
                }
                return opComb.UserSelValue;
            }
            set
            {
                // Grid branch: null clears both the value and the text. A new value, or any value
                // while Text is empty, is resolved and cached. A repeated value only resets the
                // helper's stored value.
                if (DataGridViewState)
                {
                    if (value == null)
                    {
                        opComb.UserSelValue = value;
                        Text = "";
                    }
                    else if (m_CurValue != value.ToString() || string.IsNullOrEmpty(Text))
                    {
                        this.opComb.SetShowValue(value.ToString());
                        m_CurValue = value.ToString();
                    }
                    else
                    {
                        opComb.UserSelValue = value;
                    }

                    // A null value has already cleared the text above, so it is not shown here.
                    if (Text == "" && value != null)
                    {
                        Text = value;
                    }
                    Refresh();
                    return;
                }
                // Outside the grid the stored value is set first and the label second. An empty
                // value clears Text, and SetShowValue runs only for a changed value or when Text
                // is empty. Example: setting 102 twice while its label is shown calls SetShowValue
                // once.
                this.opComb.UserSelValue = value;
                if (value == null || value.ToString()=="")
                {
                    this.Text = "";
                }
                //此限制的用处不确定
                else if (m_CurValue != value.ToString() || string.IsNullOrEmpty(Text))
                {
                    this.opComb.SetShowValue(value.ToString());
                    m_CurValue = value.ToString();
                }
            }
        }

        public DataGridView curGrid
        {
            set
            {
                opComb.ParentGrid = value;
            }
        }

        public DataRow curSelRow
        {
            get
            {
                return opComb.GetCurSelRow();
            }
        }

        public DataRow MultiSelectValueRow
        {
            get { return opComb.MultiSelectValueRow; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {                
            // Raises only while focused and more than 0.5 seconds after the last raise. Index
            // changes made in code on an unfocused box raise nothing from this path.
            if (this.Focused )
            {                                                                   
                if ((DateTime.Now - m_SelectChangeEvenTime).TotalSeconds < 0.5)
                {
                    return;
                }
                else
                {
                    m_SelectChangeEvenTime = DateTime.Now;

                    base.OnSelectedIndexChanged(e);
                    return;
                }
            }        
        }

        /// <summary>
        /// Hides ComboBox.SelectedValue with a read-only string from CombSelValue, including that
        /// getter's Text side effects. A ComboBox-typed reference still reaches the base property.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                return CombSelValue;
            }
        }

        public void SetcurValue(String SetValue)
        {
            this.opComb.SetcurSelValue(SetValue);
        }

        private String m_CombSelValueEX = "";
        public String CombSelValueEx
        {
            get { return m_CombSelValueEX; }
            set { m_CombSelValueEX = value; }
        }
    }
}
