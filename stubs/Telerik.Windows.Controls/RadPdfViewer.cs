// Stand-in for Telerik UI for WPF: the PDF viewer. RadPdfViewer holds the document source it is
// given and shows the file's name only (no PDF rendering); its print command prints nothing.
// PdfDocumentSource keeps the Uri and reports Loaded; the find dialog and its registration do nothing.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Documents.Fixed;

namespace Telerik.Windows.Controls
{
    public class RadPdfViewer : ContentControl
    {
        public static readonly DependencyProperty CurrentPageNumberProperty = DependencyProperty.Register(
            "CurrentPageNumber", typeof(int), typeof(RadPdfViewer), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private PdfDocumentSource _documentSource;

        public RadPdfViewer()
        {
            this.CommandDescriptors = new PdfViewerCommandDescriptors();
            this.HorizontalContentAlignment = HorizontalAlignment.Center;
            this.VerticalContentAlignment = VerticalAlignment.Center;
        }

        public int CurrentPageNumber
        {
            get { return (int)this.GetValue(CurrentPageNumberProperty); }
            set { this.SetValue(CurrentPageNumberProperty, value); }
        }

        public PdfDocumentSource DocumentSource
        {
            get
            {
                return _documentSource;
            }

            set
            {
                _documentSource = value;
                this.Content = value != null && value.Uri != null ? System.IO.Path.GetFileName(value.Uri.OriginalString) : null;
                if (value != null)
                {
                    // Loaded fires synchronously here, and only when a viewer is given the source,
                    // so a handler attached later never runs; Telerik's source raises it once the
                    // file has loaded.
                    value.RaiseLoaded();
                }
            }
        }

        public PdfViewerCommandDescriptors CommandDescriptors { get; private set; }
    }

    public class PdfViewerCommandDescriptors
    {
        internal PdfViewerCommandDescriptors()
        {
            this.PrintCommandDescriptor = new CommandDescriptor();
        }

        public CommandDescriptor PrintCommandDescriptor { get; private set; }
    }

    public class CommandDescriptor
    {
        internal CommandDescriptor()
        {
            this.Command = new NoCommand();
        }

        public ICommand Command { get; private set; }

        private class NoCommand : ICommand
        {
            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return false;
            }

            public void Execute(object parameter)
            {
            }
        }
    }
}

namespace Telerik.Windows.Documents.Fixed
{
    using Telerik.Windows.Documents.Fixed.FormatProviders;

    public class PdfDocumentSource
    {
        public PdfDocumentSource(Uri uri)
        {
            this.Uri = uri;
        }

        /// <summary>
        /// The settings are ignored in this stub; in Telerik they control how the PDF is read, such
        /// as page by page on demand with ReadOnDemand.
        /// </summary>
        public PdfDocumentSource(Uri uri, FormatProviderSettings settings)
        {
            this.Uri = uri;
        }

        internal Uri Uri { get; private set; }

        public event EventHandler Loaded;

        internal void RaiseLoaded()
        {
            if (this.Loaded != null)
            {
                this.Loaded(this, EventArgs.Empty);
            }
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders
{
    public class FormatProviderSettings
    {
        public static readonly FormatProviderSettings ReadOnDemand = new FormatProviderSettings();
    }
}

namespace Telerik.Windows.Documents.Fixed.UI.Extensibility
{
    public static class ExtensibilityManager
    {
        public static void RegisterFindDialog(object findDialog)
        {
        }
    }
}

namespace Telerik.Windows.Controls.FixedDocumentViewersUI.Dialogs
{
    public class FindDialog
    {
    }
}
