/*
 * Windows form whose constructor builds its button and rich-text editor controls through
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace TeldeZa
{
    public partial class Form1 : Form
    {
        public Form1()
        {
         
            InitializeComponent();
        }




        private void button1_Click(object sender, EventArgs e)
        {

          
        }
    }
}
