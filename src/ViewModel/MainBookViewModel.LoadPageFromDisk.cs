/*
 * Loads one book page from an XML page file the user picks, and inserts it into the open book.
 * LoadPageFromDiskCommand runs LoadPageFromDisk. That method fills a single TemplateBookPage by
 * reading the same file in several separate passes, then picks a branch from the page's Type text
 * and hands the page to UbaciStranu. UbaciStranu places the page after SelectedPage in Book.Pages
 * and makes it the new selection. LoadPageFromDisk then compares SelectedPage with the new page to
 * decide whether to call Renumber and set IsDirty. The folder of the last chosen file is kept in
 * the DefaultPageFolder setting for the next load, and SavePageToDiskCommand runs SavePageToDisk
 * only while a page is selected.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows.Media;
using System.Windows.Input;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Elrivik.PageTemplates;
using Elrivik.Model;
using Elrivik.Resources;
using Color = System.Windows.Media.Color;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : ViewModelBase
    {
        /// <summary>
        /// The command is created on first access and the same instance is returned afterwards.
        /// Bindings that read the property more than once share one command.
        /// </summary>
        public ICommand LoadPageFromDiskCommand
        {
            get
            {
                if (_loadPageFromDiskCommand == null)
                {
                    // No can-execute delegate is passed, so MvvmLight's RelayCommand reports the
                    // command as always enabled. The load can therefore start while Book is null,
                    // in which case UbaciStranu drops the finished page.
                    _loadPageFromDiskCommand = new RelayCommand(
                        () => LoadPageFromDisk());
                }

                return _loadPageFromDiskCommand;
            }
        }

        /// <summary>
        /// Opens a saved page file chosen by the user and builds a TemplateBookPage from it. The
        /// file is read up to four times: once with a streaming XmlReader for the flat page fields,
        /// twice with XDocument for TTFile and TTDetail entries, and once with XElement for the
        /// MMControl blocks. Only when all of that succeeds and a known page type matches is the
        /// page inserted into the book.
        /// </summary>
        private void LoadPageFromDisk()
        {
            // A new dialog is built on each run, so only the Filter and InitialDirectory set below
            // carry over into it. Multiselect keeps its default of false, so FileName holds the
            // one chosen path used by every read below.
            OpenFileDialog dialog = new OpenFileDialog();
            // The filter string must be in the Description|Pattern form the dialog accepts; a
            // badly formed value makes this assignment throw ArgumentException before the dialog
            // opens.
            dialog.Filter = Prevod.OFD_MBK_Filter;

            // Both a null and an empty setting are skipped, and the dialog then uses its own start
            // folder. A value made only of spaces passes this test and is handed to the dialog
            // unchanged.
            if (Properties.Settings.Default.DefaultPageFolder != string.Empty &&
                Properties.Settings.Default.DefaultPageFolder != null)
            {
                // The stored value is the directory of the file chosen on an earlier run, written
                // after a successful pick further down.
                dialog.InitialDirectory = Properties.Settings.Default.DefaultPageFolder;
            }


            // ShowDialog returns bool?. Comparing to true treats both false and null as a cancel.
            var result = dialog.ShowDialog();

            // On cancel every later step is skipped, including the settings save, so the stored
            // folder changes only when a file is actually chosen.
            if (result == true)
            {
                // The folder is stored and saved before the file is parsed. A file that then fails
                // to load still becomes the start folder for the next dialog.
                Properties.Settings.Default.DefaultPageFolder = Path.GetDirectoryName(dialog.FileName);
                // Save writes the user settings at once. It sits before the try below, so an
                // exception thrown while saving is not caught by any handler in this method.
                Properties.Settings.Default.Save();
                // The outer try covers everything from creating the page to the final Renumber.
                // The two inner handlers guard only the streaming read and the page-type dispatch,
                // so failures in the TTFile, TTDetail and MMControl passes land in the outer
                // catch.
                try
                {
                    // White is set first so that a file with no PageColor element still gives an
                    // opaque white page. A PageColor element found later overwrites it.
                    TemplateBookPage novaStrana = new TemplateBookPage { PageColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF") };
                    // This inner try guards only the streaming XmlReader pass. Any failure in it
                    // returns from the method before the XDocument and XElement passes open the
                    // file again.
                    try
                    {
                        // File.OpenRead throws if the file was removed, renamed or locked after
                        // the dialog closed, and the handler below reports that. The using blocks
                        // close both the reader and the stream before the later passes reopen the
                        // file by name.
                        using (var fileStream = File.OpenRead(dialog.FileName))
                        {
                            XmlReaderSettings settings = new XmlReaderSettings();
                            // Parse lets a file that carries a DOCTYPE load. The default,
                            // Prohibit, would throw on it. With XmlResolver set to null, no
                            // external DTD or entity is fetched during that parse.
                            settings.DtdProcessing = DtdProcessing.Parse;
                            settings.ValidationType = ValidationType.Auto;
                            settings.XmlResolver = null;

                            // IgnoreWhitespace keeps its default of false, so whitespace between
                            // elements arrives as separate nodes and is stepped over by the else
                            // branch one Read() at a time.
                            using (var reader = XmlReader.Create(fileStream, settings))
                            {
                                // MoveToContent lands on the root element. Read() is called only
                                // for nodes the switch does not read, because
                                // ReadElementContentAsString already moves past its element; an
                                // extra Read() would skip an element that follows directly.
                                reader.MoveToContent();
                                // EOF becomes true once the reader moves past the root's end tag.
                                // A malformed file makes Read or ReadElementContentAsString throw
                                // before that point, and the read ends in the handler below
                                // instead.
                                while (!reader.EOF)
                                {
                                    // Attributes are never read. Only element names decide which
                                    // field is set, and text, whitespace, comments and end tags
                                    // all go to the else branch.
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        // Names are matched at any depth and are case-sensitive. A
                                        // nested element with one of these names also sets the
                                        // field, and the last match in document order wins.
                                        switch (reader.Name)
                                        {
                                        // ReadElementContentAsString returns the element's text
                                        // and throws an XmlException when the element has child
                                        // elements, so a Header holding nested markup stops the
                                        // whole load. An empty <Header/> gives an empty string,
                                        // not null.
                                        case "Header":
                                            novaStrana.HeaderText = reader.ReadElementContentAsString();
                                            break;
                                        // FooterText follows the same rules as HeaderText,
                                        // including the empty-string result for an empty element.
                                        case "Footer":
                                            novaStrana.FooterText = reader.ReadElementContentAsString();
                                            break;
                                        case "IsHeaderVisible":
                                            // Equals("True") is an exact, case-sensitive match
                                            // against the text bool.ToString() writes. Any other
                                            // text, such as "true" or "1", gives false.
                                            novaStrana.IsHeaderVisible =
                                                reader.ReadElementContentAsString().Equals("True");
                                            break;
                                        case "IsFooterVisible":
                                            novaStrana.IsFooterVisible =
                                                reader.ReadElementContentAsString().Equals("True");
                                            break;
                                        // IsHardPage uses the same exact "True" test as the two
                                        // visibility flags, so a lowercase "true" leaves the page
                                        // soft.
                                        case "IsHardPage":
                                            novaStrana.IsHardPage =
                                                reader.ReadElementContentAsString().Equals("True");
                                            break;
                                        // The three Rtf fields take the element text exactly as it
                                        // comes. Nothing here parses or checks it as RTF, so
                                        // invalid content only shows up when the page later uses
                                        // it.
                                        case "Rtf1":
                                            novaStrana.Rtf1 = reader.ReadElementContentAsString();
                                            break;
                                        case "Rtf2":
                                            novaStrana.Rtf2 = reader.ReadElementContentAsString();
                                            break;
                                        case "Rtf3":
                                            novaStrana.Rtf3 = reader.ReadElementContentAsString();
                                            break;
                                        // The Text fields are plain strings; an element that is
                                        // missing from the file leaves the field at the value the
                                        // new TemplateBookPage already had.
                                        case "Text1":
                                            novaStrana.Text1 = reader.ReadElementContentAsString();
                                            break;
                                        case "Text2":
                                            novaStrana.Text2 = reader.ReadElementContentAsString();
                                            break;
                                        case "Text3":
                                            novaStrana.Text3 = reader.ReadElementContentAsString();
                                            break;
                                        // PdfPath is only stored here. Whether it points to an
                                        // existing file is checked later, and only in the PDF1
                                        // branch.
                                        case "PdfPath":
                                            novaStrana.PdfPath = reader.ReadElementContentAsString();
                                            break;
                                        // Video and YouTube values are stored as text with no
                                        // check that the file or link exists.
                                        case "Video1":
                                            novaStrana.Video1 = reader.ReadElementContentAsString();
                                            break;
                                        case "Youtube":
                                            novaStrana.Youtube = reader.ReadElementContentAsString();
                                            break;
                                        // Image and ImageText values come in numbered pairs from 1
                                        // to 9. Each element sets only its own field, so a file
                                        // with Image1 but no ImageText1 leaves ImageText1 at its
                                        // initial value.
                                        case "Image1":
                                            novaStrana.Image1 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText1":
                                            novaStrana.ImageText1 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image2":
                                            novaStrana.Image2 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText2":
                                            novaStrana.ImageText2 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image3":
                                            novaStrana.Image3 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText3":
                                            novaStrana.ImageText3 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image4":
                                            novaStrana.Image4 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText4":
                                            novaStrana.ImageText4 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image5":
                                            novaStrana.Image5 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText5":
                                            novaStrana.ImageText5 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image6":
                                            novaStrana.Image6 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText6":
                                            novaStrana.ImageText6 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image7":
                                            novaStrana.Image7 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText7":
                                            novaStrana.ImageText7 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image8":
                                            novaStrana.Image8 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText8":
                                            novaStrana.ImageText8 = reader.ReadElementContentAsString();
                                            break;
                                        case "Image9":
                                            novaStrana.Image9 = reader.ReadElementContentAsString();
                                            break;
                                        case "ImageText9":
                                            novaStrana.ImageText9 = reader.ReadElementContentAsString();
                                            break;
                                        // Type sets PageType, and PageType alone chooses the
                                        // dispatch branch further down. Because names match at any
                                        // depth, a Type element nested inside some other block
                                        // would also overwrite it, with the last one in the file
                                        // winning.
                                        case "Type":
                                            novaStrana.PageType = reader.ReadElementContentAsString();
                                            break;
                                        // Text such as "#FF336699", "#336699" (alpha then becomes
                                        // FF) or a named color like "Red" is accepted. The parsed
                                        // color replaces the white set when the page was created.
                                        case "PageColor":
                                            // ConvertFromString throws on text it cannot parse.
                                            // The handler below then stops the read, and the
                                            // page is not inserted.
                                            novaStrana.PageColor =
                                                (Color)
                                                    ColorConverter.ConvertFromString(
                                                        reader.ReadElementContentAsString());
                                            break;
                                        // An unlisted element, such as the root or a container
                                        // like TTFile or MMControl1, takes a single Read() step.
                                        // That step moves into its children, so matching names
                                        // inside it are still found.
                                        default:
                                            reader.Read();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Non-element nodes are stepped over one at a time, which
                                        // lets the loop reach the next element start.
                                        reader.Read();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A page that could not be read in full is not inserted.
                        MessageBox.Show(Prevod.Greska_NeMoguDaOtvorimFajl);
                        // ex.ToString() shows the exception type, message and stack trace in a
                        // second box, after the message from Prevod.
                        MessageBox.Show(ex.ToString());
                        // Returning here skips the TTFile, TTDetail and MMControl passes and the
                        // dispatch. The page object is simply dropped.
                        return;
                    }


                    //load TTFiles
                    var ttFiles =
                        XDocument.Load(dialog.FileName)
                            .Descendants("TTFile")
                            .Select(c => new TTFile
                            {
                                IsInternetLink = c.Element("IsInternetLink").Value.Equals("True"),
                                OrderNo = c.Element("OrderNo").Value,
                                Description = c.Element("Description").Value,
                                CopyrightNotes = c.Element("CopyrightNotes").Value,
                                FilePath = c.Element("FilePath").Value,
                                RelativeFilePath = c.Element("RelativeFilePath").Value,
                                Comment = c.Element("Comment").Value
                            });
                    // The Select is deferred, so a TTFile entry missing any of the seven child
                    // elements throws a NullReferenceException here, inside the loop. Entries
                    // before it are already added, and the outer handler then skips inserting the
                    // page. OrderNo is kept as text, not parsed.
                    foreach (var item in ttFiles)
                    {
                            // Descendants searches the whole tree, so TTFile entries at any
                            // nesting level are added in document order. This XDocument.Load
                            // parses the file from disk again and does not use the XmlReader
                            // settings from the first pass.
                            novaStrana.TTFiles.Add(item);
                    }

                    //load TT Details
                    var tableDetails =
                        XDocument.Load(dialog.FileName)
                            .Descendants("TTDetail")
                            .Select(c => new TTableDetail
                            {
                                Minute = int.Parse(c.Element("Minute").Value),
                                Name = c.Element("Name").Value,
                                Comment = c.Element("Comment").Value
                            });
                    // int.Parse on Minute throws for empty, non-numeric or out-of-range text, for
                    // example "12.5" or "99999999999". That also ends in the outer handler with no
                    // page inserted.
                    foreach (var detail in tableDetails)
                    {
                            // Entries are added in document order and not sorted. For example, two
                            // TTDetail blocks with Minute "12" and then "5" give TTDetails the
                            // order 12, 5.
                            novaStrana.TTDetails.Add(detail);
                    }

                    // XElement.Load returns the root element, so doc.Element only looks at direct
                    // children of the root. An MMControl block nested deeper is ignored.
                    XElement doc = XElement.Load(dialog.FileName);
                    // The three MMControl blocks are handled the same way. The page's own
                    // MMControl1 to MMControl3 objects are filled in place, so a block missing
                    // from the file leaves that control as the new TemplateBookPage set it up.
                    if (doc.Element("MMControl1") != null)
                    {
                        // Action is compared as text against ActionId.ToString(). When no action
                        // type matches, SelectedAction becomes null. Action, ImagePath, FileToPlay
                        // and InfoText must all be present, or .Value throws.
                        novaStrana.MMControl1.SelectedAction =
                            novaStrana.MMControl1.ActionTypes.Where(
                                c => c.ActionId.ToString() == doc.Element("MMControl1").Element("Action").Value)
                                .FirstOrDefault();
                        // ImagePath, FileToPlayPath and InfoText take the raw element text. An
                        // element that is present but empty sets an empty string.
                        novaStrana.MMControl1.ImagePath = doc.Element("MMControl1").Element("ImagePath").Value;
                        novaStrana.MMControl1.FileToPlayPath = doc.Element("MMControl1").Element("FileToPlay").Value;
                        novaStrana.MMControl1.InfoText = doc.Element("MMControl1").Element("InfoText").Value;
                        // TaskText is optional. When it is present, IsTaskVisible must also be
                        // present, or .Value throws.
                        if (doc.Element("MMControl1").Element("TaskText") != null)
                        {
                            // When TaskText is absent, both TaskText and IsTaskVisible keep the
                            // values the control already holds.
                            novaStrana.MMControl1.TaskText = doc.Element("MMControl1").Element("TaskText").Value;
                            novaStrana.MMControl1.IsTaskVisible =
                                doc.Element("MMControl1").Element("IsTaskVisible").Value.Equals("True");
                        }
                    }
                    // If this block throws, MMControl1 has already been filled. The page is still
                    // not inserted, because the outer handler takes over before the dispatch.
                    if (doc.Element("MMControl2") != null)
                    {
                        // For example, if an ActionId prints as "3", an Action element holding "3"
                        // selects it, while " 3" with a leading space does not, because the
                        // comparison is an exact string match.
                        novaStrana.MMControl2.SelectedAction =
                            novaStrana.MMControl2.ActionTypes.Where(
                                c => c.ActionId.ToString() == doc.Element("MMControl2").Element("Action").Value)
                                .FirstOrDefault();
                        novaStrana.MMControl2.ImagePath = doc.Element("MMControl2").Element("ImagePath").Value;
                        novaStrana.MMControl2.FileToPlayPath = doc.Element("MMControl2").Element("FileToPlay").Value;
                        novaStrana.MMControl2.InfoText = doc.Element("MMControl2").Element("InfoText").Value;
                        if (doc.Element("MMControl2").Element("TaskText") != null)
                        {
                            novaStrana.MMControl2.TaskText = doc.Element("MMControl2").Element("TaskText").Value;
                            novaStrana.MMControl2.IsTaskVisible =
                                doc.Element("MMControl2").Element("IsTaskVisible").Value.Equals("True");
                        }
                    }
                    // MMControl3 is the last block read, so a fourth block in the file has no
                    // effect.
                    if (doc.Element("MMControl3") != null)
                    {
                        novaStrana.MMControl3.SelectedAction =
                            novaStrana.MMControl3.ActionTypes.Where(
                                c => c.ActionId.ToString() == doc.Element("MMControl3").Element("Action").Value)
                                .FirstOrDefault();
                        novaStrana.MMControl3.ImagePath = doc.Element("MMControl3").Element("ImagePath").Value;
                        novaStrana.MMControl3.FileToPlayPath = doc.Element("MMControl3").Element("FileToPlay").Value;
                        novaStrana.MMControl3.InfoText = doc.Element("MMControl3").Element("InfoText").Value;
                        if (doc.Element("MMControl3").Element("TaskText") != null)
                        {
                            novaStrana.MMControl3.TaskText = doc.Element("MMControl3").Element("TaskText").Value;
                            novaStrana.MMControl3.IsTaskVisible =
                                doc.Element("MMControl3").Element("IsTaskVisible").Value.Equals("True");
                        }
                    }
                    

                    // Each branch tests a different literal, so at most one runs even without
                    // else. A PageType missing from this list, or a file with no Type element,
                    // inserts nothing, and then the book is left as it was.
                    try
                    {
                        // == on strings is ordinal and case-sensitive, so "cover1" or "COVER1 "
                        // with a trailing space matches no branch and nothing is inserted.
                        if (novaStrana.PageType == "COVER1")
                        {
                            // The control created in each branch is a local that is never stored.
                            // Only novaStrana goes into the book. DataContext is assigned only in
                            // the COVER1, COVER2, CONTENT1 and CONTENT2 branches.
                            UC_CoverPage_1 novaCoverStrana = new UC_CoverPage_1();
                            novaCoverStrana.DataContext = novaStrana;
                            // PageName comes from the file name without folder or extension. For
                            // example, D:\Pages\Lesson1 plus any extension gives "Lesson1".
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            // PageName is set before UbaciStranu, so the page already carries its
                            // name when it enters Book.Pages and becomes SelectedPage.
                            UbaciStranu(novaStrana);
                        }
                        // COVER2 repeats the COVER1 steps with its own control class, including
                        // the DataContext assignment.
                        if (novaStrana.PageType == "COVER2")
                        {
                            UC_CoverPage_2 novaCoverStrana = new UC_CoverPage_2();
                            novaCoverStrana.DataContext = novaStrana;
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "CONTENT1")
                        {
                            UC_ContentPage_1 novaCoverStrana = new UC_ContentPage_1();
                            novaCoverStrana.DataContext = novaStrana;
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "CONTENT2")
                        {
                            UC_ContentPage_2 novaCoverStrana = new UC_ContentPage_2();
                            novaCoverStrana.DataContext = novaStrana;
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        // From CONTENT3 on, each branch creates its control and passes on only the
                        // page model, with the same PageName and insert steps as the branches
                        // above.
                        if (novaStrana.PageType == "CONTENT3")
                        {
                            UC_ContentPage_3 novaCoverStrana = new UC_ContentPage_3();                           
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "CONTENT6")
                        {
                            UC_ContentPage_6 novaCoverStrana = new UC_ContentPage_6();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "AUTHOR1")
                        {
                            UC_Author_1 novaCoverStrana = new UC_Author_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "TTFILE1")
                        {
                            UC_TTFile_1 novaCoverStrana = new UC_TTFile_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "VIDEO1")
                        {
                            var novaCoverStrana = new UC_Video_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "VIDEO2")
                        {
                            UC_Video_2 novaCoverStrana = new UC_Video_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "VIDEO3")
                        {
                            UC_Video_3 novaCoverStrana = new UC_Video_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "YOUTUBE1")
                        {
                            UC_Youtube_1 novaCoverStrana = new UC_Youtube_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "YOUTUBE2")
                        {
                            UC_Youtube_2 novaCoverStrana = new UC_Youtube_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "YOUTUBE3")
                        {
                            UC_Youtube_3 novaCoverStrana = new UC_Youtube_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "DETAIL1")
                        {
                            UC_Details1 novaCoverStrana = new UC_Details1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        // Names ending in _M are separate literals with their own control classes.
                        // MMPAGE1 and MMPAGE1_M never both match, because == compares the whole
                        // string.
                        if (novaStrana.PageType == "MMPAGE1")
                        {
                            UC_MMPage_1 novaCoverStrana = new UC_MMPage_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE1_M")
                        {
                            UC_MMPage_1_M novaCoverStrana = new UC_MMPage_1_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE2")
                        {
                            UC_MMPage_2 novaCoverStrana = new UC_MMPage_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE2_M")
                        {
                            var novaCoverStrana = new UC_MMPage_2_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE3")
                        {
                            UC_MMPage_3 novaCoverStrana = new UC_MMPage_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE3_M")
                        {
                            UC_MMPage_3_M novaCoverStrana = new UC_MMPage_3_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE4")
                        {
                            // This branch and MMPAGE4_M use control classes named without an
                            // underscore before the number. Only the Type literal has to match
                            // exactly.
                            UC_MMPage4 novaCoverStrana = new UC_MMPage4();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE4_M")
                        {
                            UC_MMPage4_M novaCoverStrana = new UC_MMPage4_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE6")
                        {
                            UC_MMPage_6 novaCoverStrana = new UC_MMPage_6();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE6_M")
                        {
                            UC_MMPage_6_M novaCoverStrana = new UC_MMPage_6_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE7")
                        {
                            
                            UC_MMPage_7 novaCoverStrana = new UC_MMPage_7();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE7_M")
                        {
                            UC_MMPage_7_M novaCoverStrana = new UC_MMPage_7_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE8")
                        {
                            
                            UC_MMPage_8 novaCoverStrana = new UC_MMPage_8();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE8_M")
                        {
                            
                            UC_MMPage_8_M novaCoverStrana = new UC_MMPage_8_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE9")
                        {

                            UC_MMPage_9 novaCoverStrana = new UC_MMPage_9();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "MMPAGE9_M")
                        {

                            UC_MMPage_9_M novaCoverStrana = new UC_MMPage_9_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        // There is no MMPAGE5 branch and no plain MMPAGE10 branch, so those Type
                        // values fall through every test and insert nothing.
                        if (novaStrana.PageType == "MMPAGE10_M")
                        {

                            UC_MMPage_10_M novaCoverStrana = new UC_MMPage_10_M();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PDF1")
                        {
                            // File.Exists returns false for a null, empty or unreachable PdfPath.
                            // A relative path is resolved against the current directory. Either
                            // way the page is still inserted, after the if/else.
                            if (File.Exists(novaStrana.PdfPath))
                            {
                                // This overload is given the stored path and a new, empty
                                // MemoryStream.
                                UC_Pdf_1 novaCoverStrana = new UC_Pdf_1(novaStrana.PdfPath,new MemoryStream());
                                novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            }
                            else
                            {
                                // When the PDF is not found, the parameterless constructor is
                                // used. The stored PdfPath stays on the page unchanged, so a later
                                // load with the file present takes the other branch.
                                UC_Pdf_1 novaCoverStrana = new UC_Pdf_1();
                                novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            }
                            // Because this call sits outside the if/else, the insert happens
                            // whether or not the PDF file exists.
                            UbaciStranu(novaStrana);
                        }
                        // PPT1 gets no file check, unlike PDF1. Its control is built with no
                        // arguments, and the page is inserted at once.
                        if (novaStrana.PageType == "PPT1")
                        {
                            UC_PPT_1 novaCoverStrana = new UC_PPT_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        // WEB1 to WEB6 are six separate literals. Each creates its own control
                        // type and inserts the same page model.
                        if (novaStrana.PageType == "WEB1")
                        {
                            UC_Web_1 novaCoverStrana = new UC_Web_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "WEB2")
                        {
                            UC_Web_2 novaCoverStrana = new UC_Web_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "WEB3")
                        {
                            UC_Web_3 novaCoverStrana = new UC_Web_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "WEB4")
                        {
                            UC_Web_4 novaCoverStrana = new UC_Web_4();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "WEB5")
                        {
                            UC_Web_5 novaCoverStrana = new UC_Web_5();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "WEB6")
                        {
                            UC_Web_6 novaCoverStrana = new UC_Web_6();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        // Each PIC literal maps to the UC_PicturePage class with the same digits,
                        // for example PIC2_3 to UC_PicturePage2_3.
                        if (novaStrana.PageType == "PIC1_1")
                        {
                            UC_PicturePage1_1 novaCoverStrana = new UC_PicturePage1_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC1_2")
                        {
                            UC_PicturePage1_2 novaCoverStrana = new UC_PicturePage1_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC1_3")
                        {
                            UC_PicturePage1_3 novaCoverStrana = new UC_PicturePage1_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC2_1")
                        {
                            UC_PicturePage2_1 novaCoverStrana = new UC_PicturePage2_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC2_2")
                        {
                            UC_PicturePage2_2 novaCoverStrana = new UC_PicturePage2_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC2_3")
                        {
                            UC_PicturePage2_3 novaCoverStrana = new UC_PicturePage2_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC3_1")
                        {
                            UC_PicturePage3_1 novaCoverStrana = new UC_PicturePage3_1();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC3_2")
                        {
                            UC_PicturePage3_2 novaCoverStrana = new UC_PicturePage3_2();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        if (novaStrana.PageType == "PIC3_3")
                        {
                            UC_PicturePage3_3 novaCoverStrana = new UC_PicturePage3_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                        // PIC3_3_3 is a different literal from PIC3_3. Since == compares whole
                        // strings, a file typed PIC3_3 never reaches this branch.
                        if (novaStrana.PageType == "PIC3_3_3")
                        {
                            UC_PicturePage3_3_3 novaCoverStrana = new UC_PicturePage3_3_3();
                            novaStrana.PageName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            UbaciStranu(novaStrana);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception text is shown here. Execution falls through to
                        // the check below even if a control constructor threw.
                        MessageBox.Show(ex.ToString());
                    }
                    // Renumber and IsDirty run only when the TTFile, TTDetail and MMControl loads
                    // above did not throw. A failure there goes straight to the outer handler.
                    // UbaciStranu selects the page it inserts, so the book is renumbered and
                    // marked changed only when a page was actually inserted.
                    if (SelectedPage == novaStrana)
                    {
                        // Renumber takes no arguments and runs after the insert, so it sees
                        // Book.Pages with the new page already in place. It is called once for
                        // each page loaded.
                        Renumber();
                        IsDirty = true;
                    }
                }
                catch (Exception ex)
                {
                    // This catches failures from the TTFile, TTDetail and MMControl loads, and
                    // from the XDocument/XElement file reads. No page is inserted on this path.
                    MessageBox.Show(Prevod.Greska_NeMoguDaOtvorimFajl);
                    // As in the inner handler, two boxes appear. The method then ends, and the
                    // partly filled page is dropped because it was never inserted.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Inserts the page directly after the selected page, or appends it when nothing is
        /// selected. When Book is null, the page is dropped without notice.
        /// </summary>
        private void UbaciStranu(TemplateBookPage strana)
        {
            // With Book null nothing is inserted and SelectedPage is not changed. The caller's
            // SelectedPage check is then false, so Renumber and IsDirty are skipped too.
            if (
                Book != null)
            {
                if (
                    SelectedPage != null)
                {
                    // If SelectedPage is at index 2, the new page goes to index 3. If SelectedPage
                    // is not in Book.Pages, IndexOf gives -1 and the page goes to index 0.
                    Book.Pages.Insert(Book.Pages.IndexOf(SelectedPage) + 1, strana);

                }
                else
                {
                    // The page is appended when nothing is selected, for example in an empty book,
                    // and so becomes the last page.
                    Book.Pages.Add(strana);
                }
                // The new page becomes the selection, so the next loaded page is placed after this
                // one and keeps the load order.
                SelectedPage = strana;
            }
        }

        /// <summary>
        /// Like LoadPageFromDiskCommand, this command is created on first read and cached in
        /// _savePageToDiskCommand.
        /// </summary>
        public ICommand SavePageToDiskCommand
        {
            get
            {
                if (_savePageToDiskCommand == null)
                {
                    // The second lambda is the can-execute check. Saving is unavailable while no
                    // page is selected.
                    _savePageToDiskCommand = new RelayCommand(
                        () => SavePageToDisk(),
                        () => SelectedPage != null);
                }
                // The CommandWpf RelayCommand ties its can-execute to WPF's CommandManager
                // requery, so bound controls re-check SelectedPage != null on those requery events
                // without an explicit RaiseCanExecuteChanged call.
                return _savePageToDiskCommand;
            }
        }
    }
}
