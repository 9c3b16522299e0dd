using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;

namespace DALDAREL.Gui.WPF.ViewModels
{
    /// <summary>
    /// A view model shown as a workspace or dialog: read-only and busy state, closing, its buttons,
    /// and the refresh that loads its data in the background and applies it on the caller's thread.
    /// </summary>
    public class WorkspaceViewModel : ViewModelBase
    {
        private bool _isReadOnly;
        private bool _isBusy;
        private string _busyContent;
        private bool _refreshed;
        private RelayCommand _closeCommand;

        /// <summary>
        /// Raised by Close; the window or dialog hosting the view model closes on it.
        /// </summary>
        public event EventHandler RequestClose;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                _isReadOnly = value;
                OnPropertyChanged("IsReadOnly");
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public string BusyContent
        {
            get { return _busyContent; }
            set
            {
                _busyContent = value;
                OnPropertyChanged("BusyContent");
            }
        }

        /// <summary>
        /// Id of the object (workspace, project) whose roles grant the rights in this view model.
        /// </summary>
        public string RoleAttachedObjectId { get; set; }

        public virtual string Id
        {
            get { return RoleAttachedObjectId; }
        }

        public ICommand CloseCommand
        {
            get { return _closeCommand ?? (_closeCommand = new RelayCommand(param => Close())); }
        }

        public void Close()
        {
            OnRequestClose();
        }

        protected virtual void OnRequestClose()
        {
            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Buttons the host shows for this view model; none by default.
        /// </summary>
        public virtual List<ButtonGroupViewModel> GetButtonGroups()
        {
            return new List<ButtonGroupViewModel>();
        }

        /// <summary>
        /// The first refresh of a view model counts as the initial one.
        /// </summary>
        public void Refresh()
        {
            Refresh(!_refreshed, null);
        }

        /// <summary>
        /// Runs LoadData on a background thread, then Update with its result on the thread that
        /// called Refresh (through its synchronization context, e.g. the UI dispatcher).
        /// </summary>
        public virtual void Refresh(bool isInitialRefresh, object argument)
        {
            _refreshed = true;
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, doWorkArgs) => LoadData(isInitialRefresh, doWorkArgs);
            worker.RunWorkerCompleted += (sender, completedArgs) => Update(completedArgs);
            worker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// Loads the data off the UI thread and hands it over in doWorkArgs.Result.
        /// </summary>
        public virtual void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
        {
        }

        /// <summary>
        /// Applies the loaded data (completedArgs.Result) to the view model.
        /// </summary>
        public virtual void Update(RunWorkerCompletedEventArgs completedArgs)
        {
        }
    }
}
