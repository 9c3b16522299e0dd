using System;
using System.Linq;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.Menu.Configs
{
    /// <summary>
    /// Each property below stores its value under one of these keys in the base configuration
    /// store, so a key's text has to stay unchanged for saved or XML configurations to keep
    /// loading.
    /// </summary>
    [Serializable]
    public class MenuItemConfig : AbstractConfig
    {
        #region Const Declaration

        private const string KEY_MENUITEM_KEY = "MenuItemKey";
        private const string KEY_MENUITEM_DISPLAYNAME = "DisplayName";
        private const string KEY_MENUITEM_TYPE = "MenuItemType";
        private const string KEY_MENUITEM_DROPDOWN_ARROWSTYLE = "DropDownArrowStyle";
        private const string KEY_MENUITEM_DISPLAYSTYLE = "DisplayStyle";
        private const string KEY_MENUITEM_IMAGE_RESOURCE_NAME = "ImageResourceName";
        private const string KEY_MENUITEM_MENU_COMMAND = "MenuCommand";
        private const string KEY_MENUITEM_IS_VISIBLE = "IsVisible";
        private const string KEY_MERGE_ORDER = "MergeOrder";

        #endregion

        #region Enum Declarations

        /// <summary>
        /// DisplayStyle
        /// </summary>
        public enum DisplayStyle
        {
            /// <summary>
            /// Use the default. Setting this value resets the style to the default. For MenuTools the default is Image. For non-MenuTools the default is determined by the default ButtonStyle of the form, which is normally implemented by setting the UltraToolbarsManager's DisplayStyle property.
            /// </summary>
            Default,

            /// <summary>
            /// Display a ButtonTool using the default style for its ToolType, if there is one. StateButtonTools and MenuTools default to ImageAndText and ButtonTools default to ImageOnlyOnToolbars. Setting a tool's DisplayStyle to this value is equivalent to setting it to Default. A tool's DisplayStyle will never return this value.
            /// </summary>
            DefaultForToolType,

            /// <summary>
            /// Show the ButtonTool as text only. In this style the ButtonTool is displayed as a hyperlink in menus and on the toolbars. Use this property with care and test the UI on menus that can scroll. In this style the ToolbarManager.ShowMenuShadows property is ignored. For toolbars and menus (but not popups created by displaying a toolbars's dropdown) the text is rendered using ToolAppearance if one is set, otherwise the text is rendered using Toolbar.ToolAppearance.
            /// </summary>
            TextOnlyAlways,

            /// <summary>
            /// Show the ButtonTool as text only within menus. The tool will be shown as an image on toolbars docked outside menus. In this style the ButtonTool is displayed as a hyperlink in menus and shown as a button on toolbars. In this style the ToolbarManager.ShowMenuShadows property is ignored. For toolbars and menus (but not popups created by displaying a toolbars's dropdown) the text is rendered using ToolAppearance if one is set, otherwise the text is rendered using Toolbar.ToolAppearance.
            /// </summary>
            TextOnlyInMenus,

            /// <summary>
            /// Show the Tool as an image and text in menus and toolbars.
            /// </summary>
            ImageAndText,

            /// <summary>
            /// Show the tool as an image only. This setting applies only to toolbars. The tool is show as an image on toolbars but as text only in menus.
            /// </summary>
            ImageOnlyOnToolbars
        }

        /// <summary>
        /// DropDownArrowStyle
        /// </summary>
        public enum DropDownArrowStyle
        {
            /// <summary>
            /// Use the default. Setting this value resets the style to the default, which currently calculated by the following logic. If the tool is a MenuTool on a popup menu (not on a toolbar) the default is None. If the tool is a PopupMenuTool the default is Segmented. If the tool is a ToolbarsEditorTool and there exists an ancestor tool that has an open dropdown the default is Segmented, otherwise it is Standard.
            /// </summary>
            Default,

            /// <summary>
            /// MenuTool dropdowns never show the arrow. This setting can be used with other tools types but doing so has no effect.
            /// </summary>
            None,

            /// <summary>
            /// Show the dropdown arrow as a button which opens the dropdown.
            /// </summary>
            Standard,

            /// <summary>
            /// Show the dropdown part as a separate button than can be clicked on to open the dropdown.
            /// </summary>
            Segmented,

            /// <summary>
            /// The whole tool is a button but the dropdown part opens the dropdown and ignores the state.
            /// </summary>
            SegmentedStateButton
        }

        /// <summary>
        /// MenuItemType
        /// </summary>
        public enum MenuItemType
        {
            /// <summary>
            /// A PopupMenuTool is used to implement a tool whose only action is to cause a popup "menu" 
            /// to be displayed.
            /// </summary>
            PopupMenuTool,

            /// <summary>
            /// A ButtonTool is used to implement a tool whose only action is to generate a Click event. 
            /// The tool does not assume a designated state.
            /// </summary>
            /// <remarks>ButtonTools on a toolbar are rendered as containing only an image.
            /// </remarks>
            ButtonTool,

            /// <summary>
            /// A StateButtonTool is used to implement a tool whose actions generate either ToolClick or 
            /// StateChanged events and that assumes a designated state when displayed.
            /// StateButtonTools that act as groups is implemented using the ToolbarGroupTool object. 
            /// </summary>
            StateButtonTool,

            /// <summary>
            /// A TextBoxTool is used to implement a tool that displays an editable text box and doesn't 
            /// fire any events. The tool can display a default value but that value isn’t automatically 
            /// propagated back to the Tool when its value changes.  If you need to track the value of the 
            /// tool with each keystroke in the contained editor you need to hook the editor’s events.
            /// </summary>
            /// <remarks>TextBoxTools on a toolbar are rendered as containing both an image and text.</remarks>
            TextBoxTool,

            /// <summary>
            /// A ListTool is used to implement a tool that displays a dropdown list and fires the ToolValueChanged and 
            /// BeforeToolValueChanged events.
            /// </summary>
            /// <remarks>
            /// The object supports data-bound scenarios that enable you to cause the ListTool to fill itself as its dropdown is 
            /// being displayed (to avoid a delay at tool creation) and to cause it to automatically update its value when the bound 
            /// field in the corresponding record changes.
            /// Conceptually the ListTool serves two purposes:
            /// 1. As a palette that enables the viewing, selection, and running of one of the commands in the collection of commands 
            /// associated with another tool.
            /// 2. As a means of causing a command to be run from within a toolbar without the user needing to view the contents of 
            /// the palette.
            /// 
            /// </remarks>
            ListTool,

            /// <summary>
            /// A LabelTool is used to implement a tool that displays a edit area that looks like a label and doesn't fire any events. 
            /// The tool can display a default value but that value isn’t automatically propagated back to the Tool when its value changes. 
            /// If you need to track the value of the tool with each keystroke in the contained editor you need to hook the editor’s events.
            /// </summary>
            /// <remarks>
            /// LabelTools on a toolbar are rendered as containing both an image and text.
            /// </remarks>
            LabelTool,

            /// <summary>
            /// A FontListTool is used to implement a tool that displays a dropdown list with the list of all available fonts and fires the ToolValueChanged 
            /// and BeforeToolValueChanged events.
            /// </summary>
            /// <remarks>
            /// The object supports data-bound scenarios that enable you to cause the FontListTool to automatically update its value when a bound field in 
            /// the corresponding record changes.
            /// Conceptually the FontListTool serves two purposes:
            /// 1. As a palette that enables the viewing, selection, and running of one of the commands in the collection of commands associated with 
            /// another tool.
            /// 2. As a means of causing a command to be run from within a toolbar without the user needing to view the contents of the palette.
            /// The Foreground image of the FontListTool is not rendered. Rather a preview of the selected font name is rendered using the font that 
            /// the font name represents.
            /// FontListTool dropdown list is divided into the following 3 sections:
            /// 1. The section at the top lists all those fonts that at the time that the object’s SubToolsDisplayed method is first called are named as 
            /// representing recently used fonts.
            /// 2. The section in the middle lists all non-TrueType fonts. Any font that is already listed in the section at the top will not be listed 
            /// in the middle section.
            /// 3. The section at the bottom lists all TrueType fonts. Any font that is already listed in the section at the top will not be listed 
            /// here.
            /// </remarks>
            FontListTool,

            /// <summary>
            /// A PopupColorPickerTool is used to implement a tool that displays a dropdown showing a color picker and fires the CloseUp, ColorSelected, 
            /// and SystemColorSelected events.
            /// </summary>
            PopupColorPickerTool,

            /// <summary>
            /// A MdiWindowListTool can be added to an UltraToolbarsManager to cause it to dynamically create ButtonTools that can be used to switch 
            /// between MDI child forms from a dropdown list. The commands documentation usually chooses to put the MdiWindowListTool at the end of 
            /// the popup menu created by displaying the dropdown for a PopupMenuTool by using the PopupMenuTool’s BeginGroup property.
            /// </summary>
            MdiWindowListTool
        }

        #endregion

        #region Constructor(s)
        /// <summary>
        /// Creates a new instance of the <c>MenuItemConfig</c> class
        /// </summary>
        /// <remarks>
        /// Set the defaults for menu|tool item.
        /// </remarks>
        public MenuItemConfig()
        {
            // Every key gets a value here, so the casts in the getters find a value of the
            // expected type as long as setters are the only writers.
            MenuItemKey = "";
            DisplayName= "";
            // ButtonTool is the plain default; an item only becomes a popup, list or other tool
            // when its configuration says so.
            MenuType = MenuItemType.ButtonTool;
            // Standard shows the dropdown arrow as a button; items that need None or Segmented
            // have to set it themselves.
            ToolDropDownArrowStyle = DropDownArrowStyle.Standard;
            ToolDisplayStyle = DisplayStyle.Default;
            MenuCommand = "";
            // Items are visible unless a configuration hides them.
            IsVisible = true;
            ImageResourceName = "";
            // -1 is the "no merge order set" value that a new item starts with.
            MergeOrder = -1;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets MenuItemKey
        /// </summary>
        public string MenuItemKey
        {
            get
            {
                // Direct cast: a value stored under this key that is not a string throws
                // InvalidCastException here.
                return ((string)(this[KEY_MENUITEM_KEY]));
            }
            set
            {
                this[KEY_MENUITEM_KEY] = value;
            }
        }

        /// <summary>
        /// Gets or sets DisplayName
        /// </summary>
        public string DisplayName
        {
            get
            {
                return ((string)(this[KEY_MENUITEM_DISPLAYNAME]));
            }
            set
            {
                this[KEY_MENUITEM_DISPLAYNAME] = value;
            }
        }

        /// <summary>
        /// Gets or sets MenuType
        /// </summary>
        public MenuItemType MenuType
        {
            get
            {
                // Unboxing cast: the stored value must be a MenuItemType; a boxed int or a string
                // stored under this key throws here.
                return ((MenuItemType)(this[KEY_MENUITEM_TYPE]));
            }
            set
            {
                this[KEY_MENUITEM_TYPE] = value;
            }
        }

        /// <summary>
        /// Gets or sets ToolDropDownArrowStyle
        /// </summary>
        public DropDownArrowStyle ToolDropDownArrowStyle
        {
            get
            {
                // Unboxing cast: the stored value has to be a DropDownArrowStyle, not its name or
                // number.
                return ((DropDownArrowStyle)this[KEY_MENUITEM_DROPDOWN_ARROWSTYLE]);
            }
            set
            {
                this[KEY_MENUITEM_DROPDOWN_ARROWSTYLE] = value;
            }
        }

        /// <summary>
        /// Gets or sets DisplayStyle
        /// </summary>
        public DisplayStyle ToolDisplayStyle
        {
            get
            {
                // Unboxing cast: the stored value has to be a DisplayStyle, not its name or
                // number.
                return ((DisplayStyle)this[KEY_MENUITEM_DISPLAYSTYLE]);
            }
            set
            {
                this[KEY_MENUITEM_DISPLAYSTYLE] = value;
            }
        }

        /// <summary>
        /// Gets or sets ImageResourceName
        /// </summary>
        public string ImageResourceName
        {
            get
            {
                return ((string)this[KEY_MENUITEM_IMAGE_RESOURCE_NAME]);
            }
            set
            {
                this[KEY_MENUITEM_IMAGE_RESOURCE_NAME] = value;
            }
        }

        /// <summary>
        /// Gets or sets MenuCommand
        /// </summary>
        public string MenuCommand
        {
            get
            {
                return ((string)this[KEY_MENUITEM_MENU_COMMAND]);
            }
            set
            {
                this[KEY_MENUITEM_MENU_COMMAND] = value;
            }
        }

        /// <summary>
        /// Gets or sets IsVisible
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return ((bool)this[KEY_MENUITEM_IS_VISIBLE]);
            }
            set
            {
                this[KEY_MENUITEM_IS_VISIBLE] = value;
            }
        }

        /// <summary>
        /// Gets or sets MergeOrder
        /// </summary>
        public int MergeOrder
        {
            get
            {
                // Unboxing cast: the stored value must be a boxed int; a long or a string under
                // this key throws.
                return ((int)this[KEY_MERGE_ORDER]);
            }
            set
            {
                this[KEY_MERGE_ORDER] = value;
            }
        }
        #endregion



    }
}
