/*
 * Holds the settings for a status-bar panel that shows a progress bar. The constructor sets the
 * panel style and then fills every progress entry. Each property reads or writes one entry through
 * the base indexer, using a key constant declared in StatusBarPanelConfig. The getters cast the
 * stored object straight to the property type.
 */
using System;
using System.Drawing;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel containing a progress bar.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_Progress : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_Progress()
            : base()
        {
            // Style has only a getter, so the panel type can only be set here through the indexer;
            // it fixes this configuration as a Progress panel.
            base[KEY_PANEL_STYLE] = PanelStyle.Progress;

            // StatusBarPanelConfig.GetDefaultValue has no case for the progress keys, so the
            // constructor sets each of them before any getter casts the stored value.
            ProgressBarForeColor = Color.Red;
            ProgressBarFillForeColor = Color.Yellow;
            ProgressBarFillBackColor = Color.Red;
            // These defaults give a 0 to 100 range; each bound is stored as its own separate
            // entry.
            ProgressBarMinimum = 0;
            ProgressBarMaximum = 100;
            ProgressBarStyles = ProgressBarStyle.SegmentedPartial;
            // "P2" is the standard .NET percent format with two decimals, so 0.5 is shown as 50.00
            // % in the current culture's layout.
            ProgressBarPercentFormat = "P2";
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarForeColor"/>.
        /// </summary>
        public Color ProgressBarForeColor
        {
            get { return (Color)base[KEY_PROGRESS_BAR_FORE_COLOR]; }
            set { base[KEY_PROGRESS_BAR_FORE_COLOR] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarFillBackColor"/>.
        /// </summary>
        public Color ProgressBarFillBackColor
        {
            get { return (Color)base[KEY_PROGRESS_BAR_FILL_BACK_COLOR]; }
            set { base[KEY_PROGRESS_BAR_FILL_BACK_COLOR] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarFillForeColor"/>.
        /// </summary>
        public Color ProgressBarFillForeColor
        {
            get { return (Color)base[KEY_PROGRESS_BAR_FILL_FORE_COLOR]; }
            set { base[KEY_PROGRESS_BAR_FILL_FORE_COLOR] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarMinimum"/>.
        /// </summary>
        public int ProgressBarMinimum
        {
            get { return (int)base[KEY_PROGRESS_BAR_MINUMUM]; }
            set { base[KEY_PROGRESS_BAR_MINUMUM] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarMaximum"/>.
        /// </summary>
        public int ProgressBarMaximum
        {
            get { return (int)base[KEY_PROGRESS_BAR_MAXIMUM]; }
            set { base[KEY_PROGRESS_BAR_MAXIMUM] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarPercentFormat"/>.
        /// </summary>
        public string ProgressBarPercentFormat
        {
            get { return (string)base[KEY_PROGRESS_BAR_PERCENT_FORMAT]; }
            set { base[KEY_PROGRESS_BAR_PERCENT_FORMAT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.ProgressBarStyle"/>.
        /// </summary>
        public ProgressBarStyle ProgressBarStyles
        {
            // The property name is plural, but the key it uses is "ProgressBarStyle".
            get { return (ProgressBarStyle)base[KEY_PROGRESS_BAR_STYLES]; }
            set { base[KEY_PROGRESS_BAR_STYLES] = value; }
        }
    }
}
