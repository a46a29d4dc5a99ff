/*
 * Wraps a browser control in a user control that loads a URL, reports each finished top-level
 * page's title, URL and favicon, and passes calls between page script and the host. Setting
 * HttpUrlStr starts navigation and also exposes this control to script as window.external, which
 * is why the class is COM-visible. New-window requests are cancelled and the target is kept in
 * NewUrl. A later tick of timer1 then raises OpenNewWebUriEvent so the host can open it. The host
 * calls into the page through FormCallWebMsgFunction, and the page calls back through
 * WebCallFormMsgFunction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace LorlaLio.PTApi
{
    [ComVisible(true)]
    public partial class IePageControl : UserControl
    {
        #region 事件及委托

        /// <summary>
        /// Raised with the target of a cancelled new-window request, so the host opens it itself.
        /// </summary>
        [Description("打开新窗口事件"), EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        public event OpenNewWebUri OpenNewWebUriEvent;    

        /// <summary>
        /// Raised only when the whole top-level page has loaded; the favicon argument may be null.
        /// </summary>
        [Description("加载完成并获取标题事件")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public event GetWebTitil GetWebTitilEvent;        

        /// <summary>
        /// Handles strings sent from page script; the handler's return value goes back to the
        /// script.
        /// </summary>
        [Description("web页面回调事件")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event CallBackRunFunction CallBackRunEvent;

        public delegate void GetWebTitil(string TitileText, string UrlText, Image vFavicon);

        public delegate void OpenNewWebUri(string NewURI);

        public delegate string CallBackRunFunction(string MsgStr);

        #endregion

        private string HttpUrl;

        /// <summary>
        /// Holds the latest new-window target until the timer tick hands it to OpenNewWebUriEvent.
        /// </summary>
        private string NewUrl;

        [Description("Url地址")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string HttpUrlStr
        {
            get
            {
                return HttpUrl;
            }
            set
            {
                HttpUrl = value;
                // A null or empty value is only stored and causes no navigation. The literal
                // "gohome" loads the browser's home page instead of being treated as a URL.
                if (!String.IsNullOrEmpty(value))
                {
                    // Page script can reach WebCallFormMsgFunction and GetClientIp through
                    // window.external only after this assignment.
                    this.m_WebBrowser.ObjectForScripting = this;
                    if (value.Equals("gohome"))
                    {
                        this.m_WebBrowser.GoHome();
                    }
                    else
                    {
                        this.m_WebBrowser.Navigate(value);
                    }
                }
            }
        }

        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
        public ExtendedWebBrowser ThisWebBrowser
        {
            get { return this.m_WebBrowser; }
        }

        public IePageControl()
        {
            HttpUrl = "";
            NewUrl = "";
            InitializeComponent();
        }

        /// <summary>
        /// Navigates like the HttpUrlStr setter but does not assign ObjectForScripting, so
        /// window.external calls reach this control only after HttpUrlStr is set.
        /// </summary>
        public IePageControl(string HttpStr)
        {
            HttpUrl = "";
            NewUrl = "";
            InitializeComponent();
            HttpUrl = HttpStr;
            if (!String.IsNullOrEmpty(HttpStr))
            {
                if (HttpStr.Equals("gohome"))
                {
                    this.m_WebBrowser.GoHome();
                }
                else
                {
                    this.m_WebBrowser.Navigate(HttpStr);
                }
            }
        }

        [Description("调用web页面方法")]
        public string FormCallWebMsgFunction(string FunctionName, string ParamStr)        
        {
            string ConvertResult = "";
            // Calls a global script function by name, with ParamStr as its only argument. A
            // document must already be loaded.
            object _objCallResult = this.m_WebBrowser.Document.InvokeScript(FunctionName,new object[]{ParamStr});
            // Convert.ToString turns a null script result into an empty string, so a function that
            // returns nothing yields "".
            ConvertResult = Convert.ToString(_objCallResult);
            return ConvertResult;
        }

        [Description("Web页面调用方法,使用方式:window.external.WebCallFormMsgFunction(参数)")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WebCallFormMsgFunction(string ParamStr)        
        {            
            // With no handler attached, the page gets a fixed notice string instead of a result.
            if (this.CallBackRunEvent != null)
            {
                return this.CallBackRunEvent(ParamStr);                
            }
            return "容器没启动回调方法！";
        }

        [Description("获取客户端IP地址")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetClientIp()
        {
            string HostIP = "";
            IPAddress[] addrlist = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress ipaddress in addrlist)
            {
                // A dotted IPv4 address is at most 15 characters, for example 255.255.255.255. The
                // loop takes the first address that short and skips longer forms such as typical
                // IPv6 text. It returns empty if none qualifies.
                if (ipaddress.ToString().Length <= 15)
                {                    
                    HostIP = ipaddress.ToString();
                    break;
                }
            }
            return HostIP;
        }

        private void m_WebBrowser_BeforeNewWindow(object sender, WebBrowserExtendedNavigatingEventArgs e)
        {            
            string CountUrl = e.Url;
            // Some requests carry no URL, so the href of the element that has focus, such as a
            // clicked link, is used instead.
            if (String.IsNullOrEmpty(CountUrl))
            {
                CountUrl = this.m_WebBrowser.Document.ActiveElement.GetAttribute("href");
            }
            if (String.IsNullOrEmpty(CountUrl))
            {
                e.Cancel = true;
                return;
            }
            if (!CountUrl.Contains("://"))
            {
                CountUrl = "http://" + CountUrl;
            }
            this.NewUrl = CountUrl;
            e.Cancel = true;            
            // The event is raised on the timer's next tick, after this handler has returned. If
            // several requests arrive before that tick, only the last NewUrl is raised.
            this.timer1.Enabled = true;
        }

        private void OnDoOpenNewUrl(string NewURI)
        {
            if (this.OpenNewWebUriEvent != null)
            {
                this.OpenNewWebUriEvent(NewURI);
            }            
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            OnDoOpenNewUrl(this.NewUrl);            
        }

        private void m_WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Image m_Favicon = null;
            if (String.IsNullOrEmpty(e.Url.OriginalString) || String.IsNullOrEmpty(e.Url.Host))
            {
                return;
            }
            // DocumentCompleted also fires for frames. Comparing against the top document's URL
            // keeps only the completion of the whole page.
            if (!(this.ThisWebBrowser.Document.Url.OriginalString.Equals(e.Url.OriginalString)))
            {
                return;
            }
            if (this.GetWebTitilEvent != null)
            {
                HttpWebRequest getFaviconRequest = (HttpWebRequest)WebRequest.Create(this.ThisWebBrowser.Document.Url + "favicon.ico");
                try
                {
                    // The timeout is in milliseconds, so the fetch gives up quickly. Any failure
                    // is swallowed, and the event is still raised with a null image.
                    getFaviconRequest.Timeout = 20;
                    HttpWebResponse getFaviconResponse = (HttpWebResponse)getFaviconRequest.GetResponse();
                    using (Image vStreamImage = System.Drawing.Image.FromStream(getFaviconResponse.GetResponseStream()))
                    {
                        // Copying into a new Bitmap lets the stream-backed image be disposed while
                        // the copy stays usable.
                        m_Favicon = new Bitmap(vStreamImage);
                    }
                    getFaviconResponse.Close();
                }
                catch (Exception)
                {

                }
                finally
                {
                    getFaviconRequest.Abort();
                }
                this.GetWebTitilEvent(this.ThisWebBrowser.Document.Title, this.ThisWebBrowser.Document.Url.ToString(), m_Favicon);
            }
        }

        private void m_WebBrowser_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marks a script error as handled so the browser does not show its own error report.
            e.Handled = true;
        }
    }
}
