/*
 * Holds the editable details of one book for WPF binding: names, identifiers, colors, access
 * flags, passwords, and the lists of pages and authors. Most setters store the value and raise
 * PropertyChanged. BookName, EndUserId and Description also tell MainBookViewModel through the
 * default messenger that the book changed, but only when the value differs. Each constructor fills
 * in defaults, adds one COVER1 page numbered 1 and registers for string messages. It then sends a
 * not-dirty message after the setters that marked the book dirty. Dispose disposes each held page,
 * author and TTFile.
 */
#region

using DeployLX.Licensing.v4;
using Elrivik.Model;
using Elrivik.PageTemplates;
using Elrivik.Resources;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MbmApi;

#endregion

namespace Elrivik.ViewModel
{
    /// <summary>
    /// DataObject from System.ComponentModel marks the class as a data object for design-time data
    /// source tools.
    /// </summary>
    [DataObject]
    public class BookViewModel : ViewModelBase, IDisposable
    {
        #region PrivateFields

        /// <summary>
        /// Layout starts as "0" on any instance, and both constructors set it to "0" again through
        /// the setter.
        /// </summary>
        private string layout = "0";

        #endregion

        #region PublicProperties

        private String _description;
        private string _created;
        private string _bookId;
        private string _developerId;
        private string _enduserId;
        private string _userName;
        private string _programVersion;
        private string _developerName;
        private Color coverPageColor;
        private string authorName;
        private Color defaultPageColor;
        private string _bookName;
        private bool _freeToPlay;
        private bool _freeToEdit;
        private string _playPassword;
        private string _editPassword;
        private string _reserved1;
        /// <summary>
        /// The three collections below are owned by this book: Dispose disposes every item in each
        /// one that is not null.
        /// </summary>
        private ObservableCollection<TemplateBookPage> _pages;
        private ObservableCollection<Author> _authors;
        private ObservableCollection<TTFile> _ttfiles;

        //Book Details

        /// <summary>
        /// Author's name
        /// </summary>
        public string AuthorName
        {
            get { return authorName; }
            set
            {
                authorName = value;
                RaisePropertyChanged("AuthorName");
            }
        }
        /// <summary>
        /// Color for the cover pages
        /// </summary>
        public Color CoverPageColor
        {
            get
            {
                return coverPageColor;
            }
            set
            {
                coverPageColor = value;
                RaisePropertyChanged("CoverPageColor");
            }
        }
        public Color DefaultPageColor
        {
            get { return defaultPageColor; }
            set { defaultPageColor = value;
                RaisePropertyChanged("DefaultPageColor");
            }
        }
        public string Layout
        {
            get { return layout; }
            set
            {
                layout = value;
                RaisePropertyChanged("Layout");
            }
        }
        /// <summary>
        /// Creator of the book
        /// </summary>
        public string DeveloperName
        {
            get { return _developerName; }
            set { _developerName = value;
                RaisePropertyChanged("DeveloperName");
            }
        }
        public string Programversion
        {
            get { return _programVersion; }
            set { _programVersion = value;
                RaisePropertyChanged("Programversion");
            }
        }
        public string UserName
        {
            get { return _userName; }
            set { _userName = value;
                RaisePropertyChanged("UserName");
            }
        }
        /// <summary>
        /// Auto-properties such as UserMail and Reserved2 to Reserved7 raise no PropertyChanged, so
        /// a binding does not see changes made to them in code.
        /// </summary>
        public string UserMail { get; set; }
        public bool FreeToPlay
        {
            get { return _freeToPlay; }
            set { _freeToPlay = value;
                RaisePropertyChanged("FreeToPlay");
            }
        }
        public bool FreeToEdit
        {
            get { return _freeToEdit; }
            set { _freeToEdit = value;
                RaisePropertyChanged("FreeToEdit");
            }
        }
        public string PlayPassword
        {
            get { return _playPassword; }
            set { _playPassword = value;
                RaisePropertyChanged("PlayPassword");
            }
        }
        public string EditPassword
        {
            get { return _editPassword; }
            set { _editPassword = value;
                RaisePropertyChanged("EditPassword");
            }
        }
        public string Reserved1
        {
            get { return _reserved1; }
            set { _reserved1 = value;
                RaisePropertyChanged("Reserved1");
            }
        }
        public string Reserved2 { get; set; }
        public string Reserved3 { get; set; }
        public string Reserved4 { get; set; }
        public string Reserved5 { get; set; }
        public string Reserved6 { get; set; }
        public string Reserved7 { get; set; }
        /// <summary>
        /// Only BookName, EndUserId and Description mark the book dirty; the other setters only
        /// notify bindings.
        /// </summary>
        public String BookName
        {
            get { return _bookName; }
            set
            {
                // The equality check stops both the notification and the dirty message when the
                // same name is assigned again, so setting "Atlas" twice sends one message.
                if (_bookName == value)
                {
                    return;
                }
                _bookName = value;
                RaisePropertyChanged("BookName");
                // Sends the string to recipients registered for MainBookViewModel, telling it the
                // book has unsaved changes.
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }
        public string BookId
        {
            get { return _bookId; }
            set
            {
                _bookId = value;
                RaisePropertyChanged("BookId");
            }
        }
        public string DeveloperId
        {
            get { return _developerId; }
            set
            {
                _developerId = value;
                RaisePropertyChanged("DeveloperId");
            }
        }
        /// <summary>
        /// Like BookName, this compares before writing, so only a real change sends the dirty
        /// message.
        /// </summary>
        public string EndUserId
        {
            get { return _enduserId; }
            set
            {
                if (_enduserId == value) return;
                _enduserId = value;
                RaisePropertyChanged("EndUserId");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }
        public string Created
        {
            get { return _created; }
            set
            {
                _created = value;
                RaisePropertyChanged("Created");
            }
        }

        public String Description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                RaisePropertyChanged("Description");
                Messenger.Default.Send<string, MainBookViewModel>("SetIsBookDirty");
            }
        }

