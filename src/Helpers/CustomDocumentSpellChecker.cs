using System;
using System.Globalization;
using System.IO;
using System.Windows;
using Telerik.Windows.Documents.Proofing;

namespace Elrivik.Helpers
{
    /// <summary>
    /// The one German spell checker that every rich-text box shares. It is made on first use and
    /// holds the de-DE dictionary shipped as the resource de-DE.tdf, loaded as PrintWindow loads it.
    /// </summary>
    public class CustomDocumentSpellChecker : DocumentSpellChecker
    {
        private static CustomDocumentSpellChecker instance;

        private CustomDocumentSpellChecker()
        {
            Stream dictionaryStream = Application.GetResourceStream(new Uri("/Elrivik;component/de-DE.tdf", UriKind.RelativeOrAbsolute)).Stream;
            RadDictionary dictionary = new RadDictionary();
            dictionary.Load(dictionaryStream);

            this.AddDictionary(dictionary, new CultureInfo("de-DE"));
            this.SpellCheckingCulture = new CultureInfo("de-DE");
        }

        public static CustomDocumentSpellChecker Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CustomDocumentSpellChecker();
                }

                return instance;
            }
        }
    }
}
