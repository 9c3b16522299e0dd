/*
 * Checks credentials against stored User records and, on success, opens a session. The password
 * overload first loads the user by name to read its salt, hashes the supplied password with that
 * salt, and then queries again on name plus hash. The other overload queries on a single property.
 * Both hand their query to Authenticate, which demands exactly one active match, records that user
 * as current in the user context and the environment, and returns a new session id from
 * SessionService.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.Activation;
using DALRITRO.Core.Domain;

namespace DALRITRO.Services.Authentication
{
	[ServiceTypeAttribute("SC.Services.Authentication.AuthenticationService")]
	[ServiceImpConfigAttribute("SC.Services.Authentication.AuthenticationServiceConfig")]
	public class AuthenticationServiceImp : AbstractServiceImp, IAuthenticationService
    {
        #region Implementation of IAuthenticationService

		// implement the IAuthenticationService interface here
		public string AuthenticateUser(string userName, string password)
		{
            // AuthenticationServiceExceptions keep their type, while anything else, such as a
            // data-access error, is wrapped as GeneralError with the original as inner exception.
            try
			{
				//boundle query
                QueryDefinition query = new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, userName));

				//get userCoredata list (must be just one)
				List<User> users = BOUtility.Instance.GetObjects<User, Core.Data.User>(new ActivationFilter(), query);

				// Zero matches reports WrongUserPassword rather than an unknown-user error, so
				// callers cannot tell a missing name from a wrong password.
				if(users.Count == 0) //check weather we have non or multiple users
                        throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.WrongUserPassword);
				if(users.Count > 1)
						throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.MoreThanOneUserFound);

				//get hash of password + compute salted password hash
				byte[] salt = users[0].PasswordSalt;
				// The salt belongs to the user found above, and the second query matches only if
				// the stored hash equals this one.
				byte[] hash = DALDAREL.Core.Base.Security.EncryptionProvider.GenerateHash(password, salt);
				
				//bundle query
                QueryDefinition newQuery = new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, userName)).Add(new PropertyExpression("PasswordHash", QueryOperatorEnum.Equal, hash));

			    return Authenticate(newQuery);
			}
			catch (AuthenticationServiceException ase)
			{
				//rethrow custom exceptions
				throw ase;
			}
			catch (Exception Ex)
			{
				//return general exception
				throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.GeneralError, Ex);
			}
		}

        public string AuthenticateUser(string userNameOrTagId, bool isTagId)
        {
            try
            {
                // With isTagId true the value is compared to the user's Id, otherwise to Username;
                // no password is checked on either path.
                string strPropertyTarget = isTagId ? "Id" : "Username";
                //bundle query
                QueryDefinition query = new QueryDefinition().Add(new PropertyExpression(strPropertyTarget, QueryOperatorEnum.Equal, userNameOrTagId));

                return Authenticate(query);
            }
            catch (AuthenticationServiceException ase)
            {
                //rethrow custom exceptions
                throw ase;
            }
            catch (Exception Ex)
            {
                //return general exception
                throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.GeneralError, Ex);
            }
        }

        private string Authenticate(QueryDefinition query)
        {
            new NHibernateService();
            List<User> users = BOUtility.Instance.GetObjects<User, Core.Data.User>(new ActivationFilter(), query);

            // More than one match is tested before zero, and an inactive user is rejected only
            // after exactly one was found.
            if(users.Count > 1) //check weather we have multiple users
                throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.MoreThanOneUserFound);
            else if(users.Count == 0) //check weather we have no valid users found
                throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.WrongUserPassword);
            if (users[0].IsInactive)
                throw new AuthenticationServiceException(AuthenticationServiceException.ExceptionType.NotActivated);

            string userName = users[0].Username;

            // The user becomes current in both the service user context and the environment before
            // the session is created.
            DALDAREL.Core.Base.ServiceApi.UserContext.SetUserOfCurrentContext(userName);
            DALDAREL.Core.Base.Environment.DALDARELEnvironment.Environment.CurrentUser = userName;

            // The new session id is stored as the environment's current session and also returned
            // to the caller.
            return DALDAREL.Core.Base.Environment.DALDARELEnvironment.Environment.CurrentSessionId = SessionService.SessionService.AddSession(userName);
        }

        #endregion
	}
}
