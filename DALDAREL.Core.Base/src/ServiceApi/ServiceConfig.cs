/*
 * Holds the settings of one service registration in the key-value store inherited from
 * AbstractConfig. Each property reads and writes a fixed key through the base indexer and casts
 * the stored object back to its type. GetDefaultValue gives each of these keys a default, so a
 * config built with the parameterless constructor reads empty strings, Local visibility, false for
 * offline-only and true for startup registration. The full constructor stores the full names of
 * the service type and its implementation, not the Type objects.
 */
using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.ServiceApi
{
    [Serializable]
    public class ServiceConfig : AbstractConfig
    {
        public ServiceConfig(string serviceName, Type type, Type implementationClass, bool onlyInOfflineMode, Visiblity visiblity)
        {
            ServiceName = serviceName;
            // Only the full type names are kept, so both Type arguments must be non-null; these
            // strings are what ServiceClass and ImplementationClass return.
            ServiceClass = type.FullName;
            Visible = visiblity;
            ImplementationClass = implementationClass.FullName;
            OnlyInOfflineMode = onlyInOfflineMode;
        }
        public ServiceConfig()
        { }

        public enum Visiblity
        {
            Local,
            Remote
        }

        const string KEY_IMPLEMENTATIONCLASS = "ImpClass";
        const string KEY_SERVICE_NAME = "ServiceName";
        const string KEY_SERVICE_CLASS = "ServiceClass";
        const string KEY_VISIBILITY = "Visibility";
        const string KEY_USED_ONLY_IN_OFFLINE_MODE = "UsedOnlyInOfflineMode";
        const string KEY_REGISTER_ON_STARTUP = "RegisterOnStartup";
        /// <summary>
        /// Keys not matched here fall through to the base class default.
        /// </summary>
        protected override object GetDefaultValue(string key)
        {
            switch (key)
            {
                case KEY_SERVICE_NAME: return "";
                case KEY_SERVICE_CLASS: return "";
                case KEY_VISIBILITY: return Visiblity.Local;
                case KEY_IMPLEMENTATIONCLASS: return "";
                case KEY_USED_ONLY_IN_OFFLINE_MODE: return false;
                case KEY_REGISTER_ON_STARTUP: return true;
            }
            return base.GetDefaultValue(key);

        }
        public bool OnlyInOfflineMode
        {
            get
            {
                // The cast assumes the value under this key is a bool; a stored value of another
                // type makes the getter throw InvalidCastException.
                return (bool)this[KEY_USED_ONLY_IN_OFFLINE_MODE];
            }
            set
            {
                this[KEY_USED_ONLY_IN_OFFLINE_MODE] = value;
            }
        }
        public bool RegisterOnStartup
        {
            get
            {
                return (bool)this[KEY_REGISTER_ON_STARTUP];
            }
            set
            {
                this[KEY_REGISTER_ON_STARTUP] = value;
            }
        }

        public string ServiceName
        {
            get
            {
                return (string)this[KEY_SERVICE_NAME];
            }
            set
            {
                this[KEY_SERVICE_NAME] = value;
            }
        }

        public string ServiceClass
        {
            get
            {
                return (string)this[KEY_SERVICE_CLASS];
            }
            set
            {
                this[KEY_SERVICE_CLASS] = value;
            }
        }

        public Visiblity Visible
        {
            get
            {
                return (Visiblity)this[KEY_VISIBILITY];
            }
            set
            {
                this[KEY_VISIBILITY] = value;
            }
        }

        public string ImplementationClass
        {
            get
            {
                return (string)this[KEY_IMPLEMENTATIONCLASS];
            }
            set
            {
                this[KEY_IMPLEMENTATIONCLASS] = value;
            }
        }


    }
}
