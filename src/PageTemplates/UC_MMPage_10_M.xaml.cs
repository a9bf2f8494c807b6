/*
 * Code-behind for a XAML user control: the constructor builds the markup-defined content, then
 * subscribes a Loaded handler.
 */
using System.Windows;

namespace Elrivik.PageTemplates {
    public partial class UC_MMPage_10_M {
        public UC_MMPage_10_M () {
            InitializeComponent ();
            Loaded += UC_MMPage_10_Loaded;
        }

        private void UC_MMPage_10_Loaded ( object sender , RoutedEventArgs e ) {
        }
    }

}
