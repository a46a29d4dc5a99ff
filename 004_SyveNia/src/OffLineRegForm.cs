using System;
using System.Windows.Forms;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 离线注册窗口:显示本机机器码,输入注册码注册(本版本不接受任何注册码)
    /// </summary>
    public partial class OffLineRegForm : Form
    {
        public OffLineRegForm()
        {
            InitializeComponent();
            txtMachineCode.Text = new OPMac().GetMac();
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            MyMethod.ShowMessage(this, "注册码无效,系统未注册!");
        }
    }
}
