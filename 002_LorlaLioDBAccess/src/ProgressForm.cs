using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 进度窗体，可由后台线程通过ModifyProgress修改显示
    /// </summary>
    public class ProgressForm : Form
    {
        /// <summary>
        /// 进度操作类型
        /// </summary>
        public enum OPProgressKind
        {
            SetTitle,
            SetTotalNum,
            ModifyMaxValue,
            SetProgress,
            SetCurValue,
            SetSucNum,
            SetErrNum,
            SetMarquee
        }

        public Label Title;
        public PictureBox picture_Cur;
        private ProgressBar progressBar_Cur;
        private Label label_Count;
        private int m_TotalNum = 0;
        private int m_SucNum = 0;
        private int m_ErrNum = 0;

        public ProgressForm()
        {
            InitializeComponent();
        }

        public ProgressForm(string strTitle)
            : this()
        {
            Title.Text = strTitle;
        }

        /// <summary>
        /// Close()发出的WM_CLOSE直接释放窗体：Mono在另一个模态窗体激活时会忽略该消息，窗体将留在屏幕上
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0010)
            {
                Dispose();
                return;
            }
            base.WndProc(ref m);
        }

        private void InitializeComponent()
        {
            this.Title = new Label();
            this.picture_Cur = new PictureBox();
            this.progressBar_Cur = new ProgressBar();
            this.label_Count = new Label();
            this.SuspendLayout();
            // picture_Cur
            this.picture_Cur.Location = new Point(12, 12);
            this.picture_Cur.Name = "picture_Cur";
            this.picture_Cur.Size = new Size(32, 32);
            // Title
            this.Title.AutoEllipsis = true;
            this.Title.Location = new Point(52, 12);
            this.Title.Name = "Title";
            this.Title.Size = new Size(330, 32);
            this.Title.TextAlign = ContentAlignment.MiddleLeft;
            // progressBar_Cur
            this.progressBar_Cur.Location = new Point(12, 52);
            this.progressBar_Cur.Name = "progressBar_Cur";
            this.progressBar_Cur.Size = new Size(370, 20);
            // label_Count
            this.label_Count.Location = new Point(12, 78);
            this.label_Count.Name = "label_Count";
            this.label_Count.Size = new Size(370, 18);
            // ProgressForm
            this.ClientSize = new Size(394, 104);
            this.ControlBox = false;
            this.Controls.Add(this.picture_Cur);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.progressBar_Cur);
            this.Controls.Add(this.label_Count);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "请稍候";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 修改进度显示，可在非界面线程中调用
        /// </summary>
        /// <param name="curKind">进度操作类型</param>
        /// <param name="curValue">值（文本、数值或"1"/true）</param>
        public void ModifyProgress(OPProgressKind curKind, object curValue)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                Invoke(new Action<OPProgressKind, object>(ModifyProgress), curKind, curValue);
                return;
            }
            string strValue = curValue == null ? "" : curValue.ToString();
            int intValue;
            int.TryParse(strValue, out intValue);
            switch (curKind)
            {
                case OPProgressKind.SetTitle:
                    Title.Text = strValue;
                    break;
                case OPProgressKind.SetTotalNum:
                    m_TotalNum = intValue;
                    break;
                case OPProgressKind.ModifyMaxValue:
                    progressBar_Cur.Style = ProgressBarStyle.Blocks;
                    progressBar_Cur.Maximum = Math.Max(intValue, 0);
                    break;
                case OPProgressKind.SetProgress:
                    progressBar_Cur.Value = progressBar_Cur.Minimum;
                    m_SucNum = 0;
                    m_ErrNum = 0;
                    break;
                case OPProgressKind.SetCurValue:
                    progressBar_Cur.Value = Math.Max(progressBar_Cur.Minimum, Math.Min(intValue, progressBar_Cur.Maximum));
                    break;
                case OPProgressKind.SetSucNum:
                    m_SucNum = intValue;
                    break;
                case OPProgressKind.SetErrNum:
                    m_ErrNum = intValue;
                    break;
                case OPProgressKind.SetMarquee:
                    progressBar_Cur.Style = (strValue == "1" || strValue == bool.TrueString) ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
                    break;
            }
            label_Count.Text = m_TotalNum > 0 || m_SucNum > 0 || m_ErrNum > 0
                ? "总数：" + m_TotalNum + "  成功：" + m_SucNum + "  失败：" + m_ErrNum : "";
        }
    }
}
