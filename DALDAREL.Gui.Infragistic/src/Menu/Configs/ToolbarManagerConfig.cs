using System;
using DALDAREL.Core.Base.Configuration;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

namespace DALDAREL.Gui.Infragistic.Menu.Configs
{
    /// <summary>
    /// Toolbar manager settings: appearance and toolbar style, with defaults supplied per key.
    /// </summary>
    [Serializable]
    public class ToolbarManagerConfig : AbstractConfig
    {
        #region Const Declaration

        /// <summary>
        /// The key text is spelled "Apperance", and the XML in IMenuService uses the same spelling,
        /// so both have to change together or not at all.
        /// </summary>
        private const string KEY_APPEARANCE = "Apperance";
        private const string KEY_STYLE = "ToolBarStyle";

        #endregion

        #region Constructor(s)
        /// <summary>
        /// Creates a new instance of the <c>ToolbarManagerConfig</c> class
        /// </summary>
        public ToolbarManagerConfig()
        {

        }

        #endregion

        /// <summary>
        /// Get the default value for a key
        /// </summary>
        protected override object GetDefaultValue(string key)
        {
            object value = null;
            switch(key)
            {
                case KEY_APPEARANCE:
                    // A fresh Appearance each time a default is requested, so the default is never
                    // one object shared between configurations.
                    value = new Appearance();
                    break;
                case KEY_STYLE:
                    // OfficeXP is the style a manager gets when its configuration gives none.
                    value = ToolbarStyle.OfficeXP;
                    break;
                default:
                    base.GetDefaultValue(key);
                    break;
            }
            return value;
        }



        #region Properties
        
        /// <summary>
        /// Gets or sets the appearance
        /// </summary>
        public Appearance AppearanceInfo
        {
            get { return (Appearance)this[KEY_APPEARANCE]; }
            set { this[KEY_APPEARANCE] = value; }
        }

        /// <summary>
        /// Gets or sets ToolBar style
        /// </summary>
        public ToolbarStyle Style
        {
            get { return (ToolbarStyle)this[KEY_STYLE]; }
            set { this[KEY_STYLE] = value; }
        }

        #endregion

    }
    
}
