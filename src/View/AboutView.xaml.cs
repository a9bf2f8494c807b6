/*
 * User control whose click handlers open the about, help and registration windows and pass an
 * address to the shell. Each window is owned by the application's main window, so it stays above
 * that window. About and registration open modally and block until closed; help opens modelessly.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutView"/> class.
        /// </summary>
        public AboutView()
        {
            this.InitializeComponent();
        }

        private void AboutProgram_Click(object sender, RoutedEventArgs e)
        {
            var aboutProgramWindow = new AboutProgramWindow() { Owner = Application.Current.MainWindow };
            aboutProgramWindow.ShowDialog();
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            var helpWindow = new HelpWindow() { Owner = Application.Current.MainWindow };
            // Show returns at once, and each click makes a new window, so several help windows can
            // be open together.
            helpWindow.Show();
        }

        private void Registration_Click(object sender, RoutedEventArgs e)
        {
            var registerWindows = new RegisterWindow() { Owner = Application.Current.MainWindow };
            registerWindows.ShowDialog();
        }

        private void EltetecStore_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("www.eltetec.de");
            }
            catch (Exception exc)
            {
                // Any failure to start the process is shown as the full exception text rather than
                // escaping the click handler.
                MessageBox.Show(exc.ToString());
            }
        }
    }
}
