/*
 * Window around a Telerik rich text box: OK sets DialogResult to true, Copy puts the whole
 * document on the clipboard and Print sends it to a printer.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Documents.UI;
using Telerik.Windows.Documents.Model;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for InfoTextWindow.xaml
    /// </summary>
    public partial class InfoTextWindow : Window
    {
        public InfoTextWindow()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Selecting everything first makes Copy take the whole document; clearing afterwards
            // removes the highlight.
            richTextBox1.Document.Selection.SelectAll();
            richTextBox1.Copy();
            richTextBox1.Document.Selection.Clear();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Print errors are caught and shown as full exception text rather than leaving the
            // handler.
            try
            {
                PrintSettings pSet = new PrintSettings();
                pSet.PrintMode = PrintMode.Native;
                pSet.PrintScaling = PrintScaling.None;
                richTextBox1.Print(pSet);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }
    }
}
