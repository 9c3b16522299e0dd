/*
 * Exposes the authorization service by forwarding each IAuthorizationService call unchanged to
 * Imp, provided by AbstractServiceWrapper. It adds no logic, caching or error handling of its own,
 * so results and exceptions come straight from the implementation.
 */
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Services.Authorization.ViewObjects;

namespace DALRITRO.Services.Authorization
{
    public class AuthorizationServiceWrapper : AbstractServiceWrapper<IAuthorizationService>, IAuthorizationService
    {
        /// <summary>
        /// Unlike the interface, this declares no default for assignedProjectObjectId, so callers
        /// using the wrapper type directly must pass it; calls through IAuthorizationService still
        /// get null by default.
        /// </summary>
        public bool HasRight(string rightObjectKey, string assignedProjectObjectId)
        {
            return Imp.HasRight(rightObjectKey, assignedProjectObjectId);
        }

        public User GetUser_OF_UserContext()
        {
            return Imp.GetUser_OF_UserContext();
        }

        public Dictionary<string, RightObjectType> GetSystemRightObjectTypes()
        {
            return Imp.GetSystemRightObjectTypes();
        }

        public List<VO_CreateReport> CreateRightObjects(List<VO_RightObject> toCreateRightObjects)
        {
            return Imp.CreateRightObjects(toCreateRightObjects);
        }

        public List<VO_RightObject> GetGrandedAccessRights(List<VO_RightObject> rightObjects, Right right)
        {
            return Imp.GetGrandedAccessRights(rightObjects, right);
        }

        public List<AccessRight> GetAccessRights()
        {
            return Imp.GetAccessRights();
        }

        public void Reset()
        {
             Imp.Reset();
        }

        public bool IsAdministrator(User user)
        {
            return Imp.IsAdministrator(user);
        }

        public bool IsVisitor(User user)
        {
            return Imp.IsVisitor(user);
        }

        public bool IsGuest(User user)
        {
            return Imp.IsGuest(user);
        }
    }
}
