// Stand-in for Telerik UI for WPF: the elements of a RadDocument (sections, which hold footers, tables
// with rows and cells, images, breaks, fragments, styles). Each wraps the matching WPF FlowDocument
// element, so what is set on it shows in the document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Documents.Layout;
using W = System.Windows.Documents;

namespace Telerik.Windows.Documents.Model
{
    public abstract class DocumentElement
    {
        /// <summary>The WPF element that holds this one's content in the FlowDocument.</summary>
        internal abstract W.TextElement TextElement { get; }
    }

    public abstract class Inline : DocumentElement
    {
    }

    public class SectionCollection : IEnumerable<Section>
    {
        private readonly RadDocument _document;

        internal SectionCollection(RadDocument document)
        {
            _document = document;
        }

        /// <summary>The first section; a document without one gets an empty section.</summary>
        public Section First
        {
            get
            {
                Section first = this.FirstOrDefault();
                if (first == null)
                {
                    first = new Section();
                    this.Add(first);
                }

                return first;
            }
        }

        public void Add(Section section)
        {
            _document.FlowDocument.Blocks.Add(section.Element);
        }

        public IEnumerator<Section> GetEnumerator()
        {
            return _document.FlowDocument.Blocks.OfType<W.Section>().Select(s => (Section)RadDocument.Wrap(s)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Section : DocumentElement
    {
        public Section()
            : this(new W.Section())
        {
            RadDocument.Remember(this.Element, this);
        }

        internal Section(W.Section element)
        {
            this.Element = element;
            this.Footers = new Footers();
            this.PageSize = RadDocument.DefaultPageSize;
        }

        public Footers Footers { get; private set; }

        /// <summary>
        /// PageSize is only stored, starting at RadDocument.DefaultPageSize, and is never passed to
        /// the WPF section, unlike Telerik, where a section's page size sets the size of its pages
        /// in paged layout.
        /// </summary>
        public Size PageSize { get; set; }

        public bool IsEmpty
        {
            get { return new W.TextRange(this.Element.ContentStart, this.Element.ContentEnd).IsEmpty && !RadDocument.Descendants(this.Element.Blocks).Any(e => e is System.Windows.Controls.Image || e is W.Table); }
        }

        internal W.Section Element { get; private set; }

        internal override W.TextElement TextElement
        {
            get { return this.Element; }
        }
    }

    public class Footers
    {
        public Footer Default { get; set; }
    }

    /// <summary>A page footer: the section only holds it; nothing shows or prints its Body.</summary>
    public class Footer
    {
        public RadDocument Body { get; set; }

        public bool IsLinkedToPrevious { get; set; }
    }

    public enum SectionBreakType
    {
        NextPage
    }

    public enum BreakType
    {
        PageBreak
    }

    public class Break : Inline
    {
        /// <summary>A page break: the text after it starts on a new page.</summary>
        public Break(BreakType type)
        {
        }

        /// <summary>
        /// The type given to the constructor is ignored and the break has no WPF element
        /// (TextElement is null), so in this stub it starts no new page, unlike Telerik, where a
        /// PageBreak moves the content after it to the next page.
        /// </summary>
        internal override W.TextElement TextElement
        {
            get { return null; }
        }
    }

    /// <summary>A picture in the text; Width and Height start at the picture's pixel size.</summary>
    public class ImageInline : Inline
    {
        public ImageInline(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            this.Image = new DocumentImage { Data = Convert.ToBase64String(copy.ToArray()) };
            this.SetPixelSize();
            RadDocument.Remember(this.Image, this);
        }

        public ImageInline(Uri uri)
        {
            if (!uri.IsAbsoluteUri)
            {
                uri = new Uri(new Uri("pack://application:,,,/"), uri);
            }

            this.Image = new DocumentImage();
            try
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = uri;
                bitmap.EndInit();
                this.Image.Source = bitmap;
            }
            catch (IOException)
            {
            }

            this.SetPixelSize();
            RadDocument.Remember(this.Image, this);
        }

        internal ImageInline(System.Windows.Controls.Image image)
        {
            this.Image = image;
        }

        public double Width
        {
            get { return this.Image.Width; }
        }

        public double Height
        {
            get { return this.Image.Height; }
        }

        internal System.Windows.Controls.Image Image { get; private set; }

        internal override W.TextElement TextElement
        {
            get { return this.Image.Parent as W.TextElement; }
        }

        private void SetPixelSize()
        {
            BitmapSource bitmap = this.Image.Source as BitmapSource;
            this.Image.Width = bitmap != null ? bitmap.PixelWidth : 0;
            this.Image.Height = bitmap != null ? bitmap.PixelHeight : 0;
        }
    }

    /// <summary>
    /// The picture element that ImageInline puts into the FlowDocument. A picture read from a stream
    /// keeps its bytes in Data (Base64), so that the document's XAML carries the picture itself.
    /// </summary>
    public class DocumentImage : System.Windows.Controls.Image
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(string), typeof(DocumentImage), new PropertyMetadata(null, OnDataChanged));

