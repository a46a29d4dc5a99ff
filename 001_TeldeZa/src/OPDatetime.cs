using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// 日期输入验证：控件离开时文字须符合指定格式，空值不检查
    /// </summary>
    public class OPDatetime
    {
        private Control curControl;
        private string format;
        private bool showHint;

        /// <param name="showHint">true时提示并留在控件上，false时清空不符合格式的文字</param>
        public OPDatetime(Control curControl, string format, bool showHint)
        {
            this.curControl = curControl;
            this.format = format;
            this.showHint = showHint;
            curControl.Validating += new CancelEventHandler(curControl_Validating);
        }

        private void curControl_Validating(object sender, CancelEventArgs e)
        {
            string text = curControl.Text.Trim();
            DateTime d;
            if (text == "" || DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return;
            if (showHint)
            {
                MyMethod.ShowMessage("请输入格式为" + format + "的日期！");
                e.Cancel = true;
            }
            else
            {
                curControl.Text = "";
            }
        }
    }
}
