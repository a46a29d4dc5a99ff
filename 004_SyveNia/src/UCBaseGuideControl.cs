using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 任务向导中各步骤控件的基类
    /// </summary>
    public class UCBaseGuideControl : UserControl
    {
        private TaskConfigInfo _TaskConfigStructInfo = null;

        /// <summary>
        /// 当前任务配置，设置后按其刷新界面
        /// </summary>
        public TaskConfigInfo TaskConfigStructInfo
        {
            get { return _TaskConfigStructInfo; }
            set
            {
                _TaskConfigStructInfo = value;
                if (value != null) InitUI();
            }
        }

        /// <summary>
        /// 按任务配置初始化界面
        /// </summary>
        public virtual void InitUI()
        {
        }

        /// <summary>
        /// 将界面内容写回任务配置
        /// </summary>
        public virtual void UpdateData()
        {
        }

        /// <summary>
        /// 检查界面内容
        /// </summary>
        public virtual bool Check()
        {
            return true;
        }
    }
}
