/*
 * Hosts a rich text editor with a German spell-check dictionary and saves its document as a
 * lecture file. Both constructors load the dictionary first, and the second one also shows a
 * document passed in by the caller. Saving asks for a .mbkp path, lays the document out with fixed
 * page margins, and exports it as XAML. The XAML is then written inside an XML Page element whose
 * other fields are fixed defaults or empty.
 */
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.Proofing;
using System.Windows;
using Elrivik.Resources;
using System;
using Telerik.Windows.Controls;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Controls;
using Telerik.Windows.Documents.Layout;
using Microsoft.Win32;
using Telerik.Windows.Documents.FormatProviders.Xaml;
using Telerik.Windows.Documents;


namespace Elrivik.View
{
    /// <summary>
    /// Interaction logic for PrintWindow.xaml
    /// </summary>
    public partial class PrintWindow : Window
    {
        public PrintWindow()
        {            
            InitializeComponent();            
            LoadDictionary();
        }

        public PrintWindow(RadDocument document)
        {
            InitializeComponent();
            LoadDictionary();
            // The passed document replaces the editor's own; the dictionary was already attached
            // to the spell checker by LoadDictionary.
            this.radRichTextBox.Document = document;
            
        }

        private void LoadDictionary()
        {
            // Reads the de-DE dictionary embedded as a component resource; the stream is disposed
            // once RadDictionary has loaded it.
            Stream dictionaryStream = App.GetResourceStream(new Uri("/Elrivik;component/de-DE.tdf", UriKind.RelativeOrAbsolute)).Stream;
            RadDictionary dictionary = new RadDictionary();
            dictionary.Load(dictionaryStream);
            dictionaryStream.Dispose();

            ((DocumentSpellChecker)radRichTextBox.SpellChecker).AddDictionary(dictionary, new System.Globalization.CultureInfo("de-DE"));
            // The cast to DocumentSpellChecker above gives access to AddDictionary. Setting the
            // checking culture to the same de-DE culture makes checking use the dictionary just
            // added.
            radRichTextBox.SpellChecker.SpellCheckingCulture = new System.Globalization.CultureInfo("de-DE");

        }
        
        private void btnSaveAsLecture_Click(object sender, RoutedEventArgs e)
        {
            SavePageToDisk();
            // This runs after SavePageToDisk returns, whether the file was written or the save
            // dialog was cancelled, so the editor ends in FlowNoWrap layout either way. After a
            // written file it replaces the Flow mode that the save set.
            radRichTextBox.Document.LayoutMode = DocumentLayoutMode.FlowNoWrap;
        }

