/*
 * A bindable holder for four license and info texts: developer license, user license, developer
 * info and school info. Each setter raises a change notification under its property name.
 */
namespace Elrivik.Model
{
    public class InfoLicense : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _devLicense;

        public string DevLicense
        {
            get { return _devLicense; }
            set { _devLicense = value; RaisePropertyChanged("DevLicense"); }
        }

        private string _userLicense;

        public string UserLicense
        {
            get { return _userLicense; }
            set { _userLicense = value; RaisePropertyChanged("UserLicense"); }
        }

        private string _devInfo;

        public string DevInfo
        {
            get { return _devInfo; }
            set { _devInfo = value; RaisePropertyChanged("DevInfo"); }
        }

        private string _schollInfo;

        /// <summary>
        /// Backed by _schollInfo. The notification name is "SchoolInfo", which matches the
        /// property, so bindings still update.
        /// </summary>
        public string SchoolInfo
        {
            get { return _schollInfo; }
            set { _schollInfo = value; RaisePropertyChanged("SchoolInfo"); }
        }
    }
}
