using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_ContentPage_3.xaml
    /// </summary>
    public partial class UC_ContentPage_3 : UserControl
    {
        public UC_ContentPage_3()
        {
            this.InitializeComponent();
        }
    }
}
