/*
 * Holds window-wide state for binding: program version, trial and editor mode, full screen,
 * activation and licence info, and whether data is dirty. Most changes arrive as string messages
 * through MessageProc, which the constructor registers for every string sent on the default
 * Messenger. Trial changes are forwarded to MainBookViewModel so both view models agree. Commands
 * are created lazily; About and UserSettings only broadcast a string for other handlers to act on.
 * OnClosing tells MainBookViewModel to exit and, when data is dirty, lets the user cancel the
 * close.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using System.Windows;
using System.Reflection;
using DeployLX.Licensing.v4;
using Elrivik.Properties;

namespace Elrivik.ViewModel
{
    /// <summary>
    /// This class contains properties that a View can data bind to.
    /// <para>
    /// See http://www.galasoft.ch/mvvm/getstarted
    /// </para>
    /// </summary>
    

    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by the "true" and "false" messages and read only in OnClosing to decide whether to
        /// ask before the window closes.
        /// </summary>
        bool isDataDirty = false;
        public string Programversion
        {
            get
            {
                // Read from the running assembly on every get, not cached.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }



        private ICommand _userSettingsCommand;
        private ICommand _aboutCommand;
        private ICommand _fullScreenModeCommand;

        public ICommand FullScreenModeCommand
        {
            get
            {
                // Created on first access and then reused, so every binding gets the same command
                // instance.
                if (_fullScreenModeCommand == null)
                {
                    _fullScreenModeCommand = new RelayCommand(FullScreenMode);
                }
                return _fullScreenModeCommand;
            }
        }

        private bool _fullScreen;


        /// <summary>
        /// The app starts in trial mode and editor mode until messages or toggles change them.
        /// </summary>
        private bool _istrialMode = true;
        public bool IsTrialMode
        {
            get { return _istrialMode; }
            set
            {
                _istrialMode = value;
                RaisePropertyChanged("IsTrialMode");
            }
        }

        private bool _isEditorMode = true;
        public bool IsEditorMode
        {
            get { return _isEditorMode; }
            set
            {
                _isEditorMode = value;
                RaisePropertyChanged("IsEditorMode");
            }
        }

        //************FullScreen******************
        public bool FullScreen
        {
            get { return _fullScreen; }
            set
            {
                _fullScreen = value;
                RaisePropertyChanged("FullScreen");
            }
        }
        //***************************************

        private DeployLX.Licensing.v4.SecureLicense lic;
        private bool _isActivated;
        public bool IsActivated
        {
            get
            {
                return _isActivated;
            }
            set
            {
                _isActivated = value;
                RaisePropertyChanged("IsActivated");
            }
        }

        private bool isSpellingEnabled = false;
        public bool IsSpellingEnabled
        {
            get { return isSpellingEnabled; }
            set
            {
                isSpellingEnabled = value;
                RaisePropertyChanged("IsSpellingEnabled");
            }
        }


        //***********************************************************
        private bool _hasActivation;
        public bool HasActivation
        {
            get { return _hasActivation; }
            set
            {
                _hasActivation = value;
                RaisePropertyChanged("HasActivation");
            }
        }
        //***************************



        private string _licenceinfo;
        public string Licence
        {
            get
            {
                return _licenceinfo;
            }
            set
            {
                _licenceinfo = value;
                RaisePropertyChanged("Licence");
            }
        }



        private string _licenceOwner;
        public string LicenceOwner
        {
            get
            {
                return _licenceOwner;
            }
            set
            {
                _licenceOwner = value;
            }

        }
        //*********************************************

        public ICommand UserSettingsCommand
        {
            get
            {
                if (_userSettingsCommand == null)
                {
                    _userSettingsCommand = new RelayCommand(UserSettingsExecute);
                }
                return _userSettingsCommand;
            }
        }

        public ICommand AboutCommand
        {
            get
            {
                if (_aboutCommand == null)
                {
                    _aboutCommand = new RelayCommand(AboutExecute);
                }
                return _aboutCommand;
            }
        }


        public string Welcome
        {
            get
            {
                return "Welcome to Digital School Bag Light" ;
            }
        }
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {

            // In the designer the constructor returns before registering with the Messenger or
            // reading Settings, so the design-time instance receives no messages and keeps its
            // field defaults.
            if (IsInDesignMode)
            {
                return;
            }

            // Register<string> receives every broadcast string as well as strings sent with
            // MainViewModel as target, such as SetModePlayer from MainBookViewModel.
            Messenger.Default.Register<string>(this, MessageProc);
            // These assign the backing fields directly, so no PropertyChanged is raised for them
            // here.
            _licenceinfo = Settings.Default.ProgramVersion;
            _isActivated = Settings.Default.IsActivated;
            _hasActivation = Settings.Default.HasActivation;
        }
        //*****************************************************************
        private void AboutExecute()
        {
            // Sends a plain broadcast string; whichever recipient handles it opens the window.
            Messenger.Default.Send("Call AboutWindow");
        }

        private void UserSettingsExecute()
        {
            Messenger.Default.Send("Call UserSettings");
        }
        //*******************************************************************
        private void MessageProc(string message)
        {
            // Every branch below is a separate if, but the strings are all distinct, so at most
            // one branch runs per message. "LicInfo" reloads the same three settings as the
            // constructor, again through the backing fields.
            if (message == "LicInfo")
            {
                _licenceinfo = Settings.Default.ProgramVersion;
                _isActivated = Settings.Default.IsActivated;
                _hasActivation = Settings.Default.HasActivation;
            }
            if (message == "PromeniFullScreen")
            {
                FullScreenMode();
            }
            if (message == "UgasiFullScreen")
            {
                FullScreen = false;
            }
            if (message == "PromeniMod")
            {
                PromeniMod();
            }
            if (message == "PromeniTrial")
            {
                PromeniTrial();
            }
            if (message == "SetTrialFalse")
            {
                // The flag is set here first and then forwarded only to MainBookViewModel, so the
                // book view model follows the same trial state.
                IsTrialMode = false;
                Messenger.Default.Send<string, MainBookViewModel>("SetTrialFalse");
            }
            if (message == "SetTrialTrue")
            {
                IsTrialMode = true;
                Messenger.Default.Send<string, MainBookViewModel>("SetTrialTrue");
            }
            if (message == "SetModePlayer")
            {
                IsEditorMode = false;
            }
            if (message == "SetModeEditor")
            {
                // Trial mode only triggers a warning; editor mode is switched on either way.
                if (IsTrialMode)
                {
                    MessageBox.Show(Resources.Prevod.Message_PorukaDaJeTrial, Resources.Prevod.Upozorenje);
                }
                IsEditorMode = true;
            }
            if (message == "true")
            {
                // Any sender of the plain strings "true" or "false" changes this flag, since every
                // string message reaches this method.
                isDataDirty = true;
            }
            if (message == "false")
            {
                isDataDirty = false;
            }
        }

        /// <summary>
        /// Toggles the trial flag and forwards the matching SetTrialTrue or SetTrialFalse to
        /// MainBookViewModel, just as the explicit messages do.
        /// </summary>
        private void PromeniTrial()
        {
            if (IsTrialMode == false)
            {
                IsTrialMode = true;
                Messenger.Default.Send<string, MainBookViewModel>("SetTrialTrue");
            }
            else
            {
                IsTrialMode = false;
                Messenger.Default.Send<string, MainBookViewModel>("SetTrialFalse");
            }
        }

        /// <summary>
        /// Toggles editor mode; switching it on in trial mode shows the same warning as
        /// SetModeEditor.
        /// </summary>
        private void PromeniMod()
        {
            if (IsEditorMode == false)
            {
                if (IsTrialMode)
                {
                    MessageBox.Show(Resources.Prevod.Message_PorukaDaJeTrial, Resources.Prevod.Upozorenje);
                }
                IsEditorMode = true;
            }
            else
            {
                IsEditorMode = false;
            }
        }

        private void FullScreenMode()
        {
            if (FullScreen == false)
            {
                FullScreen = true;
            }
            else
            {
                FullScreen = false;
            }
        }
        #region OnClosingCommand
        private ICommand _onClosingCommand;
        public ICommand OnClosingCommand
        {
            get
            {
                // The typed RelayCommand passes the closing event's arguments in, so OnClosing can
                // cancel the close.
                if (_onClosingCommand == null)
                    _onClosingCommand = new RelayCommand<CancelEventArgs>(OnClosing);
                return _onClosingCommand;
            }
        }
        private void OnClosing(CancelEventArgs e)
        {
            // "Exit" is sent before any question is asked, so MainBookViewModel gets it even when
            // the user then cancels the close.
            Messenger.Default.Send<string, MainBookViewModel>("Exit");
            if (isDataDirty)
            {
                string poruka = Resources.Prevod.MBMMainMenuAppClosingMessage;
                // Only a No answer stops the close; Yes lets the window close despite unsaved
                // changes.
                MessageBoxResult mbr = MessageBox.Show(poruka, "MyBookMachine", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (mbr == MessageBoxResult.No)
                {
                   // On No, the UI is sent back to the book view, and setting Cancel keeps the
                   // window open.
                   Messenger.Default.Send<string, MainGridControl>("GoToBook");
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion
    }
}
