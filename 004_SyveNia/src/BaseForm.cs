using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 编辑任务配置的窗口的基类
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// 当前任务配置
        /// </summary>
        public TaskConfigInfo TaskConfigStructInfo = new TaskConfigInfo();
    }
}
