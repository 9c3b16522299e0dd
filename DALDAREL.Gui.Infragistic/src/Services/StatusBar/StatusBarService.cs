using System.Windows.Forms;

using Infragistics.Win.UltraWinStatusBar;


using DALDAREL.Core.Base;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Logging;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

using DALDAREL.Gui.Infragistic.StatusBar;
using DALDAREL.Gui.Infragistic.StatusBar.Configs;

namespace DALDAREL.Gui.Infragistic.Services.StatusBar
{
    /// <summary>
    /// Service to access and handle a single instance of <see cref="UltraStatusBarWrapper"/>.
    /// </summary>
    public class StatusBarService : AbstractServiceFacade, IStatusBarService
    {
        # region Standard C-TOR

        /// <summary>
        /// Standard C-Tor not necessary to explain his purpose !
        /// </summary>
        /// <remarks>
        /// This service uses explicit the <see cref="StatusBarServiceWrapper"/>, because there's no
        /// other implementation. The purpose of this service is to wrap a single instance of 
        /// <see cref="UltraStatusBarWrapper"/>. If there will be requested any services witch provides
        /// a status bar object, it's invisible for this service, because the implementation has to 
        /// create such an instance by it self.
        /// </remarks>
        public StatusBarService() :
            base(new ServiceIdentification(typeof(StatusBarServiceWrapper).FullName, null))
        {
        }

        /// <summary>
        /// Standard C-Tor not necessary to explain his purpose !
        /// </summary>
        /// <param name="serviceID">Identifies the real service API sets this facade.</param>
        public StatusBarService(ServiceIdentification serviceID) : base(serviceID)
        {
        }

        # endregion Standard C-TOR

        /// <summary>
        /// This property just wrappes the native <see cref="UltraStatusBar"/>
        /// </summary>
        public UltraStatusBar StatusBar
        {
            // The property is resolved by name through the facade, so the string "StatusBar" must
            // match the member name on the service behind it.
            get { return ((UltraStatusBar)ExecuteGetProperty("StatusBar")); }
        }

        /// <summary>
        /// Create an instance of class <see cref="UltraStatusBarWrapper"/> with a default configuration 
        /// and the passed Infragistics C#-control.
        /// </summary>
        /// <param name="statusBar">The Infragistics C#-control this logic configuration should take control about. </param>
        /// <param name="statusBarNode">The wrapping configuration for the passed control(!)</param>
        public void CreateStatusBar(UltraStatusBar statusBar, ConfigTreeNode statusBarNode)
        {
            // The method name and the argument types are matched by the service behind the facade,
            // so their order and types must stay in line with its CreateStatusBar signature.
            ExecuteMethod("CreateStatusBar",
                new Argument(typeof(UltraStatusBar), statusBar),
                new Argument(typeof(ConfigTreeNode), statusBarNode));
        }
    }
}
