using System.Windows.Forms;

namespace SyveNia
{
    /// <summary>
    /// 启动时询问是否开始自动运行(确定:开始,取消:不开始)
    /// </summary>
    public partial class AutoRunHitForm : Form
    {
        public AutoRunHitForm()
        {
            InitializeComponent();
        }
    }
}
