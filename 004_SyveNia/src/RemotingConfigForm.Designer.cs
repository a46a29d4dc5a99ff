namespace SyveNia
{
    partial class RemotingConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkEnRemoting = new System.Windows.Forms.CheckBox();
            this.pnlRemoting = new System.Windows.Forms.Panel();
            this.numRemotingPort = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSysName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.btnPortTest = new System.Windows.Forms.Button();
            this.pnlRemoting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRemotingPort)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnRemoting
            // 
            this.chkEnRemoting.AutoSize = true;
            this.chkEnRemoting.Location = new System.Drawing.Point(29, 25);
            this.chkEnRemoting.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkEnRemoting.Name = EncodedStrings.Get(29960);
            this.chkEnRemoting.Size = new System.Drawing.Size(179, 19);
            this.chkEnRemoting.TabIndex = 0;
            this.chkEnRemoting.Text = EncodedStrings.Get(29990);
            this.chkEnRemoting.UseVisualStyleBackColor = true;
            this.chkEnRemoting.CheckedChanged += new System.EventHandler(this.chkEnRemoting_CheckedChanged);
            // 
            // pnlRemoting
            // 
            this.pnlRemoting.Controls.Add(this.btnPortTest);
            this.pnlRemoting.Controls.Add(this.numRemotingPort);
            this.pnlRemoting.Controls.Add(this.label1);
            this.pnlRemoting.Enabled = false;
            this.pnlRemoting.Location = new System.Drawing.Point(24, 44);
            this.pnlRemoting.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlRemoting.Name = EncodedStrings.Get(30014);
            this.pnlRemoting.Size = new System.Drawing.Size(484, 64);
            this.pnlRemoting.TabIndex = 1;
            // 
            // numRemotingPort
            // 
            this.numRemotingPort.Location = new System.Drawing.Point(99, 18);
            this.numRemotingPort.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numRemotingPort.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numRemotingPort.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numRemotingPort.Name = EncodedStrings.Get(30040);
            this.numRemotingPort.Size = new System.Drawing.Size(160, 25);
            this.numRemotingPort.TabIndex = 1;
            this.numRemotingPort.Value = new decimal(new int[] { 8080, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = EncodedStrings.Get(6484);
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = EncodedStrings.Get(30074);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(500, 314);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOK.Name = EncodedStrings.Get(7432);
            this.btnOK.Size = new System.Drawing.Size(93, 29);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = EncodedStrings.Get(7446);
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(399, 314);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = EncodedStrings.Get(7692);
            this.btnCancel.Size = new System.Drawing.Size(93, 29);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = EncodedStrings.Get(7714);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSysName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(32, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = EncodedStrings.Get(9404);
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(561, 80);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = EncodedStrings.Get(30088);
            // 
            // txtSysName
            // 
            this.txtSysName.Location = new System.Drawing.Point(116, 30);
            this.txtSysName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtSysName.Name = EncodedStrings.Get(30104);
            this.txtSysName.Size = new System.Drawing.Size(388, 25);
            this.txtSysName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 36);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = EncodedStrings.Get(6282);
            this.label2.Size = new System.Drawing.Size(82, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = EncodedStrings.Get(30128);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlRemoting);
            this.groupBox2.Controls.Add(this.chkEnRemoting);
            this.groupBox2.Location = new System.Drawing.Point(32, 104);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Name = EncodedStrings.Get(10010);
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Size = new System.Drawing.Size(561, 125);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = EncodedStrings.Get(30142);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAutoRun);
            this.groupBox3.Location = new System.Drawing.Point(32, 238);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox3.Name = EncodedStrings.Get(19640);
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox3.Size = new System.Drawing.Size(561, 65);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = EncodedStrings.Get(30166);
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.AutoSize = true;
            this.chkAutoRun.Location = new System.Drawing.Point(29, 29);
            this.chkAutoRun.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkAutoRun.Name = EncodedStrings.Get(30182);
            this.chkAutoRun.Size = new System.Drawing.Size(224, 19);
            this.chkAutoRun.TabIndex = 0;
            this.chkAutoRun.Text = EncodedStrings.Get(30206);
            this.chkAutoRun.UseVisualStyleBackColor = true;
            // 
            // btnPortTest
            // 
            this.btnPortTest.Location = new System.Drawing.Point(266, 18);
            this.btnPortTest.Name = EncodedStrings.Get(30236);
            this.btnPortTest.Size = new System.Drawing.Size(87, 25);
            this.btnPortTest.TabIndex = 2;
            this.btnPortTest.Text = EncodedStrings.Get(30262);
            this.btnPortTest.UseVisualStyleBackColor = true;
            this.btnPortTest.Click += new System.EventHandler(this.btnPortTest_Click);
            // 
            // RemotingConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(628, 379);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EncodedStrings.Get(30274);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = EncodedStrings.Get(2850);
            this.pnlRemoting.ResumeLayout(false);
            this.pnlRemoting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRemotingPort)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlRemoting;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.TextBox txtSysName;
        public System.Windows.Forms.CheckBox chkEnRemoting;
        public System.Windows.Forms.NumericUpDown numRemotingPort;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkAutoRun;
        private System.Windows.Forms.Button btnPortTest;
    }
}
