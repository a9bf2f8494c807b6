using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_CoverPage_2.xaml
    /// </summary>
    public partial class UC_CoverPage_2 : UserControl
    {
        public UC_CoverPage_2()
        {
            this.InitializeComponent();
        }
    }
}
