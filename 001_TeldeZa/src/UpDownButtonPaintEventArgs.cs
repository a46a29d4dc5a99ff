/*
 * Declares the paint event for tab scroll buttons; its argument class adds no data to EventArgs.
 */
namespace TeldeZa
{
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);

    /// <summary>
    /// 标签页滚动按钮的绘制事件参数
    /// </summary>
    public class UpDownButtonPaintEventArgs : System.EventArgs
    {
    }
}
