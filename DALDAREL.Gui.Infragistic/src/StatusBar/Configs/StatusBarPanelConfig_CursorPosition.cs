using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel displaying the cursor 
    /// position information of the current active editor within the
    /// MdiParent this status bar is assigned.
    /// </summary>
    /// <remarks>
    /// This information is the X/Y position of the cursor within the cell.
    /// </remarks>
    [Serializable()]
    public class StatusBarPanelConfig_CursorPosition : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_CursorPosition()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.CursorPosition;
            // "[X]" and "[Y]" are placeholders that are replaced by the cursor coordinates. The
            // value is stored under "PositionFormat".
            CursorPositionFormat = "x: [X], y: [Y]";
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.CursorPositionFormat"/>.
        /// </summary>
        public string CursorPositionFormat
        {
            get { return (string)base[KEY_CURSOR_POSITION_FORMAT]; }
            set { base[KEY_CURSOR_POSITION_FORMAT] = value; }
        }
    }
}
