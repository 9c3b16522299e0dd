using System.Windows;
using System.Windows.Input;

namespace DALDAREL.Gui.WPF.ViewModels
{
    /// <summary>
    /// A button the host shows for a workspace. It is disabled while the workspace is read-only
    /// unless set always enabled.
    /// </summary>
    public class ButtonViewModel
    {
        public ButtonViewModel(ICommand command, string imageUri, string text, Visibility visibility = Visibility.Visible)
        {
            Command = command;
            ImageUri = imageUri;
            Text = text;
            Visibility = visibility;
        }

        public ICommand Command { get; }
        public string ImageUri { get; }
        public string Text { get; }
        public Visibility Visibility { get; }
        public bool IsAlwaysEnabled { get; private set; }

        public ButtonViewModel SetAlwaysEnabled()
        {
            IsAlwaysEnabled = true;
            return this;
        }
    }
}
