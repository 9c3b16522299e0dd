namespace DALDAREL.Gui.WPF.Dialogs
{
    /// <summary>
    /// Shows messages and view models in modal dialogs.
    /// </summary>
    public interface IDialogUtility
    {
        DialogResultEnum Show(string message, string caption, DialogButtonsEnum dialogButtons = DialogButtonsEnum.Ok);

        /// <summary>
        /// Shows the view model through its DataTemplate. Without dialogButtons only the view
        /// model's own buttons are shown. owner is the owning Window (null: the active window).
        /// </summary>
        DialogResultEnum Show(object viewModel, string header, string description = null, DialogSizeEnum dialogSize = DialogSizeEnum.Medium,
            DialogButtonsEnum? dialogButtons = null, bool showInTaskbar = false, bool resizable = true, bool topmost = false, object owner = null);

        DialogResultEnum Show(DialogObject dialogObject);
    }
}
