using DALDAREL.Gui.WPF.Dialogs;

namespace DALDAREL.Gui.WPF.ViewModels
{
    /// <summary>
    /// A workspace whose edits can be saved; the dialog's Save button calls Save.
    /// </summary>
    public abstract class PersistenceViewModel : WorkspaceViewModel
    {
        protected PersistenceViewModel(IDialogUtility dialogUtility)
        {
        }

        public bool IsModified { get; private set; }

        protected void SetModified()
        {
            IsModified = true;
            OnPropertyChanged("IsModified");
        }

        /// <summary>
        /// Saves the edits; false keeps the dialog open.
        /// </summary>
        public abstract bool Save();
    }
}
