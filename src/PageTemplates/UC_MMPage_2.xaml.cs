using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage_2.xaml
    /// </summary>
    public partial class UC_MMPage_2 : UserControl
    {
        public UC_MMPage_2()
        {
            this.InitializeComponent();
        }
    }
}
