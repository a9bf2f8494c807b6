using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_MMPage4.xaml
    /// </summary>
    public partial class UC_MMPage4 : UserControl
    {
        public UC_MMPage4()
        {
            this.InitializeComponent();
        }
    }
}
