/*
 * Handles unlocking the editor, toggling full screen, creating a new book and saving the current
 * book to disk for the main book view model. Mode changes are not applied here. After a password
 * check against Book.EditPassword, they are sent to MainViewModel as plain string messages through
 * the MVVM Light messenger. NewBook, Save and Save As all write files through CreateBookXml, which
 * turns the Book and its pages into an indented UTF-8 XML file. These methods share several pieces
 * of state. Book, DocumentName (empty means the book has no file yet), IsDirty with each page's
 * IsPageDirty, MozeEditor, and IsEsbx, which gates both save commands.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Elrivik.Model;
using Elrivik.PageTemplates;
using Elrivik.View;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.FormatProviders.Xaml;
using Telerik.Windows.Documents.Model;

using System.Windows.Controls;
using DeployLX.Licensing.v4;
using MbmApi;

using System.Reflection;
using System.Xml;
using MessageBox = System.Windows.MessageBox;
using System.IO;
using Elrivik.Resources;

using System.Text;


namespace Elrivik.ViewModel
{
    public partial class MainBookViewModel : ViewModelBase
    {
        #region Logic

        /// <summary>
        /// Unlocks editing with the book's edit password the first time it runs, then asks
        /// MainViewModel to switch to editor mode. Once MozeEditor is true, later calls send the
        /// message without prompting.
        /// </summary>
        private void SetModeEditor()
        {
            if (!MozeEditor)
            {
                try
                {
                    // The prompt is owned by the main window so it stays modal over it. A
                    // cancelled or closed dialog returns false or null, and the method then does
                    // nothing more.
                    PaswordWindow win = new PaswordWindow(Prevod.Password_LozinkaZaEdit);
                    win.Owner = Application.Current.MainWindow;

                    if (win.ShowDialog() == true)
                    {
                        // Both sides are trimmed, so a typed " abc " matches a stored "abc", but
                        // the comparison is still case-sensitive. A null EditPassword throws here,
                        // and the catch below reports it.
                        if (win.Password.Trim() == Book.EditPassword.Trim())
                        {
                            // Send with MainViewModel as the target type reaches only registered
                            // recipients of that type. MozeEditor is set only on a match, so a
                            // wrong password leaves it false and the next call prompts again.
                            Messenger.Default.Send<string, MainViewModel>("SetModeEditor");
                            MozeEditor = true;
                        }
                        else
                        {
                            MessageBox.Show(Prevod.Message_LozinkaNijedobra);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building or showing the dialog, or from the comparison,
                    // is shown in full instead of reaching the command.
                    MessageBox.Show(ex.ToString(), Prevod.Greska);
                }
            }
            else
            {
                Messenger.Default.Send<string, MainViewModel>("SetModeEditor");
            }
        }

        /// <summary>
        /// Uses the same password gate as SetModeEditor. Once editing is already allowed it sends
        /// "PromeniMod", but the call that unlocks editing sends "SetModeEditor".
        /// </summary>
        private void SetMode()
        {
            if (!MozeEditor)
            {
                try
                {
                    PaswordWindow win = new PaswordWindow(Prevod.Password_LozinkaZaEdit);
                    win.Owner = Application.Current.MainWindow;
                    if (win.ShowDialog() == true)
                    {
                        if (win.Password.Trim() == Book.EditPassword.Trim())
                        {
                            Messenger.Default.Send<string, MainViewModel>("SetModeEditor");
                            MozeEditor = true;
                        }
                        else
                        {
                            // A wrong password here shows a fixed German text, not the translated
                            // message that SetModeEditor uses.
                            MessageBox.Show("Das Passwort ist nicht korrekt! Das Buch kann nicht geöffnet werden!");
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), Prevod.Greska);
                }
            }
            else
            {
                Messenger.Default.Send<string, MainViewModel>("PromeniMod");
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// The command is created on first access and cached in _setFullScreenMode, so every
        /// binding gets the same instance. It has no can-execute condition.
        /// </summary>
        public ICommand SetFullScreenMode
        {
            get
            {
                if (_setFullScreenMode == null)
                {
                    _setFullScreenMode = new RelayCommand(SetFullScreen);
                }
                return _setFullScreenMode;
            }
        }

        /// <summary>
        /// Only forwards the request. The switch itself happens in whatever MainViewModel does with
        /// "PromeniFullScreen".
        /// </summary>
        private void SetFullScreen()
        {
            Messenger.Default.Send<string, MainViewModel>("PromeniFullScreen");
        }

        /// <summary>
        /// Lazily created and cached like the other commands here, and always executable.
        /// </summary>
        public ICommand NewBookCommand
        {
            get
            {
                if (_newBookCommand == null)
                {
                    _newBookCommand = new RelayCommand(NewBook);
                }
                return _newBookCommand;
            }
        }

        /// <summary>
        /// Replaces the current book with a new one named in NewBookWindow. When a book is dirty
        /// and IsTrial is false, the user first picks Yes (save, then create), No (discard, then
        /// create) or Cancel; in every other case the dialog shows at once. Each successful path
        /// resets the same state: empty DocumentName so the next Save asks for a path, creator and
        /// editor rights granted, IsDirty and IsEsbx cleared, and the first page selected.
        /// </summary>
        private void NewBook()
        {
            if (Book!=null)
            {
                if (IsDirty && !IsTrial) // There is one document open and it's dirty
                {
                    MessageBoxResult mbr = MessageBox.Show(Prevod.Message_SaveMBKX, Prevod.Upozorenje, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation,MessageBoxResult.OK);

                    if (mbr == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                    // No drops the current book's changes without writing anything.
                    if (mbr == MessageBoxResult.No)
                    {
                        NewBookWindow win = new NewBookWindow(Prevod.NewBook_Naslov, Prevod.NewBook_Podnaslov);
                        win.DataContext = this;
                        win.Owner = Application.Current.MainWindow;
                        if (win.ShowDialog() == true)
                        {
                            Book = null;
                            Book = new BookViewModel(win.txtname.Text);
                            // Any layout value other than "1", such as null or "2", is stored as
                            // "0".
                            if (win.Layout == "1")
                            {
                                Book.Layout = "1";
                            }
                            else
                            {
                                Book.Layout = "0";
                            }

                            // An empty DocumentName marks the book as never saved, which makes
                            // SaveBookToDisk open a save dialog.
                            DocumentName = string.Empty;
                            Jestedeveloper = true; // Creator of the book
                            MozeEditor = true;
                            Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                            IsDirty = false;
                            // Clearing IsEsbx enables both save commands again, since their
                            // can-execute test is !IsEsbx.
                            IsEsbx = false;
                            // FirstOrDefault leaves SelectedPage null if the new book starts with
                            // no pages.
                            SelectedPage = Book.Pages.FirstOrDefault();
                        }
                    }
                    else if (mbr == MessageBoxResult.Yes)
                    {
                        // Yes saves the current book to a newly chosen file before the new book is
                        // created. Cancelling this dialog cancels the whole operation, and the old
                        // book stays open.
                        Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

                        dialog.DefaultExt = ".mbk";
                        dialog.Title = Prevod.SFD_MBK_Title;
                        dialog.Filter = Prevod.SFD_MBK_Filter;
                        dialog.FileName = Book.BookName;
                        // Only a non-empty remembered folder is used; otherwise the dialog picks
                        // its own starting folder.
                        if (Properties.Settings.Default.DefaultLecturesFolder != string.Empty && Properties.Settings.Default.DefaultLecturesFolder != null)
                        {
                            dialog.InitialDirectory = Properties.Settings.Default.DefaultLecturesFolder;
                        }

                        if (dialog.ShowDialog() == true)
                        {
                            // The chosen folder is remembered at once, even if the write below
                            // fails. For example, C:\Books\Physics.mbk stores C:\Books.
                            Properties.Settings.Default.DefaultLecturesFolder = System.IO.Path.GetDirectoryName(dialog.FileName);
                            Properties.Settings.Default.Save();

                            // A failed save keeps the unsaved book, so the new-book dialog follows
                            // only a save that succeeded.
                            bool snimljeno = false;
                            try
                            {
                                CreateBookXml(dialog.FileName);
                                snimljeno = true;
                            }
                            catch (Exception ex)
                            {
                                // A failure is shown twice: first a translated error window, then
                                // the raw exception text.
                                ErrorWindow win = new ErrorWindow(Prevod.Greska,Prevod.Greska_NeMoguDaSnimim);
                                win.Owner = Application.Current.MainWindow;
                                win.ShowDialog();
                                MessageBox.Show(ex.ToString());

                            }
                            if (snimljeno)
                            {
                                NewBookWindow win = new NewBookWindow(Prevod.NewBook_Naslov, Prevod.NewBook_Podnaslov);
                                win.DataContext = this;
                                win.Owner = Application.Current.MainWindow;
                                if (win.ShowDialog() == true)
                                {
                                    Book = null;
                                    Book = new BookViewModel(win.txtname.Text);
                                    if (win.Layout == "1")
                                    {
                                        Book.Layout = "1";
                                    }
                                    else
                                    {
                                        Book.Layout = "0";
                                    }

                                    DocumentName = string.Empty;
                                    Jestedeveloper = true; // Creator of the book
                                    MozeEditor = true;
                                    Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                                    IsDirty = false;
                                    IsEsbx = false;
                                    SelectedPage = Book.Pages.FirstOrDefault();
                                }
                            }
                        }
                    }

                }
                else // There is one document and it does not have changes
                {
                    // This branch is also reached when the book is dirty but IsTrial is true. In
                    // that case the book is replaced without any offer to save.
                    NewBookWindow win = new NewBookWindow(Prevod.NewBook_Naslov, Prevod.NewBook_Podnaslov);
                    win.DataContext = this;
                    win.Owner = Application.Current.MainWindow;
                    if (win.ShowDialog() == true)
                    {
                        Book = null;
                        Book = new BookViewModel(win.txtname.Text);
                        if (win.Layout == "1")
                        {
                            Book.Layout = "1";
                        }
                        else
                        {
                            Book.Layout = "0";
                        }

                        DocumentName = string.Empty;
                        Jestedeveloper = true; // Creator of the book
                        MozeEditor = true;
                        Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                        IsDirty = false;
                        IsEsbx = false;
                        SelectedPage = Book.Pages.FirstOrDefault();
                    }
                }
            }
            else // There isn't open document
            {
                // With no book there is nothing to save or discard. This path skips nulling Book
                // first but sets the same state as the other paths.
                NewBookWindow win = new NewBookWindow(Prevod.NewBook_Naslov, Prevod.NewBook_Podnaslov);
                win.DataContext = this;
                win.Owner = Application.Current.MainWindow;
                if (win.ShowDialog() == true)
                {
                    Book = new BookViewModel(win.txtname.Text);
                    if (win.Layout == "1")
                    {
                        Book.Layout = "1";
                    }
                    else
                    {
                        Book.Layout = "0";
                    }
                    Jestedeveloper = true; // Creator of the book
                    MozeEditor = true;
                    DocumentName = string.Empty;
                    Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                    IsDirty = false;
                    IsEsbx = false;
                    SelectedPage = Book.Pages.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Disabled while IsEsbx is true. The lambda calls SaveBookToDisk and discards nothing,
        /// since that method returns no value.
        /// </summary>
        public ICommand SaveBookToDiskCommand
        {
            get
            {
                if (_saveBookToDiskCommand == null)
                {
                    _saveBookToDiskCommand = new RelayCommand(() => { SaveBookToDisk(); }, () => !IsEsbx);
                }
                return _saveBookToDiskCommand;
            }
        }

        /// <summary>
        /// Writes the book to its current file, or asks for one when DocumentName is empty, then
        /// clears the book's dirty flag and every page's. Nothing here catches exceptions, so if
        /// CreateBookXml throws, the error goes up to the caller and the dirty flags stay set.
        /// </summary>
        private void SaveBookToDisk()
        {
            // ProveraImenaKnjige is a precondition: when it returns false, nothing is prompted or
            // written.
            if (!ProveraImenaKnjige())
            {
                return;
            }

            if (DocumentName == string.Empty) // When it is unsaved document
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

                // DefaultExt adds .mbk when the typed name has no extension.
                dialog.DefaultExt = ".mbk";
                dialog.Title = Prevod.SFD_MBK_Title1;
                dialog.Filter = Prevod.SFD_MBK_Filter;
                dialog.FileName = Book.BookName;
                if (Properties.Settings.Default.DefaultLecturesFolder != string.Empty && Properties.Settings.Default.DefaultLecturesFolder != null)
                {
                    dialog.InitialDirectory = Properties.Settings.Default.DefaultLecturesFolder;
                }
                if (dialog.ShowDialog() == true)
                {
                    Properties.Settings.Default.DefaultLecturesFolder = System.IO.Path.GetDirectoryName(dialog.FileName);
                    Properties.Settings.Default.Save();
                    CreateBookXml(dialog.FileName);
                    // DocumentName is set only after the write returns, so later saves go straight
                    // to this file.
                    DocumentName = dialog.FileName;
                    // For example, C:\Books\Physics.mbk gives the title Physics.mbk followed by "
                    // - " and a fixed application name.
                    Application.Current.MainWindow.Title = Path.GetFileName(dialog.FileName) + " - " + "MyBookMachine";
                    // Page flags are cleared along with IsDirty because each page tracks its own
                    // changes.
                    foreach (TemplateBookPage tbp in Book.Pages)
                    {
                        tbp.IsPageDirty = false;
                    }
                    IsDirty = false;
                }
            }
            else
            {
                // Overwrites the existing file without asking.
                CreateBookXml(DocumentName);
                foreach (TemplateBookPage tbp in Book.Pages)
                {
                    tbp.IsPageDirty = false;
                }
                IsDirty = false;
            }
        }

        /// <summary>
        /// Uses the same !IsEsbx can-execute rule as the Save command.
        /// </summary>
        public ICommand SaveasBookToDiskCommand
        {
            get
            {
                if (_saveasBookToDiskCommand == null)
                {
                    _saveasBookToDiskCommand = new RelayCommand(() => { SaveasBookToDisk(); }, () => !IsEsbx);
                }
                return _saveasBookToDiskCommand;
            }
        }

        /// <summary>
        /// Always asks for a target file, even when DocumentName is already set, and on success
        /// makes the new path the book's file. Unlike Save, it catches and shows exceptions from
        /// the dialog or the write, so they never reach the command.
        /// </summary>
        private void SaveasBookToDisk()
        {
            if (!ProveraImenaKnjige())
            {
                return;
            }

            try
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

                dialog.DefaultExt = ".mbk";
                dialog.Title = Prevod.SFD_MBK_Title1;
                dialog.Filter = Prevod.SFD_MBK_Filter;
                dialog.FileName = Book.BookName;
                if (Properties.Settings.Default.DefaultLecturesFolder != string.Empty && Properties.Settings.Default.DefaultLecturesFolder != null)
                {
                    dialog.InitialDirectory = Properties.Settings.Default.DefaultLecturesFolder;
                }
                if (dialog.ShowDialog() == true)
                {
                    Properties.Settings.Default.DefaultLecturesFolder = System.IO.Path.GetDirectoryName(dialog.FileName);
                    Properties.Settings.Default.Save();
                    CreateBookXml(dialog.FileName);
                    DocumentName = dialog.FileName;
                    Application.Current.MainWindow.Title = Path.GetFileName(dialog.FileName) + " - " + "MyBookMachine";
                    // The book has just been written, so its flags are cleared as Save does.
                    foreach (TemplateBookPage tbp in Book.Pages)
                    {
                        tbp.IsPageDirty = false;
                    }
                    IsDirty = false;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown. If the write failed before they were updated,
                // DocumentName, the title and the dirty flags keep their old values.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the whole Book to xmlfilename as one Book element holding header fields and a
        /// Pages list. It also writes back into Book: DeveloperId and DeveloperName on the first
        /// save that finds a license, Created if it is empty, and Programversion on every call.
        /// Changing element names or their order changes the file layout.
        /// </summary>
        void CreateBookXml(string xmlfilename)
        {
            // Developer details are filled only once, so a book that already has a DeveloperId
            // keeps it on every later save.
            if (Book.DeveloperId == string.Empty)
            {
                try
                {
                    var _licenseRequest = new LicenseValidationRequestInfo();
                    _licenseRequest.DontShowForms = true;
                    // Validation runs with DontShowForms, so no license window appears during a
                    // save. Without a license, NoLicenseException is swallowed and DeveloperId
                    // stays empty, so the next save tries again.
                    var license = SecureLicenseManager.Validate(this,null,_licenseRequest);
                    Book.DeveloperId = license.SerialNumber;
                    // For example, user "Editor" and organisation "Org" give "Editor, Org".
                    Book.DeveloperName = license.Username + ", " + license.Organization;
                }
                catch (NoLicenseException)
                {
                }
            }

            // Four-space indentation and UTF-8 give a readable text file. CloseOutput makes
            // disposing the writer close the file.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = ("    ");
            settings.CloseOutput = true;
            settings.Encoding = Encoding.UTF8;

            // XmlWriter.Create on a path creates or overwrites the file as soon as the writer
            // opens.
            using (XmlWriter writer = XmlWriter.Create(xmlfilename, settings))
            {
                writer.WriteStartElement("Book");

                // Header values go through Kripto.Crypt, but Programversion, Layout,
                // CoverPageColor, the Reserved fields and all page content are written as stored.
                // Code that reads the file has to treat the same elements the same way.
                writer.WriteElementString("BookName", Kripto.Crypt(Book.BookName));
                writer.WriteElementString("BookId", Kripto.Crypt(Book.BookId));

                // Created is set only when it is missing, so re-saving keeps the first save time.
                // It is formatted with the current culture.
                if (string.IsNullOrEmpty(Book.Created))
                    Book.Created = DateTime.Now.ToString();
                writer.WriteElementString("BookCreated", Kripto.Crypt(Book.Created));

                writer.WriteElementString("BookDescription", Kripto.Crypt(Book.Description));
                writer.WriteElementString("BookEndUserId", Kripto.Crypt(Book.EndUserId));
                writer.WriteElementString("BookDeveloperId", Kripto.Crypt(Book.DeveloperId));

                // Programversion is overwritten on every save with this assembly's four-part
                // version, so the file records the program that last wrote it.
                Book.Programversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                writer.WriteElementString("Programversion", Book.Programversion);
                writer.WriteElementString("DeveloperName", Kripto.Crypt(Book.DeveloperName));
                writer.WriteElementString("UserName", Kripto.Crypt(Book.UserName));
                writer.WriteElementString("UserMail", Kripto.Crypt(Book.UserMail));

                writer.WriteElementString("FreeToPlay", Kripto.Crypt(Book.FreeToPlay.ToString()));
                writer.WriteElementString("FreeToEdit", Kripto.Crypt(Book.FreeToEdit.ToString()));
                writer.WriteElementString("PlayPassword", Kripto.Crypt(Book.PlayPassword));
                writer.WriteElementString("EditPassword", Kripto.Crypt(Book.EditPassword));
                writer.WriteElementString("Layout", Book.Layout);

                writer.WriteElementString("AuthorName", Kripto.Crypt(Book.AuthorName));

                // CoverPageColor and PageColor are written with ToString, so their text form
                // depends on that type's ToString.
                writer.WriteElementString("CoverPageColor", Book.CoverPageColor.ToString());

                // The seven Reserved values are written as they are, whatever they hold.
                writer.WriteElementString("Reserved1", Book.Reserved1);
                writer.WriteElementString("Reserved2", Book.Reserved2);
                writer.WriteElementString("Reserved3", Book.Reserved3);
                writer.WriteElementString("Reserved4", Book.Reserved4);
                writer.WriteElementString("Reserved5", Book.Reserved5);
                writer.WriteElementString("Reserved6", Book.Reserved6);
                writer.WriteElementString("Reserved7", Book.Reserved7);

                // Pages are written in collection order, one Page element each, with a fixed child
                // order.
                writer.WriteStartElement("Pages");
                foreach (TemplateBookPage pg in this.Book.Pages)
                {
                    writer.WriteStartElement("Page");
                    // PageName and PageId go through ToString, so a null value throws here. A null
                    // string passed straight to WriteElementString writes an empty element
                    // instead.
                    writer.WriteElementString("PageName", pg.PageName.ToString());
                    writer.WriteElementString("PageId", pg.PageId.ToString());
                    writer.WriteElementString("IsHeaderVisible", pg.IsHeaderVisible.ToString());
                    writer.WriteElementString("IsFooterVisible", pg.IsFooterVisible.ToString());
                    writer.WriteElementString("IsHardPage", pg.IsHardPage.ToString());

                    writer.WriteElementString("PageColor", pg.PageColor.ToString());
                    writer.WriteElementString("Type", pg.PageType);
                    
                    writer.WriteElementString("Header", pg.HeaderText);
                    writer.WriteElementString("Footer", pg.FooterText);

                    writer.WriteElementString("Rtf1", pg.Rtf1);
                    writer.WriteElementString("Rtf2", pg.Rtf2);
                    writer.WriteElementString("Rtf3", pg.Rtf3);

                    writer.WriteElementString("Text1", pg.Text1);
                    writer.WriteElementString("Text2", pg.Text2);
                    writer.WriteElementString("Text3", pg.Text3);

                    writer.WriteElementString("PdfPath", pg.PdfPath);
                    writer.WriteElementString("Video1", pg.Video1);
                    writer.WriteElementString("Youtube", pg.Youtube);

                    writer.WriteElementString("Image1", pg.Image1);
                    writer.WriteElementString("ImageText1", pg.ImageText1);
                    writer.WriteElementString("Image2", pg.Image2);
                    writer.WriteElementString("ImageText2", pg.ImageText2);
                    writer.WriteElementString("Image3", pg.Image3);
                    writer.WriteElementString("ImageText3", pg.ImageText3);

                    writer.WriteElementString("Image4", pg.Image4);
                    writer.WriteElementString("ImageText4", pg.ImageText4);
                    writer.WriteElementString("Image5", pg.Image5);
                    writer.WriteElementString("ImageText5", pg.ImageText5);
                    writer.WriteElementString("Image6", pg.Image6);
                    writer.WriteElementString("ImageText6", pg.ImageText6);

                    writer.WriteElementString("Image7", pg.Image7);
                    writer.WriteElementString("ImageText7", pg.ImageText7);
                    writer.WriteElementString("Image8", pg.Image8);
                    writer.WriteElementString("ImageText8", pg.ImageText8);
                    writer.WriteElementString("Image9", pg.Image9);
                    writer.WriteElementString("ImageText9", pg.ImageText9);

                    // Each of the three MMControl blocks reads SelectedAction.ActionId. So every
                    // page needs all three controls, each with an action selected, or the save
                    // throws.
                    writer.WriteStartElement("MMControl1");
                    writer.WriteElementString("Action", pg.MMControl1.SelectedAction.ActionId.ToString());
                    writer.WriteElementString("ImagePath", pg.MMControl1.ImagePath);
                    writer.WriteElementString("FileToPlay", pg.MMControl1.FileToPlayPath);
                    writer.WriteElementString("InfoText", pg.MMControl1.InfoText);
                    writer.WriteElementString("TaskText", pg.MMControl1.TaskText);
                    writer.WriteElementString("IsTaskVisible", pg.MMControl1.IsTaskVisible.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("MMControl2");
                    writer.WriteElementString("Action", pg.MMControl2.SelectedAction.ActionId.ToString());
                    writer.WriteElementString("ImagePath", pg.MMControl2.ImagePath);
                    writer.WriteElementString("FileToPlay", pg.MMControl2.FileToPlayPath);
                    writer.WriteElementString("InfoText", pg.MMControl2.InfoText);
                    writer.WriteElementString("TaskText", pg.MMControl2.TaskText);
                    writer.WriteElementString("IsTaskVisible", pg.MMControl2.IsTaskVisible.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("MMControl3");
                    writer.WriteElementString("Action", pg.MMControl3.SelectedAction.ActionId.ToString());
                    writer.WriteElementString("ImagePath", pg.MMControl3.ImagePath);
                    writer.WriteElementString("FileToPlay", pg.MMControl3.FileToPlayPath);
                    writer.WriteElementString("InfoText", pg.MMControl3.InfoText);
                    writer.WriteElementString("TaskText", pg.MMControl3.TaskText);
                    writer.WriteElementString("IsTaskVisible", pg.MMControl3.IsTaskVisible.ToString());
                    writer.WriteEndElement();

                    // The TTFiles and TTDetails wrappers are written for every page, empty when
                    // the page has no items.
                    writer.WriteStartElement("TTFiles");
                    foreach(TTFile ttf in pg.TTFiles)
                    {
                        writer.WriteStartElement("TTFile");
                        writer.WriteElementString("IsInternetLink", ttf.IsInternetLink.ToString());
                        writer.WriteElementString("OrderNo", ttf.OrderNo);
                        writer.WriteElementString("Description", ttf.Description);
                        writer.WriteElementString("CopyrightNotes", ttf.CopyrightNotes);
                        writer.WriteElementString("FilePath", ttf.FilePath);
                        writer.WriteElementString("RelativeFilePath", ttf.RelativeFilePath);
                        writer.WriteElementString("Comment", ttf.Comment);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("TTDetails");
                    foreach (TTableDetail ttd in pg.TTDetails)
                    {
                        writer.WriteStartElement("TTDetail");
                        writer.WriteElementString("Minute", ttd.Minute.ToString());
                        writer.WriteElementString("Name", ttd.Name);
                        writer.WriteElementString("Comment", ttd.Comment);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                // Flush pushes any buffered output before disposing the writer closes the file.
                writer.Flush();
            }
        }

        #endregion
    }
}
