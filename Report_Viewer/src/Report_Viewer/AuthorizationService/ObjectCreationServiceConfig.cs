/*
 * Configures the object creation service. It names, by full type name, the wrapper class, the
 * service and its implementation class, which the service framework is to use.
 */
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.ObjectCreation;

namespace Report_Viewer.AuthorizationService
{
    public class ObjectCreationServiceConfig : ServiceConfig
    {
        public ObjectCreationServiceConfig()
        {
            ServiceClass = typeof(ObjectCreationServiceWrapper).FullName;
            ServiceName = typeof(ObjectCreationService).FullName;
            ImplementationClass = typeof(ObjectCreationServiceImp).FullName;
        }
    }
}