        /// <summary>
        /// Replacing Pages swaps the whole collection; the CollectionChanged handler that
        /// Initialsettings attached to the old collection is not carried over to the new one.
        /// </summary>
        public ObservableCollection<TemplateBookPage> Pages
        {
            get { return _pages; }
            set
            {
                _pages = value;
                RaisePropertyChanged("Pages");
            }
        }

        public ObservableCollection<Author> Authors
        {
            get { return _authors; }
            set
            {
                _authors = value;
                RaisePropertyChanged("Authors");
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Builds a blank book without license validation: defaults come from Initialsettings, and
        /// DeveloperId comes from a new SecureLicense's serial number.
        /// </summary>
        public BookViewModel()
        {


            Initialsettings();

            // Initialsettings has just sent dirty messages through the BookName and Description
            // setters, since BookName goes from null to empty, so this clears that state.
            Messenger.Default.Send<string, MainBookViewModel>("SetIsBookNotDirty");

            var svc = new SecureLicense();

            // DeveloperId is set after the not-dirty message, and its setter sends no dirty
            // message, so the clean state holds.
            DeveloperId = svc.SerialNumber;
        }

        public BookViewModel(string name)
        {
            // This goes through the BookName setter, and so does Description below. Both notify
            // MainBookViewModel, unlike the fields set directly beside them, so the not-dirty
            // message at the end lets a new book start clean.
            this.BookName = name;
            // Direct field writes skip notification. Created holds the current local time as text
            // in the current culture's format, and BookId holds a new GUID in its 36-character
            // hyphenated form.
            this._created = System.DateTime.Now.ToString();
            this._bookId = Guid.NewGuid().ToString();
            this.Layout = "0";
            // Colors are parsed from fixed ARGB hex strings; the cast is needed because
            // ConvertFromString returns object.
            coverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");
            defaultPageColor = (Color)ColorConverter.ConvertFromString("#FFFFFFFF");
            authorName = String.Empty;
            this.Description = String.Empty;

            // Unlike the default constructor, this one validates the license without showing
            // dialogs and fills in the developer details from it.
            try
            {
                LicenseValidationRequestInfo obj = new LicenseValidationRequestInfo();
                obj.DontShowForms = true;
                SecureLicense lic = SecureLicenseManager.Validate(this, null, obj);
                // Validation runs first, so if it throws NoLicenseException the Kripto data is
                // never read either. When the Kripto license file exists, its serial and its
                // "Name, City" text win over the validated license; for example, Name "N" and City
                // "C" give "N, C".
                if (Kripto.LicenseFileExist())
                {
                    this.DeveloperId = Kripto.Serial;
                    this.DeveloperName = Kripto.Name + ", " + Kripto.City;
                }
                else
                {
                    this.DeveloperId = lic.SerialNumber;
                    this.DeveloperName = lic.Username + ", " + lic.Organization;
                }
            }
            catch (NoLicenseException)
            {
                //Without a license the developer details stay empty
            }
            FreeToEdit = true;
            FreeToPlay = true;
            Programversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Unlike Initialsettings, this path neither attaches the CollectionChanged handler nor
            // creates the Authors collection, so Authors stays null until it is assigned.
            this._pages = new ObservableCollection<TemplateBookPage>();
            var page = new TemplateBookPage();
            page.PageType = "COVER1";
            page.PageName = Prevod.BookTab1_Templates_COVER1_ToolTip;
            this.Pages.Add(page);
            // Numbers pages from 1 by position, so the single cover gets 1. IndexOf returns the
            // first match, so a page instance added twice would get the same number both times.
            foreach (var p in this.Pages)
            {
                p.PageNumber = this.Pages.IndexOf(p) + 1;
            }
            // Pozovi receives string messages broadcast through the default messenger, with this
            // instance as the recipient.
            Messenger.Default.Register<string>(this, Pozovi);
            Messenger.Default.Send<string, MainBookViewModel>("SetIsBookNotDirty");
        }

        /// <summary>
        /// Sets the defaults for the parameterless constructor. The page list is created and its
        /// handler attached before the cover page is added, so the handler also sees that first
        /// addition.
        /// </summary>
        private void Initialsettings()
        {
            _created = System.DateTime.Now.ToString();
            _bookId = Guid.NewGuid().ToString();
            // This goes through the setter, so it sends a dirty message; the text is the default
            // placeholder description.
            this.Description = "Geben Sie buchen Beschreibung hier";
            // Assigning an empty string over a null name counts as a change, so this also sends a
            // dirty message.
            BookName = string.Empty;
            authorName = string.Empty;
            FreeToEdit = true;
            FreeToPlay = true;
            Layout = "0";
            coverPageColor = (Color)ColorConverter.ConvertFromString("#FF6087C2");
            Programversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            _enduserId = string.Empty;
            _pages = new ObservableCollection<TemplateBookPage>();
            this._pages.CollectionChanged += _pages_CollectionChanged;

            this._authors = new ObservableCollection<Author>();
            var page = new TemplateBookPage();
            page.PageType = "COVER1";
            page.PageName = Prevod.BookTab1_Templates_COVER1_ToolTip;
            this.Pages.Add(page);

            foreach (var p in Pages)
            {
                p.PageNumber = Pages.IndexOf(p) + 1;
            }
            // Registration happens here and not in the parameterless constructor, so each path
            // registers exactly once.
            Messenger.Default.Register<string>(this, Pozovi);
        }

        void _pages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        #endregion

        private void Pozovi(string obj)
        {

        }

        #region DisposeMembers 

        /// <summary>
        /// Disposes the children only; the collections themselves stay in place and are not
        /// cleared. Each null check lets Dispose run when a collection was never created, such as
        /// Authors on the named-constructor path.
        /// </summary>
        public void Dispose()
        {
            if (_ttfiles != null)
            {
                foreach (TTFile T in _ttfiles)
                {
                    T.Dispose();
                }
            }
            if (_pages != null)
            {
                foreach (TemplateBookPage T in _pages)
                {
                    T.Dispose();
                }
            }
            if (Authors != null)
            {
                foreach (Author A in Authors)
                {
                    A.Dispose();
                }
            }
        }
        #endregion
    }
}
