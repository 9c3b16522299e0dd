using System;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel displaying the current keyboard
    /// state according to the image wrapped by this configuration.
    /// </summary>
    /// <remarks>
    /// By default a panel of this type is already contained within a standard
    /// image configuration.
    /// </remarks>
    [Serializable()]
    public class StatusBarPanelConfig_KeyState : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_KeyState()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.KeyState;

            // ChangeText switches between OnText and OffText. Dim would fade the text instead.
            KeyStateInfoDisplayStyle = KeyStateDisplayStyle.ChangeText;
            // Every key-state setting must be set here, because the base class has no defaults for
            // them and the enum getters would otherwise throw.
            KeyStateKey = KeyState.CapsLock;
            OffText = "Ovr";
            OnText = "Instr";
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.KeyStateInfoDisplayStyle"/>.
        /// </summary>
        public KeyStateDisplayStyle KeyStateInfoDisplayStyle
        {
            get { return (KeyStateDisplayStyle)base[KEY_KEY_STATE_DISPLAY_STYLE]; }
            set { base[KEY_KEY_STATE_DISPLAY_STYLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.KeyStateKey"/>.
        /// </summary>
        public KeyState KeyStateKey
        {
            get { return (KeyState)base[KEY_KEY_STATE]; }
            set { base[KEY_KEY_STATE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.OffText"/>.
        /// </summary>
        public string OffText
        {
            get { return (string)base[KEY_KEY_STATE_OFF_TEXT]; }
            set { base[KEY_KEY_STATE_OFF_TEXT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.OnText"/>.
        /// </summary>
        public string OnText
        {
            get { return (string)base[KEY_KEY_STATE_ON_TEXT]; }
            set { base[KEY_KEY_STATE_ON_TEXT] = value; }
        }
    }
}
