/*
 * Code-behind for a XAML user control: the constructor builds the markup-defined content, then
 * subscribes a Loaded handler.
 */
using System.Windows;

namespace Elrivik.PageTemplates {
    public partial class UC_PicturePage2_1 {
        public UC_PicturePage2_1 () {
            InitializeComponent ();
            Loaded += UC_PicturePage2_1_Loaded;
        }

        private void UC_PicturePage2_1_Loaded ( object sender , RoutedEventArgs e ) {
        }
    }

}
