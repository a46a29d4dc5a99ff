using System.Windows.Forms;

namespace SyveNia
{
    /// <summary>
    /// 关于窗口:程序名称与版本
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            labVer.Text = "Ver:" + Application.ProductVersion.ToString();
        }
    }
}
