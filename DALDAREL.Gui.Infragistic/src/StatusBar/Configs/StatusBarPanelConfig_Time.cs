using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel displaying the current time information
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_Time : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_Time()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.Time;
            // A 24-hour format. For example, 14:05:09. It shares the DateTimeFormat key with the
            // date panel.
            DateTimeFormat = "HH:mm:ss";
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
