/*
 * Immutable event data announcing a registered service, carrying its name, its type name and a
 * remoting ObjRef. The ObjRef is the serializable form of a reference to a MarshalByRefObject,
 * which a receiver can unmarshal into a proxy for the service.
 */
using System;
using System.Runtime.Remoting;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Stellt einen Event-Argument dar, wenn ein Service registriert ist.
    /// </summary>
    [Serializable]
    public class ServiceRegisteredEventArg : EventArgs
    {
        private readonly string serviceName;
        private readonly string serviceType;
        private readonly ObjRef serviceReference;

        public ServiceRegisteredEventArg(string serviceName, string serviceType, ObjRef serviceReference)
		{
            this.serviceName = serviceName;
            this.serviceType = serviceType;
			this.serviceReference = serviceReference;
		}

        public string ServiceName { get {return serviceName;} }

        public string ServiceType { get { return serviceType; } }

        public ObjRef ServiceReference { get { return serviceReference; } }
    }
}
