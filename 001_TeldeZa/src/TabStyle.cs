/*
 * Eight tab page styles with implicit values from None = 0 to VS2010 = 7, so inserting a member
 * shifts every later value.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;

namespace TeldeZa
{
    /// <summary>
    /// 系统中几种标签页的类型
    /// </summary>
    public enum TabStyle
    {
        None,
        Default,
        VisualStudio,
        Rounded,
        Angled,
        Chrome,
        IE8,
        VS2010
    }
}
