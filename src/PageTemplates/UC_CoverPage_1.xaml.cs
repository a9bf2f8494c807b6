using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_CoverPage_1.xaml
    /// </summary>
    public partial class UC_CoverPage_1 : UserControl
    {
        public UC_CoverPage_1()
        {
            this.InitializeComponent();
        }
    }
}
