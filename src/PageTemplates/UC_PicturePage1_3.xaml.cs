/*
 * Code-behind for a WPF user control page template; its layout comes from the paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elrivik.PageTemplates
{
    public partial class UC_PicturePage1_3 : System.Windows.Controls.UserControl
    {
        public UC_PicturePage1_3()
        {
            // Builds the element tree declared in the XAML, so named elements exist only after
            // this call.
            InitializeComponent();

            // Loaded fires after layout, and again whenever the control re-enters a visual tree.
            this.Loaded += new RoutedEventHandler(UC_PicturePage1_3_Loaded);
        }



        private void UC_PicturePage1_3_Loaded(object sender, RoutedEventArgs e)
        {
        }


    }
}
