/*
 * A modal dialog that asks for a name. The two-argument constructor fills its title and message
 * labels. Cancel closes it with a false result, and OK closes it with true only once the name box
 * holds text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for BookLibraryWindow.xaml
    /// </summary>
    public partial class BookLibraryWindow : Window
    {
        #region PropPoruka
        private string _poruka;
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
        #endregion


        public BookLibraryWindow()
        {
            InitializeComponent();
            this.Loaded += BookLibraryWindow_Loaded;
        }

        /// <summary>
        /// Stores both strings and copies them into the labels at once. The parameterless
        /// constructor leaves the labels as the XAML sets them.
        /// </summary>
        public BookLibraryWindow(string naslov,string poruka)
        {
            InitializeComponent();
            _poruka = poruka;
            _naslov = naslov;
            lblNaslov.Content = Naslov;
            lblPoruka.Content = Poruka;
        }

        void BookLibraryWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty box is refused, so a name made of spaces passes. Returning
            // without setting DialogResult keeps a window shown with ShowDialog open.
            if (txtName.Text == string.Empty)
            {
                MessageBox.Show(Elrivik.Resources.Prevod.BookLib_Upozorenje_NemaIme, Elrivik.Resources.Prevod.Upozorenje);
                return;
            }
            else
            {
                DialogResult = true;
            }
        }
    }
}
