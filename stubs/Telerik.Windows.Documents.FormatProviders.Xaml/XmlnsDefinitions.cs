// Stand-in for Telerik UI for WPF (Telerik.Windows.Documents.FormatProviders.Xaml): maps the Telerik
// XAML URL to this assembly's XamlDataProvider as well.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Documents.FormatProviders.Xaml")]
