using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Elrivik.Commands;
using System.Windows.Ink;
using Telerik.Windows;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.FormatProviders.Xaml;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Controls.RichTextBoxUI;
using Elrivik.Resources;

namespace Elrivik.View
{
    public partial class TTFileWindow : Window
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

        public TTFileWindow()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            this.richTextBox1.GotFocus += new RoutedEventHandler( richTextBox1_GotFocus );
            Loaded += new RoutedEventHandler(TTFileWindow_Loaded);
        }

        void TTFileWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set once the window has loaded, so typing can start in the order number
            // box.
            this.orderno.Focus();
        }

        public TTFileWindow( string naslov, string poruka )
        {
            InitializeComponent();
            this.richTextBox1.GotFocus += new RoutedEventHandler( richTextBox1_GotFocus );
            _poruka = poruka;
            _naslov = naslov;

            this.lblNaslov.Content = this.Naslov;
            this.txtPoruka.Text = this.Poruka;
        }

        void richTextBox1_GotFocus( object sender, RoutedEventArgs e )
        {
            // The builder is reassigned on each focus; the as cast gives null if the menu is
            // another type.
            var context = this.richTextBox1.ContextMenu as Telerik.Windows.Controls.RichTextBoxUI.ContextMenu;
            context.ContentBuilder = new CustomMenuBuilder( this.richTextBox1 );
        }

        private void btnOk_Click( object sender, RoutedEventArgs e )
        {
            if ( description.Text == string.Empty || orderno.Text == string.Empty )
            {
                MessageBox.Show(Elrivik.Resources.Prevod.Message_TTFileUnesiPodatke, Elrivik.Resources.Prevod.Upozorenje);
                return;
            }

            this.DialogResult = true;
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            this.DialogResult = false;
        }

        private void btnChooseImage_Click( object sender, RoutedEventArgs e )
        {
            var ofd = new Microsoft.Win32.OpenFileDialog();
            
            ofd.Filter = Elrivik.Resources.Prevod.OFD_FilterSlike;

            // The stored folder is used as the starting directory only when it is neither null nor
            // empty, so the first run opens the dialog's default location.
            if (Properties.Settings.Default.DefaultImagesFolder != string.Empty && Properties.Settings.Default.DefaultImagesFolder != null)
            {
                ofd.InitialDirectory = Properties.Settings.Default.DefaultImagesFolder;
            }
            var result = ofd.ShowDialog();

            // ShowDialog returns a nullable bool, and only true means a file was chosen;
            // cancelling leaves the text box unchanged.
            if ( result == true )
            {
                // The chosen file's folder is saved and persisted before the path is shown, so the
                // next image pick starts there: picking C:\Pics\a.png stores C:\Pics.
                Properties.Settings.Default.DefaultImagesFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Properties.Settings.Default.Save();
                try
                {
                    this.filetextbox.Text = ofd.FileName;
                }
                catch ( Exception )
                {

                    MessageBox.Show(Elrivik.Resources.Prevod.Greska_NeMoguDaUcitamSliku);
                }
            }
        }

        private void btnChooseFile_Click( object sender, RoutedEventArgs e )
        {
            // Unlike the image picker, this sets no starting folder and saves nothing to settings.
            var ofd = new Microsoft.Win32.OpenFileDialog();

            ofd.Filter = Elrivik.Resources.Prevod.OFD_FilterZvezda;

            var result = ofd.ShowDialog();

            if ( result == true )
            {
                try
                {
                    this.filetextbox.Text = ofd.FileName;
                }
                catch ( Exception )
                {
                    MessageBox.Show(Elrivik.Resources.Prevod.Greska_NeMoguDaOtvorimFajl);
                }
            }
        }

        private void btnReset_Click( object sender, RoutedEventArgs e )
        {
            // Reset clears the four text boxes and the document, but the saved image folder
            // setting is kept.
            this.orderno.Text = string.Empty;
            this.description.Text = string.Empty;
            this.copyrighttextbox.Text = string.Empty;
            this.filetextbox.Text = string.Empty;

            this.richTextBox1.Document = new RadDocument();
        }

        private void comboAction_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
        }

    }
}
