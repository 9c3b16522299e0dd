/*
 * Answers permission checks for the current user and keeps the stored catalogue of right objects,
 * right object types and access rights. HasRight is the hot path. It first consults a lazily
 * loaded list of keys under rights control. It then checks per-user group rights and
 * per-user-and-project role rights, each cached in a dictionary filled on first miss through
 * IRightsQueryService. Reset drops these three caches so the next check reloads them. The rights
 * caches and the user cache are read and written under _lockObject. Catalogue methods read and
 * write domain objects through BOUtility, create default types and access rights when the store
 * has none, and wrap writes in a LocalTransactionContext transaction that is committed or rolled
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Core.Base;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Interfaces;
using DALRITRO.Services.Authorization.ViewObjects;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.NhFactory;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.TransactionContext;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace DALRITRO.Services.Authorization
{
    [ServiceType("DALRITRO.Services.Authorization.AuthorizationService")]
    [ServiceImpConfig("DALRITRO.Services.Authorization.AuthorizationServiceConfig")]
    public class AuthorizationServiceImp : AbstractServiceImp, IAuthorizationService
    {
        /// <summary>
        /// Joins a user id and a project id into an OwnedRoleRights key; for example, "42" and "P7"
        /// give "42||P7".
        /// </summary>
        private static readonly string USER_PROJECT_SEPARATOR = "||";
        /// <summary>
        /// Keys of right objects subject to checking; null until ActiveRightObjectKeys is first
        /// read, and null again after Reset.
        /// </summary>
        private List<String> _activeRightObjectKeys;
        /// <summary>
        /// Users cached by user name, filled by GetUser_OF_UserContext; Reset does not clear it, so
        /// a user stays cached once loaded.
        /// </summary>
        private readonly Dictionary<string, User> _dictUserNameUser = new Dictionary<string, User>();
        /// <summary>
        /// Group rights per user id, stored as right system keys.
        /// </summary>
        private Dictionary<String, List<String>> _ownedGroupRights;
        /// <summary>
        /// Role rights per user-project key built by GetUserProjectKey.
        /// </summary>
        private Dictionary<String, List<String>> _ownedRoleRights;
        /// <summary>
        /// Administrator groups with their users, fetched on the first IsAdministrator call and not
        /// cleared by Reset.
        /// </summary>
        private List<UserGroup> _administratorGroups;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Static, so it is shared by all instances; only ActiveRightObjectKeys uses it, and
        /// SetNHibernateFactory can replace it.
        /// </summary>
        private static INHibernateFactory _nHibernateFactory = new NHibernateFactory();

        public override void OnInitialize(ServiceConfig config)
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw new InitializingException(InitializingException.ExceptionType.WrongConfiguration, ex);
            }
        }

        /// <summary>
        /// Keys missing from ActiveRightObjectKeys are not controlled and return true for everyone.
        /// Otherwise an administrator passes, then the user's group rights are checked, and role
        /// rights are consulted only with a non-empty project id. Example: controlled key "X", user
        /// "42" without X in group rights, project "P7": role rights for "42||P7" are loaded once
        /// and the result is whether they contain "X".
        /// </summary>
        public bool HasRight(string rightObjectKey, string assignedProjectObjectId = null)
        {
                if (!ActiveRightObjectKeys.Contains(rightObjectKey))
                {
                    return true;
                }
                else
                {
                    lock (_lockObject)
                    {
                        // The whole lookup runs under _lockObject; LoadUserGroupRights and
                        // LoadUserRoleRights lock the same object again, which Monitor allows on
                        // the same thread.
                        IRightsQueryService service = IocEnvironment.Container.ResolveNhibernateUsingService<IRightsQueryService>(NHibernateFactory.GetNHibernateService());
                        UserDTO CurrentUser = service.GetUser_OF_UserContext();

                        if (service.IsAdministrator()) return true; // Admins have all rights
                        // The first check for a user fills its entry, and later checks hit the
                        // cache until Reset; an entry holding an empty list still counts as
                        // loaded, so a user with no group rights is not queried again.
                        if (!OwnedGroupRights.ContainsKey(CurrentUser.Id)) LoadUserGroupRights(CurrentUser.Id);
                        if (OwnedGroupRights[CurrentUser.Id].Contains(rightObjectKey)) return true;
                        // Without a project there are no role rights to consult, so the missing
                        // group right decides.
                        if (String.IsNullOrEmpty(assignedProjectObjectId)) return false;

                        string UserProjectKey = GetUserProjectKey(CurrentUser.Id, assignedProjectObjectId);

                        if (!OwnedRoleRights.ContainsKey(UserProjectKey)) LoadUserRoleRights(CurrentUser.Id, assignedProjectObjectId);
                        // Same cache rule as group rights, but keyed per user and project.
                        return OwnedRoleRights[UserProjectKey].Contains(rightObjectKey);
                    }
                }
        }

        /// <summary>
        /// Replaces the factory for every instance; keys already cached stay in use until Reset.
        /// </summary>
        internal static void SetNHibernateFactory(INHibernateFactory nHibernateFactory)
        {
            _nHibernateFactory = nHibernateFactory;
        }

        /// <summary>
        /// Loads the keys once under the lock; later reads return the same list without a query
        /// until Reset sets the field to null.
        /// </summary>
        private List<string> ActiveRightObjectKeys
        {
            get
            {
                lock (_lockObject)
                {
                    if (_activeRightObjectKeys != null) return _activeRightObjectKeys;
                    var rightsService = IocEnvironment.Container.ResolveNhibernateUsingService<IRightsQueryService>(_nHibernateFactory.GetService());
                    _activeRightObjectKeys = rightsService.GetRightsSystemKeys();
                }

                return _activeRightObjectKeys;
            }
        }

        private Dictionary<string, List<string>> OwnedGroupRights
        {
            // Creates an empty dictionary on first access, including after Reset has nulled the
            // field.
            get { return _ownedGroupRights ?? (_ownedGroupRights = new Dictionary<string, List<string>>()); }
        }

        private Dictionary<string, List<string>> OwnedRoleRights
        {
            // Creates an empty dictionary on first access, including after Reset has nulled the
            // field.
            get { return _ownedRoleRights ?? (_ownedRoleRights = new Dictionary<string, List<string>>()); }
        }

        /// <summary>
        /// Replaces the user's entry with the system keys returned by GetRightsOfCurrentUser, which
        /// takes no user argument; currentUserId only names the cache entry. The empty list is
        /// stored before the query, so if the query throws, the empty entry remains until Reset.
        /// </summary>
        private void LoadUserGroupRights(string currentUserId)
        {
            lock (_lockObject)
            {
                OwnedGroupRights[currentUserId] = new List<string>();
                IRightsQueryService service = IocEnvironment.Container.ResolveNhibernateUsingService<IRightsQueryService>(NHibernateFactory.GetNHibernateService());
                List<RightCacheDTO> groupRights = service.GetRightsOfCurrentUser();
                foreach (var rightCacheDto in groupRights)
                {
                    OwnedGroupRights[currentUserId].Add(rightCacheDto.SystemKey);
                }
            }
        }

        /// <summary>
        /// Same pattern for role rights: GetUserRoleRights(assignedProjectId) fills the list stored
        /// under the user-project key.
        /// </summary>
        private void LoadUserRoleRights(string currentUserId, string assignedProjectId)
        {
            lock (_lockObject)
            {
                string userProjectKey = GetUserProjectKey(currentUserId, assignedProjectId);

                OwnedRoleRights[userProjectKey] = new List<string>();
                IRightsQueryService service = IocEnvironment.Container.ResolveNhibernateUsingService<IRightsQueryService>(NHibernateFactory.GetNHibernateService());
                List<RightCacheDTO> rightObjs = service.GetUserRoleRights(assignedProjectId);
                foreach (var rightCacheDto in rightObjs)
                {
                    OwnedRoleRights[userProjectKey].Add(rightCacheDto.SystemKey);
                }
            }
        }

        /// <summary>
        /// Gets the user name from UserContext and returns the cached User when present; otherwise
        /// it queries users by Username and requires exactly one match. The query runs outside the
        /// lock, so two threads can query the same name, and the last one to store wins.
        /// </summary>
        public User GetUser_OF_UserContext()
        {
            try
            {
                var userName = UserContext.GetUserOfCurrentContext();
                lock (_lockObject)
                {
                    if (_dictUserNameUser.ContainsKey(userName)) return _dictUserNameUser[userName];
                }
                var queryDef = new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, userName));
                IList<User> result = BOUtility.Instance.GetObjects<User, DALRITRO.Core.Data.User>(new ActivationFilter(), queryDef);
                // More than one match throws MoreThanOneUserFound, and no match throws
                // UserNotFound; both pass through the first catch unchanged.
                if (result.Count > 1) throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.MoreThanOneUserFound);
                if (result.Count == 0) throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.UserNotFound);
                User current = result[0];
                lock (_lockObject)
                {
                    _dictUserNameUser[userName] = current;
                }
                return current;
            }
            catch (AuthorizationServiceException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including one from UserContext or the query, is wrapped as
                // GeneralError with the original as inner exception.
                throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.GeneralError, ex);
            }
        }

        /// <summary>
        /// When the store has no right object types, the defaults are created and the store is read
        /// again. A non-empty store is returned as is, even if some default types are absent.
        /// </summary>
        public Dictionary<string, RightObjectType> GetSystemRightObjectTypes()
        {
            var systemRightObjects = BuildRightObjectTypes_ViewData();
            if (systemRightObjects.Count == 0)
            {
                CreateDefaultTypes();
                systemRightObjects = BuildRightObjectTypes_ViewData();
            }

            return systemRightObjects;
        }

        /// <summary>
        /// Loads all types with AccessRights eagerly and keys them by Name; if two types share a
        /// name, the later one overwrites the earlier.
        /// </summary>
        private Dictionary<string, RightObjectType> BuildRightObjectTypes_ViewData()
        {
            Dictionary<string, RightObjectType> rightObjectTypeNames = new Dictionary<string, RightObjectType>();
            IActivation actFilter = new ActivationFilter().Add("AccessRights", new ActivationFilter());
            var rightObjectTypes = BOUtility.Instance.GetObjects<RightObjectType, DALRITRO.Core.Rights.Data.RightObjectType>(actFilter);

            foreach (var rightObjectType in rightObjectTypes) rightObjectTypeNames[rightObjectType.Name] = rightObjectType;
            return rightObjectTypeNames;
        }

        /// <summary>
        /// Builds four types: CONTROL gets VIEW; EDITOR gets VIEW and MODIFY; BUTTON gets VIEW and
        /// EXECUTE; USECASE gets EXECUTE. Any exception rolls back the transaction and is rethrown.
        /// </summary>
        private void CreateDefaultTypes()
        {
            LocalTransactionContext.Instance.CreateTransaction(true);
            try
            {
                // The three access right objects are reused across the types, so every type refers
                // to the same instances.
                AccessRight controlAccessRight = new AccessRight { SystemKey = AccessRightEnum.VIEW };
                AccessRight EditorAccessRight = new AccessRight { SystemKey = AccessRightEnum.MODIFY };
                AccessRight UsecaseAccessRight = new AccessRight { SystemKey = AccessRightEnum.EXECUTE };

                RightObjectType rtype = new RightObjectType { Name = "CONTROL" };
                rtype.AccessRights.Add(controlAccessRight);

                rtype = new RightObjectType
                            {
                                Name = "EDITOR"
                            };
                rtype.AccessRights.Add(controlAccessRight);
                rtype.AccessRights.Add(EditorAccessRight);

                rtype = new RightObjectType
                {
                    Name = "BUTTON"
                };
                rtype.AccessRights.Add(controlAccessRight);
                rtype.AccessRights.Add(UsecaseAccessRight);

                rtype = new RightObjectType
                {
                    Name = "USECASE"
                };
                rtype.AccessRights.Add(UsecaseAccessRight);

                LocalTransactionContext.Instance.Commit();
            }
            catch (Exception)
            {
                LocalTransactionContext.Instance.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Matches the given right objects to stored ones by SystemKey in one transaction and
        /// returns one report per change, plus a final summary. Types are fetched before this
        /// transaction opens, so default types may first be created in a transaction of their own.
        /// </summary>
        public List<VO_CreateReport> CreateRightObjects(List<VO_RightObject> toCreateRightObjects)
        {
            List<VO_CreateReport> reports = new List<VO_CreateReport>();
            Dictionary<string, RightObjectType> typesDict = GetSystemRightObjectTypes();
            LocalTransactionContext.Instance.CreateTransaction(true);
            try
            {
                ActivationFilter actFilter = new ActivationFilter();
                actFilter.Add("RightObjectType", new ActivationFilter());
                var storedRightObjects = BOUtility.Instance.GetObjects<RightObject, DALRITRO.Core.Rights.Data.RightObject>(actFilter);
                // ToDictionary throws if two stored right objects share a SystemKey, and that
                // rolls back the whole call.
                var conceptDomainObjectDictionary = storedRightObjects.ToDictionary(x => x.SystemKey);

                Dictionary<string, RightObject> newCdo = new Dictionary<string, RightObject>();

                foreach (var rightObject in toCreateRightObjects)
                {
                    // An unknown type name aborts the whole batch with RightObjectTypeDoesNotExist
                    // carrying the name, rolling back changes made for earlier items.
                    if (!typesDict.ContainsKey(rightObject.RightObjectType))
                        throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.RightObjectTypeDoesNotExist,
                                                                new Dictionary<string, string>
                                                                    {
                                                                        {
                                                                            "name",
                                                                            rightObject.RightObjectType
                                                                            }
                                                                    });
                    RightObjectType type = typesDict[rightObject.RightObjectType];
                    // Existing objects are changed in place when type or name differ, and a report
                    // is added only if something changed. Example: stored key "A" named "Old" with
                    // the same type and input name "New" gives report key "A" with message
                    // "Updated: Name Changed from Old to New;".
                    if (conceptDomainObjectDictionary.ContainsKey(rightObject.Key))
                    {
                        bool updated = false;
                        string updateLog = "";
                        RightObject conceptDomainObject = conceptDomainObjectDictionary[rightObject.Key];
                        if (!Equals(conceptDomainObject.RightObjectType, type))
                        {
                            updateLog += " RightObjectType Changed from " + conceptDomainObject.RightObjectType + " to " + rightObject.RightObjectType + ";";
                            conceptDomainObject.RightObjectType = type;
                            updated = true;
                        }

                        if (conceptDomainObject.Name != rightObject.Name)
                        {
                            updateLog += " Name Changed from " + conceptDomainObject.Name + " to " + rightObject.Name + ";";
                            conceptDomainObject.Name = rightObject.Name;
                            updated = true;
                        }
                        if (updated) reports.Add(new VO_CreateReport(rightObject.Key, "Updated:" + updateLog));
                    }
                    else
                    {
                        // A key repeated in the input is taken once; the first occurrence wins,
                        // and later duplicates produce no report.
                        if (!newCdo.ContainsKey(rightObject.Key))
                        {
                            RightObject conceptDomainObject = new RightObject
                            {
                                Name = rightObject.Name,
                                SystemKey = rightObject.Key,
                                RightObjectType = type
                            };
                            reports.Add(new VO_CreateReport(rightObject.Key, " Created"));
                            newCdo.Add(conceptDomainObject.SystemKey, conceptDomainObject);
                        }
                    }
                }
                
                // The summary entry carries its text as the key and an empty message.
                reports.Add(new VO_CreateReport("Creation Successfully Done", ""));
                LocalTransactionContext.Instance.Commit();
            }
            catch (Exception e)
            {
                // The exception is rethrown after rollback, so the caller gets the exception
                // rather than the reports list.
                LocalTransactionContext.Instance.Rollback();
                reports.Add(new VO_CreateReport(e.Message, ""));
                throw;
            }

            return reports;
        }

        /// <summary>
        /// With a null right the list comes back untouched, with no active state filled. Otherwise
        /// active state is filled first; then, for each object, the granted access rights linking
        /// the right's Id to the object's SystemKey are queried with AccessRight loaded, replacing
        /// its GrandedAccessRights. The same list instance is changed and returned.
        /// </summary>
        public List<VO_RightObject> GetGrandedAccessRights(List<VO_RightObject> rightObjects, Right right)
        {
            if (right == null) return rightObjects;
            rightObjects = GetActiveSate(rightObjects);

            foreach (VO_RightObject rightObject in rightObjects)
            {
                QueryDefinition queryDef = new QueryDefinition()
                    .Add(new AssociationExpression("Right", "R").Add(new PropertyExpression("R.Id", QueryOperatorEnum.Equal, right.Id)))
                    .Add(new AssociationExpression("RightObject", "RO").Add(new PropertyExpression("RO.SystemKey", QueryOperatorEnum.Equal, rightObject.Key)));

                IActivation actFilter = new ActivationFilter().Add("AccessRight", new ActivationFilter());
                rightObject.GrandedAccessRights = BOUtility.Instance.GetObjects<GrandedAccessRight, DALRITRO.Core.Rights.Data.GrandedAccessRight>(actFilter, queryDef);
            }

            return rightObjects;
        }

        /// <summary>
        /// Runs one query per item by SystemKey. RightObject and Active are set only when exactly
        /// one stored object matches; otherwise the item keeps its current values.
        /// </summary>
        public List<VO_RightObject> GetActiveSate(List<VO_RightObject> rightObjects)
        {
            foreach (VO_RightObject rightObject in rightObjects)
            {
                QueryDefinition queryDef = new QueryDefinition()
                    .Add(new PropertyExpression("SystemKey", QueryOperatorEnum.Equal, rightObject.Key));

                var rObj = BOUtility.Instance.GetObjects<RightObject, DALRITRO.Core.Rights.Data.RightObject>(new ActivationFilter(), queryDef);
                if (rObj.Count != 1)
                {
                    // Not Found
                }
                else
                {
                    rightObject.RightObject = rObj[0];
                    rightObject.Active = rObj[0].Active;
                }
            }

            return rightObjects;
        }

        /// <summary>
        /// Creates the default types and access rights when none exist, then queries again in every
        /// case, so the result reflects the store after any creation.
        /// </summary>
        public List<AccessRight> GetAccessRights()
        {
            var ars = BOUtility.Instance.GetObjects<AccessRight, DALRITRO.Core.Rights.Data.AccessRight>(new ActivationFilter());
            if (ars.Count == 0) CreateDefaultTypes();
            return BOUtility.Instance.GetObjects<AccessRight, DALRITRO.Core.Rights.Data.AccessRight>(new ActivationFilter());
        }
        
        /// <summary>
        /// Clears the three rights caches so the next HasRight reloads keys and per-user rights;
        /// the user cache and the administrator groups are kept.
        /// </summary>
        public void Reset()
        {
            lock (_lockObject)
            {
                _ownedGroupRights = null;
                _ownedRoleRights = null;
                _activeRightObjectKeys = null;
            }
        }

        private string GetUserProjectKey(string userId, string projectId)
        {
            return userId + USER_PROJECT_SEPARATOR + projectId;
        }

        /// <summary>
        /// Administrator groups are loaded once with their Users and reused for all later calls.
        /// Membership is tested with Users.Contains, so the result depends on how User compares for
        /// equality.
        /// </summary>
        public bool IsAdministrator(User user)
        {
            if (_administratorGroups == null)
            {
                var queryDef = new QueryDefinition().Add(new PropertyExpression("Type", QueryOperatorEnum.Equal, DALRITRO.Core.Data.UserGroupTypeEnum.Administrator));
                IActivation filter = new ActivationFilter().Add("Users");
                _administratorGroups = BOUtility.Instance.GetObjects<UserGroup, DALRITRO.Core.Rights.Data.UserGroup>(filter, queryDef);
            }

            return _administratorGroups.Count == 0 ? false : _administratorGroups.Any(g => g.Users.Contains(user));
        }

        public bool IsVisitor(User user)
        {
            return IsSpecificUser(user, DALRITRO.Core.Data.UserGroupTypeEnum.Visitor);
        }

        public bool IsGuest(User user)
        {
            return IsSpecificUser(user, DALRITRO.Core.Data.UserGroupTypeEnum.Guest);
        }
        /// <summary>
        /// Queries groups of the given type with their users on every call, with no caching.
        /// Returns true when any such group contains the user, and false when no group of that type
        /// exists.
        /// </summary>
        private static bool IsSpecificUser(User user, DALRITRO.Core.Data.UserGroupTypeEnum groupType)
        {
            var queryDef = new QueryDefinition().Add(new PropertyExpression("Type", QueryOperatorEnum.Equal, groupType));
            IActivation filter = new ActivationFilter().Add("Users");
            var groups = BOUtility.Instance.GetObjects<UserGroup, DALRITRO.Core.Rights.Data.UserGroup>(filter, queryDef);

            return groups.Count == 0 ? false : groups.Any(g => g.Users.Contains(user));
        }

    }
}
