using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Fixed.UI;
using Telerik.Windows.Controls.FixedDocumentViewersUI.Dialogs;
using Telerik.Windows.Documents.Fixed.UI.Extensibility;
using Telerik.Windows.Documents.Fixed.FormatProviders;
using Telerik.Windows.Documents.Fixed;
using System.IO;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Pdf_11.xaml
    /// </summary>
    public partial class UC_Pdf_11 : UserControl
    {
        System.IO.Stream mystream;
        private string path;
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        private TemplateBookPage t;

        public static readonly DependencyProperty CommandsProperty = DependencyProperty.Register("Commands", typeof(Commands.CustomCommandsPdf), typeof(UC_Pdf_1), new PropertyMetadata(null));

        public Commands.CustomCommandsPdf Commands
        {
            get { return (Commands.CustomCommandsPdf)this.GetValue(CommandsProperty); }
            set { this.SetValue(CommandsProperty, value); }
        }

        public class Context
        {
            public string Source { get; set; }
        }

        /// <summary>
        /// Creates an empty viewer. The page's PdfPath stays empty until an open command sets
        /// PathToDocument and "SetPdfPath" is sent.
        /// </summary>
        public UC_Pdf_11()
        {
            
                ExtensibilityManager.RegisterFindDialog(new FindDialog());
                InitializeComponent();
                Commands = new Commands.CustomCommandsPdf(pdfViewer);
                this.Commands.OpenCommand.PathToDocument = string.Empty;

                // Placeholder page, so MessageReceived has a target before Loaded. Loaded replaces
                // it with the DataContext.
                t = new TemplateBookPage();
                 t.PdfPath = string.Empty; ;

                GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, MessageReceived);

                this.Loaded += new RoutedEventHandler(UC_Pdf_1_Loaded);
                this.Unloaded += new RoutedEventHandler(UC_Pdf_1_Unloaded);

        }

        /// <summary>
        /// stream must not be null, because it is flushed before the try block. It is closed only
        /// after the PDF finishes loading. If pdfpath is empty, this control never closes it.
        /// </summary>
        public UC_Pdf_11(string pdfpath, System.IO.Stream stream)
        {
            
                ExtensibilityManager.RegisterFindDialog(new FindDialog());
                InitializeComponent();
                Commands = new Commands.CustomCommandsPdf(pdfViewer);
            
                t = new TemplateBookPage();
                t.PdfPath = string.Empty;

                GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, MessageReceived);

                this.Loaded += new RoutedEventHandler(UC_Pdf_1_Loaded);
                this.Unloaded += new RoutedEventHandler(UC_Pdf_1_Unloaded);


                stream.Flush();
                try
                {
                        if (pdfpath != string.Empty)
                    {
                        // new Uri needs an absolute path or URI. A relative path throws
                        // UriFormatException, which the catch below reports. ReadOnDemand reads
                        // pages as they are needed rather than all at once.
                        PdfDocumentSource d = new PdfDocumentSource(new Uri(pdfpath), FormatProviderSettings.ReadOnDemand);

                        d.Loaded += delegate(object s, EventArgs e) { stream.Close(); };

                        this.pdfViewer.DocumentSource = d;
                        // Recording the path here lets a later "SetPdfPath" message copy the same
                        // value into the page.
                        Commands.OpenCommand.PathToDocument = pdfpath;
                        t.PdfPath = Commands.OpenCommand.PathToDocument;
                    }
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            
                
        }

        void MessageReceived(string message)
        {
            // Every string sent on the default messenger arrives here. Only "SetPdfPath" is acted
            // on.
            if (message == "SetPdfPath")
            {
                t.PdfPath = Commands.OpenCommand.PathToDocument;
            }
        }

        void UC_Pdf_1_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void UC_Pdf_1_Loaded(object sender, RoutedEventArgs e)
        {
            // t becomes null when the DataContext is not a TemplateBookPage.
            t = this.DataContext as TemplateBookPage;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The page box binding uses UpdateSourceTrigger=Explicit, so a typed number reaches
        /// CurrentPageNumber only when Return is pressed.
        /// </summary>
        private void tbCurrentPage_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                if (e.Key == Key.Return)
                {
                    tb.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }   
            }
        }

        private void pdfViewer_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void proba_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
