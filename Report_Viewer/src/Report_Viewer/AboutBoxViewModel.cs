using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer
{
    /// <summary>
    /// Content of the "About" dialog: the program's name and version.
    /// </summary>
    public class AboutBoxViewModel : ViewModelBase
    {
        public AboutBoxViewModel(string versionText)
        {
            DisplayName = "Report Viewer";
            VersionText = versionText;
        }

        public string VersionText { get; }
    }
}
