/*
 * Every per-user query starts with GetCurrentUser, which loads by username the one user of the
 * current context together with its groups and their rights. The answers are the system keys of
 * rights, wrapped in RightCacheDTO by ToDTOs. GetRightsSystemKeys alone ignores the user, and
 * GetUserRoleRights also loads the project's roles. Each call queries the NHibernate service
 * again; nothing is cached here.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Interfaces;

namespace DALRITRO.Services.Authorization
{
    /// <summary>
    /// Answers the rights queries of the authorization services for the user of the current user
    /// context from the rights data of the given NHibernate service.
    /// </summary>
    public class RightsQueryService : IRightsQueryService
    {
        private readonly INHibernateService _nHibernateService;

        public RightsQueryService(INHibernateService nHibernateService)
        {
            _nHibernateService = nHibernateService;
        }

        public UserDTO GetUser_OF_UserContext()
        {
            User user = GetCurrentUser();
            return new UserDTO { Id = user.Id, Name = user.Name, Username = user.Username };
        }

        public bool IsAdministrator()
        {
            // False for a user with no groups.
            return GetCurrentUser().Groups.Any(g => g.Type == UserGroupTypeEnum.Administrator);
        }

        public List<string> GetRightsSystemKeys()
        {
            // All rights in the store, not only the current user's: no query definition is passed.
            return _nHibernateService.GetObjects<Right, Core.Rights.Data.Right>(new ActivationFilter()).Select(r => r.SystemKey).ToList();
        }

        public List<RightCacheDTO> GetRightsOfCurrentUser()
        {
            // A right granted through two groups appears twice, as no duplicates are removed.
            return ToDTOs(GetCurrentUser().Groups.SelectMany(g => g.Rights));
        }

        /// <summary>
        /// Rights of the roles the user holds in the project, in person or through one of the groups.
        /// </summary>
        public List<RightCacheDTO> GetUserRoleRights(string projectId)
        {
            User user = GetCurrentUser();
            List<string> groupIds = user.Groups.Select(g => g.Id).ToList();
            var query = new QueryDefinition().Add(new PropertyExpression("ProjectId", QueryOperatorEnum.Equal, projectId));
            // Loads each project role with its role's rights, users and groups, all of which the
            // filter and selection below read.
            var activation = new ActivationFilter().Add("Role", new ActivationFilter().Add("Rights")).Add("Users").Add("Groups");
            var projectRoles = _nHibernateService.GetObjects<ProjectRole, Core.Rights.Data.ProjectRole>(activation, query);
            // Example: the user belongs to group G, and role R of the project lists G but not the
            // user; R's rights are still returned, matched by Id.
            return ToDTOs(projectRoles.Where(pr => pr.Users.Any(u => u.Id == user.Id) || pr.Groups.Any(g => groupIds.Contains(g.Id)))
                                      .SelectMany(pr => pr.Role.Rights));
        }

        private User GetCurrentUser()
        {
            var query = new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, UserContext.GetUserOfCurrentContext()));
            var activation = new ActivationFilter().Add("Groups", new ActivationFilter().Add("Rights"));
            List<User> users = _nHibernateService.GetObjects<User, Core.Data.User>(activation, query);
            // Both counts are checked before users[0] is read, so exactly one match is returned.
            if (users.Count > 1) throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.MoreThanOneUserFound);
            if (users.Count == 0) throw new AuthorizationServiceException(AuthorizationServiceException.ExceptionType.UserNotFound);
            return users[0];
        }

        private static List<RightCacheDTO> ToDTOs(IEnumerable<Right> rights)
        {
            return rights.Select(r => new RightCacheDTO { SystemKey = r.SystemKey }).ToList();
        }
    }
}
