/*
 * Loads the start-up configuration into the dialog's controls, writes the values back when OK is
 * pressed, and lets the user check whether the chosen port is already in use. The constructor
 * opens the configuration file and fills the controls through Init, and Save runs only from the OK
 * handler.
 */
using System;
using System.Windows.Forms;
using TeldeZa;
using ETLWebInterface;
using LorlaLio.PTApi;
 
namespace SyveNia
{
    public partial class RemotingConfigForm : Form
    {
        OpConfigFileClass opConfig =null;

        public RemotingConfigForm()
        {
            InitializeComponent();
            // The path is the application's start-up folder joined with a fixed encoded suffix.
            string strConfigPath = Application.StartupPath + EncodedStrings.Get(46);
            opConfig = new OpConfigFileClass(strConfigPath);
            Init();
        }

        

        private void chkEnRemoting_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the port panel enabled only while remoting is checked; when Init sets Checked
            // to true this handler fires, while leaving it false keeps the panel's designer-set
            // disabled state.
            pnlRemoting.Enabled = chkEnRemoting.Checked;
        }

        void Init()
        {
            string value = "";

            value = opConfig.GetStartConfigFileItem(EncodedStrings.Get(66));
            if (!string.IsNullOrEmpty(value))
            {
                txtSysName.Text = value;
            }

            value = opConfig.GetStartConfigFileItem(EncodedStrings.Get(1012));
            if (value == EncodedStrings.Get(140))
            {
                chkEnRemoting.Checked = true;
            }
            else
            {
                chkEnRemoting.Checked = false;
            }

            value = opConfig.GetStartConfigFileItem(EncodedStrings.Get(1036));
            if (!string.IsNullOrEmpty(value))
            {
                // A value that fails int.Parse, or that lies outside the control's 1000–9999 range
                // (e.g. 80), throws and is swallowed, so the designer default of 8080 stays.
                try
                {
                    numRemotingPort.Value = int.Parse(value);
                }
                catch
                { }
            }

            value = opConfig.GetStartConfigFileItem(EncodedStrings.Get(114));
            if (value == EncodedStrings.Get(140))
            {
                chkAutoRun.Checked = true;
            }
            else
            {
                chkAutoRun.Checked = false;
            }

        }

        void Save()
        {
            opConfig.SetStartConfigFileItem(EncodedStrings.Get(66), txtSysName.Text);

            // Each check box is stored as one of two fixed encoded strings, and Init treats only
            // the first of them as checked.
            if (chkEnRemoting.Checked)
                opConfig.SetStartConfigFileItem(EncodedStrings.Get(1012), EncodedStrings.Get(140));
            else
                opConfig.SetStartConfigFileItem(EncodedStrings.Get(1012), EncodedStrings.Get(8250));

            opConfig.SetStartConfigFileItem(EncodedStrings.Get(1036), numRemotingPort.Value.ToString());

            if (chkAutoRun.Checked)
                opConfig.SetStartConfigFileItem(EncodedStrings.Get(114), EncodedStrings.Get(140));
            else
                opConfig.SetStartConfigFileItem(EncodedStrings.Get(114), EncodedStrings.Get(8250));

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Save();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnPortTest_Click(object sender, EventArgs e)
        {
            if (CSocketServer.PortIsUse((int)numRemotingPort.Value))
            {
                MyMethod.ShowMessage(this, EncodedStrings.Get(29916));
            }
            else
            {
                MyMethod.ShowMessage(this, EncodedStrings.Get(29946));
            }
        }
    }
}
