using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a 'button', which saves an additional
    /// 'selected/deselected' state.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_StateButton : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_StateButton()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.StateButton;

            // The "&" marks S as the mnemonic character.
            Text = "&StateButton";
            // Checked has no base default. Setting it here keeps the bool getter from unboxing
            // null.
            Checked = false;
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanel.Text"/>.
        /// </summary>
        public string Text
        {
            get { return (string)base[KEY_TEXT]; }
            set { base[KEY_TEXT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanel.Checked"/>.
        /// </summary>
        public bool Checked
        {
            get { return (bool)base[KEY_CHECKED]; }
            set { base[KEY_CHECKED] = value; }
        }
    }
}
