/*
 * Loads a book from an esbx XML file into the view model's Book and replaces its pages with those
 * read from the file. OpenBookEsbx parses the document once, then reads the book-level fields.
 * Files whose Programversion is below 2500 take those fields as plain text; newer files pass most
 * of them through MbmApi.Kripto.Decrypt first. It then builds one TemplateBookPage per Page
 * element, including its multimedia controls, TTFile entries and TTDetail entries. Every stored
 * media path goes through CombineWithinFolder, which keeps it inside the unzipped folder. Any
 * exception, from a missing required element to a path outside that folder, lands in one catch
 * that reports the error and resets the view model to an empty book.
 */
namespace Elrivik.ViewModel
{
    using System.Linq;
    using System;
    using System.Windows;
    using System.ComponentModel;
    using Elrivik.Resources;
    using Elrivik.PageTemplates;
    using System.IO;
    using System.Xml;
    using Microsoft.Win32;
    using Elrivik;
    using Elrivik.Model;
    using System.Xml.Linq;
    using System.Windows.Media;

    public partial class MainBookViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        #region Methods

        /// <summary>
        /// Opens the book esbx.
        /// </summary>
        /// <param name="esbxfile">The esbxfile.</param>
        /// <param name="unzippath">The unzippath.</param>
        private void OpenBookEsbx(string esbxfile, string unzippath)
        {
            // Any exception in the load, including NullReferenceException from a required element
            // that is absent, ends up in the single catch at the bottom. That catch throws away
            // whatever was partly loaded.
            try
            {
               
                // An existing Book object is reused, so every field read below must overwrite the
                // previous book's value. A new Book is titled from the file name only, for example
                // "story.esbx - MyBookMachine".
                if (Book ==null)
                {
                    Book = new BookViewModel(System.IO.Path.GetFileName(esbxfile) + " - MyBookMachine");
                }
                try
                {
                    // Pages are emptied before loading so the new file's pages do not mix with the
                    // old ones. A failure to clear is ignored and loading goes on.
                    Book.Pages.Clear();
                }
                catch (Exception)
                {
                    //no pages
                }
                XDocument doc;
                // DTD processing is prohibited and no resolver is set, so a file that contains a
                // DTD makes XmlReader throw and goes to the outer catch. Whitespace-only text
                // nodes are dropped while reading.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
                using (XmlReader reader = XmlReader.Create(esbxfile, readerSettings))
                {
                    doc = XDocument.Load(reader);
                }
                
                int programversion = 0;
                // BookVersion turns the stored Programversion text into an int. Files without a
                // Programversion element fail here, before any book field is set.
                programversion = BookVersion(doc.Root.Element("Programversion").Value);
                if (programversion < 2500)
                {
                    // CoverPageColor is optional. When it is present, a value that ColorConverter
                    // cannot parse throws and aborts the load; when it is absent, a fixed default
                    // colour is used.
                    if (doc.Root.Element("CoverPageColor") != null)
                    {
                        Book.CoverPageColor = (Color)ColorConverter.ConvertFromString(doc.Root.Element("CoverPageColor").Value);
                    }
                    else
                    {
                        Book.CoverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");
                    }
                    // These book-level elements are required. Their text is copied unchanged in
                    // this branch.
                    Book.BookName = doc.Root.Element("BookName").Value;
                    Book.BookId = doc.Root.Element("BookId").Value;
                    Book.Description = doc.Root.Element("BookDescription").Value;
                    Book.Created = doc.Root.Element("BookCreated").Value;
                    Book.DeveloperId = doc.Root.Element("BookDeveloperId").Value;
                    Book.EndUserId = doc.Root.Element("BookEndUserId").Value;
                    if (doc.Root.Element("AuthorName") != null)
                    {
                        Book.AuthorName = doc.Root.Element("AuthorName").Value;
                    }
                    else
                    {
                        // The reused Book must not keep the previous book's author.
                        Book.AuthorName = string.Empty;
                    }
                    if (doc.Root.Element("Programversion").Value != null)
                    {
                        // DeveloperName through Reserved7 are required here as well. A missing one
                        // throws on .Value and aborts the whole load.
                        Book.Programversion = doc.Root.Element("Programversion").Value;
                        Book.DeveloperName = doc.Root.Element("DeveloperName").Value;
                        Book.UserName = doc.Root.Element("UserName").Value;
                        Book.UserMail = doc.Root.Element("UserMail").Value;
                        // The flags are true only for the exact, case-sensitive text "True". For
                        // example, "true" or "1" gives false.
                        Book.FreeToPlay = doc.Root.Element("FreeToPlay").Value.Equals("True");
                        Book.FreeToEdit = doc.Root.Element("FreeToEdit").Value.Equals("True");
                        // Passwords are stored in the Book exactly as read in this branch, with no
                        // transformation.
                        Book.PlayPassword = doc.Root.Element("PlayPassword").Value;
                        Book.EditPassword = doc.Root.Element("EditPassword").Value;
                        // Reserved1, when set, is resolved inside the unpacked folder. Reserved2 to
                        // Reserved7 are kept exactly as stored.
                        Book.Reserved1 = doc.Root.Element("Reserved1").Value == string.Empty ? string.Empty : CombineWithinFolder(unzippath, doc.Root.Element("Reserved1").Value);
                        Book.Reserved2 = doc.Root.Element("Reserved2").Value;
                        Book.Reserved3 = doc.Root.Element("Reserved3").Value;
                        Book.Reserved4 = doc.Root.Element("Reserved4").Value;
                        Book.Reserved5 = doc.Root.Element("Reserved5").Value;
                        Book.Reserved6 = doc.Root.Element("Reserved6").Value;
                        Book.Reserved7 = doc.Root.Element("Reserved7").Value;
                    }

                }
                else
                {
                    //decrypted
                    if (doc.Root.Element("CoverPageColor") != null)
                    {
                        Book.CoverPageColor = (Color)ColorConverter.ConvertFromString(doc.Root.Element("CoverPageColor").Value);
                    }
                    else
                    {
                        Book.CoverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");
                    }
                    // Each required field is read from XML first and then decrypted, so a missing
                    // element throws before Decrypt is reached.
                    Book.BookName = MbmApi.Kripto.Decrypt(doc.Root.Element("BookName").Value);
                    Book.BookId = MbmApi.Kripto.Decrypt(doc.Root.Element("BookId").Value);
                    Book.Description = MbmApi.Kripto.Decrypt(doc.Root.Element("BookDescription").Value);
                    Book.Created = MbmApi.Kripto.Decrypt(doc.Root.Element("BookCreated").Value);
                    Book.DeveloperId = MbmApi.Kripto.Decrypt(doc.Root.Element("BookDeveloperId").Value);
                    Book.EndUserId = MbmApi.Kripto.Decrypt(doc.Root.Element("BookEndUserId").Value);
                    if (doc.Root.Element("AuthorName") != null)
                    {
                        Book.AuthorName = MbmApi.Kripto.Decrypt(doc.Root.Element("AuthorName").Value);
                    }
                    else
                    {
                        Book.AuthorName = string.Empty;
                    }
                    if (doc.Root.Element("Programversion").Value != null)
                    {
                        Book.Programversion = doc.Root.Element("Programversion").Value;
                        Book.DeveloperName = MbmApi.Kripto.Decrypt(doc.Root.Element("DeveloperName").Value);
                        Book.UserName = MbmApi.Kripto.Decrypt(doc.Root.Element("UserName").Value);
                        Book.UserMail = MbmApi.Kripto.Decrypt(doc.Root.Element("UserMail").Value);
                        // The "True" comparison is made on the decrypted text, not on the stored
                        // value.
                        Book.FreeToPlay = MbmApi.Kripto.Decrypt(doc.Root.Element("FreeToPlay").Value).Equals("True");
                        Book.FreeToEdit = MbmApi.Kripto.Decrypt(doc.Root.Element("FreeToEdit").Value).Equals("True");
                        Book.PlayPassword = MbmApi.Kripto.Decrypt(doc.Root.Element("PlayPassword").Value);
                        Book.EditPassword = MbmApi.Kripto.Decrypt(doc.Root.Element("EditPassword").Value);

                        // Reserved1 is resolved inside the unzipped folder in the same way as in
                        // the plain-text branch.
                        Book.Reserved1 = doc.Root.Element("Reserved1").Value == string.Empty ? string.Empty : CombineWithinFolder(unzippath, doc.Root.Element("Reserved1").Value);
                        Book.Reserved2 = doc.Root.Element("Reserved2").Value;
                        Book.Reserved3 = doc.Root.Element("Reserved3").Value;
                        Book.Reserved4 = doc.Root.Element("Reserved4").Value;
                        Book.Reserved5 = doc.Root.Element("Reserved5").Value;
                        Book.Reserved6 = doc.Root.Element("Reserved6").Value;
                        Book.Reserved7 = doc.Root.Element("Reserved7").Value;
                    }
                }
                // Layout is optional and defaults to "0". Any exception while setting it is
                // swallowed, so layout problems never stop the load.
                try
                {
                    if (doc.Root.Element("Layout") != null)
                    {
                        Book.Layout = doc.Root.Element("Layout").Value;
                    }
                    else
                    {
                        Book.Layout = "0";
                    }
                }
                catch (Exception)
                {
                    
                   
                }
              
                // Descendants finds Page elements at any depth, in document order. That order
                // becomes the book's page order.
                var pages = doc.Root.Descendants("Page").Select(c => c).ToList();
                
                foreach (XElement page in pages)
                {
                    //create a new templatebookpage and set its Id
                    var templatebookpage = new TemplateBookPage();

                    templatebookpage.PageName = page.Element("PageName").Value;
                    // A PageId that is not a valid Guid makes the constructor throw, which aborts
                    // the load.
                    templatebookpage.PageId = new Guid(page.Element("PageId").Value);
                    templatebookpage.IsHeaderVisible = page.Element("IsHeaderVisible").Value.Equals("True");
                    templatebookpage.IsFooterVisible = page.Element("IsFooterVisible").Value.Equals("True");
                    // IsHardPage is optional. If it is absent, the new page's own value is kept.
                    if (page.Element("IsHardPage")!=null)
                    {
                        templatebookpage.IsHardPage = page.Element("IsHardPage").Value.Equals("True");
                    }
                    if (page.Element("PageColor") != null)
                    {
                        templatebookpage.PageColor = (Color)ColorConverter.ConvertFromString(page.Element("PageColor").Value);
                    }
                    else
                    {
                        // A page with no PageColor gets a fixed default colour instead of the
                        // cover default.
                        templatebookpage.PageColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
                    }

                    templatebookpage.PageType = page.Element("Type").Value;
                    templatebookpage.HeaderText = page.Element("Header").Value;
                    templatebookpage.FooterText = page.Element("Footer").Value;
                    templatebookpage.Rtf1 = page.Element("Rtf1").Value;
                    templatebookpage.Rtf2 = page.Element("Rtf2").Value;
                    templatebookpage.Rtf3 = page.Element("Rtf3").Value;
                    templatebookpage.Text1 = page.Element("Text1").Value;
                    templatebookpage.Text2 = page.Element("Text2").Value;
                    templatebookpage.Text3 = page.Element("Text3").Value;
                    if (page.Element("Youtube") != null)
                    {
                        templatebookpage.Youtube = page.Element("Youtube").Value;
                    }
                    // PdfPath, Video1, Image1 and Image2 are required elements, but an empty value
                    // leaves the property unset. A non-empty value is resolved inside the unzipped
                    // folder.
                    if (page.Element("PdfPath").Value != string.Empty)
                    {
                        templatebookpage.PdfPath = CombineWithinFolder(unzippath, page.Element("PdfPath").Value);
                    }
                    if (page.Element("Video1").Value != string.Empty)
                    {
                        templatebookpage.Video1 = CombineWithinFolder(unzippath, page.Element("Video1").Value);
                    }
                    if (page.Element("Image1").Value != string.Empty)
                    {
                        templatebookpage.Image1 = CombineWithinFolder(unzippath, page.Element("Image1").Value);
                    }
                    if (page.Element("Image2").Value != string.Empty)
                    {
                        templatebookpage.Image2 = CombineWithinFolder(unzippath, page.Element("Image2").Value);
                    }
                    //nove slike
                    if (page.Element("Image3") != null)
                    {
                        
                        if (page.Element("Image3").Value != string.Empty)
                        {
                            templatebookpage.Image3 = CombineWithinFolder(unzippath, page.Element("Image3").Value);
                        }
                        if (page.Element("Image4").Value != string.Empty)
                        {
                            templatebookpage.Image4 = CombineWithinFolder(unzippath, page.Element("Image4").Value);
                        }
                        if (page.Element("Image5").Value != string.Empty)
                        {
                            templatebookpage.Image5 = CombineWithinFolder(unzippath, page.Element("Image5").Value);
                        }
                        if (page.Element("Image6").Value != string.Empty)
                        {
                            templatebookpage.Image6 = CombineWithinFolder(unzippath, page.Element("Image6").Value);
                        }
                        if (page.Element("Image7").Value != string.Empty)
                        {
                            templatebookpage.Image7 = CombineWithinFolder(unzippath, page.Element("Image7").Value);
                        }
                        if (page.Element("Image8").Value != string.Empty)
                        {
                            templatebookpage.Image8 = CombineWithinFolder(unzippath, page.Element("Image8").Value);
                        }
                        if (page.Element("Image9").Value != string.Empty)
                        {
                            templatebookpage.Image9 = CombineWithinFolder(unzippath, page.Element("Image9").Value);
                        }
                    }
                    //ImageText
                    if (page.Element("ImageText1") != null)
                    {
                        templatebookpage.ImageText1 = page.Element("ImageText1").Value;
                        templatebookpage.ImageText2 = page.Element("ImageText2").Value;
                        templatebookpage.ImageText3 = page.Element("ImageText3").Value;
                        templatebookpage.ImageText4 = page.Element("ImageText4").Value;
                        templatebookpage.ImageText5 = page.Element("ImageText5").Value;
                        templatebookpage.ImageText6 = page.Element("ImageText6").Value;
                        templatebookpage.ImageText7 = page.Element("ImageText7").Value;
                        templatebookpage.ImageText8 = page.Element("ImageText8").Value;
                        templatebookpage.ImageText9 = page.Element("ImageText9").Value;
                    }
                    // Each MMControl block is optional. When it is present, Action, ImagePath,
                    // FileToPlay and InfoText are required, while TaskText is optional.
                    if (page.Element("MMControl1")!=null)
                    {
                        // The action is matched by comparing each ActionId's string form with the
                        // stored Action text; for example, stored "2" matches ActionId 2. If
                        // nothing matches, SelectedAction becomes null.
                        templatebookpage.MMControl1.SelectedAction = templatebookpage.MMControl1.ActionTypes.Where(c => c.ActionId.ToString() == page.Element("MMControl1").Element("Action").Value).FirstOrDefault();
                        // An empty ImagePath leaves the control's image unset. A non-empty one is
                        // resolved inside the unzipped folder.
                        if (page.Element("MMControl1").Element("ImagePath").Value != string.Empty)
                        {
                            templatebookpage.MMControl1.ImagePath = CombineWithinFolder(unzippath, page.Element("MMControl1").Element("ImagePath").Value);
                        }
                        if (page.Element("MMControl1").Element("FileToPlay").Value != string.Empty)
                        {
                            // For ActionId 2 the FileToPlay text is kept exactly as stored. For
                            // any other action it is resolved inside the unzipped folder. This
                            // check reads SelectedAction, so a non-empty FileToPlay with no
                            // matching action throws here.
                            if (templatebookpage.MMControl1.SelectedAction.ActionId==2)
                            {
                                templatebookpage.MMControl1.FileToPlayPath = page.Element("MMControl1").Element("FileToPlay").Value;
                            }
                            else
                            {
                                templatebookpage.MMControl1.FileToPlayPath = CombineWithinFolder(unzippath, page.Element("MMControl1").Element("FileToPlay").Value);
                            }
                        }
                        templatebookpage.MMControl1.InfoText = page.Element("MMControl1").Element("InfoText").Value;
                        // TaskText and IsTaskVisible are read together. When TaskText is present,
                        // IsTaskVisible must be present too.
                        if (page.Element("MMControl1").Element("TaskText") != null)
                        {
                            templatebookpage.MMControl1.TaskText = page.Element("MMControl1").Element("TaskText").Value;
                            templatebookpage.MMControl1.IsTaskVisible = page.Element("MMControl1").Element("IsTaskVisible").Value.Equals("True");
                        }
                    }
                    if (page.Element("MMControl2") != null)
                    {
                        // Same matching as for MMControl1: the Action text is compared with each
                        // ActionId's string form.
                        templatebookpage.MMControl2.SelectedAction = templatebookpage.MMControl2.ActionTypes.Where(c => c.ActionId.ToString() == page.Element("MMControl2").Element("Action").Value).FirstOrDefault();
                        if (page.Element("MMControl2").Element("ImagePath").Value != string.Empty)
                        {
                            templatebookpage.MMControl2.ImagePath = CombineWithinFolder(unzippath, page.Element("MMControl2").Element("ImagePath").Value);
                        }
                        if (page.Element("MMControl2").Element("FileToPlay").Value != string.Empty)
                        {
                            // As for MMControl1, ActionId 2 keeps FileToPlay as stored, and other
                            // actions resolve it in the unzipped folder.
                            if (templatebookpage.MMControl2.SelectedAction.ActionId == 2)
                            {
                                templatebookpage.MMControl2.FileToPlayPath = page.Element("MMControl2").Element("FileToPlay").Value;
                            }
                            else
                            {
                                templatebookpage.MMControl2.FileToPlayPath = CombineWithinFolder(unzippath, page.Element("MMControl2").Element("FileToPlay").Value);
                            }
                           
                        }
                        templatebookpage.MMControl2.InfoText = page.Element("MMControl2").Element("InfoText").Value;
                        if (page.Element("MMControl2").Element("TaskText") != null)
                        {
                            templatebookpage.MMControl2.TaskText = page.Element("MMControl2").Element("TaskText").Value;
                            templatebookpage.MMControl2.IsTaskVisible = page.Element("MMControl2").Element("IsTaskVisible").Value.Equals("True");
                        }
                        
                    }
                    if (page.Element("MMControl3") != null)
                    {
                        // Same matching as for the other controls.
                        templatebookpage.MMControl3.SelectedAction = templatebookpage.MMControl3.ActionTypes.Where(c => c.ActionId.ToString() == page.Element("MMControl3").Element("Action").Value).FirstOrDefault();
                        if (page.Element("MMControl3").Element("ImagePath").Value != string.Empty)
                        {
                            templatebookpage.MMControl3.ImagePath = CombineWithinFolder(unzippath, page.Element("MMControl3").Element("ImagePath").Value);
                        }
                        if (page.Element("MMControl3").Element("FileToPlay").Value != string.Empty)
                        {
                            // As for the other controls, ActionId 2 keeps FileToPlay as stored,
                            // and other actions resolve it in the unzipped folder.
                            if (templatebookpage.MMControl3.SelectedAction.ActionId == 2)
                            {
                                templatebookpage.MMControl3.FileToPlayPath = page.Element("MMControl3").Element("FileToPlay").Value;
                            }
                            else
                            {
                                templatebookpage.MMControl3.FileToPlayPath = CombineWithinFolder(unzippath, page.Element("MMControl3").Element("FileToPlay").Value);
                            }
                          
                        }
                        templatebookpage.MMControl3.InfoText = page.Element("MMControl3").Element("InfoText").Value;
                        if (page.Element("MMControl3").Element("TaskText") != null)
                        {
                            templatebookpage.MMControl3.TaskText = page.Element("MMControl3").Element("TaskText").Value;
                            templatebookpage.MMControl3.IsTaskVisible = page.Element("MMControl3").Element("IsTaskVisible").Value.Equals("True");
                        }
                        
                    }

                    // The TTFiles element is required on every page even when it holds no TTFile
                    // entries. Without it, Descendants is called on null and the load fails.
                    var ttfiles = page.Element("TTFiles").Descendants("TTFile").Select(f => f);
                    foreach (XElement f in ttfiles)
                    {
                        Model.TTFile t = new Model.TTFile();
                        t.IsInternetLink = f.Element("IsInternetLink").Value.Equals("True");
                        t.OrderNo = f.Element("OrderNo").Value;
                        t.Description = f.Element("Description").Value;
                        t.CopyrightNotes = f.Element("CopyrightNotes").Value;
                        // Internet links keep FilePath exactly as stored. Local files are resolved
                        // inside the unzipped folder, so a path that leads outside it aborts the
                        // load. Either way, an empty FilePath leaves the property unset.
                        if  (t.IsInternetLink)
                        {
                            if  (f.Element("FilePath").Value != string.Empty)
                            {
                                t.FilePath = f.Element("FilePath").Value;
                            }
                        }else
                        {
                            if (f.Element("FilePath").Value != string.Empty)
                            {
                                t.FilePath = CombineWithinFolder(unzippath, f.Element("FilePath").Value);
                            }
                        }
                        // RelativeFilePath is kept as stored and is not checked against the
                        // folder.
                        t.RelativeFilePath = f.Element("RelativeFilePath").Value;
                        t.Comment = f.Element("Comment").Value;
                        templatebookpage.TTFiles.Add(t);
                    }
                    // TTDetails is required in the same way as TTFiles.
                    var tdetails = page.Element("TTDetails").Descendants("TTDetail").Select(d => d);
                    foreach (XElement d in tdetails)
                    {
                        TTableDetail a = new TTableDetail();
                        // int.Parse uses the current culture and throws on text that is not an
                        // integer, for example "5 min", which aborts the load.
                        a.Minute = int.Parse(d.Element("Minute").Value);
                        a.Name = d.Element("Name").Value;
                        a.Comment = d.Element("Comment").Value;
                        templatebookpage.TTDetails.Add (a);
                    }
                    
                    this.Book.Pages.Add(templatebookpage);
                }
                // The view model's header and footer text are taken from the first loaded page.
                this.HeaderText = this.Book.Pages[0].HeaderText;
                this.FooterText = this.Book.Pages[0].FooterText;
                // Dirty flags are cleared only after every page is built, because the setters
                // above may have marked the pages changed. A freshly opened book therefore starts
                // unmodified.
                foreach (var page in this.Book.Pages)
                {
                    page.IsPageDirty = false;
                }
                this.SelectedPage = this.Book.Pages.FirstOrDefault();
                this.IsDirty = false;
                Renumber();
                // The first page is selected again after Renumber, so the selection is whatever
                // the first page is once renumbering is done.
                this.SelectedPage = this.Book.Pages.FirstOrDefault();
            }
            catch (Exception exc)
            {
                // The user first sees the localized "cannot open" message, then the full exception
                // text.
                System.Windows.MessageBox.Show(Prevod.Message_MBKX_NeMoguDaOtvorim);
                System.Windows.MessageBox.Show(exc.ToString());
                // A fresh BookViewModel replaces the partly filled one, and the document name,
                // window title and dirty flag are reset. No half-loaded book is left behind.
                this.Book = new BookViewModel();
                this.DocumentName = string.Empty;
                System.Windows.Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                this.IsDirty = false;
            }
        }

