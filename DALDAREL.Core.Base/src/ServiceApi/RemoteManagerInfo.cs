using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Wrap class for informations about remote service used in the ServiceManager
    /// </summary>
    [Serializable]
    public class RemoteManagerInfo
    {
        /// <summary>
        /// Remote reference
        /// </summary>
        private ObjRef _reference;

        /// <summary>
        /// Indexes services by name; each name maps to a single remote reference.
        /// </summary>
        private Dictionary<string, ObjRef> _serviceNameToServiceReference =  new Dictionary<string, ObjRef>();
        /// <summary>
        /// Several services can share one type, so each type maps to a list of references.
        /// </summary>
        private Dictionary<string, List<ObjRef>> _serviceTypeToServiceReferences = new Dictionary<string, List<ObjRef>>();

        /// <summary>
        /// Get informations about registered services
        /// </summary>
        /// <value>Collection of services info</value>
        public Dictionary<string, ObjRef> ServiceByName
        {
            get { return _serviceNameToServiceReference; }
            // The setters replace the whole map and accept null, in which case the getter returns
            // null.
            set { _serviceNameToServiceReference = value; }
        }

        /// <summary>
        /// Informations about registered services
        /// </summary>
        /// <value>The map collection between the service name and the info service</value>
        public Dictionary<string, List<ObjRef>> ServiceByType
        {
            get { return _serviceTypeToServiceReferences; }
            set { _serviceTypeToServiceReferences = value; }
        }

        /// <summary>
        /// Remote reference
        /// </summary>
        /// <value>The remote manager reference</value>
        public ObjRef Reference
        {
            // The remote reference to the manager that owns these services.
            get { return _reference; }
            set { _reference = value; }
        }
    }
}
