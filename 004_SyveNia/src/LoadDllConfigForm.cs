using System;
using System.Windows.Forms;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 任务自定义扩展DLL（插件处理）的配置
    /// </summary>
    public class LoadDllConfigForm : BaseForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDLLPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtNameSpace;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.TextBox txtFunctionName;
        private System.Windows.Forms.TextBox txtArgs;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public LoadDllConfigForm()
        {
            InitializeComponent();
        }

        private void LoadDllConfigForm_Shown(object sender, EventArgs e)
        {
            DLLLoadConfig dllConfig = TaskConfigStructInfo.TaskEvenInfoConfig.TaskAddtionDLL;
            txtDLLPath.Text = dllConfig.DLLPath;
            txtNameSpace.Text = dllConfig.NameSpace;
            txtClassName.Text = dllConfig.ClassName;
            txtFunctionName.Text = dllConfig.FunctionName;
            txtArgs.Text = dllConfig.Args;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgFile = new OpenFileDialog();
            dlgFile.Filter = "动态链接库(*.dll)|*.dll";
            if (dlgFile.ShowDialog(this) == DialogResult.OK) txtDLLPath.Text = dlgFile.FileName;
            dlgFile.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DLLLoadConfig dllConfig = TaskConfigStructInfo.TaskEvenInfoConfig.TaskAddtionDLL;
            dllConfig.DLLPath = txtDLLPath.Text.Trim();
            dllConfig.NameSpace = txtNameSpace.Text.Trim();
            dllConfig.ClassName = txtClassName.Text.Trim();
            dllConfig.FunctionName = txtFunctionName.Text.Trim();
            dllConfig.Args = txtArgs.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDLLPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtNameSpace = new System.Windows.Forms.TextBox();
            this.txtClassName = new System.Windows.Forms.TextBox();
            this.txtFunctionName = new System.Windows.Forms.TextBox();
            this.txtArgs = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "DLL文件：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 60);
            this.label2.Name = "label2";
            this.label2.Text = "命名空间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 96);
            this.label3.Name = "label3";
            this.label3.Text = "类名：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 132);
            this.label4.Name = "label4";
            this.label4.Text = "函数名：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 168);
            this.label5.Name = "label5";
            this.label5.Text = "参数：";
            // 
            // txtDLLPath
            // 
            this.txtDLLPath.Location = new System.Drawing.Point(110, 20);
            this.txtDLLPath.Name = "txtDLLPath";
            this.txtDLLPath.Size = new System.Drawing.Size(330, 25);
            this.txtDLLPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(448, 18);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(60, 29);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtNameSpace
            // 
            this.txtNameSpace.Location = new System.Drawing.Point(110, 56);
            this.txtNameSpace.Name = "txtNameSpace";
            this.txtNameSpace.Size = new System.Drawing.Size(398, 25);
            this.txtNameSpace.TabIndex = 2;
            // 
            // txtClassName
            // 
            this.txtClassName.Location = new System.Drawing.Point(110, 92);
            this.txtClassName.Name = "txtClassName";
            this.txtClassName.Size = new System.Drawing.Size(398, 25);
            this.txtClassName.TabIndex = 3;
            // 
            // txtFunctionName
            // 
            this.txtFunctionName.Location = new System.Drawing.Point(110, 128);
            this.txtFunctionName.Name = "txtFunctionName";
            this.txtFunctionName.Size = new System.Drawing.Size(398, 25);
            this.txtFunctionName.TabIndex = 4;
            // 
            // txtArgs
            // 
            this.txtArgs.Location = new System.Drawing.Point(110, 164);
            this.txtArgs.Name = "txtArgs";
            this.txtArgs.Size = new System.Drawing.Size(398, 25);
            this.txtArgs.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(298, 210);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(408, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LoadDllConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(530, 252);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDLLPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtNameSpace);
            this.Controls.Add(this.txtClassName);
            this.Controls.Add(this.txtFunctionName);
            this.Controls.Add(this.txtArgs);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadDllConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "插件处理";
            this.Shown += new System.EventHandler(this.LoadDllConfigForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
