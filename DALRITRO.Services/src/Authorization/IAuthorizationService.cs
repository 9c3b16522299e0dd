/*
 * Declares the authorization operations: permission checks for the current user, lookup of the
 * context user and group membership, and reading or creating right object types, right objects and
 * access rights.
 */
using System.Collections.Generic;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Services.Authorization.ViewObjects;

namespace DALRITRO.Services.Authorization
{
    public interface IAuthorizationService
    {
        /// <summary>
        /// A null project id limits the check to group rights.
        /// </summary>
        bool HasRight(string rightObjectKey, string assignedProjectObjectId = null);
        User GetUser_OF_UserContext();
        Dictionary<string, RightObjectType> GetSystemRightObjectTypes();
        List<VO_CreateReport> CreateRightObjects(List<VO_RightObject> toCreateRightObjects);
        List<VO_RightObject> GetGrandedAccessRights(List<VO_RightObject> rightObjects, Right right);
        List<AccessRight> GetAccessRights();
        void Reset();
        bool IsAdministrator(User user);
        bool IsVisitor(User user);
        bool IsGuest(User user);
    }
}
