using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Author_1.xaml
    /// </summary>
    public partial class UC_Author_1 : UserControl
    {
        public UC_Author_1()
        {
            this.InitializeComponent();
        }
    }
}
