using System;
using System.Drawing;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel responsible for containing
    /// arbitrary controls.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_ControlContainer : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_ControlContainer()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.ControlContainer;
            // Raises the minimum width from the base default of 20 to 50, leaving room for the
            // hosted control.
            MinWidth = 50;
            // Padding of 3 horizontally and 6 vertically around the contained control.
            Padding = new Size(3, 6);
        }
    }
}
