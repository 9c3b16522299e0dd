/*
 * Declares the authentication contract: authenticate by user name and password, or by a user name
 * or tag id chosen through isTagId; both overloads return a string.
 */
using DALDAREL.Core.Base;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.TransactionContext;
using DALRITRO.Core.Domain;

namespace DALRITRO.Services.Authentication
{
    public interface IAuthenticationService
    {
        string AuthenticateUser(string userName, string password);
        string AuthenticateUser(string userNameOrTagId, bool isTagId);
    }
}
