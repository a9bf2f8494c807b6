// Stand-in for Telerik UI for WPF: RadDocument, the rich-text document. It holds a WPF FlowDocument
// (what a RadRichTextBox shows and edits, and what the format providers read and write), with its
// sections, caret, selection, paragraph spacing and styles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Telerik.Windows.Documents;
using Telerik.Windows.Documents.Layout;
using Telerik.Windows.Documents.Model.Styles;
using W = System.Windows.Documents;

namespace Telerik.Windows.Documents.Model
{
    public class RadDocument
    {
        /// <summary>Page size of a section that was given none (Letter at 96 DIP per inch).</summary>
        internal static readonly Size DefaultPageSize = new Size(816, 1056);

        private static readonly ConditionalWeakTable<object, DocumentElement> Wrappers = new ConditionalWeakTable<object, DocumentElement>();

        private Padding _sectionDefaultPageMargin = new Padding(96, 96, 96, 96);
        private double _paragraphDefaultSpacingBefore;
        private double _paragraphDefaultSpacingAfter = 12;
        private double _lineSpacing = 1;

        public RadDocument()
            : this(new W.FlowDocument())
        {
        }

        internal RadDocument(W.FlowDocument flowDocument)
        {
            this.FlowDocument = flowDocument;
            this.History = new DocumentHistory();
            this.Sections = new SectionCollection(this);
            this.CaretPosition = new DocumentPosition(this);
            this.Selection = new DocumentSelection(this);
            this.StyleRepository = new StyleCollection();
        }

        public event EventHandler<DocumentElementAddedEventArgs> DocumentElementAdded;

        /// <summary>The WPF document that holds the content.</summary>
        internal W.FlowDocument FlowDocument { get; private set; }

        /// <summary>The rich-text box that shows this document, if any.</summary>
        internal Telerik.Windows.Controls.RadRichTextBox Owner { get; set; }

        public RadDocument Document
        {
            get { return this; }
        }

        public DocumentHistory History { get; private set; }

        /// <summary>
        /// The value is only stored and nothing in this stub reads it, whereas Telerik's
        /// RadDocument lays its content out as flowing text, unwrapped flow or pages according to
        /// it.
        /// </summary>
        public DocumentLayoutMode LayoutMode { get; set; }

        public Padding SectionDefaultPageMargin
        {
            get
            {
                return _sectionDefaultPageMargin;
            }

            set
            {
                _sectionDefaultPageMargin = value;
                this.FlowDocument.PagePadding = new Thickness(value.Left, value.Top, value.Right, value.Bottom);
            }
        }

        public StyleCollection StyleRepository { get; private set; }

        public SectionCollection Sections { get; private set; }

        public DocumentPosition CaretPosition { get; private set; }

        public DocumentSelection Selection { get; private set; }

        public double ParagraphDefaultSpacingBefore
        {
            get
            {
                return _paragraphDefaultSpacingBefore;
            }

            set
            {
                _paragraphDefaultSpacingBefore = value;
                this.ApplyParagraphSpacing();
            }
        }

        public double ParagraphDefaultSpacingAfter
        {
            get
            {
                return _paragraphDefaultSpacingAfter;
            }

            set
            {
                _paragraphDefaultSpacingAfter = value;
                this.ApplyParagraphSpacing();
            }
        }

        /// <summary>Line spacing as a multiple of the font's line height; only held, the FlowDocument keeps single spacing.</summary>
        public double LineSpacing
        {
            get
            {
                return _lineSpacing;
            }

            set
            {
                _lineSpacing = value;
            }
        }

        /// <summary>Lays the document out; a FlowDocument lays itself out when shown or printed.</summary>
        public void MeasureAndArrangeInDefaultSize()
        {
        }

        /// <summary>Every element of type T in the document, in document order.</summary>
        public IEnumerable<T> EnumerateChildrenOfType<T>() where T : DocumentElement
        {
            // Only tables, rows, cells, sections and images get a wrapper in this stub, so asking
            // for any other element type yields an empty result, while Telerik's method also
            // returns paragraphs, spans and the other document elements.
            return Descendants(this.FlowDocument.Blocks).Select(e => Wrap(e)).OfType<T>().ToList();
        }

