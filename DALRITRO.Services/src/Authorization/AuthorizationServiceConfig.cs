/*
 * Configures the authorization service by naming its wrapper, facade and implementation classes.
 * It also supplies one default setting.
 */
using System;
using DALDAREL.Core.Base.ServiceApi;

namespace DALRITRO.Services.Authorization
{
    [Serializable]
    public class AuthorizationServiceConfig : ServiceConfig
    {
        private const String KeyAddedString = "Added_String";

        public AuthorizationServiceConfig()
        {
            ServiceClass = typeof(AuthorizationServiceWrapper).FullName;
            ServiceName = typeof(AuthorizationService).FullName;
            ImplementationClass = typeof(AuthorizationServiceImp).FullName;
        }

        /// <summary>
        /// Only "Added_String" has a local default; any other key falls back to the base config.
        /// </summary>
        protected override object GetDefaultValue(string key)
        {
            switch (key)
            {
                case KeyAddedString:
                    return "... from service 1";
            }
            return base.GetDefaultValue(key);
        }
    }
}
