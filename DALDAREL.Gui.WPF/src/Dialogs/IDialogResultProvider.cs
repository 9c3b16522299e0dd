namespace DALDAREL.Gui.WPF.Dialogs
{
    /// <summary>
    /// A dialog view model that decides the dialog's result itself.
    /// </summary>
    public interface IDialogResultProvider
    {
        DialogResultEnum DialogResult { get; }
    }
}
