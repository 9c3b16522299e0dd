using DALDAREL.Gui.WPF.ViewModels;

namespace DALDAREL.Gui.WPF.Datasources
{
    /// <summary>
    /// A value with the name it is shown by (e.g. in a combo box).
    /// </summary>
    public class DisplayNameViewModel : ViewModelBase
    {
        public DisplayNameViewModel(string displayName, object valueObject)
        {
            DisplayName = displayName;
            ValueObject = valueObject;
        }

        public object ValueObject { get; }
    }
}
