// Stand-in for Telerik UI for WPF: the HTML export of a RadDocument. HtmlFormatProvider writes the
// document's paragraphs, lists, text formatting, links and tables as an HTML fragment (the body's
// content only; Fragment is the one DocumentExportLevel).
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Documents.Model;
using W = System.Windows.Documents;

namespace Telerik.Windows.Documents.FormatProviders.Html
{
    public enum DocumentExportLevel
    {
        Fragment
    }

    public class HtmlExportSettings
    {
        public DocumentExportLevel DocumentExportLevel { get; set; }
    }

    public class HtmlFormatProvider
    {
        public HtmlFormatProvider()
        {
            this.ExportSettings = new HtmlExportSettings();
        }

        public HtmlExportSettings ExportSettings { get; set; }

        /// <summary>
        /// ExportSettings is never read; the output is always the body's content.
        /// </summary>
        public string Export(RadDocument document)
        {
            StringBuilder html = new StringBuilder();
            WriteBlocks(html, document.FlowDocument.Blocks);
            return html.ToString();
        }

        /// <summary>
        /// Only sections, paragraphs, lists and tables are written; any other block, such as a
        /// BlockUIContainer holding a picture, gives no output, unlike Telerik's export, which
        /// writes pictures as img elements.
        /// </summary>
        private static void WriteBlocks(StringBuilder html, W.BlockCollection blocks)
        {
            foreach (W.Block block in blocks)
            {
                if (block is W.Section)
                {
                    WriteBlocks(html, ((W.Section)block).Blocks);
                }
                else if (block is W.Paragraph)
                {
                    W.Paragraph paragraph = (W.Paragraph)block;
                    string align = paragraph.TextAlignment != TextAlignment.Left ? " style=\"text-align:" + paragraph.TextAlignment.ToString().ToLowerInvariant() + "\"" : string.Empty;
                    html.Append("<p" + align + ">");
                    WriteInlines(html, paragraph.Inlines);
                    html.Append("</p>");
                }
                else if (block is W.List)
                {
                    W.List list = (W.List)block;
                    string tag = list.MarkerStyle == TextMarkerStyle.Decimal ? "ol" : "ul";
                    html.Append("<" + tag + ">");
                    foreach (W.ListItem item in list.ListItems)
                    {
                        html.Append("<li>");
                        WriteBlocks(html, item.Blocks);
                        html.Append("</li>");
                    }

                    html.Append("</" + tag + ">");
                }
                else if (block is W.Table)
                {
                    html.Append("<table border=\"1\" style=\"border-collapse:collapse\">");
                    foreach (W.TableRow row in ((W.Table)block).RowGroups.SelectMany(g => g.Rows))
                    {
                        html.Append("<tr>");
                        foreach (W.TableCell cell in row.Cells)
                        {
                            html.Append(cell.RowSpan > 1 ? "<td rowspan=\"" + cell.RowSpan + "\">" : "<td>");
                            WriteBlocks(html, cell.Blocks);
                            html.Append("</td>");
                        }

                        html.Append("</tr>");
                    }

                    html.Append("</table>");
                }
            }
        }

        /// <summary>
        /// Only bold, italic, underline and links become tags; font size, color and other
        /// formatting are dropped, unlike Telerik, which writes them as CSS styles, and inline
        /// pictures give no output.
        /// </summary>
        private static void WriteInlines(StringBuilder html, W.InlineCollection inlines)
        {
            foreach (W.Inline inline in inlines)
            {
                string close = string.Empty;
                object weight = inline.ReadLocalValue(W.TextElement.FontWeightProperty);
                if (inline is W.Bold || (weight is FontWeight && ((FontWeight)weight).ToOpenTypeWeight() >= FontWeights.Bold.ToOpenTypeWeight()))
                {
                    html.Append("<b>");
                    close = "</b>" + close;
                }

                if (inline is W.Italic || Equals(inline.ReadLocalValue(W.TextElement.FontStyleProperty), FontStyles.Italic))
                {
                    html.Append("<i>");
                    close = "</i>" + close;
                }

                TextDecorationCollection decorations = inline.ReadLocalValue(W.Inline.TextDecorationsProperty) as TextDecorationCollection;
                if (inline is W.Underline || (decorations != null && decorations.Any(d => d.Location == TextDecorationLocation.Underline)))
                {
                    html.Append("<u>");
                    close = "</u>" + close;
                }

                if (inline is W.Hyperlink)
                {
                    W.Hyperlink link = (W.Hyperlink)inline;
                    html.Append("<a href=\"" + WebUtility.HtmlEncode(link.NavigateUri != null ? link.NavigateUri.OriginalString : string.Empty) + "\">");
                    close = "</a>" + close;
                }

                if (inline is W.Run)
                {
                    html.Append(WebUtility.HtmlEncode(((W.Run)inline).Text));
                }
                else if (inline is W.LineBreak)
                {
                    html.Append("<br />");
                }
                else if (inline is W.Span)
                {
                    WriteInlines(html, ((W.Span)inline).Inlines);
                }

                html.Append(close);
            }
        }
    }
}
