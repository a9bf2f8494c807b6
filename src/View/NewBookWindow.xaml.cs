/*
 * A dialog that asks for a name in txtname and a layout choice, and exposes the choice through
 * Layout after OK. The Loaded handler unchecks chkLayout when the window appears, but only the
 * parameterless constructor attaches it. The two-argument constructor instead fills lblNaslov and
 * txtPoruka from its arguments. OK keeps the window open and refocuses txtname when the name is
 * empty; otherwise it sets Layout and closes with true. Cancel closes with false.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    public partial class NewBookWindow : Window
    {
        private string layout;
        public string Layout
        {
            get { return layout; }
            set { layout = value; }
        }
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

        public NewBookWindow()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler( NewBookWindow_Loaded );
        }

        void NewBookWindow_Loaded( object sender, RoutedEventArgs e )
        {
            chkLayout.IsChecked = false;
        }

        public NewBookWindow( string naslov, string poruka )
        {
            InitializeComponent();

            _poruka = poruka;
            _naslov = naslov;
            
            this.lblNaslov.Content = this.Naslov;
            this.txtPoruka.Text = this.Poruka;
        }

        private void btnOk_Click( object sender, RoutedEventArgs e )
        {
            string upozorenje;

            if ( this.txtname.Text == string.Empty )
            {
                upozorenje = Elrivik.Resources.Prevod.Warning;
                MessageBox.Show( Elrivik.Resources.Prevod.NewBook_Podnaslov, upozorenje );
                this.txtname.Focus();
                return;
            }

            // IsChecked is a nullable bool, so only a checked box gives "1"; an unchecked or
            // indeterminate box gives "0".
            if ( chkLayout.IsChecked == true )
            {
                Layout = "1";
            }
            else
            {
                Layout = "0";
            }
            this.DialogResult = true;
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = false;
        }
    }
}