        internal static DocumentElement Wrap(object element)
        {
            DocumentElement wrapper;
            if (Wrappers.TryGetValue(element, out wrapper))
            {
                return wrapper;
            }

            if (element is W.Table)
            {
                wrapper = new Table((W.Table)element);
            }
            else if (element is W.TableRow)
            {
                wrapper = new TableRow((W.TableRow)element);
            }
            else if (element is W.TableCell)
            {
                wrapper = new TableCell((W.TableCell)element);
            }
            else if (element is W.Section)
            {
                wrapper = new Section((W.Section)element);
            }
            else if (element is System.Windows.Controls.Image)
            {
                wrapper = new ImageInline((System.Windows.Controls.Image)element);
            }
            else
            {
                return null;
            }

            Remember(element, wrapper);
            return wrapper;
        }

        internal static void Remember(object element, DocumentElement wrapper)
        {
            Wrappers.Remove(element);
            Wrappers.Add(element, wrapper);
        }

        /// <summary>The paragraph the caret starts in; an empty document gets a section with one empty paragraph.</summary>
        internal W.Paragraph EnsureParagraph()
        {
            W.Paragraph first = Descendants(this.FlowDocument.Blocks).OfType<W.Paragraph>().FirstOrDefault();
            if (first != null)
            {
                return first;
            }

            W.Section section = this.FlowDocument.Blocks.LastBlock as W.Section;
            if (section == null)
            {
                section = this.Sections.First.Element;
            }

            first = new W.Paragraph();
            section.Blocks.Add(first);
            return first;
        }

        internal void RaiseDocumentElementAdded()
        {
            if (this.DocumentElementAdded != null)
            {
                this.DocumentElementAdded(this, new DocumentElementAddedEventArgs());
            }
        }

        /// <summary>All text elements and images below the given blocks, in document order.</summary>
        internal static IEnumerable<object> Descendants(IEnumerable<W.Block> blocks)
        {
            foreach (W.Block block in blocks)
            {
                yield return block;
                IEnumerable<object> children = Enumerable.Empty<object>();
                if (block is W.Section)
                {
                    children = Descendants(((W.Section)block).Blocks);
                }
                else if (block is W.List)
                {
                    children = ((W.List)block).ListItems.SelectMany(i => Descendants(i.Blocks));
                }
                else if (block is W.Table)
                {
                    children = ((W.Table)block).RowGroups.SelectMany(g => g.Rows).SelectMany(r => new object[] { r }.Concat(r.Cells.SelectMany(c => new object[] { c }.Concat(Descendants(c.Blocks)))));
                }
                else if (block is W.Paragraph)
                {
                    children = Descendants(((W.Paragraph)block).Inlines);
                }
                else if (block is W.BlockUIContainer && ((W.BlockUIContainer)block).Child is System.Windows.Controls.Image)
                {
                    children = new object[] { ((W.BlockUIContainer)block).Child };
                }

                foreach (object child in children)
                {
                    yield return child;
                }
            }
        }

        private static IEnumerable<object> Descendants(IEnumerable<W.Inline> inlines)
        {
            foreach (W.Inline inline in inlines)
            {
                yield return inline;
                if (inline is W.Span)
                {
                    foreach (object child in Descendants(((W.Span)inline).Inlines))
                    {
                        yield return child;
                    }
                }
                else if (inline is W.InlineUIContainer && ((W.InlineUIContainer)inline).Child is System.Windows.Controls.Image)
                {
                    yield return ((W.InlineUIContainer)inline).Child;
                }
            }
        }

        private void ApplyParagraphSpacing()
        {
            Style style = new Style(typeof(W.Paragraph));
            style.Setters.Add(new Setter(W.Block.MarginProperty, new Thickness(0, _paragraphDefaultSpacingBefore, 0, _paragraphDefaultSpacingAfter)));
            this.FlowDocument.Resources[typeof(W.Paragraph)] = style;
        }
    }

    public enum DocumentLayoutMode
    {
        Flow,
        FlowNoWrap,
        Paged
    }

    public class DocumentHistory
    {
        internal DocumentHistory()
        {
            this.IsEnabled = true;
        }

