// Stand-in for Telerik UI for WPF: XamlDataProvider keeps a string of document XAML (Xaml) and a
// RadRichTextBox (RichTextBox) in step both ways: setting Xaml imports it into the box (raising
// SetupDocument for the new document first), and every change of the box's content (or a document the
// program puts into the box) is exported back into Xaml, so a binding on Xaml carries the edited text to its source.
using System;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.FormatProviders.Xaml
{
    public class XamlDataProvider : FrameworkElement
    {
        public static readonly DependencyProperty XamlProperty = DependencyProperty.Register(
            "Xaml", typeof(string), typeof(XamlDataProvider),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnXamlChanged));

        public static readonly DependencyProperty RichTextBoxProperty = DependencyProperty.Register(
            "RichTextBox", typeof(RadRichTextBox), typeof(XamlDataProvider), new PropertyMetadata(null, OnRichTextBoxChanged));

        private readonly XamlFormatProvider _provider = new XamlFormatProvider();
        private bool _exporting;
        private bool _importing;

        public XamlDataProvider()
        {
            this.Visibility = Visibility.Collapsed;
        }

        public event EventHandler<SetupDocumentEventArgs> SetupDocument;

        public string Xaml
        {
            get { return (string)this.GetValue(XamlProperty); }
            set { this.SetValue(XamlProperty, value); }
        }

        public RadRichTextBox RichTextBox
        {
            get { return (RadRichTextBox)this.GetValue(RichTextBoxProperty); }
            set { this.SetValue(RichTextBoxProperty, value); }
        }

        private static void OnXamlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamlDataProvider provider = (XamlDataProvider)d;
            if (!provider._exporting)
            {
                provider.Import();
            }
        }

        private static void OnRichTextBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamlDataProvider provider = (XamlDataProvider)d;
            RadRichTextBox oldBox = e.OldValue as RadRichTextBox;
            RadRichTextBox newBox = e.NewValue as RadRichTextBox;
            if (oldBox != null)
            {
                oldBox.DocumentContentChanged -= provider.OnDocumentContentChanged;
                oldBox.DocumentChanged -= provider.OnDocumentContentChanged;
            }

            if (newBox != null)
            {
                newBox.DocumentContentChanged += provider.OnDocumentContentChanged;
                newBox.DocumentChanged += provider.OnDocumentContentChanged;
                provider.Import();
            }
        }

        private void Import()
        {
            if (this.RichTextBox == null)
            {
                return;
            }

            RadDocument document = _provider.Import(this.Xaml);
            if (this.SetupDocument != null)
            {
                this.SetupDocument(this, new SetupDocumentEventArgs(document));
            }

            _importing = true;
            try
            {
                this.RichTextBox.Document = document;
            }
            finally
            {
                _importing = false;
            }
        }

        private void OnDocumentContentChanged(object sender, EventArgs e)
        {
            if (_importing)
            {
                return;
            }

            _exporting = true;
            try
            {
                this.SetCurrentValue(XamlProperty, _provider.Export(this.RichTextBox.Document));
            }
            finally
            {
                _exporting = false;
            }
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders
{
    using Telerik.Windows.Documents.Model;

    public class SetupDocumentEventArgs : EventArgs
    {
        internal SetupDocumentEventArgs(RadDocument document)
        {
            this.Document = document;
        }

        public RadDocument Document { get; private set; }
    }
}
