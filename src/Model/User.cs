/*
 * Bindable user profile for MVVM Light views. It holds the Alt_ text fields, title font, colour
 * and spell-check preferences, a collection of lecture items, publisher and image settings, and
 * name and contact fields. Setters store the value and raise PropertyChanged. The ImagePath and
 * name setters also announce the properties derived from them, RelativeImagePath and LookupName.
 * Validation runs through IDataErrorInfo: the indexer checks Id, FirstName and LastName, returns a
 * message for blank values and keeps the current messages in the Errors dictionary, which it
 * rewrites on each call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using System.ComponentModel;
using System.Windows.Media;
using GalaSoft.MvvmLight;

namespace Elrivik.Model
{
    /// <summary>
    /// Simple object to represent a user of the app.
    /// </summary>
    public class User : ViewModelBase, IDataErrorInfo
    {
        #region not serializable



        /// <summary>
        /// Backing fields for the Alt_ properties below. Each is a plain string with no default,
        /// and the validation indexer checks none of them.
        /// </summary>
        string alt_lectureType;
        string alt_workForm;
        string alt_teachingMethod;
        string alt_teachingAids;
        string alt_literature;
        string alt_goalsObjectives;
        string alt_studentActivities;
        string alt_teacherActivities;
        string alt_correlation;
        string alt_schoolType;
        string alt_subject;
        string alt_grade;
        string alt_teachingTopic;
        string alt_section;
        string alt_library;

        /// <summary>
        /// Each Alt_ property stores the value and then raises PropertyChanged under the property's
        /// own name. The setter does not compare against the old value, so assigning the same
        /// string still notifies.
        /// </summary>
        public string Alt_LectureType
        {
            get { return alt_lectureType; }
            set
            {
                alt_lectureType = value;
                RaisePropertyChanged("Alt_LectureType");
            }
        }

        public string Alt_WorkForm
        {
            get { return alt_workForm; }
            set
            {
                alt_workForm = value;
                RaisePropertyChanged("Alt_WorkForm");
            }
        }

        public string Alt_TeachingMethod
        {
            get { return alt_teachingMethod; }
            set
            {
                alt_teachingMethod = value;
                RaisePropertyChanged("Alt_TeachingMethod");
            }
        }

        public string Alt_TeachingAids
        {
            get { return alt_teachingAids; }
            set
            {
                alt_teachingAids = value;
                RaisePropertyChanged("Alt_TeachingAids");
            }
        }

        public string Alt_Literature
        {
            get { return alt_literature; }
            set
            {
                alt_literature = value;
                RaisePropertyChanged("Alt_Literature");
            }
        }

        public string Alt_GoalsObjectives
        {
            get { return alt_goalsObjectives; }
            set
            {
                alt_goalsObjectives = value;
                RaisePropertyChanged("Alt_GoalsObjectives");
            }
        }

        public string Alt_StudentActivities
        {
            get { return alt_studentActivities; }
            set
            {
                alt_studentActivities = value;
                RaisePropertyChanged("Alt_StudentActivities");
            }
        }

        public string Alt_TeacherActivities
        {
            get { return alt_teacherActivities; }
            set
            {
                alt_teacherActivities = value;
                RaisePropertyChanged("Alt_TeacherActivities");
            }
        }

        public string Alt_Correlation
        {
            get { return alt_correlation; }
            set
            {
                alt_correlation = value;
                RaisePropertyChanged("Alt_Correlation");
            }
        }

        public string Alt_SchoolType
        {
            get { return alt_schoolType; }
            set
            {
                alt_schoolType = value;
                RaisePropertyChanged("Alt_SchoolType");
            }
        }

        public string Alt_Subject
        {
            get { return alt_subject; }
            set
            {
                alt_subject = value;
                RaisePropertyChanged("Alt_Subject");
            }
        }

        public string Alt_Grade
        {
            get { return alt_grade; }
            set
            {
                alt_grade = value;
                RaisePropertyChanged("Alt_Grade");
            }
        }

        public string Alt_TeachingTopic
        {
            get { return alt_teachingTopic; }
            set
            {
                alt_teachingTopic = value;
                RaisePropertyChanged("Alt_TeachingTopic");
            }
        }

        public string Alt_Section
        {
            get { return alt_section; }
            set
            {
                alt_section = value;
                RaisePropertyChanged("Alt_Section");
            }
        }

        public string Alt_Library
        {
            get { return alt_library; }
            set
            {
                alt_library = value;
                RaisePropertyChanged("Alt_Library");
            }
        }


        /// <summary>
        /// The font of the titles
        /// </summary>
        SerializableFont _titleFont;
        /// <summary>
        /// Unlike the other setters here, this one returns early when the same value is assigned.
        /// SerializableFont does not overload ==, so the check compares references. Reassigning the
        /// current object raises nothing, while a new object with identical values still raises
        /// TitleFont.
        /// </summary>
        public SerializableFont TitleFont
        {
            get { return _titleFont; }
            set
            {
                if (_titleFont == value)
                {
                    return;
                }
                _titleFont = value;
                RaisePropertyChanged("TitleFont");
            }
        }

        /// <summary>
        /// System.Windows.Media.Color is a struct, so until it is set the field holds its default
        /// with all four channels at zero.
        /// </summary>
        Color _bookColor;
        public Color BookColor
        {
            get { return _bookColor; }
            set
            {
                _bookColor = value;
                RaisePropertyChanged("BookColor");
            }
        }

        /// <summary>
        /// Determines if the editors uses spell checking
        /// </summary>
        bool _spellChecking = true;
        /// <summary>
        /// Defaults to true through the field initializer, so a new User has spell checking on
        /// until it is set otherwise.
        /// </summary>
        public bool SpellChecking
        {
            get
            {
                return _spellChecking;
            }
            set
            {
                _spellChecking = value;
                RaisePropertyChanged("SpellChecking");
            }
        }


        #endregion

        #region serializable users data

        ObservableCollection<LectureItem> lectureItems;
        /// <summary>
        /// Created empty in the constructor. Replacing the whole collection raises LectureItems,
        /// while adding or removing items notifies only through the collection's own events.
        /// </summary>
        public ObservableCollection<LectureItem> LectureItems
        {
            get { return lectureItems; }
            set
            {
                lectureItems = value;
                RaisePropertyChanged("LectureItems");
            }
        }


        string _publisherLogoPath;
        public string PublisherLogoPath
        {
            get { return _publisherLogoPath; }
            set
            {
                _publisherLogoPath = value;
                RaisePropertyChanged("PublisherLogoPath");
            }
        }

        string _publisherTitle;
        public string PublisherTitle
        {
            get { return _publisherTitle; }
            set
            {
                _publisherTitle = value;
                RaisePropertyChanged("PublisherTitle");
            }
        }

        string _publisherSubTitle;
        public string PublisherSubTitle
        {
            get { return _publisherSubTitle; }
            set
            {
                _publisherSubTitle = value;
                RaisePropertyChanged("PublisherSubTitle");
            }
        }

        string _copyrightMessage;
        public string CopyrightMessage
        {
            get { return _copyrightMessage; }
            set
            {
                _copyrightMessage = value;
                RaisePropertyChanged("CopyrightMessage");
            }
        }

        string _publisherDescription;
        public string PublisherDescription
        {
            get { return _publisherDescription; }
            set
            {
                _publisherDescription = value;
                RaisePropertyChanged("PublisherDescription");
            }
        }

        string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        string _imagePath;
        /// <summary>
        /// Also raises RelativeImagePath, whose value is computed from ImagePath and would
        /// otherwise go stale in bound views.
        /// </summary>
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                _imagePath = value;
                RaisePropertyChanged("ImagePath");
                RaisePropertyChanged("RelativeImagePath");
            }
        }

        string _relativeImagePath;
        public string RelativeImagePath
        {
            get
            {
                // Recomputed from ImagePath on every read, so a value passed to the setter is
                // replaced at the next read. For example, "D:\img\cover.png" gives "cover.png",
                // and a null ImagePath gives null.
                _relativeImagePath = System.IO.Path.GetFileName(ImagePath);
                return _relativeImagePath;
            }
            set
            {
                _relativeImagePath = value;
                RaisePropertyChanged("RelativeImagePath");
            }
        }


        string _id;
        /// <summary>
        /// The constructor fills this with a fresh GUID string, so the Id check in the indexer
        /// passes unless Id is later set to null, empty or blank text.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        string salutation;
        public string Salutation
        {
            get { return salutation; }
            set
            {
                salutation = value;
                RaisePropertyChanged("Salutation");
            }
        }

        string firstName;
        /// <summary>
        /// Both name setters also raise LookupName, because that read-only property is built from
        /// firstName and lastName and has no notification of its own.
        /// </summary>
        public string FirstName
        {
            get { return firstName; }
            set
            {
                firstName = value;
                RaisePropertyChanged("FirstName");
                RaisePropertyChanged("LookupName");
            }
        }

        string lastName;
        public string LastName
        {
            get { return lastName; }
            set
            {
                lastName = value;
                RaisePropertyChanged("LastName");
                RaisePropertyChanged("LookupName");
            }
        }

        string address1;
        public string Address1
        {
            get { return address1; }
            set
            {
                address1 = value;
                RaisePropertyChanged("Address1");
            }
        }

        string address2;
        public string Address2
        {
            get { return address2; }
            set
            {
                address2 = value;
                RaisePropertyChanged("Address2");
            }
        }

        string city;
        public string City
        {
            get { return city; }
            set
            {
                city = value;
                RaisePropertyChanged("City");
            }
        }

        string state;
        public string State
        {
            get { return state; }
            set
            {
                state = value;
                RaisePropertyChanged("State");
            }
        }

        string zip;
        public string Zip
        {
            get { return zip; }
            set
            {
                zip = value;
                RaisePropertyChanged("Zip");
            }
        }

        string country;
        public string Country
        {
            get { return country; }
            set
            {
                country = value;
                RaisePropertyChanged("Country");
            }
        }
        string userMail;
        public string UserMail
        {
            get { return userMail; }
            set
            {
                userMail = value;
                RaisePropertyChanged("UserMail");
            }
        }
        string userPhones;
        public string UserPhones
        {
            get { return userPhones; }
            set
            {
                userPhones = value;
                RaisePropertyChanged("UserPhones");
            }
        }
        string schoolName;
        public string Schoolname
        {
            get { return schoolName; }
            set
            {
                schoolName = value;
                RaisePropertyChanged("Schoolname");
            }
        }
        string schoolCity;
        public string SchoolCity
        {
            get { return schoolCity; }
            set
            {
                schoolCity = value;
                RaisePropertyChanged("SchoolCity");
            }
        }
        string mobilephone;
        public string Mobilephone
        {
            get { return mobilephone; }
            set
            {
                mobilephone = value;
                RaisePropertyChanged("Mobilephone");
            }
        }

        /// <summary>
        /// Formats the first name, a comma, then the last name: "Ana" and "Berg" give "Ana, Berg".
        /// Null parts become empty, so a user with no names gives ", ".
        /// </summary>
        public string LookupName
        {
            get { return String.Format("{0}, {1}", firstName, lastName); }
        }

        /// <summary>
        /// Returns LookupName, so item lists that show the object without a template display the
        /// "First, Last" text.
        /// </summary>
        public override string ToString()
        {
            return LookupName;
        }

        #endregion

        /// <summary>
        /// Holds the current message per property name. The indexer fills and clears it, and it is
        /// exposed as-is through Errors, so callers see and can change the same dictionary.
        /// </summary>
        protected Dictionary<string, string> _errors = new Dictionary<string, string>();

        /// <summary>
        /// Each new User gets its own GUID Id and an empty LectureItems collection, so neither is
        /// null before data is loaded into it.
        /// </summary>
        public User()
        {
            _id = Guid.NewGuid().ToString();
            lectureItems = new ObservableCollection<LectureItem>();
        }

        #region implement IDataErrorInfo

        /// <summary>
        /// Returns null, so no object-level error is reported; messages come only from the
        /// per-property indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }


        public IDictionary<string, string> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Called with a property name when a binding validates through IDataErrorInfo. The
        /// returned text is the error, and an empty string means valid. Names other than Id,
        /// FirstName and LastName fall through the switch and return empty.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                // Removing the old entry first keeps Errors in step with the latest check. It also
                // lets the Add below run without a duplicate-key exception when the same name is
                // checked again.
                Errors.Remove(columnName);
                switch (columnName)
                {
                    case "Id":
                        // IsNullOrEmpty catches null and "", and the Trim test catches blank text
                        // such as "   ", so whitespace-only values also fail.
                        if (string.IsNullOrEmpty(Id) || Id.Trim().Length == 0)
                        {
                            result = "ID is required";
                        }

                        break;

                    case "FirstName":
                        if (string.IsNullOrEmpty(FirstName) || firstName.Trim().Length == 0)
                        {
                            result = "First Name is required";
                        }
                        break;
                    case "LastName":
                        if (string.IsNullOrEmpty(LastName) || LastName.Trim().Length == 0)
                        {
                            result = "Last Name is required";
                        }
                        break;

                }
                // Only failures are recorded, so a property that now passes has no entry after the
                // Remove above.
                if (!string.IsNullOrEmpty(result))
                {
                    _errors.Add(columnName, result);
                }
                // The same text goes back to the caller and stays in Errors, so both report the
                // same message.
                return result;
            }
        }


        #endregion
    }
}
