/*
 * Implements IAuthorizationService for an admin context, where HasRight answers true for every
 * right key and project. Any permission check routed through this implementation therefore passes.
 * The other interface members provide no usable behavior in this class. Two members are
 * implemented explicitly, so they are reached only through an IAuthorizationService reference.
 * These are the system right object types and the access rights returned as a list of AccessRight.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using DALDAREL.Core.Base.ServiceApi;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Services.Authorization;
using DALRITRO.Services.Authorization.ViewObjects;

namespace Report_Viewer.AuthorizationService
{
    internal class AdminAuthorizationServiceImp : AbstractServiceImp, IAuthorizationService
    {
        /// <summary>
        /// Both arguments are ignored, including a null or omitted project id.
        /// </summary>
        public bool HasRight(string rightObjectKey, string assignedProjectObjectId = null)
        {
            return true;
        }

        public User GetUser_OF_UserContext()
        {
            throw new NotImplementedException();
        }

        public List<VO_CreateReport> CreateRightObjects(List<VO_RightObject> toCreateRightObjects)
        {
            throw new NotImplementedException();
        }

        public List GetAccessRights()
        {
            throw new NotImplementedException();
        }

        public void Reset()
        {
            throw new NotImplementedException();
        }

        public bool IsAdministrator(User user)
        {
            throw new NotImplementedException();
        }

        public bool IsVisitor(User user)
        {
            throw new NotImplementedException();
        }

        public bool IsGuest(User user)
        {
            throw new NotImplementedException();
        }

        public List<VO_RightObject> GetGrandedAccessRights(List<VO_RightObject> rightObjects, Right right)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This is an explicit implementation, so a call through the class type itself does not
        /// resolve to it.
        /// </summary>
        Dictionary<string, RightObjectType> IAuthorizationService.GetSystemRightObjectTypes()
        {
            throw new NotImplementedException();
        }

        List<AccessRight> IAuthorizationService.GetAccessRights()
        {
            throw new NotImplementedException();
        }
    }
}