        /// <summary>
        /// Joins folder and relativePath, and returns the joined path only if it resolves to the
        /// folder or somewhere beneath it; otherwise it throws InvalidDataException with
        /// relativePath as the message. Example: folder "C:\t\b" with "img\a.png" resolves to
        /// "C:\t\b\img\a.png" and is returned. With "..\a.png" it resolves to "C:\t\a.png" and
        /// throws.
        /// </summary>
        private static string CombineWithinFolder(string folder, string relativePath)
        {
            // If relativePath is rooted, Path.Combine returns it unchanged, so an absolute path
            // passes only when it already lies inside folder.
            string combined = System.IO.Path.Combine(folder, relativePath);
            // Trailing separators are trimmed so that "C:\t\b\" and "C:\t\b" give the same base
            // for the prefix test. An empty folder is treated as the current directory.
            string baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            string full = System.IO.Path.GetFullPath(string.IsNullOrEmpty(combined) ? "." : combined);
            // The separator appended to the base stops a sibling such as "C:\t\bx" from passing as
            // inside "C:\t\b". The comparison ignores case.
            if (!full.Equals(baseFull, StringComparison.OrdinalIgnoreCase) && !full.StartsWith(baseFull + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException(relativePath);
            }
            // The unnormalized joined path is returned, not the full path. Any ".." segments that
            // still resolve inside the folder stay in the returned text.
            return combined;
        }
       
        #endregion
    }
}
