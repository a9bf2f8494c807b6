/*
 * Bindable registar node holding a name, a description and its BookLibrary items, so BookBase,
 * BookRegistar, BookLibrary and MyBook nest as a four-level tree.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;

namespace Elrivik.Model
{
    public class BookRegistar : ViewModelBase
    {
        private string _name;
        private string _description;
        private ObservableCollection<BookLibrary> _booklibraries;

        public ObservableCollection<BookLibrary> BookLibraries
        {
            get { return _booklibraries; }
            set
            {
                _booklibraries = value;
                // Raised only when the collection reference changes; item changes come from the
                // ObservableCollection.
                RaisePropertyChanged("BookLibraries");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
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

        public BookRegistar()
        {
            // Created empty so libraries can be added without a null check; Name and Description
            // start null.
            _booklibraries = new ObservableCollection<BookLibrary>();           
        }
    }
}
