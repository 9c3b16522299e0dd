/*
 * Exposes an Infragistics UltraStatusBar through a get-only property for users of the service.
 */
using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.Services.StatusBar
{
    public interface IStatusBarService
    {
        UltraStatusBar StatusBar
        {
            get;
            
        }
    }
}
