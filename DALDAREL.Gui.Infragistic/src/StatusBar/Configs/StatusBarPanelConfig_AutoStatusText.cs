using System;

using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;

using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel, which displays a predefined
    /// text.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_AutoStatusText : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_AutoStatusText()
            : base()
        {
            // Stores the style that the read-only Style getter depends on. No other settings are
            // needed for this panel.
            base[KEY_PANEL_STYLE] = PanelStyle.AutoStatusText;
        }
    }
}
