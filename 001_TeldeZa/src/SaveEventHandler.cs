/*
 * Declares a save callback receiving the sender and a RichTextBox.
 */
using System.Windows.Forms;

namespace TeldeZa
{
    public delegate void SaveEventHandler(object sender, RichTextBox curControl);
}
