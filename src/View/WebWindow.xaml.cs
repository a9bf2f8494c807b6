/*
 * A dialog that takes a web address in name, rewrites YouTube watch links into embed form, and
 * writes the result back into name before closing with DialogResult true. An empty address shows a
 * warning, refocuses name and keeps the window open. Cancel closes with false. The two-argument
 * constructor fills lblNaslov and txtPoruka from its arguments.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    public partial class WebWindow : Window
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

        public WebWindow()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler( WebWindow_Loaded );

            this.name.Focus();
        }

        private void WebWindow_Loaded( object sender, RoutedEventArgs e )
        {
            
        }

        public WebWindow( string naslov, string poruka )
        {
            InitializeComponent();

            _poruka = poruka;
            _naslov = naslov;

            this.lblNaslov.Content = this.Naslov;
            this.txtPoruka.Text = this.Poruka;
        }

        private void btnOk_Click( object sender, RoutedEventArgs e )
        {
            string webadresa = name.Text;

            if (name.Text == string.Empty)
            {
                MessageBox.Show(Elrivik.Resources.Prevod.Message_UnesiIspravnuInternetAdresu1, Elrivik.Resources.Prevod.Upozorenje);
                name.Focus();
                return;
            }

            if ( webadresa.Contains( "&" ) && webadresa.Contains( "watch?v=" ) )
            {
                webadresa = webadresa.Substring( 0, webadresa.IndexOf( "&" ) ).Replace( "watch?v=", "embed/" );
            }

            // Everything from "autoplay=1" onward is dropped, so ".../embed/abc?autoplay=1"
            // becomes ".../embed/abc?".
            if ( webadresa.Contains( "?autoplay=1" ) )
            {
                webadresa = webadresa.Substring( 0, webadresa.IndexOf( "autoplay=1" ) );
            }

            if ( webadresa.Contains( "www.youtube.com/watch?v=" ) )
            {
                webadresa = webadresa.Replace( "watch?v=", "embed/" );
            }

            name.Text = webadresa;

            this.DialogResult = true;
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = false;
        }
    }
}
