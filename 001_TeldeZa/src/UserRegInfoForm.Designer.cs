namespace TeldeZa
{
    partial class UserRegInfoForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRegInfoForm));
            this.btn_UpdateRegInfo = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btn_GetRegInfo = new System.Windows.Forms.Button();
            this.bw_UpdateBook = new System.ComponentModel.BackgroundWorker();
            this.bgWorker_History = new System.ComponentModel.BackgroundWorker();
            this.tabControlEx1 = new TeldeZa.TabControlEx();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.text_Remark = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.text_Mail = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.text_QQ = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.text_Tel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.combo_Unit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.text_UserName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_History = new System.Windows.Forms.TabPage();
            this.tabControlEx1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_UpdateRegInfo
            // 
            this.btn_UpdateRegInfo.Enabled = false;
            this.btn_UpdateRegInfo.ImageIndex = 0;
            this.btn_UpdateRegInfo.ImageList = this.imageList1;
            this.btn_UpdateRegInfo.Location = new System.Drawing.Point(321, 329);
            this.btn_UpdateRegInfo.Name = "btn_UpdateRegInfo";
            this.btn_UpdateRegInfo.Size = new System.Drawing.Size(113, 23);
            this.btn_UpdateRegInfo.TabIndex = 1;
            this.btn_UpdateRegInfo.Text = "提交申请";
            this.btn_UpdateRegInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_UpdateRegInfo.UseVisualStyleBackColor = true;
            this.btn_UpdateRegInfo.Click += new System.EventHandler(this.btn_UpdateRegInfo_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "20150427091207793_easyicon_net_48.png");
            this.imageList1.Images.SetKeyName(1, "2015042709115777_easyicon_net_48.png");
            // 
            // btn_GetRegInfo
            // 
            this.btn_GetRegInfo.ImageIndex = 1;
            this.btn_GetRegInfo.ImageList = this.imageList1;
            this.btn_GetRegInfo.Location = new System.Drawing.Point(199, 329);
            this.btn_GetRegInfo.Name = "btn_GetRegInfo";
            this.btn_GetRegInfo.Size = new System.Drawing.Size(113, 23);
            this.btn_GetRegInfo.TabIndex = 1;
            this.btn_GetRegInfo.Text = "获取授权";
            this.btn_GetRegInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_GetRegInfo.UseVisualStyleBackColor = true;
            this.btn_GetRegInfo.Visible = false;
            // 
            // bw_UpdateBook
            // 
            this.bw_UpdateBook.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_UpdateBook_DoWork);
            this.bw_UpdateBook.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_UpdateBook_RunWorkerCompleted);
            // 
            // bgWorker_History
            // 
            this.bgWorker_History.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_History_DoWork);
            this.bgWorker_History.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_History_RunWorkerCompleted);
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(125)))));
            this.tabControlEx1.BackColor = System.Drawing.Color.Transparent;
            this.tabControlEx1.BaseColor = System.Drawing.Color.White;
            this.tabControlEx1.Controls.Add(this.tabPage1);
            this.tabControlEx1.Controls.Add(this.tabPage_History);
            this.tabControlEx1.Location = new System.Drawing.Point(7, 5);
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.SelectedIndex = 0;
            this.tabControlEx1.Size = new System.Drawing.Size(431, 318);
            this.tabControlEx1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.text_Remark);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.text_Mail);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.text_QQ);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.text_Tel);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.combo_Unit);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.text_UserName);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(423, 288);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "用户注册信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(376, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 3;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(307, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "*";
            // 
            // text_Remark
            // 
            this.text_Remark.Location = new System.Drawing.Point(125, 163);
            this.text_Remark.Multiline = true;
            this.text_Remark.Name = "text_Remark";
            this.text_Remark.Size = new System.Drawing.Size(245, 91);
            this.text_Remark.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(125, 263);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(245, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "建议填写一项有效联系方式，方便技术支持。";
            // 
            // text_Mail
            // 
            this.text_Mail.Location = new System.Drawing.Point(125, 129);
            this.text_Mail.Name = "text_Mail";
            this.text_Mail.Size = new System.Drawing.Size(245, 21);
            this.text_Mail.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 163);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "备注：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 135);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "邮箱：";
            // 
            // text_QQ
            // 
            this.text_QQ.Location = new System.Drawing.Point(125, 102);
            this.text_QQ.Name = "text_QQ";
            this.text_QQ.Size = new System.Drawing.Size(176, 21);
            this.text_QQ.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "QQ：";
            // 
            // text_Tel
            // 
            this.text_Tel.Location = new System.Drawing.Point(125, 75);
            this.text_Tel.Name = "text_Tel";
            this.text_Tel.Size = new System.Drawing.Size(176, 21);
            this.text_Tel.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "联系电话：";
            // 
            // combo_Unit
            // 
            this.combo_Unit.FormattingEnabled = true;
            this.combo_Unit.Location = new System.Drawing.Point(125, 49);
            this.combo_Unit.Name = "combo_Unit";
            this.combo_Unit.Size = new System.Drawing.Size(245, 20);
            this.combo_Unit.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "用户所属单位：";
            // 
            // text_UserName
            // 
            this.text_UserName.Location = new System.Drawing.Point(125, 21);
            this.text_UserName.Name = "text_UserName";
            this.text_UserName.Size = new System.Drawing.Size(176, 21);
            this.text_UserName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户姓名：";
            // 
            // tabPage_History
            // 
            this.tabPage_History.Location = new System.Drawing.Point(4, 26);
            this.tabPage_History.Name = "tabPage_History";
            this.tabPage_History.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_History.Size = new System.Drawing.Size(423, 288);
            this.tabPage_History.TabIndex = 1;
            this.tabPage_History.Text = "历史";
            this.tabPage_History.UseVisualStyleBackColor = true;
            // 
            // UserRegInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(447, 382);
            this.Controls.Add(this.btn_GetRegInfo);
            this.Controls.Add(this.btn_UpdateRegInfo);
            this.Controls.Add(this.tabControlEx1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserRegInfoForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户注册申请";
            this.Shown += new System.EventHandler(this.UserRegInfoForm_Shown);
            this.tabControlEx1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TeldeZa.TabControlEx tabControlEx1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox text_Remark;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox text_Mail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox text_QQ;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox text_Tel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox combo_Unit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox text_UserName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_UpdateRegInfo;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btn_GetRegInfo;
        private System.ComponentModel.BackgroundWorker bw_UpdateBook;
        private System.ComponentModel.BackgroundWorker bgWorker_History;
        private System.Windows.Forms.TabPage tabPage_History;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
    }
}
