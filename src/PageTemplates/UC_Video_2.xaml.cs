using System.Windows;
using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Video_2.xaml
    /// </summary>
    public partial class UC_Video_2 : UserControl
    {

        /// <summary>
        /// Builds the page: video, image viewer and Rtf1 text in rows of equal height.
        /// </summary>
        public UC_Video_2()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(UC_Video_2_Loaded);
        }

        private void UC_Video_2_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
