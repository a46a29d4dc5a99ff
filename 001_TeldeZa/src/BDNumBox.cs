using System;
using System.Windows.Forms;

namespace LorlaLio.Components
{
    /// <summary>
    /// 只能输入数字的文本框，DecimalLength为允许的小数位数
    /// </summary>
    public class BDNumBox : TextBox
    {
        public int DecimalLength { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (char.IsControl(e.KeyChar)) return;
            string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
            e.Handled = !IsNumText(text);
        }

        private bool IsNumText(string text)
        {
            int start = text.StartsWith("-") ? 1 : 0;
            int dot = text.IndexOf('.');
            for (int i = start; i < text.Length; i++)
            {
                if (char.IsDigit(text[i])) continue;
                if (i != dot || DecimalLength == 0) return false;
            }
            return dot < 0 || text.Length - dot - 1 <= DecimalLength;
        }
    }
}
