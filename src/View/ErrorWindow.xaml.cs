/*
 * Modal dialog that shows a title and message given to its constructor; OK sets DialogResult to
 * true and Cancel to false.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for ErrorWindow.xaml
    /// </summary>
    public partial class ErrorWindow : Window
    {
        private string _poruka;
        /// <summary>
        /// Setting this later does not change the shown text; only the two-argument constructor
        /// fills the controls.
        /// </summary>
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

        public ErrorWindow()
        {
            InitializeComponent();
        }

        public ErrorWindow(string naslov, string poruka)
        {
            // Runs first because lblNaslov and txtPoruka exist only after the XAML loads.
            InitializeComponent();

            _poruka = poruka;
            _naslov = naslov;

            lblNaslov.Content = Naslov;
            txtPoruka.Text = Poruka;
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
