/*
 * A data object for a lecture's book binding. It holds a display name, a visibility flag and three
 * strings for the left cover, inside left and inside right. Each setter raises a change
 * notification through the MvvmLight base, so bound views update.
 */
using System.Xml.Serialization;


namespace Elrivik.Model
{
    public class BookBinding : GalaSoft.MvvmLight.ViewModelBase
    {
        private bool _bindingIsVisible;

        public bool BindingIsVisible
        {
            get { return _bindingIsVisible; }
            set { _bindingIsVisible = value; RaisePropertyChanged("BindingIsVisible"); }
        }

        private string _displayName;

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; RaisePropertyChanged("DisplayName"); }
        }
        
        private string _coverLeft;

        public string CoverLeft
        {
            get { return _coverLeft; }
            set { _coverLeft = value; RaisePropertyChanged("CoverLeft"); }
        }

        private string _insideLeft;

        public string InsideLeft
        {
            get { return _insideLeft; }
            set { _insideLeft = value; RaisePropertyChanged("InsideLeft"); }
        }

        private string _insideRight;

        public string InsideRight
        {
            get { return _insideRight; }
            set { _insideRight = value; RaisePropertyChanged("InsideRight"); }
        }
        public BookBinding()
            :base()
        {
        }

        /// <summary>
        /// Assigns each value through its property, so every assignment raises a change
        /// notification during construction. Lecture builds the default "Classic Binding" this way,
        /// with the flag false and three empty strings.
        /// </summary>
        public BookBinding(string displayname, bool bindingisvisible, string coverleft, string insideleft, string insideright)
            :base()
        {
            DisplayName = displayname;
            BindingIsVisible = bindingisvisible;
            CoverLeft = coverleft;
            InsideLeft = insideleft;
            InsideRight = insideright;

        }
    }
}
