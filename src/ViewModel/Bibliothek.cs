/*
 * Manages a three-level catalogue in which registars hold libraries and libraries hold books. The
 * catalogue lives in one BookBase, which is loaded from an XML file under the user's local
 * application data folder when the object is built. The whole BookBase is written back after each
 * confirmed add, edit or delete. Commands open dialog windows bound directly to the item being
 * added or edited; a confirmed dialog commits and saves, and a cancelled edit restores fields
 * copied before the dialog opened. The current selections decide which commands are enabled and
 * which view SearchResults exposes, and the search commands set and clear that view's filter.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Elrivik.Model;
using Elrivik.View;
using Elrivik.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using System.Xml.Serialization;
using System.Windows.Input;
using Elrivik.Resources;
using System.Xml.Linq;
using System.ComponentModel.Design;

namespace Elrivik.ViewModel
{
    public class Bibliothek : ViewModelBase
    {
        #region Polja
        /// <summary>
        /// Full path of the data file, fixed in the constructor and used by both GetRegistars and
        /// SavebaseLevel.
        /// </summary>
        private string localdatapath;
        /// <summary>
        /// Starts as an empty string rather than null, so the search command's length check and the
        /// cancel command's emptiness check can read it before anything is typed.
        /// </summary>
        private string _searchText = "";
        private bool isBusy;
        private ObservableCollection<BookRegistar> _bookregistars;
        private ListCollectionView _searchResults;
        private MyBook _selectedBook;
        private BookRegistar _selectedRegistar;
        private BookLibrary _selectedLibrary;
        /// <summary>
        /// Entry built from a book file by worker_DoWork and OpenBookFromFile; it is separate from
        /// SelectedBook, which points into the catalogue.
        /// </summary>
        private MyBook _myBook;
        private BookViewModel _book;
        private bool isMiddleVisible;
        /// <summary>
        /// Root of the whole catalogue and the object SavebaseLevel serializes; GetRegistars may
        /// replace it with a freshly deserialized instance.
        /// </summary>
        private BookBase _baseLevel;
        #endregion

        #region Properties

        public BookViewModel Book
        {
            get { return _book; }
            set
            {
                _book = value;
                RaisePropertyChanged("Book");
            }
        }
        public MyBook MyBook
        {
            get { return _myBook; }
            set
            {
                _myBook = value;
                RaisePropertyChanged("MyBook");
            }
        }

        public bool IsMiddleVisible
        {
            get { return isMiddleVisible; }
            set
            {
                isMiddleVisible = value;
                RaisePropertyChanged("IsMiddleVisible");
            }
        }
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        internal BookBase BaseLevel
        {
            get { return _baseLevel; }
            set
            {
                _baseLevel = value;
                RaisePropertyChanged("BaseLevel");
            }
        }
        public MyBook SelectedBook
        {
            get { return _selectedBook; }
            set {
                _selectedBook = value;
                RaisePropertyChanged("SelectedBook");
            }
        }
        public BookLibrary SelectedLibrary
        {
            get { return _selectedLibrary; }
            set { 
                _selectedLibrary = value;
                RaisePropertyChanged("SelectedLibrary");
                // Also announces SearchResults, because that property's getter rebuilds its view
                // from the newly selected library's Books.
                RaisePropertyChanged("SearchResults"); 
            }
        }
        public BookRegistar SelectedRegistar
        {
            get { return _selectedRegistar; }
            set {
                _selectedRegistar = value;
                RaisePropertyChanged("SelectedRegistar");
            }
        }
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }
        /// <summary>
        /// Has no backing field of its own: reads and writes go to _baseLevel, so the property
        /// follows whichever BookBase instance is current, including one swapped in by
        /// GetRegistars.
        /// </summary>
        public ObservableCollection<BookRegistar> BookRegistars 
        {
            get { return _baseLevel.BookRegistars; }
            set
            {
                _baseLevel.BookRegistars = value;
                RaisePropertyChanged("BookRegistars");
            }
        }

        #endregion

        #region Constructor
        public Bibliothek()
        { 
            localdatapath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The data file sits in a fixed subfolder of the local application data folder; that
            // folder may not exist yet, and SavebaseLevel creates it before writing.
            localdatapath = Path.Combine(localdatapath, "Lanvarel\\MBM\\data.xml");
            _baseLevel = new BookBase();
            // With no data file, start with an empty registar list; the file is only created by
            // the first save.
            if (!File.Exists(localdatapath))
            {
                _baseLevel.BookRegistars = new ObservableCollection<BookRegistar>();
            }
            else
            {
                try
                {
                    // GetRegistars replaces _baseLevel itself and returns that instance's list, so
                    // this assignment writes the same list back into it; if loading fails, the
                    // original BookBase gets an empty list instead.
                    _baseLevel.BookRegistars = GetRegistars();
                }
                catch (Exception ex)
                {
                    ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_Ucitavanje_podataka);
                    w.Owner = Application.Current.MainWindow;
                    w.ShowDialog();
                    MessageBox.Show(ex.ToString());
                }
            }
            // Registers this instance for string messages sent through the default messenger; the
            // handler below does nothing with them.
            Messenger.Default.Register<string>(this, MessageReceived);
        }
        #endregion

        private void MessageReceived(string message)
        {
            // If we wanted to respond to messages, we would put it here.
        }

        /// <summary>
        /// Deserializes the whole BookBase from the data file and replaces _baseLevel with it. Any
        /// failure shows the load error dialog and returns an empty list instead of throwing.
        /// </summary>
        private ObservableCollection<BookRegistar> GetRegistars()
        {
            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(BookBase));
                using (TextReader tr = new StreamReader(localdatapath))
                {
                    // Deserializing replaces the whole BookBase object, not just its list, so
                    // every serialized property of the catalogue comes from the file.
                    _baseLevel = (BookBase)xml.Deserialize(tr);
                    tr.Close();
                }
                return _baseLevel.BookRegistars;
            }
            catch (Exception)
            {
                // Errors are handled here, so callers receive an empty list instead of an
                // exception.
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_Ucitavanje_podataka);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
                return new ObservableCollection<BookRegistar>();
            }
        }

      
        #region Metode

        /// <summary>
        /// The getter rebuilds the view on every read from the default view of
        /// SelectedLibrary.Books and stores it in _searchResults for the search commands. The
        /// setter's stored value is overwritten by the next read. Because a collection's default
        /// view is shared, a filter set on it affects every control bound to the same Books
        /// collection.
        /// </summary>
        public ListCollectionView SearchResults
        {
            get
            {
                 if (SelectedLibrary != null)
                {
                    _searchResults = (ListCollectionView)CollectionViewSource.GetDefaultView(SelectedLibrary.Books);
                }
                else
                {
                    // With no library selected, the stored view is cleared as well.
                    _searchResults = null;
                }
                return _searchResults;
            }
            set
            {
                _searchResults = value;
                RaisePropertyChanged("SearchResults");
            }
        }
        #endregion

        #region Komande



        ICommand _AddRegistarCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand AddRegistarCommand
        {
            get
            {
                if (_AddRegistarCommand == null)
                {
                    // Created on first read and reused afterwards; the second lambda decides
                    // whether the command is enabled, and here it is always enabled.
                    _AddRegistarCommand = new RelayCommand(
                        () => AddRegistar(),
                        () => true);
                }

                return _AddRegistarCommand;
            }
        }
        private void AddRegistar()
        {
            try
            {
                // The new registar is bound to the dialog and edited in place; it joins the
                // catalogue only if the dialog returns true.
                BookRegistar registar = new BookRegistar();
                BookLibraryWindow window = new BookLibraryWindow(Prevod.BookReg_Naslov_New, Prevod.BookReg_Poruka_New);
                window.DataContext = registar;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = Application.Current.MainWindow;
                bool? dialogResult = window.ShowDialog();

                // ShowDialog returns false or null when the dialog is cancelled or closed, so only
                // an explicit true adds the item and writes the file.
                if (dialogResult != null && dialogResult == true)
                {
                    BookRegistars.Add(registar);
                    SavebaseLevel();
                }
            }
            catch (Exception ex)
            {
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
                MessageBox.Show(ex.ToString());
            }
        }
        

        ICommand _deleteRegistarCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand DeleteRegistarCommand
        {
            get
            {
                if (_deleteRegistarCommand == null)
                {
                    // Enabled only for a selected registar that has no libraries, so deleting a
                    // registar never removes libraries or books along with it.
                    _deleteRegistarCommand = new RelayCommand(
                        () => DeleteRegistar(),
                        () => (SelectedRegistar != null) && !(SelectedRegistar.BookLibraries.Count()>0));
                }

                return _deleteRegistarCommand;
            }
        }
        private void DeleteRegistar()
        {
            // Uses the confirm window's default title and message, unlike DeleteLibrary, which
            // customises them.
            bool? dialogResult = new ConfirmDeleteWindow { Owner = Application.Current.MainWindow }.ShowDialog();
            if (dialogResult != null && dialogResult.Value == true)
            {
                // Removes the selected registar and saves. If any registars remain, the last one
                // becomes selected; for example, with three left, the one at index 2 is selected.
                BookRegistars.RemoveAt(BookRegistars.IndexOf(SelectedRegistar));

                SavebaseLevel();
                if (_baseLevel.BookRegistars.Count() > 0)
                {
                    SelectedRegistar = BookRegistars[BookRegistars.Count - 1];
                }
            }
        }

        ICommand _editRegistarCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand EditRegistarCommand
        {
            get
            {
                if (_editRegistarCommand == null)
                {
                    _editRegistarCommand = new RelayCommand(
                        () => EditRegistar(),
                        () => SelectedRegistar != null);
                }

                return _editRegistarCommand;
            }
        }
        private void EditRegistar()
        {
            try
            {
                // Name and description are copied first because the dialog edits the selected
                // registar directly; on cancel they are written back, undoing whatever was typed.
                string name = SelectedRegistar.Name;
                string description = SelectedRegistar.Description;
                BookRegistar registar = SelectedRegistar;
                BookLibraryWindow window = new BookLibraryWindow(Prevod.BookReg_Naslov_Edit, Prevod.BookReg_Poruka_Edit);
                window.DataContext = registar;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = Application.Current.MainWindow;
                bool? dialogResult = window.ShowDialog();

                if (dialogResult != null && dialogResult == true)
                {
                    // Reassigning the same object raises the SelectedRegistar notification, so
                    // bindings show the edited values; the file is saved afterwards.
                    SelectedRegistar = registar;
                    SavebaseLevel();
                }
                else
                {
                    SelectedRegistar.Name = name;
                    SelectedRegistar.Description = description;
                }
            }
            catch (Exception ex)
            {
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
            }
        }

        ICommand _AddLibraryCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand AddLibraryCommand
        {
            get
            {
                if (_AddLibraryCommand == null)
                {
                    // Enabled only with a registar selected, because the new library is appended
                    // to SelectedRegistar.BookLibraries.
                    _AddLibraryCommand = new RelayCommand(
                        () => AddLibrary(),
                        () => SelectedRegistar != null);
                }

                return _AddLibraryCommand;
            }
        }
        private void AddLibrary()
        {
            try
            {
                BookLibrary library = new BookLibrary();
                BookLibraryWindow window = new BookLibraryWindow(Prevod.BookLib_Naslov_New, Prevod.Booklib_Poruka_New);
                window.DataContext = library;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = Application.Current.MainWindow;
                bool? dialogResult = window.ShowDialog();
               

                if (dialogResult != null && dialogResult == true)
                {
                    SelectedRegistar.BookLibraries.Add(library);
                    SavebaseLevel();
                }
            }
            catch (Exception ex)
            {
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
                MessageBox.Show(ex.ToString());
            }
        }
        ICommand _deleteLibraryCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand DeleteLibraryCommand
        {
            get
            {
                if (_deleteLibraryCommand == null)
                {
                    // Enabled only for a selected library with no books, so deleting a library
                    // never removes books with it.
                    _deleteLibraryCommand = new RelayCommand(
                        () => DeleteLibrary(),
                        () => SelectedLibrary != null && !(SelectedLibrary.Books.Count()>0)); 
                }

                return _deleteLibraryCommand;
            }
        }
        private void DeleteLibrary()
        {
            ConfirmDeleteWindow w = new ConfirmDeleteWindow(Prevod.Upozorenje, Prevod.Upozorenje_Brisanje);
            w.Owner = Application.Current.MainWindow;
            // Prefixes the confirm window's title and appends the library name in quotes on a new
            // line of the message, for example the message followed by a line reading "Fiction".
            w.lblNaslov.Content = Prevod.Bibliothek_Biblioteka + " - " + w.Naslov;
            w.txtPoruka.Text = w.Poruka + "\n\"" + SelectedLibrary.Name + "\"";

            bool? dialogResult = w.ShowDialog();
            if (dialogResult != null && dialogResult.Value == true)
            {   
                // After removal and save, the last remaining library becomes selected, if there is
                // one.
                SelectedRegistar.BookLibraries.Remove(SelectedLibrary);
                SavebaseLevel();
                if (SelectedRegistar.BookLibraries.Count > 0)
                {
                    SelectedLibrary = SelectedRegistar.BookLibraries[SelectedRegistar.BookLibraries.Count - 1];
                }
            }
        }

        ICommand _editLibraryCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand EditLibraryCommand
        {
            get
            {
                if (_editLibraryCommand == null)
                {
                    _editLibraryCommand = new RelayCommand(
                        () => EditLibrary(),
                        () => SelectedLibrary != null);
                }

                return _editLibraryCommand;
            }
        }
        private void EditLibrary()
        {
            try
            {
                // Uses the same snapshot-and-restore approach as EditRegistar, this time for the
                // library's name and description.
                string name = SelectedLibrary.Name;
                string description = SelectedLibrary.Description;
                BookLibrary library = SelectedLibrary;
                BookLibraryWindow window = new BookLibraryWindow(Prevod.BookLib_Naslov_Edit, Prevod.Booklib_Poruka_Edit);
                window.DataContext = library;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = Application.Current.MainWindow;
                bool? dialogResult = window.ShowDialog();
                

                if (dialogResult != null && dialogResult == true)
                {
                    SelectedLibrary = library;
                    SavebaseLevel();
                }
                else
                {
                    SelectedLibrary.Name = name;
                    SelectedLibrary.Description = description;
                }
            }
            catch (Exception ex)
            {
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
            }
        }

        ICommand _AddMyBookCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand AddMyBookCommand
        {
            get
            {
                if (_AddMyBookCommand == null)
                {
                    // Enabled only with a library selected, because the new book is added to
                    // SelectedLibrary.Books.
                    _AddMyBookCommand = new RelayCommand(
                        () => AddMyBook(),
                        () => SelectedLibrary != null);
                }

                return _AddMyBookCommand;
            }
        }
        private void AddMyBook()
        {
            try
            {
                MyBook book = new MyBook();
                BookMyBookWindow window = new BookMyBookWindow(Prevod.BookMyBook_Naslov_New, Prevod.BookMyBook_Poruka_New);
                window.DataContext = book;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = Application.Current.MainWindow;
                bool? dialogResult = window.ShowDialog();
               

                if (dialogResult != null && dialogResult == true)
                {
                    // Adding to Books also updates the SearchResults view, which is built over
                    // this same collection.
                    SelectedLibrary.Books.Add(book);
                    SavebaseLevel();
                }
            }
            catch (Exception ex)
            {
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
                MessageBox.Show(ex.ToString());
            }
        }

        ICommand _editMyBookCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand EditMyBookCommand
        {
            get
            {
                if (_editMyBookCommand == null)
                {
                    _editMyBookCommand = new RelayCommand(
                        () => EditMyBook(),
                        () => SelectedBook != null);
                }

                return _editMyBookCommand;
            }
        }
        private void EditMyBook()
        {
            try
            {
                if (SelectedBook == null) return;
                // These six fields are the ones restored if the dialog is cancelled, because the
                // dialog edits SelectedBook in place.
                string name = SelectedBook.BookName,
                       path = SelectedBook.BookPath,
                       imaPath = SelectedBook.BookImagePath,
                       created = SelectedBook.CreatedDate,
                       desc = SelectedBook.Description,
                       language = SelectedBook.Language;
                MyBook book = SelectedBook;
                BookMyBookWindow window = new BookMyBookWindow(Prevod.BookMyBook_Naslov_Edit, Prevod.BookMyBook_Poruka_Edit);
                window.DataContext = book;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = Application.Current.MainWindow;
                bool? dialogResult = window.ShowDialog();
                

                if (dialogResult != null && dialogResult == true)
                {
                    // Reassigning the edited book raises the SelectedBook notification before the
                    // save.
                    SelectedBook = book;
                    SavebaseLevel();
                }
                else
                {
                    SelectedBook.BookName = name;
                    SelectedBook.BookPath = path;
                    SelectedBook.BookImagePath = imaPath;
                    SelectedBook.CreatedDate = created;
                    SelectedBook.Description = desc;
                    SelectedBook.Language = language;
                }
            }
            catch (Exception ex)
            {
                ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaPronadjemFajl);
                w.Owner = Application.Current.MainWindow;
                w.ShowDialog();
                MessageBox.Show(ex.ToString());
            }
        }


        ICommand _deleteMyBookCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand DeleteMyBookCommand
        {
            get
            {
                if (_deleteMyBookCommand == null)
                {
                    _deleteMyBookCommand = new RelayCommand(
                        () => DeleteMyBook(),
                        () => SelectedBook != null); 
                }

                return _deleteMyBookCommand;
            }
        }
        private void DeleteMyBook()
        {
            bool? dialogResult = new ConfirmDeleteWindow { Owner = Application.Current.MainWindow }.ShowDialog();
            if (dialogResult != null && dialogResult.Value == true)
            {
                // Removes the selected book from the selected library and saves; if any books
                // remain, the last one becomes selected.
                SelectedLibrary.Books.RemoveAt(SelectedLibrary.Books.IndexOf(SelectedBook));
                SavebaseLevel();
                if (SelectedLibrary.Books.Count > 0)
                {
                    SelectedBook = SelectedLibrary.Books[SelectedLibrary.Books.Count - 1];
                }

            }
        }

        /// <summary>
        /// Matches the BackgroundWorker DoWork signature, with e.Argument carrying the book file
        /// path. A fresh MyBook is created before OpenBookFromFile fills it, and then the file's
        /// size is formatted.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            MyBook = new MyBook();
            MyBook.BookPath = e.Argument.ToString();
            OpenBookFromFile(e.Argument.ToString());
            string[] suffixes={"B","KB","MB","GB"};
            FileInfo info=new FileInfo(e.Argument.ToString());
            double len=info.Length;
            // Divides by 1024 until the value is below 1024 or the last suffix is reached. For
            // example, 1,572,864 bytes becomes 1536 KB and then 1.5 MB, giving "1.5 MB"; a
            // 500-byte file stays "500 B". The format "0.##" keeps at most two decimals.
            int order = 0;
            while (len >= 1024 && order + 1 < suffixes.Length) {
                order++;
                len = len/1024;
            }             
            MyBook.FileSize = String.Format("{0:0.##} {1}", len, suffixes[order]);
        }

        private void OpenBookFromFile(string FileName)
        {
            IsBusy = true;
            // Files whose extension is exactly ".mbkx" are not read here; every other file is
            // parsed as XML.
            string fileExtension = Path.GetExtension(FileName);

            if (fileExtension == ".mbkx")
            {
            }
            else
            {
                try
                {
                    // Pages are cleared first, so a file that then fails to parse still leaves the
                    // page list empty.
                    Book.Pages.Clear();
                    XDocument doc = XDocument.Load(FileName);
                    // These six elements are read unconditionally; if one is missing, reading
                    // .Value on null throws, and the catch below reports the failure.
                    Book.BookName = doc.Root.Element("BookName").Value;
                    Book.BookId = doc.Root.Element("BookId").Value;
                    Book.Description = doc.Root.Element("BookDescription").Value;
                    Book.Created = doc.Root.Element("BookCreated").Value;
                    Book.DeveloperId = doc.Root.Element("BookDeveloperId").Value;
                    Book.EndUserId = doc.Root.Element("BookEndUserId").Value;
                    // The remaining elements are read only when Programversion is present; files
                    // without it leave those Book properties unchanged.
                    if (doc.Root.Element("Programversion") != null)
                    {

                        Book.Programversion = doc.Root.Element("Programversion").Value;
                        Book.DeveloperName = doc.Root.Element("DeveloperName").Value;
                        Book.UserName = doc.Root.Element("UserName").Value;
                        Book.UserMail = doc.Root.Element("UserMail").Value;
                        // Each flag is true only for the exact text "True"; text such as "true" or
                        // "1" reads as false.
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
                    // Copies the summary fields into MyBook, marks the entry as a package with no
                    // image, and mirrors FreeToEdit and FreeToPlay into CanBeModified and
                    // IsPublic.
                    MyBook.Id = Book.BookId;
                    MyBook.BookName = Book.BookName;
                    MyBook.IsPackage = true;
                    MyBook.BookImagePath = string.Empty;
                    MyBook.CanBeModified = Book.FreeToEdit;
                    MyBook.IsPublic = Book.FreeToPlay;
                    MyBook.CreatedDate = Book.Created;
                    

                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Sorry, can not open book");
                    System.Windows.MessageBox.Show(ex.ToString());
                }

            }


        }
        ICommand _searchMyBookCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand SearchMyBookCommand
        {
            get
            {
                if (_searchMyBookCommand == null)
                {
                    // Enabled only when the selected library has books and the search text has at
                    // least four characters; for example, "abcd" enables it and "abc" does not.
                    _searchMyBookCommand = new RelayCommand(
                        () => SearchMyBook(),
                        () => SelectedLibrary!=null && SelectedLibrary.Books.Count>0 && SearchText.Length>3);
                }

                return _searchMyBookCommand;
            }
        }
        void SearchMyBook()
        {
            // Queued on the view's dispatcher at background priority, so it runs after pending
            // higher-priority work. Whitespace-only text clears the filter. Otherwise each book is
            // kept when MyBook.Contains returns true for the search text, which is read each time
            // the filter runs.
            _searchResults.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                if (string.IsNullOrWhiteSpace(SearchText))
                {
                    _searchResults.Filter = null;
                    return;
                }

                _searchResults.Filter = o => ((MyBook)o).Contains(SearchText);
            }));
        }

        ICommand _cancelSearchCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand CancelSearchCommand
        {
            get
            {
                if (_cancelSearchCommand == null)
                {
                    // Enabled when a library is selected and the search text is not empty.
                    _cancelSearchCommand = new RelayCommand(
                        () => CancelSearch(),
                        () => SelectedLibrary != null && SearchText != String.Empty);
                }

                return _cancelSearchCommand;
            }
        }
        void CancelSearch()
        {
            // Clears the filter, moves the view's current item back to the first book, and then
            // empties SearchText, which also disables this command.
            if (_searchText != null && _searchText != String.Empty)
            {
                _searchResults.Filter = null;
                _searchResults.MoveCurrentToFirst();
                SearchText = "";
            }
        }

        ICommand goToBookCommand;
        /// <summary>
        /// Returns a command that .
        /// </summary>
        public ICommand GoToBookCommand
        {
            get
            {
                if (goToBookCommand == null)
                {
                    goToBookCommand = new RelayCommand(
                        () => GoToBook(),
                        () => SelectedBook != null);
                }

                return goToBookCommand;
            }
        }
        private void GoToBook()
        {
            // This Send overload delivers only to recipients of the given type: first the string
            // "GoToBook" goes to MainGridControl, then the selected book's path goes to
            // MainBookViewModel.
            Messenger.Default.Send<String, MainGridControl>("GoToBook");
            Messenger.Default.Send<String, MainBookViewModel>(SelectedBook.BookPath);
        }

        #endregion

        /// <summary>
        /// Writes the entire catalogue, with every registar, library and book, back to the data
        /// file; it is called after each confirmed add, edit or delete.
        /// </summary>
        private void SavebaseLevel()
        {
            // Creates the data folder if it is missing; the call has no effect when the folder
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(localdatapath));
            XmlSerializer xml = new XmlSerializer(_baseLevel.GetType());

            // The StreamWriter overwrites the file from its start, and serialization errors are
            // shown in dialogs instead of being thrown to the calling command.
            using (StreamWriter tr = new StreamWriter(localdatapath))
            {
                try
                {
                    xml.Serialize(tr, _baseLevel);
                    tr.Close();
                }
                catch (Exception ex)
                {
                    ErrorWindow w = new ErrorWindow(Prevod.Greska, Prevod.Greska_NeMoguDaSnimim);
                    w.Owner = Application.Current.MainWindow;
                    w.ShowDialog();
                    MessageBox.Show(ex.ToString());
                }
            }
        }
    }
}
