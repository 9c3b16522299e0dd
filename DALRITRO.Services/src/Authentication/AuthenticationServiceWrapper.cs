/*
 * Server-side wrapper that forwards each IAuthenticationService call unchanged to the
 * implementation held in Imp and returns that implementation's session id.
 */
using DALDAREL.Core.Base.ServiceApi;

namespace DALRITRO.Services.Authentication
{
	public class AuthenticationServiceWrapper : AbstractServiceWrapper<IAuthenticationService>, IAuthenticationService
	{
		#region Implementation of IAuthenticationService

		public string AuthenticateUser(string userName, string password)
		{
			return Imp.AuthenticateUser(userName, password); 
		}

        public string AuthenticateUser(string userNameOrTagId, bool isTagId)
        {
            return Imp.AuthenticateUser(userNameOrTagId, isTagId);
        }

		#endregion
	}
}