        /// <summary>
        /// Only stored here: no edit is recorded or undone whatever its value, unlike Telerik's
        /// DocumentHistory, which keeps undo and redo steps while it is enabled.
        /// </summary>
        public bool IsEnabled { get; set; }
    }

    /// <summary>The selection of a document: it acts on the rich-text box that shows the document.</summary>
    public class DocumentSelection
    {
        private readonly RadDocument _document;

        internal DocumentSelection(RadDocument document)
        {
            _document = document;
        }

        public void SelectAll()
        {
            // With no rich-text box showing the document this does nothing in the stub, while
            // Telerik's DocumentSelection selects the whole document's content on its own.
            if (_document.Owner != null)
            {
                _document.Owner.SelectAll();
            }
        }

        public void Clear()
        {
            if (_document.Owner != null)
            {
                _document.Owner.Selection.Select(_document.Owner.CaretPosition, _document.Owner.CaretPosition);
            }
        }
    }

    public class DocumentElementAddedEventArgs : EventArgs
    {
    }

    public class HyperlinkClickedEventArgs : EventArgs
    {
        internal HyperlinkClickedEventArgs(string url)
        {
            this.URL = url;
        }

        public string URL { get; private set; }
    }

    /// <summary>The link a RadRichTextBox inserts with InsertHyperlink.</summary>
    public class HyperlinkInfo
    {
        public string NavigateUri { get; set; }
    }

    public static class RadDocumentDefaultStyles
    {
        public const string NormalStyleName = "Normal";
    }

    /// <summary>The paragraph styles of a document, by name.</summary>
    public class StyleCollection
    {
        private readonly Dictionary<string, StyleDefinition> _styles = new Dictionary<string, StyleDefinition>();

        public void Add(StyleDefinition style)
        {
            _styles[style.Name] = style;
        }

        internal StyleDefinition Get(string name)
        {
            StyleDefinition style;
            return name != null && _styles.TryGetValue(name, out style) ? style : null;
        }
    }
}

namespace Telerik.Windows.Documents
{
    using Telerik.Windows.Documents.Model;

    /// <summary>The caret of a document: where a RadDocumentEditor inserts.</summary>
    public class DocumentPosition
    {
        private readonly RadDocument _document;
        private W.TextPointer _pointer;

        internal DocumentPosition(RadDocument document)
        {
            _document = document;
        }

        internal W.TextPointer Pointer
        {
            get
            {
                if (_pointer == null || !_document.FlowDocument.ContentStart.IsInSameDocument(_pointer) || _pointer.Paragraph == null)
                {
                    this.Pointer = _document.EnsureParagraph().ContentStart;
                }

                return _pointer;
            }

            set
            {
                _pointer = value.GetPositionAtOffset(0, W.LogicalDirection.Forward);
            }
        }

        public void MoveToLastPositionInDocument()
        {
            _document.EnsureParagraph();
            W.TextPointer end = _document.FlowDocument.ContentEnd.GetInsertionPosition(W.LogicalDirection.Backward);
            if (end.Paragraph == null)
            {
                W.Paragraph last = RadDocument.Descendants(_document.FlowDocument.Blocks).OfType<W.Paragraph>().Last();
                end = last.ContentEnd;
            }

            this.Pointer = end;
        }

        public void MoveToStartOfDocumentElement(DocumentElement element)
        {
            W.TextElement textElement = element.TextElement;
            IEnumerable<W.Block> scope = Enumerable.Empty<W.Block>();
            if (textElement is W.Block)
            {
                scope = new[] { (W.Block)textElement };
            }
            else if (textElement is W.TableCell)
            {
                scope = ((W.TableCell)textElement).Blocks;
            }
            else if (textElement is W.TableRow)
            {
                scope = ((W.TableRow)textElement).Cells.SelectMany(c => c.Blocks);
            }

            W.Paragraph first = RadDocument.Descendants(scope).OfType<W.Paragraph>().FirstOrDefault();
            if (first == null && textElement is W.TableCell)
            {
                first = new W.Paragraph();
                ((W.TableCell)textElement).Blocks.Add(first);
            }

            this.Pointer = first != null ? first.ContentStart : textElement.ContentStart;
        }
    }
}
