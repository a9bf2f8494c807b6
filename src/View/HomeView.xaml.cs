/*
 * Code-behind for a home view whose buttons open a web page, show the license registration form,
 * or deactivate the license after the user confirms, then shut the application down.
 */
using System.Windows;
using System.Windows.Controls;
using DeployLX.Licensing.v4;

namespace Elrivik.View
{
    public partial class HomeView
    {
        private readonly LicenseHelper _license;

        public HomeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first four click handlers are identical: Process.Start hands the address to the
        /// shell, which opens it in the default browser.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product-info.example");
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product-info.example");
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product-info.example");
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.product-info.example");
        }

        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            ConfirmDeleteWindow window = new ConfirmDeleteWindow("Programmdeaktivierung!!", "Wollen Sie das Programm wirklich deaktivieren?");
            window.Owner = Application.Current.MainWindow;
            // The dialog's text is replaced with its Poruka value plus a quoted line saying the
            // program can then be used on another computer.
            window.txtPoruka.Text = window.Poruka + "\n\"Nach dem Deaktivieren können Sie dieses Programm auf einem anderen Computer nutzen \"\n";
            bool? res = window.ShowDialog();

            // ShowDialog returns a nullable bool, so a closed or cancelled dialog (false or null)
            // leaves the license untouched.
            if (res == true)
            {
                LicenseValidationRequestInfo reqInfo = new LicenseValidationRequestInfo();
                SecureLicense licence = SecureLicenseManager.Validate(this);
                // The application shuts down only if Deactivate reports success; on false the view
                // stays open and shows no message.
                if (SecureLicenseManager.Deactivate(licence, this))
                {
                    MessageBox.Show("Diese Software wurde deaktiviert. Sie können sie auf einem anderen Computer nutzen"); ;
                    Application.Current.Shutdown();
                }
            }
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            SecureLicense license = SecureLicenseManager.Validate(this);
            license.ShowRegistrationForm(this);
        }
    }
}
