/*
 * Code-behind for a WPF user control page template, with all visual structure supplied by its XAML
 * file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elrivik.PageTemplates
{
    public partial class UC_PicturePage3_2 : System.Windows.Controls.UserControl
    {
        public UC_PicturePage3_2()
        {
            // Instantiates the XAML content; named fields stay null until this call returns.
            InitializeComponent();

            // Subscribing here means the handler sees the control fully laid out, possibly several
            // times.
            this.Loaded += new RoutedEventHandler(UC_PicturePage3_2_Loaded);
        }


        private void UC_PicturePage3_2_Loaded(object sender, RoutedEventArgs e)
        {
        }


    }
}
