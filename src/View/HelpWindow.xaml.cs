/*
 * Window that loads a help PDF from the application's embedded resources once it is shown, and
 * prints it through the viewer's own print command.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Fixed;

namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : Window
    {
        public HelpWindow()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(HelpWindow_Loaded);
        }

        private void HelpWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The file name comes from the localized resource strings, so each language can use
            // its own PDF under the Help folder.
            string path = "Elrivik;component/Help/"+Elrivik.Resources.Prevod.HelpWindow_PdfPath;
            pdfViewer.DocumentSource = new PdfDocumentSource(new Uri(path, UriKind.Relative));
        }

        private void btnprint_Click(object sender, RoutedEventArgs e)
        {
            pdfViewer.CommandDescriptors.PrintCommandDescriptor.Command.Execute(null);
        }
    }
}
