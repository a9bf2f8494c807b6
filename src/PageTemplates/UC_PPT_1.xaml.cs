/*
 * Code-behind for a WPF user control: the constructor loads the XAML layout and registers a Loaded
 * handler.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_PPT_1.xaml
    /// </summary>
    public partial class UC_PPT_1 : UserControl
    {
        public UC_PPT_1()
        {
            InitializeComponent();
            // The handler runs after layout, once the control is part of a rendered element tree.
            Loaded += new RoutedEventHandler(UC_PPT_1_Loaded);
        }

        private void UC_PPT_1_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
