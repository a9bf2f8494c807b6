/*
 * Code-behind for a XAML user control: the constructor builds the markup-defined content, then
 * subscribes a Loaded handler.
 */
using System.Windows;

namespace Elrivik.PageTemplates
{
    public partial class UC_Youtube_3
    {
        public UC_Youtube_3 ()
        {
            InitializeComponent ();
            Loaded += UC_Youtube_3_Loaded;
        }

        private void UC_Youtube_3_Loaded ( object sender , RoutedEventArgs e )
        {
        }
    }
}
