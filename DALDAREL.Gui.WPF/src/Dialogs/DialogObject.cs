namespace DALDAREL.Gui.WPF.Dialogs
{
    /// <summary>
    /// What a dialog shows: a view model with its header, size and buttons.
    /// </summary>
    public class DialogObject
    {
        public object Content { get; set; }
        public string Header { get; set; }
        public DialogSizeEnum DialogSize { get; set; }
        public DialogButtonsEnum DialogButtons { get; set; }
    }
}
