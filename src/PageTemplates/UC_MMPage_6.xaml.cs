/*
 * Page-template user control that builds its elements from XAML at construction and subscribes to
 * its own Loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using Elrivik.MyControls;


namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage_6.xaml
    /// </summary>
    public partial class UC_MMPage_6 : UserControl
    {
        public UC_MMPage_6()
        {
            this.InitializeComponent();
            // Loaded can fire again whenever the control re-enters a visual tree, not only once.
            this.Loaded += new RoutedEventHandler(UC_MMPage_6_Loaded);
        }
        private void UC_MMPage_6_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
