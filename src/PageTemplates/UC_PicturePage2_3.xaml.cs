/*
 * Code-behind for a WPF user control page template whose visual content is declared in the paired
 * XAML file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elrivik.PageTemplates
{
    public partial class UC_PicturePage2_3 : System.Windows.Controls.UserControl
    {
        public UC_PicturePage2_3()
        {
            // Loads the XAML-defined elements; any code touching them must run after this line.
            InitializeComponent();

            // The handler runs on each Loaded event, which can repeat if the control is
            // reattached.
            this.Loaded += new RoutedEventHandler(UC_PicturePage2_3_Loaded);
        }


        private void UC_PicturePage2_3_Loaded(object sender, RoutedEventArgs e)
        {
        }


    }
}
