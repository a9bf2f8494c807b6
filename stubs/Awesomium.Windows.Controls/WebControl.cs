// Stand-in for Awesomium's WPF web control (Awesomium.Windows.Controls.WebControl).
// It hosts WPF's own WebBrowser (sealed, so it is held as this control's content) and
// navigates it to Source. Dispose() releases the browser. CertificateError exists for the
// program's handlers; WPF's WebBrowser reports no certificate errors, so it never fires.
using System;
using System.Windows.Controls;
using Awesomium.Core;

namespace Awesomium.Windows.Controls
{
    public class WebControl : ContentControl, IDisposable
    {
        private readonly WebBrowser _browser = new WebBrowser();

        public WebControl()
        {
            Content = _browser;
        }

        /// <summary>The address of the page shown; setting it navigates there.</summary>
        public Uri Source
        {
            get { return _browser.Source; }
            set { _browser.Source = value; }
        }

#pragma warning disable 67
        public event EventHandler<CertificateErrorEventArgs> CertificateError;
#pragma warning restore 67

        public void Dispose()
        {
            _browser.Dispose();
        }
    }
}
