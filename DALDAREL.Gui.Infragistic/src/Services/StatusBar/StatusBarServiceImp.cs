/*
 * Builds an Infragistics UltraStatusBar and its panels from nodes of a configuration tree.
 * OnInitialize fills the service's own bar from the "/StatusBar" node, and CreateStatusBar fills a
 * bar and node that the caller supplies. Both entry points first point the shared usedStatusBar
 * field at the target bar, then apply the bar-wide settings, then append one panel for each child
 * node in sorted order. Each panel is built by switching on its config's Style to pick the panel
 * kind and set the properties for that kind, and then the settings common to all panels are
 * applied. Private mapping methods translate the configuration enums into their Infragistics
 * counterparts, and each falls back to a fixed default when no case matches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Gui.Infragistic.StatusBar.Configs;

namespace DALDAREL.Gui.Infragistic.Services.StatusBar
{
    /// <summary>
    /// Status bar service whose two attributes name its service type and config class as strings.
    /// It owns one UltraStatusBar of its own and can also fill other bars with the same build
    /// logic.
    /// </summary>
    [DALDAREL.Core.Base.ServiceApi.ServiceTypeAttribute("DALDAREL.Gui.Infragistic.Services.StatusBar.StatusBarService")]
    [DALDAREL.Core.Base.ServiceApi.ServiceImpConfigAttribute("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
    public class StatusBarServiceImp : DALDAREL.Core.Base.ServiceApi.AbstractServiceImp, IStatusBarService
    {
        /// <summary>
        /// The service's own bar. It is assigned only in the constructor and exposed through
        /// StatusBar, and OnInitialize builds its panels into it.
        /// </summary>
        private UltraStatusBar statusBar;
        /// <summary>
        /// Target of the build in progress. SetStatusBarProperties and AppendPanelToStatusBar write
        /// only through this field, so it must be assigned before either runs. After
        /// CreateStatusBar returns, it still refers to the caller's bar.
        /// </summary>
        private UltraStatusBar usedStatusBar;

        /// <summary>
        /// Supplies the tree that OnInitialize reads the "/StatusBar" node from. Both entry points
        /// return early without building anything when this field is null.
        /// </summary>
        private ConfigTreeService configTreeService = new ConfigTreeService();

        #region ----- constructor ------
        /// <summary>
        /// Creating the bar here means the StatusBar property returns an instance even before
        /// OnInitialize has added any panels to it.
        /// </summary>
        public StatusBarServiceImp()
        {
            statusBar = new UltraStatusBar();
        }
        #endregion constructor

        /// <summary>
        /// provide access to the status bar
        /// </summary>
        public UltraStatusBar StatusBar
        {
            get { return statusBar; }
        }


        /// <summary>
        /// Service start-up hook. It configures the service's own bar and its panels from the
        /// "/StatusBar" node. Every exception raised along the way is wrapped in an
        /// InitializingException of type InitializingError, with the original as the inner
        /// exception. This includes the NeedsConfiguration exceptions thrown by the helpers.
        /// </summary>
        public override void OnInitialize(DALDAREL.Core.Base.ServiceApi.ServiceConfig config)
        {
            try
            {

                // Returns silently, leaving the bar without settings or panels.
                if (configTreeService == null) return;

                // If the tree has no such node, the lookup result is dereferenced in
                // InitializeStatusBar, and the resulting exception is wrapped by the catch below.
                ConfigTreeNode statusBarNode = configTreeService.Tree.GetNode("/StatusBar");
                // Must come before InitializeStatusBar, because every property write and panel
                // addition goes through usedStatusBar.
                usedStatusBar = statusBar;
                InitializeStatusBar(statusBarNode);

                // Panels are added in SortedChildNodes order, and each Add appends, so this order
                // is the left-to-right order of the panels on the bar.
                foreach(ConfigTreeNode panelNode in statusBarNode.SortedChildNodes)
                {                        
                    AppendPanelToStatusBar(panelNode);
                }
            }
            catch (Exception e) { throw new DALDAREL.Core.Base.InitializingException(DALDAREL.Core.Base.InitializingException.ExceptionType.InitializingError, e); }
        }

        /// <summary>
        /// create the status bar on and for given ultra status bar
        /// </summary>
        /// <param name="statusBar"></param>
        /// <param name="statusBarNode"></param>
        public void CreateStatusBar(UltraStatusBar statusBar, ConfigTreeNode statusBarNode)
        {
            // Same build as OnInitialize, but on a bar passed in by the caller, and without the
            // try/catch. A NeedsConfiguration or other exception therefore reaches the caller
            // unwrapped. The service's own statusBar is not touched.
            if (configTreeService == null) return;
            // Redirects all following writes to the caller's bar. Nothing removes panels the bar
            // already has, so each call appends the configured panels after any existing ones.
            usedStatusBar = statusBar;
            InitializeStatusBar(statusBarNode);

            foreach (ConfigTreeNode panelNode in statusBarNode.SortedChildNodes)
            {
                AppendPanelToStatusBar(panelNode);
            }
        }

        /// <summary>
        /// initializes the given status bar node
        /// </summary>
        /// <param name="statusBarNode"></param>
        private void InitializeStatusBar(ConfigTreeNode statusBarNode)
        {
            // The as-cast yields null when the node's Config is missing or is not a
            // StatusBarConfig. In that case NeedsConfiguration is thrown before any bar property
            // is written.
            StatusBarConfig statusBarConfig = statusBarNode.Config as StatusBarConfig;
            if (statusBarConfig == null) throw new DALDAREL.Core.Base.InitializingException(DALDAREL.Core.Base.InitializingException.ExceptionType.NeedsConfiguration);

            // Applies the bar-wide settings before any panel is appended.
            SetStatusBarProperties(statusBarConfig);
        }

        /// <summary>
        /// appends a panel to the status bar
        /// </summary>
        /// <param name="panelNode"></param>
        private void AppendPanelToStatusBar(ConfigTreeNode panelNode)
        {
                // Same check per panel. A child node whose Config is not a StatusBarPanelConfig
                // stops the build with NeedsConfiguration, and panels appended before it stay on
                // the bar.
                StatusBarPanelConfig statusBarPanelConfig = panelNode.Config as StatusBarPanelConfig;
                if (statusBarPanelConfig == null) throw new DALDAREL.Core.Base.InitializingException(DALDAREL.Core.Base.InitializingException.ExceptionType.NeedsConfiguration);

                // Stays null if Style matches none of the cases below. In that case no panel is
                // added and the common settings after the switch are skipped.
                UltraStatusPanel usedPanel = null;

                // Each case casts the config to the subclass for its Style and reads that
                // subclass's ID and extra settings. The cast yields null when the runtime type
                // does not match the Style, and the following member access then throws.
                switch (statusBarPanelConfig.Style)
                {
                    case StatusBarPanelConfig.PanelStyle.AutoStatusText:
                        StatusBarPanelConfig_AutoStatusText autoStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_AutoStatusText;
                        // Panels.Add uses the config ID as the panel key and the matching
                        // Infragistics PanelStyle as its kind.
                        usedPanel = usedStatusBar.Panels.Add(autoStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.AutoStatusText);
                        //no special setup                        
                        break;

                    case StatusBarPanelConfig.PanelStyle.Button:
                        StatusBarPanelConfig_Button buttonStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_Button;
                        usedPanel = usedStatusBar.Panels.Add(buttonStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.Button);
                        UltraStatusPanel buttonPanel = usedPanel;
                        buttonPanel.Text = buttonStatusTextConfig.Text;
                        // The alignment is stored on the config's AppearanceInfo object, not on
                        // the panel. It reaches the panel when that same object is assigned as the
                        // panel's Appearance after the switch. The enum cast converts by numeric
                        // value, so the config's TextHAlign values must line up with HAlign's
                        // underlying values.
                        buttonStatusTextConfig.AppearanceInfo.TextHAlign = (HAlign)buttonStatusTextConfig.TextHAlign;
                        break;

                    case StatusBarPanelConfig.PanelStyle.CharacterPosition:
                        StatusBarPanelConfig_CharacterPosition charPosStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_CharacterPosition;
                        usedPanel = usedStatusBar.Panels.Add(charPosStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.CharacterPosition);
                        UltraStatusPanel charPosPanel = usedPanel;
                        charPosPanel.CharacterPositionFormat = charPosStatusTextConfig.CharacterPositionFormat;
                        break;

                    case StatusBarPanelConfig.PanelStyle.ControlContainer:
                        StatusBarPanelConfig_ControlContainer controlContainerStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_ControlContainer;
                        // Only the common settings after the switch are applied to a control
                        // container panel.
                        usedPanel = usedStatusBar.Panels.Add(controlContainerStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.ControlContainer);
                        break;

                    case StatusBarPanelConfig.PanelStyle.CursorPosition:
                        StatusBarPanelConfig_CursorPosition cursorPositionStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_CursorPosition;
                        usedPanel = usedStatusBar.Panels.Add(cursorPositionStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.CursorPosition);
                        UltraStatusPanel cursorPosPanel = usedPanel;
                        cursorPosPanel.CursorPositionFormat = cursorPositionStatusTextConfig.CursorPositionFormat;
                        break;

                    case StatusBarPanelConfig.PanelStyle.Date:
                        StatusBarPanelConfig_Date dateStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_Date;
                        usedPanel = usedStatusBar.Panels.Add(dateStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.Date);
                        UltraStatusPanel datePanel = usedPanel;
                        datePanel.DateTimeFormat = dateStatusTextConfig.DateTimeFormat;
                        break;

                    case StatusBarPanelConfig.PanelStyle.KeyState:
                        StatusBarPanelConfig_KeyState keyStateStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_KeyState;
                        usedPanel = usedStatusBar.Panels.Add(keyStateStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState);
                        UltraStatusPanel keyStatePanel = usedPanel;
                        // Both key-state values go through the mapping helpers. A config value the
                        // helpers do not list becomes ChangeText and CapsLock.
                        keyStatePanel.KeyStateInfo.DisplayStyle = GetInfragisticsKeyStateDisplayStyle(keyStateStatusTextConfig.KeyStateInfoDisplayStyle);
                        keyStatePanel.KeyStateInfo.Key = GetInfragisticsKeyState(keyStateStatusTextConfig.KeyStateKey);
                        keyStatePanel.KeyStateInfo.OffText = keyStateStatusTextConfig.OffText;
                        keyStatePanel.KeyStateInfo.OnText = keyStateStatusTextConfig.OnText;
                        break;

                    case StatusBarPanelConfig.PanelStyle.Marquee:
                        StatusBarPanelConfig_Marquee marqueeStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_Marquee;
                        usedPanel = usedStatusBar.Panels.Add(marqueeStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.Marquee);
                        UltraStatusPanel marqueePanel = usedPanel;
                        // Delay and scroll amount are copied unchanged, while style and direction
                        // are mapped through helpers that default to Bouncing and BottomToTop.
                        marqueePanel.MarqueeInfo.Delay = marqueeStatusTextConfig.MarqueeInfoDelay;
                        marqueePanel.MarqueeInfo.MarqueeStyle = GetInfragisticsMarqueeStyle(marqueeStatusTextConfig.MarqueeInfoStyle);
                        marqueePanel.MarqueeInfo.MarqueeDirection = GetInfragisticsDirection(marqueeStatusTextConfig.MarqueeInfoDirection);
                        marqueePanel.MarqueeInfo.MarqueeScrollAmount = marqueeStatusTextConfig.MarqueeInfoScrollAmount;
                        // The marquee is started only after delay, style, direction and scroll
                        // amount are set, so it runs with the configured values from the start.
                        if (marqueeStatusTextConfig.MarqueeInfoAutoStart) marqueePanel.MarqueeInfo.Start();
                        break;

                    case StatusBarPanelConfig.PanelStyle.MDIList:
                        StatusBarPanelConfig_MDIList mdiListStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_MDIList;
                        usedPanel = usedStatusBar.Panels.Add(mdiListStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.MDIList);
                        //no special setup
                        break;

                    case StatusBarPanelConfig.PanelStyle.Progress:
                        StatusBarPanelConfig_Progress progressStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_Progress;
                        usedPanel = usedStatusBar.Panels.Add(progressStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.Progress);
                        UltraStatusPanel progressPanel = usedPanel;
                        // Local reference to the panel's ProgressBarInfo so that the colours,
                        // range, style and percent format below are all set on the same object.
                        ProgressBarInfo progressInfo = progressPanel.ProgressBarInfo;
                        progressInfo.Appearance.ForeColor = progressStatusTextConfig.ProgressBarForeColor;
                        progressInfo.FillAppearance.BackColor = progressStatusTextConfig.ProgressBarFillBackColor;
                        progressInfo.FillAppearance.ForeColor = progressStatusTextConfig.ProgressBarFillForeColor;
                        // Minimum and Maximum are copied unchanged from the config. For example, 0
                        // and 100 give the bar a range from 0 to 100.
                        progressInfo.Minimum = progressStatusTextConfig.ProgressBarMinimum;
                        progressInfo.Maximum = progressStatusTextConfig.ProgressBarMaximum;
                        progressInfo.Style = GetInfragisticsProgressBarStyle(progressStatusTextConfig.ProgressBarStyles);
                        progressInfo.PercentFormat = progressStatusTextConfig.ProgressBarPercentFormat;
                        break;

                    case StatusBarPanelConfig.PanelStyle.StateButton:
                        StatusBarPanelConfig_StateButton stateButtonStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_StateButton;
                        usedPanel = usedStatusBar.Panels.Add(stateButtonStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.StateButton);
                        UltraStatusPanel stateButtonPanel = usedPanel;
                        stateButtonPanel.Text = stateButtonStatusTextConfig.Text;
                        // The initial checked state of the state button comes from the config.
                        stateButtonPanel.Checked = stateButtonStatusTextConfig.Checked;
                        break;

                    case StatusBarPanelConfig.PanelStyle.Text:
                        StatusBarPanelConfig_Text textStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_Text;
                        usedPanel = usedStatusBar.Panels.Add(textStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.Text);
                        UltraStatusPanel textPanel = usedPanel;
                        textPanel.Text = textStatusTextConfig.Text;
                        break;

                    case StatusBarPanelConfig.PanelStyle.Time:
                        StatusBarPanelConfig_Time timeStatusTextConfig = statusBarPanelConfig as StatusBarPanelConfig_Time;
                        usedPanel = usedStatusBar.Panels.Add(timeStatusTextConfig.ID, Infragistics.Win.UltraWinStatusBar.PanelStyle.Time);
                        UltraStatusPanel timePanel = usedPanel;
                        // Time panels take their display format from DateTimeFormat, the same
                        // property that Date panels use.
                        timePanel.DateTimeFormat = timeStatusTextConfig.DateTimeFormat;
                        break;
                }

                // Common settings apply to every panel kind the switch created, including the
                // AutoStatusText, ControlContainer and MDIList panels that have no setup of their
                // own.
                if (usedPanel != null)
                {
                    // Assigns the config's appearance object itself. For Button panels this
                    // carries the text alignment written into it earlier.
                    usedPanel.Appearance = statusBarPanelConfig.AppearanceInfo;

                    usedPanel.Enabled = statusBarPanelConfig.Enabled;
                    // Sizing mode and border style go through helpers that fall back to Fixed and
                    // None for unlisted values.
                    usedPanel.SizingMode = GetInfragisticPanelSizingMode(statusBarPanelConfig.SizeMode);
                    usedPanel.ToolTipText = statusBarPanelConfig.ToolTipText;

                    usedPanel.BorderStyle = GetInfragisticPanelBorderStyle(statusBarPanelConfig.BorderStyle);
                    // Width and MinWidth are copied unchanged from the config.
                    usedPanel.Width = statusBarPanelConfig.Width;
                    usedPanel.MinWidth = statusBarPanelConfig.MinWidth;
                    usedPanel.Padding = statusBarPanelConfig.Padding;
                }
        }

        /// <summary>
        /// sets the properties of the given status bar config
        /// </summary>
        /// <param name="statusBarConfig"></param>
        private void SetStatusBarProperties(StatusBarConfig statusBarConfig)
        {
            // The config flag is a plain bool, so it is only ever mapped to True or False and
            // never to Default.
            usedStatusBar.UseOsThemes = (statusBarConfig.SupportThemes ? DefaultableBoolean.True : DefaultableBoolean.False);
            // The bar border and the default panel border use the same mapping helper, which falls
            // back to None.
            usedStatusBar.BorderStyle = GetInfragisticBorderStyle(statusBarConfig.BorderStyleStatusBar);
            usedStatusBar.BorderStylePanel = GetInfragisticBorderStyle(statusBarConfig.BorderStylePanel);

            usedStatusBar.ButtonStyle = GetInfragisticButtonStyle(statusBarConfig.ButtonPanelStyle);

            usedStatusBar.InterPanelSpacing = statusBarConfig.InterPanelSpacing;
            // These margins are fixed values and are not read from the configuration.
            usedStatusBar.Padding = new UIElementMargins(2, 1, 1, 2);    //use predefined infragistics value                        

            usedStatusBar.Appearance = statusBarConfig.AppearanceInfo;
            usedStatusBar.PanelAppearance = statusBarConfig.PanelAppearance;
            usedStatusBar.PanelsVisible = statusBarConfig.PanelsVisible;

            usedStatusBar.ResizeStyle = GetInfragisticResizeStyle(statusBarConfig.StatusBarResizeSyle);
            usedStatusBar.ScaledImageSize = statusBarConfig.ScaledImageSize;
            usedStatusBar.ScaleImages = GetInfragisticScaleImage(statusBarConfig.ScalesImage);

            usedStatusBar.ShowToolTips = statusBarConfig.ShowToolTips;
            // Unlike UseOsThemes, this setting passes through the three-valued mapping, so Default
            // can be configured.
            usedStatusBar.SizeGripVisible = GetInfragisticDefaultableBoolean(statusBarConfig.SizeGripVisible);
            usedStatusBar.UseMnemonic = statusBarConfig.UseMNemoric;
            usedStatusBar.WrapText = statusBarConfig.WrapText;
            // The config ID becomes the bar's control Name.
            usedStatusBar.Name = statusBarConfig.ID;
            // Only the height comes from the config; the width is given as zero. For example,
            // Height 23 gives Size(0, 23).
            usedStatusBar.Size = new System.Drawing.Size(0, statusBarConfig.Height);
        }

        #region ----- local status bar properties ------
        /// <summary>
        /// Maps the config key-state display style to the Infragistics one. Any value matched by
        /// neither case keeps the initial ChangeText.
        /// </summary>
        private KeyStateDisplayStyle GetInfragisticsKeyStateDisplayStyle(StatusBarPanelConfig.KeyStateDisplayStyle keyStateInfoDisplayStyle)
        {
            KeyStateDisplayStyle retVal = KeyStateDisplayStyle.ChangeText;
            switch(keyStateInfoDisplayStyle) {
                case StatusBarPanelConfig.KeyStateDisplayStyle.ChangeText: retVal = KeyStateDisplayStyle.ChangeText; break;
                case StatusBarPanelConfig.KeyStateDisplayStyle.Dim: retVal=KeyStateDisplayStyle.Dim; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the config key to the Infragistics KeyState. Any value outside the five listed keys
        /// returns CapsLock.
        /// </summary>
        private KeyState GetInfragisticsKeyState(StatusBarPanelConfig.KeyState keyStateKey)
        {
            KeyState retVal = KeyState.CapsLock;
            switch(keyStateKey) {
                case StatusBarPanelConfig.KeyState.CapsLock: retVal = KeyState.CapsLock; break;
                case StatusBarPanelConfig.KeyState.InsertMode: retVal = KeyState.InsertMode; break;
                case StatusBarPanelConfig.KeyState.Kana: retVal = KeyState.Kana; break;
                case StatusBarPanelConfig.KeyState.NumLock: retVal = KeyState.NumLock; break;
                case StatusBarPanelConfig.KeyState.ScrollLock: retVal = KeyState.ScrollLock; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the marquee style. An unlisted value, for example a config enum value cast from an
        /// out-of-range number, returns Bouncing.
        /// </summary>
        private MarqueeStyle GetInfragisticsMarqueeStyle(StatusBarPanelConfig.MarqueeStyle marqueeStyle)
        {
            MarqueeStyle retVal = MarqueeStyle.Bouncing;
            switch (marqueeStyle)
            {
                case StatusBarPanelConfig.MarqueeStyle.Bouncing: retVal = MarqueeStyle.Bouncing; break;
                case StatusBarPanelConfig.MarqueeStyle.Flashing: retVal = MarqueeStyle.Flashing; break;
                case StatusBarPanelConfig.MarqueeStyle.Scrolling: retVal = MarqueeStyle.Scrolling; break;
                case StatusBarPanelConfig.MarqueeStyle.Sliding: retVal = MarqueeStyle.Sliding; break;
                case StatusBarPanelConfig.MarqueeStyle.Typing: retVal = MarqueeStyle.Typing; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the marquee direction. Any value not among the four listed directions returns
        /// BottomToTop.
        /// </summary>
        private Direction GetInfragisticsDirection(StatusBarPanelConfig.Direction direction)
        {
            Direction retVal = Direction.BottomToTop;
            switch (direction)
            {
                case StatusBarPanelConfig.Direction.BottomToTop: retVal = Direction.BottomToTop; break;
                case StatusBarPanelConfig.Direction.LeftToRight: retVal = Direction.LeftToRight; break;
                case StatusBarPanelConfig.Direction.RightToLeft: retVal = Direction.RightToLeft; break;
                case StatusBarPanelConfig.Direction.TopToBottom: retVal = Direction.TopToBottom; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the progress bar style. Values other than the three listed return Continuous.
        /// </summary>
        private Infragistics.Win.UltraWinProgressBar.ProgressBarStyle GetInfragisticsProgressBarStyle(StatusBarPanelConfig.ProgressBarStyle progressBarStyle)
        {
            Infragistics.Win.UltraWinProgressBar.ProgressBarStyle retVal = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            switch (progressBarStyle)
            {
                case StatusBarPanelConfig.ProgressBarStyle.Continuous: retVal = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous; break;
                case StatusBarPanelConfig.ProgressBarStyle.Segmented: retVal = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Segmented; break;
                case StatusBarPanelConfig.ProgressBarStyle.SegmentedPartial: retVal = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the panel sizing mode. For example, Spring maps to PanelSizingMode.Spring, and any
        /// unlisted value returns Fixed.
        /// </summary>
        private PanelSizingMode GetInfragisticPanelSizingMode(StatusBarPanelConfig.SizingMode sizeMode)
        {
            PanelSizingMode retVal = PanelSizingMode.Fixed;
            switch (sizeMode)
            {
                case StatusBarPanelConfig.SizingMode.Adjustable: retVal = PanelSizingMode.Adjustable; break;
                case StatusBarPanelConfig.SizingMode.Automatic: retVal = PanelSizingMode.Automatic; break;
                case StatusBarPanelConfig.SizingMode.Fixed: retVal = PanelSizingMode.Fixed; break;
                case StatusBarPanelConfig.SizingMode.Spring: retVal = PanelSizingMode.Spring; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the bar's image-scaling option. Values other than Always, Never and OnlyWhenNeeded
        /// return OnlyWhenNeeded.
        /// </summary>
        private ScaleImage GetInfragisticScaleImage(StatusBarConfig.ScaleImage scaleImage)
        {
            ScaleImage retVal = ScaleImage.OnlyWhenNeeded;
            switch (scaleImage)
            {
                case StatusBarConfig.ScaleImage.Always: retVal = ScaleImage.Always; break;
                case StatusBarConfig.ScaleImage.Never: retVal = ScaleImage.Never; break;
                case StatusBarConfig.ScaleImage.OnlyWhenNeeded: retVal = ScaleImage.OnlyWhenNeeded; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the bar-level border style enum used for both the bar and the panel defaults.
        /// Unlisted values return None.
        /// </summary>
        private UIElementBorderStyle GetInfragisticBorderStyle(StatusBarConfig.BorderStyle borderStyle)
        {
            UIElementBorderStyle retVal = UIElementBorderStyle.None;
            switch (borderStyle)
            {
                case StatusBarConfig.BorderStyle.Dashed: retVal = UIElementBorderStyle.Dashed; break;
                case StatusBarConfig.BorderStyle.Default: retVal = UIElementBorderStyle.Default; break;
                case StatusBarConfig.BorderStyle.Etched: retVal = UIElementBorderStyle.Etched; break;
                case StatusBarConfig.BorderStyle.Inset: retVal = UIElementBorderStyle.Inset; break;
                case StatusBarConfig.BorderStyle.InsetSoft: retVal = UIElementBorderStyle.InsetSoft; break;
                case StatusBarConfig.BorderStyle.None: retVal = UIElementBorderStyle.None; break;
                case StatusBarConfig.BorderStyle.Raised: retVal = UIElementBorderStyle.Raised; break;
                case StatusBarConfig.BorderStyle.RaisedSoft: retVal = UIElementBorderStyle.RaisedSoft; break;
                case StatusBarConfig.BorderStyle.Solid: retVal = UIElementBorderStyle.Solid; break;
            }
            return retVal;
        }
        /// <summary>
        /// Panel-level counterpart of GetInfragisticBorderStyle that takes the panel config's own
        /// BorderStyles enum. It covers the same nine values and also returns None for anything
        /// else.
        /// </summary>
        private UIElementBorderStyle GetInfragisticPanelBorderStyle(StatusBarPanelConfig.BorderStyles borderStyle)
        {
            UIElementBorderStyle retVal = UIElementBorderStyle.None;
            switch (borderStyle)
            {
                case StatusBarPanelConfig.BorderStyles.Dashed: retVal = UIElementBorderStyle.Dashed; break;
                case StatusBarPanelConfig.BorderStyles.Default: retVal = UIElementBorderStyle.Default; break;
                case StatusBarPanelConfig.BorderStyles.Etched: retVal = UIElementBorderStyle.Etched; break;
                case StatusBarPanelConfig.BorderStyles.Inset: retVal = UIElementBorderStyle.Inset; break;
                case StatusBarPanelConfig.BorderStyles.InsetSoft: retVal = UIElementBorderStyle.InsetSoft; break;
                case StatusBarPanelConfig.BorderStyles.None: retVal = UIElementBorderStyle.None; break;
                case StatusBarPanelConfig.BorderStyles.Raised: retVal = UIElementBorderStyle.Raised; break;
                case StatusBarPanelConfig.BorderStyles.RaisedSoft: retVal = UIElementBorderStyle.RaisedSoft; break;
                case StatusBarPanelConfig.BorderStyles.Solid: retVal = UIElementBorderStyle.Solid; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the button style used for button panels. Any value outside the seventeen listed
        /// ones returns Default.
        /// </summary>
        private UIElementButtonStyle GetInfragisticButtonStyle(StatusBarConfig.ButtonStyle buttonStyle)
        {
            UIElementButtonStyle retVal = UIElementButtonStyle.Default;
            switch (buttonStyle)
            {
                case StatusBarConfig.ButtonStyle.Borderless: retVal = UIElementButtonStyle.Borderless; break;
                case StatusBarConfig.ButtonStyle.Button: retVal = UIElementButtonStyle.Button; break;
                case StatusBarConfig.ButtonStyle.Button3D: retVal = UIElementButtonStyle.Button3D; break;
                case StatusBarConfig.ButtonStyle.Button3DOldStyle: retVal = UIElementButtonStyle.Button3DOldStyle; break;
                case StatusBarConfig.ButtonStyle.ButtonSoft: retVal = UIElementButtonStyle.ButtonSoft; break;
                case StatusBarConfig.ButtonStyle.ButtonSoftExtended: retVal = UIElementButtonStyle.ButtonSoftExtended; break;
                case StatusBarConfig.ButtonStyle.Default: retVal = UIElementButtonStyle.Default; break;
                case StatusBarConfig.ButtonStyle.Flat: retVal = UIElementButtonStyle.Flat; break;
                case StatusBarConfig.ButtonStyle.FlatBorderless: retVal = UIElementButtonStyle.FlatBorderless; break;
                case StatusBarConfig.ButtonStyle.Office2003ToolbarButton: retVal = UIElementButtonStyle.Office2003ToolbarButton; break;
                case StatusBarConfig.ButtonStyle.OfficeXPToolbarButton: retVal = UIElementButtonStyle.OfficeXPToolbarButton; break;
                case StatusBarConfig.ButtonStyle.Popup: retVal = UIElementButtonStyle.Popup; break;
                case StatusBarConfig.ButtonStyle.PopupBorderless: retVal = UIElementButtonStyle.PopupBorderless; break;
                case StatusBarConfig.ButtonStyle.PopupSoft: retVal = UIElementButtonStyle.PopupSoft; break;
                case StatusBarConfig.ButtonStyle.PopupSoftBorderless: retVal = UIElementButtonStyle.PopupSoftBorderless; break;
                case StatusBarConfig.ButtonStyle.VisualStudio2005Button: retVal = UIElementButtonStyle.VisualStudio2005Button; break;
                case StatusBarConfig.ButtonStyle.WindowsXPCommandButton: retVal = UIElementButtonStyle.WindowsXPCommandButton; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the resize style. Values other than Deferred, Immediate and None return None.
        /// </summary>
        private ResizeStyle GetInfragisticResizeStyle(StatusBarConfig.ResizeStyle resizeStyle)
        {
            ResizeStyle retVal = ResizeStyle.None;
            switch (resizeStyle)
            {
                case StatusBarConfig.ResizeStyle.Deferred: retVal = ResizeStyle.Deferred; break;
                case StatusBarConfig.ResizeStyle.Immediate: retVal = ResizeStyle.Immediate; break;
                case StatusBarConfig.ResizeStyle.None: retVal = ResizeStyle.None; break;
            }
            return retVal;
        }
        /// <summary>
        /// Converts the config's three-valued boolean to the Infragistics DefaultableBoolean.
        /// Unlisted values return Default.
        /// </summary>
        private DefaultableBoolean GetInfragisticDefaultableBoolean(StatusBarConfig.DefaultableBoolean defaultableBoolean)
        {
            DefaultableBoolean retVal = DefaultableBoolean.Default;
            switch (defaultableBoolean)
            {
                case StatusBarConfig.DefaultableBoolean.Default: retVal = DefaultableBoolean.Default; break;
                case StatusBarConfig.DefaultableBoolean.False: retVal = DefaultableBoolean.False; break;
                case StatusBarConfig.DefaultableBoolean.True: retVal = DefaultableBoolean.True; break;
            }
            return retVal;
        }
        /// <summary>
        /// Maps the config gradient style to the Infragistics GradientStyle. Any value outside the
        /// eleven listed ones returns None.
        /// </summary>
        private GradientStyle GetInfragisticGraidientStyle(StatusBarConfig.GradientStyles gradientStyle)
        {
            GradientStyle retVal = GradientStyle.None;
            switch (gradientStyle)
            {
                case StatusBarConfig.GradientStyles.BackwardDiagonal: retVal = GradientStyle.BackwardDiagonal; break;
                case StatusBarConfig.GradientStyles.Circular: retVal = GradientStyle.Circular; break;
                case StatusBarConfig.GradientStyles.Default: retVal = GradientStyle.Default; break;
                case StatusBarConfig.GradientStyles.Elliptical: retVal = GradientStyle.Elliptical; break;
                case StatusBarConfig.GradientStyles.ForwardDiagonal: retVal = GradientStyle.ForwardDiagonal; break;
                case StatusBarConfig.GradientStyles.Horizontal: retVal = GradientStyle.Horizontal; break;
                case StatusBarConfig.GradientStyles.HorizontalBump: retVal = GradientStyle.HorizontalBump; break;
                case StatusBarConfig.GradientStyles.None: retVal = GradientStyle.None; break;
                case StatusBarConfig.GradientStyles.Rectangular: retVal = GradientStyle.Rectangular; break;
                case StatusBarConfig.GradientStyles.Vertical: retVal = GradientStyle.Vertical; break;
                case StatusBarConfig.GradientStyles.VerticalBump: retVal = GradientStyle.VerticalBump; break;
            }
            return retVal;
        }
        #endregion private members
    }
}
