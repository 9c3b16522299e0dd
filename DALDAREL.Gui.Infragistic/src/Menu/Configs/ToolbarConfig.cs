using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Gui.Infragistic.Menu.Configs
{
    /// <summary>
    /// Toolbar settings with per-key defaults: a new toolbar is not the main one and can be docked.
    /// </summary>
    [Serializable]
    public class ToolbarConfig : AbstractConfig
    {
        #region Const Declaration

        private const string KEY_IS_MAINTOOLBAR = "IsMainToolbar";
        private const string KEY_IS_DOCKABLE = "IsDockable";

        #endregion

        #region Constructor(s)
        /// <summary>
        /// Creates a new instance of the <c>ToolbarConfig</c> class
        /// </summary>
        public ToolbarConfig()
        {

        }

        #endregion

        /// <summary>
        /// Get the default value for a key
        /// </summary>
        protected override object GetDefaultValue(string key)
        {
            // Keys not handled below go to the base class, which throws ConfigKeyNotFound.
            object value = null;
            switch (key)
            {
                case KEY_IS_MAINTOOLBAR:
                    // Only a toolbar whose configuration says so is treated as the main toolbar.
                    value = false;
                    break;
                case KEY_IS_DOCKABLE:
                    value = true;
                    break;
                default:
                    value = base.GetDefaultValue(key);
                    break;
            }
            return value;
        }



        #region Properties
        /// <summary>
        /// Gets or sets IsMainToolbar
        /// </summary>
        public bool IsMainToolbar
        {
            // Unboxing cast: the value stored or defaulted for this key must be a bool.
            get { return (bool)this[KEY_IS_MAINTOOLBAR]; }
            set { this[KEY_IS_MAINTOOLBAR] = value; }
        }

        /// <summary>
        /// Gets or sets IsDockable
        /// </summary>
        public bool IsDockable
        {
            get { return (bool)this[KEY_IS_DOCKABLE]; }
            set { this[KEY_IS_DOCKABLE] = value; }
        }
        #endregion

    }
}
