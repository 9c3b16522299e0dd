namespace DALDAREL.Gui.WPF.Dialogs
{
    public enum DialogSizeEnum
    {
        /// <summary>Sized to its content.</summary>
        Normal,
        /// <summary>Half the work area.</summary>
        Medium,
        /// <summary>Four fifths of the work area.</summary>
        Large,
        Maximized,
        /// <summary>The full width of the work area, as high as its content.</summary>
        LeftRight
    }

    /// <summary>
    /// The standard buttons a dialog shows below the content.
    /// </summary>
    public enum DialogButtonsEnum
    {
        Ok,
        OkCancel,
        SaveCancel,
        Close
    }

    public enum DialogResultEnum
    {
        Ok,
        Cancel
    }
}
