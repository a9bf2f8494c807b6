/*
 * Code-behind for a XAML user control: the constructor builds its markup content, then subscribes
 * a Loaded handler.
 */
using System.Windows;

namespace Elrivik.PageTemplates {
    public partial class UC_Video_3 {
        public UC_Video_3 () {
            InitializeComponent ();
            Loaded += UC_Video_3_Loaded;
        }

        private void UC_Video_3_Loaded ( object sender , RoutedEventArgs e ) {
        }
    }

}
