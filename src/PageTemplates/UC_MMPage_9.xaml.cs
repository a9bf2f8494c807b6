/*
 * Code-behind for a WPF user control that loads its XAML markup and hooks a handler to the Loaded
 * event.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage_9.xaml
    /// </summary>
    public partial class UC_MMPage_9 : UserControl
    {
        public UC_MMPage_9()
        {
            InitializeComponent();
            // Loaded can fire more than once, each time the control is added back to the visual
            // tree.
            Loaded += new RoutedEventHandler(UC_MMPage_9_Loaded);
        }

        private void UC_MMPage_9_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
