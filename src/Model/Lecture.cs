/*
 * The model for one lecture document. It holds descriptive fields, cover and publisher texts,
 * styling, a binding, an author and a list of lecture items. Most descriptive setters set IsDirty
 * to mark unsaved changes. The constructor pre-fills the author, publisher, style and caption
 * fields from a per-user XML settings file. The item list is split into left and right page
 * collections by each item's Page value. That split runs again whenever the list is replaced, its
 * contents change, or either side collection is read.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows.Media;
using System.Windows;
using System.Windows.Threading;

namespace Elrivik.Model
{
    public class Lecture : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Starts as the LocalApplicationData folder. The constructor then appends the relative
        /// path of the user settings file.
        /// </summary>
        private string localapppath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        /// <summary>
        /// The six Alt_ properties hold caption texts. Their setters raise notifications but never
        /// set IsDirty. The constructor replaces blank values with German defaults.
        /// </summary>
        public string Alt_SchoolType { 
            get { return alt_schoolType; }
            set { alt_schoolType = value; RaisePropertyChanged("Alt_SchoolType"); }
        }

        public string Alt_Subject { 
            get { return alt_subject; }
            set { alt_subject = value; RaisePropertyChanged("Alt_Subject"); }
        }
        
        public string Alt_Grade {
            get { return alt_grade; }
            set { alt_grade = value; RaisePropertyChanged("Alt_Grade"); }
        }
        
        public string Alt_TeachingTopic {
            get { return alt_teachingTopic; }
            set { alt_teachingTopic = value; RaisePropertyChanged("Alt_TeachingTopic"); }
        }
        
        public string Alt_Section {
            get { return alt_section; }
            set { alt_section = value; RaisePropertyChanged("Alt_Section"); }
        }
        
        public string Alt_Library {
            get { return alt_library; }
            set { alt_library = value; RaisePropertyChanged("Alt_Library"); }
        }

        #region Design

        /// <summary>
        /// Neither BookBinding nor the Style properties below set IsDirty, so changing them alone
        /// does not mark the lecture as modified.
        /// </summary>
        public BookBinding BookBinding
        {
            get { return _bookBinding; }
            set { _bookBinding = value; RaisePropertyChanged("BookBinding"); }
        }
        private string alt_schoolType;
        private string alt_subject;
        private string alt_grade;
        private string alt_teachingTopic;
        private string alt_section;
        private string alt_library;
        private BookBinding _bookBinding;
        #endregion

        #region Style
        
        public SerializableFont TitleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; RaisePropertyChanged("TitleFont"); }
        }

        public Color BookColor
        {
            get { return _bookColor; }
            set { _bookColor = value; RaisePropertyChanged("BookColor"); }
        }

        private SerializableFont _titleFont;
        private Color _bookColor;  
        #endregion


        #region CoverOptions

        public string CoverImage
        {
            get { return _coverImage; }
            set { _coverImage = value; RaisePropertyChanged("CoverImage"); }
        }

        public string InnerImage
        {
            get { return _innerImage; }
            set { _innerImage = value; RaisePropertyChanged("InnerImage"); }
        }

        public string PublisherLogoPath
        {
            get { return _publisherLogoPath; }
            set { _publisherLogoPath = value; RaisePropertyChanged("PublisherLogoPath"); }
        }

        public string PublisherTitle
        {
            get { return _publisherTitle; }
            set { _publisherTitle = value; RaisePropertyChanged("PublisherTitle"); }
        }

        public string PublisherSubTitle
        {
            get { return _publisherSubTitle; }
            set { _publisherSubTitle = value; RaisePropertyChanged("PublisherSubTitle"); }
        }

        public string FirstText
        {
            get { return _firstText; }
            set { _firstText = value; RaisePropertyChanged("FirstText"); }
        }

        public string CopyrightMessage
        {
            get { return _copyrightMessage; }
            set { _copyrightMessage = value; RaisePropertyChanged("CopyrightMessage"); }
        }

        public string PublisherDescription
        {
            get { return _publisherDescription; }
            set { _publisherDescription = value; RaisePropertyChanged("PublisherDescription"); }
        }

        private string _coverImage;
        private string _innerImage;
        private string _publisherLogoPath;
        private string _publisherTitle;
        private string _publisherSubTitle;
        private string _firstText;
        private string _copyrightMessage;
        private string _publisherDescription;

        #endregion

        #region Registers
        private bool _isDirty;

        /// <summary>
        /// PassView, PassModify, Description, Language, CreatedDate, TTdetails and most plain text
        /// fields set this to true. Id, Version, the cover and publisher texts, PackedPath and
        /// Attachment do not.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; RaisePropertyChanged("IsDirty"); }
        }

        /// <summary>
        /// The backing field defaults to "1.8.0" for a new lecture.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; RaisePropertyChanged("Version"); }
        }

        private string _passView;

        public string PassView
        {
            get { return _passView; }
            set { _passView = value; IsDirty = true; RaisePropertyChanged("PassView"); }
        }

        private string _passModify;

        public string PassModify
        {
            get { return _passModify; }
            set { _passModify = value; IsDirty = true; RaisePropertyChanged("PassModify"); }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; IsDirty = true; RaisePropertyChanged("Description"); }
        }

        private string _language;

        public string Language
        {
            get { return _language; }
            set { _language = value; IsDirty = true; RaisePropertyChanged("Language"); }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private DateTime _createdDate;
        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; IsDirty = true; RaisePropertyChanged("CreatedDate"); }
        }
        #endregion

        #region LectureItems
        
        /// <summary>
        /// NonSerialized affects only formatter-based serialization of this field. The list is
        /// rebuilt from LectureItems anyway.
        /// </summary>
        [NonSerialized]
        private ObservableCollection<LectureItem> lectureItems_left;

        /// <summary>
        /// Every read regroups both side lists from LectureItems. It returns the same collection
        /// instance after clearing and refilling it, so anything added straight to this collection
        /// is dropped on the next read.
        /// </summary>
        public ObservableCollection<LectureItem> LectureItems_left
        {
            get 
            {
                GetLectureItemsByNumber();
                return lectureItems_left;
            }
            set { lectureItems_left = value; RaisePropertyChanged("LectureItems_left"); }
        }
        /// <summary>
        /// Puts the first half of LectureItems into the left list, with the middle item going left
        /// when the count is odd. With 5 items, (5-1)/2 = 2, so indices 0 to 2 go left. With 4
        /// items, 3/2 = 1, so indices 0 and 1 go left. It leaves each item's Page unchanged.
        /// </summary>
        public void GetLectureItemsLeft()
        {
            if (lectureItems_left == null) lectureItems_left = new ObservableCollection<LectureItem>();
            lectureItems_left.Clear();
            if (LectureItems != null)
            {
                for (int i = 0; i < LectureItems.Count; i++)
                {
                    if (i <= (LectureItems.Count - 1) / 2)
                    {
                        lectureItems_left.Add(LectureItems[i]);
                    }
                }
            }
        }

        [NonSerialized]
        private ObservableCollection<LectureItem> lectureItems_right;

        public ObservableCollection<LectureItem> LectureItems_right
        {
            get 
            {
                GetLectureItemsByNumber();
                return lectureItems_right;
            }
            set { lectureItems_right = value; RaisePropertyChanged("LectureItems_right"); }
        }
        /// <summary>
        /// Takes the items after the midpoint, so with 5 items it takes indices 3 and 4, and sets
        /// their Page to 2. After that, GetLectureItemsByNumber also places them on the right.
        /// Changing Page raises only the item's own PropertyChanged, not CollectionChanged, so it
        /// does not trigger a regroup by itself.
        /// </summary>
        public void GetLectureItemsRight()
        {
            if (lectureItems_right == null) lectureItems_right = new ObservableCollection<LectureItem>();
            lectureItems_right.Clear();
            if (LectureItems != null)
            {
                for (int i = 0; i <= LectureItems.Count - 1; i++)
                {
                    if (i > (LectureItems.Count - 1) / 2)
                    {
                        LectureItems[i].Page = 2;
                        lectureItems_right.Add(LectureItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Groups by stored page, not by position. Page 2 goes right, and any other value,
        /// including the default 1, 0 or 3, goes left. Item order within each side follows
        /// LectureItems. Both side lists are created on first use, so callers never receive null.
        /// </summary>
        public void GetLectureItemsByNumber()
        {
            if (lectureItems_right == null) lectureItems_right = new ObservableCollection<LectureItem>();
            if (lectureItems_left == null) lectureItems_left = new ObservableCollection<LectureItem>();

            lectureItems_left.Clear();
            lectureItems_right.Clear();

            if (LectureItems != null)
            {
                for (int i = 0; i <= LectureItems.Count - 1; i++)
                {
                    if (LectureItems[i].Page == 2)
                    {
                        lectureItems_right.Add(LectureItems[i]);
                    }
                    else
                    {
                        lectureItems_left.Add(LectureItems[i]);
                    }
                }
            }
        }
        

        private ObservableCollection<LectureItem> lectureItems;
        public ObservableCollection<LectureItem> LectureItems
        {
            get { return lectureItems; }
            // Detaches the handler from the old collection so its later edits no longer mark this
            // lecture dirty or regroup. It attaches the handler to the new one, then regroups at
            // once. If null is assigned, both side lists end up empty.
            set 
            { 
                if (lectureItems != null) lectureItems.CollectionChanged -= LectureItems_CollectionChanged;
                lectureItems = value;
                if (lectureItems != null) lectureItems.CollectionChanged += LectureItems_CollectionChanged;
                GetLectureItemsByNumber();
                
                // The side lists are derived, so views bound to them are told to re-read them
                // along with the main list.
                RaisePropertyChanged("LectureItems_left");
                RaisePropertyChanged("LectureItems_right");
                RaisePropertyChanged("LectureItems");
            }
        }

        #endregion

        #region TTableDetails

        private ObservableCollection<TTableDetail> ttdetails;
        /// <summary>
        /// Replacing the collection marks the lecture dirty. Adding or removing entries in it does
        /// not, because no change handler is attached.
        /// </summary>
        public ObservableCollection<TTableDetail> TTdetails
        {
            get { return ttdetails; }
            set { ttdetails = value; IsDirty = true; RaisePropertyChanged("TTdetails"); }
        }
        #endregion

        private Author author;

        /// <summary>
        /// This setter raises no notification and does not set IsDirty, so bindings do not see a
        /// swapped author.
        /// </summary>
        public Author Author
        {
            get { return author; }
            set { author = value; }
        }


        private string course;

        public string Course
        {
            get { return course; }
            set { course = value; IsDirty = true; RaisePropertyChanged("Course"); }
        }
        private string grade;

        public string Grade
        {
            get { return grade; }
            set { grade = value; IsDirty = true; RaisePropertyChanged("Grade"); }
        }
        private string subject;

        public string Subject
        {
            get { return subject; }
            set { subject = value; IsDirty = true; RaisePropertyChanged("Subject"); }
        }
        private string schoolType;

        public string SchoolType
        {
            get { return schoolType; }
            set { schoolType = value; IsDirty = true; RaisePropertyChanged("SchoolType"); }
        }
        private string lectureName;

        public string LectureName
        {
            get { return lectureName; }
            set { lectureName = value; IsDirty = true; RaisePropertyChanged("LectureName"); }
        }
        private string courseOrderNo;

        public string CourseOrderNo
        {
            get { return courseOrderNo; }
            set { courseOrderNo = value; IsDirty = true; RaisePropertyChanged("CourseOrderNo"); }
        }
        private string teachingTopic;

        public string TeachingTopic
        {
            get { return teachingTopic; }
            set { teachingTopic = value; IsDirty = true; RaisePropertyChanged("TeachingTopic"); }
        }
        /// <summary>
        /// MinutesTotal and HoursTotal are stored as text, so nothing checks them or calculates
        /// with them here.
        /// </summary>
        private string minutesTotal;

        public string MinutesTotal
        {
            get { return minutesTotal; }
            set { minutesTotal = value; IsDirty = true; RaisePropertyChanged("MinutesTotal"); }
        }
        private string hoursTotal;

        public string HoursTotal
        {
            get { return hoursTotal; }
            set { hoursTotal = value; IsDirty = true; RaisePropertyChanged("HoursTotal"); }
        }
        private bool canBeModified;

        public bool CanBeModified
        {
            get { return canBeModified; }
            set { canBeModified = value; IsDirty = true; RaisePropertyChanged("CanBeModified"); }
        }
        private bool isPublic;

        public bool IsPublic
        {
            get { return isPublic; }
            set { isPublic = value; IsDirty = true; RaisePropertyChanged("IsPublic"); }
        }
        private string lectureImagePath;

        public string LectureImagePath
        {
            get { return lectureImagePath; }
            set 
            { 
                lectureImagePath = value; 
                IsDirty = true;

                RaisePropertyChanged("LectureImagePath");
                // RelativeLectureImagePath is derived from this path, so its binding is refreshed
                // too.
                RaisePropertyChanged("RelativeLectureImagePath");
            }
        }

        private string _relativeLectureImagePath;

        public string RelativeLectureImagePath
        {
            // Always recomputed from LectureImagePath, so a value set through the setter lasts
            // only until the next read. For example, a path ending in "\img\cover.png" gives
            // "cover.png", and a null path gives null.
            get 
            {
                _relativeLectureImagePath = Path.GetFileName(LectureImagePath);
                return _relativeLectureImagePath;
            }
            set
            {
                _relativeLectureImagePath = value;
                RaisePropertyChanged("RelativeLectureImagePath");
            }
        }

        private string packedPath;
        public string PackedPath
        {
            get { return packedPath; }
            set { packedPath = value; RaisePropertyChanged("PackedPath"); }
        }



        private string attachment;

        public string Attachment
        {
            get { return attachment; }
            set { attachment = value; RaisePropertyChanged("Attachment"); }
        }

        private string _version = "1.8.0";

        /// <summary>
        /// Builds a new lecture with a fresh Guid id, today's date, public and modifiable flags on,
        /// and empty detail and item lists. It then copies defaults from the user settings file if
        /// that file exists.
        /// </summary>
        public Lecture()
        {
            // Combines the folder with a relative path that uses backslash separators, giving the
            // location of user.xml under the local application data folder.
            localapppath = Path.Combine(localapppath, "Lanvarel\\Dsb\\user.xml");
            // The fields are written directly instead of through the setters that set IsDirty, so
            // a freshly built lecture is not marked as changed.
            this._id = Guid.NewGuid().ToString();
            this._createdDate = DateTime.Today;
            this.isPublic = true;
            this.canBeModified = true;
            this.ttdetails = new ObservableCollection<TTableDetail>();
            author = new Author();
            // Assigned through the property so that the change handler is attached and both side
            // lists exist from the start.
            LectureItems = new ObservableCollection<LectureItem>();
            // Starts as a default User. A missing or unreadable settings file therefore still
            // leaves a User to copy from below.
            User u = new User();
            if (File.Exists(localapppath))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(User));
                    using (TextReader textReader = new StreamReader(localapppath))
                    {
                        u = (User)serializer.Deserialize(textReader);
                        textReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The message says the user settings file cannot be loaded. Construction then
                    // goes on with the default User.
                    System.Windows.Forms.MessageBox.Show("Kann Datei mit Benutzereinstellungen nicht laden");
                }
            }
                    // Every new lecture starts with the hidden "Classic Binding" and empty image
                    // paths.
                    _bookBinding = new BookBinding("Classic Binding", false, "", "", "");

                    // Copies the user's profile onto the Author created above. The fields map
                    // one-to-one, apart from name changes such as Schoolname to School, UserMail
                    // to Mail and UserPhones to HomePhone.
                    this.Author.Salutation = u.Salutation;
                    this.Author.FirstName = u.FirstName;
                    this.Author.LastName = u.LastName;
                    this.Author.Address1 = u.Address1;
                    this.Author.Address2 = u.Address2;
                    this.Author.SchoolCity = u.SchoolCity;
                    this.Author.School = u.Schoolname;
                    this.Author.City = u.City;
                    this.Author.Zip = u.Zip;
                    this.Author.State = u.State;
                    this.Author.Country = u.Country;
                    this.Author.Mail = u.UserMail;
                    this.Author.HomePhone = u.UserPhones;
                    this.Author.Mobilephone = u.Mobilephone;
                    this.Author.AuthorUniqueId = u.Id;
                    this.Author.ImagePath = u.ImagePath;
                    this.Author.Description = u.Description;

                    // Assigned through properties that raise notifications but do not set IsDirty.
                    this.PublisherLogoPath = u.PublisherLogoPath;
                    this.PublisherDescription = u.PublisherDescription;
                    this.PublisherSubTitle = u.PublisherSubTitle;
                    this.PublisherTitle = u.PublisherTitle;
                    this.CopyrightMessage = u.CopyrightMessage;

                    // These assignments are overridden just below whenever the user value is
                    // blank.
                    this.Alt_SchoolType = u.Alt_SchoolType;
                    this.Alt_Subject = u.Alt_Subject;
                    this.Alt_Grade = u.Alt_Grade;
                    this.Alt_TeachingTopic = u.Alt_TeachingTopic;
                    this.Alt_Section = u.Alt_Section;
                    this.Alt_Library = u.Alt_Library;


                    this.TitleFont = u.TitleFont;
                    this.BookColor = u.BookColor;

                    // A caption that is null or only whitespace falls back to a default. For
                    // example, "  " trims to empty and becomes "Schultyp:". The fallbacks write
                    // the fields directly, so no further notification is raised.
                    if (u.Alt_SchoolType == null || u.Alt_SchoolType.Trim() == string.Empty)
                    {
                        alt_schoolType = "Schultyp:";
                    }
                    else
                    {
                        alt_schoolType = u.Alt_SchoolType;
                    }

                    if (u.Alt_Subject == null || u.Alt_Subject.Trim() == string.Empty)
                    {
                        alt_subject = "Fach:";
                    }
                    else
                    {
                        alt_subject = u.Alt_Subject;
                    }

                    if (u.Alt_Grade == null || u.Alt_Grade.Trim() == string.Empty)
                    {
                        alt_grade = "Klasse:";
                    }
                    else
                    {
                        alt_grade = u.Alt_Grade;
                    }

                    if (u.Alt_TeachingTopic == null || u.Alt_TeachingTopic.Trim() == string.Empty)
                    {
                        alt_teachingTopic = "Unterrichtsthema:";
                    }
                    else
                    {
                        alt_teachingTopic = u.Alt_TeachingTopic;
                    }

                    if (u.Alt_Section == null || u.Alt_Section.Trim() == string.Empty)
                    {
                        alt_section = "Abschnitte";
                    }
                    else
                    {
                        alt_section = u.Alt_Section;
                    }

                    if (u.Alt_Library == null || u.Alt_Library.Trim() == string.Empty)
                    {
                        alt_library = "Bibliotheken";
                    }
                    else
                    {
                        alt_library = u.Alt_Library;
                    }
                    

        }

        /// <summary>
        /// Runs on any add, remove, move, replace or reset in the current LectureItems. It marks
        /// the lecture dirty and regroups the side lists in place.
        /// </summary>
        private void LectureItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.IsDirty = true;
            GetLectureItemsByNumber();                            
        }
    }
}
