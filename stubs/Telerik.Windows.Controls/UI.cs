// Stand-in for Telerik UI for WPF: print settings, the comment-appearance event arguments, and the
// paginator that adds a footer line to each printed page of a rich-text document.
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Telerik.Windows.Documents.UI
{
    public enum PrintMode
    {
        Native
    }

    public enum PrintScaling
    {
        None
    }

    public class PrintSettings
    {
        public PrintMode PrintMode { get; set; }

        public PrintScaling PrintScaling { get; set; }
    }

    public class CommentShowingEventArgs : System.EventArgs
    {
        public CommentShowingEventArgs()
        {
            this.AppearanceSettings = new CommentAppearanceSettings();
        }

        public CommentAppearanceSettings AppearanceSettings { get; private set; }
    }

    public class CommentAppearanceSettings
    {
        public Color HighlightColor { get; set; }
    }

    /// <summary>Hands on the pages of a document, each with the footer text drawn at its foot.</summary>
    internal class FooterPaginator : DocumentPaginator
    {
        private readonly DocumentPaginator inner;
        private readonly string footer;

        public FooterPaginator(DocumentPaginator inner, string footer)
        {
            this.inner = inner;
            this.footer = footer;
        }

        public override bool IsPageCountValid
        {
            get { return this.inner.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return this.inner.PageCount; }
        }

        public override Size PageSize
        {
            get { return this.inner.PageSize; }
            set { this.inner.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return this.inner.Source; }
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            DocumentPage page = this.inner.GetPage(pageNumber);
            if (string.IsNullOrEmpty(this.footer))
            {
                return page;
            }

            ContainerVisual visual = new ContainerVisual();
            visual.Children.Add(page.Visual);
            DrawingVisual text = new DrawingVisual();
            using (DrawingContext context = text.RenderOpen())
            {
                FormattedText formatted = new FormattedText(
                    this.footer,
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"),
                    11,
                    Brushes.Black,
                    1.0);
                formatted.MaxTextWidth = page.Size.Width - 96;
                context.DrawText(formatted, new Point(48, page.Size.Height - formatted.Height - 24));
            }

            visual.Children.Add(text);
            return new DocumentPage(visual, page.Size, page.BleedBox, page.ContentBox);
        }
    }
}
