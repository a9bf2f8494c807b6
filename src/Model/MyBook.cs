/*
 * Bindable record of a single book: identity, name, description, dates, file paths and flags, all
 * held as strings or booleans with a PropertyChanged on every setter. It can be built empty or
 * seeded from a BookViewModel, and Contains lets a list filter match books by text.
 */
using System;
using GalaSoft.MvvmLight;

namespace Elrivik.Model
{
    public class MyBook : ViewModelBase
    {
        /// <summary>
        /// Size and creation date are stored as text, not as numbers or dates, so any formatting is
        /// done by whoever sets them.
        /// </summary>
        private string _fileSize;
        private string _id;
        private string _bookName;
        private string _createdDate;
        private string _description;
        private string _bookImagePath;
        private string _bookPath;
        private bool _canBeModified;
        private bool _isPublic;
        private bool _isPackage;
        private string _language;

        public string FileSize
        {
            get { return _fileSize; }
            set 
            { 
                _fileSize = value;
                RaisePropertyChanged("FileSize");
            }
        }

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        public string BookName
        {
            get { return _bookName; }
            set 
            { 
                _bookName = value;
                RaisePropertyChanged("BookName");
            }
        }

        public string CreatedDate
        {
            get { return _createdDate; }
            set 
            { 
                _createdDate = value;
                RaisePropertyChanged("CreatedDate");
            }
        }

        public string Description
        {
            get { return _description; }
            set 
            { 
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        public string BookImagePath
        {
            get { return _bookImagePath; }
            set 
            { 
                _bookImagePath = value;
                RaisePropertyChanged("BookImagePath");
            }
        }

        public string BookPath
        {
            get { return _bookPath; }
            set 
            {
                _bookPath = value;
                RaisePropertyChanged("BookPath");
            }
        }

        public bool CanBeModified
        {
            get { return _canBeModified; }
            set 
            { 
                _canBeModified = value;
                RaisePropertyChanged("CanBeModified");
            }
        }

        public bool IsPublic
        {
            get { return _isPublic; }
            set 
            { 
                _isPublic = value;
                RaisePropertyChanged("IsPublic");
            }
        }

        public bool IsPackage
        {
            get { return _isPackage; }
            set 
            { 
                _isPackage = value;
                RaisePropertyChanged("IsPackage");
            }
        }

        public string Language
        {
            get { return _language; }
            set 
            { 
                _language = value;
                RaisePropertyChanged("Language");
            }
        }

     

        /// <summary>
        /// Leaves every string null and every flag false.
        /// </summary>
        public MyBook()
        {
        }

        /// <summary>
        /// Copies only BookId, Created and Description, writing the fields directly so no
        /// PropertyChanged is raised; BookName, the paths, the flags and the rest stay at their
        /// defaults.
        /// </summary>
        public MyBook(ViewModel.BookViewModel book)
        {
            _id = book.BookId;
            _createdDate = book.Created;
            _description = book.Description;
        }

        /// <summary>
        /// Case-insensitive ordinal substring search over BookName and then Description, returning
        /// true on the first hit; for example filterText "rain" matches BookName "Rainbow" because
        /// IndexOf returns 0. An empty filterText matches any book with a non-empty name or
        /// description, a book with both fields empty never matches, and a null filterText throws
        /// once a non-empty field is reached.
        /// </summary>
        internal bool Contains(string filterText)
        {
            // Null and empty fields are skipped, so IndexOf is never called on a null string.
            if (BookName != null && BookName != string.Empty)
            {
                if (BookName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            if (Description != null && Description != string.Empty)
            {
                if (Description.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
