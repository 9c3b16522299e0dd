using System.Diagnostics;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;


namespace Report_Viewer.Calculation.ProductCalculation.Results
{
    /// <summary>
    /// One entry of the TINA links context menu.
    /// </summary>
    public class TinaViewModel
    {
        public TinaViewModel(string name, string link)
        {
            Link = link;
            LinkText = name;
        }
        
        public string LinkText { get; }
        public string Link { get; }
        /// <summary>
        /// A new command is built on each read, which is harmless because it holds no state.
        /// </summary>
        public ICommand OpenTinaLinksCommand => new RelayCommand(param => { OpenTinaLinks(); });

        private void OpenTinaLinks()
        {
            // The link is handed to the shell, which opens it in the default browser.
            Process.Start(Link);
        }
    }
}
