// Stand-in for the Extended WPF Toolkit's Xceed.Wpf.Toolkit.IntegerUpDown (assembly
// WPFToolkit.Extended). A plain WPF TextBox that shows and edits the number as text.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class IntegerUpDown : TextBox
    {
    }
}