        public string Data
        {
            get { return (string)this.GetValue(DataProperty); }
            set { this.SetValue(DataProperty, value); }
        }

        protected override bool ShouldSerializeProperty(DependencyProperty dp)
        {
            return (dp != SourceProperty || this.Data == null) && base.ShouldSerializeProperty(dp);
        }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string data = (string)e.NewValue;
            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(Convert.FromBase64String(data));
            bitmap.EndInit();
            bitmap.Freeze();
            ((DocumentImage)d).Source = bitmap;
        }
    }

    /// <summary>The content of a document, copied when the fragment is made, to be inserted elsewhere.</summary>
    public class DocumentFragment
    {
        private readonly string _xaml;

        public DocumentFragment(RadDocument document)
        {
            _xaml = FlowXaml.Save(document.FlowDocument);
        }

        /// <summary>A fresh copy of the fragment's blocks.</summary>
        internal List<W.Block> CopyBlocks()
        {
            W.FlowDocument copy = (W.FlowDocument)System.Windows.Markup.XamlReader.Parse(_xaml);
            List<W.Block> blocks = copy.Blocks.ToList();
            copy.Blocks.Clear();
            return blocks;
        }
    }

    public enum TableLayoutMode
    {
        Fixed
    }

    public class TableWidthUnit
    {
        public TableWidthUnit(double value)
        {
            this.Value = value;
        }

        public double Value { get; private set; }
    }

    public enum BorderStyle
    {
        Single
    }

    public class Border
    {
        /// <summary>
        /// The style is ignored and this Border keeps nothing, unlike Telerik's Border, which keeps
        /// the style it is given.
        /// </summary>
        public Border(BorderStyle style)
        {
        }
    }

    public class TableBorders
    {
        public TableBorders(Border all)
        {
        }

    }

    public class Table : DocumentElement
    {
        private TableBorders _borders;

        internal Table(W.Table element)
        {
            this.Element = element;
        }

        internal Table(int rows, int columns, double width)
        {
            this.Element = new W.Table { CellSpacing = 0 };
            for (int c = 0; c < columns; c++)
            {
                this.Element.Columns.Add(new W.TableColumn { Width = new GridLength(width / columns) });
            }

            W.TableRowGroup group = new W.TableRowGroup();
            for (int r = 0; r < rows; r++)
            {
                W.TableRow row = new W.TableRow();
                for (int c = 0; c < columns; c++)
                {
                    row.Cells.Add(new W.TableCell(new W.Paragraph()));
                }

                group.Rows.Add(row);
            }

            this.Element.RowGroups.Add(group);
            this.PreferredWidth = new TableWidthUnit(width);
            RadDocument.Remember(this.Element, this);
        }

        /// <summary>
        /// LayoutMode, HorizontalAlignment and PreferredWidth are only stored and never reach the
        /// WPF table, unlike Telerik, where they govern how the table is laid out; column widths
        /// here come only from the constructor's width or SetGridColumnWidth.
        /// </summary>
        public TableLayoutMode LayoutMode { get; set; }

        public RadHorizontalAlignment HorizontalAlignment { get; set; }

        public TableWidthUnit PreferredWidth { get; set; }

        public TableBorders Borders
        {
            get
            {
                return _borders;
            }

            set
            {
                _borders = value;
                Thickness thickness = new Thickness(value != null ? 0.5 : 0);
                this.Element.BorderBrush = Brushes.Black;
                this.Element.BorderThickness = thickness;
                foreach (W.TableCell cell in this.Element.RowGroups.SelectMany(g => g.Rows).SelectMany(r => r.Cells))
                {
                    cell.BorderBrush = Brushes.Black;
                    cell.BorderThickness = thickness;
                }
            }
        }

        public TableRowCollection Rows
        {
            get { return new TableRowCollection(this.Element); }
        }

        internal W.Table Element { get; private set; }

        internal override W.TextElement TextElement
        {
            get { return this.Element; }
        }

        public void SetGridColumnWidth(int columnIndex, TableWidthUnit width)
        {
            while (this.Element.Columns.Count <= columnIndex)
            {
                this.Element.Columns.Add(new W.TableColumn());
            }

            this.Element.Columns[columnIndex].Width = new GridLength(width.Value);
        }
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        private readonly W.Table _table;

        internal TableRowCollection(W.Table table)
        {
            _table = table;
        }

        public TableRow First
        {
            get { return this.FirstOrDefault(); }
        }

        public TableRow Last
        {
            get { return this.LastOrDefault(); }
        }

        public IEnumerator<TableRow> GetEnumerator()
        {
            return _table.RowGroups.SelectMany(g => g.Rows).Select(r => (TableRow)RadDocument.Wrap(r)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class TableRow : DocumentElement
    {
        internal TableRow(W.TableRow element)
        {
            this.Element = element;
        }

        public IEnumerable<TableCell> Cells
        {
            get { return this.Element.Cells.Select(c => (TableCell)RadDocument.Wrap(c)).ToList(); }
        }

        internal W.TableRow Element { get; private set; }

        internal override W.TextElement TextElement
        {
            get { return this.Element; }
        }
    }

    public class TableCell : DocumentElement
    {
        private RadTextAlignment _textAlignment;

        internal TableCell(W.TableCell element)
        {
            this.Element = element;
        }

        /// <summary>Kept for the layout; a FlowDocument cell always starts its content at the top.</summary>
        public RadVerticalAlignment VerticalAlignment { get; set; }

        public RadTextAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }

            set
            {
                _textAlignment = value;
                this.Element.TextAlignment = ToWpf(value);
            }
        }

        public int RowSpan
        {
            get { return this.Element.RowSpan; }
            set { this.Element.RowSpan = value; }
        }

        internal W.TableCell Element { get; private set; }

        internal override W.TextElement TextElement
        {
            get { return this.Element; }
        }

        internal static TextAlignment ToWpf(RadTextAlignment alignment)
        {
            switch (alignment)
            {
                case RadTextAlignment.Center:
                    return System.Windows.TextAlignment.Center;
                case RadTextAlignment.Right:
                    return System.Windows.TextAlignment.Right;
                default:
                    return System.Windows.TextAlignment.Left;
            }
        }
    }

    public enum PaperTypes
    {
        A4
    }

    public static class PaperTypesExtensions
    {
        /// <summary>The paper's size in DIP (1/96 inch).</summary>
        public static Size ToSize(this PaperTypes paper)
        {
            return new Size(210 / 25.4 * 96, 297 / 25.4 * 96);
        }
    }
}

namespace Telerik.Windows.Documents.Model.Styles
{
    using Telerik.Windows.Documents.Layout;

    public enum StyleType
    {
        Paragraph
    }

    public class StyleDefinition
    {
        /// <summary>
        /// The type argument is ignored, unlike Telerik, whose StyleDefinition keeps it as its
        /// Type.
        /// </summary>
        public StyleDefinition(string name, StyleType type)
        {
            this.Name = name;
            this.ParagraphProperties = new ParagraphProperties();
            this.SpanProperties = new SpanProperties();
        }

        internal string Name { get; private set; }

        public ParagraphProperties ParagraphProperties { get; private set; }

        public SpanProperties SpanProperties { get; private set; }

        public string NextStyleName { get; set; }
    }

    public class ParagraphProperties
    {
        public RadTextAlignment? TextAlignment { get; set; }
    }

    public class SpanProperties
    {
        public double? FontSize { get; set; }

        public Color? ForeColor { get; set; }
    }
}
