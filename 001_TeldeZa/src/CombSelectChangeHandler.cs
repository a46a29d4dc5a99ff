namespace TeldeZa
{
    /// <summary>
    /// 选择发生改变时的提示事件
    /// </summary>
    public delegate void CombSelectChangeHandler(object sender, CombSelectChangeEventArgs e);
}
