using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration wrapps a panel, witch is able to display a text.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_Text : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_Text()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.Text;

            // An empty text is set so the Text getter never returns a null that was never
            // assigned.
            Text = "";
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.Text"/>.
        /// </summary>
        public string Text
        {
            get { return (string)base[KEY_TEXT]; }
            set { base[KEY_TEXT] = value; }
        }
    }
}
