using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// 打开新窗口之前先发出 BeforeNewWindow，订阅方可取消
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNewWindow;

        protected override void OnNewWindow(CancelEventArgs e)
        {
            // 新窗口请求不带地址，订阅方自行取当前元素的链接
            WebBrowserExtendedNavigatingEventArgs args = new WebBrowserExtendedNavigatingEventArgs(null, null);
            if (BeforeNewWindow != null)
                BeforeNewWindow(this, args);
            e.Cancel = args.Cancel;
            base.OnNewWindow(e);
        }
    }
}
