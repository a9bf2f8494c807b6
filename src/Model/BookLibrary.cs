/*
 * Bindable library node that holds a name, a description and its MyBook items; each setter stores
 * the value and then raises PropertyChanged under the property's name.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;

namespace Elrivik.Model
{
    public class BookLibrary : ViewModelBase
    {
        private string _name;
        private string _description;
        private ObservableCollection<MyBook> _books;

        public ObservableCollection<MyBook> Books
        {
            get { return _books; }
            set
            {
                _books = value;
                // Fires only when the whole collection is swapped; adds and removals are reported
                // by the ObservableCollection itself.
                RaisePropertyChanged("Books");
            }
        }        

        public string Name
        {
            get { return _name; }
            set
            { _name = value;
              RaisePropertyChanged("Name"); }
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

        public BookLibrary()
        {
            // Only the book collection is created here; Name and Description stay null until set.
            _books = new ObservableCollection<MyBook>();           
        }
    }
}
