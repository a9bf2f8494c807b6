/*
 * One entry in a lecture, with a name, a description and a page number. Lecture uses the page
 * number to choose the side.
 */
namespace Elrivik.Model
{
    public class LectureItem : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }
        
        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged("Description"); }
        }

        /// <summary>
        /// Starts at 1, which Lecture's grouping treats as the left page. Only the value 2 puts the
        /// item on the right.
        /// </summary>
        private int _page = 1;

        public int Page
        {
            get { return _page; }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
    }
}
