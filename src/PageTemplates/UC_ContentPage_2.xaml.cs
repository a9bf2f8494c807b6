using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_ContentPage_2.xaml
    /// </summary>
    public partial class UC_ContentPage_2 : UserControl
    {
        public UC_ContentPage_2()
        {
            this.InitializeComponent();
        }
    }
}
