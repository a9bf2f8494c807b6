/*
 * The YouTube version of the address dialog accepts only text containing "youtube" and "http", in
 * any case. It converts watch links to embed links and stores the result in name before closing
 * with true. Each failed check shows its own warning, refocuses name and keeps the window open.
 * Cancel closes with false, and the two-argument constructor shows its arguments in lblNaslov and
 * txtPoruka.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    public partial class YoutubeWindow : Window
    {
        string _poruka;
        public string Poruka
        {
            get { return _poruka; }
            set { _poruka = value; }
        }
        private string _naslov;
        public string Naslov
        {
            get { return _naslov; }
            set { _naslov = value; }
        }

        public YoutubeWindow()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler( YoutubeWindow_Loaded );

            this.name.Focus();
        }

        private void YoutubeWindow_Loaded( object sender, RoutedEventArgs e )
        {

        }

        public YoutubeWindow( string naslov, string poruka )
        {
            InitializeComponent();

            _poruka = poruka;
            _naslov = naslov;

            this.lblNaslov.Content = this.Naslov;
            this.txtPoruka.Text = this.Poruka;
        }

        private void btnOk_Click( object sender, RoutedEventArgs e )
        {
            string youtube = name.Text;

            if ( name.Text == string.Empty || !name.Text.ToLower().Contains( "youtube" ) )
            {
                MessageBox.Show(Elrivik.Resources.Prevod.Message_UnesiIspravnuYoutubeAdresu, Elrivik.Resources.Prevod.Upozorenje);
                name.Focus();
                return;
            }

            if ( !name.Text.ToLower().Contains( "http" ) )
            {
                MessageBox.Show(Elrivik.Resources.Prevod.Message_UnesiIspravnuInternetAdresu);
                name.Focus();
                return;
            }

            if ( youtube.Contains( "&" ) && youtube.Contains( "watch?v=" ) )
            {
                youtube = youtube.Substring( 0, youtube.IndexOf( "&" ) ).Replace( "watch?v=", "embed/" );
            }

            if ( youtube.Contains( "?autoplay=1" ) )
            {
                youtube = youtube.Substring( 0, youtube.IndexOf( "autoplay=1" ) );
            }

            if ( youtube.Contains( "watch?v=" ) )
            {
                youtube = youtube.Replace( "watch?v=", "embed/" );
            }

            name.Text = youtube;

            this.DialogResult = true;
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = false;
        }
    }
}
