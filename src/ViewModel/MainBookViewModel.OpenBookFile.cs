/*
 * Loads a saved book into the main view model and exposes the commands that switch the
 * application's mode. OpenBook turns away ".mbkp" files and checks the path with Zastita. It then
 * either hands ".mbkx" files to OpenFileFromEsbx or parses any other file as XML. In the XML path,
 * book-level fields are read plain or through Kripto.Decrypt depending on the stored program
 * version, and each Page element becomes a TemplateBookPage with its TTFile and TTableDetail
 * entries and up to three MMControl settings. Book, DocumentName, the window title, HeaderText,
 * FooterText, IsDirty, IsBusy, IsEsbx and SelectedPage are all written here. The mode commands are
 * built on first access and then reused.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using Elrivik.Model;
using Elrivik.PageTemplates;
using Elrivik.Resources;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using MbmApi;

namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : ViewModelBase
    {
        /// <summary>
        /// Chooses a loader by file extension and leaves the view model either showing the loaded
        /// book or reset to an empty one. IsBusy is cleared on every path that gets past the two
        /// early returns.
        /// </summary>
        void OpenBook(string filename)
        {
            string ext = Path.GetExtension(filename);
            // The extension comparison is exact and case-sensitive, so "page.mbkp" is refused here
            // but "page.MBKP" falls through to the XML path.
            if (ext == ".mbkp")
            {
                // Returns before any state changes, so the currently open book stays untouched.
                MessageBox.Show(Prevod.Message_NeMoguDaOtvorimStranuKaoKnjigu);
                return;
            }
            // A false result from Zastita also returns before IsBusy, DocumentName or the title
            // are touched.
            if (!Zastita(filename))
                return;

            IsBusy = true;
            // The document name and window title are set before loading starts. If the XML path
            // fails, the outer catch puts both back to their empty defaults.
            DocumentName = filename;            
            // For "C:\books\demo.xml" the title becomes "demo.xml - MyBookMachine".
            Application.Current.MainWindow.Title = Path.GetFileName(filename) + " - MyBookMachine";
            if (ext == ".mbkx")
            {
                // The ".mbkx" path is handled entirely by OpenFileFromEsbx. IsEsbx is set only
                // after it returns and is not reset here, unlike the XML branch, whose finally
                // block clears it.
                OpenFileFromEsbx(filename);
                IsEsbx = true;
            }
            else
            {
                try
                {
                    // A fresh BookViewModel replaces the old book, and its page list is cleared so
                    // it ends up holding only the pages read from this file.
                    Book = new BookViewModel();
                    Book.Pages.Clear();
                    // XDocument.Load throws on a missing file or malformed XML, which lands in the
                    // outer catch and resets the view model.
                    XDocument doc = XDocument.Load(filename);

                    int programVersion = 0;
                    // The Programversion element is required in both layouts. If it is absent,
                    // Element returns null, reading Value throws, and the whole load is abandoned
                    // through the outer catch.
                    programVersion = BookVersion(doc.Root.Element("Programversion").Value);

                    // The version number decides how the book-level fields were stored. Below 2500
                    // they are read as plain text; at 2500 or above most of them pass through
                    // Kripto.Decrypt first. For example, a stored version that BookVersion turns
                    // into 2400 takes this first branch.
                    if (programVersion < 2500)
                    {
                        // CoverPageColor is optional. When it is absent, a fixed color string is
                        // parsed instead, so every loaded book has a cover color.
                        if (doc.Root.Element("CoverPageColor") != null)
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString(doc.Root.Element("CoverPageColor").Value);
                        else
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");

                        // These elements are required. Element returns null for a missing name,
                        // and reading Value then throws, which aborts the load.
                        Book.BookName = doc.Root.Element("BookName").Value;
                        Book.BookId = doc.Root.Element("BookId").Value;
                        Book.Description = doc.Root.Element("BookDescription").Value;
                        Book.Created = doc.Root.Element("BookCreated").Value;
                        Book.DeveloperId = doc.Root.Element("BookDeveloperId").Value;
                        Book.EndUserId = doc.Root.Element("BookEndUserId").Value;
                        if (doc.Root.Element("Programversion").Value != null)
                        {
                            Book.Programversion = doc.Root.Element("Programversion").Value;
                            Book.DeveloperName = doc.Root.Element("DeveloperName").Value;
                            Book.UserName = doc.Root.Element("UserName").Value;
                            Book.UserMail = doc.Root.Element("UserMail").Value;
                            // The comparison is exact and case-sensitive: "True" gives true, while
                            // "true", "TRUE" or an empty value give false.
                            Book.FreeToPlay = doc.Root.Element("FreeToPlay").Value.Equals("True");
                            Book.FreeToEdit = doc.Root.Element("FreeToEdit").Value.Equals("True");
                            Book.PlayPassword = doc.Root.Element("PlayPassword").Value;
                            Book.EditPassword = doc.Root.Element("EditPassword").Value;
                            Book.Reserved1 = doc.Root.Element("Reserved1").Value;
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
                        // This is the same optional cover color handling as in the plain branch.
                        // The color is never decrypted in either branch.
                        if (doc.Root.Element("CoverPageColor") != null)
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString(doc.Root.Element("CoverPageColor").Value);
                        else
                            Book.CoverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");

                        // Each value is read as text and passed through Kripto.Decrypt before
                        // being stored. A required element that is missing throws before
                        // decryption is reached.
                        Book.BookName = Kripto.Decrypt(doc.Root.Element("BookName").Value);
                        Book.BookId = Kripto.Decrypt(doc.Root.Element("BookId").Value);
                        Book.Description = Kripto.Decrypt(doc.Root.Element("BookDescription").Value);
                        Book.Created = Kripto.Decrypt(doc.Root.Element("BookCreated").Value);
                        Book.DeveloperId = Kripto.Decrypt(doc.Root.Element("BookDeveloperId").Value);
                        Book.EndUserId = Kripto.Decrypt(doc.Root.Element("BookEndUserId").Value);
                        // AuthorName is read only in this branch and only when present. Otherwise
                        // Book.AuthorName keeps whatever the new BookViewModel started with.
                        if (doc.Root.Element("AuthorName") != null)
                            Book.AuthorName = Kripto.Decrypt(doc.Root.Element("AuthorName").Value);
                        if (doc.Root.Element("Programversion").Value != null)
                        {
                            // Programversion itself stays plain text in this branch, because it is
                            // the value the version check above was parsed from.
                            Book.Programversion = doc.Root.Element("Programversion").Value;
                            Book.DeveloperName = Kripto.Decrypt(doc.Root.Element("DeveloperName").Value);
                            Book.UserName = Kripto.Decrypt(doc.Root.Element("UserName").Value);
                            Book.UserMail = Kripto.Decrypt(doc.Root.Element("UserMail").Value);
                            // The flag is decrypted first and then compared with the exact string
                            // "True".
                            Book.FreeToPlay = Kripto.Decrypt(doc.Root.Element("FreeToPlay").Value).Equals("True");
                            Book.FreeToEdit = Kripto.Decrypt(doc.Root.Element("FreeToEdit").Value).Equals("True");
                            Book.PlayPassword = Kripto.Decrypt(doc.Root.Element("PlayPassword").Value);
                            Book.EditPassword = Kripto.Decrypt(doc.Root.Element("EditPassword").Value);
                            // Reserved1 to Reserved7 are read without Kripto.Decrypt in both
                            // branches, so they are stored as plain text whatever the version.
                            Book.Reserved1 = doc.Root.Element("Reserved1").Value;
                            Book.Reserved2 = doc.Root.Element("Reserved2").Value;
                            Book.Reserved3 = doc.Root.Element("Reserved3").Value;
                            Book.Reserved4 = doc.Root.Element("Reserved4").Value;
                            Book.Reserved5 = doc.Root.Element("Reserved5").Value;
                            Book.Reserved6 = doc.Root.Element("Reserved6").Value;
                            Book.Reserved7 = doc.Root.Element("Reserved7").Value;
                        }
                    }
                    // Layout is optional and defaults to "0". Any exception thrown while reading
                    // or assigning it is swallowed, so the load goes on with whatever Layout value
                    // remains.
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

                    // Descendants finds Page elements at any depth, in document order. Pages are
                    // added to Book.Pages in that same order, and the identity Select with ToList
                    // just makes the sequence into a list.
                    var _pom = doc.Root.Descendants("Page").Select(c => c).ToList();
                    foreach (XElement _page in _pom)
                    {
                        TemplateBookPage _tbp = new TemplateBookPage();
                        _tbp.PageName = _page.Element("PageName").Value;
                        // The Guid constructor throws on text that is not a valid GUID. That
                        // happens outside the per-page try, so one bad PageId abandons the whole
                        // book.
                        _tbp.PageId = new Guid(_page.Element("PageId").Value);
                        _tbp.IsHeaderVisible = _page.Element("IsHeaderVisible").Value.Equals("True");
                        _tbp.IsFooterVisible = _page.Element("IsFooterVisible").Value.Equals("True");
                        // IsHardPage is optional. When absent, the property keeps the default from
                        // the TemplateBookPage constructor.
                        if (_page.Element("IsHardPage") != null)
                            _tbp.IsHardPage = _page.Element("IsHardPage").Value.Equals("True");
                        // A missing PageColor falls back to a fixed color string, so every page
                        // ends up with an explicit color.
                        if (_page.Element("PageColor") != null)
                            _tbp.PageColor = (Color)ColorConverter.ConvertFromString(_page.Element("PageColor").Value);
                        else
                            _tbp.PageColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
                        // PageType is read as text and later picks which page control is
                        // constructed. The header, footer, RTF, text, PDF and Video1 elements
                        // after it are all required.
                        _tbp.PageType = _page.Element("Type").Value;
                        _tbp.HeaderText = _page.Element("Header").Value;
                        _tbp.FooterText = _page.Element("Footer").Value;
                        _tbp.Rtf1 = _page.Element("Rtf1").Value;
                        _tbp.Rtf2 = _page.Element("Rtf2").Value;
                        _tbp.Rtf3 = _page.Element("Rtf3").Value;
                        _tbp.Text1 = _page.Element("Text1").Value;
                        _tbp.Text2 = _page.Element("Text2").Value;
                        _tbp.Text3 = _page.Element("Text3").Value;
                        _tbp.PdfPath = _page.Element("PdfPath").Value;

                        _tbp.Video1 = _page.Element("Video1").Value;

                        // Youtube is optional and is left at its default when absent.
                        if (_page.Element("Youtube") != null)
                        {
                            _tbp.Youtube = _page.Element("Youtube").Value;
                        }

                        _tbp.Image1 = _page.Element("Image1").Value;
                        _tbp.Image2 = _page.Element("Image2").Value;
                        // Image3 acts as a marker for the extended image set. If Image3 is
                        // present, Image4 through Image9 must also exist, or reading a missing one
                        // throws and aborts the load.
                        if (_page.Element("Image3") != null)
                        {
                            _tbp.Image3 = _page.Element("Image3").Value;
                            _tbp.Image4 = _page.Element("Image4").Value;
                            _tbp.Image5 = _page.Element("Image5").Value;
                            _tbp.Image6 = _page.Element("Image6").Value;
                            _tbp.Image7 = _page.Element("Image7").Value;
                            _tbp.Image8 = _page.Element("Image8").Value;
                            _tbp.Image9 = _page.Element("Image9").Value;
                        }
                        // ImageText1 gates all nine caption elements in the same way, so files
                        // either carry the whole set of nine or none of them.
                        if (_page.Element("ImageText1") != null)
                        {
                            _tbp.ImageText1 = _page.Element("ImageText1").Value;
                            _tbp.ImageText2 = _page.Element("ImageText2").Value;
                            _tbp.ImageText3 = _page.Element("ImageText3").Value;
                            _tbp.ImageText4 = _page.Element("ImageText4").Value;
                            _tbp.ImageText5 = _page.Element("ImageText5").Value;
                            _tbp.ImageText6 = _page.Element("ImageText6").Value;
                            _tbp.ImageText7 = _page.Element("ImageText7").Value;
                            _tbp.ImageText8 = _page.Element("ImageText8").Value;
                            _tbp.ImageText9 = _page.Element("ImageText9").Value;
                        }
                        // Each multimedia control block is optional. When one is present, its
                        // Action, ImagePath, FileToPlay and InfoText children are all required.
                        if (_page.Element("MMControl1") != null)
                        {
                            // The stored Action text is matched against the string form of each
                            // ActionId. FirstOrDefault leaves SelectedAction null when no action
                            // type matches, for example an id that the control does not offer.
                            _tbp.MMControl1.SelectedAction = _tbp.MMControl1.ActionTypes
                                .Where(c => c.ActionId.ToString() == _page.Element("MMControl1").Element("Action").Value).FirstOrDefault();
                            _tbp.MMControl1.ImagePath = _page.Element("MMControl1").Element("ImagePath").Value;
                            _tbp.MMControl1.FileToPlayPath = _page.Element("MMControl1").Element("FileToPlay").Value;
                            _tbp.MMControl1.InfoText = _page.Element("MMControl1").Element("InfoText").Value;
                            // TaskText marks the newer control layout. Its IsTaskVisible sibling
                            // is read only when TaskText exists, and both keep their defaults
                            // otherwise.
                            if (_page.Element("MMControl1").Element("TaskText") != null)
                            {
                                _tbp.MMControl1.TaskText = _page.Element("MMControl1").Element("TaskText").Value;
                                _tbp.MMControl1.IsTaskVisible = _page.Element("MMControl1").Element("IsTaskVisible").Value.Equals("True");
                            }
                        }
                        if (_page.Element("MMControl2") != null)
                        {
                            // This follows the same lookup and optional TaskText rule as the first
                            // control.
                            _tbp.MMControl2.SelectedAction = _tbp.MMControl2.ActionTypes
                                .Where(c => c.ActionId.ToString() == _page.Element("MMControl2").Element("Action").Value).FirstOrDefault();
                            _tbp.MMControl2.ImagePath = _page.Element("MMControl2").Element("ImagePath").Value;
                            _tbp.MMControl2.FileToPlayPath = _page.Element("MMControl2").Element("FileToPlay").Value;
                            _tbp.MMControl2.InfoText = _page.Element("MMControl2").Element("InfoText").Value;
                            if (_page.Element("MMControl2").Element("TaskText") != null)
                            {
                                _tbp.MMControl2.TaskText = _page.Element("MMControl2").Element("TaskText").Value;
                                _tbp.MMControl2.IsTaskVisible = _page.Element("MMControl2").Element("IsTaskVisible").Value.Equals("True");
                            }
                        }
                        if (_page.Element("MMControl3") != null)
                        {
                            // This follows the same lookup and optional TaskText rule as the first
                            // two controls.
                            _tbp.MMControl3.SelectedAction = _tbp.MMControl3.ActionTypes
                                .Where(c => c.ActionId.ToString() == _page.Element("MMControl3").Element("Action").Value).FirstOrDefault();
                            _tbp.MMControl3.ImagePath = _page.Element("MMControl3").Element("ImagePath").Value;
                            _tbp.MMControl3.FileToPlayPath = _page.Element("MMControl3").Element("FileToPlay").Value;
                            _tbp.MMControl3.InfoText = _page.Element("MMControl3").Element("InfoText").Value;
                            if (_page.Element("MMControl3").Element("TaskText") != null)
                            {
                                _tbp.MMControl3.TaskText = _page.Element("MMControl3").Element("TaskText").Value;
                                _tbp.MMControl3.IsTaskVisible = _page.Element("MMControl3").Element("IsTaskVisible").Value.Equals("True");
                            }
                        }
                        // A TTFiles container is required on every page, even when it is empty.
                        // Its TTFile children at any depth are added in document order.
                        var _fileLevel = (from f in _page.Element("TTFiles").Descendants("TTFile") select f);
                        foreach (XElement _file in _fileLevel)
                        {
                            TTFile _f = new TTFile();
                            _f.IsInternetLink = _file.Element("IsInternetLink").Value.Equals("True");
                            // OrderNo is kept as text, not parsed as a number.
                            _f.OrderNo = _file.Element("OrderNo").Value;
                            _f.Description = _file.Element("Description").Value;
                            _f.CopyrightNotes = _file.Element("CopyrightNotes").Value;
                            _f.FilePath = _file.Element("FilePath").Value;
                            _f.RelativeFilePath = _file.Element("RelativeFilePath").Value;
                            _f.Comment = _file.Element("Comment").Value;
                            _tbp.TTFiles.Add(_f);
                        }
                        // A TTDetails container is required on every page as well. Each TTDetail
                        // becomes a TTableDetail appended in document order.
                        var _detailLevel = (from d in _page.Element("TTDetails").Descendants("TTDetail") select d);
                        foreach (XElement _detail in _detailLevel)
                        {
                            TTableDetail _tbd = new TTableDetail();
                            // Int32.Parse accepts only integer text. "15" gives 15, but "15.5" or
                            // an empty value throws and aborts the whole load through the outer
                            // catch.
                            _tbd.Minute = Int32.Parse(_detail.Element("Minute").Value);
                            _tbd.Name = _detail.Element("Name").Value;
                            _tbd.Comment = _detail.Element("Comment").Value;
                            _tbp.TTDetails.Add(_tbd);
                        }
                        // The control matching PageType is constructed inside its own try. A
                        // failure here shows two message boxes, but the page is still added and
                        // loading continues with the next page.
                        try
                        {
                            // Only the two cover types and CONTENT1 and CONTENT2 assign the page
                            // as DataContext of their control. The other types just construct the
                            // control.
                            if (_tbp.PageType == "COVER1")
                            {
                                UC_CoverPage_1 _page1 = new UC_CoverPage_1();
                                _page1.DataContext = _tbp;
                            }
                            if (_tbp.PageType == "COVER2")
                            {
                                UC_CoverPage_2 _page1 = new UC_CoverPage_2();
                                _page1.DataContext = _tbp;
                            }
                            if (_tbp.PageType == "CONTENT1")
                            {
                                UC_ContentPage_1 _page1 = new UC_ContentPage_1();
                                _page1.DataContext = _tbp;
                            }
                            if (_tbp.PageType == "CONTENT2")
                            {
                                UC_ContentPage_2 _page1 = new UC_ContentPage_2();
                                _page1.DataContext = _tbp;
                            }
                            if (_tbp.PageType == "CONTENT3")
                            {
                                UC_ContentPage_3 _page1 = new UC_ContentPage_3();
                            }
                            if (_tbp.PageType == "CONTENT6")
                            {
                                UC_ContentPage_6 _page1 = new UC_ContentPage_6();
                            }
                            if (_tbp.PageType == "AUTHOR1")
                            {
                                UC_Author_1 _page1 = new UC_Author_1();
                            }
                            if (_tbp.PageType == "TTFILE1")
                            {
                                UC_TTFile_1 _page1 = new UC_TTFile_1();
                            }
                            if (_tbp.PageType == "VIDEO1")
                            {
                                UC_Video_1 _page1 = new UC_Video_1();
                            }
                            if (_tbp.PageType == "VIDEO2")
                            {
                                UC_Video_2 _page1 = new UC_Video_2();
                            }
                            if (_tbp.PageType == "VIDEO3")
                            {
                                UC_Video_3 _page1 = new UC_Video_3();
                            }
                            if (_tbp.PageType == "YOUTUBE1")
                            {
                                UC_Youtube_1 _page1 = new UC_Youtube_1();
                            }
                            if (_tbp.PageType == "YOUTUBE2")
                            {
                                UC_Youtube_2 _page1 = new UC_Youtube_2();
                            }
                            if (_tbp.PageType == "YOUTUBE3")
                            {
                                UC_Youtube_3 _page1 = new UC_Youtube_3();
                            }
                            if (_tbp.PageType == "DETAIL1")
                            {
                                UC_Details1 _page1 = new UC_Details1();
                            }
                            if (_tbp.PageType == "MMPAGE1")
                            {
                                UC_MMPage_1 _page1 = new UC_MMPage_1();
                            }
                            if (_tbp.PageType == "MMPAGE1_M")
                            {
                                UC_MMPage_1_M _page1 = new UC_MMPage_1_M();
                            }
                            if (_tbp.PageType == "MMPAGE2")
                            {
                                UC_MMPage_2 _page1 = new UC_MMPage_2();
                            }
                            if (_tbp.PageType == "MMPAGE2_M")
                            {
                                UC_MMPage_2_M _page1 = new UC_MMPage_2_M();
                            }
                            if (_tbp.PageType == "MMPAGE3")
                            {
                                UC_MMPage_3 _page1 = new UC_MMPage_3();
                            }
                            if (_tbp.PageType == "MMPAGE3_M")
                            {
                                UC_MMPage_3_M _page1 = new UC_MMPage_3_M();
                            }
                            if (_tbp.PageType == "MMPAGE4")
                            {
                                UC_MMPage4 _page1 = new UC_MMPage4();
                            }
                            if (_tbp.PageType == "MMPAGE4_M")
                            {
                                UC_MMPage4_M _page1 = new UC_MMPage4_M();
                            }
                            if (_tbp.PageType == "MMPAGE6")
                            {
                                UC_MMPage_6 _page1 = new UC_MMPage_6();
                            }
                            if (_tbp.PageType == "MMPAGE6_M")
                            {
                                UC_MMPage_6_M _page1 = new UC_MMPage_6_M();
                            }
                            if (_tbp.PageType == "MMPAGE7")
                            {
                                UC_MMPage_7 _page1 = new UC_MMPage_7();
                            }
                            if (_tbp.PageType == "MMPAGE7_M")
                            {
                                UC_MMPage_7_M _page1 = new UC_MMPage_7_M();
                            }
                            if (_tbp.PageType == "MMPAGE8")
                            {
                                UC_MMPage_8 _page1 = new UC_MMPage_8();
                            }
                            if (_tbp.PageType == "MMPAGE8_M")
                            {
                                UC_MMPage_8_M _page1 = new UC_MMPage_8_M();
                            }
                            if (_tbp.PageType == "MMPAGE9")
                            {
                                UC_MMPage_9 _page1 = new UC_MMPage_9();
                            }
                            if (_tbp.PageType == "MMPAGE9_M")
                            {
                                UC_MMPage_9_M _page1 = new UC_MMPage_9_M();
                            }
                            if (_tbp.PageType == "MMPAGE10_M")
                            {
                                UC_MMPage_10_M _page1 = new UC_MMPage_10_M();
                            }
                            // For a PDF page, the control is built with the stored path and a new
                            // MemoryStream only when the file exists on disk. Otherwise the
                            // parameterless constructor is used.
                            if (_tbp.PageType == "PDF1")
                            {
                                if (File.Exists(_tbp.PdfPath))
                                    new UC_Pdf_1(_tbp.PdfPath, new MemoryStream());
                                else
                                    new UC_Pdf_1();
                            }
                            if (_tbp.PageType == "PPT1")
                            {
                                UC_PPT_1 _page1 = new UC_PPT_1();
                            }
                            if (_tbp.PageType == "WEB1")
                            {
                                UC_Web_1 _page1 = new UC_Web_1();
                            }
                            if (_tbp.PageType == "WEB2")
                            {
                                UC_Web_2 _page1 = new UC_Web_2();
                            }
                            if (_tbp.PageType == "WEB3")
                            {
                                UC_Web_3 _page1 = new UC_Web_3();
                            }
                            if (_tbp.PageType == "WEB4")
                            {
                                UC_Web_4 _page1 = new UC_Web_4();
                            }
                            if (_tbp.PageType == "WEB5")
                            {
                                UC_Web_5 _page1 = new UC_Web_5();
                            }
                            if (_tbp.PageType == "WEB6")
                            {
                                UC_Web_6 _page1 = new UC_Web_6();
                            }
                            if (_tbp.PageType == "PIC1_1")
                            {
                                UC_PicturePage1_1 _page1 = new UC_PicturePage1_1();
                            }
                            if (_tbp.PageType == "PIC1_2")
                            {
                                UC_PicturePage1_2 _page1 = new UC_PicturePage1_2();
                            }
                            if (_tbp.PageType == "PIC1_3")
                            {
                                UC_PicturePage1_3 _page1 = new UC_PicturePage1_3();
                            }
                            if (_tbp.PageType == "PIC2_1")
                            {
                                UC_PicturePage2_1 _page1 = new UC_PicturePage2_1();
                            }
                            if (_tbp.PageType == "PIC2_2")
                            {
                                UC_PicturePage2_2 _page1 = new UC_PicturePage2_2();
                            }
                            if (_tbp.PageType == "PIC2_3")
                            {
                                UC_PicturePage2_3 _page1 = new UC_PicturePage2_3();
                            }
                            if (_tbp.PageType == "PIC3_1")
                            {
                                UC_PicturePage3_1 _page1 = new UC_PicturePage3_1();
                            }
                            if (_tbp.PageType == "PIC3_2")
                            {
                                UC_PicturePage3_2 _page1 = new UC_PicturePage3_2();
                            }
                            if (_tbp.PageType == "PIC3_3")
                            {
                                UC_PicturePage3_3 _page1 = new UC_PicturePage3_3();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // The generic failure message is followed by the full exception text,
                            // and then execution continues with adding the page.
                            MessageBox.Show(Prevod.Message_MBKX_NeMoguDaOtvorim);
                            MessageBox.Show(ex.ToString());
                        }

                        // The page is added whether or not its control was constructed without
                        // error.
                        Book.Pages.Add(_tbp);
                    }

                    // The view model's header and footer come from the first loaded page. A file
                    // with no Page elements makes this index throw, and the outer catch then
                    // resets to an empty book.
                    HeaderText = Book.Pages[0].HeaderText;
                    FooterText = Book.Pages[0].FooterText;
                    // Every page and the book itself are marked unmodified, so a freshly loaded
                    // book starts clean.
                    foreach (TemplateBookPage _tbp in Book.Pages)
                    {
                        _tbp.IsPageDirty = false;
                    }
                    IsDirty = false;
                    IsBusy = false;
                    // Renumber runs only after every page is in the list, and then the first page
                    // is selected.
                    Renumber();
                    SelectedPage = Book.Pages.FirstOrDefault();
                }
                catch (System.Exception ex)
                {
                    // Any failure in the XML path lands here. The error is shown twice, first the
                    // generic message and then the exception text.
                    MessageBox.Show(Prevod.Message_MBKX_NeMoguDaOtvorim);
                    MessageBox.Show(ex.ToString());
                    // The current header and footer are kept aside, because replacing Book could
                    // change them, and they are restored once the reset is done.
                    var _tmpHeader = HeaderText;
                    var _tmpFooter = FooterText;
                    Book = new BookViewModel();
                    // The document name and window title go back to their defaults, so the failed
                    // path is no longer shown as the open document.
                    DocumentName = String.Empty;
                    Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                    HeaderText = _tmpHeader;
                    FooterText = _tmpFooter;
                    IsDirty = false;
                    IsBusy = false;
                }
                finally 
                {
                    // This runs after both success and failure. After a failed load, SelectedPage
                    // becomes the first page of the replacement book, or null if it has none.
                    IsEsbx = false;
                    SelectedPage = Book.Pages.FirstOrDefault();
                }
            }        
            // This also clears IsBusy on the ".mbkx" path, which sets no IsBusy value of its own
            // above.
            IsBusy = false;
        }

        /// <summary>
        /// The RelayCommand is created on the first get and cached in _setModeCommand, so bindings
        /// always receive the same instance.
        /// </summary>
        public ICommand SetModeCommand
        {
            get
            {
                if (_setModeCommand == null)
                    _setModeCommand = new RelayCommand(SetMode);
                return _setModeCommand;
            }
        }

        /// <summary>
        /// This is built lazily in the same way, and the cached instance calls SetModeEditor.
        /// </summary>
        public ICommand SetModeEditorCommand
        {
            get
            {
                if (_setModeEditorCommand == null)
                    _setModeEditorCommand = new RelayCommand(SetModeEditor);
                return _setModeEditorCommand;
            }
        }

        /// <summary>
        /// This is built lazily in the same way, and the cached instance calls SetModePlayer.
        /// </summary>
        public ICommand SetModePlayerCommand
        {
            get
            {
                if (_setModePlayerCommand == null)
                    _setModePlayerCommand = new RelayCommand(SetModePlayer);
                return _setModePlayerCommand;
            }
        }

        void SetModePlayer()
        {
            // The string "SetModePlayer" is sent through the default MvvmLight messenger. The
            // MainViewModel type argument limits delivery to registered recipients of that type,
            // so other registered string listeners do not receive it.
            Messenger.Default.Send<string, MainViewModel>("SetModePlayer");
        }
    }
}
