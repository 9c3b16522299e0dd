using System;

using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a button within the status bar.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_Button : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_Button()
            : base()
        {
            // The style must be set first. Style has no setter and no default.
            base[KEY_PANEL_STYLE] = PanelStyle.Button;

            // The "&" makes the next character a mnemonic, so "B" becomes the access key when
            // mnemonics are in use.
            Text = "&Button";
            // KEY_TEXT_HALIGN has no base default. Setting it here keeps the TextHAlign getter
            // from unboxing null.
            TextHAlign = HAlign.Center;
            Enabled = true;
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
        /// Gets/sets property <see cref="UltraStatusBarPanel.TextHAlign"/>.
        /// </summary>
        public HAlign TextHAlign
        {
            get { return (HAlign)base[KEY_TEXT_HALIGN]; }
            set { base[KEY_TEXT_HALIGN] = value; }
        }
    }
}
