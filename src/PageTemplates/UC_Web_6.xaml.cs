/*
 * Code-behind for a XAML user control: the constructor builds the markup-defined content, then
 * subscribes a Loaded handler.
 */
using System.Windows;

namespace Elrivik.PageTemplates
{
    public partial class UC_Web_6
    {
        public UC_Web_6 ()
        {
            InitializeComponent ();
            Loaded += UC_Web_6_Loaded;
        }

        private void UC_Web_6_Loaded ( object sender , RoutedEventArgs e )
        {
        }
    }
}
