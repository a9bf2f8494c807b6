using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_ContentPage_1.xaml
    /// </summary>
    public partial class UC_ContentPage_1 : UserControl
    {
        public UC_ContentPage_1()
        {
            this.InitializeComponent();
        }
    }
}
