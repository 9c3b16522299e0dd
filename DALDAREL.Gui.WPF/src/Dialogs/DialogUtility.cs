/*
 * Builds a DialogWindow for a message, a view model or a DialogObject and shows it modally,
 * returning the window's Result after it closes. The other overloads end in the view-model
 * overload, which sets the window options and chooses the owner.
 */
using System.Linq;
using System.Windows;

namespace DALDAREL.Gui.WPF.Dialogs
{
    /// <summary>
    /// Shows each dialog in a modal DialogWindow.
    /// </summary>
    public class DialogUtility : IDialogUtility
    {
        public static DialogUtility Instance { get; } = new DialogUtility();

        public DialogResultEnum Show(string message, string caption, DialogButtonsEnum dialogButtons = DialogButtonsEnum.Ok)
        {
            // A message is wrapped in a MessageDialogViewModel and sized to its content.
            return Show(new MessageDialogViewModel(message), caption, null, DialogSizeEnum.Normal, dialogButtons);
        }

        public DialogResultEnum Show(object viewModel, string header, string description = null, DialogSizeEnum dialogSize = DialogSizeEnum.Medium,
            DialogButtonsEnum? dialogButtons = null, bool showInTaskbar = false, bool resizable = true, bool topmost = false, object owner = null)
        {
            // Without a Window passed as owner, the active window of the current application
            // becomes the owner. With no application or no active window, the owner stays null.
            var window = new DialogWindow(viewModel, header, description, dialogSize, dialogButtons)
            {
                ShowInTaskbar = showInTaskbar,
                ResizeMode = resizable ? ResizeMode.CanResize : ResizeMode.NoResize,
                Topmost = topmost,
                Owner = owner as Window ?? Application.Current?.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive)
            };
            // ShowDialog blocks until the window closes, so Result is read only after the dialog
            // has ended.
            window.ShowDialog();
            return window.Result;
        }

        public DialogResultEnum Show(DialogObject dialogObject)
        {
            return Show(dialogObject.Content, dialogObject.Header, null, dialogObject.DialogSize, dialogObject.DialogButtons);
        }
    }
}
