// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.RichTextBoxUI): maps the Telerik XAML URL
// to the namespaces of this assembly, so XAML can name its types through that URL.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.RichTextBoxUI")]
