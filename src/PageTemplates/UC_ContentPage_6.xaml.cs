using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_ContentPage_6.xaml
    /// </summary>
    public partial class UC_ContentPage_6 : UserControl
    {
        public UC_ContentPage_6()
        {
            this.InitializeComponent();
        }
    }
}
