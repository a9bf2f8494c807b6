/*
 * A bindable list of the names of the fonts installed on the system, read once when the list is
 * built.
 */
using System.Collections.ObjectModel;

namespace Elrivik.Model
{
    public class FontList : ObservableCollection<string>
    {
        public FontList()
        {
            // Each FontFamily's ToString gives its family name, so the list holds names rather
            // than objects. It does not refresh if fonts are installed later.
            foreach (System.Windows.Media.FontFamily fontfamily in System.Windows.Media.Fonts.SystemFontFamilies)
            {
                this.Add(fontfamily.ToString());
            }
        }
    }
}
