/*
 * Carries the target URL and frame string of a cancellable browser navigation. IePageControl reads
 * Url, which may be empty, and cancels the navigation.
 */
using System.ComponentModel;

namespace LorlaLio.PTApi
{
    public class WebBrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        private string _url;
        private string _frame;

        public string Url
        {
            get { return _url; }
        }

        public string Frame
        {
            get { return _frame; }
        }

        public WebBrowserExtendedNavigatingEventArgs(string url, string frame)
        {
            _url = url;
            _frame = frame;
        }
    }
}
