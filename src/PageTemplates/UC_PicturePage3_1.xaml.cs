/*
 * Code-behind for a WPF user control page template; the constructor loads its XAML and hooks the
 * Loaded event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elrivik.PageTemplates
{
    public partial class UC_PicturePage3_1 : System.Windows.Controls.UserControl
    {
        public UC_PicturePage3_1()
        {
            // Creates the elements declared in the XAML before anything else in the constructor
            // runs.
            InitializeComponent();

            // Loaded is raised once the control is laid out, and again after each reattachment.
            this.Loaded += new RoutedEventHandler(UC_PicturePage3_1_Loaded);
        }


        private void UC_PicturePage3_1_Loaded(object sender, RoutedEventArgs e)
        {
        }


    }
}
