using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel displaying the character
    /// position information of the current active editor within the
    /// MdiParent this status bar is assigned.
    /// </summary>
    /// <remarks>
    /// This information is the position of the cell pointer in term of
    /// col and line position of the selected cell.
    /// </remarks>
    [Serializable()]
    public class StatusBarPanelConfig_CharacterPosition : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_CharacterPosition()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.CharacterPosition;
            // "[Line]" and "[Char]" are placeholders that are replaced by the current line and
            // character. The key's string value is "PositionFormat", the same string as the
            // cursor-position key.
            CharacterPositionFormat = "Ln: [Line], Char: [Char]";
            // Restates the base default of 100 explicitly for this panel.
            Width = 100;
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.CharacterPositionFormat"/>.
        /// </summary>
        public string CharacterPositionFormat
        {
            get { return (string)base[KEY_CHARACTER_POSITION_FORMAT]; }
            set { base[KEY_CHARACTER_POSITION_FORMAT] = value; }
        }
    }
}
