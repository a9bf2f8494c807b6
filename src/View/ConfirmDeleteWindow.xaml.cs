/*
 * Shows a confirmation dialog. The two-argument constructor puts a title and a message into the
 * window, and the OK and Cancel buttons end it by setting DialogResult to true or false for the
 * caller of ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;


namespace Elrivik.View
{
    public partial class ConfirmDeleteWindow : Window
    {
        private string _poruka;
        private string _naslov;

        public string Poruka
        {
            get { return _poruka; }
            set { _poruka = value; }
        }
        public string Naslov
        {
            get { return _naslov; }
            set { _naslov = value; }
        }

        public ConfirmDeleteWindow()
        {
            InitializeComponent();
        }
        public ConfirmDeleteWindow(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;

            // The label and text box are filled only here, from the fields, so setting Naslov or
            // Poruka later does not change what the window shows.
            this.lblNaslov.Content = Naslov;
            this.txtPoruka.Text = Poruka;


        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
