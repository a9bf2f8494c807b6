/*
 * Code-behind for a WPF user control that loads its XAML content and subscribes a Loaded event
 * handler.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Youtube_2.xaml
    /// </summary>
    public partial class UC_Youtube_2 : UserControl
    {
        public UC_Youtube_2()
        {
            InitializeComponent();
            // Loaded is raised again whenever the control is removed and reinserted into the tree.
            Loaded += new RoutedEventHandler(UC_Youtube_2_Loaded);
        }

        private void UC_Youtube_2_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
