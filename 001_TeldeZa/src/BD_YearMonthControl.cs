/*
 * A ComboBox for picking a year and month; its constructor attaches a C_YearMonthControl that
 * supplies the drop-down behaviour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;


namespace TeldeZa
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class BD_YearMonthControl:ComboBox
    {
        DateTime m_Value;
        C_YearMonthControl yc = null;

        public BD_YearMonthControl()
        {
            m_Value = DateTime.Now;

            yc = new C_YearMonthControl(this);
        }

    }
}
