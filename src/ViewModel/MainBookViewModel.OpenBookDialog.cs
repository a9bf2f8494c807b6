/*
 * Lets the user pick a book file and loads it into this view model. After the dialog and the
 * Zastita check, the chosen folder is saved to settings, the window title is set, and the file
 * goes one of two ways: ".mbkx" files go to OpenFileFromEsbx, and any other file is parsed as XML
 * into the existing or a new BookViewModel. Book-level fields are read as stored or through
 * Kripto.Decrypt, depending on the number BookVersion returns. Each Page element then becomes a
 * TemplateBookPage with its images, MM controls, TT files and TT details. Any exception while
 * loading XML shows messages and replaces Book with an empty one.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using Elrivik.Model;
using Elrivik.PageTemplates;
using MbmApi;
using Microsoft.Win32;

namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private void OpenBook()
        {
            // The filter comes from the localized resources, so the file types offered depend on
            // that resource text.
            var ofd = new OpenFileDialog();
            ofd.Filter = Resources.Prevod.OFD_Filter_All;
            // Both the null and the empty case are rejected, so the dialog opens at a remembered
            // folder only when one was actually stored.
            if (Properties.Settings.Default.DefaultPackAndGoFolder != string.Empty && Properties.Settings.Default.DefaultPackAndGoFolder != null)
            {
                ofd.InitialDirectory = Properties.Settings.Default.DefaultPackAndGoFolder;
            }
            // ShowDialog returns a nullable bool, and comparing with true treats both false and
            // null as a cancel, which falls to the else branch.
            if (ofd.ShowDialog() == true)
            {
                // When Zastita returns false, the method leaves before anything is changed: no
                // settings, no title, no busy flag.
                if(!Zastita(ofd.FileName))
                {
                    return;
                }

                // The folder is saved before the file is parsed, so it is remembered even if
                // loading fails later.
                Properties.Settings.Default.DefaultPackAndGoFolder = System.IO.Path.GetDirectoryName(ofd.FileName);
                Properties.Settings.Default.Save();

                // IsBusy is cleared again at the end of the XML path and in its catch. On the
                // .mbkx path this method does not clear it.
                IsBusy = true;
                var ext = System.IO.Path.GetExtension(ofd.FileName);
                this.DocumentName = ofd.FileName;
                // The title is set before loading. If loading fails, the catch block replaces it
                // with the default resource title.
                Application.Current.MainWindow.Title = System.IO.Path.GetFileName(ofd.FileName) + " - MyBookMachine";

                // The extension test ignores case, as Windows file names do, so ".MBKX" is a
                // packed book too.
                if (ext.ToLowerInvariant() == ".mbkx")// otvaranje esbx fajla
                {
                    // This branch returns before the try block, so the finally block never runs
                    // for it and IsEsbx stays true.
                    OpenFileFromEsbx(ofd.FileName);
                    IsEsbx = true;
                    return;
                }

                try
                {
                    // An existing Book is reused rather than replaced, so every field below must
                    // be assigned on each load, or it keeps the previous book's value.
                    if (Book == null)
                    {
                        Book = new BookViewModel(System.IO.Path.GetFileName(ofd.FileName) + " - MyBookMachine");
                    }
                    try
                    {
                        // Any exception from clearing the pages is swallowed, and loading
                        // continues on top of whatever pages remain.
                        Book.Pages.Clear();
                    }
                    catch (Exception)
                    {
                    }

                    XDocument xDoc;
                    // With DTDs ignored and no resolver, a DOCTYPE in the file is skipped instead
                    // of being processed, and no external entities are fetched while reading.
                    var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    using (var reader = XmlReader.Create(ofd.FileName, readerSettings))
                    {
                        xDoc = XDocument.Load(reader);
                    }

                    int bookVersion = 0;
                    // The Programversion element is required. If it is absent, the null reference
                    // throws into the outer catch and the open fails.
                    bookVersion = BookVersion(xDoc.Root.Element("Programversion").Value);
                    // The number picks the reading scheme. For example, a result of 2499 reads the
                    // fields below as stored, while 2500 or more sends them through
                    // Kripto.Decrypt.
                    if (bookVersion < 2500)
                    {
                        // CoverPageColor is optional. When present it must be a string that
                        // ColorConverter accepts, because an invalid string throws and aborts the
                        // whole open.
                        if (xDoc.Root.Element("CoverPageColor") != null)
                        {
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString(xDoc.Root.Element("CoverPageColor").Value);
                        }
                        else
                        {
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");
                        }
                        // BookName through BookEndUserId are required elements, and any missing
                        // one aborts the load through the outer catch.
                        Book.BookName = xDoc.Root.Element("BookName").Value;
                        Book.BookId = xDoc.Root.Element("BookId").Value;
                        Book.Description = xDoc.Root.Element("BookDescription").Value;
                        Book.Created = xDoc.Root.Element("BookCreated").Value;
                        Book.DeveloperId = xDoc.Root.Element("BookDeveloperId").Value;
                        Book.EndUserId = xDoc.Root.Element("BookEndUserId").Value;
                        if (xDoc.Root.Element("AuthorName") != null)
                        {
                            Book.AuthorName = xDoc.Root.Element("AuthorName").Value;
                        }
                        else
                        {
                            // The reused Book must not keep the previous book's author.
                            Book.AuthorName = string.Empty;
                        }
                        // Once this block is entered, every element it reads, from DeveloperName
                        // to Reserved7, must exist.
                        if (xDoc.Root.Element("Programversion").Value != null)
                        {
                            Book.Programversion = xDoc.Root.Element("Programversion").Value;
                            Book.DeveloperName = xDoc.Root.Element("DeveloperName").Value;
                            Book.UserName = xDoc.Root.Element("UserName").Value;
                            Book.UserMail = xDoc.Root.Element("UserMail").Value;
                            // The comparison is exact and case-sensitive, so only "True" gives
                            // true. For example, "true" or "TRUE" sets FreeToPlay to false.
                            Book.FreeToPlay = xDoc.Root.Element("FreeToPlay").Value.Equals("True");
                            Book.FreeToEdit = xDoc.Root.Element("FreeToEdit").Value.Equals("True");
                            Book.PlayPassword = xDoc.Root.Element("PlayPassword").Value;
                            Book.EditPassword = xDoc.Root.Element("EditPassword").Value;
                            // The Reserved values are copied as stored in both branches. They
                            // never pass through Kripto.Decrypt.
                            Book.Reserved1 = xDoc.Root.Element("Reserved1").Value;
                            Book.Reserved2 = xDoc.Root.Element("Reserved2").Value;
                            Book.Reserved3 = xDoc.Root.Element("Reserved3").Value;
                            Book.Reserved4 = xDoc.Root.Element("Reserved4").Value;
                            Book.Reserved5 = xDoc.Root.Element("Reserved5").Value;
                            Book.Reserved6 = xDoc.Root.Element("Reserved6").Value;
                            Book.Reserved7 = xDoc.Root.Element("Reserved7").Value;
                        }
                    }
                    else
                    {
                        // The cover color, Programversion, the Reserved fields and Layout are read
                        // as stored in this branch as well. Only the other book fields are passed
                        // through Kripto.Decrypt.
                        if (xDoc.Root.Element("CoverPageColor") != null)
                        {
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString(xDoc.Root.Element("CoverPageColor").Value);
                        }
                        else
                        {
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");
                        }
                        Book.BookName = Kripto.Decrypt(xDoc.Root.Element("BookName").Value);
                        Book.BookId = Kripto.Decrypt(xDoc.Root.Element("BookId").Value);
                        Book.Description = Kripto.Decrypt(xDoc.Root.Element("BookDescription").Value);
                        Book.Created = Kripto.Decrypt(xDoc.Root.Element("BookCreated").Value);
                        Book.DeveloperId = Kripto.Decrypt(xDoc.Root.Element("BookDeveloperId").Value);
                        Book.EndUserId = Kripto.Decrypt(xDoc.Root.Element("BookEndUserId").Value);
                        if (xDoc.Root.Element("AuthorName") != null)
                        {
                            Book.AuthorName = Kripto.Decrypt(xDoc.Root.Element("AuthorName").Value);
                        }
                        else
                        {
                            Book.AuthorName = string.Empty;
                        }
                        if (xDoc.Root.Element("Programversion").Value != null)
                        {
                            Book.Programversion = xDoc.Root.Element("Programversion").Value;
                            Book.DeveloperName = Kripto.Decrypt(xDoc.Root.Element("DeveloperName").Value);
                            Book.UserName = Kripto.Decrypt(xDoc.Root.Element("UserName").Value);
                            Book.UserMail = Kripto.Decrypt(xDoc.Root.Element("UserMail").Value);
                            // The flag is compared after Kripto.Decrypt, so the decrypted text
                            // must be exactly "True" for the flag to be set.
                            Book.FreeToPlay = Kripto.Decrypt(xDoc.Root.Element("FreeToPlay").Value).Equals("True");
                            Book.FreeToEdit = Kripto.Decrypt(xDoc.Root.Element("FreeToEdit").Value).Equals("True");
                            Book.PlayPassword = Kripto.Decrypt(xDoc.Root.Element("PlayPassword").Value);
                            Book.EditPassword = Kripto.Decrypt(xDoc.Root.Element("EditPassword").Value);
                            Book.Reserved1 = xDoc.Root.Element("Reserved1").Value;
                            Book.Reserved2 = xDoc.Root.Element("Reserved2").Value;
                            Book.Reserved3 = xDoc.Root.Element("Reserved3").Value;
                            Book.Reserved4 = xDoc.Root.Element("Reserved4").Value;
                            Book.Reserved5 = xDoc.Root.Element("Reserved5").Value;
                            Book.Reserved6 = xDoc.Root.Element("Reserved6").Value;
                            Book.Reserved7 = xDoc.Root.Element("Reserved7").Value;
                        }
                    }
                    // Layout is optional and falls back to "0". Any exception raised while
                    // assigning it is swallowed, so Layout can never stop a load.
                    try
                    {
                        if (xDoc.Root.Element("Layout") != null)
                        {
                            Book.Layout = xDoc.Root.Element("Layout").Value;
                        }
                        else
                        {
                            Book.Layout = "0";
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Descendants matches Page elements at any depth, in document order, so file
                    // order becomes page order in Book.Pages. ToList takes a snapshot before the
                    // loop starts.
                    var pages = xDoc.Root.Descendants("Page").Select(c => c).ToList();
                    foreach (var el in pages)
                    {
                        TemplateBookPage bookPage = new TemplateBookPage();
                        bookPage.PageName = el.Element("PageName").Value;
                        // PageId must be text that Guid can parse. Malformed text throws and
                        // aborts the whole open.
                        bookPage.PageId = new Guid(el.Element("PageId").Value);
                        bookPage.IsHeaderVisible = el.Element("IsHeaderVisible").Value.Equals("True");
                        bookPage.IsFooterVisible = el.Element("IsFooterVisible").Value.Equals("True");
                        // IsHardPage is optional. When it is absent, the value is left as the new
                        // TemplateBookPage has it.
                        if (el.Element("IsHardPage") != null)
                        {
                            bookPage.IsHardPage = el.Element("IsHardPage").Value.Equals("True");
                        }
                        // A missing PageColor falls back to a fixed white color string. A present
                        // but unparsable one throws.
                        if (el.Element("PageColor") != null)
                        {
                            bookPage.PageColor = (Color)ColorConverter.ConvertFromString(el.Element("PageColor").Value);
                        }
                        else
                        {
                            bookPage.PageColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
                        }

                        // Type, Header, Footer, the Rtf, Text, PdfPath, Video1, Image1 and Image2
                        // elements are all required on every page.
                        bookPage.PageType = el.Element("Type").Value;
                        bookPage.HeaderText = el.Element("Header").Value;
                        bookPage.FooterText = el.Element("Footer").Value;
                        bookPage.Rtf1 = el.Element("Rtf1").Value;
                        bookPage.Rtf2 = el.Element("Rtf2").Value;
                        bookPage.Rtf3 = el.Element("Rtf3").Value;
                        bookPage.Text1 = el.Element("Text1").Value;
                        bookPage.Text2 = el.Element("Text2").Value;
                        bookPage.Text3 = el.Element("Text3").Value;
                        bookPage.PdfPath = el.Element("PdfPath").Value;
                        bookPage.Video1 = el.Element("Video1").Value;
                        if (el.Element("Youtube") != null)
                        {
                            bookPage.Youtube = el.Element("Youtube").Value;
                        }
                        bookPage.Image1 = el.Element("Image1").Value;
                        bookPage.Image2 = el.Element("Image2").Value;
                        // Image3 gates Image3 through Image9 together. If Image3 exists, Image4 to
                        // Image9 must also exist, or the load throws.
                        if (el.Element("Image3") != null)
                        {
                            bookPage.Image3 = el.Element("Image3").Value;
                            bookPage.Image4 = el.Element("Image4").Value;
                            bookPage.Image5 = el.Element("Image5").Value;
                            bookPage.Image6 = el.Element("Image6").Value;
                            bookPage.Image7 = el.Element("Image7").Value;
                            bookPage.Image8 = el.Element("Image8").Value;
                            bookPage.Image9 = el.Element("Image9").Value;
                        }
                        // In the same way, ImageText1 gates all nine image texts.
                        if (el.Element("ImageText1") != null)
                        {
                            bookPage.ImageText1 = el.Element("ImageText1").Value;
                            bookPage.ImageText2 = el.Element("ImageText2").Value;
                            bookPage.ImageText3 = el.Element("ImageText3").Value;
                            bookPage.ImageText4 = el.Element("ImageText4").Value;
                            bookPage.ImageText5 = el.Element("ImageText5").Value;
                            bookPage.ImageText6 = el.Element("ImageText6").Value;
                            bookPage.ImageText7 = el.Element("ImageText7").Value;
                            bookPage.ImageText8 = el.Element("ImageText8").Value;
                            bookPage.ImageText9 = el.Element("ImageText9").Value;
                        }

                        // The stored Action text is matched against each ActionId's string form.
                        // For example, "2" selects the action whose ActionId prints as "2", and no
                        // match leaves SelectedAction null through FirstOrDefault.
                        if (el.Element("MMControl1") != null)
                        {
                            bookPage.MMControl1.SelectedAction = bookPage.MMControl1.ActionTypes.Where(c => c.ActionId.ToString() == el.Element("MMControl1").Element("Action").Value).FirstOrDefault();
                            bookPage.MMControl1.ImagePath = el.Element("MMControl1").Element("ImagePath").Value;
                            bookPage.MMControl1.FileToPlayPath = el.Element("MMControl1").Element("FileToPlay").Value;
                            bookPage.MMControl1.InfoText = el.Element("MMControl1").Element("InfoText").Value;
                            // TaskText gates IsTaskVisible. A control with TaskText must also
                            // carry IsTaskVisible, and that element must read exactly "True" to
                            // show the task.
                            if (el.Element("MMControl1").Element("TaskText") != null)
                            {
                                bookPage.MMControl1.TaskText = el.Element("MMControl1").Element("TaskText").Value;
                                bookPage.MMControl1.IsTaskVisible = el.Element("MMControl1").Element("IsTaskVisible").Value.Equals("True");
                            }
                        }
                        // This is read the same way as MMControl1. Inside the block, Action,
                        // ImagePath, FileToPlay and InfoText are required.
                        if (el.Element("MMControl2") != null)
                        {
                            bookPage.MMControl2.SelectedAction = bookPage.MMControl2.ActionTypes.Where(c => c.ActionId.ToString() == el.Element("MMControl2").Element("Action").Value).FirstOrDefault();
                            bookPage.MMControl2.ImagePath = el.Element("MMControl2").Element("ImagePath").Value;
                            bookPage.MMControl2.FileToPlayPath = el.Element("MMControl2").Element("FileToPlay").Value;
                            bookPage.MMControl2.InfoText = el.Element("MMControl2").Element("InfoText").Value;
                            if (el.Element("MMControl2").Element("TaskText") != null)
                            {
                                bookPage.MMControl2.TaskText = el.Element("MMControl2").Element("TaskText").Value;
                                bookPage.MMControl2.IsTaskVisible = el.Element("MMControl2").Element("IsTaskVisible").Value.Equals("True");
                            }
                        }
                        // This is read the same way as the other two controls. Each of the three
                        // controls is optional on its own.
                        if (el.Element("MMControl3") != null)
                        {
                            bookPage.MMControl3.SelectedAction = bookPage.MMControl3.ActionTypes.Where(c => c.ActionId.ToString() == el.Element("MMControl3").Element("Action").Value).FirstOrDefault();
                            bookPage.MMControl3.ImagePath = el.Element("MMControl3").Element("ImagePath").Value;
                            bookPage.MMControl3.FileToPlayPath = el.Element("MMControl3").Element("FileToPlay").Value;
                            bookPage.MMControl3.InfoText = el.Element("MMControl3").Element("InfoText").Value;
                            if (el.Element("MMControl3").Element("TaskText") != null)
                            {
                                bookPage.MMControl3.TaskText = el.Element("MMControl3").Element("TaskText").Value;
                                bookPage.MMControl3.IsTaskVisible = el.Element("MMControl3").Element("IsTaskVisible").Value.Equals("True");
                            }
                        }
                        // The TTFiles element is required on every page, even when it holds no
                        // TTFile children. Files are appended in document order.
                        var ttFiles = el.Element("TTFiles").Descendants("TTFile").Select(f => f);
                        foreach (var tt in ttFiles)
                        {
                            TTFile ttFile = new TTFile();
                            ttFile.IsInternetLink = tt.Element("IsInternetLink").Value.Equals("True");
                            // OrderNo is kept as text and is not parsed or checked here.
                            ttFile.OrderNo = tt.Element("OrderNo").Value;
                            ttFile.Description = tt.Element("Description").Value;
                            ttFile.CopyrightNotes = tt.Element("CopyrightNotes").Value;
                            ttFile.FilePath = tt.Element("FilePath").Value;
                            ttFile.RelativeFilePath = tt.Element("RelativeFilePath").Value;
                            ttFile.Comment = tt.Element("Comment").Value;
                            bookPage.TTFiles.Add(ttFile);
                        }

                        var ttds = el.Element("TTDetails").Descendants("TTDetail").Select(d => d);
                        foreach (var ttd in ttds)
                        {
                            TTableDetail ttDetail = new TTableDetail();
                            // int.Parse throws on any non-integer text. For example, "5.5" or an
                            // empty Minute raises a FormatException, and the whole book fails to
                            // open.
                            ttDetail.Minute = int.Parse(ttd.Element("Minute").Value);
                            ttDetail.Name = ttd.Element("Name").Value;
                            ttDetail.Comment = ttd.Element("Comment").Value;
                            bookPage.TTDetails.Add(ttDetail);
                        }
                        // A page is added only after all of its parts have parsed. If one throws,
                        // earlier pages are already in Book.Pages, but the catch replaces Book
                        // anyway.
                        this.Book.Pages.Add(bookPage);
                    }

                    // A file with no Page elements makes this index throw, which sends the load to
                    // the catch block. Otherwise the editor's header and footer come from the
                    // first page.
                    HeaderText = Book.Pages[0].HeaderText;
                    FooterText = Book.Pages[0].FooterText;
                    // The flags are cleared only after every assignment above, so a freshly loaded
                    // book starts with no pending changes, whatever the setters did.
                    foreach (TemplateBookPage page in Book.Pages)
                    {
                        page.IsPageDirty = false;
                    }
                    this.IsDirty = false;
                    this.IsBusy = false;

                    // Renumber runs before the selection is made. FirstOrDefault gives null for an
                    // empty list.
                    Renumber();
                    SelectedPage = Book.Pages.FirstOrDefault();
                }
                catch (Exception ex1)
                {
                    // The localized message comes first, then the full exception text, including
                    // the stack trace, in a second box.
                    MessageBox.Show(Resources.Prevod.Message_MBK_NeMoguDaOtvorim);
                    MessageBox.Show(ex1.ToString());
                    // The current header and footer are held across the replacement of Book and
                    // then put back.
                    var headt = HeaderText;
                    var footert = FooterText;
                    Book = new BookViewModel();
                    DocumentName = string.Empty;
                    Application.Current.MainWindow.Title = Resources.Prevod.BookMainWindow_Title;
                    HeaderText = headt;
                    FooterText = footert;
                    IsDirty = false;
                    IsBusy = false;
                }
                finally
                {
                    // The finally block runs after either the try or the catch, so every XML open
                    // ends with IsEsbx false, including a failed one.
                    IsEsbx = false;
                }
            }
            else
            {
                // On a cancelled dialog only IsBusy is touched. The book, the title and the
                // settings stay as they were.
                IsBusy = false;
            }
        }
    }
}
