/*
 * Shows a web page in the web view from the address in HtmlText, loading it when the control loads
 * and whenever the messenger delivers UcitajWeb2, the string WebControl2 also reacts to. A bad
 * address on load shows the exception text, while one met in reply to the message shows a
 * localized message. Buttons pass the page now shown to a WebBrowserWindow or to the system's
 * default handler, and certificate errors are left in force.
 */
namespace Elrivik.MyControls
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
using Awesomium;
using Awesomium.Windows;
using Awesomium.Core;
    using System.Windows.Threading;
using Elrivik.Resources;
    public partial class WebControl4 : UserControl
    {
        public static readonly DependencyProperty HtmlTextProperty =
           DependencyProperty.Register("HtmlText",
           typeof(string),
           typeof(WebControl4));

        public string HtmlText { get { return (string)GetValue(HtmlTextProperty); } set { SetValue(HtmlTextProperty, value); } }

        /// <summary>
        /// After the base call, a change to HtmlText has no effect of its own; navigation waits for
        /// Loaded or the message.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            DependencyProperty prop = e.Property;
            if (prop == HtmlTextProperty)
            {

            }
        }
        bool mediaPlayerIsPlaying = false;
        bool userIsDraggingSlider = false;

        DispatcherTimer timer;

        public WebControl4()
        {
            this.InitializeComponent();
            // Receives every string on the shared messenger; MessageReceived filters for
            // UcitajWeb2.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, MessageReceived);
            this.Loaded += WebControl_Loaded;

        }

        private void WebControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The guard skips null or empty text; only an absolute address gets through new Uri,
            // so a relative one lands in the catch.
            if (!string.IsNullOrEmpty(this.HtmlText))
            {
                try
                {
                    web.Source = new Uri(this.HtmlText);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void MessageReceived(string message)
        {
            if (message == "UcitajWeb2")
            {
                if (!string.IsNullOrEmpty(this.HtmlText))
                {
                    try
                    {
                        web.Source = new Uri(this.HtmlText);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(Prevod.Message_UnesiIspravnuInternetAdresu);
                    }
                }
            }
        }



        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // An error thrown here, including one from a null web.Source, shows the localized
            // address message rather than the exception.
            if (!string.IsNullOrEmpty(this.HtmlText))
            {
                try
                {
                    Elrivik.View.WebBrowserWindow w = new Elrivik.View.WebBrowserWindow(web.Source.ToString());
                    w.Owner = App.Current.MainWindow;
                    w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    w.Width = 800;
                    w.Height = 600;
                    w.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Prevod.Message_UnesiIspravnuInternetAdresu);
                }
            }
        }

        private void loadyoutube_Click(object sender, RoutedEventArgs e)
        {

        }

        private void web_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            // Setting Ignore to false declines to accept the failing certificate.
            e.Ignore = false;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // There is no HtmlText guard; the shell opens the address, and any failure shows
                // the exception text.
                Process.Start(web.Source.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

    }
}
