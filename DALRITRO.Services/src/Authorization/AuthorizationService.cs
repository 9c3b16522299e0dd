/*
 * Client facade for the authorization service: each public call is forwarded to the service behind
 * a ServiceIdentification. HasRight calls the AuthorizationServiceWrapper instance directly. Every
 * other member goes through ExecuteMethod, passing the target method's name as a string plus one
 * Argument per parameter that carries the parameter's declared type. The untyped result is cast
 * back to the method's return type, so the name strings and argument types must stay in step with
 * the implementing class.
 */
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Services.Authorization.ViewObjects;

namespace DALRITRO.Services.Authorization
{
    public class AuthorizationService : AbstractServiceFacade,
        IAuthorizationService
    {
        /// <summary>
        /// The parameterless constructor identifies the service by the wrapper's full type name,
        /// with a null second part. The other constructor lets the caller supply the
        /// identification.
        /// </summary>
        public AuthorizationService() : base(new ServiceIdentification(typeof(AuthorizationServiceWrapper).FullName, null)) { }

        public AuthorizationService(ServiceIdentification serviceID) : base(serviceID) { }

        public bool HasRight(string rightObjectKey, string assignedProjectObjectId)
        {
            // Bypasses ExecuteMethod. If GetWrapper returns any other type, this cast throws
            // InvalidCastException.
            return ((AuthorizationServiceWrapper)GetWrapper()).HasRight(rightObjectKey, assignedProjectObjectId);
        }

        public User GetUser_OF_UserContext()
        {
            return (User)ExecuteMethod("GetUser_OF_UserContext");
        }

        public Dictionary<string, RightObjectType> GetSystemRightObjectTypes()
        {
            return (Dictionary<string, RightObjectType>)ExecuteMethod("GetSystemRightObjectTypes");
        }

        public List<VO_CreateReport> CreateRightObjects(List<VO_RightObject> toCreateRightObjects)
        {
            return (List<VO_CreateReport>)ExecuteMethod("CreateRightObjects", new DALDAREL.Core.Base.ServiceApi.Facade.Argument(typeof(List<VO_RightObject>), toCreateRightObjects));
        }

        public List<VO_RightObject> GetGrandedAccessRights(List<VO_RightObject> rightObjects, Right right)
        {
            return (List<VO_RightObject>)ExecuteMethod("GetGrandedAccessRights", new DALDAREL.Core.Base.ServiceApi.Facade.Argument(typeof(List<VO_RightObject>), rightObjects), new DALDAREL.Core.Base.ServiceApi.Facade.Argument(typeof(Right), right));
        }

        public List<AccessRight> GetAccessRights()
        {
            return (List<AccessRight>)ExecuteMethod("GetAccessRights");
        }

        public void Reset()
        {
            ExecuteMethod("Reset");
        }
        public bool IsAdministrator(User user)
        {
            // The result is unboxed to bool, so a null return from ExecuteMethod throws instead of
            // reading as false.
            return (bool)ExecuteMethod("IsAdministrator", new DALDAREL.Core.Base.ServiceApi.Facade.Argument(typeof(User), user));
        }

        public bool IsVisitor(User user)
        {
            return (bool)ExecuteMethod("IsVisitor", new DALDAREL.Core.Base.ServiceApi.Facade.Argument(typeof(User), user));
        }

        public bool IsGuest(User user)
        {
            return (bool)ExecuteMethod("IsGuest", new DALDAREL.Core.Base.ServiceApi.Facade.Argument(typeof(User), user));
        }
    }
}
