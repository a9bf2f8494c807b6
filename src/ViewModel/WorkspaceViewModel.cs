/*
 * Base for closable workspace view models: executing CloseCommand raises RequestClose, so whatever
 * hosts the workspace can detach it from the UI.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Elrivik.ViewModel {
    public abstract class WorkspaceViewModel : ViewModelBase, IDisposable {
        #region Fields


        private string _displayName;
        private RelayCommand _closeCommand;

        #endregion // Fields

        #region Constructor

        protected WorkspaceViewModel() {
        }

        #endregion // Constructor

        #region DisplayName

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        #endregion // DisplayName
        #region CloseCommand

        public ICommand CloseCommand
        {
            get
            {
                if (_closeCommand == null) {
                    // The command is created on first access and then reused, so every binding
                    // gets the same instance; executing it only raises RequestClose.
                    _closeCommand = new RelayCommand(() => this.OnRequestClose());
                }
                return _closeCommand;
            }
        }

        #endregion // CloseCommand

        #region RequestClose [event]

        /// <summary>      
        /// Raised when this workspace should be removed from the UI.      
        /// </summary>      
        public event EventHandler RequestClose;

        void OnRequestClose() {
            // Copying the delegate to a local before the null check means a handler unsubscribing
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = RequestClose;
            if (handler != null) {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion // RequestClose [event]

        #region Dispose [Method]

        public void Dispose() {
        }

        #endregion // Dispose [Method]
    }
}
