/*
 * A dialog that collects a name field, a minute field and rich text, then closes with a
 * DialogResult that the caller reads. Both constructors hook the rich text box's GotFocus so that
 * its context menu gets a CustomMenuBuilder. The two-argument constructor also shows Naslov in
 * lblNaslov and Poruka in txtPoruka. OK closes with true only when both text fields are non-empty,
 * Cancel closes with false, and Reset clears the fields and the document.
 */
using System.Windows;
using System.Windows.Controls;
using Elrivik.Commands;
using System.Windows.Ink;
using Telerik.Windows.Controls.RichTextBoxUI.Menus;
using Telerik.Windows.Controls.RichTextBoxUI;
using Telerik.Windows.Documents.Model;

namespace Elrivik.View
{
    public partial class DetailWindow : Window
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

        public DetailWindow()
        {
            InitializeComponent();
            this.richTextBox1.GotFocus += new RoutedEventHandler( richTextBox1_GotFocus );
            
        }

        public DetailWindow( string naslov, string poruka )
        {
            InitializeComponent();
            this.richTextBox1.GotFocus += new RoutedEventHandler( richTextBox1_GotFocus );
            _poruka = poruka;
            _naslov = naslov;

            // The values are read back through the properties right after the fields are set, so
            // the label and text box show the passed arguments.
            this.lblNaslov.Content = this.Naslov;
            this.txtPoruka.Text = this.Poruka;

           
        }

        void richTextBox1_GotFocus( object sender, RoutedEventArgs e )
        {
            // The as cast gives null if the menu is not the Telerik ContextMenu type, and the
            // builder is replaced every time the box gains focus.
            var context = this.richTextBox1.ContextMenu as Telerik.Windows.Controls.RichTextBoxUI.ContextMenu;
            context.ContentBuilder = new CustomMenuBuilder( this.richTextBox1 );
        }
        
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty string is refused; text made only of spaces passes.
            if (name.Text == string.Empty || this.minute.Text == string.Empty)
            {
                MessageBox.Show("Geben Sie dem Abschnitt einen Namen/eine Nummer und fügen Sie eine Beschreibung ein", "Achtung");
                return;
            }

            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            this.minute.Text = string.Empty;
            this.name.Text = string.Empty;

            // The old document is replaced by a new empty RadDocument rather than cleared in
            // place.
            this.richTextBox1.Document = new RadDocument();
        }

        private void comboAction_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
        }

    }
}
