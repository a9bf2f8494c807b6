/*
 * Modal message window: the constructor stores a title and message and shows them in a label and
 * text box, and OK or Cancel sets DialogResult to true or false, which closes a window opened with
 * ShowDialog.
 */
using System.Windows;

namespace Elrivik.View
{
    public partial class InfoWindow : Window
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
        public InfoWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor leaves both controls unfilled, and setting Naslov or
        /// Poruka later does not update what is shown.
        /// </summary>
        public InfoWindow(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;
            lblNaslov.Content = Naslov;
            txtPoruka.Text = Poruka;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
