/*
 * Writes the open book (book-level settings, then every page with its media references, three
 * multimedia controls, attached files and timetable entries) to an indented UTF-8 XML file. It
 * offers two variants that share one element layout. In both, local file references are reduced to
 * bare file names, while internet links keep their full address. The first variant writes rich
 * text fields exactly as stored. The second converts them from XAML to HTML fragments and leaves
 * out elements whose text is empty. Each call also updates the Book before writing: developer info
 * from the license when the developer id is empty, a creation stamp when missing, and the program
 * version.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Telerik.Windows.Controls;
using Awesomium.Windows.Controls;
using Elrivik.Model;
using Elrivik.PageTemplates;
using MbmApi;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.FormatProviders.Xaml;
using DeployLX.Licensing.v4;

namespace Elrivik.ViewModel
{
    // the main view model for the application which contains
    // the overall book title info and the pages for display
    public partial class MainBookViewModel : ViewModelBase
    {
        /// <summary>
        /// Serializes Book to xmlfilename with file references cut down to file names and rich text
        /// kept in its stored form. It fills missing developer info and the creation stamp first,
        /// and it assigns Book.Programversion before writing. Element names and order here match
        /// the HTML variant below, apart from the guarded groups.
        /// </summary>
        void CreateBookXmlWithRelativePath(string xmlfilename)
        {    // some book info
            // The license lookup runs only when the id is exactly the empty string. A null id does
            // not match, so the lookup is skipped and null is written further down.
            if (Book.DeveloperId == string.Empty)
            {
                try
                {
                    LicenseValidationRequestInfo requestInfo =
                      new LicenseValidationRequestInfo();
                    // Validation runs without showing the licensing library's forms, so saving
                    // never pops up a license dialog.
                    requestInfo.DontShowForms = true;
                    // Any exception other than NoLicenseException propagates, and in that case no
                    // file is created, because the writer is only opened after this block.
                    SecureLicense semiKey = SecureLicenseManager.Validate(
                        this,
                        null,
                        requestInfo);
                    {
                        // This has to happen before the book header is written, because
                        // BookDeveloperId is read from Book a few lines below.
                        Book.DeveloperId = semiKey.SerialNumber;
                    }
                    {
                        // The name is joined as "Username, Organization". For example, user "jo"
                        // and organization "Studio" give "jo, Studio".
                        Book.DeveloperName = semiKey.Username + ", " + semiKey.Organization;
                    }
                }
                catch (NoLicenseException)
                {
                }
            }

            // Four-space indentation and UTF-8 apply to the whole file. The HTML variant uses
            // identical settings.
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "    ",
                CloseOutput = true,
                Encoding = System.Text.Encoding.UTF8
            };

            // Creating the writer on a file name overwrites any existing file at that path.
            // Disposing the writer at the end of the block closes it even if writing throws part
            // way.
            using (var w = XmlWriter.Create(xmlfilename, settings))
            {
                w.WriteStartElement("Book");
                // Most book-level strings pass through Kripto.Crypt before they are written.
                // Programversion, Layout, CoverPageColor and the Reserved fields are written as
                // plain text.
                w.WriteElementString("BookName", Kripto.Crypt(Book.BookName));
                w.WriteElementString("BookId", Kripto.Crypt(Book.BookId));
                // A book without a creation stamp gets the current local time, in the current
                // culture's format. It is also stored back on the Book.
                if (string.IsNullOrEmpty(Book.Created))
                    Book.Created = System.DateTime.Now.ToString();
                // The stamp set just above is the one written here, so the file and the Book
                // agree.
                w.WriteElementString("BookCreated", Kripto.Crypt(Book.Created));
                w.WriteElementString("BookDescription", Kripto.Crypt(Book.Description));
                w.WriteElementString("BookEndUserId", Kripto.Crypt(Book.EndUserId));
                w.WriteElementString("BookDeveloperId", Kripto.Crypt(Book.DeveloperId));
                // The version of the running assembly always replaces the book's stored value, so
                // re-saving an older book stamps it with the current four-part version string.
                Book.Programversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // Unlike its neighbours, this value is written without Kripto.Crypt.
                w.WriteElementString("Programversion", Book.Programversion);
                w.WriteElementString("DeveloperName", Kripto.Crypt(Book.DeveloperName));
                w.WriteElementString("UserName", Kripto.Crypt(Book.UserName));
                w.WriteElementString("UserMail", Kripto.Crypt(Book.UserMail));
                // The bools become "True" or "False" before encryption, so a reader has to decrypt
                // them before it can parse them.
                w.WriteElementString("FreeToPlay", Kripto.Crypt(Book.FreeToPlay.ToString()));
                w.WriteElementString("FreeToEdit", Kripto.Crypt(Book.FreeToEdit.ToString()));
                w.WriteElementString("PlayPassword", Kripto.Crypt(Book.PlayPassword));
                w.WriteElementString("EditPassword", Kripto.Crypt(Book.EditPassword));
                w.WriteElementString("Layout", Book.Layout);
                w.WriteElementString("AuthorName", Kripto.Crypt(Book.AuthorName));
                // The color is written through its ToString form, without encryption.
                w.WriteElementString("CoverPageColor", Book.CoverPageColor.ToString());
                // Only Reserved1 is treated as a file path and reduced to its name. Reserved2 to
                // Reserved7 are written verbatim.
                w.WriteElementString("Reserved1", System.IO.Path.GetFileName(Book.Reserved1));
                w.WriteElementString("Reserved2", Book.Reserved2);
                w.WriteElementString("Reserved3", Book.Reserved3);
                w.WriteElementString("Reserved4", Book.Reserved4);
                w.WriteElementString("Reserved5", Book.Reserved5);
                w.WriteElementString("Reserved6", Book.Reserved6);
                w.WriteElementString("Reserved7", Book.Reserved7);

                // then the pages
                w.WriteStartElement("Pages");
                // Pages are written in collection order, and each one becomes a Page element under
                // Pages.
                foreach (TemplateBookPage page in Book.Pages)
                {
                    w.WriteStartElement("Page");
                    // Page fields are never encrypted. Bool and numeric values appear as their
                    // ToString text.
                    w.WriteElementString("PageName", page.PageName.ToString());
                    w.WriteElementString("PageId", page.PageId.ToString());
                    w.WriteElementString("IsHeaderVisible", page.IsHeaderVisible.ToString());
                    w.WriteElementString("IsFooterVisible", page.IsFooterVisible.ToString());
                    w.WriteElementString("IsHardPage", page.IsHardPage.ToString());
                    w.WriteElementString("PageColor", page.PageColor.ToString());
                    w.WriteElementString("Type", page.PageType);
                    // Header, footer and Rtf1 to Rtf3 are written as stored here. The HTML variant
                    // converts these same fields.
                    w.WriteElementString("Header", page.HeaderText); // only header text
                    w.WriteElementString("Footer", page.FooterText); // only footer text
                    w.WriteElementString("Rtf1", page.Rtf1);
                    w.WriteElementString("Rtf2", page.Rtf2);
                    w.WriteElementString("Rtf3", page.Rtf3);
                    w.WriteElementString("Text1", page.Text1);
                    w.WriteElementString("Text2", page.Text2);
                    w.WriteElementString("Text3", page.Text3);

                    // Path.GetFileName keeps only the last segment. For example,
                    // "C:\media\guide.pdf" becomes "guide.pdf". A null path gives null, which is
                    // written as an empty element.
                    w.WriteElementString("PdfPath", System.IO.Path.GetFileName(page.PdfPath));
                    // The Youtube value is not a local file, so it keeps its full text.
                    w.WriteElementString("Youtube", page.Youtube);
                    w.WriteElementString("Video1", System.IO.Path.GetFileName(page.Video1));
                    w.WriteElementString("Image1", System.IO.Path.GetFileName(page.Image1));
                    w.WriteElementString("ImageText1", page.ImageText1);
                    w.WriteElementString("Image2", System.IO.Path.GetFileName(page.Image2));
                    w.WriteElementString("ImageText2", page.ImageText2);
                    // Images 3 to 9 and their texts are written only when Image3 is non-null. A
                    // page with a null Image3 has no elements for any of these seven slots.
                    if (page.Image3 != null)
                    {
                        w.WriteElementString("Image3", System.IO.Path.GetFileName(page.Image3));
                        w.WriteElementString("ImageText3", page.ImageText3);
                        w.WriteElementString("Image4", System.IO.Path.GetFileName(page.Image4));
                        w.WriteElementString("ImageText4", page.ImageText4);
                        w.WriteElementString("Image5", System.IO.Path.GetFileName(page.Image5));
                        w.WriteElementString("ImageText5", page.ImageText5);
                        w.WriteElementString("Image6", System.IO.Path.GetFileName(page.Image6));
                        w.WriteElementString("ImageText6", page.ImageText6);
                        w.WriteElementString("Image7", System.IO.Path.GetFileName(page.Image7));
                        w.WriteElementString("ImageText7", page.ImageText7);
                        w.WriteElementString("Image8", System.IO.Path.GetFileName(page.Image8));
                        w.WriteElementString("ImageText8", page.ImageText8);
                        w.WriteElementString("Image9", System.IO.Path.GetFileName(page.Image9));
                        w.WriteElementString("ImageText9", page.ImageText9);
                    }

                    // multimedia control part
                    w.WriteStartElement("MMControl1");
                    // Each of the three controls must have a SelectedAction, because its ActionId
                    // is read unconditionally. The id is written as a decimal number.
                    w.WriteElementString("Action", page.MMControl1.SelectedAction.ActionId.ToString());
                    // 0: mmpimage 1: mmvideo 2: mmlink 3: mmInternalBrowser 4: mmMp3 5: mmPdf
                    w.WriteElementString("ImagePath", System.IO.Path.GetFileName(page.MMControl1.ImagePath));
                    if (page.MMControl1.SelectedAction.ActionId == 2)
                    {
                        // path is internet path...
                        w.WriteElementString("FileToPlay", page.MMControl1.FileToPlayPath);
                    }
                    else
                    {
                        // For every other action, FileToPlay is treated as a local file and stored
                        // as its name only.
                        w.WriteElementString("FileToPlay", System.IO.Path.GetFileName(page.MMControl1.FileToPlayPath));
                    }
                    w.WriteElementString("InfoText", page.MMControl1.InfoText);
                    w.WriteElementString("TaskText", page.MMControl1.TaskText);
                    w.WriteElementString("IsTaskVisible", page.MMControl1.IsTaskVisible.ToString());
                    // This closes MMControl1. MMControl2 and MMControl3 repeat the same six child
                    // elements in the same order.
                    w.WriteEndElement();
                    w.WriteStartElement("MMControl2");
                    w.WriteElementString("Action", page.MMControl2.SelectedAction.ActionId.ToString());
                    w.WriteElementString("ImagePath", System.IO.Path.GetFileName(page.MMControl2.ImagePath));
                    if (page.MMControl2.SelectedAction.ActionId == 2)
                    {
                        // path is internet path...
                        w.WriteElementString("FileToPlay", page.MMControl2.FileToPlayPath);
                    }
                    else
                    {
                        w.WriteElementString("FileToPlay", System.IO.Path.GetFileName(page.MMControl2.FileToPlayPath));
                    }
                    w.WriteElementString("InfoText", page.MMControl2.InfoText);
                    w.WriteElementString("TaskText", page.MMControl2.TaskText);
                    w.WriteElementString("IsTaskVisible", page.MMControl2.IsTaskVisible.ToString());
                    w.WriteEndElement();
                    w.WriteStartElement("MMControl3");
                    w.WriteElementString("Action", page.MMControl3.SelectedAction.ActionId.ToString());
                    w.WriteElementString("ImagePath", System.IO.Path.GetFileName(page.MMControl3.ImagePath));
                    if (page.MMControl3.SelectedAction.ActionId == 2)
                    {
                        // path is internet path...
                        w.WriteElementString("FileToPlay", page.MMControl3.FileToPlayPath);
                    }
                    else
                    {
                        w.WriteElementString("FileToPlay", System.IO.Path.GetFileName(page.MMControl3.FileToPlayPath));
                    }
                    w.WriteElementString("InfoText", page.MMControl3.InfoText);
                    w.WriteElementString("TaskText", page.MMControl3.TaskText);
                    w.WriteElementString("IsTaskVisible", page.MMControl3.IsTaskVisible.ToString());
                    w.WriteEndElement();

                    // write TTFiles
                    w.WriteStartElement("TTFiles");
                    // Each attached file becomes a TTFile element. An empty collection still
                    // writes an empty TTFiles element.
                    foreach (TTFile ttfile in page.TTFiles)
                    {
                        w.WriteStartElement("TTFile");
                        w.WriteElementString("IsInternetLink", ttfile.IsInternetLink.ToString());
                        w.WriteElementString("OrderNo", ttfile.OrderNo);
                        w.WriteElementString("Description", ttfile.Description);
                        w.WriteElementString("CopyrightNotes", ttfile.CopyrightNotes);
                        // The IsInternetLink flag decides the path treatment, just as action 2
                        // does for the controls. Links keep their full address and local files
                        // keep only their name.
                        if (ttfile.IsInternetLink)
                        {
                            w.WriteElementString("FilePath", ttfile.FilePath);
                        }
                        else
                        {
                            w.WriteElementString("FilePath", System.IO.Path.GetFileName(ttfile.FilePath));
                        }
                        // RelativeFilePath is written exactly as the TTFile holds it, next to the
                        // shortened FilePath.
                        w.WriteElementString("RelativeFilePath", ttfile.RelativeFilePath);
                        w.WriteElementString("Comment", ttfile.Comment);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();

                    // Timetable elements
                    w.WriteStartElement("TTDetails");
                    // Each timetable entry becomes a TTDetail with its minute, name and comment.
                    foreach (TTableDetail ttdetail in page.TTDetails)
                    {
                        w.WriteStartElement("TTDetail");
                        // Minute is written through ToString, so its text follows that type's
                        // formatting.
                        w.WriteElementString("Minute", ttdetail.Minute.ToString());
                        w.WriteElementString("Name", ttdetail.Name);
                        w.WriteElementString("Comment", ttdetail.Comment);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();

                    // This closes the Page element opened at the top of the loop body.
                    w.WriteEndElement();
                }

                // This closes Pages. The Book element is still open at this point and is completed
                // when the using block disposes the writer.
                w.WriteEndElement();
                // Flushing pushes buffered output to the file before the writer is disposed.
                w.Flush();
            }

        }

        /// <summary>
        /// Produces the same layout as CreateBookXmlWithRelativePath, with four differences. Rich
        /// text fields are converted from XAML to HTML fragments. Empty rich text fields get no
        /// element at all. Images 3 to 9 are always written. The multimedia controls are written
        /// only for multimedia pages. Readers of this output must therefore tolerate missing
        /// elements.
        /// </summary>
        void CreateBookXmlAsHTMLWithRelativePath(string xmlfilename)
        {    // some book info
            // As in the first variant, only an exactly empty id triggers the license lookup.
            if (Book.DeveloperId == string.Empty)
            {
                try
                {
                    LicenseValidationRequestInfo requestInfo =
                      new LicenseValidationRequestInfo();
                    requestInfo.DontShowForms = true;
                    SecureLicense semiKey = SecureLicenseManager.Validate(
                        this,
                        null,
                        requestInfo);
                    {
                        // In this variant the developer id is set to the empty string, not to the
                        // serial number, so BookDeveloperId is written as Kripto.Crypt of an empty
                        // string.
                        Book.DeveloperId = "";
                    }
                    {
                        // The developer name is built the same way as in the first variant, as
                        // "Username, Organization".
                        Book.DeveloperName = semiKey.Username + ", " + semiKey.Organization;
                    }
                }
                catch (NoLicenseException)
                {
                }
            }

            // These settings are the same as in the first variant.
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "    ",
                CloseOutput = true,
                Encoding = System.Text.Encoding.UTF8
            };

            using (var w = XmlWriter.Create(xmlfilename, settings))
            {
                // One XAML importer and one HTML exporter are created per call and reused for
                // every rich text field in every page.
                XamlFormatProvider xamlFormatProvider = new XamlFormatProvider();
                HtmlFormatProvider htmlFormatProvider = new HtmlFormatProvider();
                // With the Fragment export level, each exported value is an HTML fragment rather
                // than a complete HTML document, which suits embedding in a single XML element.
                htmlFormatProvider.ExportSettings.DocumentExportLevel = DocumentExportLevel.Fragment;
                // This single RadDocument variable is reassigned for each field. Every field is
                // imported into a fresh document, so no content carries over between fields.
                Telerik.Windows.Documents.Model.RadDocument document = new Telerik.Windows.Documents.Model.RadDocument();

                // The book header matches the first variant element for element, with the same
                // encryption choices.
                w.WriteStartElement("Book");
                w.WriteElementString("BookName", Kripto.Crypt(Book.BookName));
                w.WriteElementString("BookId", Kripto.Crypt(Book.BookId));
                // As in the first variant, the creation stamp is set only when the book has none.
                if (string.IsNullOrEmpty(Book.Created))
                    Book.Created = System.DateTime.Now.ToString();
                w.WriteElementString("BookCreated", Kripto.Crypt(Book.Created));
                w.WriteElementString("BookDescription", Kripto.Crypt(Book.Description));
                w.WriteElementString("BookEndUserId", Kripto.Crypt(Book.EndUserId));
                w.WriteElementString("BookDeveloperId", Kripto.Crypt(Book.DeveloperId));
                // As in the first variant, Book.Programversion is overwritten with the running
                // assembly's version.
                Book.Programversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                w.WriteElementString("Programversion", Book.Programversion);
                w.WriteElementString("DeveloperName", Kripto.Crypt(Book.DeveloperName));
                w.WriteElementString("UserName", Kripto.Crypt(Book.UserName));
                w.WriteElementString("UserMail", Kripto.Crypt(Book.UserMail));
                w.WriteElementString("FreeToPlay", Kripto.Crypt(Book.FreeToPlay.ToString()));
                w.WriteElementString("FreeToEdit", Kripto.Crypt(Book.FreeToEdit.ToString()));
                w.WriteElementString("PlayPassword", Kripto.Crypt(Book.PlayPassword));
                w.WriteElementString("EditPassword", Kripto.Crypt(Book.EditPassword));
                w.WriteElementString("Layout", Book.Layout);
                w.WriteElementString("AuthorName", Kripto.Crypt(Book.AuthorName));
                w.WriteElementString("CoverPageColor", Book.CoverPageColor.ToString());
                w.WriteElementString("Reserved1", System.IO.Path.GetFileName(Book.Reserved1));
                w.WriteElementString("Reserved2", Book.Reserved2);
                w.WriteElementString("Reserved3", Book.Reserved3);
                w.WriteElementString("Reserved4", Book.Reserved4);
                w.WriteElementString("Reserved5", Book.Reserved5);
                w.WriteElementString("Reserved6", Book.Reserved6);
                w.WriteElementString("Reserved7", Book.Reserved7);

                // then the pages
                w.WriteStartElement("Pages");
                // Pages are still written in collection order, but several page fields are handled
                // differently from the first variant.
                foreach (TemplateBookPage page in Book.Pages)
                {
                    w.WriteStartElement("Page");
                    w.WriteElementString("PageName", page.PageName.ToString());
                    w.WriteElementString("PageId", page.PageId.ToString());
                    w.WriteElementString("IsHeaderVisible", page.IsHeaderVisible.ToString());
                    w.WriteElementString("IsFooterVisible", page.IsFooterVisible.ToString());
                    w.WriteElementString("IsHardPage", page.IsHardPage.ToString());
                    w.WriteElementString("PageColor", page.PageColor.ToString());
                    // PageType is written as stored. It is checked again further down to decide
                    // whether the multimedia controls are written.
                    w.WriteElementString("Type", page.PageType);

                    // A null or empty header produces no Header element at all, whereas the first
                    // variant writes an empty one. The same rule holds for every converted field
                    // below.
                    if (page.HeaderText == null || page.HeaderText == string.Empty)
                    {
                        document = new Telerik.Windows.Documents.Model.RadDocument();
                    }
                    else
                    {
                        // The stored header is parsed as XAML and exported as HTML. Text that is
                        // not valid XAML makes the import fail, and the exception ends the save.
                        document = xamlFormatProvider.Import(page.HeaderText);
                        w.WriteElementString("Header", htmlFormatProvider.Export(document));
                    }
                    // The footer follows the same rule: no element when empty, otherwise XAML
                    // converted to an HTML fragment.
                    if (page.FooterText == null || page.FooterText == string.Empty)
                    {
                        document = new Telerik.Windows.Documents.Model.RadDocument();
                    }
                    else
                    {
                        document = xamlFormatProvider.Import(page.FooterText);
                        w.WriteElementString("Footer", htmlFormatProvider.Export(document));
                    }

                    // Rtf1 to Rtf3 are stored as XAML and converted one by one, and each is
                    // written only when it is non-empty.
                    if (page.Rtf1 == null || page.Rtf1 == string.Empty)
                    {
                        document = new Telerik.Windows.Documents.Model.RadDocument();
                    }
                    else
                    {
                        document = xamlFormatProvider.Import(page.Rtf1);
                        w.WriteElementString("Rtf1", htmlFormatProvider.Export(document));
                    }

                    if (page.Rtf2 == null || page.Rtf2 == string.Empty)
                    {
                        document = new Telerik.Windows.Documents.Model.RadDocument();
                    }
                    else
                    {
                        document = xamlFormatProvider.Import(page.Rtf2);
                        w.WriteElementString("Rtf2", htmlFormatProvider.Export(document));
                    }

                    if (page.Rtf3 == null || page.Rtf3 == string.Empty)
                    {
                        document = new Telerik.Windows.Documents.Model.RadDocument();
                    }
                    else
                    {
                        document = xamlFormatProvider.Import(page.Rtf3);
                        w.WriteElementString("Rtf3", htmlFormatProvider.Export(document));
                    }
                    // Text1 to Text3 are plain fields and are written without conversion, even
                    // when they are empty.
                    w.WriteElementString("Text1", page.Text1);
                    w.WriteElementString("Text2", page.Text2);
                    w.WriteElementString("Text3", page.Text3);

                    w.WriteElementString("PdfPath", System.IO.Path.GetFileName(page.PdfPath));
                    w.WriteElementString("Youtube", page.Youtube);
                    w.WriteElementString("Video1", System.IO.Path.GetFileName(page.Video1));
                    w.WriteElementString("Image1", System.IO.Path.GetFileName(page.Image1));
                    w.WriteElementString("ImageText1", page.ImageText1);
                    w.WriteElementString("Image2", System.IO.Path.GetFileName(page.Image2));
                    w.WriteElementString("ImageText2", page.ImageText2);
                    // Unlike the first variant, there is no Image3 guard here. All nine image
                    // slots and their texts are always written, and null paths produce empty
                    // elements.
                    w.WriteElementString("Image3", System.IO.Path.GetFileName(page.Image3));
                    w.WriteElementString("ImageText3", page.ImageText3);
                    w.WriteElementString("Image4", System.IO.Path.GetFileName(page.Image4));
                    w.WriteElementString("ImageText4", page.ImageText4);
                    w.WriteElementString("Image5", System.IO.Path.GetFileName(page.Image5));
                    w.WriteElementString("ImageText5", page.ImageText5);
                    w.WriteElementString("Image6", System.IO.Path.GetFileName(page.Image6));
                    w.WriteElementString("ImageText6", page.ImageText6);
                    w.WriteElementString("Image7", System.IO.Path.GetFileName(page.Image7));
                    w.WriteElementString("ImageText7", page.ImageText7);
                    w.WriteElementString("Image8", System.IO.Path.GetFileName(page.Image8));
                    w.WriteElementString("ImageText8", page.ImageText8);
                    w.WriteElementString("Image9", System.IO.Path.GetFileName(page.Image9));
                    w.WriteElementString("ImageText9", page.ImageText9);

                    // multimedia control part
                    if (page.PageType.Contains("MMPAGE"))
                    {
                        w.WriteStartElement("MMControl1");
                        w.WriteElementString("Action", page.MMControl1.SelectedAction.ActionId.ToString());
                        // 0: mmpimage 1: mmvideo 2: mmlink 3: mmInternalBrowser 4: mmMp3 5: mmPdf
                        w.WriteElementString("ImagePath", System.IO.Path.GetFileName(page.MMControl1.ImagePath));
                        // As before, action 2 keeps the full link and every other action keeps
                        // only the file name.
                        if (page.MMControl1.SelectedAction.ActionId == 2)
                        {
                            // path is internet path...
                            w.WriteElementString("FileToPlay", page.MMControl1.FileToPlayPath);
                        }
                        else
                        {
                            w.WriteElementString("FileToPlay", System.IO.Path.GetFileName(page.MMControl1.FileToPlayPath));
                        }
                        // InfoText and TaskText are rich text here. They are converted to HTML and
                        // left out when empty, so a control element can lack either one.
                        if (page.MMControl1.InfoText == null || page.MMControl1.InfoText == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(page.MMControl1.InfoText);
                            w.WriteElementString("InfoText", htmlFormatProvider.Export(document));
                        }

                        // TaskText follows the same rule as InfoText.
                        if (page.MMControl1.TaskText == null || page.MMControl1.TaskText == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(page.MMControl1.TaskText);
                            w.WriteElementString("TaskText", htmlFormatProvider.Export(document));
                        }


                        // IsTaskVisible is always written, even when both texts were left out.
                        w.WriteElementString("IsTaskVisible", page.MMControl1.IsTaskVisible.ToString());
                        w.WriteEndElement();
                        // MMControl2 repeats the MMControl1 layout and rules.
                        w.WriteStartElement("MMControl2");
                        w.WriteElementString("Action", page.MMControl2.SelectedAction.ActionId.ToString());
                        w.WriteElementString("ImagePath", System.IO.Path.GetFileName(page.MMControl2.ImagePath));
                        if (page.MMControl2.SelectedAction.ActionId == 2)
                        {
                            // path is internet path...
                            w.WriteElementString("FileToPlay", page.MMControl2.FileToPlayPath);
                        }
                        else
                        {
                            w.WriteElementString("FileToPlay", System.IO.Path.GetFileName(page.MMControl2.FileToPlayPath));
                        }
                        if (page.MMControl2.InfoText == null || page.MMControl2.InfoText == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(page.MMControl2.InfoText);
                            w.WriteElementString("InfoText", htmlFormatProvider.Export(document));
                        }

                        if (page.MMControl2.TaskText == null || page.MMControl2.TaskText == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(page.MMControl2.TaskText);
                            w.WriteElementString("TaskText", htmlFormatProvider.Export(document));
                        }


                        w.WriteElementString("IsTaskVisible", page.MMControl2.IsTaskVisible.ToString());
                        w.WriteEndElement();
                        // MMControl3 repeats the same layout and rules as the other two controls.
                        w.WriteStartElement("MMControl3");
                        w.WriteElementString("Action", page.MMControl3.SelectedAction.ActionId.ToString());
                        w.WriteElementString("ImagePath", System.IO.Path.GetFileName(page.MMControl3.ImagePath));
                        if (page.MMControl3.SelectedAction.ActionId == 2)
                        {
                            // path is internet path...
                            w.WriteElementString("FileToPlay", page.MMControl3.FileToPlayPath);
                        }
                        else
                        {
                            w.WriteElementString("FileToPlay", System.IO.Path.GetFileName(page.MMControl3.FileToPlayPath));
                        }

                        if (page.MMControl3.InfoText == null || page.MMControl3.InfoText == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(page.MMControl3.InfoText);
                            w.WriteElementString("InfoText", htmlFormatProvider.Export(document));
                        }

                        if (page.MMControl3.TaskText == null || page.MMControl3.TaskText == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(page.MMControl3.TaskText);
                            w.WriteElementString("TaskText", htmlFormatProvider.Export(document));
                        }

                        w.WriteElementString("IsTaskVisible", page.MMControl3.IsTaskVisible.ToString());
                        w.WriteEndElement();
                    }

                    // write TTFiles
                    w.WriteStartElement("TTFiles");
                    // Attached files are written as in the first variant, except that their
                    // Comment field is converted to HTML.
                    foreach (TTFile ttfile in page.TTFiles)
                    {
                        w.WriteStartElement("TTFile");
                        w.WriteElementString("IsInternetLink", ttfile.IsInternetLink.ToString());
                        w.WriteElementString("OrderNo", ttfile.OrderNo);
                        w.WriteElementString("Description", ttfile.Description);
                        w.WriteElementString("CopyrightNotes", ttfile.CopyrightNotes);
                        // Links keep their full address and local files are reduced to their file
                        // name.
                        if (ttfile.IsInternetLink)
                        {
                            w.WriteElementString("FilePath", ttfile.FilePath);
                        }
                        else
                        {
                            w.WriteElementString("FilePath", System.IO.Path.GetFileName(ttfile.FilePath));
                        }

                        w.WriteElementString("RelativeFilePath", ttfile.RelativeFilePath);
                        // An empty comment omits the Comment element. A non-empty one is converted
                        // from XAML to an HTML fragment.
                        if (ttfile.Comment == null || ttfile.Comment == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(ttfile.Comment);
                            w.WriteElementString("Comment", htmlFormatProvider.Export(document));
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();

                    // Timetable elements
                    w.WriteStartElement("TTDetails");
                    // Timetable entries also have their comment converted, and they keep Minute
                    // and Name as plain text.
                    foreach (TTableDetail ttdetail in page.TTDetails)
                    {
                        w.WriteStartElement("TTDetail");
                        w.WriteElementString("Minute", ttdetail.Minute.ToString());
                        w.WriteElementString("Name", ttdetail.Name);
                        // An empty comment produces no Comment element inside this TTDetail.
                        if (ttdetail.Comment == null || ttdetail.Comment == string.Empty)
                        {
                            document = new Telerik.Windows.Documents.Model.RadDocument();
                        }
                        else
                        {
                            document = xamlFormatProvider.Import(ttdetail.Comment);
                            w.WriteElementString("Comment", htmlFormatProvider.Export(document));
                        }
                        w.WriteEndElement();
                    }
                    // This closes TTDetails. An empty timetable still leaves an empty TTDetails
                    // element.
                    w.WriteEndElement();

                    // This closes the Page element for the current page.
                    w.WriteEndElement();
                }

                // This closes Pages. The Book element is closed when the writer is disposed.
                w.WriteEndElement();
                // Flushing writes any buffered output to the file before the using block ends.
                w.Flush();
            }

        }
    }
}
