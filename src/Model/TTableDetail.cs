/*
 * Holds one detail entry as a bindable object: a minute value, a name, an item type and a set of
 * free-text fields, together with a collection of attached TTFile entries. The text and number
 * setters raise PropertyChanged so bound views update. The file collection reports additions and
 * removals through its own CollectionChanged events instead. Dispose walks the attached files,
 * disposes each one, empties the collection and then drops it.
 */
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using System;

namespace Elrivik.Model
{

    public class TTableDetail : ViewModelBase, IDisposable
    {
        #region private fields
        /// <summary>
        /// Created empty in the constructor so callers can add files straight away; Dispose sets it
        /// to null.
        /// </summary>
        ObservableCollection<TTFile> ttfiles;
        private int minute;
        private string name;
        private string comment;
        private string itemtype;
        private string workForm;
        private string teachingMethod;
        private string teachingAids;
        private string correlation;
        private string goalsObjectives;
        private string studentActivities;
        private string teacherActivities;
        private string literature;
        private string other;
        #endregion 

        #region public properties

        /// <summary>
        /// The setter swaps the collection without raising PropertyChanged, so views bound to the
        /// old instance keep showing it until they rebind. Edits inside the collection notify
        /// through the collection's own events.
        /// </summary>
        public ObservableCollection<TTFile> TTfiles
        {
            get { return ttfiles; }
            set { ttfiles = value; }
        }
        /// <summary>
        /// Stored as given, with no range check, so zero or negative values are accepted.
        /// </summary>
        public int Minute
        {
            get { return minute; }
            set
            {
                minute = value;
                RaisePropertyChanged("Minute");
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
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
        public string ItemType
        {
            get { return itemtype; }
            set
            {
                itemtype = value;
                RaisePropertyChanged("ItemType");
            }
        }
        public string WorkForm
        {
            get { return workForm; }
            set
            {
                workForm = value;
                RaisePropertyChanged("WorkForm");
            }
        }

        public string TeachingMethod
        {
            get { return teachingMethod; }
            set
            {
                teachingMethod = value;
                RaisePropertyChanged("TeachingMethod");
            }
        }
        public string TeachingAids
        {
            get { return teachingAids; }
            set
            {
                teachingAids = value;
                RaisePropertyChanged("TeachingAids");
            }
        }

        public string Correlation
        {
            get { return correlation; }
            set
            {
                correlation = value;
                RaisePropertyChanged("Correlation");
            }
        }
        public string GoalsObjectives
        {
            get { return goalsObjectives; }
            set
            {
                goalsObjectives = value;
                RaisePropertyChanged("GoalsObjectives");
            }
        }

        public string StudentActivities
        {
            get { return studentActivities; }
            set
            {
                studentActivities = value;
                RaisePropertyChanged("StudentActivities");
            }
        }

        public string TeacherActivities
        {
            get { return teacherActivities; }
            set
            {
                teacherActivities = value;
                RaisePropertyChanged("TeacherActivities");
            }
        }
        public string Literature
        {
            get { return literature; }
            set
            {
                literature = value;
                RaisePropertyChanged("Literature");
            }
        }
        public string Other
        {
            get { return other; }
            set
            {
                other = value;
                RaisePropertyChanged("Other");
            }
        }



        #endregion

        #region construction 

        public TTableDetail()
        {
            ttfiles = new ObservableCollection<TTFile>();
        }

        #endregion

        #region IDisposable Member

        /// <summary>
        /// Call this once, after the owner is done with the files. Each file is disposed, the
        /// collection is cleared and then released, so TTfiles is null afterwards and any later
        /// enumeration, including a second Dispose, throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            foreach (TTFile file in TTfiles)
            {
                file.Dispose();
            }
            // Clearing before dropping the reference raises a Reset CollectionChanged event, so
            // views still bound to this collection empty out instead of keeping disposed files.
            TTfiles.Clear();
            TTfiles = null;
        }

        #endregion
    }
}
