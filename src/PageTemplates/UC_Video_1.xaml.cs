using System.Windows;
using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Video_1.xaml
    /// </summary>
    public partial class UC_Video_1 : UserControl
    {
        /// <summary>
        /// Builds the page: the Rtf1 text above a VideoControl1. The Loaded handler does
        /// nothing.
        /// </summary>
        public UC_Video_1()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(UC_Video_1_Loaded);
        }

        private void UC_Video_1_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
