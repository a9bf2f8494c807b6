// Stand-in for Telerik UI for WPF: spell checking. A DocumentSpellChecker holds the word lists
// (RadDictionary, loaded from a stream with one word per line) it is given for each culture and its
// checking culture; the rich-text box does not underline anything with it.
using System.Collections.Generic;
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
        private readonly Dictionary<CultureInfo, RadDictionary> dictionaries = new Dictionary<CultureInfo, RadDictionary>();

        public CultureInfo SpellCheckingCulture { get; set; }

        public void AddDictionary(RadDictionary dictionary, CultureInfo culture)
        {
            this.dictionaries[culture] = dictionary;
        }
    }

    public class RadDictionary
    {
        private readonly HashSet<string> words = new HashSet<string>();

        public void Load(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0)
                    {
                        this.words.Add(line.Trim());
                    }
                }
            }
        }
    }
}
