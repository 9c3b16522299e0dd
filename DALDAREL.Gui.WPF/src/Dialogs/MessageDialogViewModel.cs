using DALDAREL.Gui.WPF.ViewModels;

namespace DALDAREL.Gui.WPF.Dialogs
{
    /// <summary>
    /// A text shown in a dialog (MessageDialogView).
    /// </summary>
    public class MessageDialogViewModel : ViewModelBase
    {
        public MessageDialogViewModel(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
