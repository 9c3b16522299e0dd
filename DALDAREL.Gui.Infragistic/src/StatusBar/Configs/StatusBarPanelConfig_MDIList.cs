using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// Panel `MDIList` displays information about maximized and 
    /// minimized MdiChild windows in the status bar.
    /// </summary>
    /// <remarks>
    /// MDI stands for 'multiple-document interface' (MDI).
    /// </remarks>
    [Serializable()]
    public class StatusBarPanelConfig_MDIList : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_MDIList()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.MDIList;
        }
    }
}
