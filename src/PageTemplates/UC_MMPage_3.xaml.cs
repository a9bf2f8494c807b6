using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage_3.xaml
    /// </summary>
    public partial class UC_MMPage_3 : UserControl
    {
        public UC_MMPage_3()
        {
            this.InitializeComponent();
        }
    }
}
