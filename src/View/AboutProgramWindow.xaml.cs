/*
 * Shows the running assembly's version in a dialog, closes on OK, and opens a resource-defined
 * address through the shell on request.
 */
using Elrivik.Resources;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Reflection;



namespace Elrivik.View {
    public partial class AboutProgramWindow : Window {
        public AboutProgramWindow() {
            InitializeComponent();
            lblprogramversion.Content = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void btnCheckVersion_Click(object sender, RoutedEventArgs e) {
            try {
                // Any failure to start the process is swallowed, so the button then simply does
                // nothing.
                Process.Start(Prevod.About_TraziNovuVerziju_Site);
            }
            catch (Exception) {
                return;
            }
        }
    }
}
