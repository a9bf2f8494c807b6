/*
 * A named, dated collection of lectures that supports validation through IDataErrorInfo. A new
 * library gets the current time and an empty list. Name raises a notification only when its value
 * really changes. The indexer checks only the Name column and stores its result in Error, so Error
 * always reflects the last column checked.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Elrivik.Model
{
    [Serializable]
    public class Library : GalaSoft.MvvmLight.ViewModelBase, IDataErrorInfo
    {
        private ObservableCollection<MyLecture> _myLectures;

        public ObservableCollection<MyLecture> MyLectures
        {
            get { return _myLectures; }
            set { _myLectures = value; RaisePropertyChanged("MyLectures"); }
        }

        private string _libraryName;

        public string Name
        {
            get { return _libraryName; }
            // Assigning the same value again is ignored, so no redundant notification is raised.
            set { if (value != _libraryName) { _libraryName = value; RaisePropertyChanged("Name"); } }
        }

        private DateTime _createdDate;

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; RaisePropertyChanged("CreatedDate"); }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged("Description"); }
        }

        public Library()
        {
            _createdDate = DateTime.Now;
            _myLectures = new ObservableCollection<MyLecture>();
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone and the original share the same MyLectures
        /// collection instance.
        /// </summary>
        public Library clone()
        {
            return (Library)this.MemberwiseClone();
        }

        #region IDataErrorInfo Members

        [NonSerialized]
        private string _error = null;

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Returns the error message for one column, or null when it is valid. Only "Name" is
        /// checked: a null or empty name gives a message, and every other column gives null. Each
        /// call overwrites Error with that result.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                _error = null;

                String result = null;

                if (columnName == "Name")
                {
                    if (String.IsNullOrEmpty(Name))
                        result = "Name has to be set!";
                }

                _error = result;
                return result;
            }
        }

        #endregion
    }
}
