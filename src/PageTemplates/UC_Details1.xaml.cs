using System.Windows.Controls;

namespace Elrivik.PageTemplates
{
    /// <summary>
    /// Interaction logic for UC_Details1.xaml
    /// </summary>
    public partial class UC_Details1 : UserControl
    {
        public UC_Details1()
        {
            this.InitializeComponent();
        }
    }
}
