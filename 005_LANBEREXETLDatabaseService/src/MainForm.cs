/*
 * Empty main window whose constructor only builds the designer layout.
 */
using System.Windows.Forms;

namespace LANBEREX.ETLDatabaseService
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }
    }
}
