using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.FixedDocumentViewersUI.Dialogs;
using Telerik.Windows.Documents.Fixed.UI;
using Telerik.Windows.Documents.Fixed.UI.Extensibility;
using Telerik.Windows.Documents.Fixed.FormatProviders;
using Telerik.Windows.Documents.Fixed;
using System.IO;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Pdf_1.xaml
    /// </summary>
    public partial class UC_Pdf_1 : UserControl
    {
        System.IO.Stream mystream;
        private string path;
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        private TemplateBookPage page;

        public static readonly DependencyProperty CommandsProperty = DependencyProperty.Register("Commands", typeof(Commands.CustomCommandsPdf), typeof(UC_Pdf_1), new PropertyMetadata(null));

        public Commands.CustomCommandsPdf Commands
        {
            get { return (Commands.CustomCommandsPdf)this.GetValue(CommandsProperty); }
            set { this.SetValue(CommandsProperty, value); }
        }

        /// <summary>
        /// Bound to the page's PdfPath: each new path is shown in the viewer and kept as the open
        /// command's PathToDocument.
        /// </summary>
        public static readonly DependencyProperty PdfPathProperty = DependencyProperty.Register("PdfPath", typeof(string), typeof(UC_Pdf_1), new PropertyMetadata(null, OnPdfPathChanged));

        public string PdfPath { get { return (string)GetValue(PdfPathProperty); } set { SetValue(PdfPathProperty, value); } }

        private static void OnPdfPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UC_Pdf_1 uc = (UC_Pdf_1)d;
            string pdfpath = (string)e.NewValue;
            uc.Commands.OpenCommand.PathToDocument = pdfpath;
            try
            {
                uc.pdfViewer.DocumentSource = string.IsNullOrEmpty(pdfpath) ? null : new PdfDocumentSource(new Uri(pdfpath), FormatProviderSettings.ReadOnDemand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public class Context
        {
            public string Source { get; set; }
        }

        /// <summary>
        /// Creates the viewer, which shows the page's PdfPath through the PdfPath binding. The open
        /// command sets PathToDocument and sends "SetPdfPath", which stores it in the page.
        /// </summary>
        public UC_Pdf_1()
        {
            
                ExtensibilityManager.RegisterFindDialog(new FindDialog());
                InitializeComponent();
                Commands = new Commands.CustomCommandsPdf(pdfViewer);
                this.Commands.OpenCommand.PathToDocument = string.Empty;

                GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, MessageReceived);

                this.Loaded += new RoutedEventHandler(UC_Pdf_1_Loaded);
                this.Unloaded += new RoutedEventHandler(UC_Pdf_1_Unloaded);

        }

        /// <summary>
        /// stream must not be null, because it is flushed before the try block. It is closed
        /// after the PDF finishes loading, or when the path cannot be opened. If pdfpath is empty,
        /// this control never closes it.
        /// </summary>
        public UC_Pdf_1(string pdfpath, System.IO.Stream stream)
        {
            
                ExtensibilityManager.RegisterFindDialog(new FindDialog());
                InitializeComponent();
                Commands = new Commands.CustomCommandsPdf(pdfViewer);
            
                page = new TemplateBookPage();
                page.PdfPath = string.Empty;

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
                        page.PdfPath = Commands.OpenCommand.PathToDocument;
                    }
                    
                }
                catch (Exception ex)
                {
                    stream.Close();
                    MessageBox.Show(ex.ToString());
                }
            
                
        }

        void MessageReceived(string message)
        {
            // Every string sent on the default messenger arrives here. Only "SetPdfPath" is acted
            // on.
            // page is the one shown, set on Loaded; a control that is never shown has none, and a
            // placeholder page would mark the open book unsaved.
            if (message == "SetPdfPath" && page != null)
            {
                page.PdfPath = Commands.OpenCommand.PathToDocument;
            }
        }

        void UC_Pdf_1_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void UC_Pdf_1_Loaded(object sender, RoutedEventArgs e)
        {
            // page becomes null when the DataContext is not a TemplateBookPage.
            page = this.DataContext as TemplateBookPage;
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
