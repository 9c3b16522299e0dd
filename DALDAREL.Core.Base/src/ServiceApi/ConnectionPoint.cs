using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Stores the connection point.
    /// </summary>
    [Serializable]
    public class ConnectionPoint : AbstractConfig
    {
        public enum ChannelType { TCPChannel, HTTPChannel }

        //constants
        private const String KEY_CHANNEL = "Channel";
        /// <summary>
        /// The store is indexed by these exact strings, spaces included, not by the constant names.
        /// </summary>
        private const String KEY_PRIVATE_IPADDRESS = "Private IPAdress";
        private const String KEY_PRIVATE_PORT = "Private Port";
        private const String KEY_PUBLIC_IPADDRESS = "Public IPAddress";
        private const String KEY_PUBLIC_PORT = "Public Port";

        /// <summary>
        /// Get the default value.
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>Value</returns>
        protected override object GetDefaultValue(string key)
        {
            object value;
            switch (key)
            {
                case KEY_CHANNEL:
                    value = ChannelType.TCPChannel;
                    break;
                case KEY_PRIVATE_IPADDRESS:
                    value = "127.0.0.1";
                    break;
                case KEY_PRIVATE_PORT:
                    // Boxed as int to match the (int) unboxing cast in Private_Port; a default of
                    // another numeric type such as long would make that getter throw
                    // InvalidCastException.
                    value = 8001;
                    break;
                case KEY_PUBLIC_IPADDRESS:
                    value = "";
                    break;
                case KEY_PUBLIC_PORT:
                    value = 0;
                    break;
                default:
                    value = base.GetDefaultValue(key);
                    break;
            }
            return value;
        }


        public ChannelType Channel
        {
            get { return (ChannelType) this[KEY_CHANNEL]; }
            set { this[KEY_CHANNEL] = value; }
        }

        public String Private_IPAddress
        {
            get { return (String)this[KEY_PRIVATE_IPADDRESS]; }
            set { this[KEY_PRIVATE_IPADDRESS] = value; }
        }
        public int Private_Port
        {
            get { return (int)this[KEY_PRIVATE_PORT]; }
            set { this[KEY_PRIVATE_PORT] = value; }
        }

        public String Public_IPAddress
        {
            get { return (String)this[KEY_PUBLIC_IPADDRESS]; }
            set { this[KEY_PUBLIC_IPADDRESS] = value; }
        }
        public int Public_Port
        {
            get { return (int)this[KEY_PUBLIC_PORT]; }
            set { this[KEY_PUBLIC_PORT] = value; }
        }
    }
}
