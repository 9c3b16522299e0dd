using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Stores the EntryPoint of the service server.
    /// </summary>
    [Serializable]
    public class EntryPoint : AbstractConfig
    {
        //constants
        private const String KEY_HOST = "Host";
        /// <summary>
        /// The key names are the stored names, so changing them loses settings already saved.
        /// </summary>
        private const String KEY_PORT = "Port";

        /// <summary>
        /// Constructor.
        /// </summary>
        public EntryPoint()
        {
            //default values are "localhost" and "8001"
            this[KEY_HOST] = "localhost";
            // Defaults are written in the constructor instead of through GetDefaultValue, so they
            // are stored as real values.
            this[KEY_PORT] = 8001;
        }

        /// <summary>
        /// The host
        /// </summary>
        public string Host
        {
            get { return (string)this[KEY_HOST]; }
            set { this[KEY_HOST] = value; }
        }

        /// <summary>
        /// The port
        /// </summary>
        public int Port
        {
            get { return (int)this[KEY_PORT]; }
            set { this[KEY_PORT] = value; }
        }
    }
}
