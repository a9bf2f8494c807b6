// Stand-in for Telerik UI for WPF: RadRichTextBox, a WPF RichTextBox whose Document is a RadDocument
// (the FlowDocument it edits). It raises DocumentContentChanged on every edit, DocumentChanged when
// the document is replaced and HyperlinkClicked with the link's URL; it prints with Print, holds a
// spell checker and starts with a RichTextBoxUI.ContextMenu.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.Proofing;
using Telerik.Windows.Documents.UI;

namespace Telerik.Windows.Controls
{
    public class RadRichTextBox : RichTextBox
    {
        private RadDocument _document;
        private bool _replacingDocument;

        public RadRichTextBox()
        {
            this.IsDocumentEnabled = true;
            this.ContextMenu = new Telerik.Windows.Controls.RichTextBoxUI.ContextMenu();
            this.SpellChecker = new DocumentSpellChecker();
            this.Commands = new RichTextBoxCommands();
            this.Document = new RadDocument();
            this.AddHandler(Hyperlink.ClickEvent, new RoutedEventHandler(this.OnHyperlinkClick));
            this.AddHandler(Hyperlink.RequestNavigateEvent, new System.Windows.Navigation.RequestNavigateEventHandler((s, e) => e.Handled = true));
            this.TextChanged += (s, e) =>
            {
                if (!_replacingDocument && this.DocumentContentChanged != null)
                {
                    this.DocumentContentChanged(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler DocumentContentChanged;

        internal event EventHandler DocumentChanged;

        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;

#pragma warning disable 67
        /// <summary>Raised before a comment is shown; WPF documents hold no comments, so it never is.</summary>
        public event EventHandler<CommentShowingEventArgs> CommentShowing;
#pragma warning restore 67

        public new RadDocument Document
        {
            get
            {
                return _document;
            }

            set
            {
                if (_document != null)
                {
                    _document.Owner = null;
                }

                _document = value ?? new RadDocument();
                _document.Owner = this;
                _replacingDocument = true;
                try
                {
                    base.Document = _document.FlowDocument;
                }
                finally
                {
                    _replacingDocument = false;
                }

                if (this.DocumentChanged != null)
                {
                    this.DocumentChanged(this, EventArgs.Empty);
                }
            }
        }

        public ISpellChecker SpellChecker { get; set; }

        /// <summary>What a ribbon binds to as its DataContext.</summary>
        public RichTextBoxCommands Commands { get; private set; }

        /// <summary>Inserts a link with the given text at the caret (replacing the selection).</summary>
        public void InsertHyperlink(HyperlinkInfo info, string text)
        {
            TextPointer start = this.Selection.Start;
            if (!this.Selection.IsEmpty)
            {
                this.Selection.Text = string.Empty;
                start = this.Selection.Start;
            }

            Hyperlink link = new Hyperlink(new Run(text), start.GetInsertionPosition(LogicalDirection.Forward));
            link.NavigateUri = new Uri(info.NavigateUri, UriKind.RelativeOrAbsolute);
            this.CaretPosition = link.ElementEnd;
        }

        /// <summary>Prints a copy of the document laid out at the size of the chosen printer's page.</summary>
        public void Print(PrintSettings settings)
        {
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            FlowDocument copy = FlowXaml.Copy(_document.FlowDocument);
            copy.PageWidth = dialog.PrintableAreaWidth;
            copy.PageHeight = dialog.PrintableAreaHeight;
            copy.ColumnWidth = double.PositiveInfinity;
            dialog.PrintDocument(((IDocumentPaginatorSource)copy).DocumentPaginator, "Dokument");
        }

        private void OnHyperlinkClick(object sender, RoutedEventArgs e)
        {
            Hyperlink link = e.OriginalSource as Hyperlink;
            if (link != null && this.HyperlinkClicked != null)
            {
                this.HyperlinkClicked(this, new HyperlinkClickedEventArgs(link.NavigateUri != null ? link.NavigateUri.OriginalString : string.Empty));
            }
        }
    }
}

namespace Telerik.Windows.Documents
{
    using Telerik.Windows.Controls;

    /// <summary>The command set of a RadRichTextBox, given to a ribbon as its DataContext.</summary>
    public class RichTextBoxCommands
    {
        internal RichTextBoxCommands()
        {
        }
    }
}
