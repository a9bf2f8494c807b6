/*
 * Code-behind for a WPF user control page template whose elements are defined in the matching XAML
 * markup file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elrivik.PageTemplates
{
    public partial class UC_PicturePage3_3_3 : System.Windows.Controls.UserControl
    {
        public UC_PicturePage3_3_3()
        {
            // Generated from the XAML, this creates the control's elements and must precede their
            // use.
            InitializeComponent();

            // The handler is invoked after layout, and again each time the control rejoins a tree.
            this.Loaded += new RoutedEventHandler(UC_PicturePage3_3_3_Loaded);
        }


        private void UC_PicturePage3_3_3_Loaded(object sender, RoutedEventArgs e)
        {
        }


    }
}
