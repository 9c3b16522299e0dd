/*
 * Application-level settings kept in the AbstractConfig key/value store: each property reads and
 * writes one string key through the indexer and casts the stored object back to its type.
 * GetDefaultValue supplies the value for each of this class's six keys and hands any other key to
 * the base class.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.ServiceApi
{
    [Serializable]
    public class ApplicationConfig : AbstractConfig
    {
        // configuration keys
        const string KEY_APPLICATION_NAME = "ApplicationName";
        /// <summary>
        /// The store is indexed by these key strings, not by the constant names, so changing a
        /// string changes which entry a property reads and writes.
        /// </summary>
        const string KEY_CHANNELS = "Channels";
        const string KEY_ENTRYPOINTS = "EntryPoints";
        const string KEY_SYSTEM_REDUNDANT = "Redundant";
        const string KEY_SERVICE_HOST = "IsServiceHost";
        const string KEY_APPLICATION_VERSION = "ApplicationVersion";

        /// <summary>
        /// Get the default value.
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>Value</returns>
        protected override object GetDefaultValue(string key)
        {
            object value;
            // Example: GetDefaultValue("IsServiceHost") gives false, while an unknown key such as
            // "Timeout" falls to base.GetDefaultValue.
            switch (key)
            {
                case KEY_APPLICATION_NAME:
                    value = "ServicePeer";
                    break;
                case KEY_CHANNELS:
                    // A new empty list is created on each call, so callers of this method do not
                    // share one default list instance.
                    value = new List<ConnectionPoint>();
                    break;
                case KEY_ENTRYPOINTS:
                    value = new List<EntryPoint>();
                    break;
                case KEY_SYSTEM_REDUNDANT:
                    value = false;
                    break;
                case KEY_SERVICE_HOST:
                    value = false;
                    break;
                case KEY_APPLICATION_VERSION:
                    value = "";
                    break;
                default:
                    value = base.GetDefaultValue(key);
                    break;
            }
            return value;
        }

        /// <summary>
        /// True if the application should start the service host
        /// </summary>
        public bool IsServiceHost
        {
            // The unboxing cast needs a stored bool; a value of any other type raises
            // InvalidCastException.
            get { return (bool)this[KEY_SERVICE_HOST]; }
            set { this[KEY_SERVICE_HOST] = value; }
        }

        /// <summary>
        /// The application name.
        /// </summary>
        public string ApplicationName
        {
            get { return (string) this[KEY_APPLICATION_NAME]; }
            set { this[KEY_APPLICATION_NAME] = value; }
        }

        /// <summary>
        /// The attribute names an editor class by its full type name as a string, so the compiler
        /// does not check that name.
        /// </summary>
        [SpecialEditor("DALDAREL.Gui.Infragistic.UITypeEditors.TypedListValuesDialogController")]
        public List<EntryPoint> EntryPoints
        {
            get { return (List<EntryPoint>) this[KEY_ENTRYPOINTS]; }
            set { this[KEY_ENTRYPOINTS] = value; }
        }

        /// <summary>
        /// The channel to connect to the server.
        /// If no channel s given for a client TCP will be used.
        /// </summary>
        [SpecialEditor("DALDAREL.Gui.Infragistic.UITypeEditors.TypedListValuesDialogController")]
        public List<ConnectionPoint> Channels
        {
            get { return (List<ConnectionPoint>)this[KEY_CHANNELS]; }
            set { this[KEY_CHANNELS] = value; }
        }

        /// <summary>
        /// The application version.
        /// </summary>
        public String ApplicationVersion
        {
            get { return (String)this[KEY_APPLICATION_VERSION]; }
            set { this[KEY_APPLICATION_VERSION] = value; }
        }

    }
}
