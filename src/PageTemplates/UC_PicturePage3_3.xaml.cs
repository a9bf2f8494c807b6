/*
 * Code-behind for a WPF user control page template; the constructor loads its XAML and registers a
 * Loaded handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elrivik.PageTemplates
{
    public partial class UC_PicturePage3_3 : System.Windows.Controls.UserControl
    {
        public UC_PicturePage3_3()
        {
            // Builds the control's content from the XAML before the event subscription below.
            InitializeComponent();

            // Loaded can be raised more than once if the control is removed and added again.
            this.Loaded += new RoutedEventHandler(UC_PicturePage3_3_Loaded);
        }


        private void UC_PicturePage3_3_Loaded(object sender, RoutedEventArgs e)
        {
        }


    }
}
