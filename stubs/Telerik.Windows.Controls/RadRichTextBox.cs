// Stand-in for Telerik UI for WPF: RadRichTextBox, a WPF RichTextBox whose Document is a RadDocument
// (the FlowDocument it edits). It raises DocumentContentChanged on every edit, DocumentChanged when
// the document is replaced and HyperlinkClicked with the link's URL; it prints with Print, holds a
// spell checker and starts with a RichTextBoxUI.ContextMenu.
using System;
using System.Linq;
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
        private RadDocument document;
        private bool replacingDocument;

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
                if (!this.replacingDocument && this.DocumentContentChanged != null)
                {
                    this.DocumentContentChanged(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler DocumentContentChanged;

        public event EventHandler DocumentChanged;

        public event EventHandler<HyperlinkClickedEventArgs> HyperlinkClicked;

        /// <summary>Raised before a comment is shown; WPF documents hold no comments, so it never is.</summary>
        public event EventHandler<CommentShowingEventArgs> CommentShowing;

        public new RadDocument Document
        {
            get
            {
                return this.document;
            }

            set
            {
                if (this.document != null)
                {
                    this.document.Owner = null;
                }

                this.document = value ?? new RadDocument();
                this.document.Owner = this;
                this.replacingDocument = true;
                try
                {
                    base.Document = this.document.FlowDocument;
                }
                finally
                {
                    this.replacingDocument = false;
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

        /// <summary>Prints the document (with its first section's footer at the foot of every page).</summary>
        public void Print(PrintSettings settings)
        {
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            FlowDocument copy = FlowXaml.Copy(this.document.FlowDocument);
            copy.PageWidth = dialog.PrintableAreaWidth;
            copy.PageHeight = dialog.PrintableAreaHeight;
            copy.ColumnWidth = double.PositiveInfinity;
            Telerik.Windows.Documents.Model.Section first = this.document.Sections.FirstOrDefault();
            RadDocument footer = first != null && first.Footers.Default != null ? first.Footers.Default.Body : null;
            string footerText = footer != null ? new TextRange(footer.FlowDocument.ContentStart, footer.FlowDocument.ContentEnd).Text.Trim() : null;
            dialog.PrintDocument(new FooterPaginator(((IDocumentPaginatorSource)copy).DocumentPaginator, footerText), "Dokument");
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
