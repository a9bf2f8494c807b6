/*
 * Holds the state behind a media action picker: six action types with ids 0 to 5, the chosen one,
 * and text, image and file path values for display. Every property setter raises PropertyChanged
 * so that bound views refresh. The constructor fills the list and selects its first entry. Dispose
 * then clears the list and drops both the selection and the list through their setters, so
 * subscribers are told of each change. ActionType is an id and name pair that raises its own
 * change notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Elrivik.Model
{
    public class MMControl : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Replacing the whole collection raises "ActionTypes"; adding or removing items raises the
        /// collection's own CollectionChanged instead.
        /// </summary>
        private ObservableCollection<ActionType> _actionTypes;
        private string _filePath = string.Empty;
        private ActionType _selectedAction;
        private string _imagePath = string.Empty;
        private string _infoText;
        private string _taskText;
        private bool _isTaskVisible;


        public bool IsTaskVisible
        {
            get { return _isTaskVisible; }
            set { _isTaskVisible = value; NotifyPropertyChanged("IsTaskVisible"); }
        }
        public string TaskText
        {
            get { return _taskText; }
            set { _taskText = value; NotifyPropertyChanged("TaskText"); }
        }
        public string InfoText
        {
            get { return _infoText; }
            set { _infoText = value; NotifyPropertyChanged("InfoText"); }
        }

        public ActionType SelectedAction
        {
            get { return _selectedAction; }
            set { _selectedAction = value; NotifyPropertyChanged("SelectedAction"); }
        }

        public string ImagePath { get { return _imagePath; } set { _imagePath = value; NotifyPropertyChanged("ImagePath"); } }
        public string FileToPlayPath { get { return _filePath; } set { _filePath = value; NotifyPropertyChanged("FileToPlayPath"); } }

        public ObservableCollection<ActionType> ActionTypes { get { return _actionTypes; } set { _actionTypes = value; NotifyPropertyChanged("ActionTypes"); } }

        /// <summary>
        /// Writes the fields directly rather than through the setters, so no PropertyChanged fires
        /// here. Ids follow list order, so ActionTypes[i].ActionId equals i for each of the six
        /// entries.
        /// </summary>
        public MMControl()
        {
            _actionTypes = new ObservableCollection<ActionType>();
            _actionTypes.Add(new ActionType(0, Resources.Prevod.ActionType_None));
            _actionTypes.Add(new ActionType(1, Resources.Prevod.ActionType_InfoBox));
            _actionTypes.Add(new ActionType(2, Resources.Prevod.ActionType_OpenWebAddrese));
            _actionTypes.Add(new ActionType(3, Resources.Prevod.ActionType_ExternalPlayer));
            _actionTypes.Add(new ActionType(4, Resources.Prevod.ActionType_InternalPlayerAudio));
            _actionTypes.Add(new ActionType(5, Resources.Prevod.ActionType_InternalPlayerVideo));

            // Uses the same instance that is stored in the list, so a bound selector can match the
            // selection by reference to the id 0 entry.
            _selectedAction = ActionTypes[0];
            _imagePath = string.Empty;
        }

        public void LoadImage()
        {
            
        }

        public void Settings()
        {
           
        }

        public void LoadFile()
        {
           
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is null while nothing is subscribed, so the check avoids invoking a null
        /// delegate.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Clear runs before the reference is dropped so list observers get a reset while the
        /// collection is still reachable. The setters are used so bindings see SelectedAction and
        /// ActionTypes become null.
        /// </summary>
        public void Dispose()
        {
            SelectedAction = null;
            ActionTypes.Clear();
            ActionTypes = null;
        }
    }


    /// <summary>
    /// A single option in MMControl's list, pairing a numeric id with a display name.
    /// </summary>
    public class ActionType : INotifyPropertyChanged, IDisposable
    {
        String _name;
        int _actionId;

        public int ActionId
        {
            get { return _actionId; }
            set { _actionId = value; NotifyPropertyChanged("ActionId"); }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }


        /// <summary>
        /// Goes through the setters, but no handler can be attached yet, so the notifications reach
        /// no one.
        /// </summary>
        public ActionType(int broj, string ime)
        {
            ActionId = broj;
            Name = ime;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion
    }
}
