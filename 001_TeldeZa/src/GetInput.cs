using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// 输入一个值的对话框
    /// </summary>
    public class GetInput : Form
    {
        public Label Title;
        private TextBox text_Input;
        private Button btn_OK;
        private Button btn_Cancel;

        public GetInput()
        {
            InitializeComponent();
        }

        public string UserInputValue
        {
            get { return text_Input.Text; }
            set { text_Input.Text = value; }
        }

        private void InitializeComponent()
        {
            this.Title = new System.Windows.Forms.Label();
            this.text_Input = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Location = new System.Drawing.Point(12, 15);
            this.Title.Name = "Title";
            // 
            // text_Input
            // 
            this.text_Input.Location = new System.Drawing.Point(14, 36);
            this.text_Input.Name = "text_Input";
            this.text_Input.Size = new System.Drawing.Size(300, 21);
            this.text_Input.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(158, 70);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确定";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(239, 70);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            // 
            // GetInput
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(328, 105);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.text_Input);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
