using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.ViewModels;
using log4net;
using log4net.Appender;

namespace Report_Viewer
{
    /// <summary>
    /// Content of the "Get Support" dialog: the log files a support request needs.
    /// </summary>
    public class GetSupportViewModel : ViewModelBase
    {
        public GetSupportViewModel()
        {
            DisplayName = "Get Support";
            LogFiles = LogManager.GetAllRepositories().SelectMany(x => x.GetAppenders()).OfType<FileAppender>().Select(x => x.File).ToList();
        }

        /// <summary>
        /// The files the configured log appenders write to.
        /// </summary>
        public List<string> LogFiles { get; }
    }
}
