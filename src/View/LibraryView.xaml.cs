using System.Windows.Controls;

namespace Elrivik.View
{
    /// <summary>
    /// The library catalogue: registers, the libraries of the selected register and the books of
    /// the selected library, over the Bibliothek view model its XAML creates.
    /// </summary>
    public partial class LibraryView : UserControl
    {
        public LibraryView()
        {
            InitializeComponent();
        }
    }
}
