// Stand-in for Telerik UI for WPF: XamlFormatProvider converts a RadDocument to and from XAML. It
// writes the FlowDocument as WPF XAML (XamlWriter, spaces kept) and reads WPF XAML back
// (XamlReader); anything else is read as plain text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using Telerik.Windows.Documents.Model;
using W = System.Windows.Documents;

namespace Telerik.Windows.Documents.FormatProviders.Xaml
{
    public class XamlFormatProvider
    {
        /// <summary>The document the XAML holds; null or empty text gives an empty document.</summary>
        public RadDocument Import(string xaml)
        {
            W.FlowDocument flow = new W.FlowDocument();
            if (string.IsNullOrWhiteSpace(xaml))
            {
                return new RadDocument(flow);
            }

            object content;
            try
            {
                content = XamlReader.Parse(xaml);
            }
            catch (XamlParseException)
            {
                content = ReadOtherXml(xaml);
            }
            catch (XmlException)
            {
                content = ReadOtherXml(xaml);
            }

            if (content is W.FlowDocument)
            {
                return new RadDocument((W.FlowDocument)content);
            }

            if (content is W.Block)
            {
                flow.Blocks.Add((W.Block)content);
            }
            else if (content is W.Inline)
            {
                flow.Blocks.Add(new W.Paragraph((W.Inline)content));
            }
            else if (content != null)
            {
                flow.Blocks.Add(new W.Paragraph(new W.Run(content.ToString())));
            }

            return new RadDocument(flow);
        }

        public string Export(RadDocument document)
        {
            try
            {
                return FlowXaml.Save(document.FlowDocument);
            }
            catch (Exception)
            {
                // Content XamlWriter cannot write (e.g. a picture pasted from elsewhere): WPF's own
                // text XAML keeps the text and its formatting.
                W.TextRange range = new W.TextRange(document.FlowDocument.ContentStart, document.FlowDocument.ContentEnd);
                using (MemoryStream stream = new MemoryStream())
                {
                    range.Save(stream, DataFormats.Xaml);
                    return System.Text.Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF');
                }
            }
        }

        /// <summary>Other XML gives its text, and text that is no XML gives itself.</summary>
        private static W.Block ReadOtherXml(string xaml)
        {
            try
            {
                return new W.Paragraph(new W.Run(XElement.Parse(xaml).Value));
            }
            catch (XmlException)
            {
                return new W.Paragraph(new W.Run(xaml));
            }
        }
    }
}
