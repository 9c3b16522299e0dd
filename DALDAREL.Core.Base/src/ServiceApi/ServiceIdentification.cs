/*
 * Immutable identifier for a service by type name, service name or both, with an optional request
 * to force local or remote use; Force stays Default unless the three-argument constructor sets it.
 */
using System;

namespace DALDAREL.Core.Base.ServiceApi
{
	[Serializable]
	public class ServiceIdentification
	{
		public string Type { get; }
		public string ServiceName { get; }
		public string Server { get; }
		public enum ForceLocalRemote { Default, Local, Remote }
		public ForceLocalRemote Force { get; } = ForceLocalRemote.Default;

		public ServiceIdentification(string serviceType, string serviceName, ForceLocalRemote force)
		{
			Type = serviceType;
			ServiceName = serviceName;
			Force = force;
		}

		public ServiceIdentification(string serviceType, string serviceName)
		{
			Type = serviceType;
			ServiceName = serviceName;
		}

		public ServiceIdentification(string serviceName)
		{
			Type = null;
			ServiceName = serviceName;
		}

		public override string ToString()
		{
			// Prefers the service name, then the type name, then the default object text; for
			// example ("IFoo", "") yields "IFoo".
			if(!string.IsNullOrEmpty(ServiceName))
			{
				return ServiceName;
			}
			else
				return Type ?? base.ToString();
		}
	}
}
