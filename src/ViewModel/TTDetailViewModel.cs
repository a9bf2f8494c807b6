/*
 * View model for one timetable detail entry. Its text and minute properties read and write
 * straight through to the wrapped TTableDetail and raise change notifications, so _tTableDetail
 * must never be null. The entry's files are copied into the view model's own ObservableCollection,
 * whose default collection view re-raises SelectedFile whenever its current item moves. Deleting
 * removes the selected file from that collection only, and Dispose disposes every listed file and
 * then drops the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using Elrivik.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;

namespace Elrivik.ViewModel
{
    public class TTDetailViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Kept separately from the current item of filesCollection; only the SelectedFile setter
        /// changes it.
        /// </summary>
        TTFile selectedFile;
        #region commands

        private ICommand _addTTFileCommand;
        private ICommand _deleteTTFileCommand;

        #endregion

        private TTableDetail _tTableDetail;

        private ObservableCollection<TTFile> _ttfiles;

        public TTFile SelectedFile
        {
            get { return selectedFile; }
            set
            {
                // Uses reference equality, so assigning the same instance again raises no
                // notification even if TTFile overrides Equals.
                if (!object.ReferenceEquals(selectedFile, value))
                {
                    selectedFile = value;
                    RaisePropertyChanged("SelectedFile");
                }
            }
        }

        #region collections

        public ObservableCollection<TTFile> TTfiles
        {
            get
            {
                return _ttfiles;
            }
            set
            {
                _ttfiles = value;
                RaisePropertyChanged("TTfiles");
            }
        }

        #endregion

        #region Properties

        public TTableDetail TTableDetail
        {
            get { return _tTableDetail; }
            set 
            { 
                _tTableDetail = value;
                RaisePropertyChanged("TTableDetail");
            }
        }

        public string Comment
        {
            // Each property below stores nothing itself: the value lives in the TTableDetail, so
            // edits go straight to the model object.
            get { return _tTableDetail.Comment; }
            set 
            {
                _tTableDetail.Comment = value;
                RaisePropertyChanged("Comment");
            }
        }

        public int Minute
        {
            get { return _tTableDetail.Minute; }
            set
            {
                _tTableDetail.Minute = value;
                RaisePropertyChanged("Minute");
            }
        }

        public string Name
        {
            get { return _tTableDetail.Name; }
            set
            {
                _tTableDetail.Name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string  ItemType
        {
            get { return _tTableDetail.ItemType; }
            set
            {
                _tTableDetail.ItemType = value;
                RaisePropertyChanged("ItemType");
            }
        }

        public string WorkForm
        {
            get { return _tTableDetail.WorkForm; }
            set 
            {
                _tTableDetail.WorkForm = value;
                RaisePropertyChanged("WorkForm");
            }
        }

        public string TeachingMethod
        {
            get { return _tTableDetail.TeachingMethod; }
            set
            {
                _tTableDetail.TeachingMethod = value;
                RaisePropertyChanged("TeachingMethod");
            }
        }

        public string TeachingAids 
        {
            get { return _tTableDetail.TeachingAids; }
            set
            {
                _tTableDetail.TeachingAids = value;
                RaisePropertyChanged("TeachingAids");
            }
        }

        public string Correlation
        {
            get { return _tTableDetail.Correlation; }
            set
            {
                _tTableDetail.Correlation = value;
                RaisePropertyChanged("Correlation");
            }
        }

        public string GoalsObjectives
        {
            get { return _tTableDetail.GoalsObjectives; }
            set
            {
                _tTableDetail.GoalsObjectives = value;
                RaisePropertyChanged("GoalsObjectives");
            }
        }
        public string StudentActivities
        {
            get { return _tTableDetail.StudentActivities; }
            set
            {
                _tTableDetail.StudentActivities = value;
                RaisePropertyChanged("StudentActivities");
            }
        }

        public string TeacherActivities
        {
            get { return _tTableDetail.TeacherActivities; }
            set
            {
                _tTableDetail.TeacherActivities = value;
                RaisePropertyChanged("TeacherActivities");
            }
        }

        public string Literature
        {
            get { return _tTableDetail.Literature; }
            set
            {
                _tTableDetail.Literature = value;
                RaisePropertyChanged("Literature");
            }
        }

        public string Other
        {
            get { return _tTableDetail.Other; }
            set
            {
                _tTableDetail.Other = value;
                RaisePropertyChanged("Other");
            }
        }

        #endregion

        #region commands
        public ICommand AddTTFileCommand
        {
            get
            {
                if (_addTTFileCommand == null)
                {
                    // CanAddTTFileExecute always returns true, so the command is always enabled.
                    _addTTFileCommand = new RelayCommand(AddTTFileExecute, CanAddTTFileExecute);
                }
                return _addTTFileCommand;
            }
        }

        public ICommand DeleteTTFileCommand
        {
            get
            {
                if (_deleteTTFileCommand == null)
                {
                    _deleteTTFileCommand = new RelayCommand(DeleteTTFileExecute, CanDeleteTTFileExecute);
                }
                return _deleteTTFileCommand;
            }
        }

        #endregion
        #region constructors
        public TTDetailViewModel()
        {
            // A fresh TTableDetail gives the pass-through properties a target from the start.
            _tTableDetail = new TTableDetail();
            _ttfiles = new ObservableCollection<TTFile>();
            // GetDefaultView returns the view shared by every binding to this same collection
            // instance, so CurrentChanged follows selection in any control bound to it.
            filesCollection = CollectionViewSource.GetDefaultView(_ttfiles);
            if (filesCollection == null)
            {
                // Guards against a missing view before the event handler is attached.
                throw new System.NullReferenceException("collectionView");
            }
            filesCollection.CurrentChanged += filesCollection_CurrentChanged;
        }

        public TTDetailViewModel(TTableDetail detail)
        {
            // Keeps the caller's instance, so edits through the properties change that object
            // directly.
            _tTableDetail = detail;
            _ttfiles = new ObservableCollection<TTFile>();
            // Copies references into a new collection, so from here on the two lists are separate,
            // while the TTFile objects themselves are shared.
            foreach (TTFile file in _tTableDetail.TTfiles)
            {
                _ttfiles.Add(file);
            }
            filesCollection = CollectionViewSource.GetDefaultView(_ttfiles);
            if (filesCollection == null)
            {
                throw new System.NullReferenceException("collectionView");
            }
            filesCollection.CurrentChanged += filesCollection_CurrentChanged;
        }
        #endregion
        #region eventhandlers
        ICollectionView filesCollection;
        void filesCollection_CurrentChanged(object sender, EventArgs e)
        {
            // Raised whenever the view's current item moves, but the value returned still comes
            // from the selectedFile field.
            RaisePropertyChanged("SelectedFile");
        }
        private bool CanAddTTFileExecute()
        {
            return true;
        }
        private void AddTTFileExecute()
        {
        }

        private bool CanDeleteTTFileExecute()
        {
            return true;
        }

        private void DeleteTTFileExecute()
        {
            // Collection.Remove returns false without throwing for a null or absent item. The
            // removed file is not disposed and stays in _tTableDetail.TTfiles.
            _ttfiles.Remove(SelectedFile);
        }
        #endregion
        public void Dispose()
        {
            // Disposes the TTFile objects, which after the second constructor are the same
            // instances held by _tTableDetail.TTfiles. Run this once: it leaves TTfiles null, so a
            // second Dispose or a later delete would throw.
            foreach (TTFile file in TTfiles)
            {
                file.Dispose();
            }
            TTfiles.Clear();
            // Assigning through the property raises TTfiles changed, so bindings see the empty
            // value.
            TTfiles = null;
        }
    }
}
