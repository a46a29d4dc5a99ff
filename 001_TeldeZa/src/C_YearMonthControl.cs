/*
 * Turns an ordinary ComboBox into a year-month picker by replacing its native list with a
 * ToolStripDropDown that hosts a UC_YearMonthSel panel. When the combo's DropDown event fires, the
 * panel is loaded with the combo text and shown below the combo, or above it if it would pass the
 * bottom of the primary screen. When the drop-down closes, the panel's Value is written back into
 * the combo text. A flag shared by the open and close handlers keeps a repeated DropDown event
 * from reopening the panel while it is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeldeZa;

namespace TeldeZa
{
    public class C_YearMonthControl
    {
        ComboBox curComb = null;

        ToolStripControlHost host = null;
        ToolStripDropDown dropdown;

        /// <summary>
        /// Set once the panel is shown and cleared when it closes; while set, a DropDown event
        /// closes the panel instead of opening it again.
        /// </summary>
        bool _ignoreNextDropDown = false;

        UC_YearMonthSel curCalendar = null;

        //构造方法
        public C_YearMonthControl(ComboBox curComb)
        {
            this.curComb = curComb;
            curCalendar = new UC_YearMonthSel();
            // A one-pixel height keeps the combo's own list from showing, so only the hosted panel
            // is visible.
            curComb.DropDownHeight = 1;
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            CreateDropDown();

            curComb.DropDown += new EventHandler(ShowForm);

            curComb.KeyDown += new KeyEventHandler(curTextBox_KeyDown);
            curCalendar.KeyDown += new KeyEventHandler(curCalendar_KeyDown);

            //设置日期验证功能
            OPDatetime o = new OPDatetime(this.curComb,"yyyyMM",false);
        }

 


        /// <summary>
        /// 创建控件
        /// </summary>
        void CreateDropDown()
        {
            host = new ToolStripControlHost(this.curCalendar);
            host.AutoSize = true;

            dropdown = new ToolStripDropDown();
            dropdown.Items.Add(host);
            dropdown.Padding = new Padding(1, 0, 1, 0);

            dropdown.Closed += new ToolStripDropDownClosedEventHandler(dropdown_Closed);

        }

        void dropdown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _ignoreNextDropDown = false;
            // Closing by any means, including Return in the panel, commits the panel's Value as
            // the combo text.
            curComb.Text = curCalendar.Value;
        }


        void ShowForm(object sender, EventArgs e)
        {
            if (!_ignoreNextDropDown)
            {
                if (curComb.Text.Trim() != "")
                {
                    try
                    {
                        if (curComb.Text.Length >= 10)
                        {
                            DateTime dt = DateTime.Parse(curComb.Text);
                        }
                    }
                    catch
                    {
                    }
                }

                ShowNewD();
            }
            else
            {
                dropdown.Close();

            }
        }

        void curCalendar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                dropdown.Close();


            }
        }
        void curTextBox_KeyDown(object sender, KeyEventArgs e)
        {
           
        }


        /// <summary>
        /// 展开日期选择器
        /// </summary>
        void ShowNewD()
        {
          
            if (dropdown == null)
            {
                return;
            }
            this.curCalendar.Value = this.curComb.Text;


            Point pt = curComb.Parent.PointToScreen(curComb.Location);

            // Screen y of the panel's bottom edge if shown below the combo; e.g. combo at screen y
            // 900, height 21, panel height 200 gives 1122, which on a 1080-high screen puts the
            // panel above instead.
            int d = pt.Y + curComb.Height + 1 + curCalendar.Height;

            if (d > Screen.PrimaryScreen.Bounds.Height)
            {
                dropdown.Show(curComb, 0, 0 - dropdown.Height - 1);
                dropdown.Focus();
                host.Control.Focus();
                _ignoreNextDropDown = true;
            }
            else
            {
                dropdown.Show(curComb, 0, curComb.Height + 1);
                dropdown.Focus();
                host.Control.Focus();
                _ignoreNextDropDown = true;

                curCalendar.textBox_Focus.Focus();
                curCalendar.timer_focus.Enabled = true;


            }

        }

    }



}
