using System;
using System.Linq;

using Infragistics.Win.UltraWinStatusBar;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// This configuration represents a panel containing a marquee, keeping
    /// in mind that its not a marquee as known from HTML. This marquee is the panels
    /// way to endless text.
    /// </summary>
    [Serializable()]
    public class StatusBarPanelConfig_Marquee : StatusBarPanelConfig
    {
        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarPanelConfig_Marquee()
            : base()
        {
            base[KEY_PANEL_STYLE] = PanelStyle.Marquee;

            // The delay between marquee steps, and the distance moved per step, are both unboxed
            // as int.
            MarqueeInfoDelay = 50;
            MarqueeInfoStyle = MarqueeStyle.Bouncing;
            MarqueeInfoDirection = Direction.LeftToRight;
            // The number of units the text moves on each step. A delay of 50 with a step of 2
            // gives the default pace.
            MarqueeInfoScrollAmount = 2;
            // The marquee starts on its own, without an explicit call to start it.
            MarqueeInfoAutoStart = true;
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.MarqueeInfoDelay"/>.
        /// </summary>
        public int MarqueeInfoDelay
        {
            get { return (int)base[KEY_MARQUEE_DELAY]; }
            set { base[KEY_MARQUEE_DELAY] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.MarqueeInfoStyle"/>.
        /// </summary>
        public MarqueeStyle MarqueeInfoStyle
        {
            get { return (MarqueeStyle)base[KEY_MARQUEE_INFO_STYLE]; }
            set { base[KEY_MARQUEE_INFO_STYLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.MarqueeInfoDirection"/>.
        /// </summary>
        public Direction MarqueeInfoDirection
        {
            get { return (Direction)base[KEY_MARQUEE_INFO_DIRECTION]; }
            set { base[KEY_MARQUEE_INFO_DIRECTION] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.MarqueeInfoScrollAmount"/>.
        /// </summary>
        public int MarqueeInfoScrollAmount
        {
            get { return (int)base[KEY_MARQUEE_INFO_SCROLL_AMOUNT]; }
            set { base[KEY_MARQUEE_INFO_SCROLL_AMOUNT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.MarqueeInfoAutoStart"/>.
        /// </summary>
        public bool MarqueeInfoAutoStart
        {
            get { return (bool)base[KEY_MARQUEE_INFO_AUTO_START]; }
            set { base[KEY_MARQUEE_INFO_AUTO_START] = value; }
        }
    }
}
