using System;
using System.Windows.Forms;

namespace TeldeZa
{
    /// <summary>
    /// 年月选择面板，Value为yyyyMM；选择月份或回车即结束选择（引发KeyDown回车）
    /// </summary>
    public class UC_YearMonthSel : UserControl
    {
        public TextBox textBox_Focus;
        public Timer timer_focus;
        private NumericUpDown numericUpDown_Year;
        private System.ComponentModel.IContainer components;

        public UC_YearMonthSel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 年月（yyyyMM）
        /// </summary>
        public string Value
        {
            get { return textBox_Focus.Text.Trim(); }
            set
            {
                textBox_Focus.Text = value;
                int year;
                if (value != null && value.Length >= 4 && int.TryParse(value.Substring(0, 4), out year)
                    && year >= numericUpDown_Year.Minimum && year <= numericUpDown_Year.Maximum)
                    numericUpDown_Year.Value = year;
            }
        }

        private void Month_Click(object sender, EventArgs e)
        {
            textBox_Focus.Text = ((int)numericUpDown_Year.Value).ToString("0000") + ((int)((Button)sender).Tag).ToString("00");
            OnKeyDown(new KeyEventArgs(Keys.Return));
        }

        private void textBox_Focus_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void timer_focus_Tick(object sender, EventArgs e)
        {
            timer_focus.Enabled = false;
            textBox_Focus.Focus();
            textBox_Focus.SelectAll();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox_Focus = new System.Windows.Forms.TextBox();
            this.numericUpDown_Year = new System.Windows.Forms.NumericUpDown();
            this.timer_focus = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Year)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_Focus
            // 
            this.textBox_Focus.Location = new System.Drawing.Point(4, 4);
            this.textBox_Focus.MaxLength = 6;
            this.textBox_Focus.Name = "textBox_Focus";
            this.textBox_Focus.Size = new System.Drawing.Size(80, 21);
            this.textBox_Focus.TabIndex = 0;
            this.textBox_Focus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Focus_KeyDown);
            // 
            // numericUpDown_Year
            // 
            this.numericUpDown_Year.Location = new System.Drawing.Point(90, 4);
            this.numericUpDown_Year.Maximum = new decimal(new int[] { 2999, 0, 0, 0 });
            this.numericUpDown_Year.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.numericUpDown_Year.Name = "numericUpDown_Year";
            this.numericUpDown_Year.Size = new System.Drawing.Size(70, 21);
            this.numericUpDown_Year.TabIndex = 1;
            this.numericUpDown_Year.Value = DateTime.Now.Year;
            // 
            // 月份按钮
            // 
            for (int i = 0; i < 12; i++)
            {
                Button btn = new Button();
                btn.Location = new System.Drawing.Point(4 + (i % 4) * 40, 30 + (i / 4) * 26);
                btn.Size = new System.Drawing.Size(38, 24);
                btn.Tag = i + 1;
                btn.Text = (i + 1) + "月";
                btn.Click += new System.EventHandler(this.Month_Click);
                this.Controls.Add(btn);
            }
            // 
            // timer_focus
            // 
            this.timer_focus.Interval = 100;
            this.timer_focus.Tick += new System.EventHandler(this.timer_focus_Tick);
            // 
            // UC_YearMonthSel
            // 
            this.Controls.Add(this.textBox_Focus);
            this.Controls.Add(this.numericUpDown_Year);
            this.Name = "UC_YearMonthSel";
            this.Size = new System.Drawing.Size(168, 112);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Year)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
