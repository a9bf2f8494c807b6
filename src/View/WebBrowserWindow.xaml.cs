/*
 * Shows a web page in an embedded browser control: the address comes through the constructor or
 * HtmlText, is loaded once the window has loaded, and the control is disposed when the window
 * closes. A separate static helper switches a WPF WebBrowser into silent mode through COM, and
 * certificate errors are reported with a message box.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Awesomium.Core;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for WebBrowserWindow.xaml
    /// </summary>
    public partial class WebBrowserWindow : System.Windows.Window
    {
        public string HtmlText { get { return _htmlText; } set { _htmlText = value; } }
        private string _htmlText;

        public WebBrowserWindow()
        {
            InitializeComponent();
            Loaded +=new RoutedEventHandler(WebBrowserWindow_Loaded);
        }

        /// <summary>
        /// HtmlText must be set before the window loads. A null or empty value skips navigation,
        /// and text that is not an absolute URI makes the Uri constructor throw, which is shown in
        /// a message box.
        /// </summary>
        void WebBrowserWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(HtmlText))
            {
                try
                {
                    this.web.Source = new Uri(HtmlText);
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        public WebBrowserWindow(string address)
        {
            InitializeComponent();

            _htmlText = address;
            this.Title = address;
            Loaded += new RoutedEventHandler(WebBrowserWindow_Loaded);
        }


        private void web_Navigated(object sender, NavigationEventArgs e)
        {
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            web.Dispose();
        }
        #region NecessaryMethods
        /// <summary>
        /// Static helper for a WPF WebBrowser: it reaches the browser's automation object through
        /// the document's service provider and sets its Silent property late-bound. A null browser
        /// throws; if the document is not a service provider or the query returns nothing, the call
        /// does nothing.
        /// </summary>
        public static void SetSilent(WebBrowser browser, bool silent)
        {
            if (browser == null)
            {
                throw new ArgumentNullException("browser");
            }


            // get an IWebBrowser2 from the document
            IOleServiceProvider sp = browser.Document as IOleServiceProvider;
            Guid SID_SWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
            Guid IID_IWebBrowser2 = new Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E");
            if (sp != null)
            {
                object webBrowser;
                sp.QueryService(ref SID_SWebBrowserApp, ref IID_IWebBrowser2, out webBrowser);
                if (webBrowser != null)
                {
                    webBrowser.GetType().InvokeMember("Silent", BindingFlags.Instance | BindingFlags.Public | BindingFlags.PutDispProperty, null, webBrowser, new object[] { silent });
                }
            }
        }

        [ComImport,
        Guid("6D5140C1-7436-11CE-8034-00AA006009FA"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IOleServiceProvider
        {
            /// <summary>
            /// PreserveSig returns the HRESULT instead of throwing; SetSilent ignores it and checks
            /// the out object for null instead.
            /// </summary>
            [PreserveSig]
            int QueryService([In] ref System.Guid guidService, [In] ref System.Guid riid, [MarshalAs(UnmanagedType.IDispatch)] out object ppvObject);
        }
        #endregion

        private void web_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            MessageBox.Show("Certificate Error!");
        }
    }
}
