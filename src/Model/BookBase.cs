/*
 * Top-level holder of a bindable BookRegistar collection; replacing the collection through the
 * property raises PropertyChanged.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;

namespace Elrivik.Model
{
    public class BookBase : ViewModelBase
    {
        private ObservableCollection<BookRegistar> _registars;

        public ObservableCollection<BookRegistar> BookRegistars
        {
            get { return _registars; }
            set
            {
                _registars = value;
                RaisePropertyChanged("BookRegistars");
            }
        }

        public BookBase()
        {
            // Starts empty rather than null, so bindings and callers can add registars at once.
            _registars = new ObservableCollection<BookRegistar>();      
        }
    }
}
