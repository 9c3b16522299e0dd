/*
 * Configures the authorization service. It names, by full type name, the wrapper class, the
 * service and the admin implementation, AdminAuthorizationServiceImp, which the service framework
 * is to use.
 */
using DALDAREL.Core.Base.ServiceApi;
using DALRITRO.Services.Authorization;

namespace Report_Viewer.AuthorizationService
{
    internal class AdminAuthorizationServiceConfig : ServiceConfig
    {
        public AdminAuthorizationServiceConfig()
        {
            ServiceClass = typeof(AuthorizationServiceWrapper).FullName;
            ServiceName = typeof(DALRITRO.Services.Authorization.AuthorizationService).FullName;
            ImplementationClass = typeof(AdminAuthorizationServiceImp).FullName;
        }
    }
}
