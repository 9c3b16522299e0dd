/*
 * Base view model that raises PropertyChanged for DisplayName and lets subclasses raise it for
 * their own properties through OnPropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALDAREL.Gui.WPF.ViewModels
{
    /// <summary>
    /// Base of all view models: a display name and property change notification.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private string _displayName;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                // The event is raised on every set, even when the value is unchanged.
                OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// When no name is passed, CallerMemberName supplies the calling property's name, so a
        /// setter can call this with no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
