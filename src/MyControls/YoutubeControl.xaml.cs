/*
 * Points the embedded browser at the address in HtmlText whenever the control loads or any
 * "UcitajYoutube" string arrives on the default messenger, so a page can reload the video after
 * changing HtmlText.
 */
namespace Elrivik.MyControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Elrivik.Resources;

    /// <summary>
    /// Shows the YouTube embed address in HtmlText (the page's Youtube), on Loaded and on
    /// "UcitajYoutube".
    /// </summary>
    public partial class YoutubeControl : UserControl
    {
        public static readonly DependencyProperty HtmlTextProperty =
           DependencyProperty.Register("HtmlText",
           typeof(string),
           typeof(YoutubeControl));

        public string HtmlText { get { return (string)GetValue(HtmlTextProperty); } set { SetValue(HtmlTextProperty, value); } }

        public YoutubeControl()
        {
            this.InitializeComponent();
            // Registers for every string message; MessageReceived ignores all but "UcitajYoutube".
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, MessageReceived);
            this.Loaded += YoutubeControl_Loaded;
        }

        private void YoutubeControl_Loaded(object sender, RoutedEventArgs e)
        {
            Ucitaj();
        }

        private void MessageReceived(string message)
        {
            if (message == "UcitajYoutube")
            {
                Ucitaj();
            }
        }

        private void Ucitaj()
        {
            // A null or empty HtmlText leaves the browser on whatever it showed before.
            if (!string.IsNullOrEmpty(this.HtmlText))
            {
                try
                {
                    // A relative or malformed address such as "abc" makes the Uri constructor
                    // throw, and the user sees a message instead.
                    web.Source = new Uri(this.HtmlText);
                }
                catch (Exception)
                {
                    MessageBox.Show(Prevod.Message_UnesiIspravnuYoutubeAdresu);
                }
            }
        }
    }
}
