using System;
using System.Windows.Input;
using Elrivik.Resources;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Fixed;

namespace Elrivik.Commands
{
    /// <summary>
    /// The commands of the PDF page's viewer. OpenCommand lets the user choose a PDF, shows it in the
    /// viewer, keeps its path in PathToDocument and sends "SetPdfPath", on which the PDF page stores
    /// that path in its page.
    /// </summary>
    public class CustomCommandsPdf
    {
        public CustomCommandsPdf(RadPdfViewer viewer)
        {
            this.OpenCommand = new OpenPdfCommand(viewer);
        }

        public OpenPdfCommand OpenCommand { get; private set; }
    }

    public class OpenPdfCommand : ICommand
    {
        private readonly RadPdfViewer viewer;

        public OpenPdfCommand(RadPdfViewer viewer)
        {
            this.viewer = viewer;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public string PathToDocument { get; set; }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// The PDF folder is remembered as TemplateBookPage.LoadPdf remembers it.
        /// </summary>
        public void Execute(object parameter)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Prevod.OFD_PDF_Filter;
            if (!string.IsNullOrEmpty(Properties.Settings.Default.DefaultPdfFolder))
                ofd.InitialDirectory = Properties.Settings.Default.DefaultPdfFolder;

            if (ofd.ShowDialog().GetValueOrDefault())
            {
                Properties.Settings.Default.DefaultPdfFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Properties.Settings.Default.Save();

                this.viewer.DocumentSource = new PdfDocumentSource(new Uri(ofd.FileName));
                this.PathToDocument = ofd.FileName;
                Messenger.Default.Send<string>("SetPdfPath");
            }
        }
    }
}
