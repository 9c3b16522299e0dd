using System;
using System.Drawing;
using System.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;

using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.StatusBar.Configs
{
    /// <summary>
    /// Configuration for control <see cref="UltraStatusBar"/>
    /// or a logic-configuration for class <see cref="UltraStatusBarWrapper"/>.
    /// </summary>
    [Serializable()]
    public class StatusBarConfig : AbstractConfig
    {
        # region keys for access this configuration.

        /// <summary>
        /// Key for the configuration entry 'SupportThemes'
        /// </summary>
        private const string KEY_SUPPORT_THEMES = "SupportThemes";
        /// <summary>
        /// Key for the configuration entry 'BorderStyle'
        /// </summary>
        private const string KEY_BORDER_STYLE = "BorderStyle";
        /// <summary>
        /// Key for the configuration entry 'BorderStylePanel'
        /// </summary>
        private const string KEY_BORDER_STYLE_PANEL = "BorderStylePanel";
        /// <summary>
        /// Key for the configuration entry 'ButtonStyle'
        /// </summary>
        private const string KEY_BUTTON_STYLE = "ButtonStyle";
        /// <summary>
        /// Key for the configuration entry 'InterPanelSpacing'
        /// </summary>
        private const string KEY_INTERPANELSPACING = "InterPanelSpacing";
        /// <summary>
        /// Key for the configuration entry 'Panelappearance'
        /// </summary>
        private const string KEY_PANEL_APPEARANCE = "PanelAppearance";
        /// <summary>
        /// Key for the configuration entry 'PanelsVisble'
        /// </summary>
        private const string KEY_PANELS_VISIBLE = "PanelsVisble";
        /// <summary>
        /// Key for the configuration entry 'ResizeStyleStatusBar'
        /// </summary>
        private const string KEY_RESIZE_SYLE = "ResizeStyle";
        /// <summary>
        /// Key for the configuration entry 'ScaledImageSize'
        /// </summary>
        private const string KEY_SCALED_IMAGE_SIZE = "ScaledImageSize";
        /// <summary>
        /// Key for the configuration entry 'ScaleImage'
        /// </summary>
        private const string KEY_SCALE_IMAGE = "ScaleImage";
        /// <summary>
        /// Key for the configuration entry 'ShowToolTips'
        /// </summary>
        private const string KEY_SHOW_TOOLTIPS = "ShowToolTips";
        /// <summary>
        /// Key for the configuration entry 'StatusBarSizeGripVisible'
        /// </summary>
        private const string KEY_SIZE_GRIP_VISIBLE = "SizeGripVisible";
        /// <summary>
        /// Key for the configuration entry 'UseMNemonic'
        /// </summary>
        private const string KEY_USE_MNEMONIC = "UseMNemonic";
        /// <summary>
        /// Key for the configuration entry 'WrapText'
        /// </summary>
        private const string KEY_WRAP_TEXT = "WrapText";
        /// <summary>
        /// Key for the configuration entry 'Height'
        /// </summary>
        private const string KEY_HEIGHT = "Height";
        /// <summary>
        /// Key for the configuration entry 'Appearance'
        /// </summary>
        private const string KEY_APPEARANCE = "Appearance";

        # endregion keys for access this configuration.

        # region inner enum : DefaultableBoolean

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum DefaultableBoolean
        {
            /// Default = 0
            Default = 0,
            /// False = 1
            False = 1,
            /// True = 2
            True = 2,
        }

        # endregion inner enum : DefaultableBoolean

        # region inner enum : ScaleImage

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum ScaleImage
        {
            /// Always = 0
            Always = 0,
            /// Never = 1
            Never = 1,
            /// OnlyWhenNeeded = 2
            OnlyWhenNeeded = 2,
        }
        # endregion inner enum : ScaleImage

        # region inner enum : ResizeStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum ResizeStyle
        {
            /// Deferred = 0
            Deferred = 0,
            /// Immediate = 1
            Immediate = 1,
            /// None = 2
            None = 2,
        }

        # endregion inner enum : ResizeStyle

        # region inner enum : BorderStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum BorderStyle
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

        # endregion inner enum : BorderStyle

        # region inner enum : ButtonStyle

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum ButtonStyle
        {
            /// Borderless = 0
            Borderless = 0,
            /// Button = 1
            Button = 1,
            /// Button3D = 2
            Button3D = 2,
            /// Button3DOldStyle = 3
            Button3DOldStyle = 3,
            /// ButtonSoft = 4
            ButtonSoft = 4,
            /// ButtonSoftExtended = 5
            ButtonSoftExtended = 5,
            /// Default = 6
            Default = 6,
            /// Flat = 7
            Flat = 7,
            /// FlatBorderless = 8
            FlatBorderless = 8,
            /// Office2003ToolbarButton = 9
            Office2003ToolbarButton = 9,
            /// OfficeXPToolbarButton = 10
            OfficeXPToolbarButton = 10,
            /// Popup = 11
            Popup = 11,
            /// PopupBorderless = 12
            PopupBorderless = 12,
            /// PopupSoft = 13
            PopupSoft = 13,
            /// PopupSoftBorderless = 14
            PopupSoftBorderless = 14,
            /// VisualStudio2005Button = 15
            VisualStudio2005Button = 15,
            /// WindowsXPCommandButton = 16
            WindowsXPCommandButton = 16,
        }
        # endregion inner enum : ButtonStyle

        # region inner enum : GradientStyles

        /// <summary>
        /// Converted enum from native infragistics.
        /// </summary>
        /// <remarks>
        /// This enum is defined as <see cref="Enum"/> and not as 
        /// <see cref="Type"/>. So it can be used as source within 
        /// <see cref="AbstractConfig"/> and can be stored within
        /// ImageConfigs XML representation and within IndexNode ConfigurationService.
        /// </remarks>
        public enum GradientStyles
        {
            /// BackwardDiagonal = 0
            BackwardDiagonal = 0,
            /// Circular = 1
            Circular = 1,
            /// Default = 2
            Default = 2,
            /// Elliptical = 3
            Elliptical = 3,
            /// ForwardDiagonal = 4
            ForwardDiagonal = 4,
            /// Horizontal = 5
            Horizontal = 5,
            /// HorizontalBump = 6
            HorizontalBump = 6,
            /// None = 7
            None = 7,
            /// Rectangular = 8
            Rectangular = 8,
            /// Vertical = 9
            Vertical = 9,
            /// VerticalBump = 10
            VerticalBump = 10,
        }
        # endregion inner enum : GradientStyles

        /// <summary>
        /// Standard C-Tor
        /// </summary>
        public StatusBarConfig()
            : base()
        {

        }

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
            // Starts as null, so any key not listed below yields a null default. A value-type
            // getter that unboxes null throws a NullReferenceException.
            object result = null;

            // Keys are compared as exact, case-sensitive strings. The constant values, not the
            // constant names, are what the stored entries are matched against.
            switch (key)
            {
                case KEY_SUPPORT_THEMES : result = false;
                        break;
                // The defaults use this class's own nested enums, not the Infragistics types. A
                // value stored here must therefore be one of these nested enums, or the casts in
                // the getters fail.
                case KEY_BORDER_STYLE:
                        result = BorderStyle.InsetSoft;
                        break;
                // The panel border reuses the same BorderStyle enum and the same default as the
                // bar border, so both start as InsetSoft.
                case KEY_BORDER_STYLE_PANEL :
                        result = BorderStyle.InsetSoft;
                        break;
                case KEY_BUTTON_STYLE:
                        result = ButtonStyle.PopupSoftBorderless;
                        break;
                // Unboxed as int by InterPanelSpacing. A stored value of another numeric type,
                // such as long, throws InvalidCastException on read.
                case KEY_INTERPANELSPACING :
                        result = 3;
                        break;
                // Each call returns a new Appearance, so entries that still rely on their default
                // never share one instance.
                case KEY_PANEL_APPEARANCE :
                        result = new Appearance();
                        break;
                case KEY_PANELS_VISIBLE :
                        result = true;
                        break;
                // The key constant's value is "ResizeStyle". Stored settings are found under that
                // string, not under the constant's name.
                case KEY_RESIZE_SYLE :
                        result = ResizeStyle.Immediate;
                        break;
                // The default is an 8 x 8 image size, stored as a System.Drawing.Size struct and
                // unboxed as Size by ScaledImageSize.
                case KEY_SCALED_IMAGE_SIZE :
                        result = new System.Drawing.Size(8, 8);
                        break;
                case KEY_SCALE_IMAGE :
                        result = ScaleImage.OnlyWhenNeeded;
                        break;
                case KEY_SHOW_TOOLTIPS :
                        return true;
                // Uses the DefaultableBoolean enum rather than bool, so SizeGripVisible can also
                // hold Default as well as True or False.
                case KEY_SIZE_GRIP_VISIBLE :
                        result = DefaultableBoolean.True;
                        break;
                case KEY_USE_MNEMONIC :
                        result = true;
                        break;
                case KEY_WRAP_TEXT :
                        result = true;
                        break;
                // Unboxed as int by Height. The default height is 20.
                case KEY_HEIGHT :
                        result = 20;
                        break;
                // This Appearance is a separate instance from the PanelAppearance default, so
                // changing one does not change the other.
                case KEY_APPEARANCE :
                        result = new Appearance();
                        break;
                default :
                        base.GetDefaultValue(key);
                        break;
            }

            return result;
        }

        # region properties access

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.SupportThemes"/>.
        /// </summary>
        public bool SupportThemes
        {
            // Each getter unboxes the stored value to its exact type. A null or a value of another
            // type throws instead of converting.
            get { return (bool)base[KEY_SUPPORT_THEMES]; }
            set { base[KEY_SUPPORT_THEMES] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.BorderStyleStatusBar"/>.
        /// </summary>
        public BorderStyle BorderStyleStatusBar
        {
            // The value comes back as this class's BorderStyle enum. Mapping it onto the
            // Infragistics enum is left to the caller.
            get { return (BorderStyle)base[KEY_BORDER_STYLE]; }
            set { base[KEY_BORDER_STYLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.BorderStylePanel"/>.
        /// </summary>
        public BorderStyle BorderStylePanel
        {
            get { return (BorderStyle)base[KEY_BORDER_STYLE_PANEL]; }
            set { base[KEY_BORDER_STYLE_PANEL] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.ButtonPanelStyle"/>.
        /// </summary>
        public ButtonStyle ButtonPanelStyle
        {
            get { return (ButtonStyle)base[KEY_BUTTON_STYLE]; }
            set { base[KEY_BUTTON_STYLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.InterPanelSpacing"/>.
        /// </summary>
        public int InterPanelSpacing
        {
            // A spacing of 3 is returned when nothing has been stored for this key.
            get { return (int)base[KEY_INTERPANELSPACING]; }
            set { base[KEY_INTERPANELSPACING] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.PanelAppearance"/>.
        /// </summary>
        public Appearance PanelAppearance
        {
            // Returns the stored reference itself. Changes made through it show up in this
            // configuration without calling the setter.
            get { return (Appearance)base[KEY_PANEL_APPEARANCE]; }
            set { base[KEY_PANEL_APPEARANCE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.PanelsVisible"/>.
        /// </summary>
        public bool PanelsVisible
        {
            get { return (bool)base[KEY_PANELS_VISIBLE]; }
            set { base[KEY_PANELS_VISIBLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.StatusBarResizeSyle"/>.
        /// </summary>
        public ResizeStyle StatusBarResizeSyle
        {
            // Stored under the key string "ResizeStyle".
            get { return (ResizeStyle)base[KEY_RESIZE_SYLE]; }
            set { base[KEY_RESIZE_SYLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.ScaledImageSize"/>.
        /// </summary>
        public Size ScaledImageSize
        {
            // Size is a struct, so the returned value is a copy. Changing its Width or Height only
            // takes effect when it is assigned back through the setter.
            get { return (Size)base[KEY_SCALED_IMAGE_SIZE]; }
            set { base[KEY_SCALED_IMAGE_SIZE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.ScalesImage"/>.
        /// </summary>
        public ScaleImage ScalesImage
        {
            get { return (ScaleImage)base[KEY_SCALE_IMAGE]; }
            set { base[KEY_SCALE_IMAGE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.ShowToolTips"/>.
        /// </summary>
        public bool ShowToolTips
        {
            get { return (bool)base[KEY_SHOW_TOOLTIPS]; }
            set { base[KEY_SHOW_TOOLTIPS] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.SizeGripVisible"/>.
        /// </summary>
        public DefaultableBoolean SizeGripVisible
        {
            // The enum holds three states. Default = 0 is distinct from False = 1, so a stored
            // zero does not mean false.
            get { return (DefaultableBoolean)base[KEY_SIZE_GRIP_VISIBLE]; }
            set { base[KEY_SIZE_GRIP_VISIBLE] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.UseMNemoric"/>.
        /// </summary>
        public bool UseMNemoric
        {
            get { return (bool)base[KEY_USE_MNEMONIC]; }
            set { base[KEY_USE_MNEMONIC] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.WrapText"/>.
        /// </summary>
        public bool WrapText
        {
            get { return (bool)base[KEY_WRAP_TEXT]; }
            set { base[KEY_WRAP_TEXT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.Height"/>.
        /// </summary>
        public int Height
        {
            // The height is unboxed as int, and 20 is returned when nothing has been stored.
            get { return (int)base[KEY_HEIGHT]; }
            set { base[KEY_HEIGHT] = value; }
        }

        /// <summary>
        /// Gets/sets property <see cref="UltraStatusBar.Appearance"/>.
        /// </summary>
        public Appearance AppearanceInfo
        {
            // Like PanelAppearance, this returns the stored instance rather than a copy.
            get { return (Appearance)base[KEY_APPEARANCE]; }
            set { base[KEY_APPEARANCE] = value; }
        }

        # endregion properties access
    }
}
