/*
 * Modal dialog that asks for a page number. The two-argument constructor shows the title in
 * lblNaslov. OK turns the numeric control's value into whole-number text in GoToPage and closes
 * with a true dialog result, while Cancel closes with false. The caller reads GoToPage after
 * ShowDialog returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for GoToPageWindow.xaml
    /// </summary>
    public partial class GoToPageWindow : Window
    {
        #region Properties
        private string _poruka;
        private string _naslov;
        private string _goToPage;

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

        public string GoToPage
        {
            get { return _goToPage;}
            set { _goToPage = value; }
        }

        #endregion

        #region Constructors
        public GoToPageWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor parametarski.
        /// </summary>
        /// <param name="naslov">
        /// Naslov koji se prikazuje u labeli.
        /// </param>
        public GoToPageWindow(string naslov, string poruka)
        {
            InitializeComponent();
            _poruka =   poruka;
            _naslov = naslov;
            // The label is filled only here, so setting Naslov after construction leaves the shown
            // text unchanged.
            lblNaslov.Content = this.Naslov;
        }
        #endregion

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The chosen page number is kept for the caller.
            GoToPage = Convert.ToInt32(numUpDown.Value).ToString();
            // Assigning DialogResult closes the window and becomes the return value of ShowDialog.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
