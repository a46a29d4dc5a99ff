namespace TeldeZa
{
    partial class UC_Condition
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Condition));
            this.btn_Delete = new System.Windows.Forms.Button();
            this.combo_LG = new System.Windows.Forms.ComboBox();
            this.combo_YSF = new System.Windows.Forms.ComboBox();
            this.combo_Fields = new System.Windows.Forms.ComboBox();
            this.label_Unit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_Delete
            // 
            this.btn_Delete.FlatAppearance.BorderSize = 0;
            this.btn_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Delete.Image = ((System.Drawing.Image)(resources.GetObject("btn_Delete.Image")));
            this.btn_Delete.Location = new System.Drawing.Point(601, 5);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(27, 23);
            this.btn_Delete.TabIndex = 6;
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // combo_LG
            // 
            this.combo_LG.FormattingEnabled = true;
            this.combo_LG.Items.AddRange(new object[] {
            "and",
            "or"});
            this.combo_LG.Location = new System.Drawing.Point(497, 7);
            this.combo_LG.Name = "combo_LG";
            this.combo_LG.Size = new System.Drawing.Size(82, 20);
            this.combo_LG.TabIndex = 3;
            this.combo_LG.Text = "and";
            this.combo_LG.Visible = false;
            // 
            // combo_YSF
            // 
            this.combo_YSF.FormattingEnabled = true;
            this.combo_YSF.Items.AddRange(new object[] {
            ">",
            ">=",
            "<",
            "<=",
            "is null",
            "not null"});
            this.combo_YSF.Location = new System.Drawing.Point(228, 7);
            this.combo_YSF.Name = "combo_YSF";
            this.combo_YSF.Size = new System.Drawing.Size(82, 20);
            this.combo_YSF.TabIndex = 4;
            this.combo_YSF.Visible = false;
            this.combo_YSF.SelectedIndexChanged += new System.EventHandler(this.combo_YSF_SelectedIndexChanged);
            // 
            // combo_Fields
            // 
            this.combo_Fields.FormattingEnabled = true;
            this.combo_Fields.Location = new System.Drawing.Point(7, 7);
            this.combo_Fields.Name = "combo_Fields";
            this.combo_Fields.Size = new System.Drawing.Size(166, 20);
            this.combo_Fields.TabIndex = 5;
            this.combo_Fields.SelectedIndexChanged += new System.EventHandler(this.combo_Fields_SelectedIndexChanged);
            // 
            // label_Unit
            // 
            this.label_Unit.AutoSize = true;
            this.label_Unit.Location = new System.Drawing.Point(443, 10);
            this.label_Unit.Name = "label_Unit";
            this.label_Unit.Size = new System.Drawing.Size(41, 12);
            this.label_Unit.TabIndex = 7;
            this.label_Unit.Text = "label1";
            // 
            // UC_Condition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label_Unit);
            this.Controls.Add(this.btn_Delete);
            this.Controls.Add(this.combo_LG);
            this.Controls.Add(this.combo_YSF);
            this.Controls.Add(this.combo_Fields);
            this.Name = "UC_Condition";
            this.Size = new System.Drawing.Size(676, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Button btn_Delete;
        public System.Windows.Forms.ComboBox combo_LG;
        public System.Windows.Forms.ComboBox combo_YSF;
        public System.Windows.Forms.ComboBox combo_Fields;
        private System.Windows.Forms.Label label_Unit;
    }
}
