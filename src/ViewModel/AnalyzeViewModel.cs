/*
 * Holds the state an analysis view binds to: a BookViewModel reference, a list of AnalizedPage
 * items that starts empty, and the currently selected page. Pages and SelectedPage raise change
 * notifications when they are replaced, but BookModel does not, so assigning a new BookModel is
 * not announced to bound views.
 */
using System.Collections.ObjectModel;
using Elrivik.Helpers;
using GalaSoft.MvvmLight;

namespace Elrivik.ViewModel
{
    public class AnalyzeViewModel:ViewModelBase
    {
        #region Fields
        private BookViewModel bookModel;
        private ObservableCollection<AnalizedPage> pages;
        private AnalizedPage selectedPage;
        #endregion
        #region Properties

        public BookViewModel BookModel
        {
            get { return bookModel; }
            set { bookModel = value; }
        }
        
        public ObservableCollection<AnalizedPage> Pages
        {
            get { return pages; }
            set
            {
                pages = value;
                RaisePropertyChanged("Pages");
            }
        }

        public AnalizedPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                selectedPage = value;
                RaisePropertyChanged("SelectedPage");
            }
        }

        #endregion
        public AnalyzeViewModel()
        {
            pages=new ObservableCollection<AnalizedPage>();
        }
    }
}
