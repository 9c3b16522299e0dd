using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.SystemSetting
    /// </summary>
    [Serializable]
    public class SystemSetting : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public SystemSetting() : this(new DALRITRO.Core.Data.SystemSetting(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public SystemSetting(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Group of the setting. Together with SettingKey it names a setting; no uniqueness is
        /// checked here.
        /// </summary>
        public string SettingCategory
        {
            get
            {
				return GetPropertyValue<string>("SettingCategory");
            }
            set
            {
				SetPropertyValue<string>("SettingCategory", value);
            }
        }
        /// <summary>
        /// Key of the setting within its category.
        /// </summary>
        public string SettingKey
        {
            get
            {
				return GetPropertyValue<string>("SettingKey");
            }
            set
            {
				SetPropertyValue<string>("SettingKey", value);
            }
        }
        /// <summary>
        /// Value held as a string, so callers convert it to any other type themselves.
        /// </summary>
        public string SettingValue
        {
            get
            {
				return GetPropertyValue<string>("SettingValue");
            }
            set
            {
				SetPropertyValue<string>("SettingValue", value);
            }
        }
    }
}
