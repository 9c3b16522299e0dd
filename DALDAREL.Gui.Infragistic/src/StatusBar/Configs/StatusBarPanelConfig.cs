using System;
using System.Linq;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;

using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// Configuration for control <see cref="UltraStatusBarPanel"/>
    /// or a logic-configuration for class <see cref="AbstractUltraStatusBarPanelWrapper"/>.
    /// </summary>
    /// <remarks>
    /// This class is derived from <see cref="AbstractConfig"/> and extends
    /// this configuration for all the specialized kinds of panels. To 
    /// access these special configuration entries, the property 'Style'
    /// defines the specific panel style this configuration defines. You should
    /// use one of the derived configurations (see below)
    /// 
    /// This scheme follows the rule of "Base" and "Derived" implementation.
    /// </remarks>
    [Serializable()]
    public abstract class StatusBarPanelConfig : AbstractConfig
    {
        # region keys for access this configuration will be defined within the derived classes.

        /// <summary>
        /// Key for the configuration entry 'PanelStyle'
        /// </summary>
        public const string KEY_PANEL_STYLE = "PanelStyle";
        /// <summary>
        /// Key for the configuration entry 'SizingMode'
        /// </summary>
        public const string KEY_SIZING_MODE = "SizingMode";
        /// <summary>
        /// Key for the configuration entry 'Text'
        /// </summary>
        public const string KEY_TEXT = "Text";
        /// <summary>
        /// Key for the configuration entry 'PositionFormat'
        /// </summary>
        public const string KEY_CURSOR_POSITION_FORMAT = "PositionFormat";
        /// <summary>
        /// Key for the configuration entry 'Checked'
        /// </summary>
        public const string KEY_CHECKED = "Checked";
        /// <summary>
        /// Key for the configuration entry 'Padding'
        /// </summary>
        public const string KEY_PADDING = "Padding";
        /// <summary>
        /// Key for the configuration entry 'DateTimeFormat'
        /// </summary>
        public const string KEY_DATA_TIME_FORMAT = "DateTimeFormat";
        /// <summary>
        /// Key for the configuration entry 'KeyStateDisplayStyle'
        /// </summary>
        public const string KEY_KEY_STATE_DISPLAY_STYLE = "KeyStateDisplayStyle";
        /// <summary>
        /// Key for the configuration entry 'KeyStateStyle'
        /// </summary>
        public const string KEY_KEY_STATE = "KeyStateStyle";
        /// <summary>
        /// Key for the configuration entry 'OnText'
        /// </summary>
        public const string KEY_KEY_STATE_ON_TEXT = "KeyStateOnText";
        /// <summary>
        /// Key for the configuration entry 'OffText'
        /// </summary>
        public const string KEY_KEY_STATE_OFF_TEXT = "KeyStateOffText";
        /// <summary>
        /// Key for the configuration entry 'MarqueeDelay'
        /// </summary>
        public const string KEY_MARQUEE_DELAY = "MarqueeDelay";
        /// <summary>
        /// Key for the configuration entry 'MarqueeStyle'
        /// </summary>
        public const string KEY_MARQUEE_INFO_STYLE = "MarqueeStyle";
        /// <summary>
        /// Key for the configuration entry 'MarqueeDirection'
        /// </summary>
        public const string KEY_MARQUEE_INFO_DIRECTION = "MarqueeDirection";
        /// <summary>
        /// Key for the configuration entry 'MarqueeScrollAmount'
        /// </summary>
        public const string KEY_MARQUEE_INFO_SCROLL_AMOUNT = "MarqueeScrollAmount";
        /// <summary>
        /// Key for the configuration entry 'MarqueeScrollAutoStart'
        /// </summary>
        public const string KEY_MARQUEE_INFO_AUTO_START = "MarqueeScrollAutoStart";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarForeColor'
        /// </summary>
        public const string KEY_PROGRESS_BAR_FORE_COLOR = "ProgressBarForeColor";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarFillBackColor'
        /// </summary>
        public const string KEY_PROGRESS_BAR_FILL_BACK_COLOR = "ProgressBarFillBackColor";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarFillForeColor'
        /// </summary>
        public const string KEY_PROGRESS_BAR_FILL_FORE_COLOR = "ProgressBarFillForeColor";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarMinimum'
        /// </summary>
        public const string KEY_PROGRESS_BAR_MINUMUM = "ProgressBarMinimum";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarMaximum'
        /// </summary>
        public const string KEY_PROGRESS_BAR_MAXIMUM = "ProgressBarMaximum";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarStyles'
        /// </summary>
        public const string KEY_PROGRESS_BAR_STYLES = "ProgressBarStyle";
        /// <summary>
        /// Key for the configuration entry 'ProgressBarPercentFormat'
        /// </summary>
        public const string KEY_PROGRESS_BAR_PERCENT_FORMAT = "ProgressBarPercentFormat";
        /// <summary>
        /// Key for the configuration entry 'BorderStyle'
        /// </summary>
        public const string KEY_BORDER_STYLE = "BorderStyle";
        /// <summary>
        /// Key for the configuration entry 'PositionFormat'
        /// </summary>
        public const string KEY_CHARACTER_POSITION_FORMAT = "PositionFormat";
        /// <summary>
        /// Key for the configuration entry 'MinWidth'
        /// </summary>
        public const string KEY_MIN_WIDTH = "MinWidth";
        /// <summary>
        /// Key for the configuration entry 'Width'
        /// </summary>
        public const string KEY_WIDTH = "KeyWidth";
        /// <summary>
        /// Key for the configuration entry 'HAlign'
        /// </summary>
        public const string KEY_TEXT_HALIGN = "TextHAlign";
        /// <summary>
        /// Key for the configuration entry 'ToolTipText'
        /// </summary>
        public const string KEY_TOOL_TIP_TEXT = "ToolTipText";
        /// <summary>
        /// Key for the configuration entry 'Enabled'
        /// </summary>
        public const string KEY_ENABLED = "Enabled";
        /// <summary>
        /// Key for the configuration entry 'Appearance'
        /// </summary>
        public const string KEY_APPEARANCE = "Appearance";

        # endregion keys for access this configuration will be defined within the derived classes.

        # region inner enum : PanelStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum PanelStyle
        {
            /// AutoStatusText = 0
            AutoStatusText = 0,
            /// Button = 1
            Button = 1,
            /// CharacterPosition = 2
            CharacterPosition = 2,
            /// ControlContainer = 3
            ControlContainer = 3,
            /// CursorPosition = 4
            CursorPosition = 4,
            /// Date = 5
            Date = 5,
            /// KeyState = 6
            KeyState = 6,
            /// Marquee = 7
            Marquee = 7,
            /// MDIList = 8
            MDIList = 8,
            /// Progress = 9
            Progress = 9,
            /// StateButton = 10
            StateButton = 10,
            /// Text = 11
            Text = 11,
            /// Time = 12
            Time = 12,
        }

        # endregion inner enum : PanelStyle

        # region inner enum : SizingMode

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum SizingMode
        {
            /// Adjustable = 0
            Adjustable = 0,
            /// Automatic = 1
            Automatic = 1,
            /// Fixed = 2
            Fixed = 2,
            /// Spring = 3
            Spring = 3,
        }

        # endregion inner enum : SizingMode

        # region Enums Stored within StatusBarPanelConfig_KeyState

        # region inner enum : KeyState

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum KeyState
        {
            /// CapsLock = 0
            CapsLock = 0,
            /// InsertMode = 1
            InsertMode = 1,
            /// Kana = 2
            Kana = 2,
            /// NumLock = 3
            NumLock = 3,
            /// ScrollLock = 4
            ScrollLock = 4,
        }

        # endregion inner enum : KeyState

        # region inner enum : KeyStateDisplayStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum KeyStateDisplayStyle
        {
            /// ChangeText = 0
            ChangeText = 0,
            /// Dim = 1
            Dim = 1,
        }

        # endregion inner enum : KeyStateDisplayStyle

        # endregion Enums Stored within StatusBarPanelConfig_KeyState

        # region Enums Stored within StatusBarPanelConfig_Marquee

        
        # region inner enum : MarqueeStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum MarqueeStyle
        {
            /// Bouncing = 0
            Bouncing = 0,
            /// Flashing = 1
            Flashing = 1,
            /// Scrolling = 2
            Scrolling = 2,
            /// Sliding = 3
            Sliding = 3,
            /// Typing = 4
            Typing = 4,
        }
        # endregion inner enum : MarqueeStyle

        # region inner enum : Direction

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum Direction
        {
            /// BottomToTop = 0
            BottomToTop = 0,
            /// LeftToRight = 1
            LeftToRight = 1,
            /// RightToLeft = 2
            RightToLeft = 2,
            /// TopToBottom = 3
            TopToBottom = 3,
        }

        # endregion inner enum : Direction

        # endregion Enums Stored within StatusBarPanelConfig_Marquee

        # region Enums Stored within StatusBarPanelConfig_Progress

        # region inner enum : ProgressBarStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum ProgressBarStyle
        {
            /// Continuous = 0
            Continuous = 0,
            /// Segmented = 1
            Segmented = 1,
            /// SegmentedPartial = 2
            SegmentedPartial = 2,
        }
        # endregion inner enum : ProgressBarStyle

        # endregion Enums Stored within StatusBarPanelConfig_Progress

        # region Enums Stored within StatusBarPanelConfig

        # region inner enum : HAlign

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum HAlign
        {
            /// Default = 0
            Default = 0,
            /// Left = 1
            Left = 1,
            /// Center = 2
            Center = 2,
            /// Right = 3
            Right = 3,
        }

        # endregion inner enum : HAlign

        # region inner enum : BorderStyles

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum BorderStyles
        {
            /// Dashed = 0
            Dashed = 0,
            /// Default = 1
            Default = 1,
            /// Etched = 2
            Etched = 2,
            /// Inset = 3
            Inset = 3,
            /// InsetSoft = 4
            InsetSoft = 4,
            /// None = 5
            None = 5,
            /// Raised = 6
            Raised = 6,
            /// RaisedSoft = 7
            RaisedSoft = 7,
            /// Solid = 8
            Solid = 8,
        }
        # endregion inner enum : BorderStyles

        # region properties access

        /// <summary>
        /// Gets the style of the panel. This is a read-only field.
        /// </summary>
        /// <remarks>
        /// Predefined styles are defined within class <see cref="PanelStyle"/>.
        /// This is a read-only field, because each panel-configuration uses a
        /// specific type, which will not be changed within the configuration 
        /// lifetime.
        /// </remarks>
        public PanelStyle Style
        {
            // There is no setter and no default for this key. A derived constructor must store it,
            // or this getter throws when unboxing null.
            get { return (PanelStyle)base[KEY_PANEL_STYLE]; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanel.SizingMode"/>.
        /// </summary>
        /// <remarks>
        /// Since its inconvenient to check within each value get/set method, 
        /// the sizing mode has been realized as constant value. So if your
        /// mind to change the sizing mode. You have to use the borrowed
        /// manner.
        /// </remarks>
        public SizingMode SizeMode
        {
            // Fixed is returned when nothing has been stored for this key.
            get { return (SizingMode)base[KEY_SIZING_MODE]; }
            set { base[KEY_SIZING_MODE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanel.ToolTipText"/>.
        /// </summary>
        public string ToolTipText
        {
            // Returns an empty string, not null, when nothing has been stored.
            get { return (string)base[KEY_TOOL_TIP_TEXT]; }
            set { base[KEY_TOOL_TIP_TEXT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanel.Enabled"/>.
        /// </summary>
        public bool Enabled
        {
            get { return (bool)base[KEY_ENABLED]; }
            set { base[KEY_ENABLED] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.BorderStyle"/>.
        /// </summary>
        public BorderStyles BorderStyle
        {
            // The value uses the BorderStyles enum declared in this class. It is a different type
            // from StatusBarConfig.BorderStyle, even though the members and values are the same.
            get { return (BorderStyles)base[KEY_BORDER_STYLE]; }
            set { base[KEY_BORDER_STYLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.KeyWidth"/>.
        /// </summary>
        public int Width
        {
            // The key's string value is "KeyWidth", not "Width". Stored settings must use that
            // string.
            get { return (int)base[KEY_WIDTH]; }
            set 
            { 
                // No check is made against MinWidth. Any int, including a negative one or one
                // below MinWidth, is stored as it is.
                base[KEY_WIDTH] = value;
            }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.MinWidth"/>.
        /// </summary>
        public int MinWidth
        {
            // The minimum width is returned as 20 when nothing has been stored. Derived panels may
            // override it in their constructor.
            get { return (int)base[KEY_MIN_WIDTH]; }
            set { base[KEY_MIN_WIDTH] = value; }
        }
        
        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.Padding"/>.
        /// </summary>
        public Size Padding
        {
            // Padding is a Size struct with horizontal and vertical amounts, and (0, 0) is the
            // default. The getter returns a copy.
            get { return (Size)base[KEY_PADDING]; }
            set { base[KEY_PADDING] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBarPanelWrapper.AppearanceInfo"/>.
        /// </summary>
        public Appearance AppearanceInfo
        {
            // Returns the stored Appearance reference, so edits made through it are kept.
            get { return (Appearance)base[KEY_APPEARANCE]; }
            set { base[KEY_APPEARANCE] = value; }
        }

        # endregion

        # endregion Enums Stored within StatusBarPanelConfig

        /// <summary>
        /// Gets the default value of a specific configuration entry
        /// identified by key.
        /// </summary>
        /// <remarks>
        /// Derived classes may override this method to modify the behaviour.
        /// This class returns <c>null</c> as default value for all
        /// unknown keys.
        /// </remarks>
        /// <param name="key">Key identify the configuration entry.</param>
        /// <returns>The default value associated within this entry.</returns>
        protected override object GetDefaultValue(string key)
        {
            // Keys that are only used by derived panels, such as Text, Checked or the format
            // strings, fall through to null. Those panels must set them in their constructors
            // before the typed getters are read.
            object result = null;

            switch (key)
            {
                // Every panel starts with a fixed size unless a derived constructor or a stored
                // value changes it.
                case KEY_SIZING_MODE :
                        result = SizingMode.Fixed;
                        break;
                case KEY_TOOL_TIP_TEXT :
                        result = "";
                        break;
                case KEY_ENABLED :
                        result = true;
                        break;
                case KEY_BORDER_STYLE :
                        result = BorderStyles.Default;
                        break;
                // 100 is stored under the key "KeyWidth".
                case KEY_WIDTH :
                        result = 100;
                        break;
                case KEY_MIN_WIDTH :
                        result = 20;
                        break;
                case KEY_PADDING :
                        result = new Size(0, 0);
                        break;
                // A new Appearance is created on each call, so panels that rely on the default
                // never share one instance.
                case KEY_APPEARANCE :
                        result = new Appearance();
                        break;
                default :
                        base.GetDefaultValue(key);
                        break;
            }

            return result;
        }
    }
}