        private void RadRichTextBoxRibbonUI_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {

        }
        private void SavePageToDisk()
        {
            SaveFileDialog SFD = new SaveFileDialog();
            // DefaultExt adds .mbkp when the user types a name without an extension.
            SFD.DefaultExt = ".mbkp";
            SFD.Title = "Erstellt Lektionsdatei (.mbkp)";
            SFD.Filter = "Lektions-Dateien (.mbkp)|*.mbkp";
            // A stored folder becomes the start folder only when it is neither null nor empty;
            // after a confirmed choice the chosen file's folder is saved back to user settings.
            if (Elrivik.Properties.Settings.Default.DefaultPageFolder != string.Empty && Elrivik.Properties.Settings.Default.DefaultPageFolder != null)
            {
                SFD.InitialDirectory = Elrivik.Properties.Settings.Default.DefaultPageFolder;
            }
            if (SFD.ShowDialog() == true)
            {
                Elrivik.Properties.Settings.Default.DefaultPageFolder = System.IO.Path.GetDirectoryName(SFD.FileName);
                Elrivik.Properties.Settings.Default.Save();

                

                RadDocument document = this.radRichTextBox.Document;
                // The document is measured and arranged at its default size under FlowNoWrap, with
                // margins of 40 left and right and 30 top and bottom, and is then switched to Flow
                // before export. The margins stay set on the document afterwards.
                document.LayoutMode = DocumentLayoutMode.FlowNoWrap;
                document.SectionDefaultPageMargin = new Padding(40, 30, 40, 30);
                document.MeasureAndArrangeInDefaultSize();
                document.LayoutMode = DocumentLayoutMode.Flow;

                XamlFormatProvider xfp = new XamlFormatProvider();
                // XmlWriter escapes the XAML markup as the text of Rtf1.
                string xaml = xfp.Export(document);


                // The output is indented with four spaces and encoded as UTF-8, and the file is
                // closed when the writer is disposed at the end of the using block.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("    ");
                settings.CloseOutput = true;
                settings.Encoding = Encoding.UTF8;

                using (XmlWriter writer = XmlWriter.Create(SFD.FileName, settings))
                {
                    // Page is the root element. Its children up to Image9 are simple elements
                    // holding fixed text, the empty Guid as PageId, the exported XAML in Rtf1, and
                    // empty strings elsewhere.
                    writer.WriteStartElement("Page");

                    writer.WriteElementString("PageName", "Generated with MytextMachine");
                    writer.WriteElementString("PageId", Guid.Empty.ToString());
                    writer.WriteElementString("IsHeaderVisible", "True");
                    writer.WriteElementString("IsFooterVisible", "True");
                    writer.WriteElementString("IsHardPage", "False");
                    writer.WriteElementString("Type","CONTENT1");

                    writer.WriteElementString("Header", string.Empty);
                    writer.WriteElementString("Footer", string.Empty);
                    writer.WriteElementString("Rtf1", xaml);
                    writer.WriteElementString("Rtf2", string.Empty);
                    writer.WriteElementString("Rtf3", string.Empty);
                    writer.WriteElementString("Text1", string.Empty);
                    writer.WriteElementString("Text2", string.Empty);
                    writer.WriteElementString("Text3", string.Empty);
                    writer.WriteElementString("PdfPath", string.Empty);
                    writer.WriteElementString("Youtube", string.Empty);
                    writer.WriteElementString("Video1", string.Empty);
                    writer.WriteElementString("Image1",  string.Empty);
                    writer.WriteElementString("Image2", string.Empty);
                    writer.WriteElementString("Image3", string.Empty);
                    writer.WriteElementString("Image4", string.Empty);
                    writer.WriteElementString("Image5", string.Empty);
                    writer.WriteElementString("Image6", string.Empty);
                    writer.WriteElementString("Image7", string.Empty);
                    writer.WriteElementString("Image8", string.Empty);
                    writer.WriteElementString("Image9", string.Empty);

                    // Three MMControl blocks follow with identical content: Action 0 and empty
                    // ImagePath, FileToPlay, InfoText, TaskText and IsTaskVisible.
                    writer.WriteStartElement("MMControl1");

                    writer.WriteElementString("Action", "0");
                    writer.WriteElementString("ImagePath", string.Empty);
                    writer.WriteElementString("FileToPlay", string.Empty);
                    writer.WriteElementString("InfoText", string.Empty);
                    writer.WriteElementString("TaskText", string.Empty);
                    writer.WriteElementString("IsTaskVisible", string.Empty);

                    writer.WriteEndElement();

                    writer.WriteStartElement("MMControl2");

                    writer.WriteElementString("Action", "0");
                    writer.WriteElementString("ImagePath", string.Empty);
                    writer.WriteElementString("FileToPlay", string.Empty);
                    writer.WriteElementString("InfoText", string.Empty);
                    writer.WriteElementString("TaskText", string.Empty);
                    writer.WriteElementString("IsTaskVisible", string.Empty);

                    writer.WriteEndElement();

                    writer.WriteStartElement("MMControl3");

                    writer.WriteElementString("Action", "0");
                    writer.WriteElementString("ImagePath", string.Empty);
                    writer.WriteElementString("FileToPlay", string.Empty);
                    writer.WriteElementString("InfoText", string.Empty);
                    writer.WriteElementString("TaskText", string.Empty);
                    writer.WriteElementString("IsTaskVisible", string.Empty);

                    writer.WriteEndElement();
                    // TTFiles and TTDetails are written as empty elements.
                    writer.WriteStartElement("TTFiles");


                    writer.WriteEndElement();
                    writer.WriteStartElement("TTDetails");


                    writer.WriteEndElement();
                    

                    // This last WriteEndElement closes the Page root; each earlier one closes the
                    // MMControl, TTFiles or TTDetails element opened just before it.
                    writer.WriteEndElement();

                    writer.Flush();

                }

                
            }



        }
    }
}
