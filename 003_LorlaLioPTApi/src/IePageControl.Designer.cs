namespace LorlaLio.PTApi
{
    partial class IePageControl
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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.m_WebBrowser = new ExtendedWebBrowser();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // m_WebBrowser
            // 
            this.m_WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.m_WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_WebBrowser.Name = "m_WebBrowser";
            this.m_WebBrowser.Size = new System.Drawing.Size(609, 409);
            this.m_WebBrowser.TabIndex = 0;
            this.m_WebBrowser.BeforeNewWindow += new System.EventHandler<WebBrowserExtendedNavigatingEventArgs>(this.m_WebBrowser_BeforeNewWindow);
            this.m_WebBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.m_WebBrowser_DocumentCompleted);
            // 
            // IePageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_WebBrowser);
            this.Name = "IePageControl";
            this.Size = new System.Drawing.Size(609, 409);
            this.ResumeLayout(false);
        }

        private ExtendedWebBrowser m_WebBrowser;
        private System.Windows.Forms.Timer timer1;
    }
}
