/*
 * Builds one row of a query condition: a field list, an operator list, an editor created to suit
 * the chosen field, an and/or combo and a delete button. The constructor fills the field titles
 * from the supplied ConditionItem list. Picking a title finds its ConditionItem, disposes the
 * previous editors, rebuilds the operator list and places a new editor. Choosing "is null" or "not
 * null" then hides that editor. The owner reads curSelItem, CurSelFieldName and the editors, and
 * removes the row when DelEvent reports its ControlID.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TeldeZa;

namespace TeldeZa
{
    public partial class UC_Condition : UserControl
    {
        /// <summary>
        /// Set by the owner; passed back in DelConditionEventArgs to identify which row asked to be
        /// deleted.
        /// </summary>
        public String ControlID = "";
        private ArrayList m_FieldList = null;

        /// <summary>
        /// Value editor at x=340, replaced each time a field is picked. curEditControl2 exists only
        /// for the special title handled in SetEditControl and is null otherwise.
        /// </summary>
        public Control curEditControl;
        public Control curEditControl2;
        public ConditionItem curSelItem;
        public String CurSelFieldName = "";
        /// <summary>
        /// Must be set before a field is picked, because it decides whether the and/or combo
        /// becomes visible.
        /// </summary>
        public Boolean FirstCondition = false;
        public event DelConditionEventHandler DelEvent;

        /// <summary>
        /// When true, every editor is a plain TextBox, so values are typed as text whatever the
        /// field type.
        /// </summary>
        public Boolean UseVarConfig = false;

        public UC_Condition(ArrayList curFiledList,Boolean UseVarConfig=false)
        {
            
            InitializeComponent();
            this.UseVarConfig = UseVarConfig;
            label_Unit.Text = "";
            m_FieldList = curFiledList;
            InitCombList();
        }

        /// <summary>
        /// Titles are added in list order, so the combo index matches the position in m_FieldList.
        /// </summary>
        private void InitCombList()
        {
            for (int i = 0; i < m_FieldList.Count; i++)
            {
                ConditionItem curItem = ((ConditionItem)m_FieldList[i]);
                combo_Fields.Items.Add(curItem.Title);             
            }
        }

        private void combo_Fields_SelectedIndexChanged(object sender, EventArgs e)
        {
            String FieldTitle = combo_Fields.Text;

            // The text of the chosen item is matched back to its ConditionItem by title.
            curSelItem = GetConditionByTitle(FieldTitle);
            CurSelFieldName = curSelItem.FieldName;            
            SetEditControl(curSelItem);
        }

        /// <summary>
        /// Linear search that returns the first item with an exactly equal title, or null. If
        /// titles repeat, every copy maps to the first item.
        /// </summary>
        private ConditionItem GetConditionByTitle(String sTitle)
        {
            ConditionItem curItem = null;
            for (int i = 0; i < m_FieldList.Count; i++)
            {
                ConditionItem FindItem = ((ConditionItem)m_FieldList[i]);
                if (FindItem.Title == sTitle)
                {
                    curItem = FindItem;
                    break;
                }
            }
            return curItem;
        }

        private void SetEditControl(ConditionItem curItem)
        {
            // Old editors are hidden and disposed before new ones are made, so switching fields
            // never leaves two value editors on the row.
            if (curEditControl != null)
            {
                curEditControl.Visible = false;
                curEditControl.Dispose();
                curEditControl = null;
            }
            if (curEditControl2 != null)
            {
                curEditControl2.Visible = false;
                curEditControl2.Dispose();
                curEditControl2 = null;
            }
            
            
            // Clears the operators set in the designer; each branch below adds its own set.
            combo_YSF.Items.Clear();
            // Special title: the operator is fixed to "=" and disabled, and two editors are
            // placed. A year-month control sits at x=340, width 60. A numeric box defaulting to 6
            // sits at x=410, width 30, and the unit label is set to a fixed text.
            if (curItem.Title == "停井时间及时长")
            {
                combo_YSF.Text = "=";
                combo_YSF.Enabled = false;
                BD_YearMonthControl aa = new BD_YearMonthControl();
                curEditControl = aa;
                curEditControl.Parent = this;
                curEditControl.Width = 60;
                curEditControl.Left = 340;
                curEditControl.Top = 7;
                label_Unit.Text = "个月";

                
                LorlaLio.Components.BDNumBox bb = new LorlaLio.Components.BDNumBox();
                bb.Text = "6";
                curEditControl2 = bb;
                curEditControl2.Parent = this;
                curEditControl2.Width = 30;
                curEditControl2.Left = 410;
                curEditControl2.Top = 7;
                combo_YSF.Visible = true;

                if (!FirstCondition) combo_LG.Visible = true;
            }
            else
            {
                combo_YSF.Enabled = true;
                // A non-empty CombList makes the editor a dropdown of comma-split entries. For
                // example, "A,B,C" gives three items. No operators are added in this case.
                if (!String.IsNullOrEmpty(curItem.CombList))
                {
                    ComboBox aa = new ComboBox();
                    
                    string[] colList = curItem.CombList.Split(',');
                    foreach (String curString in colList)
                    {
                        aa.Items.Add(curString);
                    }
                    curEditControl = aa;
                }
                else
                {
                    // Text-typed editors still get operators by field type. String fields get
                    // "like" but no ordering operators.
                    if (UseVarConfig)
                    {
                        switch (curItem.curEditType)
                        {
                            case ConditionEditType.String:
                                TextBox aa2 = new TextBox();
                                curEditControl = aa2;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add("like");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                            case ConditionEditType.Number:
                                TextBox aa3 = new TextBox();
                                curEditControl = aa3;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add(">");
                                this.combo_YSF.Items.Add(">=");
                                this.combo_YSF.Items.Add("<");
                                this.combo_YSF.Items.Add("<=");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                            case ConditionEditType.Date:
                                TextBox aa4 = new TextBox();
                                curEditControl = aa4;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add(">");
                                this.combo_YSF.Items.Add(">=");
                                this.combo_YSF.Items.Add("<");
                                this.combo_YSF.Items.Add("<=");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                            case ConditionEditType.NY:
                                TextBox aa5 = new TextBox();
                                curEditControl = aa5;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add(">");
                                this.combo_YSF.Items.Add(">=");
                                this.combo_YSF.Items.Add("<");
                                this.combo_YSF.Items.Add("<=");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                        }
                    }
                    else
                    {
                        switch (curItem.curEditType)
                        {
                            case ConditionEditType.String:
                                TextBox aa = new TextBox();
                                curEditControl = aa;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add("like");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                            case ConditionEditType.Number:
                                LorlaLio.Components.BDNumBox bb2 = new LorlaLio.Components.BDNumBox();
                                // Format holds the decimal count as an integer string, for example
                                // "2" for two decimals; empty means whole numbers only.
                                if (String.IsNullOrEmpty(curItem.Format))
                                {
                                    bb2.DecimalLength = 0;
                                }
                                else
                                {
                                    bb2.DecimalLength = int.Parse(curItem.Format);
                                }
                                curEditControl = bb2;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add(">");
                                this.combo_YSF.Items.Add(">=");
                                this.combo_YSF.Items.Add("<");
                                this.combo_YSF.Items.Add("<=");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                            case ConditionEditType.Date:
                                DateTimePicker cc = new DateTimePicker();
                                cc.Format = DateTimePickerFormat.Custom;
                                // Format, when given, is a DateTimePicker custom pattern;
                                // otherwise dates show as year-month-day.
                                if (String.IsNullOrEmpty(curItem.Format))
                                {
                                    cc.CustomFormat = "yyyy-MM-dd";
                                }
                                else
                                {
                                    cc.CustomFormat = curItem.Format;
                                }
                                // Mono's DateTimePicker gives no Text before its handle exists, and the
                                // task engine reads the condition from a form it never shows.
                                cc.CreateControl();
                                curEditControl = cc;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add(">");
                                this.combo_YSF.Items.Add(">=");
                                this.combo_YSF.Items.Add("<");
                                this.combo_YSF.Items.Add("<=");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                            case ConditionEditType.NY:
                                // Year-month fields use the year-month control with the same
                                // operators as numbers.
                                BD_YearMonthControl dd = new BD_YearMonthControl();
                                curEditControl = dd;
                                this.combo_YSF.Items.Add("=");
                                this.combo_YSF.Items.Add("!=");
                                this.combo_YSF.Items.Add(">");
                                this.combo_YSF.Items.Add(">=");
                                this.combo_YSF.Items.Add("<");
                                this.combo_YSF.Items.Add("<=");
                                this.combo_YSF.Items.Add("is null");
                                this.combo_YSF.Items.Add("not null");
                                break;
                        }
                    }
                }
                // Shared placement for every non-special editor: the same row, x=340, width 100.
                // The unit label shows the item's Unit.
                curEditControl.Parent = this;
                curEditControl.Width = 100;
                curEditControl.Left = 340;
                curEditControl.Top = 7;
                label_Unit.Text = curItem.Unit;
                combo_YSF.Visible = true;
                // The first row has no preceding condition, so its and/or combo stays hidden.
                if (!FirstCondition) combo_LG.Visible = true;
            }

        }


        /// <summary>
        /// Does nothing if no handler is attached; otherwise reports this row's ControlID for the
        /// owner to remove it.
        /// </summary>
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            if (this.DelEvent == null) return;
            DelConditionEventArgs cur = new DelConditionEventArgs();
            cur.ConditionID = ControlID;
            DelEvent(this, cur);
        }

        /// <summary>
        /// Null tests need no value, so the editor is hidden for them and shown for every other
        /// operator. curEditControl2 is not affected.
        /// </summary>
        private void combo_YSF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (curEditControl == null) return;
            if (combo_YSF.Text == "is null" || combo_YSF.Text == "not null")
            {
                curEditControl.Visible = false;
            }
            else
            {
                curEditControl.Visible = true;
            }
        }

        /// <summary>
        /// Nested delegate type used for DelEvent. Handlers receive this row as the sender.
        /// </summary>
        public delegate void DelConditionEventHandler(object sender, DelConditionEventArgs e);
    }

    /// <summary>
    /// Carries the ControlID of the row whose delete button was clicked.
    /// </summary>
    public class DelConditionEventArgs : System.EventArgs
    {
        public String ConditionID = "";
    }
}
