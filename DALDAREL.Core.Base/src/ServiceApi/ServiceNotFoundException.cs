/*
 * Exception raised when a service lookup fails, carrying the service identification as its single
 * property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.ServiceApi
{
    [Serializable]
    public class ServiceNotFoundException : ServiceApiException
    {

        public ServiceNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public enum ExceptionType {
            [EnumValueDescription("Service not found: [$[serviceId]].", "serviceId")]
            General,
            [EnumValueDescription("Service $[serviceId] could not be found.", "serviceId")]
            ServiceNotFound
        }

        public ServiceNotFoundException(ServiceIdentification serviceId)
            : this(serviceId, null)
        {
        }

        /// <summary>
        /// Passes the ServiceNotFound name as the id, then sets the inherited properties so
        /// $[serviceId] resolves to serviceId.ToString(); serviceId must not be null, since
        /// ToString is called on it.
        /// </summary>
        public ServiceNotFoundException(ServiceIdentification serviceId, Exception inner) : base(ExceptionType.ServiceNotFound.ToString(), null, inner) {
            this.properties = new Dictionary<string, string> { { "serviceId", serviceId.ToString() } };
            
        }
    }
}
