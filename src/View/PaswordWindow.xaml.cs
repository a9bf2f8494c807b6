/*
 * Modal password prompt: the optional constructor argument sets the heading label, and OK copies
 * the password box contents into Password before closing with DialogResult true.
 */
using System.Windows;

namespace Elrivik.View
{
    public partial class PaswordWindow : Window
    {
        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public PaswordWindow()
        {
            InitializeComponent();
        }

        public PaswordWindow(string naslov)
        {
            InitializeComponent();
            lblnaslov.Content = naslov;
        }

        /// <summary>
        /// Cancel leaves Password unchanged, null unless set earlier, so callers should read it
        /// only after a true result.
        /// </summary>
        private void Button_CancelClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Button_OkClick(object sender, RoutedEventArgs e)
        {
            _password = txtPassword.Password;
            DialogResult = true;
        }
    }
}
