// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls): maps the Telerik XAML URL to the
// namespace of the controls in this assembly, and lets the format-provider assembly reach the
// FlowDocument behind a RadDocument.
using System.Runtime.CompilerServices;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: InternalsVisibleTo("Telerik.Windows.Documents.FormatProviders.Xaml")]
