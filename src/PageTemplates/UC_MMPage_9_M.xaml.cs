/*
 * WPF user control whose constructor builds its XAML content and then subscribes a handler for
 * when the control is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage_9_M.xaml
    /// </summary>
    public partial class UC_MMPage_9_M : UserControl
    {
        public UC_MMPage_9_M()
        {
            // This must run before the Loaded hookup or any access to elements named in the
            // markup.
            InitializeComponent();
            Loaded += new RoutedEventHandler(UC_MMPage_9_M_Loaded);
        }

        private void UC_MMPage_9_M_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
