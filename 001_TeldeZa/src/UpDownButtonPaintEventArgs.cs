namespace TeldeZa
{
    /// <summary>
    /// Standard sender/args pattern, with UpDownButtonPaintEventArgs as the arguments.
    /// </summary>
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);
}
