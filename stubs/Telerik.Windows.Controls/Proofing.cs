// Stand-in for Telerik UI for WPF: spell checking. A DocumentSpellChecker holds only its checking
// culture: the word lists it is given are dropped (RadDictionary.Load reads nothing), and the
// rich-text box underlines nothing with it.
using System.Globalization;
using System.IO;

namespace Telerik.Windows.Documents.Proofing
{
    public interface ISpellChecker
    {
        CultureInfo SpellCheckingCulture { get; set; }
    }

    public class DocumentSpellChecker : ISpellChecker
    {
        public CultureInfo SpellCheckingCulture { get; set; }

        public void AddDictionary(RadDictionary dictionary, CultureInfo culture)
        {
        }
    }

    public class RadDictionary
    {
        public void Load(Stream stream)
        {
        }
    }
}
