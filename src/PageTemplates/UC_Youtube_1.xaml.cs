/*
 * WPF user control code-behind that builds the markup-defined elements and attaches a handler for
 * the Loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Youtube_1.xaml
    /// </summary>
    public partial class UC_Youtube_1 : UserControl
    {
        public UC_Youtube_1()
        {
            // Creates the elements declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
            Loaded += new RoutedEventHandler(UC_Youtube_1_Loaded);
        }

        private void UC_Youtube_1_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
