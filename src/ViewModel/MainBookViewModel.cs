/*
 * Acts as the view model behind the book window. It holds the open book, its dirty, trial, busy
 * and mode flags, and the header and footer text, all exposed as change-notifying properties for
 * binding. The constructor registers for string messages on the MvvmLight Messenger, works out the
 * license state and reports it to MainViewModel, which relays it back so MessageReceived sets
 * IsTrial. MessageReceived is the one entry point for string messages: it answers exit queries
 * with the dirty state, opens book paths, and toggles the dirty, trial and busy flags. Commands
 * are created lazily and cached. The close command handles the trial, packed and plain cases and
 * prompts to save before setting Book to null; the pack and unpack commands write a book out
 * through save dialogs with .mbkx and .mbk default extensions.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Elrivik;
using Elrivik.Model;
using Elrivik.Resources;
using Elrivik.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;

using DeployLX.Licensing.v4;
using System.Windows.Media.Animation;
using Elrivik.View;
using Elrivik.PageTemplates;

namespace Elrivik.ViewModel
{
    [System.ComponentModel.DataObject]
    public partial class MainBookViewModel: ViewModelBase
    {
        #region Members here

        private string indexfilepath;

        /// <summary>
        /// The open book. Null means no book is open, which disables every command whose CanExecute
        /// tests Book.
        /// </summary>
        private BookViewModel _book;
        private string _documentName;

        private bool _useFooterForNewPage;
        private bool _useHeaderForNewPage;
        private Boolean _isEsbx;

        /// <summary>
        /// Starts true. The close command sets MozeEditor back to true only on its non-packed path.
        /// </summary>
        private bool _mozeEditor = true;

        /// <summary>
        /// Folder whose top-level files UnpackBookToDisk copies next to the chosen .mbk file. It is
        /// tested with Directory.Exists before use, so a folder that does not exist means nothing
        /// is copied.
        /// </summary>
        private string odakleraspakuje = String.Empty;
        private bool _isTrial;
        /// <summary>
        /// Holds the serial chosen by the constructor: the license file's serial, the helper's
        /// serial, or an empty string in trial mode or when the check fails. It stays null when
        /// NoLicenseException is caught.
        /// </summary>
        private string _myId;
        private bool jestedeveloper;

        /// <summary>
        /// Staging text: the copy commands push it onto pages, and the get commands fill it from
        /// the selected page.
        /// </summary>
        private string _headerText;
        private string _footerText;
        private TemplateBookPage _selectedPage;

        public bool Jestedeveloper
        {
            get { return jestedeveloper; }
            set { jestedeveloper = value; RaisePropertyChanged("Jestedeveloper"); }
        }
        public string MyId
        {
            get { return _myId; }
            set { _myId = value; RaisePropertyChanged("MyId"); }
        }
        public Boolean IsTrial
        {
            get { return _isTrial; }
            set { _isTrial = value; RaisePropertyChanged("IsTrial"); }
        }
        public bool MozeEditor
        {
            get { return _mozeEditor; }
            set { _mozeEditor = value; RaisePropertyChanged("MozeEditor"); }
        }
        public Boolean IsEsbx
        {
            get { return _isEsbx; }
            set { _isEsbx = value; RaisePropertyChanged("IsEsbx"); }
        }
        
        private Boolean isBusy;
        public Boolean IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; RaisePropertyChanged("IsBusy"); }
        }
        bool _isDirty;

        public bool IsDirty
        {
            
            get
            {
                
                return _isDirty;
            }
            set
            {
                // Assigning the current value returns early and raises no notification. The
                // constructor's IsDirty = false on the default false therefore raises nothing.
                if (value == _isDirty)
                    return;

                _isDirty = value;
                RaisePropertyChanged("IsDirty");
            }
        }
        
        
        public string DocumentName
        {
            get { return _documentName; }
            set 
            { 
                _documentName = value;
                RaisePropertyChanged("DocumentName");
            }
        }
        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; RaisePropertyChanged("HeaderText"); }
        }
        public string FooterText
        {
            get { return _footerText; }
            set { _footerText = value; RaisePropertyChanged("FooterText"); }
        }

        public bool UseHeaderForNewPage
        {
            get { return _useHeaderForNewPage; }
            set { _useHeaderForNewPage = value; RaisePropertyChanged("UseHeaderForNewPage"); }
        }
        public bool UseFooterForNewPage
        {
            get { return _useFooterForNewPage; }
            set { _useFooterForNewPage = value; RaisePropertyChanged("UseFooterForNewPage"); }
        }
        /// <summary>
        /// Setting Book to null is how every close path discards the open book. The setter always
        /// notifies, even for the same value.
        /// </summary>
        public BookViewModel Book
        {
            get { return _book; }
            set {
                _book = value;
                 RaisePropertyChanged("Book");
                 
            }
        }

        public TemplateBookPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                // A null value is ignored, so a binding cannot clear the selection. The last
                // non-null page stays in SelectedPage.
                if (value != null)
                {
                    _selectedPage = value;
                    RaisePropertyChanged("SelectedPage");
                }
            }
        }
      

       

        #endregion
        #region Constructors here

        
        /// <summary>
        /// Initializes a new instance of the MainBookViewModel class.
        /// </summary>
        public MainBookViewModel()
        {
            //To je registrace zpráv
            Messenger.Default.Register<String>(this, MessageReceived);
            // This Send, like the others typed with MainViewModel, reaches only recipients of that
            // type; MainViewModel passes it on to this class, whose MessageReceived then sets
            // IsTrial. An existing license file skips the licensing check entirely.
            IsDirty = false;
            if (MbmApi.Kripto.LicenseFileExist())
            {
                // The field is written directly, so MyId raises no change notification here.
                _myId = MbmApi.Kripto.Serial;
                Messenger.Default.Send<String, MainViewModel>("SetTrialFalse");
                return;
            }
            // Exceptions from the helper other than NoLicenseException are not caught below and
            // escape the constructor.
            LicenseHelper licHelper = new LicenseHelper();
            try
            {
                // When Check returns false, this path sends no trial message, so IsTrial keeps its
                // default false and only the id is cleared.
                if (licHelper.Check(true))
                {
                    if (licHelper.IsTrial == true)
                    {
                        //Trial mode
                        _myId = String.Empty;
                    }
                    else
                    {
                        _myId = licHelper.GetSerialNumber();
                    }
                }
                else
                {
                    _myId = string.Empty;
                }


            }
            catch (NoLicenseException)
            {
                // Only this case marks the session as trial. The message box is shown first, and
                // then SetTrialTrue goes out.
                string poruka = Prevod.Message_NoLicense;
                MessageBox.Show(poruka);
                Messenger.Default.Send<String, MainViewModel>("SetTrialTrue");
            }
        }
        

        

        
        /// <summary>
        /// Every test below is a separate if, so each message is checked against all of them, and a
        /// message that matches none is ignored. The comparisons are exact and case-sensitive,
        /// except for the .mbk substring test.
        /// </summary>
        private void MessageReceived(string message)
        {
            // Answers an exit query with the dirty state as the string "true" or "false", sent to
            // MainViewModel recipients.
            if (message == "Exit")
            {
                if (IsDirty==true)
                {
                    Messenger.Default.Send<String, MainViewModel>("true");
                }
                else
                {
                    Messenger.Default.Send<String, MainViewModel>("false");
                }
            }
            if (message == "SetIsBookDirty")
            {
                // The dirty-flag messages are ignored while no book is open, so IsDirty keeps its
                // value.
                if (Book != null)
                {
                    IsDirty = true;
                }
            }
            if (message == "SetIsBookNotDirty")
            {
                if (Book != null)
                {
                    IsDirty = false;
                }
            }
            
            // Any message containing ".mbk" anywhere, a path ending in .mbkx included, is passed
            // to OpenBook. IsDirty is cleared afterwards, so the newly opened book starts out not
            // dirty.
            if (message.Contains(".mbk") == true)
            {
                OpenBook(message);
                IsDirty = false;
            }
            if (message == "SetTrialTrue")
            {
                IsTrial = true;
            }
            if (message == "SetTrialFalse")
            {
                IsTrial = false;
            }
            if (message=="SetIsBusy")
            {
                isBusy = true;
            }
            if (message == "SetIsNotBusy")
            {
                isBusy = false;
            }
            
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each command below follows the same pattern: its field stays null until the property is
        /// first read, and from then on every binding gets that one cached RelayCommand.
        /// </summary>
        ICommand _cancelCommand;
       
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(CancelCommandExecute, CancelCommandCanExecute);
                }
                return _cancelCommand;
            }
        }
        /// <summary>
        /// The close command is available only while a book is open.
        /// </summary>
        private bool CancelCommandCanExecute()
        {
            return (Book != null);
        }
        private void CancelCommandExecute()
        {
            // Leaving full screen is tried first. A failure is appended to Error.log, a relative
            // path resolved against the current working directory, and closing carries on.
            try
            {
                Messenger.Default.Send<String, MainViewModel>("UgasiFullScreen");

            }
            catch (Exception ex)
            {
                string outputFile = "Error.log";
                // File.AppendText creates the log if it is missing and appends otherwise. The date
                // uses the current culture's short format.
                using (StreamWriter sw = File.AppendText(outputFile))
                {
                    sw.WriteLine("**************************************************");
                    sw.WriteLine(DateTime.Now.ToShortDateString() + ":Closing fullscreen");
                    sw.Write(ex.ToString());
                    sw.WriteLine("**************************************************");
                }
            }
            try
            {
                // Trial sessions are handled here and return early, so MozeEditor and the window
                // title are not reset on this path; the finally block still runs.
                if (IsTrial == true)
                {
                    if (IsDirty == true)
                    {
                        // Only an explicit true from the trial dialog opens registration, and the
                        // book then stays open and dirty. False, or null when the dialog is
                        // closed, discards the book.
                        bool? Dogovor = new TrialModeWindow{Owner=Application.Current.MainWindow}.ShowDialog();
                        if (Dogovor != null && Dogovor == true)
                        {
                            var tw = new RegisterWindow{Owner=Application.Current.MainWindow};
                            tw.ShowDialog();

                        }
                        else
                        {
                            IsDirty = false;
                            Book = null;
                            IsEsbx = false;
                        }
                    }
                    else
                    {
                        IsDirty = false;
                        Book = null;
                        IsEsbx = false;
                    }
                    return;

                }
                // Packed book: Yes packs through PackBookToDisk and leaves the book open and
                // dirty, No discards it and restores the title, and Cancel changes nothing.
                if (IsEsbx == true)
                {
                    if (IsDirty == true)
                    {
                        string porukacz = Prevod.Message_SaveMBKX;
                        string porukanz = Prevod.Warning_MBKX;
                        MessageBoxResult rezultat = MessageBox.Show(
                            porukacz,
                            porukanz, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.OK);
                        if (rezultat != MessageBoxResult.Cancel)
                        {
                            if (rezultat == MessageBoxResult.No)
                            {
                                IsDirty = false;
                                Book = null;
                                IsEsbx = false;
                                Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                            }
                            else if (rezultat == MessageBoxResult.Yes)
                            {
                                PackBookToDisk();
                            }
                        }
                    }
                    else
                    {
                        IsDirty = false;
                        Book = null;
                        IsEsbx = false;
                        Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;
                    }

                }
                else
                {
                    // Plain book: a dirty book prompts to save as .mbk. Cancel leaves everything
                    // unchanged, No discards the book, and Yes closes it only after the save
                    // succeeds.
                    if (Book != null)
                    {
                        if (IsDirty == true && IsTrial == false)
                        {
                            string porukacz = Prevod.Message_SaveMBKX;
                            string porukanz = Prevod.Warning;
                            MessageBoxResult rezultat = MessageBox.Show(
                                porukacz,
                                porukanz, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, MessageBoxResult.OK);
                            if (rezultat != MessageBoxResult.Cancel)
                            {
                                if (rezultat == MessageBoxResult.No)
                                {
                                    IsDirty = false;
                                    Book = null;
                                    IsEsbx = false;
                                    Application.Current.MainWindow.Title = Prevod.BookMainWindow_Title;

                                }
                                else if (rezultat == MessageBoxResult.Yes)
                                {
                                    SaveFileDialog sfd = new SaveFileDialog();
                                    sfd.DefaultExt = ".mbk";
                                    string tit = Prevod.SFD_MBK_Title;
                                    string fil = Prevod.SFD_MBK_Filter;
                                    sfd.Title = tit;
                                    sfd.Filter = fil;
                                    sfd.FileName = Book.BookName;

                                    // The remembered folder is used only when it is neither empty
                                    // nor null; otherwise the dialog chooses its own start folder.
                                    if ((Properties.Settings.Default.DefaultLecturesFolder != string.Empty) && (Properties.Settings.Default.DefaultLecturesFolder != null))
                                        sfd.InitialDirectory = Properties.Settings.Default.DefaultLecturesFolder;


                                    if (sfd.ShowDialog() == true)
                                    {
                                        // The folder is stored and saved before writing, so it is
                                        // remembered even if CreateBookXml then throws.
                                        Properties.Settings.Default.DefaultLecturesFolder = System.IO.Path.GetDirectoryName(sfd.FileName);
                                        Properties.Settings.Default.Save();
                                        // A failed save keeps the book open and dirty; it is
                                        // closed only after a save that succeeded.
                                        bool snimljeno = false;
                                        try
                                        {
                                            CreateBookXml(sfd.FileName);
                                            snimljeno = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            // On failure, the error window and then the raw
                                            // exception text are shown, and the book stays open.
                                            new ErrorWindow("Fehler !", "Tut mir leid, kann .mbk-Datei nicht speichern") { Owner =

                                                Application.Current.MainWindow }.ShowDialog();
                                            MessageBox.Show(ex.ToString());
                                        }
                                        if (snimljeno)
                                        {
                                            IsDirty = false;
                                            Book = null;
                                            IsEsbx = false;
                                            Application.Current.MainWindow.Title = "MyBookMachine";

                                        }
                                    }
                                }
                            }
                            
                        }
                        else
                        {

                            IsDirty = false;
                            Book = null;
                            IsEsbx = false;
                            Application.Current.MainWindow.Title = "MyBookMachine";
                        }
                    }
                    else
                    {
                        // With no book open, the flags are simply reset.
                        IsDirty = false;
                        Book = null;
                        IsEsbx = false;
                    }

                    // Only the non-packed path reaches this line; the packed path leaves
                    // MozeEditor as it was.
                    MozeEditor = true;

                }

            }
            catch (Exception ex) 
            {
                
                // Any other failure while closing is logged the same way, tagged "Closing book",
                // and then swallowed.
                string outputFile = "Error.log";
                using (StreamWriter sw = File.AppendText(outputFile))
                {
                    sw.WriteLine("**************************************************");
                    sw.WriteLine(DateTime.Now.ToShortDateString() + ":Closing book");
                    sw.Write(ex.ToString());
                    sw.WriteLine("**************************************************");
                }
               
            }
            finally
            {
                // Runs on every exit from the method, including the trial return and logged
                // failures. It forces a full collection and waits for finalizers after the book
                // reference has been dropped.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            
        }
        ICommand _copyFooterCommand;
        public ICommand CopyFooterCommand
        {
            get
            {
                if (_copyFooterCommand == null)
                {
                    // Enabled only while a book is open, since CopyFooter iterates Book.Pages.
                    _copyFooterCommand = new RelayCommand(CopyFooter, () => Book != null);
                }
                return _copyFooterCommand;
            }
        }

        /// <summary>
        /// The command is offered only while a book is open. Copying does not set IsDirty.
        /// </summary>
        private void CopyFooter()
        {
            foreach (TemplateBookPage tbp in Book.Pages)
            {
                // Every page gets the same FooterText, assigned as is with null included, which
                // overwrites any page-specific footer.
                tbp.FooterText = FooterText;
            }
        }

        ICommand _copyFooterToSelectedCommand;
        public ICommand CopyFooterToSelectedCommand
        {
            get
            {
                if (_copyFooterToSelectedCommand == null)
                {
                    // No CanExecute is given, so the command is always enabled and does nothing
                    // when no page is selected.
                    _copyFooterToSelectedCommand = new RelayCommand(CopyFooterToSelected);
                }
                return _copyFooterToSelectedCommand;
            }
        }
        private void CopyFooterToSelected()
        {
            if (SelectedPage != null)
            {
                SelectedPage.FooterText = FooterText;


            }

        }
        ICommand _copyHeaderCommand;
        public ICommand CopyHeaderCommand
        {
            get
            {
                if (_copyHeaderCommand == null)
                {
                    _copyHeaderCommand = new RelayCommand(CopyHeader, () => Book != null);
                }
                return _copyHeaderCommand;
            }
        }

        /// <summary>
        /// The command is offered only while a book is open. Copying does not set IsDirty.
        /// </summary>
        private void CopyHeader()
        {
            foreach (TemplateBookPage tbp in Book.Pages)
            {
                tbp.HeaderText = HeaderText;
            }
        }

        ICommand _copyHeaderToSelectedCommand;
        public ICommand CopyHeaderToSelectedCommand
        {
            get
            {
                if (_copyHeaderToSelectedCommand == null)
                {
                    _copyHeaderToSelectedCommand = new RelayCommand(CopyHeaderToSelected);
                }
                return _copyHeaderToSelectedCommand;
            }
        }
        /// <summary>
        /// Header counterpart of CopyFooterToSelected: only the selected page changes.
        /// </summary>
        private void CopyHeaderToSelected()
        {
            if (SelectedPage != null)
            {
                SelectedPage.HeaderText = HeaderText;
            }
        }

        ICommand _getHeaderCommand;
        public ICommand GetHeaderCommand
        {
            get
            {
                if (_getHeaderCommand == null)
                {
                    _getHeaderCommand = new RelayCommand(GetHeader);
                }
                return _getHeaderCommand;
            }
        }
        /// <summary>
        /// Reverse of CopyHeaderToSelected: pulls the selected page's header into HeaderText so it
        /// can be edited or copied to other pages.
        /// </summary>
        private void GetHeader()
        {
            if (SelectedPage != null)
            {
                HeaderText = SelectedPage.HeaderText;
            }
        }

        ICommand _getFooterCommand;
        public ICommand GetFooterCommand
        {
            get
            {
                if (_getFooterCommand == null)
                {
                    _getFooterCommand = new RelayCommand(GetFooter);
                }
                return _getFooterCommand;
            }
        }

        /// <summary>
        /// Reverse of CopyFooterToSelected: pulls the selected page's footer into FooterText.
        /// </summary>
        private void GetFooter()
        {
            if (SelectedPage != null)
            {
                FooterText = SelectedPage.FooterText;
            }
        }



        ICommand _unpackBookToDiskCommand;
        public ICommand UnpackBookToDiskCommand
        {
            get
            {
                if (_unpackBookToDiskCommand == null)
                {
                    // Enabled only while IsEsbx is true.
                    _unpackBookToDiskCommand =
                     new RelayCommand(() => UnpackBookToDisk(), () => IsEsbx);
                }
                return _unpackBookToDiskCommand;
            }
        }

        /// <summary>
        /// Raspakuje MBKX u folder da bi se prepakovala u MBK
        /// </summary>
        private void UnpackBookToDisk()
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = ".mbk";
                sfd.Title = Prevod.SFD_MBK_Title1;
                sfd.Filter = Prevod.SFD_MBK_Filter;
                if (sfd.ShowDialog() == true)
                {
                    // IsBusy is raised only after a file is confirmed, so cancelling the dialog
                    // never shows the busy state.
                    IsBusy = true;
                    // The book XML is written to the chosen path before any files are copied next
                    // to it.
                    CreateBookXmlWithUnpackFolderPath(sfd.FileName);
                    string putanja = System.IO.Path.GetDirectoryName(sfd.FileName);
                    // Only top-level files are copied, because Directory.GetFiles does not
                    // recurse, and any file named index.mbk is skipped. Each file keeps its name
                    // in the chosen file's folder and overwrites an existing one. For example,
                    // with out\book.mbk chosen, pic.png from the source folder becomes
                    // out\pic.png.
                    if (Directory.Exists(odakleraspakuje))
                    {
                        string[] sadrzaj = Directory.GetFiles(odakleraspakuje);
                        foreach (var item in sadrzaj)
                        {
                            if (System.IO.Path.GetFileName(item) != "index.mbk")
                            {
                                string ime = System.IO.Path.GetFileName(item);
                                string napisati_kao = System.IO.Path.Combine(putanja, ime);
                                File.Copy(item, napisati_kao, true);
                            }
                        }
                    }
                  
                    // Busy is cleared before the success message. The finally block clears it
                    // again, which covers the exception path.
                    IsBusy = false;
                    MessageBox.Show(Prevod.Message_KnjigaRaspakovana);
                }

            }

            
            catch (Exception ex)
            {
                // Any failure, whether in the dialog, the XML write or a copy, is shown as raw
                // exception text, and files copied before it stay where they are.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Napakuje direktoraijum sa skinutim MBK u taj direktorujum nazad u MBKX
        /// </summary>
        ICommand _packBookToDiskCommand;
        public ICommand PackBookToDiskCommand
        {
            get
            {
                if (_packBookToDiskCommand == null)
                {
                    // Enabled only while a book is open, since PackBookToDisk reads Book.BookName.
                    _packBookToDiskCommand =
                       new RelayCommand(() => PackBookToDisk(), () => Book != null);
                }
                return _packBookToDiskCommand;
            }
        }

        /// <summary>
        /// Requires an open Book for its name; the pack command is offered only while one is open.
        /// </summary>
        private void PackBookToDisk()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".mbkx";
            sfd.Filter = Prevod.SFD_MBKX_Filter;
            sfd.Title = Prevod.SFD_MBKX_Title1;
            sfd.FileName = Book.BookName;
            // Uses its own remembered folder, separate from the one used for .mbk saves in the
            // close command.
            if ((Properties.Settings.Default.DefaultPackAndGoFolder != string.Empty) && (Properties.Settings.Default.DefaultPackAndGoFolder != null))
                sfd.InitialDirectory = Properties.Settings.Default.DefaultPackAndGoFolder;
              try
                {

                    if (sfd.ShowDialog() == true)
                    {
                        // The folder is remembered before packing, so it is stored even when Pack
                        // fails.
                        Properties.Settings.Default.DefaultPackAndGoFolder = System.IO.Path.GetDirectoryName(sfd.FileName);
                        Properties.Settings.Default.Save();
                        // dp is index.mbk in the folder of the chosen file. For a chosen
                        // D\book.mbkx, Pack receives D\book.mbkx and D\index.mbk.
                        string dp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sfd.FileName), "index.mbk");
                        // Pack has already shown its own error when it fails.
                        if (!Pack(sfd.FileName, dp))
                            return;
                        string poruka1 = Prevod.Poruka_MBKX_Snimanje;
                        string poruka2 = Prevod.Poruka_MBKX_Snimljeno;
                        new InfoWindow(poruka1, poruka2) { Owner = Application.Current.MainWindow }.ShowDialog();
                    }
                }
                catch(Exception ex)
                {
                    //Nisam mogao da snimim i ispisujem poruku
                    MessageBox.Show(ex.ToString());
                    // Exceptions from the dialog or from Pack show the raw text first and then a
                    // localized error window; no success window appears.
                    string poruka1 = Prevod.Greska;
                    string poruka2 = Prevod.Greska_NeMoguDaSnimim;
                    new ErrorWindow(poruka1, poruka2) { Owner = Application.Current.MainWindow }.ShowDialog();
                }
 
        }

        /// <summary>
        /// Backing fields for further cached commands, each starting null.
        /// </summary>
        ICommand _moveUpCommand;
        ICommand _moveDownCommand;
        ICommand _copyPageCommand;
        ICommand _deletePageCommand;
        ICommand _loadPageFromTemplateCommand;
        ICommand _loadPageFromDiskCommand;
        ICommand _savePageToDiskCommand;
        ICommand _openBookFromDisk;
        ICommand _setModeCommand;
        ICommand _setModeEditorCommand;
        ICommand _setModePlayerCommand;
        ICommand _setFullScreenMode;
        ICommand _newBookCommand;
        ICommand _saveBookToDiskCommand;
        ICommand _saveasBookToDiskCommand;
        ICommand _loadCoverImageCommand;
        ICommand _deleteCoverImageCommand;
        ICommand _showCoverImageCommand;

        #endregion

    }
}
