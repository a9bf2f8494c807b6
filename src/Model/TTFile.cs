using System;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using System.IO;

namespace Elrivik.Model
{
    public class TTFile : ViewModelBase, IDisposable
    {
        #region private fields

        bool _isInternetLink;
        private string orderNo;
        private string description;
        private string _copyrightNotes;

        private string filePath;
        private string _relativeFilePath;

        private string comment;
        #endregion


        #region public properties

        public bool IsInternetLink
        {
            get { return _isInternetLink; }
            set
            {
                _isInternetLink = value;
                RaisePropertyChanged("IsInternetLink");
            }
        }
        public string OrderNo
        {
            get { return orderNo; }
            set
            {
                orderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                RaisePropertyChanged("Description");
            }
        }

        public string CopyrightNotes
        {
            get { return _copyrightNotes; }
            set
            {
                _copyrightNotes = value;
                RaisePropertyChanged("CopyrightNotes");
            }
        }

        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                RaisePropertyChanged("FilePath");
                // RelativeFilePath has no change source of its own; it is computed from FilePath,
                // so bindings to it refresh only because of this extra notification.
                RaisePropertyChanged("RelativeFilePath");
            }
        }

        public string RelativeFilePath
        {
            get
            {
                // Recomputed on every read, so a value given to the setter is replaced at the next
                // read. For example, FilePath "C:\docs\plan.pdf" yields "plan.pdf", and the empty
                // default yields an empty string.
                _relativeFilePath = Path.GetFileName(FilePath);
                return _relativeFilePath;
            }
            set
            {
                _relativeFilePath = value;
                RaisePropertyChanged("RelativeFilePath");
            }
        }

        #endregion

        #region construction
        
        public TTFile()
        {
            // Starts as an empty string rather than null, so RelativeFilePath reads as empty
            // before any path is set.
            filePath = string.Empty;
        }

        public string Comment
        {
            get { return comment; }
            set
            {
                comment = value;
                RaisePropertyChanged("Comment");
            }
        }

        #endregion

        #region IDisposable Member

        public void Dispose()
        {

        }

        #endregion

       
    }

}
