/*
 * Edits the user settings held in one User object and keeps them as XML in a file under the local
 * application data folder. The parameterless constructor registers for string messages, then
 * either deserializes the settings file into _user or creates a fresh User with nine default
 * lecture item categories. SendUser answers a "GiveMeUser" request by broadcasting that same
 * object. Lecture items are edited in two steps: New or Edit fills LectureItem and the two edit
 * buffers, and SaveLectureItem copies the buffers back and appends the item only when adding. Save
 * writes the file and reloads it, while Cancel only reloads.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight;
using System.Windows.Data;
using System.Windows.Resources;
using System.Xml.Serialization;
using GalaSoft.MvvmLight.CommandWpf;
using Elrivik.Model;
using Elrivik.View;
using System.Windows;

namespace Elrivik.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// </summary>
    public class UserViewModel : WorkspaceViewModel
    {
        #region Private Members

        /// <summary>
        /// Edit buffer for the lecture item dialog; it reaches LectureItem only in
        /// SaveLectureItemExecute, so cancelling leaves the item itself untouched.
        /// </summary>
        private string _tempName;
        private string _tempDescription;
        private ICommand _cancelCommand;
        private ICommand _saveCommand;
        private ICommand _loadImageCommand;
        private ICommand _emptyImageCommand;
        private ICommand _loadLogoCommand;
        private string _title1;
        /// <summary>
        /// The item the dialog works on: a new instance not yet in any list while adding, or the
        /// very object held in SelectedLectureItem while editing.
        /// </summary>
        private LectureItem lectureItem;
        /// <summary>
        /// Set by NewLectureItemExecute and cleared by a save or a cancel; it alone decides whether
        /// saving appends the item to the user's list.
        /// </summary>
        private bool _isAddingLectureItem;
        private ICommand _emptyLogoCommand;
        private ICommand _newLectureItemCommand;
        private ICommand _deleteLectureItemCommand;
        private ICommand _editLectureItemCommand;
        private ICommand _saveLectureItemCommand;
        private ICommand _cancelLectureItemCommand;
        /// <summary>
        /// Backing object for nearly every bound property; it is replaced each time the settings
        /// file is loaded successfully.
        /// </summary>
        private User _user;
        private SerializableFont _titleFont;
        private LectureItem selectedLectureItem;
        #endregion

        #region Public Members
        /// <summary>
        /// Used for editing LectureItemType
        /// </summary>
        public string TempName
        {
            get { return _tempName; }
            set
            {
                _tempName = value;
                RaisePropertyChanged("TempName");
            }
        }
        /// <summary>
        /// Used for editing LectureItemType
        /// </summary>
        public string TempDescription
        {
            get { return _tempDescription; }
            set
            {
                _tempDescription = value;
                RaisePropertyChanged("TempDescription");
            }
        }

        /// <summary>
        /// Heading text for the lecture item dialog, set to a different string by the New and Edit
        /// commands.
        /// </summary>
        public string Title1
        {
            get { return _title1; }
            set
            {
                _title1 = value;
                RaisePropertyChanged("Title1");
            }
        }
        /// <summary>
        /// lecture item type for editing
        /// </summary>
        public LectureItem LectureItem
        {
            get { return lectureItem; }
            set
            {
                lectureItem = value;
                RaisePropertyChanged("LectureItem");
            }
        }
        /// <summary>
        /// Is user for adding LectureItem
        /// </summary>
        public bool IsAddingLectureItem
        {
            get { return _isAddingLectureItem; }
            set
            {
                _isAddingLectureItem = value;
                RaisePropertyChanged("IsAddingLectureItem");
            }
        }
        /// <summary>
        /// Load Logo image
        /// </summary>
        public ICommand LoadLogoCommand
        {
            get
            {
                if (_loadLogoCommand == null)
                {
                    // Each command is built on first access and cached, so every binding to this
                    // property shares one instance and its can-execute delegate.
                    _loadLogoCommand = new RelayCommand(() => LoadLogoExecute(), () => LoadLogoCanExecute());
                }
                return _loadLogoCommand;
            }
        }
        /// <summary>
        /// Clear Logo image
        /// </summary>
        public ICommand EmptyLogoCommand
        {
            get
            {
                if (_emptyLogoCommand == null)
                {
                    _emptyLogoCommand = new RelayCommand(() => EmptyLogoExecute(), () => EmptyLogoCanExecute());
                }
                return _emptyLogoCommand;
            }
        }
        /// <summary>
        /// New lecture item
        /// </summary>
        public ICommand NewLectureItemCommand
        {
            get
            {
                if (_newLectureItemCommand == null)
                {
                    _newLectureItemCommand = new RelayCommand(() => NewLectureItemExecute(), () => NewLectureItemCanExecute());
                }
                return _newLectureItemCommand;
            }
        }
        /// <summary>
        /// Delete lecture item
        /// </summary>
        public ICommand DeleteLectureItemCommand
        {
            get
            {
                if (_deleteLectureItemCommand == null)
                {
                    _deleteLectureItemCommand = new RelayCommand(() => DeleteLectureItemExecute(), () => DeleteLectureItemCanExecute());
                }
                return _deleteLectureItemCommand;
            }
        }
        /// <summary>
        /// Edit SelectedItemType
        /// </summary>
        public ICommand EditLectureItemCommand
        {
            get
            {
                if (_editLectureItemCommand == null)
                {
                    _editLectureItemCommand = new RelayCommand(() => EditLectureItemExecute(), () => EditLectureItemCanExecute());
                }
                return _editLectureItemCommand;
            }
        }
        /// <summary>
        /// Save edited lectureitem  
        /// </summary>
        public ICommand SaveLectureItemCommand
        {
            get
            {
                if (_saveLectureItemCommand == null)
                {
                    _saveLectureItemCommand = new RelayCommand(() => SaveLectureItemExecute(), () => SaveLectureItemCanExecute());
                }
                return _saveLectureItemCommand;
            }
        }
        /// <summary>
        /// Cancel edit lecture Item
        /// </summary>
        public ICommand CancelLectureItemCommand
        {
            get
            {
                if (_cancelLectureItemCommand == null)
                {
                    _cancelLectureItemCommand = new RelayCommand(() => CancelLectureItemExecute(), () => CancelLectureItemCanExecute());
                }
                return _cancelLectureItemCommand;
            }
        }
        /// <summary>
        /// Font for titles
        /// </summary>
        public SerializableFont TitleFont
        {
            get { return _titleFont; }
            set
            {
                // Reference comparison: assigning the same font object again raises no change
                // notification.
                if (_titleFont == value) return;
                _titleFont = value;
                RaisePropertyChanged("TitleFont");
            }
        }
        /// <summary>
        /// FontNames as CollectionView
        /// </summary>
        public CollectionView FontNames { get; private set; }
        /// <summary>
        /// User data object
        /// </summary>
        public User User
        {
            get { return _user; }
            set
            {
                _user = value;
                RaisePropertyChanged("User");
            }
        }
        /// <summary>
        /// SelectedItemType 
        /// </summary>
        public LectureItem SelectedLectureItem
        {
            get { return selectedLectureItem; }
            set
            {
                // Only a different reference raises the notification, so reselecting the current
                // item is silent.
                if (selectedLectureItem != value)
                {
                    selectedLectureItem = value;
                    RaisePropertyChanged("SelectedLectureItem");
                }
            }
        }

        public string Id
        {
            get
            {
                // A missing Id is generated as a new GUID string on first read and stored on the
                // user, so it is written to the file with the next save.
                if(_user.Id == null)
                {
                    _user.Id = System.Guid.NewGuid().ToString();
                }
                return _user.Id;
            }
            set
            {
                _user.Id = value;
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// From here on each property passes straight through to the same-named member of _user and
        /// raises only its own name; replacing User raises "User" alone, not these names.
        /// </summary>
        public string Address1
        {
            get { return _user.Address1; }
            set
            {
                _user.Address1 = value;
                RaisePropertyChanged("Address1");
            }
        }
        public string Salutation
        {
            get { return _user.Salutation; }
            set
            {
                _user.Salutation = value;
                RaisePropertyChanged("Salutation");
            }
        }
        public string Address2
        {
            get { return _user.Address2; }
            set
            {
                _user.Address2 = value;
                RaisePropertyChanged("Address2");
            }
        }
        public string City
        {
            get { return _user.City; }
            set
            {
                _user.City = value;
                RaisePropertyChanged("City");
            }
        }
        public string Country
        {
            get { return _user.Country; }
            set
            {
                _user.Country = value;
                RaisePropertyChanged("Country");
            }
        }
        public string FirstName
        {
            get { return _user.FirstName; }
            set
            {
                _user.FirstName = value;
                RaisePropertyChanged("FirstName");
            }
        }
        public string LastName
        {
            get { return _user.LastName; }
            set
            {
                _user.LastName = value;
                RaisePropertyChanged("LastName");
            }
        }
        /// <summary>
        /// Read-only and with no notification of its own; the value comes entirely from the User
        /// model.
        /// </summary>
        public string LookupName
        {
            get { return _user.LookupName; }
        }
        public string SchoolCity
        {
            get { return _user.SchoolCity; }
            set
            {
                _user.SchoolCity = value;
                RaisePropertyChanged("SchoolCity");
            }
        }
        public string Schoolname
        {
            get { return _user.Schoolname; }
            set
            {
                _user.Schoolname = value;
                RaisePropertyChanged("Schoolname");
            }
        }
        public string State
        {
            get { return _user.State; }
            set
            {
                _user.State = value;
                RaisePropertyChanged("State");
            }
        }
        public string UserMail
        {
            get { return _user.UserMail; }
            set
            {
                _user.UserMail = value;
                RaisePropertyChanged("UserMail");
            }
        }
        public string UserPhones
        {
            get { return _user.UserPhones; }
            set
            {
                _user.UserPhones = value;
                RaisePropertyChanged("UserPhones");
            }
        }
        public string Mobilephone
        {
            get { return _user.Mobilephone; }
            set
            {
                _user.Mobilephone = value;
                RaisePropertyChanged("Mobilephone");
            }
        }
        public string Zip
        {
            get { return _user.Zip; }
            set
            {
                _user.Zip = value;
                RaisePropertyChanged("Zip");
            }
        }

        #region Button Callbacks
        public ICommand EmptyImageCommand
        {
            get
            {
                if (_emptyImageCommand == null)
                {
                    _emptyImageCommand = new RelayCommand(() => EmptyImageExecute(), () => EmptyImageCanExecute());
                }
                return _emptyImageCommand;
            }
        }
        public ICommand LoadImageCommand
        {
            get
            {
                if (_loadImageCommand == null)
                {
                    _loadImageCommand = new RelayCommand(() => LoadImageExecute(), () => LoadImageCanExecute());
                }
                return _loadImageCommand;
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    // No can-execute predicate is given, so Cancel is enabled at all times.
                    _cancelCommand = new RelayCommand(() => CancelExecute());
                }
                return _cancelCommand;
            }
        }
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(() => SaveExecute(), () => CanSaveExecute());
                }
                return _saveCommand;
            }
        }

            #endregion
       #endregion

        #region Constructors
        /// <summary>
        /// Starts as the bare local application data folder; the constructor appends the settings
        /// file's relative path, and every later load, save and cancel uses that combined path.
        /// </summary>
        private string localapppath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        
        /// <summary>
        /// Initializes a new UserViewModel class.
        /// </summary>
        public UserViewModel(string filename)
        {
        }
        
        public UserViewModel()
        {
            // Register message
            Messenger.Default.Register<string>(this, SendUser);
            // At design time nothing is loaded and _user stays null, so the pass-through
            // properties have no object behind them.
            if (IsInDesignMode)
            {
                // Code runs in Blend --> create design time data.
            }
            else
            {
                // Code runs "for real"
                localapppath = System.IO.Path.Combine(localapppath, "Lanvarel\\MBM\\user.xml");
                // If the file exists and can be read, the settings are loaded and the title font is
                // taken from them. Otherwise a new User starts with the default lecture item
                // categories and TitleFont stays unset.
                if (System.IO.File.Exists(localapppath) && LoadfromUserSettingsXML(localapppath) != null)
                {
                    DisplayName = "Benutzer-Einstellungen";
                    TitleFont = User.TitleFont;
                }
                else
                {
                    _user = new User();
                    // A new user gets the default categories so the lecture item list starts with
                    // nine entries instead of none.
                    _user.LectureItems = SetDefaultLectureItems();
                    DisplayName = "New User Settings";
                }

            }          
            
        }

        private ObservableCollection<LectureItem> SetDefaultLectureItems()
        {
            ObservableCollection<LectureItem> LectureItems = new ObservableCollection<LectureItem>();
            string[] LectureItemNames = new string[] { 
                "Lektionstyp:", "Arbeitsform:", "Ziele/Zielvorgaben:", "Schüleraktivitäten:", "Lehreraktivitäten:", "Lehrmethode:", "Lehrmittel:", "Korrelation:", "Literatur:" };

            // The bound of 9 has to match the length of the names array; only Name is set on each
            // new item.
            for (int i = 0; i < 9; i++)
            {
                LectureItem item = new LectureItem();
                item.Name = LectureItemNames[i];
                LectureItems.Add(item);
            }
            return LectureItems;
        }
        /// <summary>
        /// Deserializes into _user as a side effect as well as returning it, so the field already
        /// holds the new object before any caller assigns the result. On any exception it shows a
        /// modal error owned by the main window and returns null; _user is then unchanged because
        /// the assignment never ran.
        /// </summary>
        private User LoadfromUserSettingsXML(string filename)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(User));
                using (TextReader r = new StreamReader(filename))
                {
                    _user = (User)s.Deserialize(r);
                    r.Close();
                }
                return _user;
            }
            catch (Exception)
            {
                ErrorWindow win = new ErrorWindow("Fehler !", "Kann Datei mit Benutzereinstellungen nicht laden!");
                win.Owner = App.Current.MainWindow;
                win.ShowDialog();
                return null;
            }
        }
        /// <summary>
        /// Every string message sent through the default messenger arrives here; only the exact
        /// text "GiveMeUser" gets an answer, which sends the current _user reference to User
        /// subscribers.
        /// </summary>
        private void SendUser(string message)
        {
            if (message == "GiveMeUser")
            {
                Messenger.Default.Send<User>(_user);
            }
        }
        #endregion

        #region Button Callbacks

        /// <summary>
        /// The logo and image commands have no conditions and are enabled at all times.
        /// </summary>
        private bool LoadLogoCanExecute()
        {
            return true;
        }
        private void LoadLogoExecute()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Bild-Dateien(*.jpg *.png *.gif) |*.jpg;*.png;*.gif";
            // Only a confirmed dialog changes anything; cancelling the picker keeps the current
            // logo path.
            bool? result = dlg.ShowDialog();

            if (result == true && result.HasValue)
            {
                try
                {
                    // Only the chosen file's path is stored on the user, not the image contents.
                    User.PublisherLogoPath = dlg.FileName;
                }
                catch (Exception)
                {
                    ErrorWindow win = new ErrorWindow("Fehler !", "Bilddatei kann nicht geladen werden!");
                    win.Owner = App.Current.MainWindow;
                    win.ShowDialog();
                }
            }
        }
        private bool EmptyLogoCanExecute()
        {
            return true;
        }
        private void EmptyLogoExecute()
        {
            // Clearing stores an empty string rather than null.
            User.PublisherLogoPath = "";
        }

        private bool EmptyImageCanExecute()
        {
            return true;
        }
        private void EmptyImageExecute()
        {
            User.ImagePath = "";
        }

        public bool LoadImageCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Same flow as the logo command, but the chosen path goes to ImagePath.
        /// </summary>
        private void LoadImageExecute()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Bild-Dateien(*.jpg *.png *.gif) |*.jpg;*.png;*.gif";
            bool? result = dlg.ShowDialog();

            if (result == true && result.HasValue)
            {
                try
                {
                    User.ImagePath = dlg.FileName;
                }
                catch (Exception)
                {
                    ErrorWindow win = new ErrorWindow("Fehler !", "Bilddatei kann nicht geladen werden!");
                    win.Owner = App.Current.MainWindow;
                    win.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Discards unsaved edits by reloading the file. With no file yet, or one that can't be
        /// read, nothing is reverted.
        /// </summary>
        private void CancelExecute()
        {
            if (File.Exists(localapppath))
            {
                User = LoadfromUserSettingsXML(localapppath) ?? _user;
                DisplayName = "Benutzer-Einstellungen";
            }
        }
        /// <summary>
        /// Save is enabled whatever the fields contain.
        /// </summary>
        private bool CanSaveExecute()
        {
            return true;
        }
        /// <summary>
        /// After writing, the file is read back, so User becomes the deserialized copy rather than
        /// the instance that was edited, and the view is told to show it.
        /// </summary>
        private void SaveExecute()
        {
            SaveToUserXML(User);
            if (File.Exists(localapppath))
            {
                User = LoadfromUserSettingsXML(localapppath) ?? _user;
                DisplayName = "Benutzer-Einstellungen";
            }
        }
        /// <summary>
        /// Overwrites any existing file at localapppath with the XML form of the given user,
        /// serialized by its runtime type; SaveExecute reloads from this file right afterwards.
        /// </summary>
        private void SaveToUserXML(User user)
        {
            XmlSerializer s = new XmlSerializer(user.GetType());
            using (StreamWriter r = new StreamWriter(localapppath))
            {
                s.Serialize(r, user);
                r.Close();
            }
        }

        //new lecture item type
        private bool NewLectureItemCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Starts an add: a fresh item outside the list, cleared edit buffers, and the add flag set
        /// so that SaveLectureItemExecute appends the item.
        /// </summary>
        private void NewLectureItemExecute()
        {
            LectureItem = new LectureItem();
            TempName = null;
            TempDescription = null;
            IsAddingLectureItem = true;
            Title1 = "Neues didaktisches Lektionsthema";
        }

        //delete LectureItem
        private bool DeleteLectureItemCanExecute()
        {
            // Delete and Edit are enabled only while an item is selected.
            if (SelectedLectureItem != null)
                return true;
            return false;
        }
        private void DeleteLectureItemExecute()
        {
            ConfirmDeleteWindow confirmWindow = new ConfirmDeleteWindow("Lehrelemente - Achtung !!", "Möchten Sie wirklich löschen?");
            confirmWindow.Owner = App.Current.MainWindow;
            // The message shown is the window's own text followed by the selected item's name in
            // quotes on a new line.
            confirmWindow.txtPoruka.Text = confirmWindow.Poruka + "\n\"" + SelectedLectureItem.Name + "\"";
            bool? confirmed = confirmWindow.ShowDialog();
            if (confirmed == true)
            {
                // After removal the selection moves to the last remaining item, e.g. deleting B
                // from A, B, C leaves A, C and selects C. If the list becomes empty,
                // SelectedLectureItem keeps referring to the removed item.
                _user.LectureItems.Remove(SelectedLectureItem);
                if (_user.LectureItems.Count > 0)
                {
                    SelectedLectureItem = _user.LectureItems[_user.LectureItems.Count - 1];
                }
            }
        }

        //edit lecture item
        private bool EditLectureItemCanExecute()
        {
            if (SelectedLectureItem != null)
                return true;
            return false;
        }
        /// <summary>
        /// Edits by reference: LectureItem becomes the selected object itself, so a later save
        /// changes it in place in the list without adding it again.
        /// </summary>
        private void EditLectureItemExecute()
        {
            LectureItem = SelectedLectureItem;
            IsAddingLectureItem = false;
            // The buffers start from the item's current values so the dialog shows them; the item
            // stays unchanged until a save.
            TempName = LectureItem.Name;
            TempDescription = LectureItem.Description;
            Title1 = "Didaktisches Lektionsthema bearbeiten";
        }

        //save from edit to new lecture item
        private bool SaveLectureItemCanExecute()
        {
            //prepare rule for saving must be not empty
            if (LectureItem != null)
                if (TempName != null && TempName.Length > 0)
                    return true;
            // Saving needs a target item and a name of at least one character; the description may
            // be empty or null.
            return false;
        }
        private void SaveLectureItemExecute()
        {
            // Writing the buffers back happens for both adding and editing; for an edit this alone
            // updates the item already in the list.
            LectureItem.Name = TempName;
            LectureItem.Description = TempDescription;
            if (IsAddingLectureItem)
            {
                // Only a new item is appended, then selected as the last element of the list; an
                // edited item is already in the list and keeps its position.
                _user.LectureItems.Add(LectureItem);
                IsAddingLectureItem = false;
                if (_user.LectureItems.Count > 0)
                {
                    SelectedLectureItem = _user.LectureItems[_user.LectureItems.Count - 1];
                }
            }
        }

        //cancel edit lecture item
        private bool CancelLectureItemCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Only the add flag is cleared; LectureItem and the edit buffers keep their values, and
        /// the item itself was never modified by the dialog.
        /// </summary>
        private void CancelLectureItemExecute()
        {
            IsAddingLectureItem = false;
        }

        #endregion
    }
}
