using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage_1.xaml
    /// </summary>
    public partial class UC_MMPage_1 : UserControl
    {
        public UC_MMPage_1()
        {
            this.InitializeComponent();
        }
    }
}
