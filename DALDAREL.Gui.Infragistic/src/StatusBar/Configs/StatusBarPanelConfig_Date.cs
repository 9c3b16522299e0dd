using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel displaying the current date information
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_Date : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_Date()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.Date;
            // A .NET custom date format. For example, 5 March 2024 is shown as 05.03.2024.
            DateTimeFormat = "dd.MM.yyyy";
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.DateTimeFormat"/>.
        /// </summary>
        public string DateTimeFormat
        {
            get { return (string)base[KEY_DATA_TIME_FORMAT]; }
            set { base[KEY_DATA_TIME_FORMAT] = value; }
        }
    }
}
