/*
 * A page for the Telerik RadBook control that carries its own name, type, identifier and header
 * and footer flags. It notifies bindings of changes through its own INotifyPropertyChanged event.
 * A new page gets a fresh Guid, a placeholder name and a placeholder type. Header and footer start
 * visible.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.ComponentModel;
using Telerik.Windows.Controls;

namespace Elrivik.Model
{
    public class BookPage : RadBookItem, INotifyPropertyChanged
    {
        private string _pageName;
        private string _pageType;
        private Guid _pageId;
        
        public bool IsHeaderVisible
        {
            get { return _isHeaderVisible; }
            set 
            { 
                _isHeaderVisible = value;
                NotifyPropertyChanged("IsHeaderVisible"); 
            }
        }
        public bool IsFooterVisible
        {
            get { return _isFooterVisible; }
            set 
            { 
                _isFooterVisible = value;
                NotifyPropertyChanged("IsFooterVisible"); 
            }
        }
        public string PageName
        {
            get { return _pageName; }
            set 
            { 
                _pageName = value;
                NotifyPropertyChanged("PageName"); 
            }
        }
        public string PageType
        {
            get { return _pageType; }
            set 
            { 
                _pageType = value;
                NotifyPropertyChanged("PageType"); 
            }
        }
        public Guid PageId
        {
            get { return _pageId; }
            set 
            { 
                _pageId = value;
                NotifyPropertyChanged("PageId"); 
            }
        }
        
        /// <summary>
        /// _pageId and _pageName are written directly and raise no notification, but PageType goes
        /// through its setter. Nothing can be subscribed yet, so that one notification has no
        /// listener.
        /// </summary>
        public BookPage() : base()
        {
           // create a new Page
            _pageId = Guid.NewGuid();
            _pageName = "New Blank Book Page";
            PageType = "Still unknown";
        }
        /// <summary>
        /// These initializers run before the constructor body, so both flags are already true when
        /// the constructor runs.
        /// </summary>
        private bool _isHeaderVisible = true;
        private bool _isFooterVisible = true;

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
      
        /// <summary>
        /// Checks for null so that raising the event with no subscribers does not throw. Each call
        /// raises the event once with the given property name.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
