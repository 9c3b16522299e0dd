/*
 * Answers authorization questions and keeps the stored catalog of right objects, their types and
 * access rights. HasRight checks a list of managed right keys, the current user and admin flag,
 * and per-user and per-user-and-project caches of granted keys. Each is filled on first need under
 * one lock object and kept until Reset. The other members query through BOUtility with an
 * ActivationFilter and a QueryDefinition. When the store is empty they seed default types inside a
 * local transaction, and CreateRightObjects reconciles a batch of incoming right objects against
 * the stored ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Core.Base;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.TransactionContext;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Interfaces;
using DALRITRO.Services.Authorization.ViewObjects;
using UserGroupTypeEnum = DALRITRO.Core.Data.UserGroupTypeEnum;

namespace DALRITRO.Services.Authorization
{
    [ServiceType("SC.Services.Authorization.AuthorizationService")]
    [ServiceImpConfig("SC.Services.Authorization.AuthorizationServiceConfig")]
    public class AuthorizationServiceClientImp : AbstractServiceImp, IAuthorizationService
    {
        #region Commandos und Properties
        /// <summary>
        /// Static, so the user resolved by any instance is kept until Reset.
        /// </summary>
        private static UserDTO _currentUser;
        /// <summary>
        /// Set right after _currentUser in HasRight and cleared with it in Reset.
        /// </summary>
        private static bool _isAdmin;
        private static readonly string USER_PROJECT_SEPARATOR = "||";

        /// <summary>
        /// Keys of right objects the rights system manages; null means not loaded yet. HasRight
        /// grants any key outside this list without further checks.
        /// </summary>
        private List<string> _activeRightObjectKeys;
        /// <summary>
        /// User id mapped to the system keys granted through that user's groups.
        /// </summary>
        private Dictionary<string, List<string>> _ownedGroupRights;
        /// <summary>
        /// User-and-project key, built by GetUserProjectKey, mapped to the keys granted through
        /// roles in that project.
        /// </summary>
        private Dictionary<string, List<string>> _ownedRoleRights;
        /// <summary>
        /// Monitor locks are reentrant, so the loaders can lock again while HasRight already holds
        /// this lock.
        /// </summary>
        private readonly object _lockObject = new object();

        #endregion


        #region Overrides of AbstractServiceImp

        public override void OnInitialize(ServiceConfig config)
        {
            try
            {
                // No Initializations Required
            }
            catch (Exception ex)
            {
                throw new InitializingException(InitializingException.ExceptionType.GeneralError, ex);
            }
        }

        #endregion

        #region Implementation of IAuthorizationService
        /// <summary>
        /// Checks run in a fixed order and stop at the first answer: unmanaged key, administrator,
        /// group rights, then role rights, the last only when a project id is given. Example:
        /// managed keys {"A","B"} and a non-admin user "u1" whose groups grant "A". HasRight("C")
        /// is true and HasRight("A") is true. HasRight("B") is false, and HasRight("B","p7") is
        /// decided by the role rights cached under "u1||p7".
        /// </summary>
        public bool HasRight(String rightObjectKey, String assignedProjectObjectId = null)
        {         
            // This runs before HasRight's lock is taken; the property takes the lock on its own
            // while loading.
            if (!ActiveRightObjectKeys.Contains(rightObjectKey)) return true;

            lock (_lockObject)
            {
                // User and admin flag are fetched once and then reused until Reset.
                if (_currentUser == null)
                {
                    // The admin flag comes from the query service's parameterless IsAdministrator,
                    // not from this class's IsAdministrator(User).
                    var queryService = IocEnvironment.Container.Resolve<IRightsQueryService>();
                    _currentUser = queryService.GetUser_OF_UserContext();
                    _isAdmin = queryService.IsAdministrator();
                }
                var user = _currentUser;
                if (_isAdmin) return true;


                if (!OwnedGroupRights.ContainsKey(user.Id))
                    LoadUserGroupRights(user.Id);

                if (OwnedGroupRights[user.Id].Contains(rightObjectKey)) return true;

                // Without a project there are no role rights to consult, so a key missing from the
                // group rights is denied.
                if (string.IsNullOrEmpty(assignedProjectObjectId)) return false;

                var key = GetUserProjectKey(user.Id, assignedProjectObjectId);
                // Cached per user and project, so each new project costs one query.
                if (!OwnedRoleRights.ContainsKey(key))
                    LoadUserRoleRights(user.Id, assignedProjectObjectId);

                return OwnedRoleRights[key].Contains(rightObjectKey);
                
            }
        }

        /// <summary>
        /// Fetched once from GetRightsSystemKeys and reused until Reset sets the field back to
        /// null.
        /// </summary>
        private List<string> ActiveRightObjectKeys
        {
            get
            {
                lock (_lockObject)
                {
                    if (_activeRightObjectKeys != null) return _activeRightObjectKeys;
                    
                    var queryService = IocEnvironment.Container.Resolve<IRightsQueryService>();
                    _activeRightObjectKeys = queryService.GetRightsSystemKeys();
                }
                return _activeRightObjectKeys;
            }
        }

        private Dictionary<string, List<string>> OwnedGroupRights
        {
            get { return _ownedGroupRights ?? (_ownedGroupRights = new Dictionary<string, List<string>>()); }
        }

        private Dictionary<string, List<string>> OwnedRoleRights
        {
            get { return _ownedRoleRights ?? (_ownedRoleRights = new Dictionary<string, List<string>>()); }
        }

        private void LoadUserGroupRights(string currentUserId)
        {
            lock (_lockObject)
            {

                // The entry exists before the query runs, so a user with no group rights is cached
                // as an empty list and not queried again.
                OwnedGroupRights[currentUserId] = new List<string>();
                var queryService = IocEnvironment.Container.Resolve<IRightsQueryService>();
                // The query service reads the user from its own context; currentUserId only names
                // the cache entry.
                var users_Rights = queryService.GetRightsOfCurrentUser();
                foreach (var rightCacheDto in users_Rights)
                {
                    OwnedGroupRights[currentUserId].Add(rightCacheDto.SystemKey);
                }
            }
        }

        private void LoadUserRoleRights(string currentUserId, string assignedProjectId)
        {
            lock (_lockObject)
            {
                var key = GetUserProjectKey(currentUserId, assignedProjectId);
                OwnedRoleRights[key] = new List<string>();
                var queryService = IocEnvironment.Container.Resolve<IRightsQueryService>();
                // Only the project id is passed; the user again comes from the query service's
                // context.
                var users_Rights = queryService.GetUserRoleRights(assignedProjectId);
                foreach (var rightCacheDto in users_Rights)
                {
                    OwnedRoleRights[key].Add(rightCacheDto.SystemKey);
                }
            }
        }

        /// <summary>
        /// Resolves the user name from the current user context to exactly one User. More than one
        /// match throws MoreThanOneUserFound and none throws UserNotFound. Results are cached by
        /// user name, and Reset does not clear that cache.
        /// </summary>
        public User GetUser_OF_UserContext()
        {
            try
            {
                String userId = DALDAREL.Core.Base.ServiceApi.UserContext.GetUserOfCurrentContext();

                lock (_lockObject)
                {
                    if (_dictUserNameUser.ContainsKey(userId)) return _dictUserNameUser[userId];
                }


                QueryDefinition q = new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, userId));
                IList<User> list = DALDAREL.NH.Base.BOUtility.Instance.GetObjects<User, DALRITRO.Core.Data.User>(new ActivationFilter(), q);

                if (list.Count > 1) throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.MoreThanOneUserFound);
                if (list.Count == 0) throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.UserNotFound);
                var user = list[0];

                lock (_lockObject)
                {
                    _dictUserNameUser[userId] = user;
                }

                return user;
            }
            catch (AuthorizationServiceException)
            {
                // AuthorizationServiceException passes through unchanged; any other exception is
                // wrapped as GeneralError.
                throw;
            }
            catch (Exception ex)
            {
                throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.GeneralError, ex);
            }
        }

        public Dictionary<string, RightObjectType> GetSystemRightObjectTypes()
        {
            // An empty store is seeded with the defaults once and then read again. If two types
            // share a name, the later one in query order wins.
            Dictionary<string, RightObjectType> dictRightObjectTypes = BuildRightObjectTypes_ViewData();
            if (dictRightObjectTypes.Count == 0)
            {
                CreateDefaultTypes();
                dictRightObjectTypes = BuildRightObjectTypes_ViewData();
            }
            return dictRightObjectTypes;
        }

        private Dictionary<string, RightObjectType> BuildRightObjectTypes_ViewData()
        {
            Dictionary<string, RightObjectType> dictRightObjectTypes = new Dictionary<string, RightObjectType>();
            ActivationFilter activationFilter = new ActivationFilter().Add("AccessRights", new ActivationFilter());
            IList<RightObjectType> types = BOUtility.Instance.GetObjects<RightObjectType, DALRITRO.Core.Rights.Data.RightObjectType>(activationFilter);

            foreach (var rightObjectType in types)
                dictRightObjectTypes[rightObjectType.Name] = rightObjectType;

            return dictRightObjectTypes;
        }

        /// <summary>
        /// Builds view, modify and execute access rights and four types that share them. CONTROL
        /// gets view, EDITOR view and modify, BUTTON view and execute, and USECASE execute only.
        /// Work that throws is rolled back and the exception rethrown.
        /// </summary>
        private void CreateDefaultTypes()
        {
            LocalTransactionContext.Instance.CreateTransaction(true);
            try
            {
                var read = new AccessRight { SystemKey = AccessRightEnum.VIEW };
                var write = new AccessRight { SystemKey = AccessRightEnum.MODIFY };
                var execute = new AccessRight { SystemKey = AccessRightEnum.EXECUTE };

                var t1 = new RightObjectType { Name = "CONTROL" };
                t1.AccessRights.Add(read);

                var t2 = new RightObjectType { Name = "EDITOR" };
                t2.AccessRights.Add(read);
                t2.AccessRights.Add(write);

                var t3 = new RightObjectType { Name = "BUTTON" };
                t3.AccessRights.Add(read);
                t3.AccessRights.Add(execute);

                var t4 = new RightObjectType { Name = "USECASE" };
                t4.AccessRights.Add(execute);

                LocalTransactionContext.Instance.Commit();
            }
            catch (Exception)
            {
                LocalTransactionContext.Instance.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Compares incoming right objects with stored ones by key inside one transaction. An
        /// unknown type name aborts the batch, and a stored key gets its type and name updated
        /// where they differ. A new key is created once.
        /// </summary>
        public List<VO_CreateReport> CreateRightObjects(List<VO_RightObject> toCreateRightObjects)
        {
            List<VO_CreateReport> createReports = new List<VO_CreateReport>();
            // Read before this method's transaction opens; on an empty store this call runs
            // CreateDefaultTypes with its own transaction.
            Dictionary<String, RightObjectType> rightObjectTypes = GetSystemRightObjectTypes();
            LocalTransactionContext.Instance.CreateTransaction(true);
            try
            {
                ActivationFilter activationFilter = new ActivationFilter();
                activationFilter.Add("RightObjectType", new ActivationFilter());
                List<RightObject> rightObjectsFromDb = BOUtility.Instance.GetObjects<RightObject, DALRITRO.Core.Rights.Data.RightObject>(activationFilter);
                // ToDictionary throws ArgumentException if two stored objects share a SystemKey,
                // which rolls back the batch.
                Dictionary<String, RightObject> dbRightObjectsByKey = rightObjectsFromDb.ToDictionary(x => x.SystemKey);

                // A key repeated in the input is created only once; later repeats add no report.
                Dictionary<String, RightObject> createdRightObject = new Dictionary<string, RightObject>();


                foreach (var rightObject in toCreateRightObjects)
                {

                    if (!rightObjectTypes.ContainsKey(rightObject.RightObjectType))
                        throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.RightObjectTypeDoesNotExist, new Dictionary<string, string> { { "name", rightObject.RightObjectType } });

                    RightObjectType right_type = rightObjectTypes[rightObject.RightObjectType];
                    if (dbRightObjectsByKey.ContainsKey(rightObject.Key))
                    {
                        // Only real differences produce a report. Example: stored name "Open" and
                        // incoming "Open file" give "Updated: Name Changed from Open to Open
                        // file;".
                        bool save = false;
                        var updateReportmessage = "";
                        RightObject dbRightObject = dbRightObjectsByKey[rightObject.Key];
                        // Compared by id against the loaded type object.
                        if (!Equals(dbRightObject.RightObjectType, right_type))
                        {
                            updateReportmessage += " RightObjectType Changed from " + dbRightObject.RightObjectType + " to " + rightObject.RightObjectType + ";";
                            dbRightObject.RightObjectType = right_type;
                            save = true;
                        }
                        if (dbRightObject.Name != rightObject.Name)
                        {
                            updateReportmessage += " Name Changed from " + dbRightObject.Name + " to " + rightObject.Name + ";";
                            dbRightObject.Name = rightObject.Name;
                            save = true;
                        }
                        if (save)
                            createReports.Add(new VO_CreateReport(rightObject.Key, "Updated:" + updateReportmessage));
                    }
                    else if (!createdRightObject.ContainsKey(rightObject.Key))
                    {
                        var new_RightObject = new RightObject { Name = rightObject.Name, SystemKey = rightObject.Key, RightObjectType = right_type };
                        createReports.Add(new VO_CreateReport(rightObject.Key, " Created"));
                        createdRightObject.Add(new_RightObject.SystemKey, new_RightObject);
                    }

                }
                createReports.Add(new VO_CreateReport("Creation Successfully Done", ""));

                LocalTransactionContext.Instance.Commit();
            }
            catch (Exception ex)
            {
                // Any failure, including an unknown type, rolls back the whole batch and is
                // rethrown.
                LocalTransactionContext.Instance.Rollback();
                createReports.Add(new VO_CreateReport(ex.Message, ""));
                throw;
            }
            return createReports;
        }

        /// <summary>
        /// With no right, the input list comes back untouched and without active state. Otherwise
        /// each object is first matched to its stored RightObject. It then gets the granted access
        /// rights stored for this right and its key, with one query per object.
        /// </summary>
        public List<VO_RightObject> GetGrandedAccessRights(List<VO_RightObject> rightObjects, Right right)
        {

            if (right == null) return rightObjects;
            rightObjects = GetActiveSate(rightObjects);
            foreach (VO_RightObject o in rightObjects)
            {
                QueryDefinition q = new QueryDefinition().Add
                    (new AssociationExpression("Right", "R").Add(new PropertyExpression("R.Id", QueryOperatorEnum.Equal, right.Id))).Add
                    (new AssociationExpression("RightObject", "RO").Add(new PropertyExpression("RO.SystemKey", QueryOperatorEnum.Equal, o.Key)));
                ActivationFilter activationFilter = new ActivationFilter().Add("AccessRight", new ActivationFilter());
                o.GrandedAccessRights = BOUtility.Instance.GetObjects<GrandedAccessRight, DALRITRO.Core.Rights.Data.GrandedAccessRight>(activationFilter,q);

            }
            return rightObjects;
        }

        /// <summary>
        /// Runs one query per object by key. The stored RightObject and its Active flag are copied
        /// only when exactly one match exists; otherwise the object keeps its previous values. The
        /// same list instance is modified and returned.
        /// </summary>
        public List<VO_RightObject> GetActiveSate(List<VO_RightObject> rightObjects)
        {
            foreach (VO_RightObject o in rightObjects)
            {
                QueryDefinition q = new QueryDefinition().Add(new PropertyExpression("SystemKey", QueryOperatorEnum.Equal, o.Key));
                List<RightObject> RObject = BOUtility.Instance.GetObjects<RightObject, DALRITRO.Core.Rights.Data.RightObject>(new ActivationFilter(),q);
                if (RObject.Count != 1) continue;
                o.RightObject = RObject[0];
                o.Active = RObject[0].Active;

            }
            return rightObjects;
        }

        /// <summary>
        /// On an empty store the defaults are created before the list is read a second time.
        /// </summary>
        public List<AccessRight> GetAccessRights()
        {

            List<AccessRight> accessRights = BOUtility.Instance.GetObjects<AccessRight, DALRITRO.Core.Rights.Data.AccessRight>(new ActivationFilter());
            if (accessRights.Count == 0)
                CreateDefaultTypes();
               

            return BOUtility.Instance.GetObjects<AccessRight, DALRITRO.Core.Rights.Data.AccessRight>(new ActivationFilter());

        }

        /// <summary>
        /// The next HasRight reloads user, admin flag, managed keys and rights. The user-name cache
        /// and the administrator groups are kept.
        /// </summary>
        public void Reset()
        {
            lock (_lockObject)
            {
                _ownedGroupRights = null;
                _ownedRoleRights = null;
                _activeRightObjectKeys = null;
                _currentUser = null;
                _isAdmin = false;
            }
        }

        /// <summary>
        /// Example: "u1" and "p7" give "u1||p7".
        /// </summary>
        private String GetUserProjectKey(String userId, String projectId)
        {
            return userId + USER_PROJECT_SEPARATOR + projectId;
        }

        private List<UserGroup> _administratorGroups;
        private readonly Dictionary<string, User> _dictUserNameUser = new Dictionary<string, User>();

        /// <summary>
        /// Administrator groups, with their users, are loaded on the first call and kept for the
        /// instance's lifetime, even across Reset. The user counts as an administrator if any
        /// group's Users contains it.
        /// </summary>
        public bool IsAdministrator(User user)
        {
            if (_administratorGroups == null)
            {
                var query = new QueryDefinition().
                            Add(new PropertyExpression("Type", QueryOperatorEnum.Equal, UserGroupTypeEnum.Administrator));
                IActivation activationFilter = new ActivationFilter().Add("Users");
                _administratorGroups = BOUtility.Instance.GetObjects<UserGroup, DALRITRO.Core.Rights.Data.UserGroup>(activationFilter, query);
            }
            if (_administratorGroups.Count == 0) return false;

            return _administratorGroups.Any(g => g.Users.Contains(user));
        }

        public bool IsVisitor(User user)
        {
            return IsSpecificUser(user, UserGroupTypeEnum.Visitor);
        }

        public bool IsGuest(User user)
        {
            return IsSpecificUser(user, UserGroupTypeEnum.Guest);
        }

        /// <summary>
        /// Nothing is cached here: each call queries the groups of the given type.
        /// </summary>
        private static bool IsSpecificUser(User user, UserGroupTypeEnum groupType)
        {
            var query = new QueryDefinition().
                        Add(new PropertyExpression("Type", QueryOperatorEnum.Equal, groupType));
            IActivation activationFilter = new ActivationFilter().Add("Users");
            var result = BOUtility.Instance.GetObjects<UserGroup, DALRITRO.Core.Rights.Data.UserGroup>(activationFilter, query);
            if (result.Count == 0) return false;

            return result.Any(g => g.Users.Contains(user));
        }
        #endregion

    }
}
