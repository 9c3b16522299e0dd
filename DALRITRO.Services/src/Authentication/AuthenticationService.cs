/*
 * Client-side entry point for authentication: each overload packs its parameters as typed Argument
 * objects and passes them, with the method name, to the inherited ExecuteMethod, then casts the
 * returned object to the session id string.
 */
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

namespace DALRITRO.Services.Authentication
{
	public class AuthenticationService : AbstractServiceFacade, IAuthenticationService
	{
		/// <summary>
		/// Identifies the service by the wrapper's full type name, with null as the second part.
		/// </summary>
		public AuthenticationService(): base(new ServiceIdentification(typeof(AuthenticationServiceWrapper).FullName, null))
		{
		}

		public AuthenticationService(ServiceIdentification serviceID): base(serviceID)
		{
		}

		public string AuthenticateUser(string userName, string password)
		{
			return (string)ExecuteMethod("AuthenticateUser",
							new Argument(typeof(string), userName),
							new Argument(typeof(string), password));
		}

        public string AuthenticateUser(string userNameOrTagId, bool isTagId)
        {
            return (string)ExecuteMethod("AuthenticateUser",
                            new Argument(typeof(string), userNameOrTagId),
                            new Argument(typeof(bool), isTagId));
        }
    }
}
