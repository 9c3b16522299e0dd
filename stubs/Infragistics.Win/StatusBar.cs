// Stand-in for Infragistics Windows Forms (not served by any registry): the status bar and its
// panels, on a plain StatusStrip; panels show their text, date/time or progress. Only what
// DALDAREL.Gui.Infragistic calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ProgressBarStyle = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelStyle { AutoStatusText, Button, CharacterPosition, ControlContainer, CursorPosition, Date, KeyState, Marquee, MDIList, Progress, StateButton, Text, Time }
    public enum PanelSizingMode { Fixed, Adjustable, Automatic, Spring }
    public enum KeyStateDisplayStyle { ChangeText, Dim }
    public enum KeyState { CapsLock, InsertMode, Kana, NumLock, ScrollLock }
    public enum MarqueeStyle { Bouncing, Flashing, Scrolling, Sliding, Typing }
    public enum Direction { BottomToTop, LeftToRight, RightToLeft, TopToBottom }
    public enum ResizeStyle { None, Deferred, Immediate }

    public class KeyStateInfo
    {
        public KeyStateDisplayStyle DisplayStyle { get; set; }
        public KeyState Key { get; set; }
        public string OffText { get; set; }
        public string OnText { get; set; }
    }

    public class MarqueeInfo
    {
        public int Delay { get; set; }
        public MarqueeStyle MarqueeStyle { get; set; }
        public Direction MarqueeDirection { get; set; }
        public int MarqueeScrollAmount { get; set; }
        /// <summary>
        /// Empty here: no marquee runs, unlike Infragistics, where Start begins the animation.
        /// </summary>
        public void Start() { }
    }

    public class ProgressBarInfo
    {
        private readonly ToolStripProgressBar bar;
        internal ProgressBarInfo(ToolStripProgressBar bar) { this.bar = bar; }

        public Appearance Appearance { get; } = new Appearance();
        public Appearance FillAppearance { get; } = new Appearance();
        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public ProgressBarStyle Style { get; set; }
        public string PercentFormat { get; set; }
    }

    /// <summary>A panel: a progress bar for Progress, otherwise a label showing its text or the date/time.</summary>
    public class UltraStatusPanel
    {
        private readonly ToolStripItem item;
        private string dateTimeFormat;

        internal UltraStatusPanel(string key, PanelStyle style)
        {
            Key = key;
            Style = style;
            // Only Progress gets its own control; other styles, such as KeyState, are plain
            // labels.
            ToolStripProgressBar bar = style == PanelStyle.Progress ? new ToolStripProgressBar() : null;
            item = bar ?? (ToolStripItem)new ToolStripStatusLabel();
            item.Name = key;
            item.AutoSize = false;
            if (bar != null) ProgressBarInfo = new ProgressBarInfo(bar);
        }

        internal ToolStripItem Item { get { return item; } }
        public string Key { get; }
        public PanelStyle Style { get; }
        public string Text { get { return item.Text; } set { item.Text = value; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public string CharacterPositionFormat { get; set; }
        public string CursorPositionFormat { get; set; }
        public string DateTimeFormat
        {
            get { return dateTimeFormat; }
            // The text is the time at the moment the format is set and never updates, whereas
            // Infragistics date and time panels keep showing the current value; a Date panel
            // without a format shows no date here.
            set { dateTimeFormat = value; item.Text = DateTime.Now.ToString(value); }
        }
        public KeyStateInfo KeyStateInfo { get; } = new KeyStateInfo();
        public MarqueeInfo MarqueeInfo { get; } = new MarqueeInfo();
        public ProgressBarInfo ProgressBarInfo { get; }
        public bool Checked { get; set; }
        public bool Enabled { get { return item.Enabled; } set { item.Enabled = value; } }
        /// <summary>
        /// Only stored: with AutoSize off the width stays as set, so Spring does not fill the free
        /// space as in Infragistics.
        /// </summary>
        public PanelSizingMode SizingMode { get; set; }
        public string ToolTipText { get { return item.ToolTipText; } set { item.ToolTipText = value; } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public int Width { get { return item.Width; } set { item.Width = value; } }
        public int MinWidth { get; set; }
        public Size Padding { get; set; }
    }

    public class StatusPanelsCollection : List<UltraStatusPanel>
    {
        private readonly UltraStatusBar bar;
        internal StatusPanelsCollection(UltraStatusBar bar) { this.bar = bar; }

        public UltraStatusPanel Add(string key, PanelStyle style)
        {
            UltraStatusPanel panel = new UltraStatusPanel(key, style);
            Add(panel);
            bar.Items.Add(panel.Item);
            return panel;
        }
    }

    public class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar() { Panels = new StatusPanelsCollection(this); }

        public StatusPanelsCollection Panels { get; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementBorderStyle BorderStylePanel { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public int InterPanelSpacing { get; set; }
        public new UIElementMargins Padding { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance PanelAppearance { get; set; }
        public bool PanelsVisible { get; set; }
        public ResizeStyle ResizeStyle { get; set; }
        public Size ScaledImageSize { get; set; }
        public ScaleImage ScaleImages { get; set; }
        public bool ShowToolTips { get; set; }
        public DefaultableBoolean SizeGripVisible { get; set; }
        public bool UseMnemonic { get; set; }
        public bool WrapText { get; set; }
    }
}
