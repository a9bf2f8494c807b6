// Stand-in for Telerik UI for WPF: RadDocumentEditor, which edits a RadDocument at its caret: it
// really inserts text, paragraphs, tables, images, breaks and fragments into the FlowDocument, and
// applies paragraph styles and the page size.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Model.Styles;
using W = System.Windows.Documents;

namespace Telerik.Windows.Documents.Model
{
    public class RadDocumentEditor
    {
        /// <summary>The style each styled paragraph was given by ChangeStyleName.</summary>
        private static readonly ConditionalWeakTable<W.Paragraph, StyleDefinition> ParagraphStyles = new ConditionalWeakTable<W.Paragraph, StyleDefinition>();

        public RadDocumentEditor(RadDocument document)
        {
            this.Document = document;
        }

        public RadDocument Document { get; private set; }

        private W.TextPointer Caret
        {
            get { return this.Document.CaretPosition.Pointer; }
            set { this.Document.CaretPosition.Pointer = value; }
        }

        public void Insert(string text)
        {
            W.Run run = new W.Run(text, this.Caret);
            this.Caret = run.ElementEnd;
            this.Document.RaiseDocumentElementAdded();
        }

        /// <summary>Ends the paragraph at the caret; the caret moves to the start of the new one.</summary>
        public void InsertParagraph()
        {
            W.Paragraph current = this.Caret.Paragraph;
            this.Caret = this.Caret.InsertParagraphBreak();
            StyleDefinition style;
            if (ParagraphStyles.TryGetValue(current, out style) && style.NextStyleName != null)
            {
                this.ApplyStyle(this.Caret.Paragraph, this.Document.StyleRepository.Get(style.NextStyleName));
            }

            this.Document.RaiseDocumentElementAdded();
        }

        public void InsertTable(int rows, int columns)
        {
            Section section = this.Document.Sections.First;
            double width = section.PageSize.Width - this.Document.SectionDefaultPageMargin.Left - this.Document.SectionDefaultPageMargin.Right;
            this.InsertTable(new Table(rows, columns, width));
        }

        /// <summary>Moves the table (built in another document) to the caret; no table inserts nothing.</summary>
        public void InsertTable(Table table)
        {
            if (table == null)
            {
                return;
            }

            if (table.Element.Parent != null)
            {
                table.Element.SiblingBlocks.Remove(table.Element);
            }

            this.InsertBlocks(new List<W.Block> { table.Element });
        }

        /// <summary>Inserts a copy of the fragment's content; its last paragraph joins the text after the caret.</summary>
        public void InsertFragment(DocumentFragment fragment)
        {
            this.InsertBlocks(fragment.CopyBlocks());
        }

        public void InsertInline(Inline inline)
        {
            ImageInline image = inline as ImageInline;
            if (image != null)
            {
                W.InlineUIContainer container = new W.InlineUIContainer(image.Image, this.Caret);
                this.Caret = container.ElementEnd;
            }
            else if (inline is Break)
            {
                this.Caret = this.Caret.InsertParagraphBreak();
                this.Caret.Paragraph.BreakPageBefore = true;
            }

            this.Document.RaiseDocumentElementAdded();
        }

        public void InsertImage(Stream stream, string extension)
        {
            this.InsertInline(new ImageInline(stream));
        }

        public void ChangeImageSize(ImageInline image, Size size)
        {
            image.Image.Width = size.Width;
            image.Image.Height = size.Height;
        }

        /// <summary>Gives the paragraph at the caret the named style of the document's StyleRepository.</summary>
        public void ChangeStyleName(string styleName)
        {
            this.ApplyStyle(this.Caret.Paragraph, this.Document.StyleRepository.Get(styleName));
        }

        public void ChangeSectionPageSize(Size size)
        {
            this.Document.FlowDocument.PageWidth = size.Width;
            this.Document.FlowDocument.PageHeight = size.Height;
            foreach (Section section in this.Document.Sections)
            {
                section.PageSize = size;
            }
        }

        /// <summary>Ends the section at the caret; what follows the caret starts a new section on a new page.</summary>
        public void InsertSectionBreak(SectionBreakType type)
        {
            W.FlowDocument flow = this.Document.FlowDocument;
            W.Paragraph start = this.Caret.InsertParagraphBreak().Paragraph;
            FrameworkContentElement node = start;
            while (!(node.Parent is W.Section && ((W.Section)node.Parent).Parent == flow))
            {
                node = (FrameworkContentElement)node.Parent;
            }

            W.Block top = (W.Block)node;
            W.Section current = (W.Section)top.Parent;
            Section currentSection = (Section)RadDocument.Wrap(current);
            Section next = new Section();
            next.Element.BreakPageBefore = true;
            next.PageSize = currentSection.PageSize;
            flow.Blocks.InsertAfter(current, next.Element);
            List<W.Block> moved = new List<W.Block>();
            for (W.Block block = top; block != null; block = block.NextBlock)
            {
                moved.Add(block);
            }

            foreach (W.Block block in moved)
            {
                current.Blocks.Remove(block);
                next.Element.Blocks.Add(block);
            }

            this.Caret = start.ContentStart;
            this.Document.RaiseDocumentElementAdded();
        }

        /// <summary>
        /// Puts the blocks at the caret: the caret's paragraph is split there, the blocks go between the
        /// halves, an empty first half is dropped, and an empty second half is joined to a last inserted
        /// paragraph, where the caret then stays.
        /// </summary>
        private void InsertBlocks(List<W.Block> blocks)
        {
            if (blocks.Count == 0)
            {
                return;
            }

            W.Paragraph before = this.Caret.Paragraph;
            W.Paragraph after = this.Caret.InsertParagraphBreak().Paragraph;
            W.BlockCollection siblings = after.SiblingBlocks;
            foreach (W.Block block in blocks)
            {
                siblings.InsertBefore(after, block);
            }

            if (IsEmpty(before))
            {
                siblings.Remove(before);
            }

            W.Paragraph last = blocks[blocks.Count - 1] as W.Paragraph;
            if (last != null && IsEmpty(after))
            {
                siblings.Remove(after);
                this.Caret = last.ContentEnd;
            }
            else
            {
                this.Caret = after.ContentStart;
            }

            this.Document.RaiseDocumentElementAdded();
        }

        private static bool IsEmpty(W.Paragraph paragraph)
        {
            return paragraph.Inlines.All(i => i is W.Run && ((W.Run)i).Text.Length == 0);
        }

        private void ApplyStyle(W.Paragraph paragraph, StyleDefinition style)
        {
            if (paragraph == null)
            {
                return;
            }

            ParagraphStyles.Remove(paragraph);
            paragraph.ClearValue(W.Block.TextAlignmentProperty);
            paragraph.ClearValue(W.TextElement.FontSizeProperty);
            paragraph.ClearValue(W.TextElement.ForegroundProperty);
            if (style == null)
            {
                return;
            }

            ParagraphStyles.Add(paragraph, style);
            if (style.ParagraphProperties.TextAlignment.HasValue)
            {
                paragraph.TextAlignment = TableCell.ToWpf(style.ParagraphProperties.TextAlignment.Value);
            }

            if (style.SpanProperties.FontSize.HasValue)
            {
                paragraph.FontSize = style.SpanProperties.FontSize.Value;
            }

            if (style.SpanProperties.ForeColor.HasValue)
            {
                paragraph.Foreground = new SolidColorBrush(style.SpanProperties.ForeColor.Value);
            }
        }
    }
}
