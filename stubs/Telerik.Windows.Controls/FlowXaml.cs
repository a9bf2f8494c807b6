// Stand-in for Telerik UI for WPF: writes a FlowDocument as WPF XAML (XamlWriter) that reads back
// with its text exactly as it was (spaces kept), for the XAML format provider, fragments and printing.
using System;
using System.Text;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;

namespace Telerik.Windows.Documents.Model
{
    internal static class FlowXaml
    {
        public static string Save(FlowDocument document)
        {
            StringBuilder xaml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xaml, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false }))
            {
                XamlWriter.Save(document, writer);
            }

            string root = xaml.ToString(0, Math.Max(0, xaml.ToString().IndexOf('>')));
            if (!root.Contains("xml:space"))
            {
                xaml.Insert("<FlowDocument".Length, " xml:space=\"preserve\"");
            }

            return xaml.ToString();
        }

        public static FlowDocument Copy(FlowDocument document)
        {
            return (FlowDocument)XamlReader.Parse(Save(document));
        }
    }
}
