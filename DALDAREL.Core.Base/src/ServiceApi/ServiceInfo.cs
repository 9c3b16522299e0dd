/*
 * Mutable, serializable record describing one service implementation: type and name, host and
 * port, implementation class, local or remote visibility, a free-text Additional field and two
 * flags. It carries the same settings as ServiceConfig plus Host, Port and Additional. Its flag
 * defaults match ServiceConfig's: offline-only is false and register-on-startup is true.
 */
using System;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Beschreibt die verwendete Implementierung des von der Basis in der Config definierten ServiceTyp-Interface. 
    /// </summary>
    [Serializable]
    public class ServiceInfo
    {
        private string _type;

        private string _name;

        private string _host;

        private int _port;

        private string _implementationClass;

        private ServiceConfig.Visiblity _visible;

        private string _additional;

        private bool _bOnlyInOfflineMode = false;

        public string Type { get { return _type; } set { _type = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Host { get { return _host; } set { _host = value; } }
        /// <summary>
        /// Port stays zero until it is set.
        /// </summary>
        public int Port { get { return _port; } set { _port = value; } }

        public string ImplementationClass { get { return _implementationClass; } set { _implementationClass = value; } }

        /// <summary>
        /// Visible defaults to Local, the first member of the enum.
        /// </summary>
        public ServiceConfig.Visiblity Visible { get { return _visible; } set { _visible = value; } }

        public string Additional { get { return _additional; } set { _additional = value; } }

        public bool OnlyInOfflineMode
        {
            get { return _bOnlyInOfflineMode; }
            set { _bOnlyInOfflineMode = value; }
        }

        private bool _bRegisterOnStartup = true;
        public bool RegisterOnStartup
        {
            get { return _bRegisterOnStartup; }
            set { _bRegisterOnStartup = value; }
        }
    }
}
