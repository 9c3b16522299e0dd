using System;
using System.Reflection;
using DALDAREL.Gui.WPF.Dialogs;

namespace Report_Viewer
{
    /// <summary>
    /// Opens a file by starting a separate copy of this executable rather than loading it into the
    /// current window.
    /// </summary>
    public class PluginStartupService
    {
        private readonly IDialogUtility _dialogUtility;

        public PluginStartupService(IDialogUtility dialogUtility)
        {
            _dialogUtility = dialogUtility;
        }

        /// <summary>
        /// Starts a new instance of the application with a command line containing the given file.
        /// </summary>
        public void StartPlugin(string filename)
        {
            try
            {
                // The path is wrapped in quotes so a filename with spaces reaches the new process
                // as one argument.
                System.Diagnostics.Process.Start(Assembly.GetEntryAssembly().Location, "\"" + filename + "\"");
            }
            catch (Exception ex)
            {
                // A failed launch is shown to the user, not thrown, so the caller carries on.
                _dialogUtility.Show(ex.Message, "Error occured");
            }
        }
    }
}
